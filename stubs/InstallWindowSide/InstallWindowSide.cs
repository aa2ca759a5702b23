// Stand-in for the installer window's side of the elevated install (the WPF window cannot run under
// Mono). It plays the window with the project's own classes: it puts a MutableInstallerState in
// BeforeInstall as start-up would (the default tag and install folder of ProdInstallerEnvironment, a new
// temp workspace holding the payload of ProdBrandedInstaller.exe, a new device id), calls
// InstallHandler.HandleInstall, prints each state the handler sets and ends with the elevated process's
// exit code, which is also its own.
// With --cancel it cancels as the progress page's button does, as soon as the state allows it.
//
// InstallHandler starts Assembly.GetEntryAssembly() with "-install <pipe> <workspace> <experiment
// state>", and the entry assembly here is this program. In that second process (Mono ignores the
// "runas" verb) this program runs the real ProdBrandedInstaller.exe that sits beside it: its
// Program.Main, through AppDomain.ExecuteAssembly, so the elevated side is entirely the executable's own
// code. It then leaves the exit code in the workspace for the window side, because InstallHandler reads
// the exit code but keeps it to itself.
//
// Output: "status: ..." for each state and "metrics: ..." for each event of the window's install
// logging on standard output; the log of both processes on standard error (the window logs to a file,
// the elevated side nowhere), so that a failure there, such as the crash monitor's, is seen.
// Usage: mono InstallWindowSide.exe [--cancel], with UPDATER_SERVICE_TYPE naming the updater stand-in.
using System;
using System.IO;
using System.Linq;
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
using Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl;
using Google.Play.Games.BrandedInstaller.Prod;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;

internal static class InstallWindowSide
{
    private const string ExitCodeFileName = "elevated-exit-code";
    private static readonly TimeSpan ExitCodeWait = TimeSpan.FromSeconds(30);

    /// <summary>
    /// How long the window stays open after the elevated process exits: InstallHandler goes on
    /// watching that exit for up to 500 ms, and Mono can crash when a process ends while such a wait
    /// is starting.
    /// </summary>
    private static readonly TimeSpan StayOpen = TimeSpan.FromSeconds(1);

    private static int Main(string[] args)
    {
        Logger.AddStandardGlobalFormatHandlers();
        Logger.AddWriter(new StandardErrorWriter());
        if (InstallerRunner.ShouldRun(args))
        {
            int exitCode = AppDomain.CurrentDomain.ExecuteAssembly(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProdBrandedInstaller.exe"), args);
            string exitCodeFile = Path.Combine(args[2], ExitCodeFileName);
            File.WriteAllText(exitCodeFile + ".tmp", exitCode.ToString());
            File.Move(exitCodeFile + ".tmp", exitCodeFile);
            return exitCode;
        }

        return RunWindowSideAsync(args.Contains("--cancel")).GetAwaiter().GetResult();
    }

    private static async Task<int> RunWindowSideAsync(bool cancel)
    {
        var environment = new ProdInstallerEnvironment();
        string workspace = Path.Combine(Path.GetTempPath(), "install-window-side-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(workspace);
        try
        {
            if (!ExtractPayload(workspace))
            {
                throw new InvalidOperationException("The payload of ProdBrandedInstaller.exe could not be extracted");
            }

            var state = new MutableInstallerState();
            using (state.Mutate(out var beforeInstall))
            {
                beforeInstall.BeforeInstall = new BeforeInstallState
                {
                    Tag = environment.DefaultTag,
                    InstallFolder = environment.DefaultInstallFolder,
                    TempWorkspaceFolder = workspace,
                    BattlestarWindowsId = Guid.NewGuid().ToString()
                };
            }

            var handler = new InstallHandler(state, new IpcDispatcherService(), environment,
                new InstallFolderFixer(environment), new InstallLoggingHandler(new PrintingRecorder()),
                new PrintingCrashMonitor(), new DefaultFlags());
            handler.HandleInstall();
            await foreach (var current in state.LatestChangesAsync())
            {
                Console.WriteLine("status: " + Describe(current));
                if (cancel && current.Installing?.CanCancel == true)
                {
                    cancel = false;
                    Console.WriteLine("cancel");
                    handler.HandleCancelInstall();
                }

                if (current.Completed != null || current.Error != null)
                {
                    break;
                }
            }

            string exitCodeFile = Path.Combine(workspace, ExitCodeFileName);
            var waited = System.Diagnostics.Stopwatch.StartNew();
            while (!File.Exists(exitCodeFile))
            {
                if (waited.Elapsed > ExitCodeWait)
                {
                    throw new TimeoutException("The elevated side left no exit code");
                }

                await Task.Delay(100);
            }

            int exitCode = int.Parse(File.ReadAllText(exitCodeFile));
            Console.WriteLine($"elevated exit code: {exitCode} ({(B2i2InstallerExitCode)exitCode})");
            await Task.Delay(StayOpen);
            return exitCode;
        }
        finally
        {
            Directory.Delete(workspace, recursive: true);
        }
    }

    /// <summary>
    /// Fills the workspace as start-up does, with the project's FileEntryExtractor. It reads the
    /// payload of the entry assembly, so it runs in a domain whose entry assembly is
    /// ProdBrandedInstaller.exe: Mono sets that when the domain first runs a Main, here the elevated
    /// command with an empty pipe name, which ends at once.
    /// </summary>
    private static bool ExtractPayload(string workspace)
    {
        AppDomain domain = AppDomain.CreateDomain("payload");
        try
        {
            domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProdBrandedInstaller.exe"),
                new[] { "-install", "", workspace, "0" });
            var extractor = (PayloadExtractor)domain.CreateInstanceAndUnwrap(
                typeof(PayloadExtractor).Assembly.FullName, typeof(PayloadExtractor).FullName);
            return extractor.Extract(workspace);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    private sealed class PayloadExtractor : MarshalByRefObject
    {
        public bool Extract(string workspace) => new FileEntryExtractor().TryExtractAsync(workspace).GetAwaiter().GetResult();
    }

    private static string Describe(InstallerState state)
    {
        switch (state.StateMachineStateCase)
        {
            case InstallerState.StateMachineStateOneofCase.Installing:
                var installing = state.Installing;
                switch (installing.InstallingStateCase)
                {
                    case InstallingState.InstallingStateOneofCase.DownloadingState:
                        var downloading = installing.DownloadingState;
                        return $"downloading {downloading.BytesDownloaded} of {downloading.TotalBytesToDownload} bytes, " +
                               $"{downloading.DownloadTimeRemainingMs} ms left" + (installing.CanCancel ? ", can cancel" : "");
                    case InstallingState.InstallingStateOneofCase.WaitingToInstallAppState:
                        return "waiting to install";
                    case InstallingState.InstallingStateOneofCase.InstallingAppState:
                        return $"installing {installing.InstallingAppState.InstallProgress}%";
                    default:
                        return "waiting to start";
                }
            case InstallerState.StateMachineStateOneofCase.Completed:
                return $"completed, entry point \"{state.Completed.EntryPointPath}\"";
            case InstallerState.StateMachineStateOneofCase.Error:
                var error = state.Error;
                return $"error {error.ExitCode}: {error.ErrorTitle}" +
                       (error.ErrorMessage != "" ? " / " + error.ErrorMessage : "") +
                       (error.ErrorCode != "" ? " / " + error.ErrorCode : "");
            default:
                return state.StateMachineStateCase.ToString();
        }
    }

    /// <summary>The log lines of this process, on standard error.</summary>
    private sealed class StandardErrorWriter : ILogWriter
    {
        public void Write(string line) => Console.Error.WriteLine(line);
    }

    /// <summary>The window's install metrics events, printed instead of recorded.</summary>
    private sealed class PrintingRecorder : IMetricsRecorder
    {
        public void LogInstantEvent(BattlestarEventCode eventCode, RecordDetails recordDetails = null) =>
            Console.WriteLine("metrics: " + eventCode);

        public void MergeDefaultDetails(RecordDetails defaultDetails)
        {
        }

        public void SetExperimentToken(byte[] token)
        {
        }

        public void SetZwiebackCookie(string cookie)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The window's crash reports, printed on standard error.</summary>
    private sealed class PrintingCrashMonitor : ICrashMonitor
    {
        public void Initialize(string workspaceFolder)
        {
        }

        public void ReportCrash(Exception e) => Console.Error.WriteLine("crash: " + e);

        public void SimulateCrash(string comments, Exception e) => Console.Error.WriteLine($"crash ({comments}): {e}");

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The experiment flags with every feature at its default, as the window has them when the flags
    /// service gave nothing; start-up, which initialises the flags, is not played here.
    /// </summary>
    private sealed class DefaultFlags : IPhenotypeClient
    {
        public InstallerExperimentFlags.Types.Features GetFlags() =>
            new InstallerExperimentFlags.Types.Features
            {
                CustomInstallLocationFeature = new InstallerExperimentFlags.Types.Features.Types.CustomInstallLocationFeature(),
                Thinstaller = new InstallerExperimentFlags.Types.Features.Types.Thinstaller()
            };

        public Task<PhenotypeInitializationResult> InitializeAsync(
            string libraryDirectory, string storageFilename, IMetricsRecorder metricsRecorder, TimeSpan timeout) =>
            throw new NotSupportedException();

        public void SetFlagOverrides(IInstallerPhenotypeFlagOverrides overrides) => throw new NotSupportedException();
    }
}
