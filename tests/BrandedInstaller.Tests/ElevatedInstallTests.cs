using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.InstallerTools;
using Xunit;
using Xunit.Abstractions;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// The elevated install end to end: the window's side (InstallHandler, played by
    /// stubs/InstallWindowSide, the entry assembly that InstallHandler starts again with -install)
    /// against the executable's elevated side (InstallerRunner), through UpdaterSetup.exe and the
    /// updater stand-in.
    /// </summary>
    public class ElevatedInstallTests : IDisposable
    {
        /// <summary>
        /// Upper bound on one whole run of the child; past it the child is killed and the test
        /// fails with TimeoutException.
        /// </summary>
        private static readonly TimeSpan _timeout = TimeSpan.FromSeconds(60);

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a folder of its own and
        /// cannot see another run's registry data or installed app.
        /// </summary>
        private readonly string _folder =
            Path.Combine(Path.GetTempPath(), "elevated-install-tests-" + Guid.NewGuid().ToString("N"));

        private readonly ITestOutputHelper _testOutput;

        public ElevatedInstallTests(ITestOutputHelper testOutput) => _testOutput = testOutput;

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, recursive: true);
            }
        }

        [Fact]
        public async Task AnInstallReportsEachStatusAndEndsWithTheLaunchCommandOfTheInstalledApp()
        {
            var (exitCode, statuses, log) = await RunWindowSideAsync();

            Assert.Equal((int)B2i2InstallerExitCode.Success, exitCode);
            // The workspace holds the executable's payload, so the elevated side monitors crashes.
            Assert.Contains("CrashMonitor: Pipename is", log);
            Assert.Equal("waiting to start", statuses.First());
            Assert.Contains(statuses, status => status.StartsWith("downloading "));
            Assert.Contains(statuses, status => status.StartsWith("installing "));
            string entryPoint = Path.Combine(_folder, "installed", "{00000000-0000-0000-0000-000000000000}", "launch.exe");
            Assert.Equal($"completed, entry point \"{entryPoint}\"", statuses.Last());
            Assert.Equal("brand=GGLS\nap=beta\n", File.ReadAllText(entryPoint));
        }

        [Fact]
        public async Task ACanceledDownloadEndsWithTheCanceledExitCode()
        {
            var (exitCode, statuses, _) = await RunWindowSideAsync("--cancel");

            Assert.Equal((int)B2i2InstallerExitCode.Canceled, exitCode);
            Assert.Equal($"error Canceled: {Resources.InstallationCanceledMessage}", statuses.Last());
        }

        [Fact]
        public async Task AnUpdaterErrorEndsWithTheOmahaErrorExitCodeAndShowsItsHResult()
        {
            var (exitCode, statuses, _) = await RunWindowSideAsync(errorCode: unchecked((int)0x80004005));

            Assert.Equal((int)B2i2InstallerExitCode.OmahaError, exitCode);
            // The {ERROR_CODE} placeholder of the message is expected as the code's hex digits
            // after "NU".
            Assert.Equal(
                $"error OmahaError: {Resources.InstallationErrorTitle} / " +
                Resources.InstallationUnknownErrorCode.Replace("{ERROR_CODE}", "NU80004005"),
                statuses.Last());
        }

        /// <summary>
        /// Runs the window's side in a process of its own, returns its exit code (the elevated
        /// process's), the states it printed and the log of both processes.
        /// </summary>
        private async Task<(int ExitCode, string[] Statuses, string Log)> RunWindowSideAsync(
            string arguments = "", int? errorCode = null)
        {
            var startInfo = new ProcessStartInfo(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallWindowSide.exe"), arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            startInfo.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(_folder, "registry");
            startInfo.EnvironmentVariables["UPDATER_SERVICE_TYPE"] = "UpdaterStandIn.UpdaterService, UpdaterStandIn";
            startInfo.EnvironmentVariables["UPDATER_STANDIN_ROOT"] = Path.Combine(_folder, "installed");
            // Set inside the test folder, so Dispose also removes whatever is written there.
            startInfo.EnvironmentVariables["CRASH_REPORT_DIR"] = Path.Combine(_folder, "crash-reports");
            if (errorCode != null)
            {
                startInfo.EnvironmentVariables["UPDATER_STANDIN_ERROR_CODE"] = errorCode.ToString();
            }

            using var windowSide = Process.Start(startInfo);
            // Both streams are drained asynchronously before waiting, so a child that fills a pipe
            // buffer cannot block on a write while this side waits for its exit.
            var output = windowSide.StandardOutput.ReadToEndAsync();
            var log = windowSide.StandardError.ReadToEndAsync();
            if (!windowSide.WaitForExit((int)_timeout.TotalMilliseconds))
            {
                windowSide.Kill();
                throw new TimeoutException();
            }

            // The parameterless WaitForExit also waits for the redirected streams to reach end of
            // file, so the output is complete before it is read.
            windowSide.WaitForExit();
            _testOutput.WriteLine(await output + await log);
            // Blank lines are dropped and only "status: " lines count, with the prefix cut off, so
            // other output never turns into a status.
            return (windowSide.ExitCode, (await output)
                .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(line => line.StartsWith("status: "))
                .Select(line => line.Substring("status: ".Length))
                .ToArray(), await log);
        }
    }
}
