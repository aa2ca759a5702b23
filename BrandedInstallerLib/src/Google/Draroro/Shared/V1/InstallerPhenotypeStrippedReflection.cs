/*
 * Builds the protobuf file descriptor for the installer experiment flag messages and exposes it
 * through a static property. The static constructor decodes an embedded base64 descriptor and
 * links it to the C# message types, their parsers and their property names, so reflection-based
 * protobuf code can map each field to a property. The type info nests the same way the messages
 * do: InstallerExperimentFlags holds Features, and Features holds four sub-messages. One of those,
 * Thinstaller, carries the nested enum ExperimentState.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Draroro.Shared.V1 {

  /// <summary>Holder for reflection information generated from installer_phenotype_stripped.proto</summary>
  public static class InstallerPhenotypeStrippedReflection {

    #region Descriptor
    /// <summary>File descriptor for installer_phenotype_stripped.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first runs the static constructor, so callers outside the class
      // never see it unset.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before any static member is first used, and makes that first run
    /// thread-safe. If decoding or building throws, the error surfaces as a
    /// TypeInitializationException, and the class stays unusable for the rest of the process.
    /// </summary>
    static InstallerPhenotypeStrippedReflection() {
      // The serialized descriptor is split into string chunks, joined, and then base64-decoded.
      // Changing any chunk alters the decoded bytes, which can break parsing or stop the fields
      // from lining up with the C# types listed below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkhwbGF5L2dhbWVzL2JhdHRsZXN0YXIvc2hhcmVkL3YxL3Byb3RvL2luc3Rh",
            "bGxlcl9waGVub3R5cGVfc3RyaXBwZWQucHJvdG8SDWhwZS5zaGFyZWQudjEi",
            "4wgKGEluc3RhbGxlckV4cGVyaW1lbnRGbGFncxJCCghmZWF0dXJlcxgBIAEo",
            "CzIwLmhwZS5zaGFyZWQudjEuSW5zdGFsbGVyRXhwZXJpbWVudEZsYWdzLkZl",
            "YXR1cmVzEhgKEGV4cGVyaW1lbnRfdG9rZW4YAiABKAwSGwoTc2VydmVyX3Rp",
            "bWVzdGFtcF9tcxgDIAEoAxIXCg96d2llYmFja19jb29raWUYBCABKAkasgcK",
            "CEZlYXR1cmVzElIKDHRlc3RfZmVhdHVyZRgBIAEoCzI8LmhwZS5zaGFyZWQu",
            "djEuSW5zdGFsbGVyRXhwZXJpbWVudEZsYWdzLkZlYXR1cmVzLlRlc3RGZWF0",
            "dXJlElcKD3VhY19zaGllbGRfaWNvbhgCIAEoCzI+LmhwZS5zaGFyZWQudjEu",
            "SW5zdGFsbGVyRXhwZXJpbWVudEZsYWdzLkZlYXR1cmVzLlVhY1NoaWVsZElj",
            "b24SdgofY3VzdG9tX2luc3RhbGxfbG9jYXRpb25fZmVhdHVyZRgDIAEoCzJN",
            "LmhwZS5zaGFyZWQudjEuSW5zdGFsbGVyRXhwZXJpbWVudEZsYWdzLkZlYXR1",
            "cmVzLkN1c3RvbUluc3RhbGxMb2NhdGlvbkZlYXR1cmUSUQoLdGhpbnN0YWxs",
            "ZXIYBCABKAsyPC5ocGUuc2hhcmVkLnYxLkluc3RhbGxlckV4cGVyaW1lbnRG",
            "bGFncy5GZWF0dXJlcy5UaGluc3RhbGxlchpwCgtUZXN0RmVhdHVyZRIWCg50",
            "ZXN0X2Jvb2xfZmxhZxgBIAEoCBIVCg10ZXN0X2ludF9mbGFnGAIgASgDEhgK",
            "EHRlc3RfZG91YmxlX2ZsYWcYAyABKAESGAoQdGVzdF9zdHJpbmdfZmxhZxgE",
            "IAEoCRogCg1VYWNTaGllbGRJY29uEg8KB2VuYWJsZWQYASABKAgasAEKHEN1",
            "c3RvbUluc3RhbGxMb2NhdGlvbkZlYXR1cmUSLgomZW5mb3JjZV9zZWN1cmVf",
            "Y3VzdG9tX2luc3RhbGxfbG9jYXRpb24YASABKAgSJwofZGF0YV9pbl9jdXN0",
            "b21faW5zdGFsbF9sb2NhdGlvbhgCIAEoCBI3Ci9zaG93X3VuaW5zdGFsbF9p",
            "bnN0cnVjdGlvbl9mb3JfZXhpc3RpbmdfaW5zdGFsbBgDIAEoCBrmAQoLVGhp",
            "bnN0YWxsZXISZgoQZXhwZXJpbWVudF9zdGF0ZRgBIAEoDjJMLmhwZS5zaGFy",
            "ZWQudjEuSW5zdGFsbGVyRXhwZXJpbWVudEZsYWdzLkZlYXR1cmVzLlRoaW5z",
            "dGFsbGVyLkV4cGVyaW1lbnRTdGF0ZSJvCg9FeHBlcmltZW50U3RhdGUSIAoc",
            "RVhQRVJJTUVOVF9TVEFURV9VTlNQRUNJRklFRBAAEhwKGEVYUEVSSU1FTlRf",
            "U1RBVEVfQ09OVFJPTBABEhwKGEVYUEVSSU1FTlRfU1RBVEVfRU5BQkxFRBAC",
            "QheqAhRHb29nbGUuSHBlLlNoYXJlZC5WMWIGcHJvdG8z"));
      // The empty dependency array means this descriptor imports no other proto files. The outer
      // nulls mean there are no top-level enums or extensions. In each message entry the property
      // names are matched to the descriptor's fields by position, so reordering them would map
      // values to the wrong properties. Only Thinstaller passes an enum type list, because it is
      // the only message here that declares a nested enum.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.InstallerExperimentFlags), global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Parser, new[]{ "Features", "ExperimentToken", "ServerTimestampMs", "ZwiebackCookie" }, null, null, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features), global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Parser, new[]{ "TestFeature", "UacShieldIcon", "CustomInstallLocationFeature", "Thinstaller" }, null, null, null, new pbr::GeneratedClrTypeInfo[] {
                new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.TestFeature), global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.TestFeature.Parser, new[]{ "TestBoolFlag", "TestIntFlag", "TestDoubleFlag", "TestStringFlag" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.UacShieldIcon), global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.UacShieldIcon.Parser, new[]{ "Enabled" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.CustomInstallLocationFeature), global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.CustomInstallLocationFeature.Parser, new[]{ "EnforceSecureCustomInstallLocation", "DataInCustomInstallLocation", "ShowUninstallInstructionForExistingInstall" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.Thinstaller), global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.Thinstaller.Parser, new[]{ "ExperimentState" }, null, new[]{ typeof(global::Google.Draroro.Shared.V1.InstallerExperimentFlags.Types.Features.Types.Thinstaller.Types.ExperimentState) }, null, null)})})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
