/*
 * Keeps service instances supplied at runtime in a Hut, keyed by type, and hands out services
 * either from a Jab provider or from that store. FulfillableRequirement writes into the Hut and
 * FulfillmentResolvable reads from it, so Fulfill for a type must run before Resolve. Otherwise
 * Resolve throws InvalidOperationException.
 */
using System;
using System.Collections.Concurrent;
using Google.Draroro.Utils;

namespace Google.Play.Games.DIUtils.Internal
{
  internal sealed class DirectResolvable<TService> : IResolvable<TService>
  {
    private readonly Jab.IServiceProvider<TService> _serviceProvider;

    internal DirectResolvable(Jab.IServiceProvider<TService> serviceProvider)
    {
      _serviceProvider = serviceProvider;
    }

    public TService Resolve()
    {
      return _serviceProvider.GetService();
    }
  }

  internal sealed class FulfillmentResolvable<TService> : IResolvable<TService>
  {
    private readonly Hut _hut;

    internal FulfillmentResolvable(Hut hut)
    {
      _hut = hut;
    }

    public TService Resolve()
    {
      return _hut.ResolveFromFulfillment<TService>();
    }
  }

  internal sealed class Hut
  {
    /// <summary>
    /// Stays null until the first Fulfill. Keys are the generic type argument, not the instance's
    /// runtime type, so Fulfill&lt;IFoo&gt;(foo) is found only by
    /// ResolveFromFulfillment&lt;IFoo&gt;.
    /// </summary>
    private ConcurrentDictionary<Type, object> _fulfilledServices;

    internal TService ResolveFromFulfillment<TService>()
    {
      object service = null;
      // When the dictionary is missing the null-conditional yields null, and != true treats null
      // like false, so both cases throw.
      if (_fulfilledServices?.TryGetValue(typeof(TService), out service) != true)
      {
        throw new InvalidOperationException(
            "Cannot resolve " + Namer.Name<TService>() + " before it is fulfilled");
      }
      return (TService)service;
    }

    internal void Fulfill<TService>(TService service)
    {
      // Reads the field once and takes the lock only if it is null. The re-check inside the lock
      // makes two concurrent first calls share one dictionary.
      var fulfilledServices = _fulfilledServices;
      if (fulfilledServices == null)
      {
        using (Lock.On(this))
        {
          fulfilledServices = _fulfilledServices
              ?? (_fulfilledServices = new ConcurrentDictionary<Type, object>());
        }
      }
      // The indexer overwrites, so a later Fulfill for the same type replaces the earlier service.
      fulfilledServices[typeof(TService)] = service;
    }
  }

  internal sealed class FulfillableRequirement<TService> : IRequirement<TService>
  {
    private readonly Hut _hut;

    internal FulfillableRequirement(Hut hut)
    {
      _hut = hut;
    }

    public void Fulfill(TService service)
    {
      _hut.Fulfill(service);
    }
  }
}
