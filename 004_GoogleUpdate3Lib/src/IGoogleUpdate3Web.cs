namespace GoogleUpdate3Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier makes this an embedded type matched to the COM interface by this GUID.
    /// </summary>
    [ComImport, Guid("494B20CF-282E-4BDD-9F5D-B70CB09D351E"), TypeIdentifier]
    public interface IGoogleUpdate3Web
    {
        /// <summary>
        /// Returns the bundle as IDispatch, so callers reach its members only by late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object createAppBundleWeb();
    }
}
