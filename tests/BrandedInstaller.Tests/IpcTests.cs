/*
 * Checks the pieces around the pipe between the window side and the elevated installer, with no
 * window and no real updater. One test joins two IPC dispatcher ends over a named pipe and sends a
 * request each way; others drive InstallHandler's private wait on an elevated process through
 * reflection, run InstallerRunner against a shell script named UpdaterSetup.exe, and check
 * ScaledProgress's step limit. The classes at the end give InstallHandler and InstallerRunner
 * fixed settings, a unique registry path, default flags, and logging and crash monitoring that do
 * nothing. WithTimeout bounds every await on the other side, so a hang fails the test instead of
 * blocking it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Threading.Tasks;
using Google.Draroro.Metrics;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Folder;
using Google.Play.Games.BrandedInstaller.Lib.Installing;
using Google.Play.Games.BrandedInstaller.Lib.Ipc;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Protos;
using Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Ipc;
using Google.Play.Games.ReleaseInfo;
using Microsoft.Win32;
using Xunit;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// The pipe between the window (InstallHandler) and the elevated installer (InstallerRunner),
    /// and the slips mended in the install flow.
    /// </summary>
    public class IpcTests : IDisposable
    {
        /// <summary>
        /// Bound for each await in WithTimeout; a side that never answers ends the test with
        /// TimeoutException.
        /// </summary>
        private static readonly TimeSpan _timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Created only by the test that needs a workspace; Dispose removes it if it exists.
        /// </summary>
        private readonly string _workspace =
            Path.Combine(Path.GetTempPath(), "ipc-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_workspace))
            {
                Directory.Delete(_workspace, recursive: true);
            }
        }

        [Fact]
        public async Task RequestsAndResponsesPassBothWaysOverANamedPipe()
        {
            var pipeName = "ipc_tests_" + Guid.NewGuid();
            var service = new IpcDispatcherService();
            // One server instance opened for asynchronous use; the wait for a connection starts
            // before the client connects, so both ends meet without either blocking the other.
            using var server = new NamedPipeServerStream(
                pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var connected = server.WaitForConnectionAsync();
            using var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            await client.ConnectAsync((int)_timeout.TotalMilliseconds);
            await connected;

            // The server end plays the launcher and the client end the elevated installer, each
            // stream serving as both input and output of its dispatcher.
            using var launcher = service.GetIpcDispatcher(server, server);
            using var elevated = service.GetIpcDispatcher(client, client);
            var installRequestReceived = new TaskCompletionSource<InstallRequest>();
            var statusReceived = new TaskCompletionSource<InstallStatusChangedRequest>();
            var installRequestAnswered = new TaskCompletionSource<EmptyResponse>();
            var statusAnswered = new TaskCompletionSource<EmptyResponse>();
            // The cast fixes the request, response and datagram types of the handler. Each handler
            // answers first and then completes its TaskCompletionSource; TrySetResult tolerates a
            // second delivery.
            elevated.RegisterRequestHandler(IpcMethods.InstallRequest,
                (RequestHandler<InstallRequest, EmptyResponse, InstallerDatagram>)((request, responder) =>
                {
                    responder.Respond(new EmptyResponse());
                    installRequestReceived.TrySetResult(request);
                }));
            launcher.RegisterRequestHandler(IpcMethods.InstallStatusChanged,
                (RequestHandler<InstallStatusChangedRequest, EmptyResponse, InstallerDatagram>)((request, responder) =>
                {
                    responder.Respond(new EmptyResponse());
                    statusReceived.TrySetResult(request);
                }));
            // Both handlers are registered before either handshake starts, and requests go out
            // only after both handshakes have started.
            launcher.StartHandshake();
            elevated.StartHandshake();

            // A 100,000-character workspace path checks that a large message arrives whole, as the
            // length assertion below confirms.
            launcher.Request(IpcMethods.InstallRequest,
                new InstallRequest { OmahaAppId = "{app}", TempWorkspaceFolder = new string('w', 100000) },
                response => installRequestAnswered.TrySetResult(response));
            elevated.Request(IpcMethods.InstallStatusChanged,
                new InstallStatusChangedRequest
                {
                    DownloadingState = new DownloadingState { BytesDownloaded = 5, TotalBytesToDownload = 10 }
                },
                response => statusAnswered.TrySetResult(response));

            var installRequest = await WithTimeout(installRequestReceived.Task);
            Assert.Equal("{app}", installRequest.OmahaAppId);
            Assert.Equal(100000, installRequest.TempWorkspaceFolder.Length);
            Assert.Equal(10u, (await WithTimeout(statusReceived.Task)).DownloadingState.TotalBytesToDownload);
            // The response callbacks show that each request's answer travelled back to its sender.
            Assert.NotNull(await WithTimeout(installRequestAnswered.Task));
            Assert.NotNull(await WithTimeout(statusAnswered.Task));
        }

        [Fact]
        public async Task AnElevatedProcessThatFailsBeforeATerminalStatusShowsItsError()
        {
            // The state is put into a waiting, non-terminal install before the wait, so the
            // process exits while no terminal status has been reached.
            var state = new MutableInstallerState();
            using (state.Mutate(out var installing))
            {
                installing.Installing = new InstallingState { WaitingToStartState = new WaitingToStartState() };
            }
            var handler = new InstallHandler(
                state, new IpcDispatcherService(), new TestEnvironment(), new SameFolder(),
                new NoLogging(), new NoCrashMonitor(), new DefaultFlags());
            // Each process here outlives the start of the wait on it: Mono can read 259 (still active)
            // as the exit code of a process caught at the moment it exits.
            var elevatedProcess = Process.Start(new ProcessStartInfo(
                "/bin/sh", $"-c \"sleep 0.3; exit {(int)B2i2InstallerExitCode.SetCustomInstallLocationPermissionsFailed}\"")
            {
                UseShellExecute = false
            });

            // WaitForProcessExitAsync is not public, so it is reached through reflection; Invoke
            // returns its Task.
            var waitForProcessExit = typeof(InstallHandler).GetMethod(
                "WaitForProcessExitAsync", BindingFlags.NonPublic | BindingFlags.Instance);
            await WithTimeout((Task)waitForProcessExit.Invoke(handler, new object[] { elevatedProcess }));

            // The script's exit code must become the error's ExitCode, with CloseInstaller as the
            // action offered.
            var error = state.GetCurrentState().Error;
            Assert.NotNull(error);
            Assert.Equal(B2i2InstallerExitCode.SetCustomInstallLocationPermissionsFailed, error.ExitCode);
            Assert.Equal(InstallerErrorActionType.CloseInstaller, error.ErrorActionType);
        }

        [Fact]
        public async Task AnInstallRequestWithoutConfigsGoesOnToTheUpdaterSetup()
        {
            Directory.CreateDirectory(_workspace);
            var updaterSetup = Path.Combine(_workspace, "UpdaterSetup.exe");
            // A shell script under the name the runner starts from its workspace; it exits with 3
            // after 0.3 s.
            File.WriteAllText(updaterSetup, "#!/bin/sh\nsleep 0.3\nexit 3\n");
            // The script must be executable for the runner to start it.
            Process.Start("chmod", $"+x \"{updaterSetup}\"").WaitForExit();
            var environment = new TestEnvironment();
            var pipeName = "ipc_tests_" + Guid.NewGuid();
            var service = new IpcDispatcherService();
            using var server = new NamedPipeServerStream(
                pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var connected = server.WaitForConnectionAsync();
            // The runner gets the environment whose registry key path is unique to this test.
            using var runner = new InstallerRunner(environment, service, new NoCrashMonitor());

            // The runner is given the pipe name and workspace and connects to this server as the
            // client; awaiting connected confirms that it did.
            var run = runner.RunAsync(new[] { "-install", pipeName, _workspace, "0" });
            await WithTimeout(connected);
            using var launcher = service.GetIpcDispatcher(server, server);
            var updaterSetupFailed = new TaskCompletionSource<TerminatedWithInstallOmahaErrorState>();
            launcher.RegisterRequestHandler(IpcMethods.InstallStatusChanged,
                (RequestHandler<InstallStatusChangedRequest, EmptyResponse, InstallerDatagram>)((request, responder) =>
                {
                    responder.Respond(new EmptyResponse());
                    if (request.TerminatedWithInstallOmahaErrorState != null)
                    {
                        updaterSetupFailed.TrySetResult(request.TerminatedWithInstallOmahaErrorState);
                    }
                }));
            launcher.StartHandshake();
            // The request carries no configs, so the runner goes on to UpdaterSetup.exe; its
            // response is not needed.
            launcher.Request(IpcMethods.InstallRequest,
                new InstallRequest { OmahaAppId = "{app}", TempWorkspaceFolder = _workspace, BattlestarWindowsId = "id" },
                _ => { });

            try
            {
                // Exit code 3 from the script makes the runner end with InstallOmahaError and
                // report the same 3 in a TerminatedWithInstallOmahaErrorState status.
                Assert.Equal((int)B2i2InstallerExitCode.InstallOmahaError, await WithTimeout(run));
                Assert.Equal(3, (await WithTimeout(updaterSetupFailed.Task)).ExitCode);
            }
            finally
            {
                // The key under ProgramRegistryKeyPath is deleted whether or not the assertions
                // pass, and a missing key is not an error.
                using var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                machine.DeleteSubKeyTree(environment.ProgramRegistryKeyPath, throwOnMissingSubKey: false);
            }
        }

        [Fact]
        public void ScaledProgressRefusesAStepPastTheOverallSize()
        {
            double reported = -1;
            // Overall size 100; reported holds the last overall fraction the wrapped Progress
            // received.
            var progress = new ScaledProgress(new Progress(report => reported = report.ProgressCompleted), 100);

            // Trace: a step of 60 out of 100, reported as fully done (1), gives 60 / 100 = 0.6
            // overall.
            progress.TrackNextStep(60);
            progress.Report(new ProgressReport { ProgressCompleted = 1 });
            Assert.Equal(0.6, reported, 6);
            // 60 more would reach 120, past 100, so it is refused; the refused step does not
            // count, since 40 then still fits and completes at 1.0.
            Assert.Throws<ArgumentException>(() => progress.TrackNextStep(60));
            progress.TrackNextStep(40);
            progress.Report(new ProgressReport { ProgressCompleted = 1 });
            Assert.Equal(1.0, reported, 6);
        }

        private static async Task<T> WithTimeout<T>(Task<T> task)
        {
            // Waits within the bound first; the second await only takes the result of a task that
            // has already finished.
            await WithTimeout((Task)task);
            return await task;
        }

        private static async Task WithTimeout(Task task)
        {
            // If the delay wins the race the task is still running and the test fails; otherwise
            // awaiting it rethrows any exception it ended with.
            if (await Task.WhenAny(task, Task.Delay(_timeout)) != task)
            {
                throw new TimeoutException();
            }
            await task;
        }

        /// <summary>Reports synchronously, unlike System.Progress.</summary>
        private sealed class Progress : IProgress<ProgressReport>
        {
            /// <summary>
            /// Called synchronously, so reported is already set when the assertion after each
            /// Report runs.
            /// </summary>
            private readonly Action<ProgressReport> _report;

            public Progress(Action<ProgressReport> report) => _report = report;

            public void Report(ProgressReport value) => _report(value);
        }

        private sealed class TestEnvironment : IInstallerEnvironment
        {
            public string LogDirectory => Path.GetTempPath();
            public string DefaultInstallFolder => "/default/install/folder";
            /// <summary>
            /// A new GUID per instance keeps this test's registry key apart from other runs; the
            /// runner test deletes it in its finally block.
            /// </summary>
            public string ProgramRegistryKeyPath { get; } = "Software\\IpcTests\\" + Guid.NewGuid().ToString("N");
            public string ProductNameForPaths => "IpcTests";
            public string UrlScheme => "";
            public ReleaseChannel InstallerReleaseChannel => default;
            public BattlestarBrandedInstallerTag DefaultTag => new BattlestarBrandedInstallerTag();
            public ReleaseChannel DefaultProductReleaseChannel => default;
            public bool IsDev => false;
        }

        private sealed class SameFolder : IInstallFolderFixer
        {
            /// <summary>
            /// Returns the folder unchanged, so no folder correction takes part in these tests.
            /// </summary>
            public string FixInstallFolder(string installFolder) => installFolder;
        }

        private sealed class NoCrashMonitor : ICrashMonitor
        {
            public void Initialize(string workspaceFolder) { }
            public void ReportCrash(Exception e) { }
            public void SimulateCrash(string comments, Exception e) { }
            public void Dispose() { }
        }

        private sealed class DefaultFlags : IPhenotypeClient
        {
            /// <summary>
            /// Both feature messages are present but left at their defaults.
            /// </summary>
            public InstallerExperimentFlags.Types.Features GetFlags() =>
                new InstallerExperimentFlags.Types.Features
                {
                    CustomInstallLocationFeature = new InstallerExperimentFlags.Types.Features.Types.CustomInstallLocationFeature(),
                    Thinstaller = new InstallerExperimentFlags.Types.Features.Types.Thinstaller()
                };

            /// <summary>
            /// These throw, so any test path that reaches flag initialization or overrides fails at
            /// once.
            /// </summary>
            public Task<PhenotypeInitializationResult> InitializeAsync(
                string libraryDirectory, string storageFilename, IMetricsRecorder metricsRecorder, TimeSpan timeout) =>
                throw new NotSupportedException();

            public void SetFlagOverrides(IInstallerPhenotypeFlagOverrides overrides) => throw new NotSupportedException();
        }

        /// <summary>
        /// Every logging call does nothing, so InstallHandler runs without recording metrics.
        /// </summary>
        private sealed class NoLogging : IInstallLoggingHandler
        {
            public void LogInstallStarted(BattlestarInstallerFolderType folderType) { }
            public void StartInstallStopwatch() { }
            public void EnsureInstallOmahaStartedLogged() { }
            public void EnsureInstallOmahaSuccessLogged() { }
            public void LogInstallOmahaFailure(int omahaInstallerExitCode) { }
            public void MaybeMergeAppVersion(string appVersion) { }
            public void MaybeMergeGoogleUpdaterDetails() { }
            public void EnsureDownloadBattlestarStartedLogged() { }
            public void LogCancelRequested(long? bytesDownloaded) { }
            public void EnsureDownloadBattlestarSuccessLogged() { }
            public void EnsureInstallBattlestarStartedLogged() { }
            public void LogInstallBattlestarSuccess() { }
            public void LogInstallBattlestarFailure(int cipInstallerExitCode) { }
            public void LogFailureWithImpliedTiming(B2i2InstallerExitCode exitCode) { }
            public void LogOmahaFailureWithImpliedTiming(int omahaHResultCode) { }
            public void LogInstallFailure(B2i2InstallerExitCode exitCode) { }
            public void LogInstallCanceled() { }
        }
    }
}
