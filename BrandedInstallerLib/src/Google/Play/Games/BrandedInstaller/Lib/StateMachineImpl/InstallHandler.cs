/*
 * Runs the install step of the installer state machine from the unelevated process. HandleInstall
 * copies what it needs out of the BeforeInstall state, switches the shared state to Installing and
 * hands off to a background task. That task checks for a pending reboot on the folder, opens a
 * uniquely named pipe, relaunches the entry assembly elevated, connects IPC and sends a single
 * install request. Progress returns as InstallStatusChanged requests, which are mapped into
 * Installing, Completed or error states; a detached watcher turns unreported non-success exit
 * codes into errors. Both SetError and successful completion complete _installCompleted and
 * dispose the dispatcher, which HandleCancelInstall uses to forward a one-time cancel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Draroro.Utils;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Folder;
using Google.Play.Games.BrandedInstaller.Lib.Installing;
using Google.Play.Games.BrandedInstaller.Lib.Ipc;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.BrandedInstaller.Lib.Properties.ErrorMessages;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Protos;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Ipc;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;
using Microsoft.Win32;
using static Google.Draroro.Utils.Check;
using ExperimentState = Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.Thinstaller.Types.ExperimentState;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
  public sealed class InstallHandler : IInstallHandler
  {
    private static readonly Logger _log = Logger.ForEnclosingType();
    /// <summary>
    /// Shared with the rest of the state machine; every change here goes through Mutate or
    /// MutateError.
    /// </summary>
    private readonly MutableInstallerState _installerState;
    private readonly IpcDispatcherService _ipcDispatcherService;
    private readonly IInstallerEnvironment _installerEnvironment;
    private readonly IInstallFolderFixer _installFolderFixer;
    private readonly IInstallLoggingHandler _loggingHandler;
    private readonly ICrashMonitor _crashMonitor;
    /// <summary>
    /// Read once at construction and sent in the install request, where it fills both
    /// EnforceSecureCustomInstallLocation and DataInCustomInstallLocation.
    /// </summary>
    private readonly bool _enforceSecureCustomInstallLocation;
    /// <summary>
    /// Read once at construction and passed to the elevated process in its launch arguments.
    /// </summary>
    private readonly ExperimentState _thinstallerExperimentState;

    /// <summary>
    /// Created for each launch in LaunchAndConnectToInstallerAsync and set to null by
    /// ResetIpcDispatcher, so readers must allow for null.
    /// </summary>
    private IIpcDispatcher<InstallerDatagram> _ipcDispatcher;
    /// <summary>
    /// Set by HandleInstall before the background task starts; read later by that task, the exit
    /// watcher, GetEntryPointPath and the free-space check.
    /// </summary>
    private string _installFolder;
    private BattlestarInstallerFolderType _installerFolderType;
    private BattlestarBrandedInstallerTag _tag;
    private string _tempWorkspaceFolder;
    private string _battlestarWindowsId;
    /// <summary>
    /// Completed by SetError or by the success branch of HandleInstallStatusChanged, so the exit
    /// watcher can tell that an outcome was already recorded; TrySetResult keeps repeated
    /// completion harmless.
    /// </summary>
    private readonly TaskCompletionSource<bool> _installCompleted = new TaskCompletionSource<bool>();
    /// <summary>
    /// Grace period the exit watcher waits for an IPC-reported outcome before falling back to the
    /// exit code.
    /// </summary>
    private static readonly TimeSpan _lingerTimeAfterElevatedProcessExits = TimeSpan.FromMilliseconds(500);
    /// <summary>
    /// 10 * 1024 * 1024 * 1024 = 10,737,418,240 bytes; the long literal keeps the product from
    /// overflowing int.
    /// </summary>
    private const long _minimumFreeSpaceBytes = 10L * 1024 * 1024 * 1024;

    public InstallHandler(
        MutableInstallerState installerState,
        IpcDispatcherService ipcDispatcherService,
        IInstallerEnvironment installerEnvironment,
        IInstallFolderFixer installFolderFixer,
        IInstallLoggingHandler loggingHandler,
        ICrashMonitor crashMonitor,
        IPhenotypeClient phenotypeClient)
    {
      _installerState = installerState;
      _ipcDispatcherService = ipcDispatcherService;
      _installerEnvironment = installerEnvironment;
      _installFolderFixer = installFolderFixer;
      _loggingHandler = loggingHandler;
      _crashMonitor = crashMonitor;
      // Both flag values are copied into fields here, so one handler keeps the same settings for
      // its whole install.
      _enforceSecureCustomInstallLocation = phenotypeClient
          .GetFlags()
          .CustomInstallLocationFeature
          .EnforceSecureCustomInstallLocation;
      _thinstallerExperimentState = phenotypeClient
          .GetFlags()
          .Thinstaller
          .ExperimentState;
    }

    /// <summary>
    /// Entry point for the install action: updates state synchronously, then leaves all slow work
    /// to a background task.
    /// </summary>
    public void HandleInstall()
    {
      _log.Info($"Install button clicked.");
      using (var mutation = _installerState.Mutate(out var state))
      {
        // Install is only valid from BeforeInstall; NotNull guards that precondition with the
        // given message.
        var beforeInstallState = NotNull(state.BeforeInstall, "Invalid state for Install()");
        _installFolder = GetInstallFolder(beforeInstallState);
        // An existing install always counts as Inherited. Otherwise the fixed folder
        // is compared with the default to tell the default case from a custom one.
        _installerFolderType = beforeInstallState.HasExistingInstall
            ? BattlestarInstallerFolderType.Inherited
            : _installFolder == _installerEnvironment.DefaultInstallFolder
                ? BattlestarInstallerFolderType.Default
                : BattlestarInstallerFolderType.Customized;
        // Copied into fields while the mutation is held, so the background tasks can use them
        // without touching state again.
        _tag = beforeInstallState.Tag;
        _tempWorkspaceFolder = beforeInstallState.TempWorkspaceFolder;
        _battlestarWindowsId = beforeInstallState.BattlestarWindowsId;

        // The state moves to Installing in its waiting sub-state before any process is launched,
        // so the UI changes at once.
        state.Installing = new InstallingState
        {
          Tag = _tag,
          WaitingToStartState = new WaitingToStartState()
        };
      }

      _loggingHandler.MaybeMergeGoogleUpdaterDetails();
      _loggingHandler.LogInstallStarted(_installerFolderType);
      // Not awaited; HandleInstallAsync reports its own failures through SetError instead of
      // throwing to the caller.
      Task.Run(HandleInstallAsync);
    }

    /// <summary>
    /// Existing installs keep their recorded folder unchanged; others go through the fixer, and
    /// HandleInstall compares that fixed result with the default folder.
    /// </summary>
    private string GetInstallFolder(BeforeInstallState beforeInstallState)
    {
      var installFolder = beforeInstallState.InstallFolder;
      if (beforeInstallState.HasExistingInstall)
      {
        return installFolder;
      }

      return _installFolderFixer.FixInstallFolder(installFolder);
    }

    private async Task HandleInstallAsync()
    {
      // Checked before anything is launched, so a blocked folder never shows an elevation prompt.
      if (IsRebootRequiredForFolder())
      {
        _log.Error($"Pending reboot operation detected for {_installFolder}. Blocking installation.");
        _loggingHandler.LogInstallFailure(B2i2InstallerExitCode.RebootRequiredForFolder);
        SetError(
            B2i2InstallerExitCode.RebootRequiredForFolder,
            Resources.InstallationErrorTitle,
            ErrorMessages.RebootRequiredForReinstallToFolderText
                .Replace("{TARGET_FOLDER}", _installFolder));
        return;
      }

      try
      {
        // False means the elevation prompt was cancelled and that branch has already logged and
        // set the error.
        if (!await LaunchAndConnectToInstallerAsync())
        {
          return;
        }

        _log.Info($"Sending install request to the elevated process.");
        // The response callback does nothing; the outcome arrives through
        // HandleInstallStatusChanged and the exit watcher.
        _ipcDispatcher.Request(
            IpcMethods.InstallRequest,
            new InstallRequest
            {
              OmahaAppId = _tag.OmahaAppId,
              ReleaseChannel = _tag.ReleaseChannel,
              AdditionalOmahaApData = _tag.AdditionalOmahaApData,
              InstallerParams = _tag.InstallerParams,
              TempWorkspaceFolder = _tempWorkspaceFolder,
              Configs = new BattlestarInstallConfigs
              {
                InstallFolder = _installFolder,
                Username = Environment.UserName,
                LocalAppDataFolder = Environment.GetFolderPath(
                  Environment.SpecialFolder.LocalApplicationData),
                EnforceSecureCustomInstallLocation = _enforceSecureCustomInstallLocation,
                DataInCustomInstallLocation = _enforceSecureCustomInstallLocation
              },
              BattlestarWindowsId = _battlestarWindowsId
            },
            _ => { });
      }
      catch (Exception e)
      {
        // Reached by any exception from the launch, the pipe connection, the handshake or the
        // request, apart from the cancelled-prompt case handled inside the launch.
        _loggingHandler.LogInstallFailure(B2i2InstallerExitCode.GenericFailure);
        _crashMonitor.SimulateCrash(
            "Main process handle install failure",
            e);
        SetError(
            B2i2InstallerExitCode.GenericFailure,
            errorTitle: Resources.InstallationErrorTitle,
            errorMessage: e.Message);
      }
    }

    /// <summary>
    /// Returns true once the elevated process has connected and the handshake has started, and
    /// false only when the elevation prompt was cancelled.
    /// </summary>
    private async Task<bool> LaunchAndConnectToInstallerAsync()
    {
      // A fresh GUID gives each launch its own pipe name, which is also what the elevated process
      // receives to find the pipe.
      var pipeName = $"gpg_install_{Guid.NewGuid()}";
      var pipeServer = new NamedPipeServerStream(
          pipeName,
          PipeDirection.InOut,
          /* maxNumberOfServerInstances= */ 1,
          PipeTransmissionMode.Byte,
          PipeOptions.Asynchronous);
      // The wait starts before the elevated process exists, so a child that connects early is
      // still accepted.
      var pipeInitTask = pipeServer.WaitForConnectionAsync();
      _ipcDispatcher = _ipcDispatcherService.GetIpcDispatcher(pipeServer, pipeServer);
      // Registered before the child starts and before the handshake, so no status message can
      // arrive without a handler.
      _ipcDispatcher.RegisterRequestHandler(
          IpcMethods.InstallStatusChanged,
          (RequestHandler<InstallStatusChangedRequest, EmptyResponse, InstallerDatagram>)
          HandleInstallStatusChanged);
      // A broken connection drops the dispatcher, after which a cancel request is skipped rather
      // than sent.
      _ipcDispatcher.Invalidated += HandleIpcInvalidated;

      // Relaunches this program's own entry assembly; with UseShellExecute, the "runas" verb asks
      // Windows for elevation through a UAC prompt.
      var elevatedProcess = new Process
      {
        StartInfo = new ProcessStartInfo
        {
          FileName = Assembly.GetEntryAssembly().Location,
          Arguments = InstallerRunner.BuildRunArguments(
              pipeName,
              _tempWorkspaceFolder,
              _thinstallerExperimentState),
          UseShellExecute = true,
          Verb = "runas",
          WorkingDirectory = Environment.CurrentDirectory
        }
      };

      try
      {
        _log.Info($"Starting the elevated process.");
        elevatedProcess.Start();
        _log.Info($"Elevated process started.");
      }
      // When the user click the "no" button at the UAC screen, Process raises
      // this exception.
      catch (Win32Exception exception) when (exception.NativeErrorCode == NativeMethods.ERROR_CANCELLED)
      {
        using (var currentIdentity = WindowsIdentity.GetCurrent())
        {
          // The exit code records whether the cancelling user was an administrator, as reported by
          // IsAdmin.
          var exitCode = currentIdentity.IsAdmin()
              ? B2i2InstallerExitCode.InstallerUacAdminFailed
              : B2i2InstallerExitCode.InstallerUacNonAdminFailed;

          _loggingHandler.LogInstallFailure(exitCode);
          SetError(exitCode,
              Resources.UacCancelledErrorTitle,
              Resources.UacCancelledErrorMessage,
              errorActionType: InstallerErrorActionType.CloseInstaller);
          // Nothing awaits the pending connection wait after this early return; reading
          // t.Exception in a faulted-only continuation marks any later fault as observed.
          pipeInitTask.ContinueWith(
              t => t.Exception,
              TaskContinuationOptions.OnlyOnFaulted);
        }

        return false;
      }

      _log.Info($"Connecting to the elevated process via the named pipe {pipeName}.");
      // Blocks until the elevated process connects to the pipe.
      await pipeInitTask;
      _log.Info($"Elevated process connected.");

      _ipcDispatcher.StartHandshake();
      _log.Info($"IPC connection established.");

      // Started only after the connection, so time spent on the elevation prompt is not counted.
      _loggingHandler.StartInstallStopwatch();

      // Detached, so this method returns as soon as the connection is set up.
      _ = Task.Run(() => WaitForProcessExitAsync(elevatedProcess));
      return true;
    }

    /// <summary>
    /// Wait for the elevated process exits. If the exit code is nonzero and the
    /// installation is not completed, set the installer state by mutex.
    /// This method is supposed to be started by a Task.Run, its task is not observed.
    /// </summary>
    private async Task WaitForProcessExitAsync(Process elevatedProcess)
    {
      B2i2InstallerExitCode exitCode;
      try
      {
        await elevatedProcess.WaitForExitAsync();
        // The raw exit code is cast directly, so values without a matching enum member are kept as
        // they are.
        exitCode = (B2i2InstallerExitCode)elevatedProcess.ExitCode;
        _log.Info($"Received exit code {exitCode} from elevated process");
      }
      catch (Exception e)
      {
        _log.Error($"Failed to wait on elevated process. {e}");
        exitCode = B2i2InstallerExitCode.WaitOnProcessFailed;
      }

      if (exitCode == B2i2InstallerExitCode.Success)
      {
        // The expectation is that the Install is already completed
        // but this gives us in case that the process exited
        // before the thread handling the Install Completion.
        return;
      }

      // Give it some grace period to set _installCompleted.
      if (await _installCompleted.Task.WaitAsync((int)_lingerTimeAfterElevatedProcessExits.TotalMilliseconds))
      {
        // The task ended during success or errors. 
        return;
      }

      // Read without taking a mutation; only the state case is needed.
      var state = _installerState.GetCurrentState().StateMachineStateCase;
      // In these states the install is already done. An exit code alone must not overwrite that
      // state with an error. Installing is not among them: the exited process sends nothing more.
      if (state is InstallerState.StateMachineStateOneofCase.Terminate
          or InstallerState.StateMachineStateOneofCase.Completed)
      {
        return;
      }

      if (exitCode == B2i2InstallerExitCode.Canceled)
      {
        _loggingHandler.LogInstallCanceled();
        SetError(B2i2InstallerExitCode.Canceled,
            errorTitle: Resources.InstallationCanceledMessage,
            errorMessage: null);
      }
      else if (exitCode == B2i2InstallerExitCode.SetCustomInstallLocationPermissionsFailed)
      {
        _loggingHandler.LogInstallFailure(exitCode);
        SetError(
          exitCode,
          errorTitle: Resources.SetCustomInstallLocationPermissionsFailedTitle,
          errorMessage:
            Resources.SetCustomInstallLocationPermissionsFailedMessageFormat.Replace(
              "{DEFAULT_INSTALL_FOLDER}",
              _installerEnvironment.DefaultInstallFolder),
          errorActionType: InstallerErrorActionType.CloseInstaller);
      }
      else
      {
        _loggingHandler.LogInstallFailure(exitCode);
        // Unrecognised codes are recorded as GenericFailure, while the raw code goes into the
        // message and errorCode. Enum interpolation prints a member name when one exists and the
        // number otherwise, so an undefined code 7 reads "NN7". Because errorCode is set, SetError
        // may still replace the title, message and action from ErrorMappings.
        SetError(
            exitCode: B2i2InstallerExitCode.GenericFailure,
            errorTitle: Resources.InstallationErrorTitle,
            errorMessage: Resources.InstallationUnknownErrorCode.Replace(
                "{ERROR_CODE}",
                $"NN{exitCode}"),
            errorCode: (int)exitCode,
            installerStageCode: "NN");
      }
    }

    /// <summary>
    /// Cancel is honoured once and only while the current Installing state allows it.
    /// </summary>
    public void HandleCancelInstall()
    {
      long? bytesDownloaded;
      using (var mutation = _installerState.Mutate(out var state))
      {
        var installingState = NotNull(state.Installing, "Invalid state for CancelInstall()");
        // Disabling commit leaves the state untouched when the click is ignored.
        if (!installingState.CanCancel)
        {
          // We might lose a race with the installation prep finishing or
          // Butterfly install finishing/failing.
          mutation.SetShouldCommit(false);
          return;
        }

        // We only want to let them cancel it once.
        installingState.CanCancel = false;

        // Read under the mutation so the logged byte count matches the state that was cancelled;
        // it stays null unless a download is in progress.
        bytesDownloaded = installingState.DownloadingState?.BytesDownloaded;
      }

      _loggingHandler.LogCancelRequested(bytesDownloaded);

      // The dispatcher is null after completion, an error or invalidation; then only the state
      // change and the log entry happen.
      _ipcDispatcher?.Request(
          IpcMethods.CancelInstallation,
          new CancelInstallationRequest(),
          _ => { });
    }

    /// <summary>
    /// Maps one progress or outcome message from the elevated process into installer state.
    /// </summary>
    private void HandleInstallStatusChanged(
        InstallStatusChangedRequest request,
        Responder<EmptyResponse, InstallerDatagram> responder)
    {
      // The acknowledgement is sent before any processing, so the sender never waits on state
      // updates or logging here.
      responder.Respond(new EmptyResponse());
      _loggingHandler.MaybeMergeAppVersion(request.AppVersion);
      _loggingHandler.MaybeMergeGoogleUpdaterDetails();

      // A new InstallingState is built for each message, so fields from the previous message, such
      // as download progress, do not carry over.
      var installingState = new InstallingState { Tag = _tag };
      switch (request.RequestStateCase)
      {
        case InstallStatusChangedRequest.RequestStateOneofCase.InstallationStartingState:
          // The states before the download all disable cancel.
          installingState.CanCancel = false;
          installingState.WaitingToStartState = new();
          break;
        case InstallStatusChangedRequest.RequestStateOneofCase.InstallingOmahaState:
          installingState.CanCancel = false;
          installingState.WaitingToStartState = new();
          _loggingHandler.EnsureInstallOmahaStartedLogged();
          break;
        case InstallStatusChangedRequest.RequestStateOneofCase.ConnectingToOmahaState:
        case InstallStatusChangedRequest.RequestStateOneofCase.WaitingToDownloadState:
          installingState.CanCancel = false;
          installingState.WaitingToStartState = new();
          _loggingHandler.EnsureInstallOmahaSuccessLogged();
          break;
        case InstallStatusChangedRequest.RequestStateOneofCase.DownloadingState:
          _loggingHandler.EnsureDownloadBattlestarStartedLogged();
          // The download phase is the only one that sets CanCancel to true.
          installingState.CanCancel = true;
          installingState.DownloadingState = new DownloadingAppState
          {
            BytesDownloaded = request.DownloadingState.BytesDownloaded,
            TotalBytesToDownload = request.DownloadingState.TotalBytesToDownload,
            DownloadTimeRemainingMs = request.DownloadingState.DownloadTimeRemainingMs
          };
          break;
        case InstallStatusChangedRequest.RequestStateOneofCase.WaitingToInstallState:
          // CanCancel is not set here or in the next case, so the fresh state keeps its default.
          _loggingHandler.EnsureDownloadBattlestarSuccessLogged();
          installingState.WaitingToInstallAppState = new();
          break;
        case InstallStatusChangedRequest.RequestStateOneofCase.InstallingGpgState:
          _loggingHandler.EnsureInstallBattlestarStartedLogged();
          installingState.InstallingAppState = new InstallingAppState
          {
            InstallProgress = request.InstallingGpgState.InstallProgress
          };
          break;
        // Records Completed with an entry point and first-launch arguments instead of an
        // Installing state.
        case InstallStatusChangedRequest.RequestStateOneofCase.InstallationCompletedSuccessfullyState:
          _loggingHandler.LogInstallBattlestarSuccess();
          string entryPointPath;
          string firstLaunchArguments;
          using (var mutation = _installerState.Mutate(out var newState))
          {
            entryPointPath =
                GetEntryPointPath(request.InstallationCompletedSuccessfullyState);
            // The deep link is passed only when an entry point was found; a tag with DeepLink abc
            // gives the argument "abc" with its quotes.
            firstLaunchArguments = entryPointPath != "" && _tag.HasDeepLink
                ? $"\"{_tag.DeepLink}\""
                : "";
            newState.Completed = new CompletedState
            {
              EntryPointPath = entryPointPath,
              FirstLaunchArguments = firstLaunchArguments
            };
          }

          // Completing this before the dispatcher is reset lets the exit watcher return without
          // overwriting Completed.
          _installCompleted.TrySetResult(true);
          ResetIpcDispatcher();
          return;
        case InstallStatusChangedRequest.RequestStateOneofCase.TerminatedWithNoUpdateState:
          _loggingHandler.LogInstallFailure(B2i2InstallerExitCode.NoUpdate);
          // This and the following terminal cases return after SetError, which has already stored
          // the error state, so the Installing commit below is skipped.
          SetError(
              B2i2InstallerExitCode.NoUpdate,
              errorTitle: Resources.InstallationErrorTitle,
              errorMessage: Resources.InstallationErrorNoUpdateMessage);
          return;
        case InstallStatusChangedRequest.RequestStateOneofCase.TerminatedWithExceptionState:
          _loggingHandler.LogFailureWithImpliedTiming(B2i2InstallerExitCode.GenericFailure);
          SetError(
              B2i2InstallerExitCode.GenericFailure,
              errorTitle: Resources.InstallationErrorTitle,
              errorMessage: request.TerminatedWithExceptionState.ExceptionMessage);
          return;
        case InstallStatusChangedRequest.RequestStateOneofCase.TerminatedWithOmahaErrorState:
          // The message shows the HRESULT as eight hex digits; a negative value such as -2 prints
          // in two's complement as NUFFFFFFFE.
          var hResult = request.TerminatedWithOmahaErrorState.OmahaHResult;
          _loggingHandler.LogOmahaFailureWithImpliedTiming(hResult);
          SetError(
              B2i2InstallerExitCode.OmahaError,
              errorTitle: Resources.InstallationErrorTitle,
              errorMessage: Resources.InstallationUnknownErrorCode.Replace(
                  "{ERROR_CODE}",
                  $"NU{hResult:X8}"),
              errorCode: hResult,
              installerStageCode: "NU");
          return;
        case InstallStatusChangedRequest.RequestStateOneofCase.TerminatedWithInstallOmahaErrorState:
          // The message shows this code in decimal, while SetError builds the completed code in
          // hex: 255 gives NU255 in the text but NU000000FF as the code.
          var exitCode = request.TerminatedWithInstallOmahaErrorState.ExitCode;
          _loggingHandler.LogInstallOmahaFailure(exitCode);
          SetError(
              B2i2InstallerExitCode.InstallOmahaError,
              errorTitle: Resources.InstallationErrorTitle,
              errorMessage: Resources.InstallationUnknownErrorCode.Replace(
                  "{ERROR_CODE}",
                  $"NU{exitCode}"),
              errorCode: exitCode,
              installerStageCode: "NU");
          return;
        case InstallStatusChangedRequest.RequestStateOneofCase.TerminatedWithInstallerErrorState:
          var cipInstallerExitCode = request.TerminatedWithInstallerErrorState.CipInstallerExitCode;
          _loggingHandler.LogInstallBattlestarFailure(cipInstallerExitCode);
          // The installer's own text gets the stage code appended; "Disk error" with code 5
          // becomes "Disk error (NC5)".
          SetError(
              B2i2InstallerExitCode.InstallerError,
              errorTitle: Resources.InstallationErrorTitle,
              errorMessage: request.TerminatedWithInstallerErrorState.InstallerErrorMessage
                  + " "
                  + $"(NC{cipInstallerExitCode})",
              errorCode: cipInstallerExitCode,
              installerStageCode: "NC");
          return;
        case InstallStatusChangedRequest.RequestStateOneofCase.TerminatedWithExternalUpdaterState:
          _loggingHandler.LogFailureWithImpliedTiming(B2i2InstallerExitCode.ExternalUpdaterError);
          SetError(
              B2i2InstallerExitCode.ExternalUpdaterError,
              errorTitle: Resources.InstallationErrorTitle,
              errorMessage: Resources.InstallationErrorExternalUpdaterMessage);
          return;
        case InstallStatusChangedRequest.RequestStateOneofCase.InstallationCanceledState:
          _loggingHandler.LogInstallCanceled();
          SetError(
              errorTitle: Resources.InstallationCanceledMessage,
              errorMessage: null,
              exitCode: B2i2InstallerExitCode.Canceled,
              errorActionType: InstallerErrorActionType.CloseInstaller);
          return;
      }

      // Only the progress cases fall through to here and commit the new Installing state.
      using (var mutation = _installerState.Mutate(out var newState))
      {
        newState.Installing = installingState;
      }
    }

    /// <summary>
    /// Prefers the path from the installer's launch command, then Bootstrapper.exe in the install
    /// folder, and returns an empty string when neither file exists.
    /// </summary>
    private string GetEntryPointPath(
        InstallationCompletedSuccessfullyState state)
    {
      if (state.LaunchCmdLine != "")
      {
        // Accepts only one double-quoted path followed by optional whitespace: a quoted path to
        // a.exe plus trailing spaces matches, but a quoted path followed by --flag does not.
        var regex = new Regex(@"^""([^""]+)""\s*$");
        var match = regex.Match(state.LaunchCmdLine);
        if (match.Success)
        {
          var path = match.Groups[1].Value;
          if (File.Exists(path))
          {
            _log.Info($"Installer provided entry point: {path}");
            return path;
          }

          _log.Warn($"Installer provided nonexistent entry point: {path}");
        }
        else
        {
          _log.Warn(
              $"Installer provided unrecognized command line: {state.LaunchCmdLine}");
        }
      }
      else
      {
        _log.Warn($"Installer did not provide launch command");
      }

      // Used whenever the launch command is missing, unrecognised or points to a missing file.
      var backupEntryPointPath = Path.Combine(_installFolder, "Bootstrapper.exe");
      if (File.Exists(backupEntryPointPath))
      {
        _log.Info($"Using fallback entry point: {backupEntryPointPath}");
        return backupEntryPointPath;
      }

      _log.Warn($"Could not find entry point at fallback location");
      return "";
    }

    /// <summary>
    /// Returns false on any failure, so an unreadable registry never blocks the install.
    /// </summary>
    private bool IsRebootRequiredForFolder()
    {
      try
      {
        // The 64-bit registry view is opened explicitly so the same HKLM keys are read however
        // this process was built.
        using (var hkLM = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
        {
          return SharedRegistryUtils.HasPendingRebootOperation(_installFolder, hkLM);
        }
      }
      catch (Exception ex)
      {
        _log.Warn($"Failed to check for pending reboot: {ex}");
      }

      return false;
    }

    /// <summary>
    /// Records the error state, completes _installCompleted and drops the dispatcher. When
    /// errorCode maps to a known entry, that entry's title, body and action replace the given ones.
    /// </summary>
    private void SetError(
        B2i2InstallerExitCode exitCode,
        string errorTitle,
        string? errorMessage = null,
        InstallerErrorActionType errorActionType = default,
        int? errorCode = null,
        string? installerStageCode = null)
    {
      var completedErrorCode = "";
      if (errorCode != null)
      {
        var errorInfo = ErrorMappings.GetErrorInfo(errorCode.Value);
        // validate only when is uncertain disk space error
        if (errorInfo?.IsUncertainDiskSpaceError == true)
        {
          errorInfo = ValidateErrorInfoForFreeSpace(errorInfo);
        }

        if (errorInfo != null)
        {
          errorTitle = errorInfo.Title;
          errorMessage = errorInfo.Body;
          errorActionType = errorInfo.Action;
          // The stage prefix is followed by the code as eight hex digits: stage NC with code 255
          // gives NC000000FF; without a stage code, or when no mapping exists, no completed code
          // is recorded.
          completedErrorCode = installerStageCode != null
              ? $"{installerStageCode}{errorCode:X8}"
              : "";
        }
      }

      _installerState.MutateError(exitCode, errorTitle, errorMessage, errorActionType, errorCode: completedErrorCode);
      _installCompleted.TrySetResult(true);
      ResetIpcDispatcher();
    }

    /// <summary>
    /// Keeps the disk-space error only when either folder has less than 10 GiB free; otherwise it
    /// substitutes a generic unexpected-error entry that closes the installer.
    /// </summary>
    private ErrorMappings.ErrorInfo ValidateErrorInfoForFreeSpace(ErrorMappings.ErrorInfo errorInfo)
    {
      // The check short-circuits, so the install folder's drive is queried only when the temp
      // workspace has enough space.
      var noSpace = GetAvailableFreeSpace(_tempWorkspaceFolder) < _minimumFreeSpaceBytes
          || GetAvailableFreeSpace(_installFolder) < _minimumFreeSpaceBytes;

      if (!noSpace)
      {
        return new ErrorMappings.ErrorInfo(
            ErrorMessages.UnexpectedErrorText,
            ErrorMessages.TryInstallingAgainOrRestartText,
            InstallerErrorActionType.CloseInstaller,
            false);
      }

      return errorInfo;
    }

    /// <summary>
    /// Returns long.MaxValue when the drive cannot be queried, so a failed check counts as enough
    /// space and the disk-space error is replaced.
    /// </summary>
    private long GetAvailableFreeSpace(string folderPath)
    {
      try
      {
        var drive = new DriveInfo(folderPath);
        var availableSpace = drive.AvailableFreeSpace;
        _log.Info($"Available drive free space of {folderPath} is {availableSpace}");
        return availableSpace;
      }
      catch (Exception exception)
      {
        _log.Error(
            $"Unable to check the available drive free space of {folderPath}. ",
            $"Assume there is enough space: {exception:full}");

        return long.MaxValue;
      }
    }

    /// <summary>
    /// The null-conditional call makes repeated resets harmless, and the field is cleared so later
    /// requests are skipped.
    /// </summary>
    private void ResetIpcDispatcher()
    {
      _ipcDispatcher?.Dispose();
      _ipcDispatcher = null;
    }

    /// <summary>
    /// Raised when the IPC connection becomes invalid; the dispatcher is dropped the same way as
    /// after an outcome.
    /// </summary>
    private void HandleIpcInvalidated(object sender, EventArgs args)
    {
      ResetIpcDispatcher();
    }

    private static class NativeMethods
    {
      public const int ERROR_CANCELLED = 1223;
    }
  }
}
