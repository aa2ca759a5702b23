/*
 * Reads files appended to the running executable after its PE image. The appended region starts
 * with the two-byte marker "B*", followed by entries that FileEntry.ParseNext reads as a size, a
 * zero-terminated name and the data, and it ends with a sentinel entry. ParseFileEntries walks
 * this list once and maps each expected name to its entry, whose Position is where its data
 * begins. ExtractAppendedFilesAsync later reopens the executable, seeks to each Position and
 * copies Size bytes into the destination folder, reporting progress weighted by file size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Google.Play.Games.Logging;

namespace Google.Play.Games.InstallerTools
{
    public static class FileEntryExtraction
    {
        private static readonly Logger _log = Logger.ForEnclosingType();
        private const int DefaultCopyBufferSize = 81920;

        /// <summary>
        ///     Seeks through the installer working around the header making sure no duplicate
        ///     files are present. Verifies that the expected files are only found once. May test
        ///     for a file that was not expected.
        /// </summary>
        /// <param name="expectedFiles">Input file names to test for</param>
        public static Dictionary<string, FileEntry> ParseFileEntries(params string[] expectedFiles)
        {
            var entryAssembly = Assembly.GetEntryAssembly();

            using (var entryAssemblyFileStream = File.Open(entryAssembly.Location, FileMode.Open,
                                                           FileAccess.Read, FileShare.Read))
            {
                // Skip PE file header in the front of the file. This should be relatively
                // quick since we can use the PE metadata to skip to the right offset
                entryAssemblyFileStream.Seek(entryAssembly.GetPeSize(), SeekOrigin.Begin);

                //  Read magic header
                var magicHeaderRead = new byte[2];
                // Fewer than two bytes left after the PE image means the marker cannot be present.
                if (entryAssemblyFileStream.Read(magicHeaderRead, 0, 2) < 2)
                {
                    throw new MalformedInstallerException($"Reached EOF before magic header could" +
                                                          $" be read");
                }

                if (Encoding.UTF8.GetString(magicHeaderRead) != "B*")
                {
                    throw new MalformedInstallerException(
                        $"Will not attempt to read file entries. Possible corruption or tampering" +
                        $" occurred");
                }
                _log.Info("Found magic header");

                var expectedFilesSet = expectedFiles.ToHashSet();
                var fileEntries = new Dictionary<string, FileEntry>();
                var success = true;
                // Only the sentinel ends the loop. A truncated or malformed entry makes ParseNext
                // throw out of this method.
                while (true)
                {
                    var fileEntry = FileEntry.ParseNext(entryAssemblyFileStream);

                    if (fileEntry.IsSentinel)
                    {
                        break;
                    }

                    // Duplicates and unexpected names are logged and skipped instead of thrown at
                    // once, so one pass reports every problem before the single exception below.
                    // The first copy of a duplicated name is the one kept.
                    if (fileEntries.ContainsKey(fileEntry.Name))
                    {
                        _log.Error($"Encountered duplicate \"{fileEntry.Name}\"");
                        success = false;
                        continue;
                    }

                    if (!expectedFilesSet.Contains(fileEntry.Name))
                    {
                        _log.Error($"Encountered unexpected \"{fileEntry.Name}\"");
                        success = false;
                        continue;
                    }

                    fileEntries[fileEntry.Name] = fileEntry;
                }

                // Ensure we found all expected files
                if (expectedFiles.Length != fileEntries.Count)
                {
                    // Only expected, distinct names were stored, so a count below
                    // expectedFiles.Length means some expected entry was never found.
                    _log.Error($"Could not locate required file entries");
                    success = false;
                }

                if (!success)
                {
                    // No message is attached to this exception; the specific causes are in the
                    // error log lines above.
                    throw new MalformedInstallerException();
                }

                return fileEntries;
            }
        }

        public static async Task ExtractAppendedFilesAsync(IEnumerable<FileEntry> fileEntries,
                                                           string destinationDir,
                                                           IProgress<ProgressReport> progress)
        {
            var entryAssembly = Assembly.GetEntryAssembly();

            using (var fs = File.Open(entryAssembly.Location, FileMode.Open,
                                      FileAccess.Read, FileShare.Read))
            {
                // ScaledProgress is given the sum of all entry sizes as its total and, for each
                // entry, that entry's size as its next step.
                var scaledProgress = new ScaledProgress(progress, fileEntries.Sum(fe => fe.Size));

                foreach (var fileEntry in fileEntries)
                {
                    scaledProgress.TrackNextStep(fileEntry.Size);

                    // Wrap the I/O with extraction in the retry mechanism as there is a chance a
                    // short read is encountered.
                    await Attempt.WithRetryAsync(async () =>
                    {
                        _log.Info($"Extracting {fileEntry.Name}");
                        // The seek sits inside the retried lambda, and CopyToAsync opens its
                        // output with FileMode.Create. Together these make each retry restart the
                        // entry from its first byte and overwrite any partial output.
                        fs.Seek(fileEntry.Position, SeekOrigin.Begin);

                        await fs.CopyToAsync(
                                    fileEntry.Size,
                                    Path.Combine(destinationDir, fileEntry.Name),
                                    scaledProgress);

                        _log.Info($"Extracting {fileEntry.Name} finished");
                    });
                }
            }
        }

        private static async Task CopyToAsync(this Stream stream,
                                              long bytesToCopy,
                                              string destinationPath,
                                              IProgress<ProgressReport> progress)
        {
            var progressReport = new ProgressReport
            {
                TaskName = Path.GetFileName(destinationPath) + " extraction"
            };
            using (var fs = new FileStream(destinationPath, FileMode.Create, FileAccess.Write))
            {
                var buffer = new byte[DefaultCopyBufferSize];
                long bytesCopied = 0;

                // A zero-byte entry skips the loop. It leaves an empty file and no progress
                // report, which also avoids dividing by zero below.
                while (bytesCopied < bytesToCopy)
                {
                    // Chunks are capped at the buffer size, so 200,000 bytes are copied as 81920,
                    // 81920 and 36160.
                    var chunkSize = (int)Math.Min(buffer.Length, bytesToCopy - bytesCopied);
                    var bytesRead = await stream.ReadAsync(buffer, 0, chunkSize).ConfigureAwait(false);
                    // Any short read throws, including one that ReadAsync may legally return
                    // mid-stream. The retry around the caller then restarts this file.
                    if (bytesRead < chunkSize)
                    {
                        throw new Exception($"Unable to read sufficient bytes (expected {chunkSize}," +
                                            $" but read {bytesRead})");
                    }

                    await fs.WriteAsync(buffer, 0, chunkSize).ConfigureAwait(false);

                    bytesCopied += chunkSize;

                    // Progress is the fraction of this file done, so after the second chunk it is
                    // 163840 / 200000 = 0.8192. The same report object is reused for every call.
                    progressReport.ProgressCompleted = bytesCopied / (double)bytesToCopy;
                    progress.Report(progressReport);
                }
            }
        }

        /// <summary>
        /// The result is the offset where the appended data begins, which ParseFileEntries seeks
        /// to.
        /// </summary>
        public static uint GetPeSize(this Assembly assembly)
        {
            return PeHeader.GetPeSize(assembly);
        }
    }
}
