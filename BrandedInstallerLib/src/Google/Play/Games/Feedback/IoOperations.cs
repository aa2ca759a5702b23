using System;
using System.Collections.Generic;
using System.IO;

namespace Google.Play.Games.Feedback
{
    /// <summary>
    /// The file-system work of FeedbackViewModel: the folder a report is collected into, and
    /// reading the collected files back.
    /// </summary>
    public class IoOperations
    {
        /// <summary>
        /// A new, empty folder under the temp folder.
        /// </summary>
        public string CreateTemporaryDirectory()
        {
            string path = Path.Combine(Path.GetTempPath(), "feedback-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The files directly in <paramref name="directory"/>, in name order.
        /// </summary>
        public IEnumerable<string> GetFiles(string directory)
        {
            string[] files = Directory.GetFiles(directory);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            return files;
        }

        public byte[] ReadAllBytes(string path) => File.ReadAllBytes(path);

        /// <summary>
        /// Deletes the folder and everything in it; a folder that is already gone is not an error.
        /// </summary>
        public void DeleteDirectory(string directory)
        {
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, recursive: true);
            }
        }
    }
}
