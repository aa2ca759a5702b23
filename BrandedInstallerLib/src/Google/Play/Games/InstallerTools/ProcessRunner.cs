/*
 * Runs an external program and returns its exit code with, optionally, its captured standard
 * output and error text. It builds the start info, attaches a capture handler and any caller
 * handler to each redirected stream, starts the process and begins asynchronous line reads. It
 * then waits through the timeout overload of WaitForExitAsync from ProcessExtensions, killing the
 * process if the wait does not end in exit. After exit it drains the streams, cancels the reads,
 * detaches the handlers and builds the Result from the buffers.
 */
namespace Google.Play.Games.InstallerTools
{
    using System;
    using System.Diagnostics;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// Utilities for working with <see cref="Process"/> instances in the context of running
    /// processes.
    /// </summary>
    public static class ProcessRunner
    {
        /// <summary>
        /// StandardOutput and StandardError are null for a stream that was not redirected;
        /// otherwise each captured line ends with Environment.NewLine.
        /// </summary>
        public readonly record struct Result(int ExitCode, string StandardOutput, string StandardError);

        /// <summary>
        /// A null timeout waits with no limit. A zero or negative timeout only checks once whether
        /// the process has exited, so a still-running process is killed at once and
        /// OperationCanceledException is thrown. Caller handlers are attached only for streams that
        /// are redirected.
        /// </summary>
        public static async Task<Result> RunAsync(
            string fileName,
            string arguments = "",
            bool createNoWindow = true,
            bool redirectStandardOutput = true,
            bool redirectStandardError = true,
            TimeSpan? timeout = default,
            DataReceivedEventHandler outputDataReceived = null,
            DataReceivedEventHandler errorDataReceived = null)
        {
            // The using declaration disposes the process on every exit path, including after the
            // kill-and-rethrow below.
            using var process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = fileName,
                    Arguments = arguments,
                    CreateNoWindow = createNoWindow,
                    RedirectStandardOutput = redirectStandardOutput,
                    RedirectStandardError = redirectStandardError,
                    UseShellExecute = false, // Required for output/error redirection
                }
            };

            // A buffer exists only for a redirected stream, so the null-forgiving uses below are
            // reached only when the matching handler was attached.
            var outputBuffer = redirectStandardOutput ? new StringBuilder() : null;
            var errorBuffer = redirectStandardError ? new StringBuilder() : null;

            DataReceivedEventHandler captureOutputData = (sender, e) => CaptureOutput(sender, e, outputBuffer!);
            DataReceivedEventHandler captureErrorData = (sender, e) => CaptureOutput(sender, e, errorBuffer!);

            // Capture output
            if (redirectStandardOutput)
            {
                // Delegates run in subscription order, so each line is in the buffer before the
                // caller's handler sees it.
                process.OutputDataReceived += captureOutputData;
                if (outputDataReceived != null)
                {
                    process.OutputDataReceived += outputDataReceived;
                }
            }

            // Capture error
            if (redirectStandardError)
            {
                process.ErrorDataReceived += captureErrorData;
                if (errorDataReceived != null)
                {
                    process.ErrorDataReceived += errorDataReceived;
                }
            }

            // Start the process
            process.Start();
            // The read calls must follow Start(); no data events are raised before them.
            if (redirectStandardOutput)
            {
                process.BeginOutputReadLine();
            }

            if (redirectStandardError)
            {
                process.BeginErrorReadLine();
            }

            try
            {
                // Wait for the process to exit
                if (!await process.WaitForExitAsync(timeout))
                {
                    // A false result means the timeout elapsed while the process was still
                    // running.
                    throw new OperationCanceledException();
                }
            }
            catch (OperationCanceledException)
            {
                // The process is killed before the exception reaches the caller, whether the
                // timeout ran out or the wait was cancelled.
                process.Kill();
                throw;
            }

            // The exit can be signalled before the asynchronous reads reach the end of their
            // streams; WaitForExit() without a timeout also waits for them.
            process.WaitForExit();

            // Must call this after WaitForExit() to ensure all output has been read.
            if (redirectStandardOutput)
            {
                // After this call no more output events are raised, so the handlers can be removed
                // without losing lines.
                process.CancelOutputRead();
                if (outputDataReceived != null)
                {
                    process.OutputDataReceived -= outputDataReceived;

                }
                process.OutputDataReceived -= captureOutputData;
            }

            // Must call this after WaitForExit() to ensure all error has been read.
            if (redirectStandardError)
            {
                process.CancelErrorRead();
                if (errorDataReceived != null)
                {
                    process.ErrorDataReceived -= errorDataReceived;
                }
                process.ErrorDataReceived -= captureErrorData;
            }

            // Example: a process that prints "a" then "b" and exits with 0 yields (0, "a" +
            // NewLine + "b" + NewLine, "").
            return new Result(process.ExitCode,
                redirectStandardOutput ? outputBuffer.ToString() : null,
                redirectStandardError ? errorBuffer.ToString() : null);
        }

        static void CaptureOutput(object sender, DataReceivedEventArgs e, StringBuilder buffer)
        {
            // A null Data marks the end of the stream; skipping it avoids appending an extra blank
            // line.
            if (e.Data == null)
                return;

            buffer.AppendLine(e.Data);
        }
    }
}
