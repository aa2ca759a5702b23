using System;

namespace Google.Draroro.Utils.SystemNative
{
    /// <summary>
    /// The kernel32 module calls as an injectable service; Kernel32NativeMethods implements it.
    /// </summary>
    public interface IKernel32NativeMethods
    {
        /// <summary>
        /// Returns IntPtr.Zero when the module cannot be loaded.
        /// </summary>
        IntPtr LoadLibrary(string fileName);

        /// <summary>
        /// Returns false once every load of the module has been released.
        /// </summary>
        bool FreeLibrary(IntPtr hModule);
    }
}
