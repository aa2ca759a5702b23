using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// Answers Windows version questions from RtlGetVersion instead of Environment.OSVersion, so
    /// the result is the real version rather than what an application compatibility shim reports.
    /// </summary>
    public static class WindowsVersionInfo
    {
        [DllImport("ntdll.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [SecurityCritical]

        internal static extern int RtlGetVersion(ref OSVERSIONINFOEX versionInfo);

        /// <summary>
        /// True when the platform is not Win32NT, when RtlGetVersion fails, or when the major
        /// version is below 10; any doubt counts as "earlier".
        /// </summary>
        public static bool IsEarlierThanWindows10()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Non-windows NT is *probably* not 10+.
                return true;
            }

            // Get actual OS Version, note that Windows 8 will self-virtualize to 6.2.
            // https://msdn.microsoft.com/en-us/library/windows/desktop/dn481241%28v=vs.85%29.aspx 
            OSVERSIONINFOEX osVersionInfo;
            // A failed native call is treated as an old system, so the caller rejects the machine
            // rather than letting it through.
            if (!TryGetOsVersionInfo(out osVersionInfo))
            {
                // Native API call failed, wtf?
                return true;
            }

            // Only the major version matters here, so 10.0 of any build gives false; build limits
            // are checked separately.
            return osVersionInfo.MajorVersion < 10;
        }

        /// <summary>
        /// returns true only if the windows version is below build 10.0.18363.
        /// </summary>
        public static bool IsUnsupportedEarlyWindows10()
        {
            OSVERSIONINFOEX osVersionInfo;
            if (!TryGetOsVersionInfo(out osVersionInfo))
            {
                // Failure returns false here, the opposite of IsEarlierThanWindows10, so this
                // check alone never rejects a machine whose version could not be read.
                return false;
            }
            // Version compares major, then minor, then build: 10.0.18362 is unsupported,
            // 10.0.18363 is not, and 11.x or 10.1 never are.
            return new Version(osVersionInfo.MajorVersion, osVersionInfo.MinorVersion, osVersionInfo.BuildNumber) < new Version(10, 0, 18363);
        }

        public static bool IsSupportedWindows10()
        {
            // Both checks must pass; a failed RtlGetVersion fails the first one, so the result is
            // false.
            return !IsEarlierThanWindows10() && !IsUnsupportedEarlyWindows10();
        }

        private static bool TryGetOsVersionInfo(out OSVERSIONINFOEX osVersionInfo)
        {
            osVersionInfo = new OSVERSIONINFOEX();
            // RtlGetVersion reads this size to decide which structure layout it fills, so it must
            // be set before the call.
            osVersionInfo.OSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));

            var rtlretcode = RtlGetVersion(ref osVersionInfo);
            // RtlGetVersion returns an NTSTATUS and zero means success; any other value leaves the
            // structure unreliable.
            if (rtlretcode != 0)
            {
                return false;
            }

            return true;
        }

        // https://msdn.microsoft.com/en-us/library/windows/desktop/ms724834%28v=vs.85%29.aspx
        // Using struct OSVERSIONINFOEXW
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct OSVERSIONINFOEX
        {
            internal int OSVersionInfoSize;
            internal int MajorVersion;
            internal int MinorVersion;
            internal int BuildNumber;
            internal int PlatformId;

            /// <summary>
            /// The 128 wide characters match the fixed CSDVersion buffer of OSVERSIONINFOEXW; the
            /// struct's CharSet.Unicode layout keeps the marshalled size and field offsets right.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            internal string CSDVersion;

            internal ushort ServicePackMajor;
            internal ushort ServicePackMinor;
            internal Int16 SuiteMask;
            internal byte ProductType;
            internal byte Reserved;
        }
    }
}
