using System;
using System.Linq;

namespace Google.Play.Games.BrandedInstaller.Lib.Phenotype {
    /// <summary>
    /// Turns rollout markers from update data into a client rollout status.
    /// </summary>
    public static class PhenotypeRolloutParser {
        /// <summary>
        /// Parses the additional Omaha AP data to determine whether Phenotype is
        /// enabled. The data is a comma-separated list of bit levels: "bphe" enables
        /// the client, "bphc" places it in the control group, anything else disables it.
        /// </summary>
        public static PhenotypeClientRolloutStatus Parse(string additionalOmahaApData) {
            if (string.IsNullOrEmpty(additionalOmahaApData)) {
                return PhenotypeClientRolloutStatus.Disabled;
            }
            // Markers must match exactly; there is no trimming, so "bphe, bphc" yields "bphe" and
            // " bphc", and the result is Enabled.
            var bitLevels = additionalOmahaApData.Split(',');
            // "bphe" wins over "bphc" when both are present, so "bphc,bphe" gives Enabled.
            if (bitLevels.Contains("bphe")) {
                return PhenotypeClientRolloutStatus.Enabled;
            }
            if (bitLevels.Contains("bphc")) {
                return PhenotypeClientRolloutStatus.Control;
            }
            return PhenotypeClientRolloutStatus.Disabled;
        }
    }
}
