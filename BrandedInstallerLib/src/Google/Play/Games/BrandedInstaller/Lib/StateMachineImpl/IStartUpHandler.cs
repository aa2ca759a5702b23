/*
 * Startup, window-close and teardown steps of the installer state machine. Teardown is
 * asynchronous through ValueTask, so callers await HandleTearDownAsync until resources are
 * released.
 */
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Ipc;
using Google.Play.Games.BrandedInstaller.Lib.Launcher;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.Logging;
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    public interface IStartUpHandler
    {
        void HandleStartUp();
        void HandleClose();
        ValueTask HandleTearDownAsync();
    }
}
