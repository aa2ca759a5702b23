/*
 * Estimates the free space for an install location. It first runs cmd's dir recursively on the
 * folder under a three-second timeout and reads the byte count from the final summary line. Any
 * failure there falls back to the DriveInfo's AvailableFreeSpace, and a denied access to the drive
 * yields long.MaxValue.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Google.Play.Games.Logging;

namespace Google.Play.Games.InstallerTools
{
    public static class DiskInfo
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        private static readonly TimeSpan _dirTimeout = TimeSpan.FromSeconds(3);
        /// <summary>
        /// Captures the digits before "bytes". The dir call turns off digit grouping, so the count
        /// is a single run of digits.
        /// </summary>
        private static readonly Regex _bytesRegex =
            new Regex(@"(\d+) bytes", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Prefers the bytes free that dir reports for the folder. If that fails, it falls back to the
        /// drive's free space. If the drive is inaccessible, it returns long.MaxValue so the space
        /// check never blocks installation.
        /// </summary>
        public static async Task<long> GetAvailableFreeSpaceAsync(string topMostDirectory,
                                                                  DriveInfo drive)
        {
            _log.Info($"Checking available free space on \"{topMostDirectory}\"");
            try
            {
                // The path is wrapped in double quotes in the command line below, so a quote
                // inside it would end that argument early. Rejecting it sends control to the drive
                // fallback.
                if (topMostDirectory != null && topMostDirectory.IndexOf('"') >= 0)
                {
                    throw new ArgumentException("Directory path contains invalid characters");
                }

                // cmd.exe is taken by full path from the system folder rather than resolved
                // through the search path.
                var cmdExe = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder
                                                                                .System),
                                          "cmd.exe");

                // /s recurses into subfolders and /-c drops digit grouping. The last line of this
                // output is dir's summary, which ends in the free byte count.
                var args = $"/C dir /s /-c \"{topMostDirectory}\"";

                // The three-second timeout with a kill keeps a slow recursive listing on a
                // large tree from stalling setup. Any failure drops to the drive fallback.
                var result = await ProcessRunner.RunAsync(
                                 cmdExe, args, redirectStandardOutput: true, redirectStandardError: true,
                                 timeout: _dirTimeout);

                if (result.ExitCode != 0)
                {
                    throw new Exception($"dir exit code: {result.ExitCode}" +
                                        $"{Environment.NewLine}{result.StandardError}");
                }

                // Empty output leaves lastLine null, which makes the regex call throw, so that
                // case also lands in the fallback.
                var lastLine = result.StandardOutput.Trim()
                                     .Split(
                                          new[] {
                                              Environment.NewLine,
                                          },
                                          StringSplitOptions.RemoveEmptyEntries)
                                     .LastOrDefault();

                _log.Info($"Found {lastLine} available free space bytes");
                return ParseBytesString(lastLine);
            }
            catch (Exception ex)
            {
                _log.Warn($"Failed to parse free space from system utility: {ex.Message}");
            }

            try
            {
                // Only UnauthorizedAccessException is caught here; any other error from DriveInfo
                // propagates to the caller.
                var availableFreeSpace = drive.AvailableFreeSpace;
                _log.Warn($"Using fallback free space information for the specified drive:",
                          $"{availableFreeSpace} bytes");
                return availableFreeSpace;
            }
            catch (UnauthorizedAccessException)
            {
                _log.Warn($"Unable to access drive {drive.Name}. Proceeding with the assumption",
                          "that enough free space is available.");
                return long.MaxValue;
            }
        }

        private static long ParseBytesString(string bytesString)
        {
            var matches = _bytesRegex.Matches(bytesString);
            // Exactly one match is required, so "3 Dir(s) 52428800 bytes free" yields 52428800,
            // while zero or several matches count as unparsable.
            if (matches.Count != 1)
            {
                throw new Exception($"Encountered dir parsing error");
            }

            // A digit run too large for a long fails TryParse and also throws.
            if (!long.TryParse(matches[0].Groups[1].Value, out var bytes))
            {
                throw new Exception("Encountered bytes string parsing error");
            }

            return bytes;
        }
    }
}
