/*
 * Starts the installer state machine and runs the application. Once the application's Run returns,
 * it turns the state machine's final state into a process exit code.
 */
using System.Windows;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public sealed class MainProcessRunner
    {
        private readonly IInstallerStateMachine _installerStateMachine;

        private readonly App _app;

        public MainProcessRunner(IInstallerStateMachine installerStateMachine, App app)
        {
            _installerStateMachine = installerStateMachine;
            _app = app;
        }

        public int Run()
        {
            _installerStateMachine.StartUp();
            _app.Run();

            var state = _installerStateMachine.ObservableState.GetCurrentState();
            // A terminate exit code wins over an error exit code, and with neither present the
            // result is 0; a state with only an error of exit code 3 yields 3.
            return (int?) state.Terminate?.ExitCode ?? (int?) state.Error?.ExitCode ?? 0;
        }
    }
}
