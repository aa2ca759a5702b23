using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Play.Games.Logging;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    /// <summary>
    /// Adds the mini bug report that the host program writes on request.
    /// </summary>
    public class MiniBugReportCollector : ILogFilesCollector
    {
        private const string MiniBugReportFileName = "mini_bug_report.txt";

        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly Func<string, Task<string>> _writeToFile;

        /// <param name="writeToFile">
        /// Given the path the report wants the bug report at, writes it (there or elsewhere) and
        /// returns the path written, or an empty string when there is none.
        /// </param>
        public MiniBugReportCollector(Func<string, Task<string>> writeToFile)
        {
            _writeToFile = writeToFile;
        }

        public async Task CollectAsync(string reportDirectory, CancellationToken cancellationToken)
        {
            string wantedPath = Path.Combine(reportDirectory, MiniBugReportFileName);
            string writtenPath = await _writeToFile(wantedPath);
            if (string.IsNullOrEmpty(writtenPath))
            {
                _log.Info("No mini bug report");
                return;
            }
            if (!string.Equals(Path.GetFullPath(writtenPath), Path.GetFullPath(wantedPath),
                    StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(writtenPath, wantedPath, overwrite: true);
            }
        }
    }
}
