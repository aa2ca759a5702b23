/*
 * Starts or cancels installation. Neither method returns a result, so implementers must report the
 * outcome by other means.
 */
using System.Windows.Threading;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Installing;
using Google.Play.Games.Gateway;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    public interface IInstallHandler
    {
        void HandleInstall();
        void HandleCancelInstall();
    }
}
