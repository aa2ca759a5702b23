/*
 * Declares P/Invoke bindings to the native crash reporting library and wraps the calls that need
 * marshalling help. Registration takes managed collections and flattens them into parallel key and
 * value arrays with counts. The string getters pass a fixed-size byte buffer for the native side
 * to fill, then decode the bytes up to the first nul. GetAnnotations receives native arrays of
 * string pointers, copies every string out, and frees both the arrays and the strings with the COM
 * task allocator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Google.Draroro.CrashReport
{
    public static class CrashpadInterop
    {
        /// <summary>
        /// This points the DLL search path at the folder of CrashReportingDll before any import
        /// below is first called.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool SetDllDirectory(string lpPathName);
        
        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "update_annotation")]
        public static extern void UpdateAnnotation
            ([MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string value);

        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "update_stack_traces")]
        public static extern void UpdateStackTraces([MarshalAs(UnmanagedType.LPStr)] string value);

        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "redirect_stderr")]
        public static extern bool RedirectStderr([MarshalAs(UnmanagedType.LPStr)] string productName,
                                                 [MarshalAs(UnmanagedType.LPStr)] string filename);

        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "dump_status")]
        public static extern bool DumpStatus(out int numPending, out int numUploaded, out int numSkipped);

        /// <summary>
        /// Keys and values travel as parallel UTF-16 arrays, and their lengths are passed
        /// separately.
        /// </summary>
        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode, EntryPoint = "register_crash_handler")]
        public static extern bool RegisterCrashHandler(string productName,
                                                       string draroroVersion,                                                       
                                                       string[] processAnnotationsKeys,
                                                       string[] processAnnotationsValues,
                                                       uint processAnnotationsSize,
                                                       string[] processAttachments,
                                                       uint processAttachmentsSize);
        
        /// <summary>
        /// A dictionary's Keys and Values enumerate in matching order, so keys[i] pairs with
        /// values[i]. For example, {a:1, b:2} sends [a,b], [1,2] and a count of 2.
        /// </summary>
        public static bool RegisterCrashHandler(string productName,
                                                string draroroVersion,                                                
                                                IDictionary<string, string> processAnnotations,
                                                IList<string> processAttachments)
        {
            var annotationKeys = processAnnotations.Keys.ToArray();
            var annotationValues = processAnnotations.Values.ToArray();
            var attachments = processAttachments.ToArray();
            return RegisterCrashHandler(productName,
                                        draroroVersion,                                        
                                        annotationKeys,
                                        annotationValues,
                                        (uint)processAnnotations.Count,
                                        attachments,
                                        (uint)processAttachments.Count);
        }       
        
        /// <summary>
        /// These are buffer capacities without the nul byte that GetString adds; 260 is the Windows
        /// MAX_PATH.
        /// </summary>
        public const int MaxPathLength = 260;
        public const int ClientIdLength = 36;

        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "get_ipc_pipe_name")]
        private static extern void GetIpcPipeName(byte[] buf, uint bufsize);

        public static string GetCrashIpcPipename()
        {
            // The pipe name is decoded as UTF-8 from a 261-byte buffer.
            return GetString(GetIpcPipeName, MaxPathLength, Encoding.UTF8);
        }

        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "get_client_id")]
        private static extern void GetClientId(byte[] buf, uint bufsize);
        public static string GetClientId()
        {
            // The client ID is decoded as ASCII from a 37-byte buffer.
            return GetString(GetClientId, ClientIdLength, Encoding.ASCII);
        }

        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "get_annotations")]
        private static extern uint GetAnnotations(out IntPtr keysArray, out IntPtr valuesArray);
        public static IDictionary<string, string> GetAnnotations()
        {
            // The native call returns the pair count and hands over two arrays that this side then
            // owns and frees.
            var annotationsSize = (int) GetAnnotations(out var keysArrayPtr, out var valuesArrayPtr);
            var annotationKeys = UnmarshallStrings(keysArrayPtr, annotationsSize);
            var annotationValues = UnmarshallStrings(valuesArrayPtr, annotationsSize);

            // ToDictionary throws ArgumentException if a key repeats. A count of zero gives an
            // empty dictionary.
            return Enumerable.Range(0, annotationsSize).ToDictionary(i => annotationKeys[i], i => annotationValues[i]);
        }

        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "register_wer_module")]
        public static extern bool RegisterWerModule([MarshalAs(UnmanagedType.LPStr)] string dll_path);
        
        [DllImport(CrashReportingDll, CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "send_simulated_crash_report")]
        public static extern void SendSimulatedCrashReport();

        // Remove any trailing nul characters
        private static string GetString(Action<byte[], uint> getter, int maxStringLength, Encoding encoding)
        {
            var buf = new byte[maxStringLength + 1]; // 1 for trailing nul char
            getter(buf, (uint)buf.Length);
            // Only the bytes before the first nul are decoded; for example, 61 62 00 gives "ab".
            // The result is empty if the first byte is nul or if no nul is found.
            int idx = Array.IndexOf(buf, (byte)0);
            return idx > 0 ? encoding.GetString(buf, 0, idx) : "";
        }

        /// <summary>
        /// This takes ownership of a native array of count string pointers. It copies the pointers,
        /// frees the array, then copies and frees each string. Every pointer must therefore come
        /// from the COM task allocator and must not be used afterwards.
        /// </summary>
        private static List<string> UnmarshallStrings(IntPtr arrayPtr, int count)
        {
            // Copy the array of Ansi strings containing the annotations.
            var stringPointers = new IntPtr[count];
            Marshal.Copy(arrayPtr, stringPointers, 0, count);
            Marshal.FreeCoTaskMem(arrayPtr);

            return stringPointers.Select(sp =>
                {
                    // Copy each native Ansi strings to a C# string.
                    var retVal = Marshal.PtrToStringAnsi(sp);

                    // Free the allocated memory
                    Marshal.FreeCoTaskMem(sp);

                    return retVal;
                })
                .ToList();
        }

        /// <summary>
        /// This must be a constant because the DllImport attributes above use it. CrashReporter
        /// also joins it to the install path for WER registration.
        /// </summary>
        public const string CrashReportingDll = "CrashReporting.dll";
    }
}
