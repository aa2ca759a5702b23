/*
 * Declares the named value sets (enums) used by the metrics protocol-buffer messages. Each member
 * has a fixed number, which is what protobuf writes in binary form, and an OriginalName attribute,
 * which holds the name Google.Protobuf's JSON formatter and parser use for that value. There are
 * no methods and no shared state. Renaming a C# member breaks only C# callers, but changing a
 * number or an OriginalName breaks reading data already written in binary or JSON form.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Google.Draroro.Metrics {
#region Enums
  /// <summary>
  /// Numbers run without gaps from 0 to 22. A new channel needs an unused number; reusing a number
  /// would make older data read as a different channel.
  /// </summary>
  public enum ReleaseChannel {
    /// <summary>
    /// In proto3, zero is the default, so a field that was never set reads back as Unknown rather
    /// than as any real channel.
    /// </summary>
    [OriginalName("RELEASE_CHANNEL_UNKNOWN")] Unknown = 0,
    [OriginalName("RELEASE_CHANNEL_PROD")] Prod = 1,
    [OriginalName("RELEASE_CHANNEL_BETA")] Beta = 2,
    [OriginalName("RELEASE_CHANNEL_DOGFOOD")] Dogfood = 3,
    [OriginalName("RELEASE_CHANNEL_DOGFOOD_CANARY")] DogfoodCanary = 4,
    [OriginalName("RELEASE_CHANNEL_FISHFOOD")] Fishfood = 5,
    [OriginalName("RELEASE_CHANNEL_NIGHTLY")] Nightly = 6,
    [OriginalName("RELEASE_CHANNEL_CROWDFOOD_WEEKLY")] CrowdfoodWeekly = 7,
    [OriginalName("RELEASE_CHANNEL_CROWDFOOD_NIGHTLY")] CrowdfoodNightly = 8,
    [OriginalName("RELEASE_CHANNEL_LOCAL")] Local = 9,
    [OriginalName("RELEASE_CHANNEL_DEV")] Dev = 10,
    [OriginalName("RELEASE_CHANNEL_INTERNAL_DAILY")] InternalDaily = 11,
    [OriginalName("RELEASE_CHANNEL_INTERNAL_WEEKLY")] InternalWeekly = 12,
    [OriginalName("RELEASE_CHANNEL_INTERNAL_CANDIDATE")] InternalCandidate = 13,
    [OriginalName("RELEASE_CHANNEL_INTERNAL_PROD_MIRROR")] InternalProdMirror = 14,
    [OriginalName("RELEASE_CHANNEL_DEV_DOGFOOD")] DevDogfood = 15,
    [OriginalName("RELEASE_CHANNEL_DEV_DOGFOOD_CANARY")] DevDogfoodCanary = 16,
    [OriginalName("RELEASE_CHANNEL_INTERNAL_EXPERIMENTAL")] InternalExperimental = 17,
    /// <summary>
    /// DevUnknown is a real value, 18. It is not the default and is separate from Unknown, which is
    /// 0.
    /// </summary>
    [OriginalName("RELEASE_CHANNEL_DEV_UNKNOWN")] DevUnknown = 18,
    [OriginalName("RELEASE_CHANNEL_DEV_LOCAL")] DevLocal = 19,
    [OriginalName("RELEASE_CHANNEL_DEV_INTERNAL_DAILY")] DevInternalDaily = 20,
    [OriginalName("RELEASE_CHANNEL_DEV_INTERNAL_WEEKLY")] DevInternalWeekly = 21,
    [OriginalName("RELEASE_CHANNEL_DEV_INTERNAL_PROD_MIRROR")] DevInternalProdMirror = 22,
  }

  /// <summary>
  /// A field of this type reads as Unknown when the stage was never recorded. Binary or JSON data
  /// can only tell Unknown and an unset field apart through field presence, not through the value.
  /// </summary>
  public enum BattlestarInstallerWindowClosedStage {
    [OriginalName("BATTLESTAR_INSTALLER_WINDOW_CLOSED_STAGE_UNKNOWN")] Unknown = 0,
    [OriginalName("BATTLESTAR_INSTALLER_WINDOW_CLOSED_STAGE_BEFORE_INSTALL")] BeforeInstall = 1,
    [OriginalName("BATTLESTAR_INSTALLER_WINDOW_CLOSED_STAGE_DURING_INSTALL")] DuringInstall = 2,
    [OriginalName("BATTLESTAR_INSTALLER_WINDOW_CLOSED_STAGE_AFTER_INSTALL")] AfterInstall = 3,
  }

  /// <summary>
  /// Only the names are given here; what sizes fall in Small, Medium or Large is not set by this
  /// enum.
  /// </summary>
  public enum TextureBlockSizeBucket {
    [OriginalName("TEXTURE_BLOCK_SIZE_BUCKET_UNKNOWN")]
    Unknown = 0,
    [OriginalName("TEXTURE_BLOCK_SIZE_BUCKET_SMALL")]
    Small = 1,
    [OriginalName("TEXTURE_BLOCK_SIZE_BUCKET_MEDIUM")]
    Medium = 2,
    [OriginalName("TEXTURE_BLOCK_SIZE_BUCKET_LARGE")]
    Large = 3,
  }

  /// <summary>
  /// Unlike most enums here, the C# members keep the API_ part of the OriginalName. For example,
  /// JSON text uses API_HOST_ANGLE_D3D while C# code uses ApiHostAngleD3D.
  /// </summary>
  public enum GraphicsApiType {
    [OriginalName("API_UNKNOWN")] ApiUnknown = 0,
    [OriginalName("API_HOST_ANGLE_D3D")] ApiHostAngleD3D = 1,
    [OriginalName("API_GUEST_ANGLE_VK")] ApiGuestAngleVk = 2,
    [OriginalName("API_NEXUS")] ApiNexus = 3,
  }

  /// <summary>
  /// The C# members keep the full PROCESS_TYPE_ prefix, such as ProcessTypeGpu for
  /// PROCESS_TYPE_GPU. Code that matches on these must use the prefixed names.
  /// </summary>
  public enum EmulatorProcessType {
    [OriginalName("PROCESS_TYPE_UNKNOWN")] ProcessTypeUnknown = 0,
    [OriginalName("PROCESS_TYPE_MAIN")] ProcessTypeMain = 1,
    [OriginalName("PROCESS_TYPE_BLOCK")] ProcessTypeBlock = 2,
    [OriginalName("PROCESS_TYPE_METRICS")] ProcessTypeMetrics = 3,
    [OriginalName("PROCESS_TYPE_NET")] ProcessTypeNet = 4,
    [OriginalName("PROCESS_TYPE_SLIRP")] ProcessTypeSlirp = 5,
    [OriginalName("PROCESS_TYPE_GPU")] ProcessTypeGpu = 6,
    [OriginalName("PROCESS_TYPE_SOUND")] ProcessTypeSound = 7,
    [OriginalName("PROCESS_TYPE_BROKER")] ProcessTypeBroker = 8,
    [OriginalName("PROCESS_TYPE_SPU")] ProcessTypeSpu = 9,
  }

  /// <summary>
  /// Zero, Unknown, is what a never-set folder type reads as. Default, Customized and Inherited are
  /// 1 to 3.
  /// </summary>
  public enum BattlestarInstallerFolderType {
    [OriginalName("BATTLESTAR_INSTALLER_FOLDER_TYPE_UNKNOWN")] Unknown = 0,
    [OriginalName("BATTLESTAR_INSTALLER_FOLDER_TYPE_DEFAULT")] Default = 1,
    [OriginalName("BATTLESTAR_INSTALLER_FOLDER_TYPE_CUSTOMIZED")] Customized = 2,
    [OriginalName("BATTLESTAR_INSTALLER_FOLDER_TYPE_INHERITED")] Inherited = 3,
  }

  /// <summary>
  /// The numbers grow from Unsupported (1) through Silver, Gold and Diamond (4). Any code that
  /// compares tiers by number depends on keeping that order when adding values.
  /// </summary>
  public enum MachineTier {
    [OriginalName("MACHINE_TIER_UNKNOWN")] Unknown = 0,

    [OriginalName("MACHINE_TIER_UNSUPPORTED")] Unsupported = 1,

    [OriginalName("MACHINE_TIER_SILVER")] Silver = 2,

    [OriginalName("MACHINE_TIER_GOLD")] Gold = 3,

    [OriginalName("MACHINE_TIER_DIAMOND")] Diamond = 4,
  }

  /// <summary>
  /// Each nonzero member names one failed minimum requirement, numbered 1 to 15. A single value of
  /// this type can hold only one of them, so reporting several failures needs a repeated field or
  /// several events.
  /// </summary>
  public enum CompatibilityMinRequirement {
    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_UNKNOWN")]
    Unknown = 0,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_OS_VERSION_TOO_LOW")]
    OsVersionTooLow = 1,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_NOT_ENOUGH_PHYSICAL_CORES")]
    NotEnoughPhysicalCores = 2,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_NOT_ENOUGH_LOGICAL_CORES")]
    NotEnoughLogicalCores = 3,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_CPU_GENERATION_NOT_SUPPORTED")]
    CpuGenerationNotSupported = 4,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_AMD_NOT_SUPPORTED_YET")]
    AmdNotSupportedYet = 5,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_NOT_ENOUGH_RAM")]
    NotEnoughRam = 6,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_GPU_TIER_BELOW_REQUIRED")]
    GpuTierBelowRequired = 7,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_C_DRIVE_TYPE_IS_HDD")]
    CDriveTypeIsHdd = 8,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_NOT_ENOUGH_C_DRIVE_SPACE")]
    NotEnoughCDriveSpace = 9,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_HARDWARE_VIRTUALIZATION_DISABLED")]
    HardwareVirtualizationDisabled = 10,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_HYPER_V_DISABLED_AND_KNOWN_BAD")]
    HyperVDisabledAndKnownBad = 11,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_HYPER_V_DISABLED_AND_RISKY")]
    HyperVDisabledAndRisky = 12,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_USER_NOT_ADMINISTRATOR")]
    UserNotAdministrator = 13,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_OUT_OF_DATE_DRIVER_VERSION")]
    OutOfDateDriverVersion = 14,

    [OriginalName("COMPATIBILITY_MIN_REQUIREMENT_DISPLAY_NOT_FOUND")]
    DisplayNotFound = 15,
  }

  /// <summary>
  /// Unknown is 0 and Current is 4. The stale states Ancient, Outdated and OlderThanOs take 1 to 3.
  /// </summary>
  public enum GraphicsDriverCurrentness {
    [OriginalName("GRAPHICS_DRIVER_CURRENTNESS_UNKNOWN")]
    Unknown = 0,

    [OriginalName("GRAPHICS_DRIVER_CURRENTNESS_ANCIENT")]
    Ancient = 1,

    [OriginalName("GRAPHICS_DRIVER_CURRENTNESS_OUTDATED")]
    Outdated = 2,

    [OriginalName("GRAPHICS_DRIVER_CURRENTNESS_OLDER_THAN_OS")]
    OlderThanOs = 3,

    [OriginalName("GRAPHICS_DRIVER_CURRENTNESS_CURRENT")]
    Current = 4,
  }

  /// <summary>
  /// The C# members keep the InternetConnectivity prefix, for example
  /// InternetConnectivityDualStacked for INTERNET_CONNECTIVITY_DUAL_STACKED.
  /// </summary>
  public enum InternetConnectivityState {
    [OriginalName("INTERNET_CONNECTIVITY_UNKNOWN")]
    InternetConnectivityUnknown = 0,

    [OriginalName("INTERNET_CONNECTIVITY_NONE")]
    InternetConnectivityNone = 1,

    [OriginalName("INTERNET_CONNECTIVITY_IPV4")]
    InternetConnectivityIpv4 = 2,

    [OriginalName("INTERNET_CONNECTIVITY_IPV6")]
    InternetConnectivityIpv6 = 3,

    [OriginalName("INTERNET_CONNECTIVITY_DUAL_STACKED")]
    InternetConnectivityDualStacked = 4,
  }

  /// <summary>
  /// This enum gives the level only. The cause is held separately, as a HypervisorRiskReason.
  /// </summary>
  public enum HypervisorRiskLevel {
    [OriginalName("HYPERVISOR_RISK_LEVEL_UNKNOWN")]
    Unknown = 0,

    [OriginalName("HYPERVISOR_RISK_LEVEL_KNOWN_GOOD")]
    KnownGood = 1,

    [OriginalName("HYPERVISOR_RISK_LEVEL_KNOWN_BAD")]
    KnownBad = 2,

    [OriginalName("HYPERVISOR_RISK_LEVEL_RISKY")]
    Risky = 3,
  }

  /// <summary>
  /// Only two specific reasons exist beyond Unknown. Any other cause can only be recorded as
  /// Unknown unless a new number is added.
  /// </summary>
  public enum HypervisorRiskReason {
    [OriginalName("HYPERVISOR_RISK_REASON_UNKNOWN")]
    Unknown = 0,

    [OriginalName("HYPERVISOR_RISK_REASON_AMD_UMA_FRAME_BUFFER_SIZE_TOO_SMALL")]
    AmdUmaFrameBufferSizeTooSmall = 1,

    [OriginalName("HYPERVISOR_RISK_REASON_WINDOWS_ENHANCED_BIOMETRIC_SECURITY")]
    WindowsEnhancedBiometricSecurity = 2,
  }

  /// <summary>
  /// The OriginalName strings carry no type prefix, so JSON uses bare names such as UNKNOWN or
  /// SATA. The member TYPE_1394 appears in C# as Type1394.
  /// </summary>
  public enum DiskInterfaceType {
    [OriginalName("UNKNOWN")] Unknown = 0,
    [OriginalName("SCSI")] Scsi = 1,
    [OriginalName("HDC")] Hdc = 2,
    [OriginalName("IDE")] Ide = 3,
    [OriginalName("USB")] Usb = 4,
    [OriginalName("TYPE_1394")] Type1394 = 5,
    [OriginalName("ATAPI")] Atapi = 6,
    [OriginalName("ATA")] Ata = 7,
    [OriginalName("SSA")] Ssa = 8,
    [OriginalName("FIBRE_CHANNEL")] FibreChannel = 9,
    [OriginalName("RAID")] Raid = 10,
    [OriginalName("ISCSI")] Iscsi = 11,
    [OriginalName("SAS")] Sas = 12,
    [OriginalName("SATA")] Sata = 13,
    [OriginalName("SD")] Sd = 14,
    [OriginalName("MMC")] Mmc = 15,
    [OriginalName("FILE_BACKED_VIRTUAL")] FileBackedVirtual = 16,
    [OriginalName("STORAGE_SPACES")] StorageSpaces = 17,
    [OriginalName("NVME")] Nvme = 18,
  }

  /// <summary>
  /// The C# members keep the DiskMedia prefix, such as DiskMediaSsd, matching the OriginalName
  /// minus its underscores.
  /// </summary>
  public enum DiskMediaType {
    [OriginalName("DISK_MEDIA_UNKNOWN")] DiskMediaUnknown = 0,
    [OriginalName("DISK_MEDIA_HDD")] DiskMediaHdd = 1,
    [OriginalName("DISK_MEDIA_SSD")] DiskMediaSsd = 2,
    [OriginalName("DISK_MEDIA_SCM")] DiskMediaScm = 3,
  }
#endregion
}
