/*
 * Sets up a native crash handler for the process and feeds it data for its reports. Register must
 * run first. It points the DLL search path at the handler's folder, registers the handler, caches
 * the client ID and annotations, registers the same DLL for Windows Error Reporting and returns
 * the handler's pipe name. After that, RecordCrash and RecordSimulatedCrash write a comment, a
 * signature and a stack trace into the handler's annotations. Only the simulated path sends a
 * report and then blanks those fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Google.Draroro.Utils;
using Google.Draroro.Utils.Timing;
using Google.Play.Games.Logging;
using Google.Play.Games.Util;
using Microsoft.Win32;

namespace Google.Draroro.CrashReport
{
    public static class CrashReporter
    {
        /// <summary>
        /// This is the signature length in Base64 characters. ComputeBase64Hash turns it into a
        /// byte count: 180 / 4 * 3 = 135.
        /// </summary>
        public const int MaxBase64EncoderLength = 180;
        
        private static readonly Logger _log = Logger.ForEnclosingType();
        
        /// <summary>
        /// Register writes both cached fields and ClientId and Annotations read them. Volatile
        /// makes the new references visible to other threads without locking. Before Register runs,
        /// they hold an empty dictionary and an empty string.
        /// </summary>
        private static volatile IDictionary<string, string> _annotations = new Dictionary<string, string>();
        private static volatile string _clientId = "";

        public static string Register(string path,
                                      string productName,
                                      string draroroVersion,
                                      Dictionary<string, string> annotations,
                                      List<string> attachments,
                                      string productSubType,
                                      string logFileName)
        {
           
            // This must come before the first call into CrashReportingDll, because that library is
            // loaded on its first P/Invoke and must be found in path.
            CrashpadInterop.SetDllDirectory(path);

            // A failed registration throws, so nothing below it runs; the failures handled later
            // in this method are only logged.
            if (!CrashpadInterop.RegisterCrashHandler(productName,
                                                      draroroVersion,
                                                      annotations,
                                                      attachments))
            {
                throw new InvalidOperationException("Failed registering crash handler.");
            }

            _log.Info($"Registered crash handler ver={draroroVersion} ");

            _log.Info($"Global annotations:");
            foreach (var a in annotations)
            {
                _log.Info($"{a.Key}: {a.Value}");
            }
            
            // The redirect is skipped when no log file name is given; that case and a native
            // failure both only log an error.
            if (string.IsNullOrWhiteSpace(logFileName) ||
                !CrashpadInterop.RedirectStderr(productName, logFileName))
            {
                _log.Error($"Error redirecting crash reporter stderr to {logFileName}");
            }

            CrashpadInterop.UpdateAnnotation("ptype", productSubType);
            CrashpadInterop.UpdateAnnotation("client_version", draroroVersion);

            // In case of crash we need a cached copy of this and annotations since we won't be able to 
            // get into the address space of another process, we need to store it locally.
            _clientId = CrashpadInterop.GetClientId();
            _annotations = CrashpadInterop.GetAnnotations();
            
            // Failures in WER registration are only logged, so Register still goes on to return
            // the pipe name.
            RegisterWerModule(Path.Combine(path, CrashpadInterop.CrashReportingDll));
            return GetCrashIpcPipename();
        }

        /// <summary>
        /// This writes the exception into the annotations but sends nothing. The data stays there
        /// until it is overwritten or RecordSimulatedCrash clears it.
        /// </summary>
        public static void RecordCrash(Exception e)
        {
            UpdateCrashData(null, e);
        }

        /// <summary>
        /// The fields are cleared after sending so that a later real crash does not carry this
        /// comment or trace.
        /// </summary>
        public static void RecordSimulatedCrash(string comments, Exception e)
        {
            UpdateCrashData(comments, e);
            CrashpadInterop.SendSimulatedCrashReport();
            ClearCrashData();
        }

        private static void UpdateCrashData(string comments, Exception e)
        {
            // The comment falls back from comments to e.Message to a fixed text; for example, a
            // null comments value with message "x" gives "x". e must be non-null, because its text
            // is always read for the signature and stack trace.
            var finalComment = !string.IsNullOrEmpty(comments) ? comments :
                (!string.IsNullOrEmpty(e.Message) ? e.Message : "Error message not available.");
            CrashpadInterop.UpdateAnnotation("comments", finalComment);
            var stackTrace = e.ToString();
            CrashpadInterop.UpdateAnnotation("signature", ComputeBase64Hash(stackTrace));
            CrashpadInterop.UpdateStackTraces(stackTrace);
        }

        private static void ClearCrashData()
        {
            CrashpadInterop.UpdateAnnotation("comments", "");
            CrashpadInterop.UpdateAnnotation("signature", "");
            CrashpadInterop.UpdateStackTraces("");
        }

        public static string ClientId => _clientId;
        public static IDictionary<string, string> Annotations => _annotations;

        public static string CrashReportingDll => CrashpadInterop.CrashReportingDll;
        
        /// <summary>
        /// This encodes at most the first 135 UTF-8 bytes as Base64, with no hashing. A 2,000-byte
        /// trace gives exactly 180 characters, and a 10-byte one gives 16.
        /// </summary>
        private static string ComputeBase64Hash(string inputString)
        {
            var bytes = Encoding.UTF8.GetBytes(inputString);
            // base64 of 135 bytes is exactly 180, which is what the hash field capacity is in Crashpad.
            return Convert.ToBase64String(bytes, 0, Math.Min(bytes.Length, MaxBase64EncoderLength / 4 * 3));
        }

        /// <summary>
        /// The first exception is logged and the method recurses with retry false. A second failure
        /// returns an empty string.
        /// </summary>
        public static string GetCrashIpcPipename(bool retry = true)
        {
            try
            {
                return CrashpadInterop.GetCrashIpcPipename();
            }
            catch (Exception e)
            {
                _log.Error($"Failed getting crash handler pipename: {e}");
                return retry ? GetCrashIpcPipename(false) : "";
            }
        }

        // Add the crashhandler CrashpadInterop.CrashReportingDll as a exception handler for system-wide
        // exception handling.
        private static void RegisterWerModule(string dllPath)
        {
            _log.Info($"Setting {dllPath} in registry as a WER Exception Module");
            // This stores a DWORD value of 0, named by the full DLL path, under the current user's
            // key in the 64-bit registry view.
            if (!RegistryUtils.SetRegistryValue(@"Software\Microsoft\Windows\Windows Error Reporting\RuntimeExceptionHelperModules",
                                                dllPath, 0,
                                                RegistryValueKind.DWord,
                                                RegistryHive.CurrentUser,
                                                RegistryView.Registry64))
            {
                _log.Warn("Could not set registry value in WER Exception Module");
            }

            _log.Info($"Registering BSS for WER crash handling with: {dllPath}");
            if (!CrashpadInterop.RegisterWerModule(dllPath))
            {
                _log.Warn("Could not register BSS for WER crash handling");
            }
        }

        /// <summary>
        /// This returns null when the native call reports false or throws, so callers must check
        /// for null before reading the counts.
        /// </summary>
        public static DatabaseStats DumpStatus()
        {
            var retVal = new DatabaseStats();
            try
            {
                // The native call writes the three counts straight into the fields of retVal.
                if (CrashpadInterop.DumpStatus(out retVal.NumPending, out retVal.NumUploaded, out retVal.NumSkipped))
                {
                    return retVal;
                }
                _log.Error($"Error calling dump status");
            }
            catch (Exception e)
            {
                _log.Error($"Error calling dump status: {e}");
            }
            return null;
        }
    }

    public class DatabaseStats
    {
        public int NumPending;
        public int NumUploaded;
        public int NumSkipped;
    }
}
