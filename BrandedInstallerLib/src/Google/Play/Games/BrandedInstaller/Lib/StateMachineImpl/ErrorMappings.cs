/*
 * Turns a raw integer error code into the title, body, action (try again or cancel the install)
 * and storage-uncertainty flag that an error screen shows. The table mixes three kinds of key:
 * negative HRESULT-style codes written as signed decimals, small positive codes such as 4 and 13,
 * and CipInstallerExitCode members cast to int. Many keys share the same texts and action. Most
 * network codes give the unstable-connection texts with TryAgain, and the region, Windows-version
 * and download-the-installer codes give CancelInstall. The dictionary is built once when the class
 * is first used and is only read after that, so GetErrorInfo is a single lookup with no other
 * state.
 */
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Properties.ErrorMessages;
using Google.Play.Games.InstallerTools;
using System.Collections.Generic;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    /// <summary>
    /// Looks up what to show the user for an installer error code, and whether retrying or
    /// cancelling is offered.
    /// </summary>
    public static class ErrorMappings
    {
        /// <summary>
        /// Returns null for any code not in the table.
        /// </summary>
        public static ErrorInfo GetErrorInfo(int errorCode)
        {
            // TryGetValue leaves errorInfo at its default on a miss, so an unmapped code returns
            // null and callers must handle that case themselves.
            _errorMap.TryGetValue(errorCode, out ErrorInfo errorInfo);
            // Callers get back the same ErrorInfo instance stored in the table, and its positional
            // properties are init-only, so they cannot change the shared entry. A caller can use a
            // with expression to make a changed copy. For example, GetErrorInfo(-2147024784)
            // returns the not-enough-storage title, the 10 GB body, TryAgain, and
            // IsUncertainDiskSpaceError false. GetErrorInfo(13) returns the same texts and action
            // but with the flag set to true. Records compare by value, so those two results are
            // not equal, while the many identical network entries are equal to each other even
            // though each is a separate instance.
            return errorInfo;
        }

        /// <summary>
        /// Keys are signed ints, so HRESULTs with the high bit set appear as negatives, e.g.
        /// 0x80070005 is -2147024891. A duplicate key throws in the static initializer and makes
        /// every use of the class fail.
        /// </summary>
        private static readonly Dictionary<int, ErrorInfo> _errorMap = new()
        {
            { -2147012721, // 0x80072F8F
                new ErrorInfo(
                    ErrorMessages.NetworkErrorText,
                    ErrorMessages.InstallAgainOrOnDifferentNetworkText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { (int)CipInstallerExitCode.InstallBootstrapperFailed,
                new ErrorInfo(
                    ErrorMessages.UnexpectedErrorText,
                    ErrorMessages.TryInstallingAgainOrRestartText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147023174, // 0x800706BA: RPC_S_SERVER_UNAVAILABLE
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147219196, // 0x80040904
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147219452, // 0x80040804
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147023170, // 0x800706BE: RPC_S_CALL_FAILED
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147012739, // 0x80072F7D
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -1606219753, // 0xA0430817
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147023836, // 0x80070424
                new ErrorInfo(
                    ErrorMessages.DownloadTheInstallerText,
                    ErrorMessages.DownloadTheInstallerOrTryAgainLaterText,
                    Action: InstallerErrorActionType.CancelInstall)
            },
            { -2147219450, // 0x80040806
                new ErrorInfo(
                    ErrorMessages.RegionUnavailableText,
                    ErrorMessages.AvailabilityHelpCenterText,
                    Action: InstallerErrorActionType.CancelInstall)
            },
            { -2147024784, // 0x80070070: ERROR_DISK_FULL
                new ErrorInfo(
                    ErrorMessages.NotEnoughStorageToContinueText,
                    ErrorMessages.Need10GBOfSpaceText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { (int)CipInstallerExitCode.DecompressFilesFailed,
                new ErrorInfo(
                    ErrorMessages.NotEnoughStorageToContinueText,
                    ErrorMessages.Need10GBOfSpaceText,
                    Action: InstallerErrorActionType.TryAgain,
                    IsUncertainDiskSpaceError: true)
            },
            { (int)CipInstallerExitCode.InsufficientDiskSpace,
                new ErrorInfo(
                    ErrorMessages.NotEnoughStorageToContinueText,
                    ErrorMessages.Need10GBOfSpaceText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { 4,
                new ErrorInfo(
                    ErrorMessages.NotEnoughStorageToContinueText,
                    ErrorMessages.Need10GBOfSpaceText,
                    Action: InstallerErrorActionType.TryAgain,
                    IsUncertainDiskSpaceError: true)
            },
            { 13, // ERROR_INVALID_DATA
                new ErrorInfo(
                    ErrorMessages.NotEnoughStorageToContinueText,
                    ErrorMessages.Need10GBOfSpaceText,
                    Action: InstallerErrorActionType.TryAgain,
                    IsUncertainDiskSpaceError: true)
            },
            { 73057, // 0x11D61
                new ErrorInfo(
                    ErrorMessages.NotEnoughStorageToContinueText,
                    ErrorMessages.Need10GBOfSpaceText,
                    Action: InstallerErrorActionType.TryAgain,
                    IsUncertainDiskSpaceError: true)
            },
            { (int)CipInstallerExitCode.PrereqWindows10,
                new ErrorInfo(
                    ErrorMessages.WindowsVersionOutOfDateText,
                    ErrorMessages.UpdateWindowsVersionText,
                    Action: InstallerErrorActionType.CancelInstall)
            },
            { -2147219439, // 0x80040811
                new ErrorInfo(
                    ErrorMessages.WindowsVersionOutOfDateText,
                    ErrorMessages.UpdateWindowsVersionText,
                    Action: InstallerErrorActionType.CancelInstall)
            },
            { -1, // 0xFFFFFFFF
                new ErrorInfo(
                    ErrorMessages.WindowsVersionOutOfDateText,
                    ErrorMessages.UpdateWindowsVersionText,
                    Action: InstallerErrorActionType.CancelInstall)
            },
            { -2147023550, // 0x80070542
                new ErrorInfo(
                    ErrorMessages.AdminPrivilegesRequiredText,
                    ErrorMessages.AccessWindowsPrivilegesText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147024891, // 0x80070005: E_ACCESSDENIED
                new ErrorInfo(
                    ErrorMessages.AdminPrivilegesRequiredText,
                    ErrorMessages.AccessWindowsPrivilegesText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147219455, // 0x80040801
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147012889, // 0x80072EE7: WININET_E_NAME_NOT_RESOLVED
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2146959355, // 0x80080005: CO_E_SERVER_EXEC_FAILURE
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147012894, // 0x80072EE2: ERROR_INTERNET_TIMEOUT
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
            { -2147012867, // 0x80072EFD: ERROR_INTERNET_CANNOT_CONNECT
                new ErrorInfo(
                    ErrorMessages.NetworkConnectionUnstableText,
                    ErrorMessages.CheckConnectionAndTryAgainText,
                    Action: InstallerErrorActionType.TryAgain)
            },
        };

        /// <summary>
        /// IsUncertainDiskSpaceError defaults to false and is set only where a code is mapped to
        /// the low-storage texts without a sure disk-full cause.
        /// </summary>
        public record ErrorInfo(
            string Title,
            string Body,
            InstallerErrorActionType Action,
            bool IsUncertainDiskSpaceError = false);
    }
}
