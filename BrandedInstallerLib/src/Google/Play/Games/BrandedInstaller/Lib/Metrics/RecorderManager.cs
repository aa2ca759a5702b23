/*
 * Sets up the installer's metrics recorder and publishes it through a requirement that other code
 * depends on. The constructor first fulfills that requirement with a no-op recorder, so it is
 * satisfied even if initialization never runs or fails. TryInitializeRecorder builds client info,
 * session invariants and a per-record details template from the installer tag and startup flags.
 * It then tries to create the native Recorder and always fulfills the requirement again with a
 * MetricsRecorder wrapping it. That wrapped recorder may be null when creation failed.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Google.Draroro.Shared.V1;
using Google.Draroro.Utils.Timing;
using Google.Play.Games.DIUtils;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;

namespace Google.Play.Games.BrandedInstaller.Lib.Metrics;

public class RecorderManager
{
  private static readonly Logger _log = Logger.ForEnclosingType();

  private readonly IInstallerEnvironment _installerEnvironment;
  private readonly IRequirement<IMetricsRecorder> _recorder;

  public RecorderManager(IInstallerEnvironment installerEnvironment, IRequirement<IMetricsRecorder> recorder)
  {
    _installerEnvironment = installerEnvironment;
    _recorder = recorder;

    // We require the variable to be instantiated so we'll use the empty version if we can't record.
    _recorder.Fulfill(new NoOpMetricsRecorder());
  }

  /// <summary>
  /// Returns true only when the Recorder constructor completes. The out value is assigned on both
  /// paths, so callers get a usable wrapper even when this returns false.
  /// </summary>
  public bool TryInitializeRecorder(
    string recorderDllDirectory,
    string battlestarWindowsId,
    BattlestarBrandedInstallerTag tag,
    ReleaseChannel productReleaseChannel,
    string languageCode, string regionCode,
    bool hasExistingInstall,
    bool isAdmin,
    [NotNullWhen(true)] out IMetricsRecorder? recorder)
  {
    var clientInfo = new BattlestarClientInfo
    {
      BattlestarClientType = BattlestarClientInfo.Types.BattlestarClientType.Installer,
      BuildVersion = BuildTimeConstants.Version
    };

    var sessionInvariants = new SessionInvariants
    {
      Locale = new LocaleInvariants { LanguageCode = languageCode, CountryCode = regionCode },
      BattlestarWindowsId = battlestarWindowsId
    };

    // When the tag has no installer params or no acquisition info, the session invariants keep no
    // Acquisition entry.
    SetAcquisitionInvariants(sessionInvariants, tag.InstallerParams?.AcquisitionInfo);

    var recordDetailsTemplate = CreateRecordDetailsTemplate(
      tag.LoggingData, tag.InstallerParams, productReleaseChannel, hasExistingInstall, isAdmin);

    IRecorder? activeRecorder = null;
    var success = false;
    try
    {
      // A tag without logging data falls back to the environment's default tag for the log source.
      // Because this lookup is inside the try, a failure here is also only logged.
      int logSource = tag.LoggingData?.LogSource ?? _installerEnvironment.DefaultTag.LoggingData.LogSource;
      activeRecorder = new Recorder(
        recorderDllDirectory,
        logSource,
        clientInfo,
        sessionInvariants);

      success = true;
    }
    catch (Exception e)
    {
      _log.Warn($"Could not initialize recorder: {e}");
    }

    // If the Recorder threw, activeRecorder is still null and is wrapped as null together with the
    // template.
    recorder = new MetricsRecorder(activeRecorder, recordDetailsTemplate);
    _recorder.Fulfill(recorder); // Required
    return success;
  }

  /// <summary>
  /// Copies the tag's acquisition info into session invariants. Source values other than store
  /// referral and store download map to Unknown. Each optional field is copied only when its Has
  /// flag is set, so unset fields stay unset instead of taking default values.
  /// </summary>
  private static void SetAcquisitionInvariants(
    SessionInvariants sessionInvariants, BattlestarInstallerParams.Types.AcquisitionInfo? acquisitionInfo)
  {
    if (acquisitionInfo == null)
    {
      return;
    }

    var acquisitionInvariant = new AcquisitionInvariants
    {
      AcquisitionSource = acquisitionInfo.AcquisitionSource switch
      {
        BattlestarInstallerParams.Types.AcquisitionInfo.Types.AcquisitionSource.FromStoreReferral =>
          AcquisitionSource.StoreReferral,
        BattlestarInstallerParams.Types.AcquisitionInfo.Types.AcquisitionSource.FromStoreDownload =>
          AcquisitionSource.StoreDownload,
        _ => AcquisitionSource.Unknown,
      },
    };

    if (acquisitionInfo.HasPcid)
    {
      acquisitionInvariant.Pcid = acquisitionInfo.Pcid;
    }

    if (acquisitionInfo.HasTopOfFunnelDate)
    {
      acquisitionInvariant.TopOfFunnelDate = acquisitionInfo.TopOfFunnelDate;
    }

    if (acquisitionInfo.HasReferrerPackage)
    {
      acquisitionInvariant.ReferrerPackage = acquisitionInfo.ReferrerPackage;
    }

    if (acquisitionInfo.HasReferrerCampaignParameters)
    {
      acquisitionInvariant.ReferrerCampaignParameters = acquisitionInfo.ReferrerCampaignParameters;
    }

    if (acquisitionInfo.HasGamePackageName)
    {
      acquisitionInvariant.GamePackageName = acquisitionInfo.GamePackageName;
    }

    sessionInvariants.Acquisition = acquisitionInvariant;
  }

  /// <summary>
  /// Builds the details attached to each record: the installer version and release channel come
  /// from the build and the environment, alongside the product channel and the startup flags.
  /// </summary>
  private RecordDetails CreateRecordDetailsTemplate(
    BattlestarBrandedInstallerTag.Types.LoggingData? loggingData,
    BattlestarInstallerParams? installerParams,
    ReleaseChannel productReleaseChannel,
    bool hasExistingInstall,
    bool isAdmin)
  {
    var recordDetails = new RecordDetails
    {
      InstallerDetails = new BattlestarInstallerDetails
      {
        InstallerReleaseInvariants = new ReleaseInvariants
        {
          AppVersion = BuildTimeConstants.Version,
          ReleaseChannel = _installerEnvironment.InstallerReleaseChannel,
        },
        ProductReleaseInfo = new ReleaseInvariants
        {
          ReleaseChannel = productReleaseChannel,
        },
        Startup = new BattlestarInstallerStartupDetails
        {
          HasExistingInstall = hasExistingInstall,
          IsAdmin = isAdmin,
        },
      },
    };

    // The null-conditional yields a nullable bool, so comparing it with true skips the step both
    // when loggingData is null and when it has no installer ID.
    if (loggingData?.HasInstallerId == true)
    {
      recordDetails.InstallerDetails.InstallerId = loggingData.InstallerId;
    }

    return recordDetails;
  }
}
