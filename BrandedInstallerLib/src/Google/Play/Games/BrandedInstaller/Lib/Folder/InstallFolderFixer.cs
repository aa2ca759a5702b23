/*
 * Makes sure an install path ends in the product's own folder. FixInstallFolder appends
 * IInstallerEnvironment.ProductNameForPaths unless the last path segment already equals it, and
 * logs a line when it changes the path.
 */
using System.IO;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib.Folder
{
    public class InstallFolderFixer : IInstallFolderFixer
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly IInstallerEnvironment _installerEnvironment;

        public InstallFolderFixer(IInstallerEnvironment installerEnvironment)
        {
            _installerEnvironment = installerEnvironment;
        }

        public string FixInstallFolder(string installFolder)
        {
            if (IsInstallFolderMissingGoogleDir(installFolder))
            {
                installFolder = Path.Combine(installFolder, _installerEnvironment.ProductNameForPaths);
                _log.Info($"Forcing install folder to {installFolder}");
            }

            return installFolder;
        }

        private bool IsInstallFolderMissingGoogleDir(string installFolder)
        {
            // Example with ProductNameForPaths "P": "C:\Apps\" trims to "C:\Apps", whose last
            // segment "Apps" differs, so FixInstallFolder returns "C:\Apps\P". "C:\Apps\P\" is
            // returned unchanged. The comparison is case-sensitive.
            return Path.GetFileName(installFolder.TrimEnd(Path.DirectorySeparatorChar))
                   != _installerEnvironment.ProductNameForPaths;
        }
    }
}
