#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Play.Games.InstallerTools {

  /// <summary>Holder for reflection information generated from installer_exit_code.proto</summary>
  public static class InstallerExitCodeReflection {

    #region Descriptor
    /// <summary>File descriptor for installer_exit_code.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property triggers the static constructor first, so it returns the parsed
      // descriptor. If that constructor threw, every read raises TypeInitializationException
      // instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never reassigned, so all callers share one
    /// FileDescriptor instance for the lifetime of the AppDomain.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this constructor once, before the first access to any static member, and
    /// serializes concurrent first accesses. Initialization therefore needs no locking here. A
    /// failure in the base64 decode or the descriptor parse leaves the type permanently unusable in
    /// that AppDomain.
    /// </summary>
    static InstallerExitCodeReflection() {
      // The chunks are concatenated in order into one base64 string and decoded into the
      // serialized descriptor bytes. Reordering, dropping or editing any chunk corrupts the bytes,
      // and FromBase64String throws FormatException on invalid base64. Either failure surfaces as
      // a type initialization failure.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlpbnN0YWxsZXJfZXhpdF9jb2RlLnByb3RvEh9wbGF5LmdhbWVzLmJhdHRs",
            "ZXN0YXIuaW5zdGFsbGVyKrwTChRDaXBJbnN0YWxsZXJFeGl0Q29kZRIkCiBD",
            "SVBfSU5TVEFMTEVSX0VYSVRfQ09ERV9OT19FUlJPUhAAEi0KKENJUF9JTlNU",
            "QUxMRVJfRVhJVF9DT0RFX1BSRVJFUV9XSU5ET1dTMTAQ9U4SOAozQ0lQX0lO",
            "U1RBTExFUl9FWElUX0NPREVfQVBQTElDQVRJT05fU0laRV9SRUFEX0VSUk9S",
            "EPtOEk0KSENJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX0NIRUNLX0NVU1RPTV9J",
            "TlNUQUxMX0xPQ0FUSU9OX1BFUk1JU1NJT05TX0ZBSUxFRBD8ThI6CjVDSVBf",
            "SU5TVEFMTEVSX0VYSVRfQ09ERV9JTlNUQUxMRVJfTUVUQURBVEFfUkVBRF9F",
            "UlJPUhD9ThI3CjJDSVBfSU5TVEFMTEVSX0VYSVRfQ09ERV9JTlNUQUxMX1ZB",
            "UklBTlRfUkVBRF9FUlJPUhD+ThJFCkBDSVBfSU5TVEFMTEVSX0VYSVRfQ09E",
            "RV9VTklOU1RBTExFUl9MQVVOQ0hFRF9BRERfUkVNT1ZFX1BST0dSQU1TEL1Q",
            "Ej8KOkNJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX1JFR0lTVEVSX0FQUExJQ0FU",
            "T1JfQ09NTUFORF9GQUlMRUQQolESJgohQ0lQX0lOU1RBTExFUl9FWElUX0NP",
            "REVfTk9UX0FETUlOEIVSEjEKLENJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX1NU",
            "QVJUVVBfQVJHU19JTlZBTElEEIZSEkkKRENJUF9JTlNUQUxMRVJfRVhJVF9D",
            "T0RFX1JFQk9PVF9SRVFVSVJFRF9GUk9NX1BSRVZJT1VTX1VOSU5TVEFMTEFU",
            "SU9OEIdSEj4KOUNJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX0NSRUFURV9QUk9H",
            "UkFNX0RBVEFfRk9MREVSX0ZBSUxFRBCIUhI1CjBDSVBfSU5TVEFMTEVSX0VY",
            "SVRfQ09ERV9OT19VTklRVUVfTE9HX05BTUVfRk9VTkQQiVISNwoyQ0lQX0lO",
            "U1RBTExFUl9FWElUX0NPREVfQUREX0ZJTEVfTE9HX1dSSVRFUl9GQUlMRUQQ",
            "ilISPgo5Q0lQX0lOU1RBTExFUl9FWElUX0NPREVfQ1JFQVRFX1RFTVBfSU5T",
            "VEFMTF9GT0xERVJfRkFJTEVEEItSEi4KKUNJUF9JTlNUQUxMRVJfRVhJVF9D",
            "T0RFX01BTEZPUk1FRF9WRVJTSU9OEIxSEjUKMENJUF9JTlNUQUxMRVJfRVhJ",
            "VF9DT0RFX01BTEZPUk1FRF9JTlNUQUxMRVJfRklMRRDNUxI5CjRDSVBfSU5T",
            "VEFMTEVSX0VYSVRfQ09ERV9VTlBBQ0tfQVBQRU5ERURfRklMRVNfRkFJTEVE",
            "EM5TEjQKL0NJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX0RFQ09NUFJFU1NfRklM",
            "RVNfRkFJTEVEEM9TEjgKM0NJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX0NSRUFU",
            "RV9TWU1CT0xJQ19MSU5LX0ZBSUxFRBDQUxJBCjxDSVBfSU5TVEFMTEVSX0VY",
            "SVRfQ09ERV9SRUdJU1RFUl9VUkxfUFJPVE9DT0xfSEFORExFUl9GQUlMRUQQ",
            "sVQSPwo6Q0lQX0lOU1RBTExFUl9FWElUX0NPREVfUkVHSVNURVJfQVBQX0xB",
            "VU5DSF9DT01NQU5EX0ZBSUxFRBCyVBJBCjxDSVBfSU5TVEFMTEVSX0VYSVRf",
            "Q09ERV9SRUdJU1RFUl9QT1NUX0FQUExJQ0FUT1JfREFUQV9GQUlMRUQQs1QS",
            "OAozQ0lQX0lOU1RBTExFUl9FWElUX0NPREVfUkVHSVNURVJfVU5JTlNUQUxM",
            "RVJfRkFJTEVEELRUEj4KOUNJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX1JFR0lT",
            "VEVSX0NPUkVfUFJPR1JBTV9EQVRBX0ZBSUxFRBC1VBI/CjpDSVBfSU5TVEFM",
            "TEVSX0VYSVRfQ09ERV9SRUdJU1RFUl9QUk9EVUNUX1dJVEhfT01BSEFfRkFJ",
            "TEVEELZUEjYKMUNJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX0NSRUFURV9TVEFU",
            "RV9TVE9SRV9GQUlMRUQQt1QSQgo9Q0lQX0lOU1RBTExFUl9FWElUX0NPREVf",
            "U0VUX1NUQVRFX1NUT1JFX0FDQ0VTU19DT05UUk9MX0ZBSUxFRBC4VBI9CjhD",
            "SVBfSU5TVEFMTEVSX0VYSVRfQ09ERV9SRUdJU1RFUl9XSU5ET1dTX1NFVFRJ",
            "TkdTX0ZBSUxFRBC5VBI4CjNDSVBfSU5TVEFMTEVSX0VYSVRfQ09ERV9JTlNU",
            "QUxMX0JPT1RTVFJBUFBFUl9GQUlMRUQQlVUSNwoyQ0lQX0lOU1RBTExFUl9F",
            "WElUX0NPREVfSU5TVEFMTF9VTklOU1RBTExFUl9GQUlMRUQQllUSQwo+Q0lQ",
            "X0lOU1RBTExFUl9FWElUX0NPREVfVElNRU9VVF9XQUlUSU5HX0ZPUl9CT09U",
            "U1RSQVBQRVJfTVVURVgQl1USMgotQ0lQX0lOU1RBTExFUl9FWElUX0NPREVf",
            "TUlTU0lOR19HRFNfSU5TVEFMTEVSEJhVEj0KOENJUF9JTlNUQUxMRVJfRVhJ",
            "VF9DT0RFX0dEU19NRVRBX0lOU1RBTExFUl9VTkFCTEVfVE9fUlVOEJlVEjYK",
            "MUNJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX0dEU19NRVRBX0lOU1RBTExFUl9G",
            "QUlMRUQQmlUSMQosQ0lQX0lOU1RBTExFUl9FWElUX0NPREVfR0RTX0lOU1RB",
            "TExFUl9GQUlMRUQQm1USMgotQ0lQX0lOU1RBTExFUl9FWElUX0NPREVfR0RT",
            "X0lOU1RBTExFUl9USU1FT1VUEJxVEjsKNkNJUF9JTlNUQUxMRVJfRVhJVF9D",
            "T0RFX0dEU19VTkFCTEVfVE9fQ0xFQU5fTEFTVF9FUlJPUhCdVRI2CjFDSVBf",
            "SU5TVEFMTEVSX0VYSVRfQ09ERV9JTlNUQUxMX0FQUExJQ0FUT1JfRkFJTEVE",
            "EJ5VEjwKNkNJUF9JTlNUQUxMRVJfRVhJVF9DT0RFX0lOQ09NUEFUSUJMRV9W",
            "RVJTSU9OX0lOU1RBTExFRBCfnAESNQovQ0lQX0lOU1RBTExFUl9FWElUX0NP",
            "REVfSU5TVUZGSUNJRU5UX0RJU0tfU1BBQ0UQ9b8FEjAKKkNJUF9JTlNUQUxM",
            "RVJfRVhJVF9DT0RFX1VORVhQRUNURURfRkFJTFVSRRCfjQYqrQsKFUIyaTJJ",
            "bnN0YWxsZXJFeGl0Q29kZRIkCiBCMkkyX0lOU1RBTExFUl9FWElUX0NPREVf",
            "U1VDQ0VTUxAAEiwKKEIySTJfSU5TVEFMTEVSX0VYSVRfQ09ERV9HRU5FUklD",
            "X0ZBSUxVUkUQARImCiJCMkkyX0lOU1RBTExFUl9FWElUX0NPREVfTk9fVVBE",
            "QVRFEAMSKAokQjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX09NQUhBX0VSUk9S",
            "EAQSLAooQjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX0lOU1RBTExFUl9FUlJP",
            "UhAFEjMKL0IySTJfSU5TVEFMTEVSX0VYSVRfQ09ERV9FWFRFUk5BTF9VUERB",
            "VEVSX0VSUk9SEAYSMAosQjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX0lOU1RB",
            "TExfT01BSEFfRVJST1IQBxIpCiVCMkkyX0lOU1RBTExFUl9FWElUX0NPREVf",
            "TEFVTkNIX0VSUk9SEAgSJQohQjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX0NB",
            "TkNFTEVEEAkSKwonQjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX1JFTEFVTkNI",
            "X0VSUk9SEAoSKgomQjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX0xPR0dJTkdf",
            "RVJST1IQCxI2CjJCMkkyX0lOU1RBTExFUl9FWElUX0NPREVfVEVNUE9SQVJZ",
            "X1dPUktTUEFDRV9FUlJPUhAMEjIKLkIySTJfSU5TVEFMTEVSX0VYSVRfQ09E",
            "RV9GSUxFX0VYVFJBQ1RJT05fRVJST1IQDRI4CjRCMkkyX0lOU1RBTExFUl9F",
            "WElUX0NPREVfT01BSEFfQVBQX0lEX01JU01BVENIX0VSUk9SEA4SNwozQjJJ",
            "Ml9JTlNUQUxMRVJfRVhJVF9DT0RFX0lOU1RBTExFUl9VQUNfQURNSU5fRkFJ",
            "TEVEEA8SOwo3QjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX0lOU1RBTExFUl9V",
            "QUNfTk9OX0FETUlOX0ZBSUxFRBAQEjMKL0IySTJfSU5TVEFMTEVSX0VYSVRf",
            "Q09ERV9XQUlUX09OX1BST0NFU1NfRkFJTEVEEBESLworQjJJMl9JTlNUQUxM",
            "RVJfRVhJVF9DT0RFX0NPTk5FQ1RJT05fVElNRU9VVBASEikKJUIySTJfSU5T",
            "VEFMTEVSX0VYSVRfQ09ERV9ESVNDT05ORUNURUQQExIqCiZCMkkyX0lOU1RB",
            "TExFUl9FWElUX0NPREVfQ09NX0VYQ0VQVElPThAUEjEKLUIySTJfSU5TVEFM",
            "TEVSX0VYSVRfQ09ERV9DT05GSUdfVVBEQVRFX0ZBSUxFRBAVEjIKLkIySTJf",
            "SU5TVEFMTEVSX0VYSVRfQ09ERV9JTlNUQUxMRVJfT1VUX09GX0RBVEUQFhIy",
            "Ci5CMkkyX0lOU1RBTExFUl9FWElUX0NPREVfUkVHSVNUUllfV1JJVEVfRkFJ",
            "TEVEEBcSPAo4QjJJMl9JTlNUQUxMRVJfRVhJVF9DT0RFX1VOU1VQUE9SVEVE",
            "X09MRF9XSU5ET1dTX1ZFUlNJT04QGBJACjxCMkkyX0lOU1RBTExFUl9FWElU",
            "X0NPREVfVU5TVVBQT1JURURfRUFSTFlfV0lORE9XUzEwX1ZFUlNJT04QGRJL",
            "CkdCMkkyX0lOU1RBTExFUl9FWElUX0NPREVfU0VUX0NVU1RPTV9JTlNUQUxM",
            "X0xPQ0FUSU9OX1BFUk1JU1NJT05TX0ZBSUxFRBAaEjQKMEIySTJfSU5TVEFM",
            "TEVSX0VYSVRfQ09ERV9JTlNVRkZJQ0lFTlRfRElTS19TUEFDRRAeEjcKM0Iy",
            "STJfSU5TVEFMTEVSX0VYSVRfQ09ERV9SRUJPT1RfUkVRVUlSRURfRk9SX0ZP",
            "TERFUhAfQiOqAiBHb29nbGUuUGxheS5HYW1lcy5JbnN0YWxsZXJUb29sc2IG",
            "cHJvdG8z"));
      // The empty array means this descriptor depends on no other proto files. The two nulls mean
      // it declares no message types and no extensions. Google.Protobuf pairs the listed CLR types
      // with the file's enum descriptors by index, so this array must keep the same order as the
      // enums in the serialized data. Swapping CipInstallerExitCode and B2i2InstallerExitCode here
      // would attach each descriptor to the wrong CLR type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Google.Play.Games.InstallerTools.CipInstallerExitCode), typeof(global::Google.Play.Games.InstallerTools.B2i2InstallerExitCode), }, null, null));
    }
    #endregion

  }
#region Enums
/// <summary>
/// Values are not contiguous: they sit in separate ranges (10101, 10107 to 10110, 10301, 10402,
/// 10501 to 10508, 10701 to 10704, 10801 to 10809, 10901 to 10910) plus the isolated 19999, 90101
/// and 99999. Code must not iterate by incrementing or assume that a value lies between two
/// members. For example, (CipInstallerExitCode)10505 names
/// Cip_installer_exit_code_no_unique_log_name_found, but (CipInstallerExitCode)10500 yields an
/// unnamed value for which Enum.IsDefined returns false.
/// </summary>
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public enum CipInstallerExitCode {
  /// <summary>
  /// Zero is the default of any C# enum, so an unassigned field or default(CipInstallerExitCode)
  /// reads as this member. The OriginalName attribute supplies the proto name that protobuf
  /// reflection and JSON formatting use in place of the C# identifier.
  /// </summary>
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_NO_ERROR")] Cip_installer_exit_code_no_error = 0,
  /// <summary>
  /// First non-zero value; every failure code in this enum lies at or above 10101.
  /// </summary>
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_PREREQ_WINDOWS10")] Cip_installer_exit_code_prereq_windows10 = 10101,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_APPLICATION_SIZE_READ_ERROR")] Cip_installer_exit_code_application_size_read_error = 10107,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_CHECK_CUSTOM_INSTALL_LOCATION_PERMISSIONS_FAILED")] Cip_installer_exit_code_check_custom_install_location_permissions_failed = 10108,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALLER_METADATA_READ_ERROR")] Cip_installer_exit_code_installer_metadata_read_error = 10109,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_VARIANT_READ_ERROR")] Cip_installer_exit_code_install_variant_read_error = 10110,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_UNINSTALLER_LAUNCHED_ADD_REMOVE_PROGRAMS")] Cip_installer_exit_code_uninstaller_launched_add_remove_programs = 10301,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_APPLICATOR_COMMAND_FAILED")] Cip_installer_exit_code_register_applicator_command_failed = 10402,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_NOT_ADMIN")] Cip_installer_exit_code_not_admin = 10501,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_STARTUP_ARGS_INVALID")] Cip_installer_exit_code_startup_args_invalid = 10502,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REBOOT_REQUIRED_FROM_PREVIOUS_UNINSTALLATION")] Cip_installer_exit_code_reboot_required_from_previous_uninstallation = 10503,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_PROGRAM_DATA_FOLDER_FAILED")] Cip_installer_exit_code_create_program_data_folder_failed = 10504,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_NO_UNIQUE_LOG_NAME_FOUND")] Cip_installer_exit_code_no_unique_log_name_found = 10505,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_ADD_FILE_LOG_WRITER_FAILED")] Cip_installer_exit_code_add_file_log_writer_failed = 10506,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_TEMP_INSTALL_FOLDER_FAILED")] Cip_installer_exit_code_create_temp_install_folder_failed = 10507,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_MALFORMED_VERSION")] Cip_installer_exit_code_malformed_version = 10508,
  /// <summary>
  /// After 10508 the numbering jumps to 10701, so nothing in 10509 to 10700 is named.
  /// </summary>
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_MALFORMED_INSTALLER_FILE")] Cip_installer_exit_code_malformed_installer_file = 10701,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_UNPACK_APPENDED_FILES_FAILED")] Cip_installer_exit_code_unpack_appended_files_failed = 10702,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_DECOMPRESS_FILES_FAILED")] Cip_installer_exit_code_decompress_files_failed = 10703,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_SYMBOLIC_LINK_FAILED")] Cip_installer_exit_code_create_symbolic_link_failed = 10704,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_URL_PROTOCOL_HANDLER_FAILED")] Cip_installer_exit_code_register_url_protocol_handler_failed = 10801,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_APP_LAUNCH_COMMAND_FAILED")] Cip_installer_exit_code_register_app_launch_command_failed = 10802,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_POST_APPLICATOR_DATA_FAILED")] Cip_installer_exit_code_register_post_applicator_data_failed = 10803,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_UNINSTALLER_FAILED")] Cip_installer_exit_code_register_uninstaller_failed = 10804,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_CORE_PROGRAM_DATA_FAILED")] Cip_installer_exit_code_register_core_program_data_failed = 10805,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_PRODUCT_WITH_OMAHA_FAILED")] Cip_installer_exit_code_register_product_with_omaha_failed = 10806,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_CREATE_STATE_STORE_FAILED")] Cip_installer_exit_code_create_state_store_failed = 10807,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_SET_STATE_STORE_ACCESS_CONTROL_FAILED")] Cip_installer_exit_code_set_state_store_access_control_failed = 10808,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_REGISTER_WINDOWS_SETTINGS_FAILED")] Cip_installer_exit_code_register_windows_settings_failed = 10809,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_BOOTSTRAPPER_FAILED")] Cip_installer_exit_code_install_bootstrapper_failed = 10901,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_UNINSTALLER_FAILED")] Cip_installer_exit_code_install_uninstaller_failed = 10902,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_TIMEOUT_WAITING_FOR_BOOTSTRAPPER_MUTEX")] Cip_installer_exit_code_timeout_waiting_for_bootstrapper_mutex = 10903,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_MISSING_GDS_INSTALLER")] Cip_installer_exit_code_missing_gds_installer = 10904,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_META_INSTALLER_UNABLE_TO_RUN")] Cip_installer_exit_code_gds_meta_installer_unable_to_run = 10905,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_META_INSTALLER_FAILED")] Cip_installer_exit_code_gds_meta_installer_failed = 10906,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_INSTALLER_FAILED")] Cip_installer_exit_code_gds_installer_failed = 10907,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_INSTALLER_TIMEOUT")] Cip_installer_exit_code_gds_installer_timeout = 10908,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_GDS_UNABLE_TO_CLEAN_LAST_ERROR")] Cip_installer_exit_code_gds_unable_to_clean_last_error = 10909,
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_INSTALL_APPLICATOR_FAILED")] Cip_installer_exit_code_install_applicator_failed = 10910,
  /// <summary>
  /// Stands alone between the 109xx block and 90101. Changing its number would change how any
  /// already stored or transmitted value is read, because serialization carries the integer, not
  /// the name.
  /// </summary>
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_INCOMPATIBLE_VERSION_INSTALLED")] Cip_installer_exit_code_incompatible_version_installed = 19999,
  /// <summary>
  /// At 90101 this exceeds every B2i2InstallerExitCode value by far, so the two enums cannot share
  /// values through a direct cast without unnamed results.
  /// </summary>
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_INSUFFICIENT_DISK_SPACE")] Cip_installer_exit_code_insufficient_disk_space = 90101,
  /// <summary>
  /// Largest value in the enum, and it still fits comfortably in the underlying int.
  /// </summary>
  [pbr::OriginalName("CIP_INSTALLER_EXIT_CODE_UNEXPECTED_FAILURE")] Cip_installer_exit_code_unexpected_failure = 99999,
}

/// <summary>
/// Values run densely from 0 to 26, skipping 2, and then jump to 30 and 31. No value is defined for
/// 2 or for 27 to 29. For example, (B2i2InstallerExitCode)2 and (B2i2InstallerExitCode)28 both
/// produce unnamed values that ToString renders as the bare number.
/// </summary>
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public enum B2i2InstallerExitCode {
  /// <summary>
  /// Zero is the enum default, so an unset or default-initialized B2i2InstallerExitCode reads as
  /// this success member.
  /// </summary>
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_SUCCESS")] B2i2_installer_exit_code_success = 0,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_GENERIC_FAILURE")] B2i2_installer_exit_code_generic_failure = 1,
  /// <summary>
  /// Follows 1 directly, leaving 2 undefined, so a raw 2 converted to this enum has no name.
  /// </summary>
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_NO_UPDATE")] B2i2_installer_exit_code_no_update = 3,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_OMAHA_ERROR")] B2i2_installer_exit_code_omaha_error = 4,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_ERROR")] B2i2_installer_exit_code_installer_error = 5,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_EXTERNAL_UPDATER_ERROR")] B2i2_installer_exit_code_external_updater_error = 6,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALL_OMAHA_ERROR")] B2i2_installer_exit_code_install_omaha_error = 7,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_LAUNCH_ERROR")] B2i2_installer_exit_code_launch_error = 8,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_CANCELED")] B2i2_installer_exit_code_canceled = 9,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_RELAUNCH_ERROR")] B2i2_installer_exit_code_relaunch_error = 10,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_LOGGING_ERROR")] B2i2_installer_exit_code_logging_error = 11,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_TEMPORARY_WORKSPACE_ERROR")] B2i2_installer_exit_code_temporary_workspace_error = 12,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_FILE_EXTRACTION_ERROR")] B2i2_installer_exit_code_file_extraction_error = 13,
  /// <summary>
  /// Renaming a C# member is invisible to serialized data, which stores only the integer. Changing
  /// the OriginalName string, however, changes the text that protobuf JSON output and parsing use
  /// for this value.
  /// </summary>
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_OMAHA_APP_ID_MISMATCH_ERROR")] B2i2_installer_exit_code_omaha_app_id_mismatch_error = 14,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_UAC_ADMIN_FAILED")] B2i2_installer_exit_code_installer_uac_admin_failed = 15,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_UAC_NON_ADMIN_FAILED")] B2i2_installer_exit_code_installer_uac_non_admin_failed = 16,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_WAIT_ON_PROCESS_FAILED")] B2i2_installer_exit_code_wait_on_process_failed = 17,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_CONNECTION_TIMEOUT")] B2i2_installer_exit_code_connection_timeout = 18,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_DISCONNECTED")] B2i2_installer_exit_code_disconnected = 19,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_COM_EXCEPTION")] B2i2_installer_exit_code_com_exception = 20,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_CONFIG_UPDATE_FAILED")] B2i2_installer_exit_code_config_update_failed = 21,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_INSTALLER_OUT_OF_DATE")] B2i2_installer_exit_code_installer_out_of_date = 22,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_REGISTRY_WRITE_FAILED")] B2i2_installer_exit_code_registry_write_failed = 23,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_UNSUPPORTED_OLD_WINDOWS_VERSION")] B2i2_installer_exit_code_unsupported_old_windows_version = 24,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_UNSUPPORTED_EARLY_WINDOWS10_VERSION")] B2i2_installer_exit_code_unsupported_early_windows10_version = 25,
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_SET_CUSTOM_INSTALL_LOCATION_PERMISSIONS_FAILED")] B2i2_installer_exit_code_set_custom_install_location_permissions_failed = 26,
  /// <summary>
  /// The numbering jumps from 26 to 30 here, so 27, 28 and 29 remain unnamed.
  /// </summary>
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_INSUFFICIENT_DISK_SPACE")] B2i2_installer_exit_code_insufficient_disk_space = 30,
  /// <summary>
  /// Highest value in this enum. Any integer above 31 cast to B2i2InstallerExitCode is accepted by
  /// the language but matches no member.
  /// </summary>
  [pbr::OriginalName("B2I2_INSTALLER_EXIT_CODE_REBOOT_REQUIRED_FOR_FOLDER")] B2i2_installer_exit_code_reboot_required_for_folder = 31,
}

#endregion

}

#endregion Designer generated code
