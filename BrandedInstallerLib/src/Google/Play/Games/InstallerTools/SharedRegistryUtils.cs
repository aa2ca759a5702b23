/*
 * Reads, writes and deletes a few named values under a registry key supplied by the caller. These
 * are a binary config blob, an integer install result and two install-location strings. The
 * readers catch every exception and return null, so a missing value, a value of another kind, a
 * null key and an unreadable key all give the same result. The writers and deleters let exceptions
 * reach the caller. None of these methods opens or disposes the caller's key.
 * HasPendingRebootOperation opens and disposes its own Session Manager subkey and reports whether
 * Windows has file renames queued that touch a given folder.
 */
namespace Google.Play.Games.InstallerTools
{
    using System;
    using System.Linq;
    using Microsoft.Win32;

    public static class SharedRegistryUtils
    {
        private const string InstallConfigsValueName = "InstallConfigs";

        /// <summary>
        /// Value name storing the installation result error code.
        /// </summary>
        private const string InstallErrorCodeValueName = "InstallErrorCode";

        private const string CustomInstallLocationProgramFilesFolderValueName =
            "CustomInstallLocationProgramFilesFolder";

        private const string CustomInstallLocationUserAppDataFolderValueName =
            "CustomInstallLocationUserAppDataFolder";

        public static byte[] ReadInstallConfigBytes(RegistryKey programRegistryKey)
        {
            try
            {
                // Only a binary value comes back as byte[]; a value stored as any other kind fails
                // the pattern and yields null.
                if (programRegistryKey.GetValue(InstallConfigsValueName) is byte[] installConfigProtoBytes)
                {
                    return installConfigProtoBytes;
                }
            }
            catch
            {
            }

            return null;
        }

        public static void WriteInstallConfigBytes(RegistryKey programRegistryKey, byte[] configBytes)
        {
            // Writing as Binary keeps the value readable by ReadInstallConfigBytes.
            programRegistryKey.SetValue(InstallConfigsValueName, configBytes, RegistryValueKind.Binary);
        }

        public static void DeleteInstallConfigBytes(RegistryKey programRegistryKey)
        {
            // Passing false makes deletion of an absent value a no-op rather than an exception.
            programRegistryKey.DeleteValue(InstallConfigsValueName, false);
        }

        // Reads the installation result from the registry if it exists.
        /// <returns>null if the result is missing or cannot be read; otherwise the result code</returns>
        public static int? ReadInstallResult(RegistryKey programRegistryKey)
        {
            try
            {
                // An int written by WriteInstallResult is stored as a DWORD and reads back as int;
                // a value of any other kind gives null.
                if (programRegistryKey.GetValue(InstallErrorCodeValueName) is int result)
                {
                    return result;
                }
            }
            catch
            {
            }

            return null;
        }

        public static void WriteInstallResult(RegistryKey programRegistryKey, int errorCode)
        {
            // No kind is given, so the registry infers a DWORD from the int argument.
            programRegistryKey.SetValue(InstallErrorCodeValueName, errorCode);
        }

        public static void DeleteInstallResult(RegistryKey programRegistryKey)
        {
            programRegistryKey.DeleteValue(InstallErrorCodeValueName, false);
        }

        public static string ReadCustomInstallLocationProgramFilesFolder(
            RegistryKey programRegistryKey)
        {
            try
            {
                // The as cast turns a non-string value into null instead of throwing.
                return programRegistryKey.GetValue(CustomInstallLocationProgramFilesFolderValueName) as string;
            }
            catch
            {
            }

            return null;
        }

        public static void WriteCustomInstallLocationProgramFilesFolder(
            RegistryKey programRegistryKey, string folder)
        {
            // Stored as a plain string so the matching reader's as-string cast succeeds.
            programRegistryKey.SetValue(CustomInstallLocationProgramFilesFolderValueName, folder,
                RegistryValueKind.String);
        }

        public static string ReadCustomInstallLocationUserAppDataFolder(
            RegistryKey programRegistryKey)
        {
            try
            {
                return programRegistryKey.GetValue(CustomInstallLocationUserAppDataFolderValueName) as string;
            }
            catch
            {
            }

            return null;
        }

        public static void WriteCustomInstallLocationUserAppDataFolder(
            RegistryKey programRegistryKey, string folder)
        {
            programRegistryKey.SetValue(CustomInstallLocationUserAppDataFolderValueName, folder,
                RegistryValueKind.String);
        }

        /// <summary>
        /// hklm is the machine hive key to search; the method neither opens nor disposes it.
        /// </summary>
        public static bool HasPendingRebootOperation(string folder, RegistryKey hklm)
        {
            try
            {
                using var sessionManager = hklm.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager");
                // The value is a multi-string, read as string[]; a missing subkey, a missing value
                // or any other kind all return false.
                if (sessionManager?.GetValue("PendingFileRenameOperations") is not string[] pendingOps)
                {
                    return false;
                }

                // Trim the trailing slash to match both "folder\path.exe" and "folder"
                string cleanFolder = folder.TrimEnd('\\', '/');
                // Example: folder "C:\Games\" gives cleanFolder "C:\Games" and slashedFolder
                // "C:\Games\". An entry "\??\C:\Games\bin\app.exe" matches by containment, and an
                // entry "\??\C:\Games" matches by its ending. Empty entries are skipped.
                string slashedFolder = cleanFolder + @"\";

                return pendingOps.Any(pendingPath => !string.IsNullOrWhiteSpace(pendingPath) &&
                                                     (pendingPath.IndexOf(slashedFolder,
                                                          StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                      pendingPath.EndsWith(cleanFolder,
                                                          StringComparison.OrdinalIgnoreCase)));
            }
            catch
            {
                // If we can't read the hive, assume no pending reboots
            }

            // Also reached after any exception in the lookup, so a failure to read reports no
            // pending operation.
            return false;
        }
    }
}
