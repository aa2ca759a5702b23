/*
 * Drives the installer's feedback path against a local gateway: FeedbackServer listens on an
 * endpoint that reaches the uploader through FEEDBACK_GATEWAY_ENDPOINT and stores each report it
 * gets as a folder under the reports directory, holding description, report text and attachments.
 * CreateViewModel wires a FeedbackViewModel to two collectors over a temporary log folder, and
 * RunOnDispatcher runs initialize, edit and send inside one dispatcher frame. Other tests call a
 * LogFilesCollector or a view model directly to reach the size limit and the collection timeout.
 * The Properties and Recorder classes supply the limits and capture metric events for the
 * assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FeedbackStandIn;
using Google.Draroro.Metrics;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.Feedback;
using Google.Play.Games.Feedback.LogFilesCollectors;
using Google.Play.Games.Feedback.LogFilesFinders;
using Google.Play.Games.Gateway;
using Google.Play.Games.ReleaseInfo;
using Google.Play.Games.WpfUtils;
using Xunit;
using Dispatcher = System.Windows.Threading.Dispatcher;
using FeedbackResources = Google.Play.Games.Feedback.Properties.Resources;

namespace BrandedInstaller.Tests
{
    public class FeedbackTests : IDisposable
    {
        /// <summary>
        /// Key the local server is started with in each test that runs one.
        /// </summary>
        private const string ApiKey = "YOUR_API_KEY";

        /// <summary>
        /// One root per test instance; Dispose deletes it together with both subfolders and every
        /// file written there.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "feedback-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _logDirectory;
        private readonly string _reportsDirectory;
        private readonly Properties _properties = new();
        private readonly Recorder _recorder = new();

        public FeedbackTests()
        {
            _logDirectory = Directory.CreateDirectory(Path.Combine(_root, "Play Games")).FullName;
            _reportsDirectory = Directory.CreateDirectory(Path.Combine(_root, "reports")).FullName;
        }

        public void Dispose()
        {
            // Environment variables are process-wide, so the endpoint CreateViewModel set must not
            // outlive this test.
            Environment.SetEnvironmentVariable("FEEDBACK_GATEWAY_ENDPOINT", null);
            Directory.Delete(_root, recursive: true);
        }

        [Fact]
        public async Task ReportReachesGatewayWithDescriptionAndRedactedRecentLogs()
        {
            // Written now, so it is newer than LogfileAgeThresholdHours (6) and the finder takes
            // it; the address in it is what the redactor must replace.
            File.WriteAllText(Path.Combine(_logDirectory, "bi-1.0.0.0.log"), "Start-up for someone@example.com\n");
            // Two days old, past the 6-hour threshold, so it must be absent from the attachments.
            string oldLog = Path.Combine(_logDirectory, "bi-0.9.0.0.log");
            File.WriteAllText(oldLog, "old run\n");
            File.SetLastWriteTimeUtc(oldLog, DateTime.UtcNow.AddDays(-2));
            // Too old for the finders, so only the fallback collector takes it.
            string installLog = Path.Combine(_logDirectory, "install-20240102.log");
            File.WriteAllText(installLog, "install failed\n");
            File.SetLastWriteTimeUtc(installLog, DateTime.UtcNow.AddDays(-2));
            // Each report the server receives becomes a folder under _reportsDirectory.
            var server = new FeedbackServer(_reportsDirectory, ApiKey);
            server.Start();
            try
            {
                FeedbackViewModel viewModel = null;
                // viewModel is kept outside the frame so its Description can still be checked
                // after the frame ends.
                bool sent = RunOnDispatcher(async () =>
                {
                    viewModel = CreateViewModel(server.Endpoint);
                    await viewModel.InitializeAsync();
                    viewModel.Description = "The install stopped at 40%";
                    return await viewModel.SendAsync();
                });

                Assert.True(sent);
                // Exactly one report folder must exist for the one send.
                string report = Directory.GetDirectories(_reportsDirectory).Single();
                Assert.Equal("The install stopped at 40%", File.ReadAllText(Path.Combine(report, "description.txt")));
                // Beta comes from the channel the uploader was initialized with in
                // CreateViewModel.
                Assert.Contains("channel: Beta", File.ReadAllText(Path.Combine(report, "report.txt")));
                string attachments = Path.Combine(report, "attachments");
                // Ordinal sorting makes the check independent of the order in which the file
                // system lists files.
                Assert.Equal(new[] { "bi-1.0.0.0.log", "install-20240102.log" },
                    Directory.GetFiles(attachments).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal("Start-up for [EMAIL]\n", File.ReadAllText(Path.Combine(attachments, "bi-1.0.0.0.log")));
                Assert.Contains(BattlestarEventCode.FeedbackSubmittedBrandedInstaller, _recorder.Events);
                // A report that was sent clears the description.
                Assert.Equal("", viewModel.Description);
            }
            finally
            {
                await server.StopAsync();
            }
        }

        [Fact]
        public async Task ReportToStoppedGatewayFailsAndKeepsDescription()
        {
            var server = new FeedbackServer(_reportsDirectory, ApiKey);
            server.Start();
            // Starting and then stopping the server yields an endpoint on which nothing listens,
            // so the send must fail.
            string endpoint = server.Endpoint;
            await server.StopAsync();

            FeedbackViewModel viewModel = null;
            bool sent = RunOnDispatcher(async () =>
            {
                viewModel = CreateViewModel(endpoint);
                await viewModel.InitializeAsync();
                viewModel.Description = "No window";
                return await viewModel.SendAsync();
            });

            Assert.False(sent);
            // On failure the view model shows the failed status, keeps the text, allows another
            // send, and records no submitted event.
            Assert.Equal(FeedbackResources.SendFailedStatus, viewModel.StatusText);
            Assert.Equal("No window", viewModel.Description);
            Assert.True(viewModel.CanSend);
            Assert.DoesNotContain(BattlestarEventCode.FeedbackSubmittedBrandedInstaller, _recorder.Events);
        }

        [Fact]
        public async Task BackedUpLogsPastSizeLimitAreLeftOut()
        {
            string backedUp = Directory.CreateDirectory(Path.Combine(_logDirectory, "Logs")).FullName;
            File.WriteAllText(Path.Combine(_logDirectory, "Service.log"), new string('a', 60));
            File.WriteAllText(Path.Combine(backedUp, "Service-1.log"), new string('b', 30));
            File.WriteAllText(Path.Combine(backedUp, "Service-2.log"), new string('c', 50));
            // Service.log and one backup fit within 100 bytes but not all three: 60 + 30 + 50 is
            // 140; the expected files show Service-2.log as the one left out, with one skipped
            // event recorded.
            _properties.ReportSizeThresholdBytes = 100;
            string reportDirectory = Directory.CreateDirectory(Path.Combine(_root, "report")).FullName;
            // The finder gets the backup folder and the main log folder, which hold the three
            // files between them.
            var collector = new LogFilesCollector(_properties,
                new List<ILogFilesFinder> { new ServiceLogFilesFinder(backedUp, _logDirectory) }, new PiiRedactor(), _recorder);

            await collector.CollectAsync(reportDirectory, CancellationToken.None);

            Assert.Equal(new[] { "Service-1.log", "Service.log" },
                Directory.GetFiles(reportDirectory).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(BattlestarEventCode.FeedbackBackupLogsSkippedSizeLimitReachedBrandedInstaller, Assert.Single(_recorder.Events));
        }

        [Fact]
        public async Task CollectorPastTimeoutIsLeftOutAndRecorded()
        {
            // 100 ms against a collector that never finishes forces the timeout path.
            _properties.SystemInfoCollectionTimeoutMs = 100;
            // No uploader is given, since this test never sends.
            var viewModel = new FeedbackViewModel(null, Dispatcher.CurrentDispatcher,
                new List<ILogFilesCollector> { new NeverEndingCollector() }, new IoOperations(), _properties, _recorder);

            Task initialization = viewModel.InitializeAsync();

            // InitializeAsync must end well within 10 s despite the endless collector, showing it
            // stops waiting once the timeout passes.
            Assert.Same(initialization, await Task.WhenAny(initialization, Task.Delay(10000)));
            Assert.Equal(BattlestarEventCode.LogsCollectionTimeoutBrandedInstaller, Assert.Single(_recorder.Events));
        }

        private FeedbackViewModel CreateViewModel(string endpoint)
        {
            // The endpoint reaches the uploader only through this variable, which is set before
            // the uploader is built.
            Environment.SetEnvironmentVariable("FEEDBACK_GATEWAY_ENDPOINT", endpoint);
            var uploader = new FeedbackUploader(new GrpcChannelCreator());
            uploader.Initialize(OmahaChannel.Beta);
            var piiRedactor = new PiiRedactor();
            // The first collector takes recent logs that the branded installer finder matches; the
            // second adds install-*.log files from the same folder, as the first test shows for an
            // old install log.
            var collectors = new List<ILogFilesCollector>
            {
                new LogFilesCollector(_properties,
                    new List<ILogFilesFinder> { DirectoryBasedLogFilesFinder.GetBrandedInstallerLogFilesFinder(_logDirectory) },
                    piiRedactor, _recorder),
                new FallbackIfFileMissingCollector(_logDirectory, "install-*.log", piiRedactor),
            };
            return new FeedbackViewModel(uploader, Dispatcher.CurrentDispatcher, collectors, new IoOperations(), _properties, _recorder);
        }

        /// <summary>
        /// Runs the window's side of a report on this thread's dispatcher, as the window does.
        /// </summary>
        private static bool RunOnDispatcher(Func<Task<bool>> body)
        {
            // RunFramed returns an int, so the bool result crosses it as 1 or 0.
            return DispatcherThreadUtils.RunFramed(async () =>
            {
                bool result = await body();
                // Lets the view model's queued property updates run before the frame ends.
                await Task.Yield();
                return result ? 1 : 0;
            }) == 1;
        }

        /// <summary>
        /// Fixed settings for the view model and collectors; the timeout and size limit are
        /// settable so single tests can shrink them.
        /// </summary>
        private sealed class Properties : IFeedbackViewModelProperties
        {
            public string WindowsOsVersion => "10.0.19045";
            public string WindowTitle => "Feedback";
            public FeedbackSource FeedbackSource => FeedbackSource.PlayGamesBrandedInstaller;
            public long SystemInfoCollectionTimeoutMs { get; set; } = 15 * 1000;
            public long LogfileAgeThresholdHours => 6;
            public long ReportSizeThresholdBytes { get; set; } = 30L * 1024 * 1024;
            public BattlestarEventCode LogsCollectionTimeoutEventCode => BattlestarEventCode.LogsCollectionTimeoutBrandedInstaller;
            public BattlestarEventCode FeedbackSubmittedEventCode => BattlestarEventCode.FeedbackSubmittedBrandedInstaller;
            public BattlestarEventCode FeedbackBackupLogsSkippedSizeLimitReachedEventCode
                => BattlestarEventCode.FeedbackBackupLogsSkippedSizeLimitReachedBrandedInstaller;
        }

        private sealed class Recorder : ISimpleRecorder
        {
            public List<BattlestarEventCode> Events { get; } = new();

            public void LogInstantEvent(BattlestarEventCode eventCode, RecordDetails recordDetails = null)
            {
                // Adds are serialized under the list's own lock; the tests read Events only after
                // the work under test has finished.
                lock (Events)
                {
                    Events.Add(eventCode);
                }
            }
        }

        private sealed class NeverEndingCollector : ILogFilesCollector
        {
            /// <summary>
            /// Ignores the token and never completes, so only the view model's timeout can end the
            /// wait on it.
            /// </summary>
            public Task CollectAsync(string reportDirectory, CancellationToken cancellationToken)
                => Task.Delay(Timeout.Infinite);
        }
    }
}
