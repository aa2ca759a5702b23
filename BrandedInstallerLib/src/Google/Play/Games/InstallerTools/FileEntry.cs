using System;
using System.IO;
using System.Text;
using Google.Play.Games.Logging;

namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// One record appended after the executable: an Int64 size, a NUL-terminated UTF-8 name, then
    /// size bytes of data. Position is the offset where the data starts.
    /// </summary>
    public struct FileEntry
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        private const int MaxNameLength = 256;

        public string Name { get; }
        public long Size { get; }
        public long Position { get; }

        /// <summary>
        /// An empty name with size zero marks the end of the entry list.
        /// </summary>
        public bool IsSentinel => string.IsNullOrEmpty(Name) && Size == 0;

        private FileEntry(string name, long size, long position)
        {
            Name = name;
            Size = size;
            Position = position;
        }

        /// <summary>
        ///     Parses the next file entry on a FileStream. Direction does not change position back
        ///     after it is done
        /// </summary>
        public static FileEntry ParseNext(FileStream fs)
        {
            _log.Info($"Parsing next file entry");

            long size;

            // The reader is left open with the true flag, so disposing it does not close the
            // shared stream.
            using (var sizeReader = new BinaryReader(fs, new ASCIIEncoding(), true))
            {
                size = sizeReader.ReadInt64();
            }

            if (size < 0)
            {
                throw new Exception("Negative file entry size detected");
            }

            var name = ParseName(fs);
            // An empty name is allowed only as the sentinel. A nameless entry with data is
            // rejected as damage.
            if (string.IsNullOrEmpty(name) && size != 0)
            {
                throw new Exception("Bad file entry format detected");
            }

            // Position is taken after the name is read, so it points at the first data byte.
            var fileEntry = new FileEntry(name, size, fs.Position);
            if (fileEntry.IsSentinel)
            {
                _log.Info($"Detected sentinel entry");
            }
            else
            {
                _log.Info($"Detected file entry for {name}");
            }

            // We move to the next file entry here to respect the caller parsing
            // expectations: Upon exit, the caller expects to be able to call ParseNext assuming
            // fs is at the end of an entry.
            if (size != 0)
            {
                fs.Seek(size, SeekOrigin.Current);
            }

            return fileEntry;
        }

        /// <summary>
        /// Reads bytes up to a NUL. End of stream throws. Reaching 257 bytes without a terminator
        /// throws PathTooLongException.
        /// </summary>
        private static string ParseName(Stream fs)
        {
            var foundNameTerminator = false;
            // Max path on Windows w/o use of the magic prefix is defined as MAX_PATH=260
            // See: https://learn.microsoft.com/en-us/windows/win32/fileio/naming-a-file
            using (var ms = new MemoryStream())
            {
                while (ms.Length <= MaxNameLength && !foundNameTerminator)
                {
                    var b = fs.ReadByte();
                    switch (b)
                    {
                        case 0:
                            foundNameTerminator = true;
                            break;
                        case -1:
                            throw new Exception(
                                "Reached end of stream before the whole file entry was read");
                        default:
                            ms.WriteByte((byte)b);
                            break;
                    }
                }

                // GetBuffer can be longer than the data, so only ms.Length bytes are decoded.
                var bytes = ms.GetBuffer();
                var name = Encoding.UTF8.GetString(bytes, 0, (int)ms.Length);
                if (!foundNameTerminator)
                {
                    throw new PathTooLongException($"Name \"{name}\" exceeds {MaxNameLength} " +
                                                   $"character limit");

                }

                return name;
            }
        }

        public override string ToString()
        {
            return $"{{\"Name\":\"{Name}\", " +
                   $"\"Size\":\"{Size}\", " +
                   $"\"Position\":\"{Position}\"}}";
        }
    }
}
