/*
 * Backs the installer's landing page: it shows the terms-of-service text with inline links, lets
 * the user pick an install folder, validates that folder and enables the install command. Folder
 * edits go through a 500 ms debounce timer on the UI dispatcher. When it ticks,
 * CommitInstallFolder validates the path, sets the disk-space and location messages and, if the
 * folder is editable, hands the normalized path to the installer state machine. After navigation,
 * ObserveStateAsync reads each BeforeInstall state to build the page header, decide whether the
 * folder is read-only and load the folder unless an edit is still pending. The pending flag, the
 * validity flag and HasErrors together decide whether Install can run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib.Folder;
using Google.Play.Games.BrandedInstaller.Lib.Launcher;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.Logging;
using Google.Play.Games.Observables;
using Google.Play.Games.WpfUtils.ViewModels;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels
{
    public sealed class LandingPageViewModel : NavigationAwareBindableBase
    {
        /// <summary>
        /// Limit in characters on the full normalized path; UpdateInstallFolderRelatedData rejects
        /// a longer path with the generic invalid-location error.
        /// </summary>
        private const int MaxInstallFolderLength = 150;
        /// <summary>
        /// This is 2^30 bytes, so dividing byte counts by it gives gigabytes; for example,
        /// 53,687,091,200 bytes / 1,073,741,824 = 50.
        /// </summary>
        private const long GigaByte = 1073741824;

        /// <summary>
        /// Built once in the constructor by GenerateTosInlines; every read of TosInlines hands out
        /// this same list.
        /// </summary>
        private List<Inline> GeneratedTosInlines { get; } = new List<Inline>();

        private const string GoogleTosLinkPlaceholder = "{GOOGLE_TOS_LINK}";
        private const string GooglePlayTosLinkPlaceholder = "{GOOGLE_PLAY_TOS_LINK}";
        private const string GooglePrivacyPolicyLinkPlaceholder = "{GOOGLE_PRIVACY_POLICY_LINK}";
        /// <summary>
        /// Shown in the disk-space text with format F0, so it renders as 2.
        /// </summary>
        private const double ApproximateInstallSize = 2.2;

        private static readonly Logger _log = Logger.ForEnclosingType();
        private static readonly Uri _googleTosUri = new Uri("https://policies.example/terms");
        private static readonly Uri _googlePlayTosUri =
            new Uri("https://store.example/about/store-terms/index.html");
        private static readonly Uri _googlePrivacyPolicyUri =
            new Uri("https://policies.example/privacy");

        private readonly string _defaultInstallFolder;
        private readonly IInstallerStateMachine _installerStateMachine;
        private readonly IInstallFolderFixer _installFolderFixer;
        private readonly IUrlLauncher _urlLauncher;
        /// <summary>
        /// Fetched once in the constructor and reused by every later flag check in this class.
        /// </summary>
        private readonly Draroro.Shared.V1.InstallerExperimentFlags.Types.Features _experimentFlags;
        /// <summary>
        /// Debounces edits to InstallFolder: each change restarts it, and its tick commits the
        /// folder. It belongs to the dispatcher passed to the constructor, so the tick updates
        /// bindable properties on that dispatcher's thread.
        /// </summary>
        private readonly DispatcherTimer _installFolderDebounceTimer;

        /// <summary>
        /// Read from the flags once; when false, ObserveStateAsync makes the folder read-only for
        /// every state.
        /// </summary>
        public bool EnforceSecureCustomInstallLocation { get; }

        private bool _isUacIconVisible;
        /// <summary>
        /// Starts from the UAC shield flag, and nothing else in this class changes it.
        /// </summary>
        public bool IsUacIconVisible
        {
            get => _isUacIconVisible;
            private set => SetProperty(ref _isUacIconVisible, value);
        }

        /// <summary>
        /// Regex.Split with a capturing group keeps the matched placeholders in the result, so "A
        /// {GOOGLE_TOS_LINK} B" splits into "A ", "{GOOGLE_TOS_LINK}" and " B". Each of the three
        /// known placeholders becomes a Hyperlink that opens through the URL launcher. Every other
        /// part becomes a plain Run, including an unknown {Word} placeholder and the empty part
        /// left when the text starts or ends with a placeholder.
        /// </summary>
        private void GenerateTosInlines()
        {
            // Split our TOS text around hypertext field markings
            var parts = Regex.Split(Resources.TermsOfServiceText, @"({\w+})");

            foreach (var part in parts)
            {
                switch (part)
                {
                    // Insert an inline hyperlink box for each area requiring hypertext
                    case GoogleTosLinkPlaceholder:
                        var googleTosHyperlink = new Hyperlink { NavigateUri = _googleTosUri };
                        googleTosHyperlink.Inlines.Add(Resources.GoogleTosHyperlinkText);
                        googleTosHyperlink.RequestNavigate += _urlLauncher.HyperlinkRequestNavigate;
                        GeneratedTosInlines.Add(googleTosHyperlink);
                        break;
                    case GooglePlayTosLinkPlaceholder:
                        var googlePlayTosHyperlink = new Hyperlink { NavigateUri = _googlePlayTosUri };
                        googlePlayTosHyperlink.Inlines.Add(Resources.GooglePlayTosHyperlinkText);
                        googlePlayTosHyperlink.RequestNavigate += _urlLauncher.HyperlinkRequestNavigate;
                        GeneratedTosInlines.Add(googlePlayTosHyperlink);
                        break;
                    case GooglePrivacyPolicyLinkPlaceholder:
                        var googlePrivacyPolicyHyperlink = new Hyperlink { NavigateUri = _googlePrivacyPolicyUri };
                        googlePrivacyPolicyHyperlink.Inlines.Add(Resources.GooglePrivacyPolicyHyperlinkText);
                        googlePrivacyPolicyHyperlink.RequestNavigate += _urlLauncher.HyperlinkRequestNavigate;
                        GeneratedTosInlines.Add(googlePrivacyPolicyHyperlink);
                        break;
                    default:
                        // Insert plain text
                        GeneratedTosInlines.Add(new Run(part));
                        break;
                }
            }
        }

        /// <summary>
        /// Dependencies and flags are stored before anything uses them. GenerateTosInlines runs
        /// last because it subscribes hyperlinks to _urlLauncher, which must already be assigned.
        /// </summary>
        public LandingPageViewModel(
            IInstallerEnvironment installerEnvironment,
            IInstallerStateMachine installerStateMachine,
            IInstallFolderFixer installFolderFixer,
            IUrlLauncher urlLauncher,
            SendFeedbackButtonViewModel sendFeedbackButtonViewModel,
            Dispatcher mainThreadDispatcher,
            IPhenotypeClient phenotypeClient,
            Metrics.IMetricsRecorder metricsRecorder)
        {
            _defaultInstallFolder = installerEnvironment.DefaultInstallFolder;
            _installerStateMachine = installerStateMachine;
            _installFolderFixer = installFolderFixer;
            _urlLauncher = urlLauncher;
            _experimentFlags = phenotypeClient.GetFlags();
            SendFeedbackButtonViewModel = sendFeedbackButtonViewModel;

            EnforceSecureCustomInstallLocation = _experimentFlags.CustomInstallLocationFeature.EnforceSecureCustomInstallLocation;

            // Install is enabled only while CanInstall holds, so every change to its inputs is
            // followed by RaiseCanExecuteChanged.
            InstallCommand = new RelayCommand(Install, CanInstall);
            ChangeInstallFolderCommand = new RelayCommand(ChangeInstallFolder);

            // The path is validated and committed after a 500 ms quiet period following the last
            // InstallFolder change.
            _installFolderDebounceTimer = new DispatcherTimer(
                    TimeSpan.FromMilliseconds(500),
                    DispatcherPriority.Normal,
                    (_, _) => CommitInstallFolder(),
                    mainThreadDispatcher);

            IsUacIconVisible = _experimentFlags.UacShieldIcon.Enabled;
            // LoadImage is called with a null module handle and the system icon size, and the
            // returned icon handle is converted into the WPF bitmap exposed as ImageUac.
            ImageUac = Imaging.CreateBitmapSourceFromHIcon(
                LoadImage(IntPtr.Zero, "#106", 1, // IMAGE_ICON
                    (int)SystemParameters.IconWidth, (int)SystemParameters.IconHeight, 0), Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

            GenerateTosInlines();
        }

        public ImageSource ImageUac { get; }

        public RelayCommand InstallCommand { get; }

        public RelayCommand ChangeInstallFolderCommand { get; }

        private PageHeaderViewModel _pageHeaderViewModel;
        public PageHeaderViewModel PageHeaderViewModel
        {
            get => _pageHeaderViewModel;
            set => SetProperty(ref _pageHeaderViewModel, value);
        }

        /// <summary>
        /// Filled only for a valid, non-empty folder; every error path and an empty folder reset it
        /// to "".
        /// </summary>
        private string _availableDiskSpaceString;

        public string AvailableDiskSpaceString
        {
            get => _availableDiskSpaceString;
            private set => SetProperty(ref _availableDiskSpaceString, value);
        }

        /// <summary>
        /// Set together with InstallLocationBrowserMessageType on every path through
        /// UpdateInstallFolderRelatedData, so text and severity always match.
        /// </summary>
        private string _installLocationBrowserMessage;

        public string InstallLocationBrowserMessage
        {
            get => _installLocationBrowserMessage;
            private set => SetProperty(ref _installLocationBrowserMessage, value);
        }

        private InstallLocationMessageType _installLocationBrowserMessageType;
        public InstallLocationMessageType InstallLocationBrowserMessageType
        {
            get => _installLocationBrowserMessageType;
            private set => SetProperty(ref _installLocationBrowserMessageType, value);
        }

        public SendFeedbackButtonViewModel SendFeedbackButtonViewModel { get; }

        /// <summary>
        /// Every read records the terms-of-service agreement on the state machine before returning
        /// the prebuilt list. The binding that renders the text therefore also makes that call, and
        /// each extra read calls SetTermsOfServiceAgreement again.
        /// </summary>
        public List<Inline> TosInlines
        {
            get
            {
                _log.Info($"Rendering terms of service text");
                _installerStateMachine.SetTermsOfServiceAgreement();
                return GeneratedTosInlines;
            }
        }

        private string _installFolder;
        private bool _isInstallFolderReadOnly;
        private bool _isInstallFolderValid;

        /// <summary>
        /// True from an InstallFolder change until CommitInstallFolder runs. While it is set,
        /// CanInstall is false and ObserveStateAsync leaves the folder alone.
        /// </summary>
        private bool _isInstallFolderPendingCommit;

        public string InstallFolder
        {
            get => _installFolder;
            set
            {
                // SetProperty returns false for an unchanged value, so assigning the same path
                // again neither restarts the timer nor marks a pending commit.
                if (SetProperty(ref _installFolder, value))
                {
                    _log.Info($"InstallFolder => {value}");
                    // Start alone does not restart a running timer.
                    _installFolderDebounceTimer.Stop();
                    _installFolderDebounceTimer.Start();

                    _isInstallFolderPendingCommit = true;
                    // Disables Install immediately, since the pending flag now makes CanInstall
                    // false.
                    InstallCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsInstallFolderReadOnly
        {
            get => _isInstallFolderReadOnly;
            private set
            {
                if (SetProperty(ref _isInstallFolderReadOnly, value))
                    _log.Info($"IsInstallFolderReadOnly => {value}");
            }
        }

        public bool CanChangeInstallFolder => !IsInstallFolderReadOnly;

        /// <summary>
        /// Runs on the timer tick. Stopping the timer makes the debounce fire once, because a
        /// DispatcherTimer otherwise keeps ticking at its interval. The pending flag is cleared
        /// before validation, so CanInstall then depends only on the folder text and HasErrors.
        /// </summary>
        private void CommitInstallFolder()
        {
            _installFolderDebounceTimer.Stop();
            _isInstallFolderPendingCommit = false;

            UpdateInstallFolderRelatedData();

            // XAML-bound errors don't affect CanExecute() for some reason,
            // so we include validity in CanInstall()'s conditions as well.
            HandleError(() => !_isInstallFolderValid,
                Resources.InstallFolderInvalid,
                nameof(InstallFolder));

            // Re-evaluates Install now that the pending flag is cleared and the folder error is
            // updated.
            InstallCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks _installFolder in order and stops at the first failure: not rooted, over 150
        /// characters once normalized, an existing file, or a non-default folder under Program
        /// Files. Each failure marks the folder invalid, clears the disk-space text and shows an
        /// error. The catch block handles any exception thrown along the way in the same manner.
        /// </summary>
        private void UpdateInstallFolderRelatedData()
        {
            // An empty folder counts as valid, so no error shows, but CanInstall still blocks
            // Install because the text is empty.
            if (string.IsNullOrEmpty(_installFolder))
            {
                _isInstallFolderValid = true;
                AvailableDiskSpaceString = "";

                InstallLocationBrowserMessage = "";
                InstallLocationBrowserMessageType = InstallLocationMessageType.None;
                return;
            }

            try
            {
                // Relative paths such as "Games\Play" are rejected here, before GetFullPath would
                // resolve them against the current directory.
                if (!Path.IsPathRooted(_installFolder))
                {
                    _log.Warn($"Folder is not rooted.");
                    _isInstallFolderValid = false;
                    AvailableDiskSpaceString = "";

                    InstallLocationBrowserMessage = Resources.InstallLocationBrowserErrorMessageInvalidCustomLocation;
                    InstallLocationBrowserMessageType = InstallLocationMessageType.Error;
                    return;
                }

                // May throw for a malformed path or for one GetFullValidPath rejects; the catch
                // block turns that into the generic invalid-location error.
                var fullPath = GetFullValidPath(_installFolder);
                if (fullPath.Length > MaxInstallFolderLength)
                {
                    _log.Warn(
                        $"Path too long ({fullPath.Length} chars; max {MaxInstallFolderLength} chars)");
                    _isInstallFolderValid = false;
                    AvailableDiskSpaceString = "";

                    InstallLocationBrowserMessage = Resources.InstallLocationBrowserErrorMessageInvalidCustomLocation;
                    InstallLocationBrowserMessageType = InstallLocationMessageType.Error;
                    return;
                }

                // A path that names an existing file cannot serve as the install folder.
                if (File.Exists(fullPath))
                {
                    _log.Warn($"Folder is an existing file.");
                    _isInstallFolderValid = false;
                    AvailableDiskSpaceString = "";

                    InstallLocationBrowserMessage = Resources.InstallLocationBrowserErrorMessageInvalidCustomLocation;
                    InstallLocationBrowserMessageType = InstallLocationMessageType.Error;
                    return;
                }

                // The comparison with the default folder is exact and case-sensitive, while the
                // Program Files prefix check ignores case. So under Program Files only the exact
                // default string passes, and the error text has the default folder filled in.
                if (fullPath != _defaultInstallFolder
                    && fullPath.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                        StringComparison.InvariantCultureIgnoreCase))
                {
                    _log.Warn(
                        $"Folder is not the default but in Program Files.");

                    _isInstallFolderValid = false;
                    AvailableDiskSpaceString = "";
                    InstallLocationBrowserMessage = Resources
                        .InstallLocationBrowserErrorMessageCustomLocationInsideProgramFiles.Replace(
                            "{DEFAULT_INSTALL_FOLDER}", _defaultInstallFolder);
                    InstallLocationBrowserMessageType = InstallLocationMessageType.Error;
                    return;
                }

                _isInstallFolderValid = true;

                // DriveInfo resolves the drive from the full path. F0 rounds to whole gigabytes,
                // so 120.6 GB free shows as 121.
                var driveInfo = new DriveInfo(fullPath);
                var freeSpace = driveInfo.AvailableFreeSpace / (double)GigaByte;
                var totalSize = driveInfo.TotalSize / (double)GigaByte;
                AvailableDiskSpaceString = Resources.AvailableDiskSpaceFormat
                    .Replace("{AVAILABLE_SPACE}", freeSpace.ToString("F0"))
                    .Replace("{TOTAL_SPACE}", totalSize.ToString("F0"))
                    .Replace("{FILE_SIZE}", ApproximateInstallSize.ToString("F0"));

                // Any valid custom folder gets a warning that names the default folder; the
                // default folder gets no message.
                if (fullPath != _defaultInstallFolder)
                {
                    InstallLocationBrowserMessage = Resources
                        .InstallLocationBrowserWarningMessageCustomInstallLocationFormat
                        .Replace("{DEFAULT_INSTALL_FOLDER_FILE_SIZE_MB}", "10")
                        .Replace("{DEFAULT_INSTALL_FOLDER}", _defaultInstallFolder);
                    InstallLocationBrowserMessageType = InstallLocationMessageType.Warning;
                }
                else
                {
                    InstallLocationBrowserMessage = "";
                    InstallLocationBrowserMessageType = InstallLocationMessageType.None;
                }

                // A read-only folder is never pushed back to the state machine. With an existing
                // install, the message is replaced by a warning, and the uninstall instruction is
                // chosen only when that flag is on and the folder is not the default.
                if (IsInstallFolderReadOnly)
                {
                    if (_hasExistingInstall)
                    {
                        if (_experimentFlags.CustomInstallLocationFeature.ShowUninstallInstructionForExistingInstall
                            && fullPath != _defaultInstallFolder)
                        {
                            InstallLocationBrowserMessage = Resources.UninstallToFixWarningMessage;
                            InstallLocationBrowserMessageType = InstallLocationMessageType.Warning;
                        }
                        else
                        {
                            InstallLocationBrowserMessage =
                                Resources.InstallLocationBrowserWarningMessageHasExistingInstall;
                            InstallLocationBrowserMessageType = InstallLocationMessageType.Warning;
                        }
                    }

                    return;
                }

                if (fullPath != _installFolder)
                    _log.Info($"Normalized to {fullPath}.");

                // Only an editable, valid folder reaches the state machine, and only in normalized
                // form; for example, "C:\Games\.\Play" becomes "C:\Games\Play".
                _installerStateMachine.SetInstallFolder(fullPath);
            }
            catch (Exception e)
            {
                _log.Warn($"Folder invalid: {e}.");
                _isInstallFolderValid = false;
                AvailableDiskSpaceString = "";

                InstallLocationBrowserMessage = Resources.InstallLocationBrowserErrorMessageInvalidCustomLocation;
                InstallLocationBrowserMessageType = InstallLocationMessageType.Error;
            }
        }

        /// <summary>
        /// Normalizes with Path.GetFullPath, then throws for two kinds of result. One starts with
        /// two backslashes, as a network path does. The other has a segment made only of whitespace
        /// between backslashes, as in "C:\Games\ \Play".
        /// </summary>
        private static string GetFullValidPath(string path)
        {
            var fullPath = Path.GetFullPath(path);

            // Add additional validation around the path to catch problematic situations that .NET allows
            if (fullPath.StartsWith(@"\\"))
                throw new ArgumentException("Illegal prefix in path.");
            if (Regex.IsMatch(fullPath, @"\\\s+\\"))
                throw new ArgumentException("Illegal whitespace characters in path.");
            return fullPath;
        }

        /// <summary>
        /// Win32 LoadImage, which returns a native image handle; the constructor turns that handle
        /// into ImageUac.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr LoadImage(IntPtr hInst, string name, uint type, int cx, int cy, uint fuLoad);

        /// <summary>
        /// The observation task is not awaited and runs with NavigatedCancellationToken from the
        /// base class.
        /// </summary>
        public override void OnNavigatedTo(object data)
        {
            base.OnNavigatedTo(data);

            // Allow this to bind to any state once it's known.
            _ = ObserveStateAsync();
        }

        /// <summary>
        /// Handles each non-null BeforeInstall state. The header is created from the first state
        /// only. The read-only flag is recomputed each time as "enforcement off or existing
        /// install", so with enforcement on and no existing install the folder stays editable.
        /// </summary>
        private async Task ObserveStateAsync()
        {
            var stateChanges = _installerStateMachine.ObservableState
                .LatestChangesOfAsync(s => s.BeforeInstall, NavigatedCancellationToken);

            await foreach (var beforeInstallState in stateChanges)
            {
                if (beforeInstallState != null)
                {
                    if (PageHeaderViewModel == null)
                    {
                        PageHeaderViewModel = new PageHeaderViewModel(beforeInstallState.Tag);
                    }
                    _hasExistingInstall = beforeInstallState.HasExistingInstall;
                    IsInstallFolderReadOnly = !EnforceSecureCustomInstallLocation || _hasExistingInstall;

                    if (!_isInstallFolderPendingCommit)
                    {
                        // Do not override InstallFolder if it is yet committed.
                        // The state machine may be returning a previous value.
                        InstallFolder = beforeInstallState.InstallFolder;
                    }
                }
            }
        }

        private void Install()
        {
            _installerStateMachine.Install();
        }

        /// <summary>
        /// _installFolder?.Length &gt; 0 is false for null as well as for empty, since a lifted
        /// comparison with null yields false.
        /// </summary>
        private bool CanInstall()
        {
            return
                !_isInstallFolderPendingCommit
                && _installFolder?.Length > 0
                && !HasErrors;
        }

        private bool _hasExistingInstall;

        /// <summary>
        /// Opens a folder picker at the nearest existing ancestor of the current folder. For
        /// D:\Games\New\Sub, where only D:\Games exists, it opens at D:\Games. An empty or
        /// malformed InstallFolder makes DirectoryInfo throw; that exception is swallowed and the
        /// dialog opens without an initial folder.
        /// </summary>
        private void ChangeInstallFolder()
        {
            var folderDialog = new CommonOpenFileDialog
            {
                Title = Resources.InstallDialogTitle,
                IsFolderPicker = true,
                EnsureFileExists = false,
                EnsurePathExists = false,
            };

            string existingFolder = null;
            try
            {
                var folderInfo = new DirectoryInfo(InstallFolder);
                while (folderInfo is { Exists: false })
                    folderInfo = folderInfo.Parent;
                if (folderInfo is { Exists: true })
                {
                    existingFolder = folderInfo.FullName;
                    _log.Info(
                        $"Selecting {existingFolder} to open the Browse dialog at.");
                    folderDialog.InitialDirectory = existingFolder;
                }
            }
            catch
            {
            }

            if (folderDialog.ShowDialog() != CommonFileDialogResult.Ok)
                return;

            var installFolder = folderDialog.FileName;
            // Confirming the start folder unchanged counts as no choice, so a path that does not
            // exist yet stays in InstallFolder instead of being replaced by its ancestor.
            if (existingFolder != null && installFolder == existingFolder)
            {
                _log.Info(
                    $"User selected same folder as initial folder, not changing install folder.");
                return;
            }

            // The fixer adjusts the chosen folder before it goes to the state machine. This method
            // never sets InstallFolder; ObserveStateAsync copies the folder from each
            // BeforeInstall state it receives.
            installFolder = _installFolderFixer.FixInstallFolder(installFolder);
            _installerStateMachine.SetInstallFolder(installFolder);
        }
    }
}
