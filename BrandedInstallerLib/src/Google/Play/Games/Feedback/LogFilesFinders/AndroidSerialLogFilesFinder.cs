using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Google.Play.Games.Feedback.LogFilesFinders
{
    /// <summary>
    /// Backed-up copies of the Android serial console log: the file of the given name and its
    /// numbered or dated copies ("AndroidSerial.log", "AndroidSerial-1.log", ...).
    /// </summary>
    public class AndroidSerialLogFilesFinder : ILogFilesFinder
    {
        private readonly string _backedUpLogDirectory;

        private readonly string _searchPattern;

        public AndroidSerialLogFilesFinder(string backedUpLogDirectory, string logFileName)
        {
            _backedUpLogDirectory = backedUpLogDirectory;
            _searchPattern = Path.GetFileNameWithoutExtension(logFileName) + "*" + Path.GetExtension(logFileName);
        }

        public IEnumerable<string> FindLogFiles() => Enumerable.Empty<string>();

        public IEnumerable<string> FindBackedUpLogFiles() => LogFiles.In(_backedUpLogDirectory, _searchPattern);
    }
}
