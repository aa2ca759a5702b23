using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Google.Play.Games.Feedback.LogFilesFinders
{
    /// <summary>
    /// The files of one folder that match a pattern; the factories name the folders of the logs
    /// that the report takes.
    /// </summary>
    public class DirectoryBasedLogFilesFinder : ILogFilesFinder
    {
        private readonly string _directory;

        private readonly string _searchPattern;

        public DirectoryBasedLogFilesFinder(string directory, string searchPattern)
        {
            _directory = directory;
            _searchPattern = searchPattern;
        }

        public IEnumerable<string> FindLogFiles() => LogFiles.In(_directory, _searchPattern);

        public IEnumerable<string> FindBackedUpLogFiles() => Enumerable.Empty<string>();

        /// <summary>
        /// The installer's own logs ("bi-&lt;version&gt;.log", see LogFileManager).
        /// </summary>
        public static DirectoryBasedLogFilesFinder GetBrandedInstallerLogFilesFinder(string logDirectory)
            => new(logDirectory, "bi*.log");

        /// <summary>
        /// Logs of the product installer that the updater runs, in the temp folder under the
        /// installer's name.
        /// </summary>
        public static DirectoryBasedLogFilesFinder GetInstallLogFilesFinder(string installerName)
            => new(Path.Combine(Path.GetTempPath(), installerName), "install-*.log");

        /// <summary>
        /// Logs of the product's uninstaller, beside the install logs.
        /// </summary>
        public static DirectoryBasedLogFilesFinder GetUninstallLogFilesFinder(string installerName)
            => new(Path.Combine(Path.GetTempPath(), installerName), "uninstall-*.log");

        /// <summary>
        /// The machine-wide updater's debug log.
        /// </summary>
        public static DirectoryBasedLogFilesFinder GetOmahaDebugLogFilesFinder()
            => new(Path.Combine(ProgramData, "Google", "Update", "Log"), "GoogleUpdate*.log");

        /// <summary>
        /// The machine-wide updater's log.
        /// </summary>
        public static DirectoryBasedLogFilesFinder GetOmahaLogFilesFinder()
            => new(Path.Combine(ProgramData, "Google", "GoogleUpdater"), "updater*.log");

        public static DirectoryBasedLogFilesFinder GetGdsServiceLogFilesFinder()
            => new(GdsLogDirectory, "service*.log");

        public static DirectoryBasedLogFilesFinder GetGdsInstallerLogFilesFinder()
            => new(GdsLogDirectory, "installer*.log");

        public static DirectoryBasedLogFilesFinder GetGdsUninstallerLogFilesFinder()
            => new(GdsLogDirectory, "uninstaller*.log");

        /// <summary>
        /// The in-game overlay's logs, kept with the backed-up logs.
        /// </summary>
        public static DirectoryBasedLogFilesFinder GetOverlayLogFileFinder(string backedUpLogDirectory)
            => new(backedUpLogDirectory, "Overlay*.log");

        private static string ProgramData =>
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        private static string GdsLogDirectory => Path.Combine(ProgramData, "Google", "GDS", "Logs");
    }
}
