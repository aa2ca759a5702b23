using System.Threading;
using System.Threading.Tasks;

namespace Google.Draroro.Utils
{
    public static class AsyncExtensions
    {
        /// <summary>
        /// Waits for the source's task on behalf of the code that owns the source: when the token
        /// fires first, the source itself is cancelled, so the wait (and anyone else awaiting the
        /// task) ends with an OperationCanceledException.
        /// </summary>
        public static async Task<T> WaitAsOwnerAsync<T>(this TaskCompletionSource<T> source, CancellationToken cancellationToken)
        {
            using (cancellationToken.Register(() => source.TrySetCanceled(cancellationToken)))
            {
                return await source.Task.ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Waits at most <paramref name="millisecondsTimeout"/> ms (-1: no limit) and answers
        /// whether the task finished (in any way) within that time. Never throws the task's
        /// exception.
        /// </summary>
        public static async Task<bool> WaitAsync(this Task task, int millisecondsTimeout)
        {
            using (var delayCancellation = new CancellationTokenSource())
            {
                var delay = Task.Delay(millisecondsTimeout, delayCancellation.Token);
                var first = await Task.WhenAny(task, delay).ConfigureAwait(false);
                delayCancellation.Cancel();
                return first == task;
            }
        }
    }
}
