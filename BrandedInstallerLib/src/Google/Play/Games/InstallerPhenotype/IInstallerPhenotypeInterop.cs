namespace Google.Play.Games.InstallerPhenotype
{
    /// <summary>
    /// Calls into the native experiment-flags library, installer_phenotype_delegate_lib.dll.
    /// </summary>
    public interface IInstallerPhenotypeInterop
    {
        /// <summary>
        /// Loads the library from libraryDirectory and returns the serialized
        /// InstallerExperimentFlags it serves for storageFile. Events are passed to eventCallback
        /// on the calling thread before this returns. Throws when the library cannot be loaded or
        /// reports a failure.
        /// </summary>
        byte[] GetExperimentFlags(string libraryDirectory, string storageFile, byte[] serializedClientInfo,
                                  EventCallback eventCallback, int timeoutMs);
    }
}
