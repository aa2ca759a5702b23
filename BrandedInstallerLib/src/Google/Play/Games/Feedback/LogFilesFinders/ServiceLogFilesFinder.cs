using System.Collections.Generic;

namespace Google.Play.Games.Feedback.LogFilesFinders
{
    /// <summary>
    /// The product service's logs ("Service*.log"): the current ones in the log folder, earlier
    /// ones in the backed-up log folder.
    /// </summary>
    public class ServiceLogFilesFinder : ILogFilesFinder
    {
        private const string SearchPattern = "Service*.log";

        private readonly string _backedUpLogDirectory;

        private readonly string _logDirectory;

        public ServiceLogFilesFinder(string backedUpLogDirectory, string logDirectory)
        {
            _backedUpLogDirectory = backedUpLogDirectory;
            _logDirectory = logDirectory;
        }

        public IEnumerable<string> FindLogFiles() => LogFiles.In(_logDirectory, SearchPattern);

        public IEnumerable<string> FindBackedUpLogFiles() => LogFiles.In(_backedUpLogDirectory, SearchPattern);
    }
}
