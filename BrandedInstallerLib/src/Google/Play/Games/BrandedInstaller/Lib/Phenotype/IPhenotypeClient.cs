using System;
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;

namespace Google.Play.Games.BrandedInstaller.Lib.Phenotype
{
    /// <summary>
    /// GetFlags can be called before InitializeAsync finishes; it then returns defaults and
    /// overrides only.
    /// </summary>
    public interface IPhenotypeClient
    {
        // May contain delegated default values if there was an error initializing PhenotypeLib, user overrides, but not experiments (no server contact).
        InstallerExperimentFlags.Types.Features GetFlags();

        // Retrieves the latest flags from the phenotype server, and caches it locally for future startups.
        // libraryDirectory: directory the library will be loaded from, will also store its files in a subfolder.
        // storageFilename: name of a file to store flag data in. This folder will be created if it doesn't exist.
        Task<PhenotypeInitializationResult> InitializeAsync(string libraryDirectory, string storageFilename, IMetricsRecorder metricsRecorder, TimeSpan timeout);

        // overrides: which flags to override, only override a flag when it has a value.
        void SetFlagOverrides(IInstallerPhenotypeFlagOverrides overrides);
    }

    public enum PhenotypeClientRolloutStatus
    {
        Disabled,
        Control,
        Enabled
    }

    /// <summary>
    /// Unknown is first, so it is the value of an unset field.
    /// </summary>
    public enum PhenotypeInitializationResult
    {
        Unknown,
        FinishedFreshSnapshot,
        FinishedDefaultSnapshot,
        /// <summary>
        /// Reported when the native library fails; flags then fall back to defaults.
        /// </summary>
        LibraryError,
    }
}
