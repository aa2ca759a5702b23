using System;
using System.Runtime.InteropServices;

namespace Google.Draroro.Utils.SystemNative
{
    /// <summary>
    /// P/Invokes into kernel32.dll for loading native libraries by full path. The static methods
    /// serve callers that hold no instance; the container hands out an instance through
    /// IKernel32NativeMethods.
    /// </summary>
    public class Kernel32NativeMethods : IKernel32NativeMethods
    {
        private const string Kernel32Dll = "kernel32.dll";

        [DllImport(Kernel32Dll, CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "LoadLibraryW")]
        public static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport(Kernel32Dll, SetLastError = true, EntryPoint = "FreeLibrary")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FreeLibrary(IntPtr hModule);

        IntPtr IKernel32NativeMethods.LoadLibrary(string fileName) => LoadLibrary(fileName);

        bool IKernel32NativeMethods.FreeLibrary(IntPtr hModule) => FreeLibrary(hModule);
    }
}
