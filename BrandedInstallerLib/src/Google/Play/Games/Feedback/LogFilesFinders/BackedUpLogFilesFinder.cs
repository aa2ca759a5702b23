using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Google.Play.Games.Feedback.LogFilesFinders
{
    /// <summary>
    /// Logs that were set aside as backups ("*.log.bak") in the user's temp folder.
    /// </summary>
    public class BackedUpLogFilesFinder : ILogFilesFinder
    {
        public IEnumerable<string> FindLogFiles() => Enumerable.Empty<string>();

        public IEnumerable<string> FindBackedUpLogFiles() => LogFiles.In(Path.GetTempPath(), "*.log.bak");
    }
}
