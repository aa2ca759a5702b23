/*
 * Serves as the installer's command surface. Start-up, close and teardown go to the start-up
 * handler; install and cancel go to an install handler; launch, relaunch and exit go to an
 * end-state handler. The install and end-state handlers are resolved on first use and then cached,
 * so each is built only when a command needs it. Folder and terms-of-service settings edit the
 * shared mutable state, which observers read through ObservableState.
 */
using Google.Draroro.Utils;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.DIUtils;
using Google.Play.Games.Observables;
using System.Threading.Tasks;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    public sealed class InstallerStateMachine : IInstallerStateMachine, System.IAsyncDisposable
    {
        private readonly MutableInstallerState _installerState;
        private readonly IStartUpHandler _startUpHandler;
        private readonly IResolvable<IInstallHandler> _installHandler;
        private readonly IResolvable<IEndStateHandler> _endStateHandler;

        /// <summary>
        /// Null until the matching Get method first runs; after that, each keeps the resolved
        /// instance for later calls.
        /// </summary>
        private IInstallHandler _resolvedInstallHandler;
        private IEndStateHandler _resolvedEndStateHandler;

        public InstallerStateMachine(
            MutableInstallerState installerState,
            IStartUpHandler startUpHandler,
            IResolvable<IInstallHandler> installHandler,
            IResolvable<IEndStateHandler> endStateHandler)
        {
            _installerState = installerState;
            _startUpHandler = startUpHandler;
            _installHandler = installHandler;
            _endStateHandler = endStateHandler;
        }

        public IStateObservable<InstallerState> ObservableState => _installerState.AsStateObservable;

        public void StartUp() => _startUpHandler.HandleStartUp();

        public void SetInstallFolder(string installFolder)
        {
#pragma warning disable CA1508 // avoid 'is' with unexpected constant value
            Require.NotEmpty(installFolder);
#pragma warning restore CA1508

            // The mutation scope stays open until the method returns, so the checks and the folder
            // assignment below all happen inside it.
            using var _ = _installerState.Mutate(out var state);

            // Fails unless the state is in its before-install phase.
            var beforeInstallState = Check.NotNull(state.BeforeInstall, "Invalid state for SetInstallFolder()");

            // A folder can only be chosen when no existing install was found; otherwise this check
            // fails.
            Check.True(!beforeInstallState.HasExistingInstall, "Cannot change install folder with existing install");

            beforeInstallState.InstallFolder = installFolder;
        }

        public void SetTermsOfServiceAgreement()
        {
            using var _ = _installerState.Mutate(out var state);

            var beforeInstallState = Check.NotNull(state.BeforeInstall,
                "Invalid state for SetTermsOfServiceAgreement()");

            // With no installer params present, the agreement is not recorded and no error is
            // raised.
            if (beforeInstallState.Tag.InstallerParams is not null)
            {
                beforeInstallState.Tag.InstallerParams.TermsOfServiceAgreement = true;
            }
        }

        private IInstallHandler GetInstallHandler() => _resolvedInstallHandler ??= _installHandler.Resolve();

        public void Install() => GetInstallHandler().HandleInstall();

        public void CancelInstall() => GetInstallHandler().HandleCancelInstall();

        private IEndStateHandler GetEndStateHandler() => _resolvedEndStateHandler ??= _endStateHandler.Resolve();

        public void LaunchProduct() => GetEndStateHandler().HandleLaunchProduct();

        public void RelaunchInstaller() => GetEndStateHandler().HandleRelaunchInstaller();

        public void ExitInstaller() => GetEndStateHandler().HandleExitInstaller();

        public void OnClose() => _startUpHandler.HandleClose();

        public ValueTask DisposeAsync() => _startUpHandler.HandleTearDownAsync();
    }
}
