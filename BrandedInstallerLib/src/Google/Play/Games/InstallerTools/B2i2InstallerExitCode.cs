/*
 * Gives names to the integer exit codes read back from the B2I2 installer, so callers can compare
 * or switch on members instead of raw numbers. Every member carries the Google.Protobuf
 * OriginalName attribute. Protobuf reflection and its JSON formatter and parser use that attribute
 * to match each C# member to its proto enum value name. Both the number and the string therefore
 * matter to anything that exchanges these values.
 */
namespace Google.Play.Games.InstallerTools
{
    using Google.Protobuf.Reflection;

    /// <summary>
    /// This enumeration documents exit codes consumed from B2I2 installer.
    /// </summary>
    public enum B2i2InstallerExitCode
    {
        /// <summary>
        /// Zero is the only success value and also the enum's default, so an uninitialized field or
        /// default(B2i2InstallerExitCode) reads as Success.
        /// </summary>
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_SUCCESS")]
        Success = 0,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_GENERIC_FAILURE")]
        GenericFailure = 1,
        /// <summary>
        /// Numbering skips 2, so casting a raw exit code of 2 gives an unnamed value; check it with
        /// Enum.IsDefined before relying on ToString or a switch.
        /// </summary>
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_NO_UPDATE")]
        NoUpdate = 3,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_OMAHA_ERROR")]
        OmahaError = 4,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_ERROR")]
        InstallerError = 5,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_EXTERNAL_UPDATER_ERROR")]
        ExternalUpdaterError = 6,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALL_OMAHA_ERROR")]
        InstallOmahaError = 7,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_LAUNCH_ERROR")]
        LaunchError = 8,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_CANCELED")]
        Canceled = 9,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_RELAUNCH_ERROR")]
        RelaunchError = 10,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_LOGGING_ERROR")]
        LoggingError = 11,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_TEMPORARY_WORKSPACE_ERROR")]
        TemporaryWorkspaceError = 12,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_FILE_EXTRACTION_ERROR")]
        FileExtractionError = 13,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_OMAHA_APP_ID_MISMATCH_ERROR")]
        OmahaAppIdMismatchError = 14,
        /// <summary>
        /// Elevation failure has two codes, 15 for the admin case and 16 for the non-admin case, so
        /// a caller can tell which one was hit.
        /// </summary>
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_UAC_ADMIN_FAILED")]
        InstallerUacAdminFailed = 15,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_UAC_NON_ADMIN_FAILED")]
        InstallerUacNonAdminFailed = 16,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_WAIT_ON_PROCESS_FAILED")]
        WaitOnProcessFailed = 17,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_CONNECTION_TIMEOUT")]
        ConnectionTimeout = 18,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_DISCONNECTED")]
        Disconnected = 19,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_COM_EXCEPTION")]
        ComException = 20,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_CONFIG_UPDATE_FAILED")]
        ConfigUpdateFailed = 21,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_OUT_OF_DATE")]
        InstallerOutOfDate = 22,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_REGISTRY_WRITE_FAILED")]
        RegistryWriteFailed = 23,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_UNSUPPORTED_OLD_WINDOWS_VERSION")]
        UnsupportedOldWindowsVersion = 24,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_UNSUPPORTED_EARLY_WINDOWS10_VERSION")]
        UnsupportedEarlyWindows10Version = 25,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_SET_CUSTOM_INSTALL_LOCATION_PERMISSIONS_FAILED")]
        SetCustomInstallLocationPermissionsFailed = 26,
        /// <summary>
        /// Values jump from 26 to 30 and leave 27 through 29 unnamed, so the same defined-value
        /// check applies to raw codes in that gap.
        /// </summary>
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_INSUFFICIENT_DISK_SPACE")]
        InsufficientDiskSpace = 30,
        [OriginalName("B2I2_INSTALLER_EXIT_CODE_REBOOT_REQUIRED_FOR_FOLDER")]
        RebootRequiredForFolder = 31,
    }
}
