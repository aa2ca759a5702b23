using Jab;
using Google.Play.Games.DIUtils.Internal;

namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// Scoped: each scope gets its own Hut, and its resolvables and requirements are built from
    /// that Hut. The factories are named with nameof, so renaming the methods keeps the attributes
    /// in step.
    /// </summary>
    [ServiceProviderModule]
    [Scoped(typeof(Hut))]
    [Scoped(typeof(IResolvable<>), Factory = nameof(CreateResolvable))]
    [Scoped(typeof(IRequirement<>), Factory = nameof(CreateRequirement))]
    internal interface IDIUtilsServiceProvider
    {
        // Used as factory method to create an Instance of IResolvable.
        IResolvable<TService> CreateResolvable<TService>(Hut hut);

        // Used as factory method to create an Instance of IRequirement.
        IRequirement<TService> CreateRequirement<TService>(Hut hut);
    }
}
