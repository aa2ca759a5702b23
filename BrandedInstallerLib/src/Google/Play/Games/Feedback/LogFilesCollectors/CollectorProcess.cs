/*
 * Runs an external tool with its output captured, tying the tool's lifetime to a job object and to
 * a cancellation token, for collectors that gather report files from system tools.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Utils;
using Google.Play.Games.InstallerTools;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    internal static class CollectorProcess
    {
        /// <summary>
        /// Runs a system tool in <paramref name="jobObject"/>, so that it ends with the installer,
        /// and kills it on cancellation.
        /// </summary>
        /// <returns>Its standard output.</returns>
        /// <exception cref="InvalidOperationException">The tool exited with an error code.</exception>
        internal static async Task<string> RunAsync(
            JobObject jobObject, string fileName, string arguments, CancellationToken cancellationToken)
        {
            using var process = new Process
            {
                StartInfo = new ProcessStartInfo(fileName, arguments)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                },
            };
            process.Start();
            try
            {
                // The process is already running when it joins the job, so on failure it is killed
                // before the error is rethrown, leaving no untracked tool behind.
                jobObject.AddProcess(process);
            }
            catch
            {
                Kill(process);
                throw;
            }
            // Reading starts before the wait so the tool cannot stall on a full output pipe and
            // never exit.
            Task<string> output = process.StandardOutput.ReadToEndAsync();
            using (cancellationToken.Register(() => Kill(process)))
            {
                await process.WaitForExitAsync().ConfigureAwait(false);
            }
            // A kill from cancellation surfaces as OperationCanceledException, not as an exit-code
            // error or partial output.
            cancellationToken.ThrowIfCancellationRequested();
            string standardOutput = await output.ConfigureAwait(false);
            if (process.ExitCode != 0)
            {
                throw new InvalidOperationException($"{fileName} exited with {process.ExitCode}");
            }
            return standardOutput;
        }

        private static void Kill(Process process)
        {
            try
            {
                // Throws InvalidOperationException when the process has already exited, which the
                // catch ignores.
                process.Kill();
            }
            catch (InvalidOperationException)
            {
                // Already exited.
            }
        }
    }
}
