/*
 * Exposes the static crash-reporting table's native library file name through the ICrashpadInterop
 * service.
 */
namespace Google.Play.Games.CrashReport
{
    /// <inheritdoc cref="ICrashpadInterop"/>
    public class CrashpadInterop : ICrashpadInterop
    {
        /// <summary>
        /// Read from the static table on each access rather than stored.
        /// </summary>
        public string CrashReportingDll => Google.Draroro.CrashReport.CrashpadInterop.CrashReportingDll;
    }
}
