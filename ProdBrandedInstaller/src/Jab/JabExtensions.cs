/*
 * Overloads of CreateResolvable and CreateRequirement are picked by C# overload resolution on the
 * scope's static type. A scope that registers TService directly resolves through its own provider.
 * One that registers IRequirement<TService> or declares IResolvesFromFulfillment<TService>
 * resolves through the Hut. The object overloads are fallbacks that return error marker values
 * instead of a usable resolvable or requirement.
 */
using Google.Play.Games.DIUtils;
using Google.Play.Games.DIUtils.Internal;

namespace Jab
{
  internal static class JabExtensions
  {
    /// <summary>
    /// The hut argument is ignored here. Every overload shares the same parameter list.
    /// </summary>
    public static IResolvable<TService> CreateResolvable<TService>(
        this IServiceProvider<TService> scopeWithDirectServiceRegistration, Hut hut)
    {
      return new DirectResolvable<TService>(scopeWithDirectServiceRegistration);
    }

    /// <summary>
    /// The value comes later from the Hut, filled by the matching FulfillableRequirement.
    /// </summary>
    public static IResolvable<TService> CreateResolvable<TService>(
        this IServiceProvider<IRequirement<TService>> scopeWithIRequirementRegistration, Hut hut)
    {
      return new FulfillmentResolvable<TService>(hut);
    }

    public static IResolvable<TService> CreateResolvable<TService>(
        this IResolvesFromFulfillment<TService> scopeWithIResolvesFromFulfillmentDeclaration, Hut hut)
    {
      return new FulfillmentResolvable<TService>(hut);
    }

    /// <summary>
    /// Taking object makes this the least specific overload. It is chosen only when none of the
    /// interface overloads apply.
    /// </summary>
    public static ServiceNotRegisteredSoCannotBeResolvable CreateResolvable<TService>(
        this object scopeWithNeitherRegistration, Hut hut)
    {
      return ServiceNotRegisteredSoCannotBeResolvable.Error;
    }

    /// <summary>
    /// A service the scope already provides directly cannot also be required, so the caller
    /// receives a marker instead of a requirement.
    /// </summary>
    public static ServiceAlreadyRegisteredSoCannotBeRequirement CreateRequirement<TService>(
        this IServiceProvider<TService> scopeWithDirectServiceRegistration, Hut hut)
    {
      return ServiceAlreadyRegisteredSoCannotBeRequirement.Error;
    }

    /// <summary>
    /// The returned requirement writes into the same Hut that FulfillmentResolvable reads, which
    /// links the requirement to the resolvable.
    /// </summary>
    public static IRequirement<TService> CreateRequirement<TService>(
        this IServiceProvider<IResolvable<TService>> scopeWithIResolvableRegistration, Hut hut)
    {
      return new FulfillableRequirement<TService>(hut);
    }

    public static IRequirement<TService> CreateRequirement<TService>(
        this IResolvesFromFulfillment<TService> scopeWithIResolvesFromFulfillmentDeclaration, Hut hut)
    {
      return new FulfillableRequirement<TService>(hut);
    }

    /// <summary>
    /// This is the fallback when the scope neither registers IResolvable&lt;TService&gt; nor
    /// declares IResolvesFromFulfillment&lt;TService&gt;.
    /// </summary>
    public static ServiceNotRequired CreateRequirement<TService>(
        this object scopeWithoutIResolvableRegistration, Hut hut)
    {
      return ServiceNotRequired.Error;
    }
  }
}
