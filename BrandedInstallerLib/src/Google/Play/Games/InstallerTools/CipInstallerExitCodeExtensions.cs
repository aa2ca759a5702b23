namespace Google.Play.Games.InstallerTools
{
    public static class CipInstallerExitCodeExtensions
    {
        /// <summary>
        /// Keeps the first failure code. A later code only replaces the existing code while it is
        /// still NoError.
        /// </summary>
        public static CipInstallerExitCode Or(this CipInstallerExitCode existingCode,
                                              CipInstallerExitCode newCode)
        {
            return existingCode.IsFailure() ? existingCode : newCode;
        }

        public static bool IsFailure(this CipInstallerExitCode errorCode)
        {
            return errorCode != CipInstallerExitCode.NoError;
        }
    }
}
