using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Google.Play.Games.Feedback.LogFilesFinders
{
    /// <summary>
    /// The emulator's logs, which are kept as backups in a subfolder (with its own subfolders) of
    /// the backed-up log folder.
    /// </summary>
    public class EmulatorLogFilesFinder : ILogFilesFinder
    {
        private readonly string _emulatorLogDirectory;

        public EmulatorLogFilesFinder(string backedUpLogDirectory, string emulatorLogFolderName)
        {
            _emulatorLogDirectory = Path.Combine(backedUpLogDirectory, emulatorLogFolderName);
        }

        public IEnumerable<string> FindLogFiles() => Enumerable.Empty<string>();

        public IEnumerable<string> FindBackedUpLogFiles()
            => LogFiles.In(_emulatorLogDirectory, "*", SearchOption.AllDirectories);
    }
}
