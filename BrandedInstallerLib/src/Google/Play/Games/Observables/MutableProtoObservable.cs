using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Google.Play.Games.Logging;
using Google.Protobuf;

namespace Google.Play.Games.Observables
{
    /// <summary>
    /// A protobuf message state that is changed in mutation scopes:
    /// <code>
    /// using (var mutation = observable.Mutate(out var state))
    /// {
    ///     state.Foo = ...;                     // a private copy of the current state
    ///     if (...) mutation.SetShouldCommit(false);
    /// }                                        // committed and published here
    /// </code>
    /// One scope is open at a time; opening another waits for it to close. A committed state is
    /// never changed again, so the states handed to observers stay as they were published.
    /// </summary>
    public class MutableProtoObservable<T> : IStateObservable<T> where T : class, IMessage<T>
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly CancellationToken _cancellationSignal;
        private readonly object _turnMonitor;
        private readonly SemaphoreSlim _turnSemaphore;
        private volatile T _current;
        private TaskCompletionSource<bool> _changed = NewChangedSignal();

        /// <param name="initialState">The first current state; the observable takes it over.</param>
        /// <param name="cancellationSignal">When it fires, every change stream ends.</param>
        /// <param name="turnOwnershipTransferrable">Whether a mutation scope (a turn) may be closed
        /// on another thread than the one that opened it. If true, scopes are guarded by a
        /// semaphore, which does not belong to a thread but is not re-entrant: a scope must not
        /// open another. If false, by the monitor of the observable, which is re-entrant but must
        /// be released by the thread that took it.</param>
        public MutableProtoObservable(T initialState, CancellationToken? cancellationSignal, bool turnOwnershipTransferrable)
        {
            _current = initialState ?? throw new ArgumentNullException(nameof(initialState));
            _cancellationSignal = cancellationSignal ?? CancellationToken.None;
            if (turnOwnershipTransferrable)
            {
                _turnSemaphore = new SemaphoreSlim(1, 1);
            }
            else
            {
                _turnMonitor = new object();
            }
            AsStateObservable = new ReadOnlyStateObservable(this);
        }

        /// <summary>
        /// A view that only observes, for code that must not mutate.
        /// </summary>
        public IStateObservable<T> AsStateObservable { get; }

        public T GetCurrentState() => _current;

        /// <summary>
        /// Opens a mutation scope. <paramref name="state"/> is a copy of the current state to
        /// change; disposing the scope makes it the current state and publishes it, unless
        /// SetShouldCommit(false) was called or nothing changed. With
        /// <paramref name="shouldLog"/> a committed state is written to the log.
        /// </summary>
        public Mutation Mutate(out T state, bool shouldLog = true)
        {
            if (_turnSemaphore != null)
            {
                _turnSemaphore.Wait();
            }
            else
            {
                Monitor.Enter(_turnMonitor);
            }
            state = _current.Clone();
            return new Mutation(this, state, shouldLog);
        }

        public async IAsyncEnumerable<T> LatestChangesAsync(
            [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            using (var stop = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _cancellationSignal))
            {
                var stopped = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                using (stop.Token.Register(() => stopped.TrySetResult(true)))
                {
                    T last = null;
                    while (!stop.IsCancellationRequested)
                    {
                        // The signal is read before the state: a commit in between completes the
                        // signal, so the change is not missed.
                        var changed = Volatile.Read(ref _changed).Task;
                        var current = _current;
                        if (!ReferenceEquals(current, last))
                        {
                            last = current;
                            yield return current;
                            continue;
                        }
                        await Task.WhenAny(changed, stopped.Task).ConfigureAwait(false);
                    }
                }
            }
        }

        public async IAsyncEnumerable<TValue> LatestChangesOfAsync<TValue>(Func<T, TValue> selector,
            [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            var comparer = EqualityComparer<TValue>.Default;
            var first = true;
            TValue last = default;
            await foreach (var state in LatestChangesAsync(cancellationToken).ConfigureAwait(false))
            {
                var value = selector(state);
                if (first || !comparer.Equals(value, last))
                {
                    first = false;
                    last = value;
                    yield return value;
                }
            }
        }

        private void EndTurn(T state, bool commit, bool shouldLog)
        {
            try
            {
                if (commit && !state.Equals(_current))
                {
                    _current = state;
                    if (shouldLog)
                    {
                        _log.Info($"State changed to {state}");
                    }
                    Interlocked.Exchange(ref _changed, NewChangedSignal()).TrySetResult(true);
                }
            }
            finally
            {
                if (_turnSemaphore != null)
                {
                    _turnSemaphore.Release();
                }
                else
                {
                    Monitor.Exit(_turnMonitor);
                }
            }
        }

        private static TaskCompletionSource<bool> NewChangedSignal() =>
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>
        /// An open mutation scope; see <see cref="Mutate"/>.
        /// </summary>
        public sealed class Mutation : IDisposable
        {
            private readonly MutableProtoObservable<T> _owner;
            private readonly T _state;
            private readonly bool _shouldLog;
            private bool _shouldCommit = true;
            private bool _disposed;

            internal Mutation(MutableProtoObservable<T> owner, T state, bool shouldLog)
            {
                _owner = owner;
                _state = state;
                _shouldLog = shouldLog;
            }

            /// <summary>
            /// False drops the changes made in this scope when it closes.
            /// </summary>
            public void SetShouldCommit(bool shouldCommit)
            {
                _shouldCommit = shouldCommit;
            }

            public void Dispose()
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                _owner.EndTurn(_state, _shouldCommit, _shouldLog);
            }
        }

        private sealed class ReadOnlyStateObservable : IStateObservable<T>
        {
            private readonly MutableProtoObservable<T> _source;

            internal ReadOnlyStateObservable(MutableProtoObservable<T> source)
            {
                _source = source;
            }

            public T GetCurrentState() => _source.GetCurrentState();

            public IAsyncEnumerable<T> LatestChangesAsync(CancellationToken cancellationToken = default) =>
                _source.LatestChangesAsync(cancellationToken);

            public IAsyncEnumerable<TValue> LatestChangesOfAsync<TValue>(Func<T, TValue> selector,
                CancellationToken cancellationToken = default) =>
                _source.LatestChangesOfAsync(selector, cancellationToken);
        }
    }
}
