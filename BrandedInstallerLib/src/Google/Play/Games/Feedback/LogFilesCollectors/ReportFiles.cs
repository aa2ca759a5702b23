using System.IO;
using System.Text;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    internal static class ReportFiles
    {
        /// <summary>
        /// Copies the text file <paramref name="sourcePath"/> into the report folder with personal
        /// data removed. The file may still be open for writing by its program.
        /// </summary>
        /// <returns>The size of the copy in bytes.</returns>
        internal static long CopyRedacted(string sourcePath, string reportDirectory, PiiRedactor piiRedactor)
        {
            string text;
            using (var stream = new FileStream(
                sourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }
            return WriteText(reportDirectory, Path.GetFileName(sourcePath), piiRedactor.Redact(text));
        }

        /// <summary>
        /// Writes <paramref name="text"/> into the report folder under <paramref name="fileName"/>,
        /// or under a numbered form of it when another collected file already has that name.
        /// </summary>
        /// <returns>The size of the file in bytes.</returns>
        internal static long WriteText(string reportDirectory, string fileName, string text)
        {
            string path = Path.Combine(reportDirectory, fileName);
            for (int i = 2; File.Exists(path); i++)
            {
                path = Path.Combine(reportDirectory,
                    $"{Path.GetFileNameWithoutExtension(fileName)} ({i}){Path.GetExtension(fileName)}");
            }
            byte[] bytes = new UTF8Encoding(false).GetBytes(text);
            File.WriteAllBytes(path, bytes);
            return bytes.Length;
        }
    }
}
