// Files of the first commit import this namespace but use nothing from it; declaring it (empty)
// lets their using directives resolve.
namespace Google.Draroro.Utils.Timing
{
}
