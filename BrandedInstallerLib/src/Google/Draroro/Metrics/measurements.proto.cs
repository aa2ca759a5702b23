#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Draroro.Metrics {

  #region Enums
  /// <summary>
  /// Enum for ABIs.
  /// </summary>
  public enum AndroidAbi {
    /// <summary>
    /// The guest ABI is either unknown or not Android (i.e This member of the
    /// enum doesn’t map to a real ABI).
    /// </summary>
    [pbr::OriginalName("UNKNOWN_ANDROID_ABI")] UnknownAndroidAbi = 0,
    /// <summary>
    /// The wire values 1 to 4 have no ordering meaning. X8664 is 3 and X86 is 4, so code should
    /// compare by name and not by number range.
    /// </summary>
    [pbr::OriginalName("ARM64_V8A")] Arm64V8A = 1,
    [pbr::OriginalName("ARMEABI_V7A")] ArmeabiV7A = 2,
    /// <summary>
    /// The C# name drops the underscore in X86_64, but the OriginalName attribute keeps the wire
    /// spelling for JSON and reflection.
    /// </summary>
    [pbr::OriginalName("X86_64")] X8664 = 3,
    [pbr::OriginalName("X86")] X86 = 4,
  }

  /// <summary>
  /// Enum to track the user acquisition source.
  /// </summary>
  public enum AcquisitionSource {
    /// <summary>
    /// Zero is the default, so a record that never set its source reads back as Unknown. Deprecated
    /// and legacy members keep their numbers so older records still parse.
    /// </summary>
    [pbr::OriginalName("ACQUISITION_SOURCE_UNKNOWN")] Unknown = 0,
    /// <summary>
    /// WebSKY
    /// </summary>
    [pbr::OriginalName("ACQUISITION_SOURCE_WEBSKY_DETAILS_PAGE")] WebskyDetailsPage = 1,
    /// <summary>
    /// Legacy
    /// </summary>
    [pbr::OriginalName("ACQUISITION_SOURCE_MICROSITE")] Microsite = 2,
    /// <summary>
    /// Legacy
    /// </summary>
    [pbr::OriginalName("ACQUISITION_SOURCE_PREINSTALL")] Preinstall = 3,
    /// <summary>
    /// Deprecated
    /// </summary>
    [pbr::OriginalName("ACQUISITION_SOURCE_WEBSKY_SEARCH_PAGE")] WebskySearchPage = 4,
    /// <summary>
    /// Deprecated
    /// </summary>
    [pbr::OriginalName("ACQUISITION_SOURCE_WEBSKY_HOME_PAGE")] WebskyHomePage = 5,
    /// <summary>
    /// other websky sources
    /// </summary>
    [pbr::OriginalName("ACQUISITION_SOURCE_WEBSKY_OTHER")] WebskyOther = 6,
  }

  #endregion

}

#endregion Designer generated code
