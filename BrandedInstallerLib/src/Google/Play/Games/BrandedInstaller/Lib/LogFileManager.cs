/*
 * Prepares file logging for the installer. SetUpAsync makes sure the log directory exists, prunes
 * older logs, and picks a free file name that carries the executing assembly's version. It then
 * registers a FileLogWriter with the global Logger. Each stage that fails maps to its own Result
 * value instead of throwing, and anything unexpected becomes UnknownError. The writer is kept in a
 * field so BestEffortTearDownLogger can later detach and close it; teardown before setup, or a
 * second teardown, does nothing because it checks and clears that field.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Google.Play.Games.Logging;
using Google.Play.Games.InstallerTools;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public class LogFileManager
    {
        private const string LogFilePrefix = "bi";

        private readonly IInstallerEnvironment _environment;

        private FileLogWriter _writer;

        public string LogPath { get; private set; }

        public LogFileManager(IInstallerEnvironment environment)
        {
            _environment = environment;
        }

        public async Task<Result> SetUpAsync()
        {
            try
            {
                // ReSharper disable ConvertClosureToMethodGroup

                try
                {
                    await DirectoryUtils.CreateDirectoryWithRetryAsync(_environment.LogDirectory);
                }
                catch
                {
                    return Result.CreateProgramDataFolderFailed;
                }

                try
                {
                    // Files are ordered newest first by creation time and the first three are
                    // skipped, so with five matching logs only the two oldest are deleted. This
                    // runs before the new file exists, so up to four logs remain after setup.
                    foreach (var log in await Task.Run(() => Directory
                        .GetFiles(_environment.LogDirectory, $"{LogFilePrefix}*.log")
                        .Select(fileName => new FileInfo(fileName))
                        .OrderByDescending(file => file.CreationTime)
                        .Skip(3)))
                    {
                        // Keep the 3 newest logs and delete all older ones
                        await Attempt.BestEffortAsync(() => log.Delete());
                    }
                }
                catch
                {
                    // No action here as a later logger initialization error preempts this error.
                }

                // The base name is the prefix, a hyphen and the assembly version, for example
                // bi-1.2.3.4.log.
                var uniqueLogBasePath =
                    Path.Combine(_environment.LogDirectory,
                        $"{LogFilePrefix}-{Assembly.GetExecutingAssembly().GetName().Version}.log");

                // A null or empty path from PathUtils means no free name was found, and setup
                // stops before any writer exists.
                LogPath = PathUtils.FindAvailableLogFilePath(uniqueLogBasePath);
                if (string.IsNullOrEmpty(LogPath))
                {
                    return Result.NoUniqueLogNameFound;
                }

                try
                {
                    _writer = new FileLogWriter(LogPath);
                }
                catch
                {
                    return Result.AddFileLogWriterFailed;
                }

                // Registration happens only after the writer was created, so a failed constructor
                // leaves the global Logger untouched.
                Logger.AddWriter(_writer);
                Logger.AddStandardGlobalFormatHandlers();

                return Result.Success;
            }
            catch
            {
                return Result.UnknownError;
            }
        }

        // Just in case things get really messed up.
        public void BestEffortTearDownLogger()
        {
            try
            {
                if (_writer != null)
                {
                    // The writer is unregistered before it is closed, so the Logger stops routing
                    // messages to it first; clearing the field makes repeated calls no-ops.
                    Logger.RemoveWriter(_writer);

                    _writer.Close();
                    _writer = null;
                }
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// Success is 0 and the failure values follow implicitly as 1 to 4 in declaration order.
        /// </summary>
        public enum Result
        {
            Success = 0,
            CreateProgramDataFolderFailed,
            NoUniqueLogNameFound,
            AddFileLogWriterFailed,
            UnknownError
        }
    }
}
