using System.Reflection;

namespace Google.Draroro.Utils
{
    public static class Versions
    {
        /// <summary>
        /// The assembly version of the running program (the entry assembly; this library's when
        /// there is none, as in a test host), e.g. "24.3.105.0".
        /// </summary>
        public static string CurrentVersion { get; } =
            (Assembly.GetEntryAssembly() ?? typeof(Versions).Assembly).GetName().Version.ToString();
    }
}
