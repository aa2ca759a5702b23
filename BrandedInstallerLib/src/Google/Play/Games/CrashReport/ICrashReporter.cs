using System;
using System.Collections.Generic;

namespace Google.Play.Games.CrashReport
{
    /// <summary>
    /// Registers the crash handler and records crashes; see
    /// Google.Draroro.CrashReport.CrashReporter for the rules of each call.
    /// </summary>
    public interface ICrashReporter
    {
        string CrashReportingDll { get; }

        /// <summary>
        /// Returns the crash handler's pipe name. Throws InvalidOperationException when the handler
        /// cannot be registered.
        /// </summary>
        string Register(string path,
                        string productName,
                        string version,
                        Dictionary<string, string> annotations,
                        List<string> attachments,
                        string productSubType,
                        string logFileName);

        void RecordCrash(Exception e);

        void RecordSimulatedCrash(string comments, Exception e);
    }
}
