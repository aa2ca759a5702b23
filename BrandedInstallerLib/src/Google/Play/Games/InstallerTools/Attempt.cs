/*
 * Runs asynchronous work either with retries or on a best-effort basis. WithRetryAsync calls the
 * action up to maxRetries times, waits a doubling delay after each failure, and throws an
 * AggregateException of every collected failure once the attempts run out. The non-generic and
 * Action overloads wrap their work into the generic or Task-based form. BestEffortAsync runs the
 * action once and logs any exception instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google.Play.Games.Logging;

namespace Google.Play.Games.InstallerTools
{
    public static class Attempt
    {
        private static readonly Logger _log = Logger.ForEnclosingType();
        private const int InitialRetryIntervalMs = 500;
        private const int MaxRetries = 3;

        public static async Task WithRetryAsync(Func<Task> action, int maxRetries = MaxRetries)
        {
            // Adapts the untyped action to the generic loop by returning null as a dummy result.
            await WithRetryAsync<object>(async () =>
            {
                await action();
                return null;
            }, maxRetries).ConfigureAwait(false);
        }

        public static async Task<T> WithRetryAsync<T>(
            Func<Task<T>> action,
            int maxRetries = MaxRetries)
        {
            var exceptions = new List<Exception>();
            var attempts = 0;

            // With maxRetries of zero or less the loop never runs, and an AggregateException with
            // no inner exceptions is thrown.
            while (attempts < maxRetries)
            {
                try
                {
                    return await action().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    _log.Warn($"{ex}");
                    exceptions.Add(ex);
                    // The delay doubles per failure: with the default of three attempts, the
                    // failures wait 500, 1000 and 2000 ms.
                    await Task.Delay(InitialRetryIntervalMs * (1 << attempts))
                              .ConfigureAwait(false);
                }

                attempts++;
            }

            var exceptionTypes = exceptions.Select(e => e.GetType());
            _log.Warn($"Reached maximum number of retries. Encountered the following exceptions:",
                      $"{string.Join(", ", exceptionTypes)}");

            throw new AggregateException(exceptions);
        }

        public static async Task BestEffortAsync(Func<Task> action, string errorPrefix = "")
        {
            try
            {
                await action().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _log.Warn($"{(string.IsNullOrEmpty(errorPrefix) ? "" : errorPrefix + Environment.NewLine)}",
                          $"Exception: {ex:full}");
            }
        }

        public static Task BestEffortAsync(Action action, string errorPrefix = "")
        {
            return BestEffortAsync(() =>
            {
                // A synchronous throw from action happens inside this lambda, which the Task
                // overload invokes within its try, so it is logged rather than thrown.
                action();
                return Task.CompletedTask;
            }, errorPrefix);
        }
    }
}
