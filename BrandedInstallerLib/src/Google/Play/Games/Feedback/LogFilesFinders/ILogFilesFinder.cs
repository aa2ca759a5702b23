using System.Collections.Generic;

namespace Google.Play.Games.Feedback.LogFilesFinders
{
    /// <summary>
    /// Finds one kind of log file for the feedback report. Folders that don't exist yield nothing.
    /// </summary>
    public interface ILogFilesFinder
    {
        /// <summary>
        /// Full paths of the logs being written now (or by the latest run).
        /// </summary>
        IEnumerable<string> FindLogFiles();

        /// <summary>
        /// Full paths of copies of earlier logs, which the report takes only while it has room.
        /// </summary>
        IEnumerable<string> FindBackedUpLogFiles();
    }
}
