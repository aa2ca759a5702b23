using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Google.Play.Games.Feedback.LogFilesFinders
{
    internal static class LogFiles
    {
        /// <summary>
        /// Files in <paramref name="directory"/> matching <paramref name="searchPattern"/>, or none
        /// when the folder does not exist.
        /// </summary>
        internal static IEnumerable<string> In(
            string directory, string searchPattern, SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            return Directory.Exists(directory)
                ? Directory.GetFiles(directory, searchPattern, searchOption)
                : Enumerable.Empty<string>();
        }
    }
}
