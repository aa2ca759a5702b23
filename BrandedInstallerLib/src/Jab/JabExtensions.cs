/*
 * Turns a Jab scope and a shared Hut into resolvables or requirements, with overload resolution
 * choosing by the interfaces that the scope's static type implements. A directly registered
 * service resolves through the provider and ignores the Hut. A requirement-backed service resolves
 * from the Hut, which a FulfillableRequirement fills. Scopes that match none of the typed
 * overloads fall through to the object overloads, which return Error markers instead of a usable
 * object.
 */
using Google.Play.Games.DIUtils;
using Google.Play.Games.DIUtils.Internal;
using Jab;

#pragma warning disable CS1591

namespace Jab
{
	internal static class JabExtensions
	{
		// ServiceProvider extensions

		#region Direct
		public static IResolvable<TService> CreateResolvable<TService>(
			this IServiceProvider<TService> scopeWithDirectServiceRegistration,
			Hut hut)
			=> new DirectResolvable<TService>(scopeWithDirectServiceRegistration);

		public static IResolvable<TService> CreateResolvable<TService>(
			this IServiceProvider<IRequirement<TService>> scopeWithIRequirementRegistration,
			Hut hut)
			=> new FulfillmentResolvable<TService>(hut);
		public static IResolvable<TService> CreateResolvable<TService>(
			this IResolvesFromFulfillment<TService> scopeWithIResolvesFromFulfillmentDeclaration,
			Hut hut)
			=> new FulfillmentResolvable<TService>(hut);

		public static ServiceNotRegisteredSoCannotBeResolvable CreateResolvable<TService>(
			this object scopeWithNeitherRegistration,
			Hut hut)
			=> ServiceNotRegisteredSoCannotBeResolvable.Error;
		#endregion Direct


		#region Requirement
		/// <summary>
		/// A scope that already registers TService directly gets a marker here instead of a
		/// requirement.
		/// </summary>
		public static ServiceAlreadyRegisteredSoCannotBeRequirement CreateRequirement<TService>(
			this IServiceProvider<TService> scopeWithDirectServiceRegistration,
			Hut hut)
			=> ServiceAlreadyRegisteredSoCannotBeRequirement.Error;

		/// <summary>
		/// Registering IResolvable&lt;TService&gt; in the scope is what makes TService fulfillable
		/// at run time.
		/// </summary>
		public static IRequirement<TService> CreateRequirement<TService>(
			this IServiceProvider<IResolvable<TService>> scopeWithIResolvableRegistration,
			Hut hut)
			=> new FulfillableRequirement<TService>(hut);
		public static IRequirement<TService> CreateRequirement<TService>(
			this IResolvesFromFulfillment<TService> scopeWithIResolvesFromFulfillmentDeclaration,
			Hut hut)
			=> new FulfillableRequirement<TService>(hut);

		public static ServiceNotRequired CreateRequirement<TService>(
			this object scopeWithoutIResolvableRegistration,
			Hut hut)
			=> ServiceNotRequired.Error;
		#endregion Requirement
	}
}
