using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Utils;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    /// <summary>
    /// Adds the DirectX diagnostic tool's text report (graphics hardware, drivers, display modes),
    /// with personal data removed.
    /// </summary>
    public class DxDiagFileCollector : ILogFilesCollector
    {
        private const string DxDiagFileName = "dxdiag.txt";

        private readonly string _localAppData;

        private readonly JobObject _jobObject;

        private readonly PiiRedactor _piiRedactor;

        /// <param name="localAppData">
        /// The per-user local application data folder; the tool's unredacted output is written to
        /// its Temp subfolder and deleted once copied.
        /// </param>
        public DxDiagFileCollector(string localAppData, JobObject jobObject, PiiRedactor piiRedactor)
        {
            _localAppData = localAppData;
            _jobObject = jobObject;
            _piiRedactor = piiRedactor;
        }

        public async Task CollectAsync(string reportDirectory, CancellationToken cancellationToken)
        {
            string outputDirectory = Path.Combine(_localAppData, "Temp");
            Directory.CreateDirectory(outputDirectory);
            string outputPath = Path.Combine(outputDirectory, DxDiagFileName);
            string dxDiag = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "dxdiag.exe");
            try
            {
                await CollectorProcess.RunAsync(
                    _jobObject, dxDiag, $"/whql:off /t \"{outputPath}\"", cancellationToken).ConfigureAwait(false);
                ReportFiles.CopyRedacted(outputPath, reportDirectory, _piiRedactor);
            }
            finally
            {
                File.Delete(outputPath);
            }
        }
    }
}
