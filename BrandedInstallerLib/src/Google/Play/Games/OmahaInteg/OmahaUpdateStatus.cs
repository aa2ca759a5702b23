namespace Google.Play.Games.OmahaInteg
{
    /// <summary>
    /// Values mirror the updater's numeric states, and the names in the trailing comments are the
    /// ones it uses.
    /// </summary>
    public enum OmahaUpdateStatus
    {
        Unknown = 0, //STATE_UNKNOWN
        Init = 1, //STATE_INIT
        WaitingToCheckForUpdate = 2, //STATE_WAITING_TO_CHECK_FOR_UPDATE
        CheckingForUpdate = 3, //STATE_CHECKING_FOR_UPDATE
        UpdateAvailable = 4, //STATE_UPDATE_AVAILABLE
        WaitingToDownload = 5, //STATE_WAITING_TO_DOWNLOAD
        RetryingDownload = 6, //STATE_RETRYING_DOWNLOAD
        Downloading = 7, //STATE_DOWNLOADING
        DownloadComplete = 8, //STATE_DOWNLOAD_COMPLETE
        Extracting = 9, //STATE_EXTRACTING
        ApplyingDifferentialPatch = 10, //STATE_APPLYING_DIFFERENTIAL_PATCH
        ReadyToInstall = 11, //STATE_READY_TO_INSTALL
        WaitingToInstall = 12, //STATE_WAITING_TO_INSTALL
        Installing = 13, //STATE_INSTALLING
        InstallComplete = 14, //STATE_INSTALL_COMPLETE
        Paused = 15, //STATE_PAUSED
        NoUpdate = 16, //STATE_NO_UPDATE
        Error = 17, //STATE_ERROR
    }
}
