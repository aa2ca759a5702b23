using Google.Draroro.Metrics;

namespace Google.Play.Games.Feedback
{
    /// <summary>
    /// What a program that hosts the feedback window tells FeedbackViewModel and its collectors.
    /// </summary>
    public interface IFeedbackViewModelProperties
    {
        /// <summary>
        /// Sent with every report.
        /// </summary>
        string WindowsOsVersion { get; }

        string WindowTitle { get; }

        FeedbackSource FeedbackSource { get; }

        /// <summary>
        /// How long each collector may run before it is cancelled and the next one starts.
        /// </summary>
        long SystemInfoCollectionTimeoutMs { get; }

        /// <summary>
        /// Log files last written longer ago than this are left out.
        /// </summary>
        long LogfileAgeThresholdHours { get; }

        /// <summary>
        /// Backed-up logs are added only while the collected logs stay within this size.
        /// </summary>
        long ReportSizeThresholdBytes { get; }

        /// <summary>
        /// Recorded when a collector runs past SystemInfoCollectionTimeoutMs.
        /// </summary>
        BattlestarEventCode LogsCollectionTimeoutEventCode { get; }

        /// <summary>
        /// Recorded when the gateway accepts a report.
        /// </summary>
        BattlestarEventCode FeedbackSubmittedEventCode { get; }

        /// <summary>
        /// Recorded when backed-up logs are left out because of ReportSizeThresholdBytes.
        /// </summary>
        BattlestarEventCode FeedbackBackupLogsSkippedSizeLimitReachedEventCode { get; }
    }
}
