/*
 * Gathers recent log files for a feedback report in two passes over the same finders: current logs
 * without a limit, then backed-up logs under a byte budget. Both passes share one set of taken
 * paths, so no file is copied twice. Each pass pulls finder results lazily and checks cancellation
 * per file, because the work runs synchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Metrics;
using Google.Play.Games.Feedback.LogFilesFinders;
using Google.Play.Games.Logging;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    /// <summary>
    /// Copies, with personal data removed, the recent log files its finders find: first every
    /// current log, then backed-up logs while the copies stay within the report size limit.
    /// </summary>
    public class LogFilesCollector : ILogFilesCollector
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly IFeedbackViewModelProperties _properties;

        private readonly IList<ILogFilesFinder> _finders;

        private readonly PiiRedactor _piiRedactor;

        private readonly ISimpleRecorder _recorder;

        public LogFilesCollector(
            IFeedbackViewModelProperties properties,
            IList<ILogFilesFinder> finders,
            PiiRedactor piiRedactor,
            ISimpleRecorder recorder)
        {
            _properties = properties;
            _finders = finders;
            _piiRedactor = piiRedactor;
            _recorder = recorder;
        }

        public Task CollectAsync(string reportDirectory, CancellationToken cancellationToken)
        {
            // With a threshold of 48 hours, a file last written more than two days before now is
            // left out of both passes.
            DateTime oldestWriteTimeUtc = DateTime.UtcNow.AddHours(-_properties.LogfileAgeThresholdHours);
            // Two finders may name the same file.
            var taken = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Age is checked first so that an old file is never entered into taken; full paths
            // compared without case let a relative and an absolute name of one file match.
            bool IsWanted(string path) =>
                File.GetLastWriteTimeUtc(path) >= oldestWriteTimeUtc && taken.Add(Path.GetFullPath(path));

            long reportSize = 0;
            foreach (string path in _finders.SelectMany(finder => finder.FindLogFiles()).Where(IsWanted))
            {
                cancellationToken.ThrowIfCancellationRequested();
                reportSize += Copy(path, reportDirectory);
            }

            int skipped = 0;
            foreach (string path in _finders.SelectMany(finder => finder.FindBackedUpLogFiles()).Where(IsWanted))
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Current logs are never limited, so they may already exceed the budget. With a
                // 10,000,000-byte limit and 8,000,000 bytes taken, a 3,000,000-byte backup is
                // skipped but a later 1,000,000-byte one still fits.
                if (reportSize + new FileInfo(path).Length > _properties.ReportSizeThresholdBytes)
                {
                    skipped++;
                    continue;
                }
                reportSize += Copy(path, reportDirectory);
            }

            if (skipped > 0)
            {
                _log.Warn($"Left {skipped} backed-up logs out of the report: over {_properties.ReportSizeThresholdBytes} bytes");
                _recorder.LogInstantEvent(_properties.FeedbackBackupLogsSkippedSizeLimitReachedEventCode);
            }
            return Task.CompletedTask;
        }

        private long Copy(string path, string reportDirectory)
        {
            // An I/O or access failure on one file is logged and counts as zero bytes, so the
            // remaining files are still collected; any other exception ends the pass.
            try
            {
                return ReportFiles.CopyRedacted(path, reportDirectory, _piiRedactor);
            }
            catch (IOException e)
            {
                _log.Warn($"Unable to collect {path}: {e.Message}");
                return 0;
            }
            catch (UnauthorizedAccessException e)
            {
                _log.Warn($"Unable to collect {path}: {e.Message}");
                return 0;
            }
        }
    }
}
