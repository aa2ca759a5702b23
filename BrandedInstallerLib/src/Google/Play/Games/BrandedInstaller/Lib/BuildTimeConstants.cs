/*
 * Compile-time build settings. CrashMonitor passes Version as the product version when it
 * registers the crash reporter.
 */
namespace Google.Play.Games.BrandedInstaller.Lib
{
    internal static class BuildTimeConstants
    {
        internal const bool IsEngLocal = false;
        internal const bool IsInternalBuild = false;
        internal const bool IsNexus = false;
        internal const string ApplicationSuffix = "";
        /// <summary>
        /// There is no initializer, so this stays null.
        /// </summary>
        internal static readonly string FlatHomeDir;
        internal const string Version = "26.5.634.0";
    }
}
