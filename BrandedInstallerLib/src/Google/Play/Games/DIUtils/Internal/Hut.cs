/*
 * Holds services supplied at run time, keyed by the generic type they were fulfilled as. Lookup
 * matches typeof(TService) exactly, not a base or derived type, and fulfilling the same type again
 * overwrites the earlier value.
 */
using System;
using System.Collections.Concurrent;

namespace Google.Play.Games.DIUtils.Internal
{
    internal sealed class Hut
    {
        private ConcurrentDictionary<Type, object>? _fulfilledServices;

        internal TService ResolveFromFulfillment<TService>()
        {
            // Covers both the case where the dictionary has not been created yet and the case
            // where the type was never fulfilled.
            if (_fulfilledServices?.TryGetValue(typeof(TService), out var service) != true)
            {
                throw new InvalidOperationException($"Cannot resolve {Draroro.Utils.Namer.Name<TService>()} before it is fulfilled");
            }

            return (TService)service!;
        }

        internal void Fulfill<TService>(TService service)
        {
            var fulfilledServices = _fulfilledServices;
            if (fulfilledServices == null)
            {
                // Double-checked creation: the lock together with ??= makes concurrent first calls
                // share one dictionary.
                using var l = Draroro.Utils.Lock.On(this);
                fulfilledServices = _fulfilledServices ??= new ConcurrentDictionary<Type, object>();
            }

            fulfilledServices[typeof(TService)] = service;
        }
    }
}
