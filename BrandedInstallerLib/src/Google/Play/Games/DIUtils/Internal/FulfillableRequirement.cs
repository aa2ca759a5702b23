/*
 * Writes a service into the shared Hut, where a FulfillmentResolvable for the same type reads it
 * back.
 */
namespace Google.Play.Games.DIUtils.Internal
{
    internal sealed class FulfillableRequirement<TService> : IRequirement<TService>
    {
        private readonly Hut _hut;

        internal FulfillableRequirement(Hut hut)
        {
            _hut = hut;
        }

        public void Fulfill(TService service) => _hut.Fulfill(service);
    }
}
