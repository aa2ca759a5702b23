/*
 * Unpacks the file entries named in _expectedEntryNames into a destination folder, reporting
 * success as a boolean rather than throwing.
 */
using System;
using System.Threading.Tasks;
using Google.Play.Games.InstallerTools;
using Logger = Google.Play.Games.Logging.Logger;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public class FileEntryExtractor
    {
        static readonly string[] _expectedEntryNames =
        {
            FileNames.GoogleUpdateSetupExeName,
            FileNames.CrashReportingDllName,
            FileNames.CrashpadHandlerExeName,
            FileNames.RecorderDelegateLibDllName,
            FileNames.PhenotypeDelegateLibDllName
        };

        private static readonly Logger _log = Logger.ForEnclosingType();

        public async Task<bool> TryExtractAsync(string destFolder)
        {
            try
            {
                _log.Info("Parsing file entries");
                // Task.Run moves the parse onto the thread pool. The result is keyed, and only its
                // values are passed on for extraction.
                var fileEntries = await Task.Run(() => FileEntryExtraction.ParseFileEntries(_expectedEntryNames));

                _log.Info("Extracting file entries");
                await FileEntryExtraction.ExtractAppendedFilesAsync(fileEntries.Values, destFolder, null);
            }
            catch (Exception e)
            {
                // A failure in either parsing or extraction is logged and turned into false.
                _log.Error($"Failed to unpack file entries. Encountered {e}");
                return false;
            }

            return true;
        }
    }
}
