using System.Threading.Tasks;
using Google.Play.Games.Logging;

namespace Google.Draroro.Utils
{
    /// <summary>
    /// Logs the exceptions of tasks that fail with nobody awaiting them (fire-and-forget work) when
    /// the finalizer finds them, and marks them observed so they never take the process down.
    /// </summary>
    public static class UnobservedExceptionHandler
    {
        private static readonly Logger _log = Logger.ForEnclosingType();
        private static readonly object _initializeLock = new object();
        private static string _applicationName;

        /// <summary>
        /// Installs the handler once; later calls only change the name put in front of the log
        /// lines.
        /// </summary>
        public static void Initialize(string applicationName)
        {
            lock (_initializeLock)
            {
                if (_applicationName == null)
                {
                    TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;
                }
                _applicationName = applicationName ?? "";
            }
        }

        private static void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs args)
        {
            _log.Error($"{_applicationName}: unobserved task exception: {args.Exception:full}");
            args.SetObserved();
        }
    }
}
