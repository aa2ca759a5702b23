using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Play.Games.Logging;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    /// <summary>
    /// When no file matching the pattern has been collected (the report's own finders missed it or
    /// found it too old), copies the newest matching file of the given folder, whatever its age.
    /// </summary>
    public class FallbackIfFileMissingCollector : ILogFilesCollector
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly string _directory;

        private readonly string _searchPattern;

        private readonly PiiRedactor _piiRedactor;

        public FallbackIfFileMissingCollector(string directory, string searchPattern, PiiRedactor piiRedactor)
        {
            _directory = directory;
            _searchPattern = searchPattern;
            _piiRedactor = piiRedactor;
        }

        public Task CollectAsync(string reportDirectory, CancellationToken cancellationToken)
        {
            if (Directory.GetFiles(reportDirectory, _searchPattern).Length > 0 || !Directory.Exists(_directory))
            {
                return Task.CompletedTask;
            }
            string newest = Directory.GetFiles(_directory, _searchPattern)
                .OrderByDescending(File.GetLastWriteTimeUtc)
                .FirstOrDefault();
            if (newest != null)
            {
                _log.Info($"No {_searchPattern} collected; adding {newest}");
                ReportFiles.CopyRedacted(newest, reportDirectory, _piiRedactor);
            }
            return Task.CompletedTask;
        }
    }
}
