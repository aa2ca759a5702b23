/*
 * Backs a send-feedback button in the installer UI. The constructor builds the feedback pipeline
 * from several parts. Log file finders cover the installer's log directory, its Logs subfolder and
 * other known locations. Collectors gather those logs, a DirectX diagnostic report, a third-party
 * software inventory and a fallback install log, and they share one PII redactor and one job
 * object. A FeedbackViewModel is built from the collectors and started at once. The command opens
 * a modal FeedbackWindow on that view model, and at most one window can be open at a time because
 * the window field is guarded by a lock on the view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Google.Draroro.Utils;
using Google.Play.Gateway.Adapter.Battlestar.V1.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.Feedback;
using Google.Play.Games.Feedback.LogFilesCollectors;
using Google.Play.Games.Feedback.LogFilesFinders;
using Google.Play.Games.Gateway;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;
using Google.Play.Games.WpfUtils.ViewModels;
using static Google.Play.Games.Logging.Logger;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels;

public class SendFeedbackButtonViewModel : BindableBase
{
    private static readonly Logger _log = ForEnclosingType();
    
    /// <summary>
    /// Always true, so the button is never hidden by this view model.
    /// </summary>
    public bool IsVisible { get; } = true;

    private readonly FeedbackViewModel _feedbackViewModel;

    /// <summary>
    /// Non-null only while a feedback window is open; it is read and written under a lock on
    /// _feedbackViewModel.
    /// </summary>
    private FeedbackWindow? _feedbackWindow;

    public SendFeedbackButtonViewModel(
        IInstallerEnvironment installerEnvironment,
        FeedbackUploader feedbackUploader,
        IMetricsRecorder recorder,
        Dispatcher mainThreadDispatcher,
        Phenotype.IPhenotypeClient phenotypeClient,
        Google.Draroro.Utils.SystemNative.IKernel32NativeMethods kernel32NativeMethods)
    {
        SendFeedbackCommand = new RelayCommand(SendFeedback);
        // One redactor instance is shared by the log-file, DxDiag and fallback collectors.
        var piiRedactor = new PiiRedactor();
        FeedbackViewModelProperties feedbackViewModelProperties = new();
        // Not disposed here: the collectors start their tools after the constructor returns. The job
        // closes, killing any tool still running, when the installer ends.
        JobObject jobObject = new();
        // The installer name is the last segment of the log directory path; for example,
        // C:\Logs\Setup gives Setup. The install and uninstall finders search by this name.
        string installerName = Path.GetFileName(installerEnvironment.LogDirectory)!;
        // Backed-up logs are expected in a Logs subfolder of the installer's log directory, which
        // several finders and the overlay finder search.
        string backedUpLogDirectory = Path.Combine(installerEnvironment.LogDirectory, "Logs");
        string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        List<ILogFilesFinder> finders = new()
        {
            new ServiceLogFilesFinder(backedUpLogDirectory, installerEnvironment.LogDirectory),
            new EmulatorLogFilesFinder(backedUpLogDirectory, "emulator_logs"),
            new BackedUpLogFilesFinder(),
            new AndroidSerialLogFilesFinder(backedUpLogDirectory, "AndroidSerial.log"),
            DirectoryBasedLogFilesFinder.GetBrandedInstallerLogFilesFinder(installerEnvironment.LogDirectory),
            DirectoryBasedLogFilesFinder.GetInstallLogFilesFinder(installerName),
            DirectoryBasedLogFilesFinder.GetUninstallLogFilesFinder(installerName),
            DirectoryBasedLogFilesFinder.GetOmahaDebugLogFilesFinder(),
            DirectoryBasedLogFilesFinder.GetOmahaLogFilesFinder(),
            DirectoryBasedLogFilesFinder.GetGdsServiceLogFilesFinder(),
            DirectoryBasedLogFilesFinder.GetGdsInstallerLogFilesFinder(),
            DirectoryBasedLogFilesFinder.GetGdsUninstallerLogFilesFinder(),
            DirectoryBasedLogFilesFinder.GetOverlayLogFileFinder(backedUpLogDirectory)
        };
        // Each collector contributes its part of the report. The mini bug report writer returns an
        // empty string without writing anything.
        List<ILogFilesCollector> collectors = new()
        {
            new MiniBugReportCollector(
                writeToFile: _ => Task.FromResult(string.Empty)),
            new LogFilesCollector(
                feedbackViewModelProperties,
                finders,
                piiRedactor,
                recorder),
            new DxDiagFileCollector(
                localAppData, jobObject, piiRedactor),
            new ThirdPartySoftwareInventoryCollector(jobObject),
            new FallbackIfFileMissingCollector(installerEnvironment.LogDirectory, "install-*.log", piiRedactor)
        };

        _feedbackViewModel = new FeedbackViewModel(
            feedbackUploader, mainThreadDispatcher, collectors, new IoOperations(), feedbackViewModelProperties,
            recorder);
        // Started without awaiting, so the constructor returns while initialization proceeds.
        _feedbackViewModel.InitializeAsync();
    }

    public RelayCommand SendFeedbackCommand { get; }

    /// <summary>
    /// Opens the feedback window unless one is already open. Checking and setting the field under
    /// one lock keeps two quick clicks from creating two windows.
    /// </summary>
    private void SendFeedback()
    {
        using (Lock.On(_feedbackViewModel))
        {
            // A window is already open, so a repeated command does nothing.
            if (_feedbackWindow != null)
            {
                return;
            }
            _feedbackWindow = new FeedbackWindow(_feedbackViewModel);
        }
            
        _log.Info($"Showing feedback window");
        // ShowDialog blocks until the window closes, so the field is cleared only afterward, under
        // the same lock, which allows a new window on the next click.
        _feedbackWindow.ShowDialog();
            
        using (Lock.On(_feedbackViewModel))
        {
            _feedbackWindow = null;
        }
    }
    
    /// <summary>
    /// Fixed settings that the FeedbackViewModel and LogFilesCollector read for this installer's
    /// feedback reports.
    /// </summary>
    private class FeedbackViewModelProperties : IFeedbackViewModelProperties
    {
        public string WindowsOsVersion => RegistryUtils.WindowsOsVersion.ToString();
        public string WindowTitle => Resources.ApplicationName;
        public FeedbackSource FeedbackSource => FeedbackSource.PlayGamesBrandedInstaller;
        /// <summary>
        /// 15 * 1000 = 15000 ms, which is 15 seconds.
        /// </summary>
        public long SystemInfoCollectionTimeoutMs => 15 * 1000;
        public long LogfileAgeThresholdHours => 6;
        /// <summary>
        /// 30L * 1024 * 1024 = 31,457,280 bytes (30 MiB). The L suffix keeps the product in 64-bit
        /// arithmetic.
        /// </summary>
        public long ReportSizeThresholdBytes => 30L * 1024 * 1024;
        public BattlestarEventCode LogsCollectionTimeoutEventCode => BattlestarEventCode.LogsCollectionTimeoutBrandedInstaller;
        public BattlestarEventCode FeedbackSubmittedEventCode => BattlestarEventCode.FeedbackSubmittedBrandedInstaller;
        public BattlestarEventCode FeedbackBackupLogsSkippedSizeLimitReachedEventCode 
            => BattlestarEventCode.FeedbackBackupLogsSkippedSizeLimitReachedBrandedInstaller;
    }
}
