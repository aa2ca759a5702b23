using Google.Draroro.Shared.V1;
using Google.Draroro.Metrics;
using Google.Play.Games.ReleaseInfo;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    /// <summary>
    /// Values that vary by branding. CrashMonitor registers ProductNameForPaths as the product name
    /// with the crash reporter.
    /// </summary>
    public interface IInstallerEnvironment
    {
        string LogDirectory { get; }

        /// <summary>
        /// Get the default installation folder. Typically used to get the default installation folder if older version of PlayGames is installed.
        /// </summary>
        string DefaultInstallFolder { get; }

        /// <summary>
        /// Get the registry key path where the customized installer is found.
        /// For regular installer, return "Software\\Google\\Google Play Games" 
        /// </summary>
        string ProgramRegistryKeyPath { get; }

        /// <summary>
        /// Get product name used to generate path for the installer storage folder (under ProgramData),
        ///    crash folder (under LOCALAPPDATA).
        /// </summary>
        string ProductNameForPaths { get; }

        string UrlScheme { get; }

        /// <summary>
        /// Get the release channel which is used by crash reporting/metrics/UI to distinguish between the different
        ///  environments the installer is running in. 
        /// </summary>
        ReleaseChannel InstallerReleaseChannel { get; }

        BattlestarBrandedInstallerTag DefaultTag { get; }

        /// <summary>
        /// Separate from InstallerReleaseChannel, which describes the installer itself.
        /// </summary>
        ReleaseChannel DefaultProductReleaseChannel { get; }
        bool IsDev { get; }
    }
}
