using System;
using System.Linq;
using System.IO;

namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// Helpers for temporary folders and log file names.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// Returns a random folder so that we don't collide with other
        /// instances.
        /// </summary>
        public static string GetRandomTempFolder(string subpath = "")
        {
            // We don't worry about 'collisions' here - it's just been
            // sufficiently convenient to put each instance into separate
            // directories for safety.
            return Path.Combine(Path.GetTempPath(),
                subpath,
                Path.GetRandomFileName());
        }

        /// <summary>
        /// Generates a unique log file path by appending an incremental number
        /// or a timestamp to the base path if necessary.
        /// </summary>
        public static string FindAvailableLogFilePath(string baseLogPath)
        {
            // For a path with no extension this is empty, and the whole path is used as the base
            // name.
            string originalExtension = Path.GetExtension(baseLogPath);
            string originalLogName = baseLogPath.Substring(0,
                baseLogPath.Length - originalExtension.Length);

            // Uses local time to the second, so two calls in the same second produce the same
            // name.
            string timeStampedLogName = $"{originalLogName}-{DateTime.Now:yyyyMMddHHmmss}";

            string lastLog = timeStampedLogName + originalExtension;

            if (!File.Exists(lastLog))
            {
                return lastLog;
            }

            // If for some reason even the timestamp name is taken up, we start
            // increments from there.
            // We will limit up to 10k here and we are already the opening a
            // software, this should provide more than enough time to clear up logs.
            for (int i = 1; i <= 10000; ++i)
            {
                // Example: "setup.log" at 2024-01-02 03:04:05 taken gives
                // "setup-20240102030405-0001.log"; D4 pads to four digits, so 10000 prints as
                // five.
                lastLog = $"{timeStampedLogName}-{i:D4}{originalExtension}";
                if (!File.Exists(lastLog))
                {
                    return lastLog;
                }
            }

            // Null when the plain timestamp name and all 10000 numbered names exist; callers must
            // handle it.
            return null;
        }
    }
}
