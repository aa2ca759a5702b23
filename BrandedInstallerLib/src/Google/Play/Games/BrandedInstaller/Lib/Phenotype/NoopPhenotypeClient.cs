/*
 * Implements the Phenotype client interface without any library. Initialization completes at once
 * and reports the default snapshot, overrides are ignored, and each GetFlags call returns an empty
 * feature set.
 */
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;

namespace Google.Play.Games.BrandedInstaller.Lib.Phenotype {
    /// <summary>
    /// <see href="https://android.googlesource.com/platform/packages/apps/Phenotype/+/refs/heads/android13-d1-release/README.md#configflags-instantiate-in-process"/>
    /// </summary>
    public sealed class NoopPhenotypeClient : IPhenotypeClient {
        /// <inheritdoc cref="IPhenotypeClient.InitializeAsync"/>
        public Task<PhenotypeInitializationResult> InitializeAsync(string libraryDirectory, 
            string storageFilename, IMetricsRecorder metricsRecorder, System.TimeSpan timeout) {
            // All arguments are ignored, and the task is already complete when returned.
            return Task.FromResult(PhenotypeInitializationResult.FinishedDefaultSnapshot);
        }

        /// <summary>
        /// NOOP.
        /// </summary>
        public void SetFlagOverrides(IInstallerPhenotypeFlagOverrides overrides) { }

        /// <inheritdoc cref="IPhenotypeClient.GetFlags"/>
        public InstallerExperimentFlags.Types.Features GetFlags() {
            // Each call builds a new instance, so a caller that mutates the result does not affect
            // later calls.
            return new InstallerExperimentFlags.Types.Features();
        }
    }
}
