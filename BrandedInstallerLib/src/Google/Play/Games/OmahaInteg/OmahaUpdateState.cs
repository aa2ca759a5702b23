/*
 * Snapshot of an Omaha app update state taken by OmahaContainer.ReadUpdateState, with Proceed and
 * Cancel acting on the live container that produced it.
 */
using System;

namespace Google.Play.Games.OmahaInteg
{
    public class OmahaUpdateState
    {
        internal OmahaUpdateState(
            OmahaUpdateStatus status,
            Action proceedAction,
            Action cancelAction,
            string availableVersion,
            uint bytesDownloaded,
            uint totalBytesToDownload,
            int downloadTimeRemainingMs,
            int installProgress,
            int installerResultCode,
            string installerCompletionMessage,
            int errorCode,
            bool isCanceled)
        {
            Status = status;
            ProceedAction = proceedAction;
            CancelAction = cancelAction;
            AvailableVersion = availableVersion;
            BytesDownloaded = bytesDownloaded;
            TotalBytesToDownload = totalBytesToDownload;
            DownloadTimeRemainingMs = downloadTimeRemainingMs;
            InstallProgress = installProgress;
            InstallerResultCode = installerResultCode;
            InstallerCompletionMessage = installerCompletionMessage;
            ErrorCode = errorCode;
            IsCanceled = isCanceled;
        }

        public OmahaUpdateStatus Status { get; }

        /// <summary>
        /// Does nothing when the status has no next step; repeated calls, in the same or later
        /// snapshots, start the matching COM step only once per container.
        /// </summary>
        public void Proceed()
        {
            ProceedAction?.Invoke();
        }

        internal Action ProceedAction { get; }

        /// <summary>
        /// Does nothing outside the states from Init through Downloading, because no cancel action
        /// was set for them.
        /// </summary>
        public void Cancel()
        {
            CancelAction?.Invoke();
        }

        internal Action CancelAction { get; }

        public string AvailableVersion { get; }

        public uint BytesDownloaded { get; }

        public uint TotalBytesToDownload { get; }

        public int DownloadTimeRemainingMs { get; }

        public int InstallProgress { get; }

        public int InstallerResultCode { get; }

        public string InstallerCompletionMessage { get; }

        /// <summary>
        /// Holds extraCode1 instead of the raw error code when the raw code is between 100 and 599
        /// and extraCode1 is non-zero.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// True only when Status is Error and the update was reported as canceled.
        /// </summary>
        public bool IsCanceled { get; }
    }
}
