namespace Google.Play.Games.InstallerTools
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Threading.Tasks;
    using Google.Draroro.Utils;

    /// <summary>
    /// Extensions for the <see cref="Process"/> class.
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// Waits for the process to exit.
        /// </summary>
        /// <param name="process">The process to wait for.</param>
        /// <param name="cancellationToken">Token that cancels the wait.</param>
        public static async Task WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            try
            {
                // Set EnableRaisingEvents before checking if the process has exited to avoid a race condition.
                process.EnableRaisingEvents = true;
            }
            catch (InvalidOperationException) // .Net signals this like ...
            {
                if (process.HasExited) // ... unless it's already exited...
                {
                    return; // ...in which case we're done.
                }
                throw; // Otherwise the process is still running, and we can't wait for it, so rethrow.
            }

            // Completed by the Exited handler; the bool result is never read, only the completion
            // matters.
            var processExited = new TaskCompletionSource<bool>();

            void Process_Exited(object obj, EventArgs args) =>
                processExited.TrySetResult(true);

            // Subscribe before the HasExited check below, so an exit between the two steps still
            // completes the task instead of being missed.
            process.Exited += Process_Exited;

            try
            {
                // The process may have ended before the handler was attached, in which case Exited
                // may never be raised for this wait.
                if (process.HasExited)
                {
                    return;
                }

                await processExited.WaitAsOwnerAsync(cancellationToken);
            }
            finally
            {
                // Always detach so repeated waits on the same Process do not pile up handlers that
                // hold the completion source.
                process.Exited -= Process_Exited;
            }
        }

        /// <summary>
        /// Waits for the process to exit.
        /// </summary>
        /// <param name="process">The process to wait for.</param>
        /// <param name="timeout">The maximum amount of time to wait for the process to exit.</param>
        /// <returns><code>true</code> if the process exited; otherwise, <code>false</code>.</returns>
        public static async Task<bool> WaitForExitAsync(this Process process, TimeSpan? timeout)
        {
            // A zero or negative timeout means poll once without waiting; if HasExited throws, the
            // process is treated as exited.
            if (timeout.HasValue && timeout.Value <= TimeSpan.Zero)
            {
                try
                {
                    return process.HasExited;
                }
                catch
                {
                    return true;
                }
            }

            var cancellationTokenSource = new CancellationTokenSource();

            try
            {
                if (timeout.HasValue)
                {
                    // With no timeout the token is never cancelled, so the wait lasts until the
                    // process exits.
                    cancellationTokenSource.CancelAfter(timeout.Value);
                }
                try
                {
                    await process.WaitForExitAsync(cancellationTokenSource.Token);
                    return true;
                }
                catch (OperationCanceledException) when (cancellationTokenSource.IsCancellationRequested)
                {
                    // Only cancellation from this method's own timer becomes false; any other
                    // OperationCanceledException propagates.
                    return false;
                }
            }
            finally
            {
                cancellationTokenSource.Dispose();
            }
        }
    }
}
