using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Google.Draroro.Utils.SystemNative;

namespace Google.Play.Games.InstallerPhenotype
{
    /// <inheritdoc cref="IInstallerPhenotypeInterop"/>
    public class InstallerPhenotypeInterop : IInstallerPhenotypeInterop
    {
        public const string PhenotypeDllName = "installer_phenotype_delegate_lib.dll";

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void NativeEventCallback(int eventCode, IntPtr details, int detailsSize);

        // Returns false on failure. On success flags points to flagsSize bytes that the caller
        // frees with FreeCoTaskMem.
        [DllImport(PhenotypeDllName, EntryPoint = "get_experiment_flags", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetExperimentFlags([MarshalAs(UnmanagedType.LPStr)] string libraryDirectory,
                                                      [MarshalAs(UnmanagedType.LPStr)] string storageFile,
                                                      [In] byte[] serializedClientInfo, int clientInfoSize,
                                                      NativeEventCallback eventCallback, int timeoutMs,
                                                      out IntPtr flags, out int flagsSize);

        public byte[] GetExperimentFlags(string libraryDirectory, string storageFile, byte[] serializedClientInfo,
                                         EventCallback eventCallback, int timeoutMs)
        {
            // Loaded by full path first, so the P/Invoke by bare name binds to this copy.
            string dllPath = Path.Combine(libraryDirectory, PhenotypeDllName);
            IntPtr hModule = File.Exists(dllPath) ? Kernel32NativeMethods.LoadLibrary(dllPath) : IntPtr.Zero;
            if (hModule == IntPtr.Zero)
            {
                throw new DllNotFoundException($"Cannot load {dllPath}");
            }

            try
            {
                return CallGetExperimentFlags(libraryDirectory, storageFile, serializedClientInfo, eventCallback, timeoutMs);
            }
            finally
            {
                Kernel32NativeMethods.FreeLibrary(hModule);
            }
        }

        /// <summary>
        /// Mono binds a P/Invoke when it compiles the calling method, so the call sits apart from
        /// the LoadLibrary above and binds after it has run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] CallGetExperimentFlags(string libraryDirectory, string storageFile, byte[] serializedClientInfo,
                                                     EventCallback eventCallback, int timeoutMs)
        {
            NativeEventCallback nativeCallback = (eventCode, details, detailsSize) =>
                eventCallback?.Invoke(eventCode, CopyBytes(details, detailsSize));
            bool succeeded = GetExperimentFlags(libraryDirectory, storageFile,
                                                serializedClientInfo, serializedClientInfo.Length,
                                                nativeCallback, timeoutMs, out IntPtr flags, out int flagsSize);
            // The native side may call back until it returns.
            GC.KeepAlive(nativeCallback);
            if (!succeeded)
            {
                throw new InvalidOperationException($"{PhenotypeDllName} failed to get the experiment flags.");
            }

            try
            {
                return CopyBytes(flags, flagsSize) ?? new byte[0];
            }
            finally
            {
                Marshal.FreeCoTaskMem(flags);
            }
        }

        /// <summary>
        /// Null for no bytes.
        /// </summary>
        private static byte[] CopyBytes(IntPtr data, int size)
        {
            if (data == IntPtr.Zero || size <= 0)
            {
                return null;
            }

            var bytes = new byte[size];
            Marshal.Copy(data, bytes, 0, size);
            return bytes;
        }
    }
}
