/*
 * Adapts the process-wide static crash reporter to the ICrashReporter service so that it can be
 * injected; the interop it receives is used only for the library file name, and no other state is
 * kept here.
 */
using System;
using System.Collections.Generic;

namespace Google.Play.Games.CrashReport
{
    /// <summary>
    /// Instance form of the static Google.Draroro.CrashReport.CrashReporter, which keeps the
    /// process-wide registration and cached annotations; every call goes to it.
    /// </summary>
    public class CrashReporter : ICrashReporter
    {
        private readonly ICrashpadInterop _crashpadInterop;

        public CrashReporter(ICrashpadInterop crashpadInterop)
        {
            _crashpadInterop = crashpadInterop;
        }

        /// <summary>
        /// Read through the interop on every access rather than stored.
        /// </summary>
        public string CrashReportingDll => _crashpadInterop.CrashReportingDll;

        public string Register(string path,
                               string productName,
                               string version,
                               Dictionary<string, string> annotations,
                               List<string> attachments,
                               string productSubType,
                               string logFileName)
        {
            // Only the folder of path is passed on, so C:\App\installer.exe registers with C:\App;
            // the other arguments go through unchanged.
            return Google.Draroro.CrashReport.CrashReporter.Register(
                System.IO.Path.GetDirectoryName(path), productName, version, annotations, attachments, productSubType, logFileName);
        }

        public void RecordCrash(Exception e)
        {
            Google.Draroro.CrashReport.CrashReporter.RecordCrash(e);
        }

        public void RecordSimulatedCrash(string comments, Exception e)
        {
            Google.Draroro.CrashReport.CrashReporter.RecordSimulatedCrash(comments, e);
        }
    }
}
