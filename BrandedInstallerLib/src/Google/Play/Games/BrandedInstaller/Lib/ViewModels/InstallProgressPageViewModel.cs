/*
 * Shows install progress by following the installer state machine while the page is navigated to.
 * Each installing state is stored in a field, and a one-second timer redraws the page from the
 * latest one on a thread-pool thread. The shown percentage is the larger of the real progress and
 * a curve that rises with stopwatch time, so the bar keeps moving when real progress stalls.
 * Logging is throttled: a line is written when real progress moves 10 points or after 15 quiet
 * seconds. Cancelling, whether from the button or by closing the window, goes through a
 * confirmation dialog before the state machine is asked to stop.
 */
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Views;
using Google.Play.Games.Observables;
using Google.Play.Games.WpfUtils.ViewModels;
using System;
using System.ComponentModel;
using static System.Math;
using System.Threading.Tasks;
using System.Windows;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels
{
    public sealed class InstallProgressPageViewModel : NavigationAwareBindableBase, IInterceptWindowClosing
    {
        private static readonly Logger _log = Logger.ForEnclosingType();
        private const int SecondAsMs = 1000;
        private const int MinuteAsMs = 60000;
        private const int HourAsMs = 3600000;
        /// <summary>
        /// Both byte units are powers of two, so 1,073,741,824 bytes (which still fits in a uint)
        /// is shown as 1 GB.
        /// </summary>
        private const uint MegaByteAsBytes = 1024 * 1024;
        private const uint GigaByteAsBytes = 1024 * 1024 * 1024;
        /// <summary>
        /// Real progress must move at least this many percentage points since the last log line
        /// before a new line is written.
        /// </summary>
        private const double ProgressPercentageSignificanceThreshold = 10.0;
        private const int MaxQuietSeconds = 15;
        private readonly IInstallerStateMachine _installerStateMachine;

        private readonly Stopwatch _progressStopwatch;
        /// <summary>
        /// Created stopped; it starts only when the first installing state arrives.
        /// </summary>
        private readonly Timer _progressRefreshTimer;
        private PageHeaderViewModel _pageHeaderViewModel;
        /// <summary>
        /// Written by the observation loop and read by the timer callback; the callback copies it
        /// to a local first, so clearing it between the check and the use does no harm.
        /// </summary>
        private InstallingState _latestInstallingState;
        /// <summary>
        /// Guards the check-then-log step, because timer callbacks can overlap.
        /// </summary>
        private readonly object _progressLoggerMutex = new object();
        // Tracks last log time in seconds.
        private double _lastLogTimeSeconds;
        private double _lastReportedProgress; // Track the progress value that was last logged
        private double _installProgress;
        private string _installStatus;
        private string _installStatusSubheader;
        private bool _canCancel;
        private bool _isIndeterminateProgress;

        /// <summary>
        /// Set once by ResetProgressStopwatchOnceForInstallStage; from then on log lines are tagged
        /// with the install stage.
        /// </summary>
        private bool _installStageReached;
        
        /// <summary>
        /// Kept so OnNavigatedFrom can close a dialog that is still open.
        /// </summary>
        private DialogWindow _cancelConfirmationDialog;
        private bool _loggedTotalPayloadSize;

        public InstallProgressPageViewModel(
            IInstallerStateMachine installerStateMachine, SendFeedbackButtonViewModel sendFeedbackButtonViewModel)
        {
            _installerStateMachine = installerStateMachine;
            
            SendFeedbackButtonViewModel = sendFeedbackButtonViewModel;
            _progressStopwatch = new Stopwatch();
            CancelCommand = new RelayCommand(Cancel, () => CanCancel);
            // Both periods are Infinite, so the timer does not fire until Change is called.
            _progressRefreshTimer = new Timer(OnProgressRefresh, null, Timeout.Infinite, Timeout.Infinite);
        }

        public RelayCommand CancelCommand { get; }
        public SendFeedbackButtonViewModel SendFeedbackButtonViewModel { get; }
        public PageHeaderViewModel PageHeaderViewModel
        {
            get => _pageHeaderViewModel;
            set => SetProperty(ref _pageHeaderViewModel, value);
        }

        public double InstallProgress
        {
            get => _installProgress;
            set => SetProperty(ref _installProgress, value);
        }
        
        public bool IsIndeterminateProgress
        {
            get => _isIndeterminateProgress;
            set => SetProperty(ref _isIndeterminateProgress, value);
        }

        public string InstallStatus
        {
            get => _installStatus;
            set => SetProperty(ref _installStatus, value);
        }

        public string InstallStatusSubheader
        {
            get => _installStatusSubheader;
            set => SetProperty(ref _installStatusSubheader, value);
        }

        public bool CanCancel
        {
            get => _canCancel;
            set
            {
                // The command is asked to re-query CanExecute only when SetProperty reports a
                // change.
                if (SetProperty(ref _canCancel, value))
                {
                    CancelCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public override void OnNavigatedTo(object data)
        {
            base.OnNavigatedTo(data);
            // Starting at -10 makes the first update, even at 0%, pass the 10-point threshold and
            // be logged.
            _lastReportedProgress = -ProgressPercentageSignificanceThreshold; // Reset for new install, allowing an initial log at 0% if applicable
            // The task is discarded; the loop runs on by itself until the navigation token ends
            // it.
            _ = ObserveStateAsync();
        }

        public override void OnNavigatedFrom()
        {
            base.OnNavigatedFrom();
            _cancelConfirmationDialog?.Close();

            _progressRefreshTimer?.Dispose();
        }

        private async Task ObserveStateAsync()
        {
            await foreach (InstallerState state in _installerStateMachine.ObservableState
                                                                         .LatestChangesAsync(NavigatedCancellationToken))
            {
                if (state.Installing is { } installingState)
                {
                    // The header is built from the first installing state's Tag and kept after
                    // that.
                    PageHeaderViewModel ??= new PageHeaderViewModel(state.Installing.Tag);
                    CanCancel = installingState.CanCancel;
                    _latestInstallingState = installingState;
                    // A due time of 0 refreshes at once, then every second; each new installing
                    // state restarts that schedule.
                    _progressRefreshTimer.Change(0, SecondAsMs);
                }
                else
                {
                    // Any state that is not installing stops the refreshes and clears the cached
                    // state, so a late callback finds null and does nothing.
                    _progressRefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                     _latestInstallingState = null; // Clear state when not installing
                }
            }
        }

        private void OnProgressRefresh(object state)
        {
           var currentState = _latestInstallingState;
           if (currentState != null)
            {
               UpdateStatus(currentState);
            }
        }

        private bool HasProgressChangedSignificantly(double realProgress)
        {
            // Example: last logged 20, now 29.9 gives 9.9, so no log; now 30 gives 10, so it logs.
            return Math.Abs(realProgress - _lastReportedProgress) >= ProgressPercentageSignificanceThreshold;
        }

        private void UpdateStatus(InstallingState installingState)
        {
            switch (installingState.InstallingStateCase)
            {
                case InstallingState.InstallingStateOneofCase.WaitingToStartState:
                    // The timer calls this every second, but Start on a running stopwatch has no
                    // effect, so the time keeps counting from the first call.
                    _progressStopwatch.Start();
                    IsIndeterminateProgress = false;
                    UpdateInstallProgress(0.0);
                    InstallStatus =
                        Properties.Resources.InstallationStage_Downloading_Format
                        .Replace("{PERCENT}", InstallProgress.ToString("F1"));
                    InstallStatusSubheader = "";
                    break;
                case InstallingState.InstallingStateOneofCase.DownloadingState:
                    uint bytesDownloaded = installingState.DownloadingState.BytesDownloaded;
                    uint totalPayloadSize = installingState.DownloadingState.TotalBytesToDownload;
                    if (!_loggedTotalPayloadSize)
                    {
                        _log.Info($"totalPayloadSize: {totalPayloadSize}");
                        _loggedTotalPayloadSize = true;
                    }
                    if (bytesDownloaded == uint.MaxValue)
                    {
                        // BytesDownloaded can be reported as UINT32_MAX before
                        // the download has actually started.
                        bytesDownloaded = 0;
                    }
                    // Example: 50 MiB of 200 MiB gives 25.0. A total of zero gives 0 instead of
                    // dividing by zero.
                    var realDownloadProgress = totalPayloadSize > 0
                        ? bytesDownloaded * 100.0 / totalPayloadSize
                        : 0;
                    // Once every byte of a known total is reported, the page shows the install
                    // stage even though the state is still downloading.
                    if (totalPayloadSize == 0 || bytesDownloaded < totalPayloadSize)
                    {
                        UpdateInstallProgress(realDownloadProgress, bytesDownloaded);
                        InstallStatus =
                            Properties.Resources.InstallationStage_Downloading_Format
                            .Replace("{PERCENT}", InstallProgress.ToString("F1"));
                        // The downloaded amount shown is worked out from the displayed percentage,
                        // not from bytesDownloaded, so it matches the percentage even when the
                        // curve is ahead of the real bytes.
                        InstallStatusSubheader = Properties.Resources.DownloadSubheader
                            .Replace(
                                "{DOWNLOADED_BYTES}",
                                GetBytesAsString((uint)(totalPayloadSize * InstallProgress / 100)))
                            .Replace("{TOTAL_BYTES}", GetBytesAsString(totalPayloadSize))
                            .Replace(
                                "{TIME_REMAINING}",
                                GetTimeRemainingString(installingState.DownloadingState.DownloadTimeRemainingMs));
                    }
                    else
                    {
                        // This branch also covers bytesDownloaded greater than the total.
                        ResetProgressStopwatchOnceForInstallStage();
                        UpdateInstallProgress(0.0);
                        InstallStatus =
                            Properties.Resources.InstallationStage_Installing_Format
                            .Replace("{PERCENT}", InstallProgress.ToString("F1"));
                        InstallStatusSubheader = "";
                    }
                    break;
                case InstallingState.InstallingStateOneofCase.WaitingToInstallAppState:
                    ResetProgressStopwatchOnceForInstallStage();
                    UpdateInstallProgress(0.0);
                    InstallStatus =
                        Properties.Resources.InstallationStage_Installing_Format
                        .Replace("{PERCENT}", InstallProgress.ToString("F1"));
                    InstallStatusSubheader = "";
                    break;
                case InstallingState.InstallingStateOneofCase.InstallingAppState:
                    ResetProgressStopwatchOnceForInstallStage();
                    // Negative values are shown as 0.
                    var realInstallProgress = installingState.InstallingAppState.InstallProgress > 0
                        ? installingState.InstallingAppState.InstallProgress
                        : 0;
                    UpdateInstallProgress(realInstallProgress);
                    InstallStatus =
                        Properties.Resources.InstallationStage_Installing_Format
                        .Replace("{PERCENT}", InstallProgress.ToString("F1"));
                    InstallStatusSubheader = "";
                    break;
                default:
                    break;
            }
        }

        private void UpdateInstallProgress(double realProgress, uint? bytesDownloaded = null)
        {
            // Update visual progress
            InstallProgress = CalculateVisualProgress(_progressStopwatch.Elapsed.TotalSeconds, realProgress);

            lock (_progressLoggerMutex)
            {
                bool progressChanged = HasProgressChangedSignificantly(realProgress);
                // Measured on the same stopwatch that the install stage restarts, so the quiet
                // time starts again from zero there too.
                bool quietForTooLong = (_progressStopwatch.Elapsed.TotalSeconds - _lastLogTimeSeconds) >= MaxQuietSeconds;

                if (progressChanged || quietForTooLong)
                {
                    LogProgress(realProgress, bytesDownloaded);
                    _lastReportedProgress = realProgress; // Update last reported progress
                }
            }
        }

        private void LogProgress(double realProgress, uint? bytesDownloaded)
        {
            double currentTimeSeconds = _progressStopwatch.Elapsed.TotalSeconds;
            // Before the install stage, a null byte count is logged as d:0.
            string stage = _installStageReached ? "i" : $"d:{bytesDownloaded.GetValueOrDefault()}";

            _log.Info(
                $"{currentTimeSeconds:F2}s",
                $"{realProgress:F2}%",
                $"(\"{InstallProgress:F2}%\")",
                $"{stage}");

            // Only updated when a line is actually written, which lets the 15-second quiet rule
            // work.
            _lastLogTimeSeconds = currentTimeSeconds;
        }

        private void ResetProgressStopwatchOnceForInstallStage()
        {
            // Only the first call resets anything; later calls from any install-stage branch
            // return here.
            if (_installStageReached)
                return;

            _installStageReached = true;
            // Restarting sets the visual curve back to 0%, so the install stage starts its own
            // climb instead of carrying over the time spent downloading.
            _progressStopwatch.Restart();
            _lastLogTimeSeconds = 0.0;
            // As in OnNavigatedTo, this makes the first install-stage update always log.
            _lastReportedProgress = -ProgressPercentageSignificanceThreshold;
        }

        private string GetBytesAsString(uint bytes)
        {
            // Example: 524,288,000 bytes is 500 MB; 1,610,612,736 bytes is 1.5 GB, and "0.#" drops
            // the decimal for a whole number of gigabytes.
            if (bytes < GigaByteAsBytes)
            {
                double megaBytes = (double)bytes / MegaByteAsBytes;
                return Properties.Resources.MegaBytes.Replace("{MEGABYTES}", megaBytes.ToString("F0"));
            }
            else
            {
                double gigaBytes = (double)bytes / GigaByteAsBytes;
                return Properties.Resources.GigaBytes.Replace("{GIGABYTES}", gigaBytes.ToString("0.#"));
            }
        }

        private string GetTimeRemainingString(int timeRemainingMs)
        {
            // Negative estimates are shown as 0 seconds remaining.
            timeRemainingMs = (timeRemainingMs < 0) ? 0 : timeRemainingMs;
            // Integer division rounds down, so 45,500 ms shows as 45 seconds and 90,000 ms as 1
            // minute. Anything from one hour up uses a fixed text.
            return timeRemainingMs switch
            {
                < MinuteAsMs => Properties.Resources.SecondsRemaining
                    .Replace("{SECONDS}", (timeRemainingMs / SecondAsMs).ToString()),
                < HourAsMs => Properties.Resources.MinutesRemaining
                    .Replace("{MINUTES}", (timeRemainingMs / MinuteAsMs).ToString()),
                _ => Properties.Resources.MoreThanAnHourRemaining
            };
        }

        private void Cancel()
        {
            // The dialog is modal and owned by the main window, so the page waits here until it
            // closes.
            _cancelConfirmationDialog = new DialogWindow
            {
                Title = Properties.Resources.CancelDialogTitle,
                TitleTextBlock = { Text = Properties.Resources.CancelDialogTitle },
                BodyTextBlock = { Text = Properties.Resources.CancelDialogBody },
                PrimaryButton =
                {
                    Content = Properties.Resources.CancelDialogConfirmYes
                },
                SecondaryButton =
                {
                    Content = Properties.Resources.CancelDialogConfirmNo
                },
                Owner = Application.Current.MainWindow
            };

            // ShowDialog returns a nullable bool; null counts as not confirmed, and only true
            // starts cancellation.
            if (_cancelConfirmationDialog.ShowDialog() ?? false)
            {
                _installerStateMachine.CancelInstall();
            }
        }

        public void InterceptWindowClosing(CancelEventArgs e)
        { 
            // The window close is always stopped; ending an install goes through the state machine
            // instead.
            e.Cancel = true;
            if (CanCancel)
            {
                // When cancelling is not allowed, the close request is simply ignored.
                Cancel();
            }
        }

        private double CalculateVisualProgress(double timeSeconds, double realProgress)
        {
            const int rateConstant = 200;
            // The curve rises quickly at first and then slows, never quite reaching 100: about
            // 39.3% at 100 s, 63.2% at 200 s and 86.5% at 400 s.
            double visualProgress = 100 * (1 - Exp(-timeSeconds / rateConstant));

            // Real progress wins whenever it is ahead. Example: at 100 s with real progress 80, 80
            // is shown; with real progress 10, 39.3 is shown.
            return Max(visualProgress, realProgress);
        }
    }
}
