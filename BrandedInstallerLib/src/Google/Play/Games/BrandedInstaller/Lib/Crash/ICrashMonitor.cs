using System;

namespace Google.Play.Games.BrandedInstaller.Lib.Crash
{
    /// <summary>
    /// Dispose after the last crash report; after that the library and handler are gone.
    /// </summary>
    public interface ICrashMonitor : IDisposable
    {
        // Prepare the crash monitoring with a folder where crashes will be saved.
        void Initialize(string workspaceFolder);
        void ReportCrash(Exception e);
        void SimulateCrash(string comments, Exception e);
    }
}
