/*
 * Declares two Protocol Buffers enumerations. Each integer value is the number sent on the wire,
 * and each OriginalName attribute keeps the schema's prefixed name, which Google.Protobuf
 * reflection and JSON formatting use to map a C# member to its proto name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Draroro.Metrics {
  #region Enums
  public enum TextureFormat {
    /// <summary>
    /// Zero is the proto3 default, so a field of this type that was never set reads as Unknown.
    /// </summary>
    [pbr::OriginalName("TEXTURE_FORMAT_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("TEXTURE_FORMAT_UNCOMPRESSED")] Uncompressed = 1,
    [pbr::OriginalName("TEXTURE_FORMAT_BC1")] Bc1 = 2,
    [pbr::OriginalName("TEXTURE_FORMAT_BC2")] Bc2 = 3,
    [pbr::OriginalName("TEXTURE_FORMAT_BC3")] Bc3 = 4,
    [pbr::OriginalName("TEXTURE_FORMAT_BC4")] Bc4 = 5,
    [pbr::OriginalName("TEXTURE_FORMAT_BC5")] Bc5 = 6,
    [pbr::OriginalName("TEXTURE_FORMAT_BC6H")] Bc6H = 7,
    [pbr::OriginalName("TEXTURE_FORMAT_BC7")] Bc7 = 8,
    [pbr::OriginalName("TEXTURE_FORMAT_ETC2")] Etc2 = 9,
    [pbr::OriginalName("TEXTURE_FORMAT_EAC")] Eac = 10,
    [pbr::OriginalName("TEXTURE_FORMAT_ASTC")] Astc = 11,
    [pbr::OriginalName("TEXTURE_FORMAT_PVRTC1")] Pvrtc1 = 12,
    [pbr::OriginalName("TEXTURE_FORMAT_PVRTC2")] Pvrtc2 = 13,
  }

  /// <summary>
  /// No size thresholds are defined here, only names and wire numbers. Unknown at zero is again the
  /// value of an unset field.
  /// </summary>
  public enum TextureSizeBucket {
    [pbr::OriginalName("TEXTURE_SIZE_BUCKET_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("TEXTURE_SIZE_BUCKET_SMALL")] Small = 1,
    [pbr::OriginalName("TEXTURE_SIZE_BUCKET_MEDIUM")] Medium = 2,
    [pbr::OriginalName("TEXTURE_SIZE_BUCKET_LARGE")] Large = 3,
  }

  #endregion

}

#endregion Designer generated code
