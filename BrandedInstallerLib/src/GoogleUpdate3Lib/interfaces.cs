/*
 * Declares the COM interfaces of the Google Update web API that this library calls, each bound by
 * its interface GUID, with members identified by dispatch IDs. OmahaContainer calls
 * createAppBundleWeb on IGoogleUpdate3Web, adds an app to the IAppBundleWeb and reads it back by
 * index as IAppWeb. From there it reads ICurrentState or looks up an IAppCommandWeb by name.
 * Getters that return objects hand back IDispatch pointers typed as object, which the caller
 * converts to these interfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoogleUpdate3Lib
{
    /// <summary>
    /// ComImport with Guid makes the runtime treat this as a COM interface, and TypeIdentifier
    /// marks it for type equivalence with other declarations carrying the same GUID.
    /// </summary>
    [ComImport]
    [Guid("DD42475D-6D46-496A-924E-BD5630B4CBBA")]
    [TypeIdentifier]
    public interface IAppBundleWeb
    {
        /// <summary>
        /// All four strings are marshaled as BSTRs; OmahaContainer passes the app id, the brand,
        /// "en" and the ap string.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void createApp([In] [MarshalAs(UnmanagedType.BStr)] string app_guid,
            [In] [MarshalAs(UnmanagedType.BStr)] string brand_code,
            [In] [MarshalAs(UnmanagedType.BStr)] string language,
            [In] [MarshalAs(UnmanagedType.BStr)] string ap);

        /// <summary>
        /// Adds an already installed app to the bundle by id; both the update runner and the
        /// command runner use it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void createInstalledApp([In] [MarshalAs(UnmanagedType.BStr)] string app_id);

        /// <summary>
        /// IndexerName gives the indexer the COM property name appWeb; OmahaContainer reads index 0
        /// to get the app it just added.
        /// </summary>
        [IndexerName("appWeb")]
        [DispId(0)]
        object this[[In] int index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// OmahaContainer calls initialize once, before adding an app.
        /// </summary>
        [DispId(1610743816)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void initialize();

        /// <summary>
        /// checkForUpdate, download and install are each issued at most once per container, from
        /// the proceed actions chosen for Init, UpdateAvailable and ReadyToInstall.
        /// </summary>
        [DispId(1610743817)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void checkForUpdate();

        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void download();

        [DispId(1610743819)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void install();

        /// <summary>
        /// Bound as the cancel action for states from Init through Downloading.
        /// </summary>
        [DispId(1610743822)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void cancel();
    }

    /// <summary>
    /// On each poll, status is mapped to OmahaAppCommandStatus and exitCode is copied into
    /// OmahaAppCommandState.
    /// </summary>
    [ComImport]
    [Guid("8476CE12-AE1F-4198-805C-BA0F9B783F57")]
    [TypeIdentifier]
    public interface IAppCommandWeb
    {
        [DispId(1610743808)]
        uint status
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743809)]
        uint exitCode
        {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Takes up to nine optional arguments marshaled as VARIANTs; OmahaContainer supplies three
        /// and passes Type.Missing for the rest.
        /// </summary>
        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void execute(
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg1,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg2,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg3,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg4,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg5,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg6,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg7,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg8,
            [Optional] [In] [MarshalAs(UnmanagedType.Struct)]
            object arg9);
    }

    [ComImport]
    [Guid("18D0F672-18B4-48E6-AD36-6E6BF01DBBC4")]
    [TypeIdentifier]
    public interface IAppWeb
    {
        /// <summary>
        /// Looks up an app command by id and returns it as IDispatch; a null result makes
        /// OmahaContainer throw InvalidOperationException.
        /// </summary>
        [IndexerName("command")]
        [DispId(1610743811)]
        object this[[In] [MarshalAs(UnmanagedType.BStr)] string command_id]
        {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returned as IDispatch; ReadUpdateState converts it to ICurrentState and releases it
        /// after copying its properties.
        /// </summary>
        [DispId(1610743813)]
        object currentState
        {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    /// <summary>
    /// Read only by ReadUpdateState, which maps stateValue to OmahaUpdateStatus and copies the
    /// other properties into OmahaUpdateState.
    /// </summary>
    [ComImport]
    [Guid("247954F9-9EDC-4E68-8CC3-150C2B89EADF")]
    [TypeIdentifier]
    public interface ICurrentState
    {
        [DispId(1610743808)]
        int stateValue
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743809)]
        string availableVersion
        {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Byte counts are unsigned 32-bit values and are copied into OmahaUpdateState unchanged.
        /// </summary>
        [DispId(1610743810)]
        uint bytesDownloaded
        {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743811)]
        uint totalBytesToDownload
        {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743812)]
        int downloadTimeRemainingMs
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743814)]
        int installProgress
        {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read only when stateValue maps to Error.
        /// </summary>
        [DispId(1610743816)]
        bool isCanceled
        {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// errorCode and extraCode1 are combined by GetInformativeErrorCode into one ErrorCode.
        /// </summary>
        [DispId(1610743817)]
        int errorCode
        {
            [DispId(1610743817)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743818)]
        int extraCode1
        {
            [DispId(1610743818)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743819)]
        string completionMessage
        {
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743820)]
        int installerResultCode
        {
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// Root object activated by OmahaContainer; createAppBundleWeb returns an IDispatch that is
    /// converted to IAppBundleWeb.
    /// </summary>
    [ComImport]
    [Guid("494B20CF-282E-4BDD-9F5D-B70CB09D351E")]
    [TypeIdentifier]
    public interface IGoogleUpdate3Web
    {
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object createAppBundleWeb();
    }
}
