/*
 * Metrics logging calls that an install makes across its phases. These cover the start and
 * stopwatch, the Omaha install, the Battlestar download and install, and then success, failure or
 * cancellation.
 */
using System.Runtime.CompilerServices;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Draroro.Utils.Ticks;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;
using Google.Play.Games.ReleaseInfo;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    // Queue up these log handling calls for when the Metrics service and GoogleUpdateSetup paths are available and the 
    //  MergeAppVersion and MergeGoogleUpdaterDetails calls can succeed.
    public interface IInstallLoggingHandler
    {
        void LogInstallStarted(BattlestarInstallerFolderType folderType);
        void StartInstallStopwatch();
        void EnsureInstallOmahaStartedLogged();
        void EnsureInstallOmahaSuccessLogged();
        /// <summary>
        /// Takes the Omaha installer's raw integer exit code, unlike the general failure methods,
        /// which take a B2i2InstallerExitCode.
        /// </summary>
        void LogInstallOmahaFailure(int omahaInstallerExitCode);
        void MaybeMergeAppVersion(string appVersion);
        void MaybeMergeGoogleUpdaterDetails();
        void EnsureDownloadBattlestarStartedLogged();
        void LogCancelRequested(long? bytesDownloaded);
        void EnsureDownloadBattlestarSuccessLogged();
        void EnsureInstallBattlestarStartedLogged();
        void LogInstallBattlestarSuccess();
        /// <summary>
        /// Battlestar install failures carry the CIP installer's integer exit code.
        /// </summary>
        void LogInstallBattlestarFailure(int cipInstallerExitCode);
        void LogFailureWithImpliedTiming(B2i2InstallerExitCode exitCode);
        /// <summary>
        /// Takes an HRESULT from Omaha rather than a process exit code.
        /// </summary>
        void LogOmahaFailureWithImpliedTiming(int omahaHResultCode);
        void LogInstallFailure(B2i2InstallerExitCode exitCode);
        void LogInstallCanceled();
    }
}
