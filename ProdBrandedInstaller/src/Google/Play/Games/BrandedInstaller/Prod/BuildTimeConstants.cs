using Google.Play.Games.InstallerTools;
using System.IO;

namespace Google.Play.Games.BrandedInstaller.Prod
{
    /// <summary>
    /// These flags are consts, so their values are built into the code that reads them. FlatHomeDir
    /// is computed once, when the class is initialised, as "pg" under the per-user base directory.
    /// </summary>
    internal static class BuildTimeConstants
    {
        /// <summary>
        /// Whether the build is an Eng local build.
        /// </summary>
        internal const bool IsEngLocal = false;

        /// <summary>
        /// Whether the build is an internal build.
        /// </summary>
        internal const bool IsInternalBuild = false;

        /// <summary>
        /// Whether the build is a nexus build.
        /// </summary>
        internal const bool IsNexus = false;

        /// <summary>
        /// The application id suffix for the build.
        /// </summary>
        internal const string ApplicationSuffix = "";

        /// <summary>
        /// The directory to store data for the installdir.
        /// </summary>
        internal static readonly string FlatHomeDir = Path.Combine(InstallerPaths.GetBasePerUserDirectory(), "pg");
    }
}
