/*
 * Runs the installer's start-up phase on a background task. It sets up logging, a temporary
 * workspace, extracted files and crash monitoring, reads and checks the embedded tag, sets the UI
 * culture and creates the metrics recorder. It then fails with an error state, launches an already
 * installed product through a deep link, or moves the shared state to BeforeInstall. Results reach
 * the rest of the installer only through MutableInstallerState: a failure calls MutateError and
 * stops, and success stores the tag, install folder and temp folder for later phases.
 * HandleStartUp must run once and before HandleTearDownAsync; HandleClose logs the stage at which
 * the window was closed, and teardown releases resources with the logger last.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Threading;
using Google.Draroro.Shared.V1;
using Google.Draroro.Utils;
using Google.Draroro.Utils.Localization;
using Google.Draroro.Utils.Timing;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.BrandedInstaller.Lib.Properties.ErrorMessages;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.Feedback;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;
using Google.Play.Games.ReleaseInfo;
using Google.Play.Games.WpfUtils;
using Microsoft.Win32;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    /// <summary>
    /// Handles the StartingUp state of the installer state machine, plus window close and teardown.
    /// All of its state changes go through _installerState mutations, so other handlers see them as
    /// state transitions.
    /// </summary>
    public sealed class StartUpHandler : IStartUpHandler
    {
        /// <summary>
        /// Free space required on the drive that holds temp folders before a new install may
        /// proceed: 4294967296 bytes is 2^32, or 4 GiB.
        /// </summary>
        private const long MinDiskSpaceInBytes = 4294967296L;

        /// <summary>
        /// Static, so every instance writes under the same logger for this type.
        /// </summary>
        private static readonly Logger _log = Logger.ForEnclosingType();
        private readonly MutableInstallerState _installerState;
        private readonly IInstallerEnvironment _installerEnvironment;
        private readonly TagReader _tagReader;
        private readonly FileEntryExtractor _fileEntryExtractor;
        private readonly GrpcNativeLibraryLoader _grpcNativeLibraryLoader;
        private readonly LogFileManager _logFileManager;
        private readonly ICrashMonitor _crashMonitor;
        private readonly RecorderManager _recorderManager;
        private readonly FeedbackUploader _feedbackUploader;
        private readonly Dispatcher _mainThreadDispatcher;
        private readonly IPhenotypeClient _phenotypeClient;
        /// <summary>
        /// Set by SetUpTempWorkspaceFolderAsync. It is then passed to the extractors, crash
        /// monitor, recorder and phenotype client, stored in BeforeInstallState, and deleted during
        /// teardown; it stays null if set-up fails.
        /// </summary>
        private string _tempWorkspaceFolder;
        /// <summary>
        /// Null until TryInitializeRecorder succeeds, and set back to null during teardown;
        /// HandleClose and teardown check for null because startup can fail before the recorder
        /// exists.
        /// </summary>
        private IMetricsRecorder _recorder;
        /// <summary>
        /// Set once by PrepareTearDown and checked by HandleStartUp, so a torn-down instance can
        /// never be started again.
        /// </summary>
        private bool _tornDown = false;

        /// <summary>
        /// Only stores the dependencies; no work happens until HandleStartUp is called.
        /// </summary>
        public StartUpHandler(
            MutableInstallerState installerState,
            IInstallerEnvironment installerEnvironment,
            TagReader tagReader,
            FileEntryExtractor fileEntryExtractor,
            GrpcNativeLibraryLoader grpcNativeLibraryLoader,
            LogFileManager logFileManager,
            ICrashMonitor crashMonitor,
            RecorderManager recorderManager,
            FeedbackUploader feedbackUploader,
            Dispatcher mainThreadDispatcher,
            IPhenotypeClient phenotypeClient)
        {
            _installerState = installerState;
            _installerEnvironment = installerEnvironment;
            _tagReader = tagReader;
            _fileEntryExtractor = fileEntryExtractor;
            _grpcNativeLibraryLoader = grpcNativeLibraryLoader;
            _logFileManager = logFileManager;
            _crashMonitor = crashMonitor;
            _recorderManager = recorderManager;
            _feedbackUploader = feedbackUploader;
            _mainThreadDispatcher = mainThreadDispatcher;
            _phenotypeClient = phenotypeClient;
        }

        public void HandleStartUp()
        {
            // The checks and the switch to StartingUp happen inside one mutation, so two callers
            // cannot both pass the None check.
            using (var mutation = _installerState.Mutate(out var state))
            {
                Check.True(!_tornDown, "Cannot restart the installer state machine");
                Check.True(
                    state.StateMachineStateCase == InstallerState.StateMachineStateOneofCase.None,
                    "Invalid state for StartUp()");
                state.StartingUp = new StartupState();
            }

            // Fire-and-forget: HandleStartUp returns at once, and the outcome of the startup
            // sequence is seen only through later state changes (an error, Terminate or
            // BeforeInstall).
            _ = Task.Run(HandleStartUpInternalAsync);
        }

        /// <summary>
        /// Each step depends on the ones before it: logging first so later steps can log, then the
        /// temp folder, then extraction into that folder, then the tag, culture and recorder. Every
        /// failure path sets an error state with an exit code and returns, so the state never
        /// reaches BeforeInstall after a failed step.
        /// </summary>
        private async Task HandleStartUpInternalAsync()
        {
            var logsSetUpResult = await _logFileManager.SetUpAsync();
            if (logsSetUpResult != LogFileManager.Result.Success)
            {
                // The recorder does not exist yet, so this failure is reported only through the
                // error state. The code shown to the user is "NL" followed by the numeric
                // LogFileManager result.
                _installerState.MutateError(
                    B2i2InstallerExitCode.LoggingError,
                    Resources.StartupFailureTitle,
                    Resources.InstallationUnknownErrorCode.Replace(
                        "{ERROR_CODE}",
                        $"NL{(int)logsSetUpResult}"),
                    InstallerErrorActionType.Exit);
                return;
            }

            _log.Info($"Version {Versions.CurrentVersion} starting up");

            // Configure this callback as early as possible after the log is set up.
            UnobservedExceptionHandler.Initialize(Resources.ApplicationName + " Installer");

            // Temp workspace folder is needed in various places, so it needs to be created after LogFileManager.
            var tempSetUpSucceeded = await SetUpTempWorkspaceFolderAsync();
            if (!tempSetUpSucceeded)
            {
                _installerState.MutateError(
                    B2i2InstallerExitCode.TemporaryWorkspaceError,
                    Resources.InstallationErrorTitle,
                    Resources.WriteDataFailedErrorMessage.Replace(
                        "{CODE}",
                        ((int)B2i2InstallerExitCode.TemporaryWorkspaceError) + ")"),
                    InstallerErrorActionType.Exit);
                return;
            }

            // Both extractions write into the same temp folder and run at the same time; WhenAll
            // waits for both before the file extraction result is read.
            var fileEntryExtractorTask = _fileEntryExtractor.TryExtractAsync(_tempWorkspaceFolder);
            var grpcLibTask = _grpcNativeLibraryLoader.TryExtractGrpcDllFromCosturaResourceAsync(_tempWorkspaceFolder);
            await Task.WhenAll(fileEntryExtractorTask, grpcLibTask);

            // The task has already finished, so this await only unwraps its bool result.
            var filesExtractionSucceeded = await fileEntryExtractorTask;
            if (!filesExtractionSucceeded)
            {
                _installerState.MutateError(
                    B2i2InstallerExitCode.FileExtractionError,
                    Resources.StartupFailureTitle,
                    Resources.FileExtractionErrorMessage,
                    InstallerErrorActionType.Exit);
                return;
            }

            // Monitor crashes right after extraction.
            _crashMonitor.Initialize(_tempWorkspaceFolder);

            OmahaChannel productOmahaChannel;
            ReleaseChannel productReleaseChannel;

            // GetTagAsync may return null. failedToParseTag records that before ValidateOrFixTag
            // swaps in the default tag, so the metric below still reflects the embedded tag.
            var embeddedTag = await _tagReader.GetTagAsync();
            var tag = embeddedTag;
            var failedToParseTag = tag == null;
            ValidateOrFixTag(ref tag, out productOmahaChannel, out productReleaseChannel);

            // Tell the feedback uploader the channel now, so it can check for new releases.
            _feedbackUploader.Initialize(productOmahaChannel);

            string languageCode = null;
            string regionCode = null;
            // Culture set-up runs on the main UI thread through the dispatcher. The language and
            // region codes come back through the lambda's out parameters and are only read after
            // the await completes.
            await _mainThreadDispatcher.InvokeAsync(() => InitializeUiCulture(
                tag.LanguageCode,
                out languageCode,
                out regionCode));

            if (!IsInstallerUpToDate(tag))
            {
                _installerState.MutateError(
                    B2i2InstallerExitCode.InstallerOutOfDate,
                    Resources.InstallationErrorTitle,
                    Resources.InstallerOutOfDateErrorMessage,
                    InstallerErrorActionType.Exit);
                return;
            }

            // The existing install's Windows id is reused when the registry has one. Otherwise a
            // fresh GUID is generated, so the recorder and BeforeInstallState always get a
            // non-empty id.
            var hasExistingInstall =
                GetExistingInstall(out var existingInstallFolder, out var existingOmahaAppId, out var battlestarWindowsId);
            if (string.IsNullOrEmpty(battlestarWindowsId))
            {
                battlestarWindowsId = Guid.NewGuid().ToString();
            }
            var windowsIdentity = WindowsIdentity.GetCurrent();
            var isAdmin = windowsIdentity.IsAdmin();

            // Every metric after this point uses _recorder. If it cannot be created, startup stops
            // with a LoggingError whose displayed code is "NN" plus the exit code padded to three
            // digits by the D3 format.
            if (!_recorderManager.TryInitializeRecorder(
                _tempWorkspaceFolder,
                battlestarWindowsId,
                tag,
                productReleaseChannel,
                languageCode,
                regionCode,
                hasExistingInstall,
                isAdmin,
                out _recorder))
            {
                _log.Error("Recorder does not exist; cannot continue");
                _installerState.MutateError(
                    B2i2InstallerExitCode.LoggingError,
                    Resources.InstallationErrorTitle,
                    Resources.InstallationUnknownErrorCode.Replace(
                        "{ERROR_CODE}",
                        $"NN{(int)B2i2InstallerExitCode.LoggingError:D3}"),
                    InstallerErrorActionType.Exit);
                return;
            }
            _recorder.LogInstantEvent(BattlestarEventCode.InstallerFirstHeartbeat, CreateLaunchBattlestarRecordDetails(tag.DeepLink));

            // Log if we failed to parse the embedded Omaha parameters as opposed to a blatant tester misconfigure.
            if (failedToParseTag)
            {
                _recorder.LogInstantEvent(BattlestarEventCode.BatInvalidInstallerTag);
            }

            // The phenotype store lives in the log directory rather than the temp workspace, so it
            // is not removed when the temp folder is deleted at teardown. Initialization waits up
            // to 5 seconds; its result is logged as a number and does not stop startup.
            var phenotypeSaveFilePath = Path.Combine(_installerEnvironment.LogDirectory, "installer_phenotype.db");
            var phenotypeResult = await _phenotypeClient.InitializeAsync(_tempWorkspaceFolder, phenotypeSaveFilePath, _recorder, TimeSpan.FromSeconds(5));
            _recorder.LogInstantEventWithDescriptor(BattlestarEventCode.BatPhenotypeInitializationEnded, (long)phenotypeResult);

            // An installed product with a different OmahaAppId than the tag blocks the install and
            // tells the user to uninstall first.
            if (hasExistingInstall && existingOmahaAppId != tag.OmahaAppId)
            {
                _recorder.LogInstantEventWithDescriptor(
                    BattlestarEventCode.InstallerStartedFailure,
                    (long)B2i2InstallerExitCode.OmahaAppIdMismatchError,
                    new RecordDetails()
                    {
                        InstallerDetails = new BattlestarInstallerDetails()
                        {
                            Startup = new BattlestarInstallerStartupDetails()
                            {
                                HasExistingInstall = true
                            }
                        }
                    });

                _installerState.MutateError(
                    B2i2InstallerExitCode.OmahaAppIdMismatchError,
                    Resources.UninstallationRequiredErrorTitle,
                    Resources.UninstallationRequiredErrorMessage,
                    InstallerErrorActionType.Exit);
                return;
            }
            else if (hasExistingInstall && tag.HasDeepLink && tag.DeepLink.StartsWith($"{_installerEnvironment.UrlScheme}:"))
            {
                var launchCmd = GetLaunchCmdWithDeepLink(tag.DeepLink);
                if (launchCmd != null && launchCmd.Length > 0)
                {
                    if (TryLaunch(launchCmd))
                    {
                        _recorder.LogInstantEvent(BattlestarEventCode.InstallerImmediateLaunchBattlestarFromDeepLinkSuccess);
                        return;
                    }
                    else
                    {
                        _recorder.LogInstantEvent(BattlestarEventCode.InstallerImmediateLaunchBattlestarFromDeepLinkFailed);
                    }
                }
            }

            // The Windows version checks apply only to new installs. If a check throws, the error
            // is logged and the install goes ahead, so the check counts as passed.
            try
            {
                if (!hasExistingInstall && WindowsVersionInfo.IsEarlierThanWindows10())
                {
                    _recorder.LogInstantEvent(BattlestarEventCode.BatInstallerRequiresWin10);
                    _installerState.MutateError(
                        B2i2InstallerExitCode.UnsupportedOldWindowsVersion,
                        ErrorMessages.WindowsVersionOutOfDateText,
                        ErrorMessages.UpdateToWindows10OrLaterText,
                        InstallerErrorActionType.Exit);
                    return;
                }
            }
            catch (Exception ex)
            {
                _log.Warn($"Unable to validate Windows 10 or later: {ex:full}");
            }

            try
            {
                if (!hasExistingInstall && WindowsVersionInfo.IsUnsupportedEarlyWindows10())
                {
                    _recorder.LogInstantEvent(BattlestarEventCode.BatInstallerRejectsWin10Version);
                    _installerState.MutateError(
                        B2i2InstallerExitCode.UnsupportedEarlyWindows10Version,
                        ErrorMessages.WindowsVersionOutOfDateText,
                        ErrorMessages.UpdateWindowsVersionText,
                        InstallerErrorActionType.Exit);
                    return;
                }
            }
            catch (Exception ex)
            {
                _log.Warn($"Unable to validate Windows 10 version: {ex:full}");
            }

            try
            {
                // The drive is taken from the first character of the full temp path; for example
                // "C:\Users\x\AppData\Local\Temp\abc" gives DriveInfo("C"). Any exception here is
                // logged and the space check is skipped.
                var diskInfoTempDrive = new DriveInfo(Path.GetFullPath(PathUtils.GetRandomTempFolder()).Substring(0, 1));
                var availableFreeSpace = await DiskInfo.GetAvailableFreeSpaceAsync(diskInfoTempDrive.Name, diskInfoTempDrive);
                if (availableFreeSpace < MinDiskSpaceInBytes)
                {
                    _recorder.LogInstantEvent(BattlestarEventCode.BatInstallerRejectsFreeSpace);
                    _installerState.MutateError(
                        B2i2InstallerExitCode.InsufficientDiskSpace,
                        ErrorMessages.NotEnoughStorageToContinueText,
                        ErrorMessages.Need10GBOfSpaceText,
                        InstallerErrorActionType.Exit);
                    return;
                }
            }
            catch (Exception ex)
            {
                _log.Warn($"Unable to validate disk free space: {ex:full}");
            }

            // An existing install keeps its registered folder; a new install uses the
            // environment's default folder.
            var installFolder = hasExistingInstall ? existingInstallFolder : _installerEnvironment.DefaultInstallFolder;
            _recorder.LogInstantEvent(BattlestarEventCode.InstallerStartedSuccess);
            TransitionToBeforeInstall(tag, installFolder, hasExistingInstall, battlestarWindowsId);
        }

        /// <summary>
        /// Tries to create a randomly named temp folder, making at most three retries through
        /// Attempt.WithRetryAsync. Each attempt picks a new random path. Returns false instead of
        /// throwing once the retries are used up.
        /// </summary>
        private async Task<bool> SetUpTempWorkspaceFolderAsync()
        {
            try
            {
                await Attempt.WithRetryAsync(
                    () =>
                    {
                        var folder = PathUtils.GetRandomTempFolder();
                        DirectoryUtils.CreateDirectory(folder);
                        // Set only after CreateDirectory succeeds, so the field never holds a
                        // folder that was not created.
                        _tempWorkspaceFolder = folder;
                        return Task.CompletedTask;
                    },
                    maxRetries: 3);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps the embedded tag only if it resolves to a known release channel. Otherwise both
        /// the tag and the release channel are replaced by the environment defaults, so the caller
        /// always gets a non-null tag. The dev flag decides which enum value counts as unknown.
        /// </summary>
        private void ValidateOrFixTag(
            ref BattlestarBrandedInstallerTag tag,
            out OmahaChannel productOmahaChannel,
            out ReleaseChannel productReleaseChannel)
        {
            var unknownProduct = _installerEnvironment.IsDev ? ReleaseChannel.DevUnknown : ReleaseChannel.Unknown;

            // A null tag or an empty OmahaAppId gives OmahaChannel.None, and that leads to
            // unknownProduct below.
            productOmahaChannel = (tag != null && tag.OmahaAppId != "")
                ? OmahaChannelConverter.ComputeOmahaChannel(
                    tag.OmahaAppId,
                    tag.ReleaseChannel,
                    _installerEnvironment.IsDev)
                : OmahaChannel.None;

            productReleaseChannel = productOmahaChannel != OmahaChannel.None
                ? ReleaseChannelConverter.GetReleaseChannel(
                    productOmahaChannel,
                    isEngLocal: false,
                    _installerEnvironment.IsDev)
                : unknownProduct;

            // Any channel other than the unknown value keeps the embedded tag unchanged.
            if (productReleaseChannel != unknownProduct)
            {
                _log.Info($"Embedded tag specifies to install {productReleaseChannel}");
                return;
            }

            tag = _installerEnvironment.DefaultTag;
            productReleaseChannel = _installerEnvironment.DefaultProductReleaseChannel;

            _log.Warn(
                "Embedded tag missing or references an unknown product;",
                $"overriding with the default tag that specifies to install {productReleaseChannel}");
        }

        /// <summary>
        /// The culture chosen from the tag's language code is applied to each resource class the UI
        /// reads from, so strings and layout agree. A neutral culture such as "fr" has no region of
        /// its own, and the RegionInfo constructor rejects it, so the machine's current region is
        /// used in that case.
        /// </summary>
        private static void InitializeUiCulture(string customLocale, out string language, out string region)
        {
            var culture = Culture.InitializeUiCulture(customLocale);
            WpfUtils.Localization.Layout.Culture = culture;
            Resources.Culture = culture;
            ErrorMessages.Culture = culture;
            Feedback.Properties.Resources.Culture = culture;
            language = culture.TwoLetterISOLanguageName;
            region = culture.IsNeutralCulture
                ? System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName
                : new System.Globalization.RegionInfo(culture.Name).TwoLetterISORegionName;
        }

        /// <summary>
        /// Finds the installer's package date and accepts it for 90 days after that date. A
        /// TopOfFunnelDate is read as a YYYYMMDD integer; otherwise year 2000+Major, month Minor
        /// and day 28 come from the version string. An unparsable version or a date that cannot
        /// exist returns false; for example the integer 12345678 gives year 1234 and month 56,
        /// DateTime throws, and the installer counts as out of date.
        /// </summary>
        private static bool IsInstallerUpToDate(BattlestarBrandedInstallerTag tag)
        {
            int year, month, date;

            var installerParams = tag.InstallerParams;
            var topOfFunnelDate = installerParams?.AcquisitionInfo?.HasTopOfFunnelDate == true
                ? installerParams.AcquisitionInfo.TopOfFunnelDate
                : (int?)null;
            if (topOfFunnelDate != null)
            {
                var tofVal = topOfFunnelDate.Value;
                year = tofVal / 10000;
                month = (tofVal % 10000) / 100;
                date = tofVal % 100;
            }
            else
            {
                if (System.Version.TryParse(Versions.CurrentVersion, out var parsedVersion))
                {
                    year = 2000 + parsedVersion.Major;
                    month = parsedVersion.Minor;
                    // Using day 28 keeps the DateTime constructor valid for any month from 1 to
                    // 12.
                    date = 28; // All months have at least 28 days.
                }
                else
                {
                    return false;
                }
            }

            DateTime installerPackageDate;
            try
            {
                installerPackageDate = new DateTime(year, month, date);
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }

            // Compared with today's local date; the last accepted day is exactly 90 days after the
            // package date.
            return installerPackageDate.AddDays(90) >= DateTime.Today;
        }

        /// <summary>
        /// Reads the product's registry key under HKLM. Returns true only when both OmahaAppId and
        /// InstallFolder are non-empty, and sets those out values only then. WindowsGuid is read
        /// first, so it can be returned even when the result is false. Any exception is logged and
        /// counts as no install.
        /// </summary>
        private bool GetExistingInstall(out string installFolder, out string omahaAppId, out string battlestarWindowsId)
        {
            installFolder = null;
            omahaAppId = null;
            battlestarWindowsId = null;

            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine,
                    // Always check the 64-bit registry. The installer itself is usually 32-bit and would check the 32-bit
                    // registry but Wow64 redirection would divert all other traffic to the 64-bit registry.
                    RegistryView.Registry64))
                using (var programKey = baseKey.OpenSubKey(_installerEnvironment.ProgramRegistryKeyPath))
                {
                    if (programKey == null)
                    {
                        return false;
                    }

                    // Read before the other checks so the caller can reuse the id even for a
                    // partial install entry.
                    battlestarWindowsId = programKey.GetValue("WindowsGuid")?.ToString();

                    var tmpOmahaAppId = programKey.GetValue("OmahaAppId")?.ToString();
                    if (string.IsNullOrEmpty(tmpOmahaAppId))
                    {
                        return false;
                    }

                    var tmpInstallFolder = programKey.GetValue("InstallFolder")?.ToString();
                    if (string.IsNullOrEmpty(tmpInstallFolder))
                    {
                        return false;
                    }

                    installFolder = tmpInstallFolder;
                    omahaAppId = tmpOmahaAppId;
                    return true;
                }
            }
            catch (Exception ex)
            {
                _log.Warn($"Failed to check for a previous installation: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Builds the command that the registered URL-scheme handler would run. It reads the
        /// default value of shell\open\command under the scheme's Classes key and puts the deep
        /// link in place of "%1". Returns null if the scheme key, its default value or the command
        /// is missing or empty, or if any registry access throws. For example,
        /// "\"C:\\App\\app.exe\" \"%1\"" becomes the same command with the link quoted in place of
        /// %1.
        /// </summary>
        private string GetLaunchCmdWithDeepLink(string deepLink)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine,
                    // Always check the 64-bit registry. The tools/registry_generator.exe is built as AnyCPU so checking here
                    // with AnyCPU is harmless but installers are built as 32-bit.
                    RegistryView.Registry64))
                using (var urlSchemeKey = baseKey.OpenSubKey("Software\\Classes\\" + _installerEnvironment.UrlScheme))
                {
                    if (urlSchemeKey == null)
                    {
                        return null;
                    }

                    var urlProtocolValue = urlSchemeKey.GetValue(null);
                    if (urlProtocolValue == null || (urlProtocolValue as string) == "")
                    {
                        // If the URL scheme has no default value, or its value is empty
                        return null;
                    }
                    using (var shellSubKey = urlSchemeKey.OpenSubKey("shell\\open\\command"))
                    {
                        if (shellSubKey == null)
                        {
                            return null;
                        }

                        var command = shellSubKey.GetValue(null) as string;
                        if (command != null && command.Length > 0)
                        {
                            return command.Replace("%1", deepLink);
                        }
                    }
                }
            }
            catch
            {
                // If this fails for any reason, we fall back to the default argument
            }

            _log.Warn("Could not parse launch command data");
            return null;
        }

        /// <summary>
        /// Starts the installed product and moves the state to Terminate inside the same mutation.
        /// If the state is no longer StartingUp, a launch has already happened or startup has been
        /// left, so nothing is committed and true is returned to stop the caller. A failed launch
        /// leaves the state unchanged and returns false.
        /// </summary>
        private bool TryLaunch(string launchCmd)
        {
            using var mutation = _installerState.Mutate(out var state);
            if (state.StartingUp == null) // We've already launched; don't launch again.
            {
                mutation.SetShouldCommit(false);
                return true;
            }

            try
            {

                // Process.Start takes the file name and arguments separately, so the registry
                // command string is split first.
                QuickParseCommandLine(launchCmd, out var exePath, out var allArgs);

                _log.Info($"Launching product");

                Process.Start(
                    new ProcessStartInfo
                    {
                        FileName = exePath,
                        Arguments = allArgs,
                    });

                state.Terminate = new TerminalState();
                return true;
            }
            catch (Exception ex)
            {
                _log.Warn($"Failed launching product: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Splits a command line into the executable and the rest. A leading quote ends at the next
        /// quote: "\"C:\\A B\\x.exe\" -k v" gives C:\A B\x.exe and "-k v". Without a quote it
        /// splits at the first space: "x.exe  -k" gives x.exe and "-k", because leading spaces of
        /// the arguments are trimmed. An unclosed quote or a string with no space is all treated as
        /// the path, with empty arguments.
        /// </summary>
        private static void QuickParseCommandLine(string cmdline, out string exePath, out string allArgs)
        {
            if (cmdline.StartsWith("\""))
            {
                // Quote-enclosed path
                var quoteEndPos = cmdline.IndexOf('"', 1);
                if (quoteEndPos == -1)
                {
                    // Unclosed quote-enclosed path; see the whole thing as the exePath.
                    exePath = cmdline;
                    allArgs = "";
                    return;
                }

                exePath = cmdline.Substring(1, quoteEndPos - 1);
                allArgs = cmdline.Substring(quoteEndPos + 1).TrimStart(' ');
                return;
            }

            // Un-escaped path
            var spacePos = cmdline.IndexOf(' ');
            if (spacePos == -1)
            {
                // All just an exe path and no args.
                exePath = cmdline;
                allArgs = "";
                return;
            }

            exePath = cmdline.Substring(0, spacePos);
            allArgs = cmdline.Substring(spacePos + 1).TrimStart(' ');
        }

        /// <summary>
        /// Commits BeforeInstall only while the state is still StartingUp. If another transition
        /// happened first, such as teardown clearing the state, the mutation is dropped so that
        /// state is not overwritten.
        /// </summary>
        private void TransitionToBeforeInstall(
            BattlestarBrandedInstallerTag tag,
            string installFolder,
            bool hasExistingInstall,
            string battlestarWindowsId)
        {
            using (var mutation = _installerState.Mutate(out var state))
            {
                if (state.StartingUp == null) // This probably shouldn't ever be reachable, but just in case some caller just calls HandleStartUp multiple times unexpectedly etc
                {
                    mutation.SetShouldCommit(false);
                    return;
                }

                state.BeforeInstall = new BeforeInstallState
                {
                    Tag = tag,
                    InstallFolder = installFolder,
                    HasExistingInstall = hasExistingInstall,
                    TempWorkspaceFolder = _tempWorkspaceFolder,
                    BattlestarWindowsId = battlestarWindowsId
                };
            }
        }

        /// <summary>
        /// Logs a window-closed event tagged with the install stage, mapped from the current state:
        /// StartingUp and BeforeInstall both count as before install. Nothing is logged if the
        /// recorder was never created or the state maps to Unknown, for example after an error or
        /// after teardown has cleared the state.
        /// </summary>
        public void HandleClose()
        {
            if (_recorder == null)
            {
                return;
            }
            var windowClosedStage = _installerState.GetCurrentState().StateMachineStateCase switch
            {
                InstallerState.StateMachineStateOneofCase.StartingUp
                or InstallerState.StateMachineStateOneofCase.BeforeInstall => BattlestarInstallerWindowClosedStage.BeforeInstall,
                InstallerState.StateMachineStateOneofCase.Installing => BattlestarInstallerWindowClosedStage.DuringInstall,
                InstallerState.StateMachineStateOneofCase.Completed => BattlestarInstallerWindowClosedStage.AfterInstall,
                _ => BattlestarInstallerWindowClosedStage.Unknown,
            };

            if (windowClosedStage is BattlestarInstallerWindowClosedStage.Unknown)
            {
                return;
            }

            _recorder?.LogInstantEvent(
                BattlestarEventCode.InstallerWindowClosed, 
                new RecordDetails()
                {
                    InstallerDetails = new BattlestarInstallerDetails
                    {
                        WindowClosedStage = windowClosedStage
                    }
                });
        }

        // If HandleTearDown is called multiple times this may have overlapping teardown logic occuring,
        // but it will be mostly safe thanks to the call to HandleTearDown beginning by synchronously tranisitioning to the ShutDown state.
        public async ValueTask HandleTearDownAsync()
        {
            // PrepareTearDown returns false on every call after the first, so only one call goes
            // on to release the resources below.
            if (!PrepareTearDown())
            {
                return;
            }

            _log.Info("Flushing Clearcut logs");
            // Disposing the recorder flushes queued metrics; it is nulled so HandleClose and later
            // code stop using it.
            _recorder?.Dispose();
            _recorder = null;

            _crashMonitor.Dispose();
            _grpcNativeLibraryLoader.Dispose();

            // The temp folder is deleted after the crash monitor and native library loader are
            // disposed, since both were given paths inside it.
            await BestEffortRemoveTempWorkspaceFolderAsync();

            _log.Info("End of log");
            // The logger is torn down last so every earlier teardown step can still write to the
            // log.
            _logFileManager.BestEffortTearDownLogger();
        }

        /// <summary>
        /// Sets _tornDown and clears the state machine state in one mutation, which also stops a
        /// pending TransitionToBeforeInstall or TryLaunch from committing later. A second call
        /// commits nothing and returns false.
        /// </summary>
        private bool PrepareTearDown()
        {
            using var mutation = _installerState.Mutate(out var state);
            if (_tornDown) // We've already torn down; don't tear down again.
            {
                mutation.SetShouldCommit(false);
                return false;
            }
            _tornDown = true;

            state.ClearStateMachineState();
            return true;
        }

        /// <summary>
        /// Skips deletion if the workspace was never created; a failure to delete is logged and not
        /// rethrown, so teardown still reaches the logger shutdown.
        /// </summary>
        private async Task BestEffortRemoveTempWorkspaceFolderAsync()
        {
            _log.Info("Checking for temporary workspace to tear down");
            if (!string.IsNullOrEmpty(_tempWorkspaceFolder))
            {
                try
                {
                    await DirectoryUtils.DeleteDirectoryWithRetryAsync(_tempWorkspaceFolder);
                }
                catch (Exception ex)
                {
                    _log.Warn($"Could not delete folder: {ex}");
                }
            }
        }

        /// <summary>
        /// Attaches the deep link to the first heartbeat event when present; returns null for a
        /// null or empty link, so the event is logged without details.
        /// </summary>
        private static RecordDetails CreateLaunchBattlestarRecordDetails(string launchArgs)
        {
            if (!string.IsNullOrEmpty(launchArgs))
            {
                return new RecordDetails {
                    DeepLinkDetails = new DeepLinkDetails()
                    {
                        Url = launchArgs
                    }
                };
            }
            return null;
        }
    }

    /// <summary>
    /// Holds the admin check whose result is passed to the recorder at startup.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// True if the identity is in the Administrators role. Otherwise it also checks whether any
        /// claim value contains the Builtin Administrators SID, which can be present even when
        /// IsInRole returns false. Any exception counts as not an admin.
        /// </summary>
        public static bool IsAdmin(this WindowsIdentity user)
        {
            try
            {
                var principal = new WindowsPrincipal(user);

                // First try to use principal's built-in role checking, this works for standard, unfiltered, Administrators
                if (principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    return true;
                }

                // If we have administrator-ish group and it's not activate yet, then we can be confident they are an admin.
                // Ref: https://docs.microsoft.com/en-us/windows/security/identity-protection/access-control/local-accounts#built-in-administrator-account
                var adminId = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null).Value;
                return principal.UserClaims.Any(x => x.Value.Contains(adminId));
            }
            catch
            {
                return false;
            }
        }
    }
}
