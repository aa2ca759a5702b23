using System;
using Google.Play.Games.Logging;
using Microsoft.Win32;

namespace Google.Draroro.Utils
{
    public static class RegistryUtils
    {
        private const string WindowsCurrentVersionKeyPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Writes one value under hive\subKeyPath in the given view, creating the key if needed.
        /// Returns false (and logs why) instead of throwing.
        /// </summary>
        public static bool SetRegistryValue(string subKeyPath, string valueName, object value,
            RegistryValueKind valueKind, RegistryHive hive, RegistryView view)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
                using (var key = baseKey.CreateSubKey(subKeyPath, true))
                {
                    key.SetValue(valueName, value, valueKind);
                }
                return true;
            }
            catch (Exception e)
            {
                _log.Warn($"Failed to set {hive}\\{subKeyPath}\\{valueName}: {e:full}");
                return false;
            }
        }

        /// <summary>
        /// The Windows version as the registry records it (major.minor.build.revision, e.g.
        /// 10.0.19045.3693). Environment.OSVersion is not used first because it reports 6.2 to
        /// programs without a compatibility manifest; it is the answer only where the registry
        /// lacks the numbers (before Windows 10, or off Windows).
        /// </summary>
        public static Version WindowsOsVersion
        {
            get
            {
                try
                {
                    using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    using (var key = baseKey.OpenSubKey(WindowsCurrentVersionKeyPath))
                    {
                        if (key?.GetValue("CurrentMajorVersionNumber") is int major
                            && key.GetValue("CurrentMinorVersionNumber") is int minor
                            && int.TryParse(key.GetValue("CurrentBuildNumber") as string, out var build))
                        {
                            var revision = key.GetValue("UBR") is int ubr ? ubr : 0;
                            return new Version(major, minor, build, revision);
                        }
                    }
                }
                catch (Exception e)
                {
                    _log.Warn($"Failed to read the Windows version from the registry: {e}");
                }
                return Environment.OSVersion.Version;
            }
        }
    }
}
