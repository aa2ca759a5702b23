/*
 * Names the integer exit codes read back from the CIP installer, and tags each one with the
 * Google.Protobuf OriginalName attribute so protobuf reflection and JSON conversion match it to
 * its proto value name. Apart from zero, the leading digits of a code place it in one of the phase
 * ranges named in the comments, and the last two digits number the errors inside that range. For
 * example, 10702 reads as range 107XX, installation, item 02. Numbers within a range are not all
 * consecutive, so a raw exit code cast to this type may have no name and should be checked with
 * Enum.IsDefined.
 */
namespace Google.Play.Games.InstallerTools
{
    using Google.Protobuf.Reflection;

    /// <summary>
    /// This enumeration documents exit codes consumed from CIP installer.
    /// </summary>
    public enum CipInstallerExitCode
    {
        /// <summary>
        /// Zero is the only no-error value and also the enum's default, so an unset value reads as
        /// NoError.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_NO_ERROR")]
        NoError = 0,

        /// <summary>
        /// By its number, 10101 falls in the 101XX prerequisite range, even though it sits above
        /// that range's comment.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_PREREQ_WINDOWS10")]
        PrereqWindows10 = 10101,

        // Prerequisite Errors (10100 Range 101XX).
        // Errors relating to detecting, downloading, and extracting prereqs for the installer.
        [OriginalName("CIP_INSTALLER_EXIT_CODE_APPLICATION_SIZE_READ_ERROR")]
        ApplicationSizeReadError = 10107,
        /// <summary>
        /// Prerequisite codes jump from 10101 to 10107 and then run consecutively through 10110.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_CHECK_CUSTOM_INSTALL_LOCATION_PERMISSIONS_FAILED")]
        CheckCustomInstallLocationPermissionsFailed = 10108,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALLER_METADATA_READ_ERROR")]
        InstallerMetadataReadError = 10109,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_VARIANT_READ_ERROR")]
        InstallVariantReadError = 10110,

        // Presetup Errors (10300 Range 103XX)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_UNINSTALLER_LAUNCHED_ADD_REMOVE_PROGRAMS")]
        UninstallerLaunchedAddRemovePrograms = 10301,

        // Pre-Installation Errors (10400 Range 104XX)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_APPLICATOR_COMMAND_FAILED")]
        RegisterApplicatorCommandFailed = 10402,

        // Non-Administrative Initialization Errors (10500 Range 105XX)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_NOT_ADMIN")]
        NotAdmin = 10501,
        /// <summary>
        /// Non-administrative initialization codes run without gaps from 10501 to 10508.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_STARTUP_ARGS_INVALID")]
        StartupArgsInvalid = 10502,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REBOOT_REQUIRED_FROM_PREVIOUS_UNINSTALLATION")]
        RebootRequiredFromPreviousUninstallation = 10503,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_PROGRAM_DATA_FOLDER_FAILED")]
        CreateProgramDataFolderFailed = 10504,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_NO_UNIQUE_LOG_NAME_FOUND")]
        NoUniqueLogNameFound = 10505,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_ADD_FILE_LOG_WRITER_FAILED")]
        AddFileLogWriterFailed = 10506,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_TEMP_INSTALL_FOLDER_FAILED")]
        CreateTempInstallFolderFailed = 10507,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_MALFORMED_VERSION")]
        MalformedVersion = 10508,

        // Installation Errors (10700 Range 107XX)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_MALFORMED_INSTALLER_FILE")]
        MalformedInstallerFile = 10701,
        /// <summary>
        /// The installation range holds 10701 through 10704 with no gaps.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_UNPACK_APPENDED_FILES_FAILED")]
        UnpackAppendedFilesFailed = 10702,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_DECOMPRESS_FILES_FAILED")]
        DecompressFilesFailed = 10703,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_SYMBOLIC_LINK_FAILED")]
        CreateSymbolicLinkFailed = 10704,

        // Post-Installation Errors (10800 Range 108XX)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_URL_PROTOCOL_HANDLER_FAILED")]
        RegisterUrlProtocolHandlerFailed = 10801,
        /// <summary>
        /// Post-installation codes run from 10801 through 10809 with no gaps, and each one names a
        /// registration or state store step that failed after installation.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_APP_LAUNCH_COMMAND_FAILED")]
        RegisterAppLaunchCommandFailed = 10802,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_POST_APPLICATOR_DATA_FAILED")]
        RegisterPostApplicatorDataFailed = 10803,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_UNINSTALLER_FAILED")]
        RegisterUninstallerFailed = 10804,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_CORE_PROGRAM_DATA_FAILED")]
        RegisterCoreProgramDataFailed = 10805,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_PRODUCT_WITH_OMAHA_FAILED")]
        RegisterProductWithOmahaFailed = 10806,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_STATE_STORE_FAILED")]
        CreateStateStoreFailed = 10807,
        /// <summary>
        /// Setting access control on the state store has its own code, 10808, separate from
        /// creating the store, 10807.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_SET_STATE_STORE_ACCESS_CONTROL_FAILED")]
        SetStateStoreAccessControlFailed = 10808,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_WINDOWS_SETTINGS_FAILED")]
        RegisterWindowsSettingsFailed = 10809,

        // Execution Errors (10900 Range 109XX)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_BOOTSTRAPPER_FAILED")]
        InstallBootstrapperFailed = 10901,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_UNINSTALLER_FAILED")]
        InstallUninstallerFailed = 10902,
        /// <summary>
        /// Timeout codes such as 10903 and 10908 are separate from the matching failure codes, so a
        /// caller can tell a wait that expired from a step that reported failure.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_TIMEOUT_WAITING_FOR_BOOTSTRAPPER_MUTEX")]
        TimeoutWaitingForBootstrapperMutex = 10903,
        /// <summary>
        /// Codes 10904 through 10909 all concern the GDS installer steps named here, inside the
        /// 109XX execution range.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_MISSING_GDS_INSTALLER")]
        MissingGdsInstaller = 10904,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_META_INSTALLER_UNABLE_TO_RUN")]
        GdsMetaInstallerUnableToRun = 10905,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_META_INSTALLER_FAILED")]
        GdsMetaInstallerFailed = 10906,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_INSTALLER_FAILED")]
        GdsInstallerFailed = 10907,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_INSTALLER_TIMEOUT")]
        GdsInstallerTimeout = 10908,
        [OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_UNABLE_TO_CLEAN_LAST_ERROR")]
        GdsUnableToCleanLastError = 10909,
        /// <summary>
        /// 10910 shows that the last two digits count within the range rather than forming a single
        /// digit, so items can go past 09 while staying in 109XX.
        /// </summary>
        [OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_APPLICATOR_FAILED")]
        InstallApplicatorFailed = 10910,

        // Fatal pipeline error (19900 Range 199XX Error Types)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_INCOMPATIBLE_VERSION_INSTALLED")]
        IncompatibleVersionInstalled = 19999,

        // Insufficient Disk Space (90100 Range 901XX Error Types)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_INSUFFICIENT_DISK_SPACE")]
        InsufficientDiskSpace = 90101,

        // Unexpected Catch all errors (999XX error type)
        [OriginalName("CIP_INSTALLER_EXIT_CODE_UNEXPECTED_FAILURE")]
        UnexpectedFailure = 99999,
    }
}
