using System;
using System.Collections.Generic;
using System.Threading;

namespace Google.Play.Games.Observables
{
    /// <summary>
    /// A state that changes over time, read either now or as a stream of its latest changes.
    /// </summary>
    public interface IStateObservable<T>
    {
        /// <summary>
        /// The last committed state. Treat it as read-only: it is shared with every observer.
        /// </summary>
        T GetCurrentState();

        /// <summary>
        /// Yields the current state at once, then each newly committed state. A slow reader skips
        /// the states that were replaced before it asked for the next one, so it always gets the
        /// latest. Ends (without an exception) when the token is cancelled.
        /// </summary>
        IAsyncEnumerable<T> LatestChangesAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Like <see cref="LatestChangesAsync"/>, for one projection of the state: yields the
        /// projection of the current state, then the projection of a new state only when it
        /// differs from the last one yielded (by Equals, which for protobuf messages compares
        /// values).
        /// </summary>
        IAsyncEnumerable<TValue> LatestChangesOfAsync<TValue>(Func<T, TValue> selector,
            CancellationToken cancellationToken = default);
    }
}
