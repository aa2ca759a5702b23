/*
 * Chooses between the installer flow and the main process from the command-line arguments and
 * returns an exit code, sending failures to the crash monitor. Crash hooks are attached first, and
 * then InstallerRunner.ShouldRun inspects the args. Only the chosen runner is resolved, so the
 * other is never constructed. Exceptions thrown by the runner are reported and rethrown, while
 * exceptions escaping elsewhere reach the AppDomain and task-scheduler handlers.
 */
using System;
using System.Threading.Tasks;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Installing;
using Google.Play.Games.DIUtils;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    /// <summary>
    /// Responsible for selecting the appropriate runner for launcher and installer.
    /// <para />
    /// Runs the installer if the args request it, otherwise it runs the main process.
    /// </summary>
    public sealed class EntryPoint
    {
        private readonly IResolvable<InstallerRunner> _installerRunner;
        private readonly IResolvable<MainProcessRunner> _mainProcessRunner;
        private readonly ICrashMonitor _crashMonitor;


        public EntryPoint(IResolvable<InstallerRunner> installerRunner, IResolvable<MainProcessRunner> mainProcessRunner, ICrashMonitor crashMonitor)
        {
            _installerRunner = installerRunner;
            _mainProcessRunner = mainProcessRunner;
            _crashMonitor = crashMonitor;
        }

        public async Task<int> RunAsync(string[] args)
        {
            ObserveUnhandledExceptions();
            try
            {
                if (InstallerRunner.ShouldRun(args))
                {
                    return await _installerRunner.Resolve().RunAsync(args);
                }
                return _mainProcessRunner.Resolve().Run();
            }
            catch (Exception e)
            {
                _crashMonitor.ReportCrash(e);
                // Rethrown so the caller still sees the failure after it has been reported.
                throw;
            }
        }

        void ObserveUnhandledExceptions()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                _crashMonitor.ReportCrash((Exception)args.ExceptionObject);
            };

            // Unobserved task exceptions go to SimulateCrash with a label rather than to
            // ReportCrash.
            TaskScheduler.UnobservedTaskException += (sender, args) =>
            {
                _crashMonitor.SimulateCrash("Unobserved task exception", args.Exception);
            };
        }

    }
}
