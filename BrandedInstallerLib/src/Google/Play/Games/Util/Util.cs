// 002_GoogleDraroroCrashReport/src/CrashReporter.cs imports this namespace but uses nothing from
// it; declaring it (empty) lets its using directive resolve.
namespace Google.Play.Games.Util
{
}
