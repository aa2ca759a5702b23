using System;
using Google.Draroro.Shared.V1;

namespace Google.Play.Games.InstallerPhenotype
{
    /// <summary>
    /// The experiment flags of the installer, as the native library serves them.
    /// </summary>
    public interface IInstallerPhenotypeLibrary
    {
        /// <summary>
        /// Blocks until the library returns. libraryDirectory holds the native library;
        /// storageFile is where the library keeps its flag snapshot. Throws on failure.
        /// </summary>
        InstallerExperimentFlags GetExperimentFlags(string libraryDirectory, string storageFile,
                                                    BattlestarClientInfo clientInfo,
                                                    EventCallback eventCallback, TimeSpan timeout);
    }
}
