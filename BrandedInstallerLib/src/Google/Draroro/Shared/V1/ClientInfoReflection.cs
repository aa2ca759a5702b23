#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
namespace Google.Draroro.Shared.V1 {

  /// <summary>
  /// Holder for reflection information of client_info.proto, the file of BattlestarClientInfo
  /// (BattlestarClientInfo.cs holds the message classes, not this
  /// part). The descriptor below is protoc's serialization of this source, whose fields, numbers
  /// and enums are those of BattlestarClientInfo.cs:
  /// <code>
  ///   syntax = "proto2";
  ///
  ///   package play.games.battlestar.shared.v1;
  ///
  ///   option csharp_namespace = "Google.Draroro.Shared.V1";
  ///
  ///   message BattlestarClientInfo {
  ///     optional string build_version = 1;
  ///     optional string build_type = 4;
  ///     optional string omaha_channel = 5;
  ///     optional BattlestarClientType battlestar_client_type = 2;
  ///     optional GraphicsCapabilities graphics_capabilities = 3;
  ///     optional BattlestarMachineTier battlestar_machine_tier = 6;
  ///     optional HypervisorType hypervisor_type = 7;
  ///
  ///     enum BattlestarClientType {
  ///       CLIENT_UNKNOWN = 0;
  ///       EMULATOR = 1;
  ///       PHENOTYPE = 2;
  ///       SERVICE = 3;
  ///       CLIENT = 4;
  ///       INSTALLER = 5;
  ///       HYPERVISOR = 6;
  ///     }
  ///
  ///     enum BattlestarMachineTier {
  ///       TIER_UNKNOWN = 0;
  ///       UNSUPPORTED = 1;
  ///       SILVER = 2;
  ///       GOLD = 3;
  ///       DIAMOND = 4;
  ///     }
  ///
  ///     enum HypervisorType {
  ///       UNKNOWN = 0;
  ///       WHPX = 1;
  ///       GHAXM = 2;
  ///     }
  ///
  ///     message GraphicsCapabilities {
  ///       optional bool guest_angle = 1;
  ///     }
  ///   }
  /// </code>
  /// </summary>
  public static partial class ClientInfoReflection {

    #region Descriptor
    /// <summary>File descriptor for play/games/battlestar/shared/v1/proto/client_info.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ClientInfoReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjdwbGF5L2dhbWVzL2JhdHRsZXN0YXIvc2hhcmVkL3YxL3Byb3RvL2NsaWVu",
            "dF9pbmZvLnByb3RvEh9wbGF5LmdhbWVzLmJhdHRsZXN0YXIuc2hhcmVkLnYx",
            "Ir0GChRCYXR0bGVzdGFyQ2xpZW50SW5mbxIVCg1idWlsZF92ZXJzaW9uGAEg",
            "ASgJEhIKCmJ1aWxkX3R5cGUYBCABKAkSFQoNb21haGFfY2hhbm5lbBgFIAEo",
            "CRJqChZiYXR0bGVzdGFyX2NsaWVudF90eXBlGAIgASgOMkoucGxheS5nYW1l",
            "cy5iYXR0bGVzdGFyLnNoYXJlZC52MS5CYXR0bGVzdGFyQ2xpZW50SW5mby5C",
            "YXR0bGVzdGFyQ2xpZW50VHlwZRJpChVncmFwaGljc19jYXBhYmlsaXRpZXMY",
            "AyABKAsySi5wbGF5LmdhbWVzLmJhdHRsZXN0YXIuc2hhcmVkLnYxLkJhdHRs",
            "ZXN0YXJDbGllbnRJbmZvLkdyYXBoaWNzQ2FwYWJpbGl0aWVzEmwKF2JhdHRs",
            "ZXN0YXJfbWFjaGluZV90aWVyGAYgASgOMksucGxheS5nYW1lcy5iYXR0bGVz",
            "dGFyLnNoYXJlZC52MS5CYXR0bGVzdGFyQ2xpZW50SW5mby5CYXR0bGVzdGFy",
            "TWFjaGluZVRpZXISXQoPaHlwZXJ2aXNvcl90eXBlGAcgASgOMkQucGxheS5n",
            "YW1lcy5iYXR0bGVzdGFyLnNoYXJlZC52MS5CYXR0bGVzdGFyQ2xpZW50SW5m",
            "by5IeXBlcnZpc29yVHlwZRorChRHcmFwaGljc0NhcGFiaWxpdGllcxITCgtn",
            "dWVzdF9hbmdsZRgBIAEoCCJ/ChRCYXR0bGVzdGFyQ2xpZW50VHlwZRISCg5D",
            "TElFTlRfVU5LTk9XThAAEgwKCEVNVUxBVE9SEAESDQoJUEhFTk9UWVBFEAIS",
            "CwoHU0VSVklDRRADEgoKBkNMSUVOVBAEEg0KCUlOU1RBTExFUhAFEg4KCkhZ",
            "UEVSVklTT1IQBiJdChVCYXR0bGVzdGFyTWFjaGluZVRpZXISEAoMVElFUl9V",
            "TktOT1dOEAASDwoLVU5TVVBQT1JURUQQARIKCgZTSUxWRVIQAhIICgRHT0xE",
            "EAMSCwoHRElBTU9ORBAEIjIKDkh5cGVydmlzb3JUeXBlEgsKB1VOS05PV04Q",
            "ABIICgRXSFBYEAESCQoFR0hBWE0QAkIbqgIYR29vZ2xlLkRyYXJvcm8uU2hh",
            "cmVkLlYx"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarClientInfo), global::Google.Draroro.Shared.V1.BattlestarClientInfo.Parser, new[]{ "BuildVersion", "BuildType", "OmahaChannel", "BattlestarClientType", "GraphicsCapabilities", "BattlestarMachineTier", "HypervisorType" }, null, new[]{ typeof(global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarClientType), typeof(global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarMachineTier), typeof(global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.HypervisorType) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.GraphicsCapabilities), global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.GraphicsCapabilities.Parser, new[]{ "GuestAngle" }, null, null, null, null)})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
