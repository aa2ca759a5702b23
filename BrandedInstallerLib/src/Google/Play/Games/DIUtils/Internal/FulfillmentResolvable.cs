/*
 * Reads a service from the shared Hut, so Resolve throws until a matching requirement has been
 * fulfilled.
 */
namespace Google.Play.Games.DIUtils.Internal
{
    internal sealed class FulfillmentResolvable<TService> : IResolvable<TService>
    {
        private readonly Hut _hut;

        internal FulfillmentResolvable(Hut hut)
        {
            _hut = hut;
        }

        public TService Resolve() => _hut.ResolveFromFulfillment<TService>();
    }
}
