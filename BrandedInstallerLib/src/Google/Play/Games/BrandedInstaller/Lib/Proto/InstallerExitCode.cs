/*
 * Defines the installer's exit and failure codes as a Protocol Buffers enum; each member carries
 * its name from the schema, so protobuf reflection and JSON formatting can map between the C# name
 * and the wire name.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Play.Games.BrandedInstaller.Lib.Proto {

  /// <summary>
  /// The numbers are the values sent on the wire, so renumbering a member changes how stored or
  /// transmitted codes decode. Numbers not listed here, such as 2 and 26 to 29, have no member.
  /// </summary>
  public enum InstallerExitCode {
    /// <summary>
    /// Zero is the protobuf default value, so a message whose exit-code field was never set reads
    /// back as Success.
    /// </summary>
    [pbr::OriginalName("SUCCESS")] Success = 0,
    [pbr::OriginalName("GENERIC_FAILURE")] GenericFailure = 1,
    [pbr::OriginalName("NO_UPDATE")] NoUpdate = 3,
    [pbr::OriginalName("OMAHA_ERROR")] OmahaError = 4,
    [pbr::OriginalName("INSTALLER_ERROR")] InstallerError = 5,
    [pbr::OriginalName("EXTERNAL_UPDATER_ERROR")] ExternalUpdaterError = 6,
    [pbr::OriginalName("INSTALL_OMAHA_ERROR")] InstallOmahaError = 7,
    [pbr::OriginalName("LAUNCH_ERROR")] LaunchError = 8,
    [pbr::OriginalName("CANCELED")] Canceled = 9,
    [pbr::OriginalName("RELAUNCH_ERROR")] RelaunchError = 10,
    [pbr::OriginalName("LOGGING_ERROR")] LoggingError = 11,
    [pbr::OriginalName("TEMPORARY_WORKSPACE_ERROR")] TemporaryWorkspaceError = 12,
    [pbr::OriginalName("FILE_EXTRACTION_ERROR")] FileExtractionError = 13,
    [pbr::OriginalName("OMAHA_APP_ID_MISMATCH_ERROR")] OmahaAppIdMismatchError = 14,
    [pbr::OriginalName("INSTALLER_UAC_ADMIN_FAILED")] InstallerUacAdminFailed = 15,
    [pbr::OriginalName("INSTALLER_UAC_NON_ADMIN_FAILED")] InstallerUacNonAdminFailed = 16,
    [pbr::OriginalName("WAIT_ON_PROCESS_FAILED")] WaitOnProcessFailed = 17,
    [pbr::OriginalName("CONNECTION_TIMEOUT")] ConnectionTimeout = 18,
    [pbr::OriginalName("DISCONNECTED")] Disconnected = 19,
    [pbr::OriginalName("COM_EXCEPTION")] ComException = 20,
    [pbr::OriginalName("CONFIG_UPDATE_FAILED")] ConfigUpdateFailed = 21,
    [pbr::OriginalName("INSTALLER_OUT_OF_DATE")] InstallerOutOfDate = 22,
    [pbr::OriginalName("REGISTRY_WRITE_FAILED")] RegistryWriteFailed = 23,
    [pbr::OriginalName("UNSUPPORTED_OLD_WINDOWS_VERSION")] UnsupportedOldWindowsVersion = 24,
    [pbr::OriginalName("UNSUPPORTED_EARLY_WINDOWS10_VERSION")] UnsupportedEarlyWindows10Version = 25,
    /// <summary>
    /// C# lets any int be cast into this enum, so a code outside the listed values can still
    /// appear, and a switch over it needs a default branch.
    /// </summary>
    [pbr::OriginalName("INSUFFICIENT_DISK_SPACE")] InsufficientDiskSpace = 30,
  }

}

#endregion Designer generated code
