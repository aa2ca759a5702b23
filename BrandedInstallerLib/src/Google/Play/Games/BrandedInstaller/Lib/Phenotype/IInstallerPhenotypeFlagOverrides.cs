/*
 * Changes a set of installer feature flags in place with any locally configured values.
 */
using Google.Draroro.Shared.V1;

namespace Google.Play.Games.BrandedInstaller.Lib.Phenotype
{
    public interface IInstallerPhenotypeFlagOverrides
    {
        void MaybeApplyFlagOverrides(InstallerExperimentFlags.Types.Features features);
    }
}
