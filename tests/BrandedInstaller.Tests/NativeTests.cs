/*
 * Runs the crash monitor, metrics recorder, experiment-flag client and gRPC loader against native
 * libraries that the class fixture builds once by running a bash script into a temporary
 * workspace. After the build, the fixture sets two process-wide environment variables that name
 * its report folder and event file. Each test builds fresh objects through the small factories and
 * private fakes at the end of the class and drives them. It then checks the report text files or
 * the tab-separated event lines found in the fixture's folders. The variables stay set for every
 * test in the class until the fixture is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Google.Draroro.Metrics;
using Google.Draroro.Shared.V1;
using Google.Draroro.Utils.SystemNative;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Installing;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.CrashReport;
using Google.Play.Games.DIUtils;
using Google.Play.Games.InstallerPhenotype;
using Google.Play.Games.InstallerTools;
using Google.Protobuf;
using Xunit;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// Crash monitor, metrics recorder and experiment flags over the native stand-ins of
    /// stubs/native, which the fixture builds (build.sh) into a workspace folder as the payload
    /// extraction would leave them. The build puts libkernel32.so beside BrandedInstallerLib.dll (with
    /// BrandedInstallerLib.dll.config) for the kernel32 calls.
    /// </summary>
    public class NativeTests : IClassFixture<NativeTests.StandIns>
    {
        /// <summary>
        /// xUnit builds one fixture for the whole class and passes it to every test, so the report
        /// folder and event file hold output from earlier tests.
        /// </summary>
        private readonly StandIns _standIns;

        public NativeTests(StandIns standIns)
        {
            _standIns = standIns;
        }

        [Fact]
        public void SimulatedCrashWritesAReportWithTheCommentsAndStackTrace()
        {
            // The report is read only after this block, once the monitor has been disposed.
            using (var monitor = NewCrashMonitor())
            {
                monitor.Initialize(_standIns.Workspace);
                monitor.SimulateCrash("Main process handle install failure", new InvalidOperationException("boom"));
            }

            // Other tests' reports share the folder, so the filter picks the one with these
            // comments; Single fails if none or more than one match.
            string report = File.ReadAllText(_standIns.ReportFiles().Single(f => File.ReadAllText(f).Contains("comments: Main process handle install failure")));
            Assert.Contains("kind: simulated", report);
            Assert.Contains("product: Product Name", report);
            Assert.Contains("annotation comments: Main process handle install failure", report);
            Assert.Contains("annotation ptype: B2i2", report);
            Assert.Contains("System.InvalidOperationException: boom", report);
            // The trailing newline makes the check require the workspace's CrashReporting.dll path
            // to end its line, not just begin it.
            Assert.Contains("wer_module: " + Path.Combine(_standIns.Workspace, "CrashReporting.dll") + "\n", report);
        }

        [Fact]
        public async Task ElevatedRunInitializesTheCrashMonitorFromItsWorkspaceAndReportsAConnectFailure()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own pipe
            // name.
            string pipeName = "native-tests-" + Guid.NewGuid().ToString("N");
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte,
                       PipeOptions.Asynchronous))
            using (var monitor = NewCrashMonitor())
            {
                // The wait starts before the runner runs, so the server is listening when the
                // runner connects; awaiting it afterwards proves a connection was made.
                var connected = server.WaitForConnectionAsync();
                // Without a dispatcher service the runner fails right after connecting.
                var runner = new InstallerRunner(new InstallerEnvironment(), null, monitor);

                // The workspace argument is the folder the test expects the runner to initialize
                // the crash monitor from.
                int exitCode = await runner.RunAsync(new[] { "-install", pipeName, _standIns.Workspace, "0" });
                await connected;

                Assert.Equal((int)B2i2InstallerExitCode.GenericFailure, exitCode);
            }

            // Contains only needs one matching report among all in the shared folder.
            Assert.Contains(_standIns.ReportFiles(), f => File.ReadAllText(f).Contains("annotation comments: Elevated process connect failure"));
        }

        [Fact]
        public void CrashMonitorWithoutTheLibraryInTheWorkspaceReportsNothing()
        {
            // A folder under Root that has none of the built libraries; CreateDirectory does not
            // fail if it already exists.
            string emptyWorkspace = Directory.CreateDirectory(Path.Combine(_standIns.Root, "empty")).FullName;
            // The count taken before the crash is compared afterwards, because earlier tests may
            // already have left reports; an equal count means no new file was written.
            int reports = _standIns.ReportFiles().Length;
            using (var monitor = NewCrashMonitor())
            {
                monitor.Initialize(emptyWorkspace);
                monitor.SimulateCrash("not monitored", new InvalidOperationException("boom"));
            }

            Assert.Equal(reports, _standIns.ReportFiles().Length);
        }

        [Fact]
        public void RecorderFromRecorderManagerRecordsAnInstantEventWithItsDetails()
        {
            // The fake keeps whatever the manager passes to Fulfill, so the test can check that
            // the registered recorder is the one returned.
            var requirement = new Requirement<IMetricsRecorder>();
            var manager = new RecorderManager(new InstallerEnvironment(), requirement);

            Assert.True(manager.TryInitializeRecorder(_standIns.Workspace, "windows-id", InstallerEnvironment.Tag,
                ReleaseChannel.Beta, "en", "US", hasExistingInstall: false, isAdmin: true, out var recorder));
            // The event file is read only after the recorder is disposed.
            using (recorder)
            {
                Assert.Same(recorder, requirement.Service);
                recorder.LogInstantEventWithDescriptor(BattlestarEventCode.BatPhenotypeInitializationEnded, 2);
            }

            // Event fields are strings, so the code is matched as the decimal text of the enum's
            // integer value.
            var line = _standIns.EventLines().Single(l => l["code"] == ((int)BattlestarEventCode.BatPhenotypeInitializationEnded).ToString());
            Assert.Equal("instant", line["kind"]);
            // 1234 is the LogSource of InstallerEnvironment.Tag, which was passed to the manager
            // above, so the tag's log source reaches the event's source field.
            Assert.Equal("1234", line["source"]);
            // The details field holds a serialized RecordDetails message in Base64.
            var details = RecordDetails.Parser.ParseFrom(Convert.FromBase64String(line["details"]));
            Assert.Equal(2, details.EventDescriptor);
            Assert.True(details.InstallerDetails.Startup.IsAdmin);
            Assert.Equal("26.5.634.0", details.InstallerDetails.InstallerReleaseInvariants.AppVersion);
        }

        [Fact]
        public void RecorderKeepsMergedSessionInvariantsAndStopsAfterShutdown()
        {
            var recorder = new Recorder(_standIns.Workspace, 1234, new BattlestarClientInfo(),
                new SessionInvariants { BattlestarWindowsId = "windows-id" });
            // Merging adds the locale; the assertions below check that the earlier Windows id
            // survives the merge.
            recorder.MergeSessionInvariants(new SessionInvariants { Locale = new LocaleInvariants { LanguageCode = "fr" } });

            // The invariants are taken before shutdown, so they reflect both the constructor value
            // and the merge.
            var invariants = recorder.GetSessionInvariants();
            recorder.ShutdownRecorder();
            // Logged after shutdown, so this event must not reach the event file.
            recorder.LogInstantEvent(BattlestarEventCode.InstallerInstallStarted);

            Assert.Equal("windows-id", invariants.BattlestarWindowsId);
            Assert.Equal("fr", invariants.Locale.LanguageCode);
            // This also holds if the event file was never written, because EventLines then returns
            // an empty list.
            Assert.DoesNotContain(_standIns.EventLines(), l => l["code"] == ((int)BattlestarEventCode.InstallerInstallStarted).ToString());
        }

        [Fact]
        public async Task PhenotypeClientReturnsTheFlagsOfTheStorageFileAndPassesTheTokenToMetrics()
        {
            // The timestamp is in milliseconds: 1_700_000_000_000 ms divided by 1000 gives the
            // 1_700_000_000 seconds expected in the checkout event below.
            var stored = new InstallerExperimentFlags
            {
                ServerTimestampMs = 1_700_000_000_000,
                ExperimentToken = ByteString.CopyFromUtf8("token"),
                Features = new InstallerExperimentFlags.Types.Features
                {
                    UacShieldIcon = new InstallerExperimentFlags.Types.Features.Types.UacShieldIcon { Enabled = true },
                },
            };
            // The flags are written as raw protobuf bytes under Root, not in the workspace.
            string storageFile = Path.Combine(_standIns.Root, "installer_phenotype.db");
            File.WriteAllBytes(storageFile, stored.ToByteArray());
            var metrics = new RecordingMetricsRecorder();

            var client = NewPhenotypeClient();
            // The workspace is where the client is expected to load its library; the last argument
            // caps initialization at five seconds.
            var result = await client.InitializeAsync(_standIns.Workspace, storageFile, metrics, TimeSpan.FromSeconds(5));

            Assert.Equal(PhenotypeInitializationResult.FinishedFreshSnapshot, result);
            Assert.True(client.GetFlags().UacShieldIcon.Enabled);
            // A feature the stored flags leave unset reads as false.
            Assert.False(client.GetFlags().CustomInstallLocationFeature.EnforceSecureCustomInstallLocation);
            // The UTF-8 bytes of "token" reach the fake through SetExperimentToken, which decodes
            // them back to the same string.
            Assert.Equal("token", metrics.ExperimentToken);
            var checkout = metrics.Events.Single(e => e.Code == BattlestarEventCode.BssPhenotypeCheckoutSnapshot);
            Assert.Equal(1_700_000_000UL, checkout.Details.PhenotypeDetails.FlagsCheckoutDetails.CommittedSnapshot.ServerTimestampSec);
        }

        [Fact]
        public async Task PhenotypeClientFallsBackToTheDefaultSnapshotWithoutAStorageFile()
        {
            var metrics = new RecordingMetricsRecorder();

            var client = NewPhenotypeClient();
            // No test creates this file, so the client has no stored snapshot to read.
            var result = await client.InitializeAsync(_standIns.Workspace, Path.Combine(_standIns.Root, "missing.db"),
                metrics, TimeSpan.FromSeconds(5));

            Assert.Equal(PhenotypeInitializationResult.FinishedDefaultSnapshot, result);
            Assert.False(client.GetFlags().UacShieldIcon.Enabled);
            // SetExperimentToken is never called on this path, so the fake's property stays null.
            Assert.Null(metrics.ExperimentToken);
            Assert.True(metrics.Events.Single(e => e.Code == BattlestarEventCode.BssPhenotypeCheckoutSnapshot)
                .Details.PhenotypeDetails.FlagsCheckoutDetails.CommittedSnapshot.IsDefault);
        }

        [Fact]
        public async Task PhenotypeClientReportsALibraryErrorWhenTheLibraryIsMissing()
        {
            // A separate empty folder, so this test does not share one with the crash-monitor
            // test.
            string emptyWorkspace = Directory.CreateDirectory(Path.Combine(_standIns.Root, "no-library")).FullName;

            var client = NewPhenotypeClient();
            var result = await client.InitializeAsync(emptyWorkspace, "installer_phenotype.db",
                new RecordingMetricsRecorder(), TimeSpan.FromSeconds(5));

            Assert.Equal(PhenotypeInitializationResult.LibraryError, result);
            // After a library error the client has no flags, and GetFlags throws instead of
            // returning defaults.
            Assert.Throws<InvalidOperationException>(() => client.GetFlags());
        }

        [Fact]
        public async Task GrpcLoaderReportsFailureWhenNoLibraryIsEmbedded()
        {
            var loader = new GrpcNativeLibraryLoader(new Kernel32NativeMethods());

            // Root is given as the extraction folder; false is expected because no gRPC library is
            // embedded as a resource.
            Assert.False(await loader.TryExtractGrpcDllFromCosturaResourceAsync(_standIns.Root));
            // Dispose is skipped if the assertion above fails.
            loader.Dispose();
        }

        /// <summary>
        /// Each call builds a new monitor over a new reporter and interop, so tests share no
        /// monitor state.
        /// </summary>
        private static CrashMonitor NewCrashMonitor() =>
            new CrashMonitor(new CrashReporter(new CrashpadInterop()), new InstallerEnvironment(), new Kernel32NativeMethods());

        private static PhenotypeClient NewPhenotypeClient() =>
            new PhenotypeClient(new InstallerPhenotypeLibrary(new InstallerPhenotypeInterop()));

        /// <summary>
        /// Builds the stand-ins once for the class and points the crash reports and metrics events
        /// at its own folders.
        /// </summary>
        public class StandIns : IDisposable
        {
            /// <summary>
            /// Set once when the fixture is constructed, so every path derived from Root points
            /// into the same unique temporary folder.
            /// </summary>
            public string Root { get; } = Path.Combine(Path.GetTempPath(), "native-tests-" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// The build script receives this path and fills it; the fixture itself never creates
            /// it.
            /// </summary>
            public string Workspace => Path.Combine(Root, "workspace");
            private string ReportDirectory => Path.Combine(Root, "reports");
            private string EventFile => Path.Combine(Root, "events.txt");

            public StandIns()
            {
                // Creating the reports folder also creates Root.
                Directory.CreateDirectory(ReportDirectory);
                string buildScript = FindBuildScript();
                // Both paths are quoted so folders with spaces reach bash as single arguments.
                using (var build = Process.Start(new ProcessStartInfo("bash", $"\"{buildScript}\" \"{Workspace}\"")
                       {
                           UseShellExecute = false,
                       }))
                {
                    build.WaitForExit();
                    // A failed build makes the fixture constructor throw, which fails every test
                    // in the class.
                    Assert.Equal(0, build.ExitCode);
                }

                // These are set only after the build has exited, so the build process does not
                // inherit them, while every later call in this process sees them.
                System.Environment.SetEnvironmentVariable("CRASH_REPORT_DIR", ReportDirectory);
                System.Environment.SetEnvironmentVariable("RECORDER_EVENT_FILE", EventFile);
            }

            /// <summary>
            /// Only .txt files in the report folder count as reports.
            /// </summary>
            public string[] ReportFiles() => Directory.GetFiles(ReportDirectory, "*.txt");

            /// <summary>
            /// The stand-in's event lines as field maps (name=value, tab-separated).
            /// </summary>
            public List<Dictionary<string, string>> EventLines() =>
                !File.Exists(EventFile)
                    ? new List<Dictionary<string, string>>()
                    : File.ReadAllLines(EventFile)
                        .Select(l => l.Split('\t').Select(f => f.Split(new[] { '=' }, 2)).ToDictionary(f => f[0], f => f[1]))
                        .ToList();

            public void Dispose()
            {
                // Clearing the variables stops later code in the same process from writing into a
                // folder that is about to be deleted.
                System.Environment.SetEnvironmentVariable("CRASH_REPORT_DIR", null);
                System.Environment.SetEnvironmentVariable("RECORDER_EVENT_FILE", null);
                // The recursive delete removes the workspace, reports, event file and every test
                // folder under Root.
                Directory.Delete(Root, true);
            }

            /// <summary>
            /// Found from this source file's path, which the compiler records, so it holds
            /// wherever the build output goes.
            /// </summary>
            private static string FindBuildScript([CallerFilePath] string sourceFile = "")
            {
                // Going up two levels from the source file's folder reaches the repository root,
                // where stubs/native/build.sh is found.
                return Path.Combine(Path.GetDirectoryName(sourceFile), "..", "..", "stubs", "native", "build.sh");
            }
        }

        /// <summary>
        /// Fixed values: ProductNameForPaths is the "Product Name" that the crash test expects in
        /// the report's product line.
        /// </summary>
        private class InstallerEnvironment : IInstallerEnvironment
        {
            /// <summary>
            /// Static, so the recorder test can pass the same tag that DefaultTag returns; its
            /// LogSource 1234 becomes the event's source field.
            /// </summary>
            public static readonly BattlestarBrandedInstallerTag Tag = new BattlestarBrandedInstallerTag
            {
                LoggingData = new BattlestarBrandedInstallerTag.Types.LoggingData { LogSource = 1234 },
            };

            public string LogDirectory => Path.GetTempPath();
            public string DefaultInstallFolder => "/opt/product";
            public string ProgramRegistryKeyPath => @"Software\Product";
            public string ProductNameForPaths => "Product Name";
            public string UrlScheme => "product";
            public ReleaseChannel InstallerReleaseChannel => ReleaseChannel.Beta;
            public BattlestarBrandedInstallerTag DefaultTag => Tag;
            public ReleaseChannel DefaultProductReleaseChannel => ReleaseChannel.Prod;
            public bool IsDev => false;
        }

        /// <summary>
        /// Service stays null until Fulfill is called, and each later call replaces it.
        /// </summary>
        private class Requirement<T> : IRequirement<T>
        {
            public T Service { get; private set; }

            public void Fulfill(T service) => Service = service;
        }

        /// <summary>
        /// Keeps events in call order, with null details when none are given; default details and
        /// cookies are ignored.
        /// </summary>
        private class RecordingMetricsRecorder : IMetricsRecorder
        {
            public List<(BattlestarEventCode Code, RecordDetails Details)> Events { get; } =
                new List<(BattlestarEventCode, RecordDetails)>();
            public string ExperimentToken { get; private set; }

            public void LogInstantEvent(BattlestarEventCode eventCode, RecordDetails recordDetails = null) =>
                Events.Add((eventCode, recordDetails));

            public void MergeDefaultDetails(RecordDetails defaultDetails)
            {
            }

            public void SetExperimentToken(byte[] token) => ExperimentToken = System.Text.Encoding.UTF8.GetString(token);

            public void SetZwiebackCookie(string cookie)
            {
            }

            public void Dispose()
            {
            }
        }
    }
}
