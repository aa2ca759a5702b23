/*
 * Resolves a service straight from a Jab provider registration, calling GetService on every
 * Resolve so that its lifetime follows that registration.
 */
using Jab;

#nullable enable
namespace Google.Play.Games.DIUtils.Internal
{
    internal sealed class DirectResolvable<TService> : IResolvable<TService>
    {
        private readonly IServiceProvider<TService> _serviceProvider;

        internal DirectResolvable(IServiceProvider<TService> serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public TService Resolve() => _serviceProvider.GetService();
    }
}
