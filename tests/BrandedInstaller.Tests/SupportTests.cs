/*
 * Exercises support code against real files, processes and state. A temp folder is seeded with
 * dated log files so that LogFileManager's pruning and its new log can be checked.
 * MutableInstallerState is mutated while async enumerators read its change streams, and waits on a
 * completion source or a child process are ended by timed tokens. A library copy with bytes
 * appended shows that the PE size leaves out a trailing payload. The log and payload tests share
 * one temp folder, which Dispose removes; xUnit builds a new instance for each test, so each test
 * gets its own folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Metrics;
using Google.Draroro.Shared.V1;
using Google.Draroro.Utils;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;
using Xunit;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// The support libraries through the code that uses them: the log file set of LogFileManager,
    /// the installer state observable, the owner's wait on a completion source, and the PE header
    /// that locates the appended payload.
    /// </summary>
    public class SupportTests : IDisposable
    {
        /// <summary>
        /// Lines logged here land in the file that LogFileManager sets up, but only between
        /// SetUpAsync and BestEffortTearDownLogger, as the log test's assertions show.
        /// </summary>
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// A fresh GUID in the name keeps the folders of separate runs and instances apart; only
        /// the tests that need the folder create it.
        /// </summary>
        private readonly string _logDirectory =
            Path.Combine(Path.GetTempPath(), "support-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Tests that never create the folder leave nothing to delete, and Directory.Delete
            // would throw on a missing path.
            if (Directory.Exists(_logDirectory))
            {
                Directory.Delete(_logDirectory, recursive: true);
            }
        }

        [Fact]
        public async Task LogFileManagerKeepsTheThreeNewestLogsAndWritesANewOne()
        {
            Directory.CreateDirectory(_logDirectory);
            // Written first, before the pause, so that its creation time is the earliest of the
            // four files named in the bi-<version>-<timestamp>.log form.
            string oldest = Path.Combine(_logDirectory, "bi-0.9.0.0-20240101000000.log");
            File.WriteAllText(oldest, "oldest\n");
            // Creation times are ordered to the second on some file systems.
            Thread.Sleep(1100);
            // Three files with higher versions and a later date, all created after the pause.
            var newer = Enumerable.Range(1, 3)
                .Select(i => Path.Combine(_logDirectory, $"bi-0.9.0.{i}-20240102000000.log")).ToList();
            newer.ForEach(path => File.WriteAllText(path, "newer\n"));
            // A .log file whose name lacks the bi- form must survive the pruning untouched.
            string otherLog = Path.Combine(_logDirectory, "install-20240101.log");
            File.WriteAllText(otherLog, "not ours\n");
            // The environment supplies only the log directory; the manager takes its folder from
            // there.
            var manager = new LogFileManager(new TestEnvironment(_logDirectory));

            // Setting up prunes the old files and opens the new log, which the logger then writes
            // to.
            LogFileManager.Result result = await manager.SetUpAsync();
            _log.Info("Written to ", "the new log");
            // Once torn down, later log calls no longer reach the file, which the DoesNotContain
            // check below relies on.
            manager.BestEffortTearDownLogger();
            _log.Info("After teardown");

            Assert.Equal(LogFileManager.Result.Success, result);
            Assert.False(File.Exists(oldest));
            Assert.All(newer, path => Assert.True(File.Exists(path)));
            Assert.True(File.Exists(otherLog));
            Assert.Equal(_logDirectory, Path.GetDirectoryName(manager.LogPath));
            // The new name has a four-part version and then a 14-digit timestamp.
            Assert.Matches(@"^bi-\d+\.\d+\.\d+\.\d+-\d{14}\.log$", Path.GetFileName(manager.LogPath));
            string text = File.ReadAllText(manager.LogPath);
            // Each line holds a date, a time to the millisecond, a bracketed pair of numbers, the
            // level, the class name and the message parts joined with nothing added. Multiline
            // makes ^ and $ match at every line, and \r? accepts Windows line ends.
            Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} \[\d+:\d+\] INFO SupportTests: Written to the new log\r?$",
                RegexOptions.Multiline), text);
            Assert.DoesNotContain("After teardown", text);
        }

        [Fact]
        public async Task InstallerStateCommitsOnDisposeAndStreamsItsLatestChanges()
        {
            var installerState = new MutableInstallerState();
            // A snapshot taken before any commit, used below to prove that later mutations leave a
            // published state unchanged.
            var published = installerState.AsStateObservable.GetCurrentState();
            using var stop = new CancellationTokenSource();
            // The stream yields the selected case: first the current one, then a new value only
            // when it differs. Cancelling the token ends the stream.
            var cases = installerState.AsStateObservable
                .LatestChangesOfAsync(s => s.StateMachineStateCase, stop.Token)
                .GetAsyncEnumerator();

            Assert.True(await cases.MoveNextAsync());
            Assert.Equal(InstallerState.StateMachineStateOneofCase.None, cases.Current);

            // This mutation opts out of commit, so disposing it publishes nothing and a reader
            // gets no new value.
            using (var mutation = installerState.Mutate(out var state))
            {
                state.StartingUp = new StartupState();
                mutation.SetShouldCommit(false);
            }
            Assert.Same(published, installerState.GetCurrentState());
            // The read is started before the next commit, so the test can show that it stays
            // pending until something is committed.
            var next = cases.MoveNextAsync().AsTask();
            Assert.False(next.IsCompleted);

            // Disposing a mutation commits by default, and that commit completes the pending read.
            using (installerState.Mutate(out var state))
            {
                state.StartingUp = new StartupState();
            }
            Assert.True(await next);
            Assert.Equal(InstallerState.StateMachineStateOneofCase.StartingUp, cases.Current);
            // Mutations work on a copy: what was published before stays as it was.
            Assert.Equal(InstallerState.StateMachineStateOneofCase.None, published.StateMachineStateCase);

            // Two commits before the reader asks again: it gets only the latest.
            installerState.MutateError(B2i2InstallerExitCode.Canceled, "first");
            installerState.MutateError(B2i2InstallerExitCode.Canceled, "second");
            // A stream opened after both commits starts with the current state, which holds the
            // second error.
            var states = installerState.AsStateObservable.LatestChangesAsync(stop.Token).GetAsyncEnumerator();
            Assert.True(await states.MoveNextAsync());
            Assert.Equal("second", states.Current.Error.ErrorTitle);
            // The case reader, idle during both commits, likewise sees the Error case just once.
            Assert.True(await cases.MoveNextAsync());
            Assert.Equal(InstallerState.StateMachineStateOneofCase.Error, cases.Current);

            // A change inside the same case is not a change of the case.
            installerState.MutateError(B2i2InstallerExitCode.Canceled, "third");
            Assert.True(await states.MoveNextAsync());
            Assert.Equal("third", states.Current.Error.ErrorTitle);
            // The case has not changed since "third", so this read waits. Cancelling ends both
            // streams with false instead of throwing.
            next = cases.MoveNextAsync().AsTask();
            stop.Cancel();
            Assert.False(await next);
            Assert.False(await states.MoveNextAsync());
        }

        [Fact]
        public async Task WaitAsOwnerEndsWithOperationCanceledWhenTheTokenFires()
        {
            // Nothing completes this source, so only the 50 ms token can end the wait, and
            // IsCanceled shows that the owner's wait cancels the source itself.
            var source = new TaskCompletionSource<int>();
            using var timeout = new CancellationTokenSource(TimeSpan.FromMilliseconds(50));

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => source.WaitAsOwnerAsync(timeout.Token));
            Assert.True(source.Task.IsCanceled);

            // A source that already has a result returns it at once, even with a token that never
            // fires.
            var answered = new TaskCompletionSource<int>();
            answered.SetResult(7);
            Assert.Equal(7, await answered.WaitAsOwnerAsync(new CancellationTokenSource().Token));
        }

        [Fact]
        public async Task WaitingForARunningProcessStopsWhenTheTokenFires()
        {
            // A real child process that outlives the 200 ms token. Cancelling the wait must not
            // end the process, so the finally block kills it.
            using var process = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false });
            try
            {
                using var timeout = new CancellationTokenSource(TimeSpan.FromMilliseconds(200));
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => process.WaitForExitAsync(timeout.Token));
                Assert.False(process.HasExited);
            }
            finally
            {
                process.Kill();
            }
        }

        [Fact]
        public async Task ProcessRunnerKeepsTheLinesThatAreStillUnreadWhenTheProcessExits()
        {
            // The caller's handler takes its time, so the process exits before its lines are read.
            var result = await ProcessRunner.RunAsync("sh", "-c \"seq 1 5\"",
                outputDataReceived: (_, _) => Thread.Sleep(100));

            // All five lines arrive in order in StandardOutput, each ending in \n, even though the
            // slow handler lets the process exit first.
            Assert.Equal(0, result.ExitCode);
            Assert.Equal("1\n2\n3\n4\n5\n", result.StandardOutput);
        }

        [Fact]
        public async Task WaitAsyncAnswersWhetherTheTaskFinishedInTime()
        {
            // WaitAsync(50) answers whether the task ended within 50 ms, not whether it succeeded.
            // A source that is never completed gives false, and a faulted task gives true without
            // throwing.
            var pending = new TaskCompletionSource<bool>();
            Assert.False(await pending.Task.WaitAsync(50));

            var failed = Task.FromException(new InvalidOperationException());
            Assert.True(await failed.WaitAsync(50));
        }

        [Fact]
        public void PayloadStartsAfterTheImage()
        {
            // The logging library's own file has nothing appended, so its PE size equals its file
            // length.
            string library = typeof(Logger).Assembly.Location;
            string copy = Path.Combine(Directory.CreateDirectory(_logDirectory).FullName, "with-payload.dll");
            File.Copy(library, copy);
            long imageLength = new FileInfo(copy).Length;
            // Five bytes appended after the image stand for a payload; the PE size must stay at
            // the image length.
            using (var stream = File.Open(copy, FileMode.Append))
            {
                stream.Write(new byte[] { (byte)'B', (byte)'*', 1, 2, 3 }, 0, 5);
            }

            Assert.Equal((uint)imageLength, PeHeader.GetPeSize(typeof(Logger).Assembly));
            // The grown copy still reports the original length, five bytes less than its size on
            // disk.
            Assert.Equal((uint)imageLength, PeHeader.GetPeSize(Assembly.LoadFile(copy)));
            using (var stream = File.OpenRead(copy))
            {
                // The library carries no certificate table, so the size read from the header is 0.
                Assert.Equal(0u, new PeHeader(stream).CertificatesSize);
            }
        }

        /// <summary>
        /// Supplies the log directory; the other members return empty strings, default values or
        /// false.
        /// </summary>
        private sealed class TestEnvironment : IInstallerEnvironment
        {
            public TestEnvironment(string logDirectory)
            {
                LogDirectory = logDirectory;
            }

            public string LogDirectory { get; }
            public string DefaultInstallFolder => "";
            public string ProgramRegistryKeyPath => "";
            public string ProductNameForPaths => "";
            public string UrlScheme => "";
            public ReleaseChannel InstallerReleaseChannel => default;
            public BattlestarBrandedInstallerTag DefaultTag => new BattlestarBrandedInstallerTag();
            public ReleaseChannel DefaultProductReleaseChannel => default;
            public bool IsDev => false;
        }
    }
}
