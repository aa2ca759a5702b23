using System;
using Google.Draroro.Shared.V1;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib.Phenotype {
    /// <summary>
    /// A class that manages phenotype flag overrides from a local JSON file.
    /// </summary>
    public class InstallerPhenotypeFlagOverrides : IInstallerPhenotypeFlagOverrides {
        /// <summary>
        /// Stays null unless the file was read and parsed; MaybeApplyFlagOverrides then does
        /// nothing, so any failure here means no overrides at all.
        /// </summary>
        private readonly InstallerExperimentFlags.Types.Features _flagOverrideFeatures;

        /// <summary>
        /// Initialize the instance of |InstallerPhenotypeFlagOverrides| with the given path to the JSON file.
        /// The constructor will parse the file and store the flags in |_flagOverrideFeatures|.
        /// If the file path is missing, the file doesn't exist, or the file content is invalid,
        /// the flags are not set and the relevant error is logged.
        /// </summary>
        /// <param name="filePath">The path to the JSON file.</param>
        public InstallerPhenotypeFlagOverrides(string filePath) {
            // A null or empty path means no override file is configured, so this returns quietly
            // without logging.
            if (string.IsNullOrEmpty(filePath)) {
                return;
            }

            if (!System.IO.File.Exists(filePath)) {
                _log.Warn($"Phenotype flags override file not found at {filePath}");
                return;
            }

            // Any read or parse failure is logged and swallowed, so the constructor never throws
            // because of a bad file.
            try {
                var jsonContent = System.IO.File.ReadAllText(filePath);
                _flagOverrideFeatures = InstallerExperimentFlags.Types.Features.Parser.ParseJson(jsonContent);
            }
            catch (Exception e) {
                _log.Error($"Error parsing Phenotype flags overrides from file: {filePath}\n{e}");
            }
        }

        /// <summary>
        /// Merges the override flags from the JSON file into the provided input |features|.
        /// These overrides will have the highest priority, overriding any values in |features|.
        /// </summary>
        /// <param name="features">
        /// The feature flags to be updated with the overrides.
        /// This object will be mutated if the Phenotype flags overrides file exists and is valid.
        /// </param>
        public void MaybeApplyFlagOverrides(InstallerExperimentFlags.Types.Features features) {
            // Nothing was loaded, so the incoming flags are left untouched.
            if (_flagOverrideFeatures == null) return;
            // MergeFrom overwrites only the fields set in the override message, so flags missing
            // from the JSON keep their incoming values.
            features.MergeFrom(_flagOverrideFeatures);
            _log.Info($"Applying feature flag overrides from file: {_flagOverrideFeatures}");
        }

        private static readonly Logger _log = Logger.ForEnclosingType();
    }
}
