/*
 * Creates and deletes directories idempotently and logs each step. The async variants run the same
 * work through Attempt.WithRetryAsync, so failures are retried with growing delays.
 */
using System.IO;
using System.Threading.Tasks;
using Google.Play.Games.Logging;

namespace Google.Play.Games.InstallerTools
{
    public static class DirectoryUtils
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Uses Attempt's default of three attempts, unlike the delete variant, whose count the
        /// caller can set.
        /// </summary>
        public static Task CreateDirectoryWithRetryAsync(string directory)
        {
            return Attempt.WithRetryAsync(() =>
            {
                CreateDirectory(directory);
                return Task.CompletedTask;
            });
        }

        public static void CreateDirectory(string directory)
        {
            // An existing directory is left untouched, and Directory.CreateDirectory also creates
            // any missing parent directories.
            if (!Directory.Exists(directory))
            {
                _log.Info($"Creating directory \"{directory}\"");
                Directory.CreateDirectory(directory);
                _log.Info($"Finished creating directory \"{directory}\"");
            }
            else
            {
                _log.Info($"\"{directory}\" already exists");
            }
        }

        public static Task DeleteDirectoryWithRetryAsync(string directory,
                                                         int maxRetries = 3)
        {
            return Attempt.WithRetryAsync(() =>
            {
                DeleteDirectory(directory);
                return Task.CompletedTask;
            }, maxRetries);
        }

        public static void DeleteDirectory(string directory)
        {
            // A missing directory is treated as already deleted rather than as an error, so a
            // retry after an earlier removal still succeeds.
            if (Directory.Exists(directory))
            {
                _log.Info($"Deleting directory \"{directory}\" from filesystem");
                // The recursive flag removes all files and subdirectories along with the directory
                // itself.
                Directory.Delete(directory, true);
                _log.Info($"Finished deleting directory \"{directory}\" from filesystem");
            }
            else
            {
                _log.Info($"\"{directory}\" does not exist on filesystem. No need to delete");
            }
        }
    }
}
