/*
 * Builds the protobuf reflection descriptor for the installer parameter message types once per
 * process and exposes it through a static property. The static constructor decodes an embedded
 * base64 string into serialized descriptor bytes. It passes them to
 * FileDescriptor.FromGeneratedCode together with a tree of GeneratedClrTypeInfo entries. Each
 * entry binds a CLR message class, its parser, its property names and its nested enum types to the
 * matching descriptor entry. That binding means this holder and the referenced message classes
 * must be regenerated together.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Draroro.Shared.V1 {

/// <summary>Holder for reflection information generated from play/games/battlestar/shared/v1/proto/battlestar_installer_params.proto</summary>
public static class BattlestarInstallerParamsReflection {
  #region Descriptor
  /// <summary>File descriptor for play/games/battlestar/shared/v1/proto/battlestar_installer_params.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // Returns the value set by the static constructor. C# runs that constructor before the first
    // access to any static member, so callers do not see null. If construction threw, every access
    // raises TypeInitializationException instead.
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned once in the static constructor and never reassigned in this code.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The runtime runs this once and thread-safely before first use. A malformed string or
  /// descriptor makes the exception surface as TypeInitializationException, and the type stays
  /// unusable for the rest of the process.
  /// </summary>
  static BattlestarInstallerParamsReflection() {
    // The pieces are joined before decoding, so only the full concatenated text has to be valid
    // base64. Hand-editing any piece risks a FormatException here or a parse failure in
    // FromGeneratedCode, which is why it should be regenerated rather than edited.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CkdwbGF5L2dhbWVzL2JhdHRsZXN0YXIvc2hhcmVkL3YxL3Byb3RvL2JhdHRs",
          "ZXN0YXJfaW5zdGFsbGVyX3BhcmFtcy5wcm90bxIfcGxheS5nYW1lcy5iYXR0",
          "bGVzdGFyLnNoYXJlZC52MSLeDgoZQmF0dGxlc3Rhckluc3RhbGxlclBhcmFt",
          "cxJkChBhY3F1aXNpdGlvbl9pbmZvGAEgASgLMkoucGxheS5nYW1lcy5iYXR0",
          "bGVzdGFyLnNoYXJlZC52MS5CYXR0bGVzdGFySW5zdGFsbGVyUGFyYW1zLkFj",
          "cXVpc2l0aW9uSW5mbxJkChBwYXJ0bmVyc2hpcF9pbmZvGAIgASgLMkoucGxh",
          "eS5nYW1lcy5iYXR0bGVzdGFyLnNoYXJlZC52MS5CYXR0bGVzdGFySW5zdGFs",
          "bGVyUGFyYW1zLlBhcnRuZXJzaGlwSW5mbxIiChp0ZXJtc19vZl9zZXJ2aWNl",
          "X2FncmVlbWVudBgDIAEoCBJwChZiZWhhdmlvcl9jdXN0b21pemF0aW9uGAQg",
          "ASgLMlAucGxheS5nYW1lcy5iYXR0bGVzdGFyLnNoYXJlZC52MS5CYXR0bGVz",
          "dGFySW5zdGFsbGVyUGFyYW1zLkJlaGF2aW9yQ3VzdG9taXphdGlvbhJ1Chlp",
          "bnN0YWxsZXJfZXhwZXJpbWVudF9pbmZvGAUgASgLMlIucGxheS5nYW1lcy5i",
          "YXR0bGVzdGFyLnNoYXJlZC52MS5CYXR0bGVzdGFySW5zdGFsbGVyUGFyYW1z",
          "Lkluc3RhbGxlckV4cGVyaW1lbnRJbmZvGu0FCg9BY3F1aXNpdGlvbkluZm8S",
          "eAoSYWNxdWlzaXRpb25fc291cmNlGAEgASgOMlwucGxheS5nYW1lcy5iYXR0",
          "bGVzdGFyLnNoYXJlZC52MS5CYXR0bGVzdGFySW5zdGFsbGVyUGFyYW1zLkFj",
          "cXVpc2l0aW9uSW5mby5BY3F1aXNpdGlvblNvdXJjZRIMCgRwY2lkGAIgASgJ",
          "EhgKEHJlZmVycmVyX3BhY2thZ2UYAyABKAkSJAoccmVmZXJyZXJfY2FtcGFp",
          "Z25fcGFyYW1ldGVycxgEIAEoCRIaChJ0b3Bfb2ZfZnVubmVsX2RhdGUYBSAB",
          "KAUSGQoRZ2FtZV9wYWNrYWdlX25hbWUYBiABKAki2gMKEUFjcXVpc2l0aW9u",
          "U291cmNlEh4KGkFDUVVJU0lUSU9OX1NPVVJDRV9VTktOT1dOEAASKgomQUNR",
          "VUlTSVRJT05fU09VUkNFX1dFQlNLWV9ERVRBSUxTX1BBR0UQARIgChxBQ1FV",
          "SVNJVElPTl9TT1VSQ0VfTUlDUk9TSVRFEAISIQodQUNRVUlTSVRJT05fU09V",
          "UkNFX1BSRUlOU1RBTEwQAxIpCiVBQ1FVSVNJVElPTl9TT1VSQ0VfV0VCU0tZ",
          "X1NFQVJDSF9QQUdFEAQSJwojQUNRVUlTSVRJT05fU09VUkNFX1dFQlNLWV9I",
          "T01FX1BBR0UQBRIjCh9BQ1FVSVNJVElPTl9TT1VSQ0VfV0VCU0tZX09USEVS",
          "EAYSLQopQUNRVUlTSVRJT05fU09VUkNFX1dFQlNLWV9QQ19ERVRBSUxTX1BB",
          "R0UQBxIzCi9BQ1FVSVNJVElPTl9TT1VSQ0VfV0VCU0tZX0NBTVBBSUdOX0RF",
          "VEFJTFNfUEFHRRAIEjEKLUFDUVVJU0lUSU9OX1NPVVJDRV9IQVJEV0FSRV9D",
          "T01QT05FTlRfSU5TVEFMTBAJEiQKIEFDUVVJU0lUSU9OX1NPVVJDRV9VR1Bf",
          "TUlDUk9TSVRFEAoaKQoPUGFydG5lcnNoaXBJbmZvEhYKDnJsel9icmFuZF9j",
          "b2RlGAEgASgJGqUCChVCZWhhdmlvckN1c3RvbWl6YXRpb24ShQEKFnN5c3Rl",
          "bV9jb21wYXRfYmVoYXZpb3IYASABKA4yZS5wbGF5LmdhbWVzLmJhdHRsZXN0",
          "YXIuc2hhcmVkLnYxLkJhdHRsZXN0YXJJbnN0YWxsZXJQYXJhbXMuQmVoYXZp",
          "b3JDdXN0b21pemF0aW9uLlN5c3RlbUNvbXBhdEJlaGF2aW9yIoMBChRTeXN0",
          "ZW1Db21wYXRCZWhhdmlvchIiCh5TWVNURU1fQ09NUEFUX0JFSEFWSU9SX1VO",
          "S05PV04QABIiCh5TWVNURU1fQ09NUEFUX0JFSEFWSU9SX0RFRkFVTFQQARIj",
          "Ch9TWVNURU1fQ09NUEFUX0JFSEFWSU9SX1NVUFBSRVNTEAIapAIKF0luc3Rh",
          "bGxlckV4cGVyaW1lbnRJbmZvEn0KE3JlcXVpcmVfZ2RzX2luc3RhbGwYASAB",
          "KA4yYC5wbGF5LmdhbWVzLmJhdHRsZXN0YXIuc2hhcmVkLnYxLkJhdHRsZXN0",
          "YXJJbnN0YWxsZXJQYXJhbXMuSW5zdGFsbGVyRXhwZXJpbWVudEluZm8uRmVh",
          "dHVyZVN0YXR1cyKJAQoNRmVhdHVyZVN0YXR1cxIaChZGRUFUVVJFX1NUQVRV",
          "U19VTktOT1dOEAASGwoXRkVBVFVSRV9TVEFUVVNfRElTQUJMRUQQARIjCh9G",
          "RUFUVVJFX1NUQVRVU19ESVNBQkxFRF9DT05UUk9MEAISGgoWRkVBVFVSRV9T",
          "VEFUVVNfRU5BQkxFRBADQkUKKmNvbS5nb29nbGUucGxheS5nYW1lcy5iYXR0",
          "bGVzdGFyLnNoYXJlZC52MVABqgIUR29vZ2xlLkhwZS5TaGFyZWQuVjE="));
    // The empty array declares that this descriptor depends on no other proto files. The outer
    // GeneratedClrTypeInfo has no file-level enums or extensions, only the top-level message. For
    // each message entry, the arguments are, in order: CLR type, parser, property names, oneof
    // names, nested enum types, extensions and nested message infos. The property names are paired
    // with the descriptor's fields by position, so the top message's five names must follow the
    // declared field order. The top message lists four nested message entries. AcquisitionInfo,
    // BehaviorCustomization and InstallerExperimentInfo each register one nested enum type, and
    // PartnershipInfo registers none. None of them declares a oneof or an extension.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams), global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Parser, new[]{ "AcquisitionInfo", "PartnershipInfo", "TermsOfServiceAgreement", "BehaviorCustomization", "InstallerExperimentInfo" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.AcquisitionInfo), global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.AcquisitionInfo.Parser, new[]{ "AcquisitionSource", "Pcid", "ReferrerPackage", "ReferrerCampaignParameters", "TopOfFunnelDate", "GamePackageName" }, null, new[]{ typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.AcquisitionInfo.Types.AcquisitionSource) }, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.PartnershipInfo), global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.PartnershipInfo.Parser, new[]{ "RlzBrandCode" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.BehaviorCustomization), global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.BehaviorCustomization.Parser, new[]{ "SystemCompatBehavior" }, null, new[]{ typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.BehaviorCustomization.Types.SystemCompatBehavior) }, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.InstallerExperimentInfo), global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.InstallerExperimentInfo.Parser, new[]{ "RequireGdsInstall" }, null, new[]{ typeof(global::Google.Draroro.Shared.V1.BattlestarInstallerParams.Types.InstallerExperimentInfo.Types.FeatureStatus) }, null, null)
          })
        }));
  }
  #endregion
}
}
#endregion Designer generated code
