/*
 * Serializes the client info to protobuf bytes, passes the timeout as whole milliseconds to the
 * interop, and parses its bytes as InstallerExperimentFlags.
 */
using System;
using Google.Draroro.Shared.V1;
using Google.Protobuf;

namespace Google.Play.Games.InstallerPhenotype
{
    /// <inheritdoc cref="IInstallerPhenotypeLibrary"/>
    public class InstallerPhenotypeLibrary : IInstallerPhenotypeLibrary
    {
        private readonly IInstallerPhenotypeInterop _interop;

        public InstallerPhenotypeLibrary(IInstallerPhenotypeInterop interop)
        {
            _interop = interop;
        }

        public InstallerExperimentFlags GetExperimentFlags(string libraryDirectory, string storageFile,
                                                           BattlestarClientInfo clientInfo,
                                                           EventCallback eventCallback, TimeSpan timeout)
        {
            // The cast truncates; for example, a timeout of 1.9 ms passes as 1.
            byte[] flags = _interop.GetExperimentFlags(libraryDirectory, storageFile, clientInfo.ToByteArray(),
                                                       eventCallback, (int)timeout.TotalMilliseconds);
            // The interop returns an empty array when the library gives no bytes, which parses as
            // flags with every field at its default.
            return InstallerExperimentFlags.Parser.ParseFrom(flags);
        }
    }
}
