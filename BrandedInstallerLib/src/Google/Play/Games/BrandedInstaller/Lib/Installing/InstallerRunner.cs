/*
 * Runs the elevated side of an install. A process started with BuildRunArguments connects back to
 * the launching process over a named pipe and receives an InstallRequest. It then writes registry
 * values, optionally secures a custom install folder, runs the bundled updater setup and drives
 * the app install through OmahaUpdateRunner. Each stage returns a B2i2InstallerExitCode, and
 * RunAsync stops at the first one that is not Success. Progress goes back to the launcher as
 * InstallStatusChanged requests, and a CancelInstallation request from the launcher stops the
 * download. RunAsync fills the fields the later steps read, and Dispose releases the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Draroro.Utils;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Ipc;
using Google.Play.Games.BrandedInstaller.Lib.Protos;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Ipc;
using Google.Play.Games.Logging;
using Google.Play.Games.OmahaInteg;
using Google.Protobuf;
using Microsoft.Win32;
using Thinstaller = Google.Draroro.Shared.V1.InstallerExperimentFlags.Types
.Features.Types.Thinstaller.Types.ExperimentState;

namespace Google.Play.Games.BrandedInstaller.Lib.Installing
{
    /// <summary>
    /// Meant for one RunAsync call per instance: the cancellation sources and install state are
    /// never reset.
    /// </summary>
    public sealed class InstallerRunner : IDisposable
    {
        /// <summary>
        /// HRESULTs compared with OmahaUpdateState.ErrorCode in HandleOmahaState. unchecked lets
        /// hex literals above int.MaxValue become negative int constants.
        /// </summary>
        private static class NativeMethods
        {
            public const int GOOPDATEINSTALL_E_INSTALLER_FAILED = unchecked((int)(0x8004005A));
            public const int GOOPDATE_E_APP_USING_EXTERNAL_UPDATER = unchecked((int)(0x9fa52025));
        }

        /// <summary>
        /// Brand code passed to OmahaUpdateRunner when the request's partnership info has no
        /// RlzBrandCode.
        /// </summary>
        private const String DefaultBrandCode = "GGLS";

        private readonly IInstallerEnvironment _installerEnvironment;
        private readonly Ipc.IpcDispatcherService _dispatcherService;
        private readonly Crash.ICrashMonitor _crashMonitor;

        /// <summary>
        /// Time limit handed to ProcessRunner for the updater setup in InstallOmahaAsync.
        /// </summary>
        private readonly TimeSpan _installOmahaTimeout = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Cancelled by a CancelInstallation IPC request. InstallAsync acts on it only while the
        /// app is Downloading, and maps any exception caught after it is set to Canceled.
        /// </summary>
        private readonly CancellationTokenSource _installCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Cancelled only from HandleIpcInvalidated; InstallAsync passes its token to the delay
        /// between polls.
        /// </summary>
        private readonly CancellationTokenSource _ipcInvalidatedTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Created in ConnectAsync. It is null before that and after Dispose, which makes
        /// SendInstallationStateChanged do nothing.
        /// </summary>
        private IIpcDispatcher<InstallerDatagram> _ipcDispatcher;
        /// <summary>
        /// Set in ConnectAsync from the launcher's first InstallRequest; every later stage reads
        /// it, so those stages must not run before a successful connect.
        /// </summary>
        private InstallRequest _installRequest;
        /// <summary>
        /// First non-empty AvailableVersion reported by the updater, attached to every status
        /// message sent once it is known.
        /// </summary>
        private String _appVersion;
        /// <summary>
        /// True once WriteOrDeleteRegistryInstallConfigs has succeeded. It limits that write to one
        /// time across repeated ReadyToInstall states and gates the cleanup in InstallAsync's
        /// finally block.
        /// </summary>
        private bool _installConfigsWritten;

        /// <summary>
        /// Stays Unspecified unless RunAsync parses a defined enum value from the fourth argument.
        /// </summary>
        private Thinstaller _thinstallerExperimentState = Thinstaller.Unspecified;

        public InstallerRunner(
            IInstallerEnvironment installerEnvironment,
            Ipc.IpcDispatcherService dispatcherService,
            Crash.ICrashMonitor crashMonitor)
        {
            _installerEnvironment = installerEnvironment;
            _dispatcherService = dispatcherService;
            _crashMonitor = crashMonitor;
        }

        // Warning: Changing this signature is backwards incompatible and will break future updates.
        public const String CustomInstallLocationUserAppDataFolderName = "data";

        /// Build the arguments to start the installer with elevated permission. Current used args:
        /// <ul>
        /// <li><code>-install</code>  indicator of the elevated process in OEM integration</li>
        /// <li>
        /// <code>pipeName</code> name of the NamedPipe used to communicate with
        /// the launching installer process,
        /// e.g. 84aec8cc-2711-485a-9a3b-0b5f1214d910
        /// </li>
        /// <li>
        /// <code>workspaceFolder</code> temporary folder containing the binaries required for the
        /// installation process
        /// </li>
        /// <li>
        /// <code>thinstallerExperimentState</code> the integer enum value that decides
        /// thinstaller configuration flags and behaviors
        /// </li>
        /// </ul>
        public static String BuildRunArguments(
            String pipeName,
            String workspaceFolder,
            Thinstaller thinstallerExperimentState)
        {
            // Example: pipe "p1", folder "C:\W" and a state whose integer value is 2 give -install
            // p1 "C:\W" 2. The quotes keep a folder with spaces as one argument, so ShouldRun
            // still counts four.
            return $"-install {pipeName} \"{workspaceFolder}\" {(int)thinstallerExperimentState}";
        }

        public static Boolean ShouldRun(String[] args)
        {
            // Accepts exactly four arguments with -install first, the layout BuildRunArguments
            // produces. RunAsync reads fixed indexes on the strength of this check.
            return args.Length == 4 && args[0] == "-install";
        }

        public async Task<int> RunAsync(String[] args)
        {
            try
            {
                // These indexes assume ShouldRun accepted args. A shorter array throws here and
                // ends in the catch below as GenericFailure.
                String pipeName = args[1];
                String workspaceFolder = args[2];

                // A value that does not parse, or is not a defined member, leaves the state at
                // Unspecified rather than failing the run.
                if (Int32.TryParse(args[3], out var parsedValue) &&
                    Enum.IsDefined(typeof(Thinstaller), parsedValue))
                {
                    _thinstallerExperimentState = (Thinstaller)parsedValue;
                }

                // Initialised before anything else so that failures in all later stages can go
                // through SimulateCrash.
                _crashMonitor.Initialize(workspaceFolder);

                // The pipe stays open for the whole run because status messages use it until
                // InstallAsync returns; the using block closes it on every return or exception.
                using (var pipeStream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut,
                    PipeOptions.Asynchronous))
                {
                    // On Success _installRequest is filled. Any other code ends the run before any
                    // registry write.
                    var runnerResult = await ConnectAsync(pipeStream);
                    if (runnerResult != B2i2InstallerExitCode.Success)
                    {
                        return (int)runnerResult;
                    }

                    // The id comes from the InstallRequest, so this step has to follow a
                    // successful ConnectAsync.
                    runnerResult = WriteBattlestarWindowsId(_installRequest.BattlestarWindowsId);
                    if (runnerResult != B2i2InstallerExitCode.Success)
                    {
                        return (int)runnerResult;
                    }

                    // Compared with true explicitly, so a false value or a request without configs
                    // skips the folder permission step.
                    if (_installRequest.Configs?.EnforceSecureCustomInstallLocation == true)
                    {
                        // The folder comes from the request configs, which the condition above has
                        // just shown to be non-null.
                        runnerResult = SetInstallFolderPermissions(_installRequest.Configs.InstallFolder);
                        if (runnerResult != B2i2InstallerExitCode.Success)
                        {
                            return (int)runnerResult;
                        }
                    }

                    // The app install starts only after the updater setup succeeded, and
                    // InstallAsync's result becomes the exit code.
                    runnerResult = await InstallOmahaAsync();
                    return runnerResult != B2i2InstallerExitCode.Success
                        ? (int)runnerResult
                        : (int)await InstallAsync();
                }
            }
            catch (Exception e)
            {
                // Catches anything the stages did not map themselves, such as an args array that
                // is too short.
                _crashMonitor.SimulateCrash("Elevated process generic failure", e);
                return (int)B2i2InstallerExitCode.GenericFailure;
            }
        }

        /// Creates the IPC Dispatcher and sets up its dependencies. Then it requests the installation
        /// information from the launch elevated process, as the IPC communication must be initiated
        /// from this side due to permissions restrictions with named pipes.
        private async Task<B2i2InstallerExitCode> ConnectAsync(NamedPipeClientStream pipeStream)
        {
            try
            {
                using (var connectionTimeoutTokenSource = new CancellationTokenSource())
                {
                    // A single 30 second budget covers both the pipe connect and waiting for the
                    // InstallRequest, so a silent launcher yields ConnectionTimeout instead of hanging.
                    connectionTimeoutTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

                    await pipeStream.ConnectAsync(connectionTimeoutTokenSource.Token);

                    // The same stream serves as both the dispatcher's input and its output.
                    _ipcDispatcher = _dispatcherService.GetIpcDispatcher(pipeStream, pipeStream);
                    // Invalidation cancels _ipcInvalidatedTokenSource, which ends the polling
                    // delay in InstallAsync and maps to Disconnected.
                    _ipcDispatcher.Invalidated += HandleIpcInvalidated;
                    // Completed by the InstallRequest handler. TrySetResult ignores any later
                    // InstallRequest, so the first one wins.
                    var installRequestSource = new TaskCompletionSource<InstallRequest>();

                    _ipcDispatcher.RegisterRequestHandler(
                        IpcMethods.InstallRequest,
                        HandleIpcRequest<InstallRequest>(request => installRequestSource.TrySetResult(request)));

                    // Only sets the token; the running InstallAsync sees it on its next poll.
                    _ipcDispatcher.RegisterRequestHandler(
                        IpcMethods.CancelInstallation,
                        HandleIpcRequest<CancelInstallationRequest>(_ => _installCancellationTokenSource.Cancel()));

                    _ipcDispatcher.StartHandshake();
                    // This side starts the exchange and waits for the launcher to push the
                    // InstallRequest; cancellation from the timeout surfaces as
                    // OperationCanceledException and becomes ConnectionTimeout.
                    _installRequest = await installRequestSource.WaitAsOwnerAsync(connectionTimeoutTokenSource.Token);
                    return B2i2InstallerExitCode.Success;
                }
            }
            catch (OperationCanceledException)
            {
                // Covers a timeout in either the pipe connect or the wait for the InstallRequest.
                return B2i2InstallerExitCode.ConnectionTimeout;
            }
            catch (Exception e)
            {
                _crashMonitor.SimulateCrash("Elevated process connect failure", e);
                return B2i2InstallerExitCode.GenericFailure;
            }
        }

        /// Helper method to create simple IPC Request Handlers that always respond and run the provided action.
        private static RequestHandler<T, EmptyResponse, InstallerDatagram> HandleIpcRequest<T>(Action<T> action)
        {
            return (request, responder) =>
            {
                // The empty reply goes out before the action runs, so the launcher gets its
                // response even if the action throws.
                responder.Respond(new EmptyResponse());
                action(request);
            };
        }

        /// Installs Omaha required by the OEM flow. In the future, we could consider embedding Omaha into
        /// the branded installer executable when launching with the -install flag, if disk size
        /// becomes a constraint.
        private async Task<B2i2InstallerExitCode> InstallOmahaAsync()
        {
            SendInstallationStateChanged(new InstallStatusChangedRequest
            {
                InstallingOmahaState = new InstallingOmahaState()
            });

            // The setup executable is taken from the TempWorkspaceFolder named in the request, not
            // from the workspace folder given in args.
            var updaterPath = Path.Combine(_installRequest.TempWorkspaceFolder, FileNames.GoogleUpdateSetupExeName);

            const string updaterArgs = "/install \"runtime=true&needsadmin=true\" /silent";

            try
            {
                var result = await ProcessRunner.RunAsync(
                    updaterPath,
                    updaterArgs,
                    true,
                    true,
                    true,
                    _installOmahaTimeout);
                // Only exit code zero counts as success. Any other code is forwarded to the
                // launcher and stops the run with InstallOmahaError.
                if (result.ExitCode != 0)
                {
                    SendInstallationStateChanged(new InstallStatusChangedRequest
                    {
                        TerminatedWithInstallOmahaErrorState = new TerminatedWithInstallOmahaErrorState
                        {
                            ExitCode = result.ExitCode
                        }
                    });
                    return B2i2InstallerExitCode.InstallOmahaError;
                }
            }
            catch (Exception e)
            {
                // Failures raised by ProcessRunner end here without any status message to the
                // launcher.
                _crashMonitor.SimulateCrash("Elevated process install omaha failure", e);
                return B2i2InstallerExitCode.GenericFailure;
            }

            return B2i2InstallerExitCode.Success;
        }

        /// Requests Omaha to run using the <code>Google.Omaha.IProcessLauncher2</code> COM interface.
        /// Then creates an <code>Google.Omaha.IAppBundle</code> from where the appID is used to
        /// <code>initiateAsyncInstallEx</code> applying whatever <code>installCmdLine</code> we want.
        /// Then invokes run on the <code>Google.Omaha.IAppBundle</code> to get an install callback.
        private async Task<B2i2InstallerExitCode> InstallAsync()
        {
            // The tokens are read before the try so that the exception filters below can test
            // them.
            var installCancelToken = _installCancellationTokenSource.Token;
            var ipcInvalidationToken = _ipcInvalidatedTokenSource.Token;
            try
            {
                SendInstallationStateChanged(new InstallStatusChangedRequest
                {
                    ConnectingToOmahaState = new ConnectingToOmahaState()
                });

                // The release channel is the base ap value. The steps below add fields to it
                // before ToRawAp turns it back into the string given to OmahaUpdateRunner.
                var apValue = ApValue.FromRawAp(_installRequest.ReleaseChannel);
                var additionalInstallData = _installRequest.AdditionalOmahaApData;
                // Null or empty extra data leaves AdditionalInstallData untouched.
                if (additionalInstallData != null && additionalInstallData != "")
                {
                    apValue.AdditionalInstallData = _installRequest.AdditionalOmahaApData;
                }

                // Enabled turns on both the thinstaller variant and emulator conversion; Control
                // turns on emulator conversion only. Unspecified and any other value leave both
                // unchanged.
                if (_thinstallerExperimentState == Thinstaller.Enabled)
                {
                    apValue.InstallVariant = InstallVariant.Thinstaller;
                    apValue.EcsState = EmulatorConversionState.Enabled;
                }
                else if (_thinstallerExperimentState == Thinstaller.Control)
                {
                    apValue.EcsState = EmulatorConversionState.Enabled;
                }

                // Example: the bytes FB FF encode as "+/8=". After the padding is trimmed and +
                // and / become - and _, the value is "-_8".
                if (_installRequest.InstallerParams != null)
                {
                    // Protobuf ByteString's ToBase64() converts to regular Base64 rather than URL safe Base64
                    var base64 = Convert.ToBase64String(_installRequest.InstallerParams.ToByteArray())
                        .TrimEnd('=').Replace('+', '-').Replace('/', '_');
                    apValue.InstallParams = base64;
                }

                // The brand code falls back to DefaultBrandCode when InstallerParams,
                // PartnershipInfo or RlzBrandCode is null.
                using (var runner = OmahaUpdateRunner.CreateForApp(

                    _installRequest.OmahaAppId,
                    _installRequest.InstallerParams?.PartnershipInfo?.RlzBrandCode ?? DefaultBrandCode,
                    apValue.ToRawAp()))
                {
                    var cancelCalled = false;
                    // Each yielded state is handled and is followed by a 200 ms wait. When
                    // HandleOmahaState returns false the run ends with its exit code, and a
                    // sequence that ends without such a state counts as Success.
                    foreach (var updateState in runner.PollUntilDone())
                    {
                        // Cancellation is put in an if statement because canceling once Omaha is installed returns a Failure
                        if (installCancelToken.IsCancellationRequested && !cancelCalled &&
                            updateState.Status == OmahaUpdateStatus.Downloading)
                        {
                            // cancelCalled keeps Cancel to a single call, even though later
                            // Downloading states still find the token set.
                            updateState.Cancel();
                            cancelCalled = true;
                        }

                        B2i2InstallerExitCode exitCode;
                        if (!HandleOmahaState(updateState, out exitCode))
                        {
                            return exitCode;
                        }

                        // Throws once the IPC link is invalidated, and the filter below maps that
                        // to Disconnected.
                        await Task.Delay(TimeSpan.FromMilliseconds(200), ipcInvalidationToken);
                    }

                    return B2i2InstallerExitCode.Success;
                }
            }
            catch when (installCancelToken.IsCancellationRequested)
            {
                // This filter is tested first, so once cancellation was requested any failure,
                // even a lost pipe, reports Canceled.
                return B2i2InstallerExitCode.Canceled;
            }
            catch when (ipcInvalidationToken.IsCancellationRequested)
            {
                // Reached when only the invalidation token is set, including the
                // TaskCanceledException thrown by the poll delay.
                return B2i2InstallerExitCode.Disconnected;
            }
            catch (COMException e)
            {
                // A COM failure sends its HResult to the launcher and maps to ComException.
                SendInstallationStateChanged(new InstallStatusChangedRequest
                {
                    TerminatedWithOmahaErrorState = new TerminatedWithOmahaErrorState
                    {
                        OmahaHResult = e.HResult
                    }
                });
                return B2i2InstallerExitCode.ComException;
            }
            catch (Exception e)
            {
                SendInstallationStateChanged(new InstallStatusChangedRequest
                {
                    TerminatedWithExceptionState = new TerminatedWithExceptionState
                    {
                        ExceptionMessage = e.Message
                    }
                });
                _crashMonitor.SimulateCrash("Elevated process install product failure", e);
                return B2i2InstallerExitCode.GenericFailure;
            }
            finally
            {
                // Runs on every exit, so configs written at ReadyToInstall are removed whether the
                // install succeeded, failed or was cancelled.
                CleanUpRegistryInstallConfigs();
            }
        }

        /// In the event of a failure, checked HRESULT is set in the returned Omaha state.
        private Boolean HandleOmahaState(OmahaUpdateState updateState, out B2i2InstallerExitCode exitCode)
        {
            // The version is taken from the first state that reports one, before any message below
            // is sent, so that message already carries it.
            if (_appVersion == null || _appVersion == "")
            {
                _appVersion = updateState.AvailableVersion;
            }

            // Returning true means Proceed is called and polling continues; returning false makes
            // InstallAsync return exitCode. States that break out of the switch, and any status
            // not listed, reach Proceed.
            switch (updateState.Status)
            {
                case OmahaUpdateStatus.WaitingToDownload:
                    SendInstallationStateChanged(new InstallStatusChangedRequest
                    {
                        WaitingToDownloadState = new WaitingToDownloadState()
                    });
                    break;
                case OmahaUpdateStatus.Downloading:
                    SendInstallationStateChanged(new InstallStatusChangedRequest
                    {
                        DownloadingState = new DownloadingState
                        {
                            BytesDownloaded = updateState.BytesDownloaded,
                            TotalBytesToDownload = updateState.TotalBytesToDownload,
                            DownloadTimeRemainingMs = updateState.DownloadTimeRemainingMs
                        }
                    });
                    break;
                case OmahaUpdateStatus.ReadyToInstall:
                    // Configs are put in the registry before the install step, and any stored
                    // install result is cleared at the same point. A failure of that clearing is
                    // ignored.
                    var statusResult = WriteOrDeleteRegistryInstallConfigs();
                    CleanUpRegistryInstallErrorCode();
                    if (statusResult != B2i2InstallerExitCode.Success)
                    {
                        SendInstallationStateChanged(new InstallStatusChangedRequest
                        {
                            InstallConfigsUpdateFailed = new InstallationConfigUpdateFailedState()
                        });
                        // Proceed is skipped and InstallAsync returns ConfigUpdateFailed, the only
                        // failure code the write produces.
                        exitCode = statusResult;
                        return false;
                    }

                    break;
                case OmahaUpdateStatus.WaitingToInstall:
                    SendInstallationStateChanged(new InstallStatusChangedRequest
                    {
                        WaitingToInstallState = new WaitingToInstallState()
                    });
                    break;
                case OmahaUpdateStatus.Installing:
                    SendInstallationStateChanged(new InstallStatusChangedRequest
                    {
                        InstallingGpgState = new InstallingGpgState
                        {
                            InstallProgress = updateState.InstallProgress
                        }
                    });
                    break;
                case OmahaUpdateStatus.InstallComplete:
                    SendInstallationStateChanged(new InstallStatusChangedRequest
                    {
                        InstallationCompletedSuccessfullyState = new InstallationCompletedSuccessfullyState
                        {
                            LaunchCmdLine = GetInstallerSuccessLaunchCmdLine()
                        }
                    });
                    // Success is paired with false because false only means stop polling. The
                    // launch command is read from the registry at this point.
                    exitCode = B2i2InstallerExitCode.Success;
                    return false;
                case OmahaUpdateStatus.NoUpdate:
                    SendInstallationStateChanged(new InstallStatusChangedRequest
                    {
                        TerminatedWithNoUpdateState = new TerminatedWithNoUpdateState()
                    });
                    exitCode = B2i2InstallerExitCode.NoUpdate;
                    return false;
                case OmahaUpdateStatus.Error:
                    // A cancelled download arrives as an Error state flagged IsCanceled and maps
                    // to Canceled, not to an error code.
                    if (updateState.IsCanceled)
                    {
                        SendInstallationStateChanged(new InstallStatusChangedRequest
                        {
                            InstallationCanceledState = new InstallationCanceledState()
                        });
                        exitCode = B2i2InstallerExitCode.Canceled;
                        return false;
                    }

                    InstallStatusChangedRequest installFailureStateChange;
                    var hresult = updateState.ErrorCode;
                    // An installer failure is recognised either by the installer-failed HRESULT or
                    // by a code that is itself a defined CipInstallerExitCode. Both cases report
                    // the installer's own result code and message.
                    switch (hresult)
                    {
                        case NativeMethods.GOOPDATEINSTALL_E_INSTALLER_FAILED:
                        case var _ when Enum.IsDefined(typeof(CipInstallerExitCode), hresult):
                            exitCode = B2i2InstallerExitCode.InstallerError;
                            installFailureStateChange = new InstallStatusChangedRequest
                            {
                                TerminatedWithInstallerErrorState = new TerminatedWithInstallerErrorState
                                {
                                    CipInstallerExitCode = updateState.InstallerResultCode,
                                    InstallerErrorMessage = updateState.InstallerCompletionMessage
                                }
                            };
                            break;
                        // An external updater conflict gets its own exit code; every other HRESULT
                        // is passed on as OmahaError.
                        case NativeMethods.GOOPDATE_E_APP_USING_EXTERNAL_UPDATER:
                            exitCode = B2i2InstallerExitCode.ExternalUpdaterError;
                            installFailureStateChange = new InstallStatusChangedRequest
                            {
                                TerminatedWithExternalUpdaterState = new TerminatedWithExternalUpdaterState()
                            };
                            break;
                        default:
                            exitCode = B2i2InstallerExitCode.OmahaError;
                            installFailureStateChange = new InstallStatusChangedRequest
                            {
                                TerminatedWithOmahaErrorState = new TerminatedWithOmahaErrorState
                                {
                                    OmahaHResult = updateState.ErrorCode
                                }
                            };
                            break;
                    }

                    SendInstallationStateChanged(installFailureStateChange);
                    return false;
            }

            updateState.Proceed();
            exitCode = B2i2InstallerExitCode.Success;
            return true;
        }

        private B2i2InstallerExitCode WriteOrDeleteRegistryInstallConfigs()
        {
            // Later ReadyToInstall states skip the write once it has succeeded.
            if (_installConfigsWritten)
            {
                return B2i2InstallerExitCode.Success;
            }

            try
            {
                using (var localHklmView =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // Opens the program key for writing in the 64-bit view, creating it when
                    // absent.
                    using var partnershipsKey = localHklmView.OpenSubKey(_installerEnvironment.ProgramRegistryKeyPath, true)
                                          ?? localHklmView.CreateSubKey(_installerEnvironment.ProgramRegistryKeyPath);
                    // A request without configs deletes previously stored bytes instead, so no
                    // earlier configs remain for the install.
                    if (_installRequest.Configs != null)
                    {
                        SharedRegistryUtils.WriteInstallConfigBytes(partnershipsKey,
                            _installRequest.Configs.ToByteArray());
                    }
                    else
                    {
                        SharedRegistryUtils.DeleteInstallConfigBytes(partnershipsKey);
                    }

                    // Set after either branch, so the cleanup in InstallAsync's finally block also
                    // runs after a delete.
                    _installConfigsWritten = true;
                    return B2i2InstallerExitCode.Success;
                }
            }
            catch
            {
                // Any registry failure becomes ConfigUpdateFailed, which HandleOmahaState reports
                // to the launcher.
                return B2i2InstallerExitCode.ConfigUpdateFailed;
            }
        }

        private void CleanUpRegistryInstallConfigs()
        {
            // Nothing is touched if this run never wrote the configs.
            if (!_installConfigsWritten) return;

            try
            {
                using (var localHklmView =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using (var partnershipsKey = localHklmView.OpenSubKey(_installerEnvironment.ProgramRegistryKeyPath,
                        true))
                    {
                        if (partnershipsKey == null) return;
                        // The program key is deleted only if removing the configs left it with no
                        // values and no subkeys, so a WindowsGuid value written earlier keeps it
                        // in place.
                        SharedRegistryUtils.DeleteInstallConfigBytes(partnershipsKey);
                        if (partnershipsKey != null &&
                            partnershipsKey.SubKeyCount == 0 &&
                            partnershipsKey.ValueCount == 0)
                        {
                            localHklmView.DeleteSubKey(_installerEnvironment.ProgramRegistryKeyPath, false);
                        }
                    }
                }
            }
            catch
            {
            } // Ignore failure to delete our registry keys as this is only cosmetic, and the failure
            // will not affect Omaha installation.
        }

        /// <summary>
        /// Removes any stored install result value from the program key ahead of the install step.
        /// A missing key or any error is ignored.
        /// </summary>
        private void CleanUpRegistryInstallErrorCode()
        {
            try
            {
                using (var localHklmView =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using (var partnershipsKey = localHklmView.OpenSubKey(_installerEnvironment.ProgramRegistryKeyPath,
                        true))
                    {
                        if (partnershipsKey == null) return;
                        SharedRegistryUtils.DeleteInstallResult(partnershipsKey);
                    }
                }
            }
            catch
            {
            } // Ignore failure to delete our registry keys as this will not affect Omaha installation.
        }

        // Reads the product's post installation success launch command line from its Omaha client state,
        // falling back to the value name used by older versions.
        private string GetInstallerSuccessLaunchCmdLine()
        {
            try
            {
                using (var localHklmView =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // The app's client state key is looked up under WOW6432Node inside the 64-bit
                    // view.
                    using (var productKey =
                        localHklmView.OpenSubKey("SOFTWARE\\WOW6432Node\\Google\\Update\\ClientState\\" +
                                                 _installRequest.OmahaAppId))
                    {
                        var successLaunchCmdLine =
                            productKey?.GetValue("InstallerSuccessLaunchCmdLine") as string;
                        // Yields "" when the key or both values are missing, or on any error, so
                        // the success message always carries a string.
                        if (successLaunchCmdLine == null)
                        {
                            successLaunchCmdLine =
                                productKey?.GetValue("LastInstallerSuccessLaunchCmdLine") as string ?? "";
                        }

                        return successLaunchCmdLine;
                    }
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Stores the request's id as the WindowsGuid value in the program key, creating the key
        /// when needed. Any failure becomes RegistryWriteFailed, which stops RunAsync before the
        /// install.
        /// </summary>
        private B2i2InstallerExitCode WriteBattlestarWindowsId(String battlestarWindowsId)
        {
            try
            {
                using (var localHklmView =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using var partnershipsKey = localHklmView.OpenSubKey(_installerEnvironment.ProgramRegistryKeyPath, true)
                                          ?? localHklmView.CreateSubKey(_installerEnvironment.ProgramRegistryKeyPath);
                    if (partnershipsKey == null)
                    {
                        return B2i2InstallerExitCode.RegistryWriteFailed;
                    }

                    partnershipsKey.SetValue("WindowsGuid", battlestarWindowsId);
                    return B2i2InstallerExitCode.Success;
                }
            }
            catch
            {
                return B2i2InstallerExitCode.RegistryWriteFailed;
            }
        }

        /// <summary>
        /// Both helpers run before the results are checked, so the permission check runs even if
        /// create-and-set failed. Either false gives SetCustomInstallLocationPermissionsFailed.
        /// Both helpers also receive the "data" subfolder name.
        /// </summary>
        private static B2i2InstallerExitCode SetInstallFolderPermissions(String installFolder)
        {
            var createAndSetResult = InstallDirectoryUtils.CreateAndSetCustomInstallLocationProgramFilesPermissions(
                installFolder, new List<string> { CustomInstallLocationUserAppDataFolderName });
            var checkPermissionsResult = InstallDirectoryUtils.CheckCustomInstallLocationProgramFilesPermissions(
                installFolder, new List<string> { CustomInstallLocationUserAppDataFolderName });
            if (!(createAndSetResult && checkPermissionsResult))
            {
                return B2i2InstallerExitCode.SetCustomInstallLocationPermissionsFailed;
            }

            return B2i2InstallerExitCode.Success;
        }

        /// <summary>
        /// Sends without waiting: the reply callback does nothing, and a send before ConnectAsync
        /// or after Dispose is dropped.
        /// </summary>
        private void SendInstallationStateChanged(InstallStatusChangedRequest request)
        {
            // Messages sent before the updater reports a version, such as InstallingOmahaState,
            // carry no AppVersion.
            if (_appVersion != null && _appVersion != "")
            {
                request.AppVersion = _appVersion;
            }

            _ipcDispatcher?.Request(IpcMethods.InstallStatusChanged, request, _ => { });
        }

        /// <summary>
        /// Handles the dispatcher's Invalidated event, which ConnectAsync subscribes to.
        /// </summary>
        private void HandleIpcInvalidated(object sender, EventArgs args)
        {
            _ipcInvalidatedTokenSource.Cancel();
        }

        #region IDisposable Support

        /// <summary>
        /// Only the dispatcher is released. Setting it to null turns any later status send into a
        /// no-op.
        /// </summary>
        public void Dispose()
        {
            _ipcDispatcher?.Dispose();
            _ipcDispatcher = null;
        }

        #endregion
    }
}
