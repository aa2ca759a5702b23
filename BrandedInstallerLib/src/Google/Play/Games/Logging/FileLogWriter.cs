using System.IO;
using System.Text;

namespace Google.Play.Games.Logging
{
    /// <summary>
    /// Writes log lines to a new file. Each line is flushed at once, so the file is complete up to
    /// the last line even if the process dies; others may read the file while it is open (the
    /// feedback collectors do).
    /// </summary>
    public sealed class FileLogWriter : ILogWriter
    {
        private readonly object _lock = new object();
        private StreamWriter _writer;

        /// <summary>
        /// Throws if the file already exists or cannot be created.
        /// </summary>
        public FileLogWriter(string path)
        {
            var stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
            _writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
        }

        /// <summary>
        /// Lines written after Close are dropped.
        /// </summary>
        public void Write(string line)
        {
            lock (_lock)
            {
                _writer?.WriteLine(line);
            }
        }

        public void Close()
        {
            lock (_lock)
            {
                _writer?.Dispose();
                _writer = null;
            }
        }
    }
}
