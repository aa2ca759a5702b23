/*
 * Actions offered when installation ends: launch the product, relaunch the installer, or exit.
 */
namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    public interface IEndStateHandler
    {
        void HandleLaunchProduct();
        void HandleRelaunchInstaller();
        void HandleExitInstaller();
    }
}
