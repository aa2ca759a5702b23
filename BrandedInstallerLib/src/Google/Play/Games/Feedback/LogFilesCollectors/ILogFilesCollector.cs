using System.Threading;
using System.Threading.Tasks;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    /// <summary>
    /// Adds one kind of file to a feedback report.
    /// </summary>
    public interface ILogFilesCollector
    {
        /// <summary>
        /// Writes the collector's files into <paramref name="reportDirectory"/>, the folder whose
        /// files the report attaches. Collectors run one after another, in list order.
        /// </summary>
        Task CollectAsync(string reportDirectory, CancellationToken cancellationToken);
    }
}
