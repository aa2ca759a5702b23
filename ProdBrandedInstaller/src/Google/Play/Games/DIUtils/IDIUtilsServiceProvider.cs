/*
 * Declares a Jab service-provider module that registers Hut, IResolvable<> and IRequirement<> as
 * scoped services. The two open generic services are built through the named factory methods, each
 * of which receives the scope's Hut.
 */
using Jab;

namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// The Factory strings must match the method names declared below.
    /// </summary>
    [global::Jab.ServiceProviderModule]
    [global::Jab.Scoped(typeof(global::Google.Play.Games.DIUtils.Internal.Hut))]
    [global::Jab.Scoped(typeof(global::Google.Play.Games.DIUtils.IResolvable<>), Factory = "CreateResolvable")]
    [global::Jab.Scoped(typeof(global::Google.Play.Games.DIUtils.IRequirement<>), Factory = "CreateRequirement")]
    internal interface IDIUtilsServiceProvider
    {
        /// <summary>
        /// Resolves an instance of the service type Google.Play.Games.DIUtils.IResolvable`1[TService].
        /// </summary>
        /// <typeparam name="TService" />
        global::Google.Play.Games.DIUtils.IResolvable<TService> CreateResolvable<TService>(global::Google.Play.Games.DIUtils.Internal.Hut hut);
        /// <summary>
        /// Called for each closed IRequirement&lt;TService&gt; requested, with the same scoped Hut.
        /// </summary>
        global::Google.Play.Games.DIUtils.IRequirement<TService> CreateRequirement<TService>(global::Google.Play.Games.DIUtils.Internal.Hut hut);
    }
}
