namespace Google.Play.Games.CrashReport
{
    /// <summary>
    /// The crash reporting library as a service. The P/Invoke table itself is the static
    /// Google.Draroro.CrashReport.CrashpadInterop.
    /// </summary>
    public interface ICrashpadInterop
    {
        /// <summary>
        /// File name of the native library, which the caller loads from its own folder first.
        /// </summary>
        string CrashReportingDll { get; }
    }
}
