/*
 * Commands a caller sends to the installer state machine, whose progress is published as
 * InstallerState through ObservableState. Implementers release their resources in DisposeAsync.
 */
using System;
using Google.Play.Games.Observables;
using Google.Play.Games.BrandedInstaller.Lib.Proto;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public interface IInstallerStateMachine : IAsyncDisposable
    {
        IStateObservable<InstallerState> ObservableState { get; }

        void StartUp();

        void SetInstallFolder(string installFolder);

        void SetTermsOfServiceAgreement();

        void Install();

        void CancelInstall();

        void LaunchProduct();

        void RelaunchInstaller();

        void ExitInstaller();

        void OnClose();
    }
}
