/*
 * Records an installer run as a one-way sequence of metric events, using an integer stage counter
 * so repeated calls do not resend a milestone and no milestone is sent after an outcome.
 * LogInstallStarted has to run first, because every other stage logger checks that the counter has
 * reached Started. The Ensure methods for later stages first call the ones for earlier stages, so
 * skipped milestones are filled in order. Any success, failure or cancel moves the counter to
 * Completed, after which further stage events are dropped. Separately, the app version and updater
 * registry details are merged into the recorder's default details so later records carry them.
 */
using System;
using System.Diagnostics;
using Google.Draroro.Utils;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;
using Microsoft.Win32;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    public sealed class InstallLoggingHandler : IInstallLoggingHandler
    {
        /// <summary>
        /// The values are ordered, and the counter only moves forward by comparing them, so a new
        /// stage must sit at the right numeric position; Completed is the terminal value shared by
        /// all outcome events.
        /// </summary>
        private enum Stage
        {
            Started = 1,
            InstallOmahaStarted = 2,
            InstallOmahaSuccess = 3,
            DownloadBattlestarStarted = 4,
            DownloadBattlestarSuccess = 5,
            InstallBattlestarStarted = 6,
            Completed = 7
        }

        /// <summary>
        /// The key is read through the 64-bit registry view, so the WOW6432Node segment is spelled
        /// out here to reach the 32-bit area.
        /// </summary>
        private const string GUpdaterClientStateKey =
            @"SOFTWARE\WOW6432Node\Google\Update\ClientState\{44FC7FE2-65CE-487C-93F4-EDEE46EEAAAB}";

        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly IMetricsRecorder _recorder;
        /// <summary>
        /// Holds the highest Stage reached as an int; every logging method reads it and it is
        /// raised only through SetIfLessThan.
        /// </summary>
        private AtomicInteger _stageValue;
        /// <summary>
        /// Stays null until StartInstallStopwatch runs, in which case LogCancelRequested reports 0
        /// seconds.
        /// </summary>
        private Stopwatch? _installStartedStopwatch;
        private bool _appVersionMerged; // default = false
        private GoogleUpdaterDetails? _currentGoogleUpdaterDetails;

        public InstallLoggingHandler(IMetricsRecorder recorder)
        {
            _recorder = recorder;
        }

        public void LogInstallStarted(BattlestarInstallerFolderType folderType)
        {
            // This must be the first stage call; if the counter has already reached Started, the
            // check receives false, so a second install start is rejected.
            Check.True(_stageValue.SetIfLessThan((int)Stage.Started));
            _log.Info($"Install started; using {folderType} folder type");
            _recorder.MergeDefaultDetails(new RecordDetails
            {
                InstallerDetails = new BattlestarInstallerDetails { InstallFolderType = folderType }
            });
            _recorder.LogInstantEvent(BattlestarEventCode.InstallerInstallStarted);
        }

        public void StartInstallStopwatch()
        {
            _installStartedStopwatch = Stopwatch.StartNew();
        }

        private void EnsureLogged(
            Stage targetStage, BattlestarEventCode eventCode, long? descriptor = null)
        {
            Check.True(_stageValue.Value >= (int)Stage.Started);
            // A false result means the counter is already at or past targetStage. For example,
            // once a failure has set Completed (7), a later success event targeting 7 is dropped.
            if (!_stageValue.SetIfLessThan((int)targetStage))
            {
                // Event is already logged
                return;
            }

            if (descriptor is { } d)
            {
                _log.Info($"{eventCode} ({d:F0})");
                _recorder.LogInstantEventWithDescriptor(eventCode, d);
            }
            else
            {
                _log.Info($"{eventCode}");
                _recorder.LogInstantEvent(eventCode);
            }
        }

        public void EnsureInstallOmahaStartedLogged()
        {
            EnsureLogged(Stage.InstallOmahaStarted, BattlestarEventCode.InstallerInstallOmahaStarted);
        }

        public void EnsureInstallOmahaSuccessLogged()
        {
            EnsureLogged(Stage.InstallOmahaSuccess, BattlestarEventCode.InstallerInstallOmahaSuccess);
        }

        public void LogInstallOmahaFailure(int omahaInstallerExitCode)
        {
            // This jumps straight to Completed, so no download or product install stage is logged
            // for this run afterwards.
            EnsureLogged(Stage.Completed, BattlestarEventCode.InstallerInstallOmahaFailure,
                ExitCodeToDescriptorValue(omahaInstallerExitCode));
        }

        public void MaybeMergeAppVersion(string appVersion)
        {
            // Logger expects just major/minor/patch/build, not publisher suffixes
            if (_appVersionMerged || !Version.TryParse(appVersion, out _))
            {
                return;
            }

            _log.Info($"appVersion={appVersion}");
            _recorder.MergeDefaultDetails(new RecordDetails
            {
                InstallerDetails = new BattlestarInstallerDetails
                {
                    ProductReleaseInfo = new ReleaseInvariants
                    {
                        AppVersion = appVersion
                    }
                }
            });
            _appVersionMerged = true;
        }

        public void MaybeMergeGoogleUpdaterDetails()
        {
            var updaterDetails = CreateGoogleUpdaterDetails();
            // Skips when the registry gives nothing or when Equals reports the same details as the
            // last merge, so repeated calls re-merge only after a change.
            if (updaterDetails == null || updaterDetails.Equals(_currentGoogleUpdaterDetails))
            {
                return;
            }

            _log.Info($"updater clientVersion={updaterDetails.ClientVersion},", $"updater cohortTag={updaterDetails.CohortTag}");
            _recorder.MergeDefaultDetails(new RecordDetails
            {
                GoogleUpdaterDetails = updaterDetails
            });
            _currentGoogleUpdaterDetails = updaterDetails;
        }

        public void EnsureDownloadBattlestarStartedLogged()
        {
            EnsureLogged(Stage.DownloadBattlestarStarted,
                BattlestarEventCode.InstallerDownloadBattlestarStarted);
        }

        public void LogCancelRequested(long? bytesDownloaded)
        {
            // Reads the counter without advancing it, because a cancel request is not terminal:
            // the later canceled or outcome event can still be logged.
            var priorStage = _stageValue.Value;
            Check.True(priorStage >= (int)Stage.Started);
            if (priorStage >= (int)Stage.Completed)
            {
                // Event is already logged
                return;
            }

            var cancelRequest = new BattlestarInstallerCancelRequestDetails();
            if (bytesDownloaded != null)
            {
                _log.Info($"Cancel requested after downloading {bytesDownloaded.Value} bytes of product installer");
                cancelRequest.BytesDownloaded = bytesDownloaded.Value;
            }
            else
            {
                _log.Info($"Cancel requested before product installer download started");
            }

            _recorder.LogInstantEventWithMetric(
                BattlestarEventCode.InstallerInstallCancelRequested,
                (long?)(_installStartedStopwatch?.Elapsed.TotalSeconds) ?? 0L,
                new RecordDetails
                {
                    InstallerDetails = new BattlestarInstallerDetails
                    {
                        CancelRequest = cancelRequest
                    }
                });
        }

        public void EnsureDownloadBattlestarSuccessLogged()
        {
            EnsureDownloadBattlestarStartedLogged();
            EnsureLogged(Stage.DownloadBattlestarSuccess,
                BattlestarEventCode.InstallerDownloadBattlestarSuccess);
        }

        public void EnsureInstallBattlestarStartedLogged()
        {
            EnsureDownloadBattlestarSuccessLogged();
            EnsureLogged(Stage.InstallBattlestarStarted,
                BattlestarEventCode.InstallerInstallBattlestarStarted);
        }

        public void LogInstallBattlestarSuccess()
        {
            // The calls chain downward. With the counter at InstallOmahaSuccess (3), this logs
            // download started, download success, install started and install success, in that
            // order.
            EnsureInstallBattlestarStartedLogged();
            EnsureLogged(Stage.Completed, BattlestarEventCode.InstallerInstallBattlestarSuccess);
        }

        public void LogInstallBattlestarFailure(int cipInstallerExitCode)
        {
            EnsureInstallBattlestarStartedLogged();
            EnsureLogged(Stage.Completed, BattlestarEventCode.InstallerInstallBattlestarFailure,
                ExitCodeToDescriptorValue(cipInstallerExitCode));
        }

        public void LogFailureWithImpliedTiming(B2i2InstallerExitCode exitCode)
        {
            LogFailureWithImpliedTimingInternal((int)exitCode);
        }

        public void LogOmahaFailureWithImpliedTiming(int omahaHResultCode)
        {
            LogFailureWithImpliedTimingInternal(omahaHResultCode);
        }

        private void LogFailureWithImpliedTimingInternal(int exitCode)
        {
            // Picks the failure event from the last stage reached. After DownloadBattlestarStarted
            // (4) it is a download failure and after InstallBattlestarStarted (6) an install
            // failure. Any other stage, such as DownloadBattlestarSuccess (5), gives the generic
            // install failure, and Completed makes EnsureLogged drop it.
            var priorStage = (Stage)_stageValue.Value;
            var eventCode = priorStage switch
            {
                Stage.DownloadBattlestarStarted => BattlestarEventCode.InstallerDownloadBattlestarFailure,
                Stage.InstallBattlestarStarted => BattlestarEventCode.InstallerInstallBattlestarFailure,
                _ => BattlestarEventCode.InstallerInstallFailure
            };
            var descriptor = ExitCodeToDescriptorValue(exitCode);
            EnsureLogged(Stage.Completed, eventCode, descriptor);
        }

        public void LogInstallFailure(B2i2InstallerExitCode exitCode)
        {
            // The exit code is passed as a widened int, without the unsigned conversion the other
            // failure loggers apply.
            EnsureLogged(Stage.Completed, BattlestarEventCode.InstallerInstallFailure, (int)exitCode);
        }

        public void LogInstallCanceled()
        {
            EnsureLogged(Stage.Completed, BattlestarEventCode.InstallerInstallCanceled);
        }

        private static long ExitCodeToDescriptorValue(int exitCode)
        {
            // Reinterprets the bits as unsigned so negative codes log as positive numbers: -1
            // becomes 4294967295.
            return (uint)exitCode;
        }

        private static GoogleUpdaterDetails? CreateGoogleUpdaterDetails()
        {
            try
            {
                // Omaha is registered with the 32-bit version, no matter whether the
                // installer itself is 64-bit or 32-bit.
                using var hklm = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry64);
                using var stateKey = hklm.OpenSubKey(GUpdaterClientStateKey);
                // A missing key means there is no updater state, so no details are produced.
                if (stateKey == null)
                {
                    return null;
                }

                var clientVersionValue = stateKey.GetValue(@"pv");
                using var cohortKey = stateKey.OpenSubKey(@"cohort");
                // The cohort tag is the default value of the cohort subkey; null is returned only
                // when both it and pv are absent.
                var cohortTagValue = cohortKey?.GetValue(@"");
                if (clientVersionValue == null && cohortTagValue == null)
                {
                    return null;
                }

                // A value stored with a non-string registry type makes these casts throw, and the
                // catch below turns that into null.
                return new GoogleUpdaterDetails
                {
                    ClientVersion = (string?)clientVersionValue,
                    CohortTag = (string?)cohortTagValue,
                };
            }
            catch
            {
                // The updater details are optional, so ignore any problem.
                return null;
            }
        }
    }
}
