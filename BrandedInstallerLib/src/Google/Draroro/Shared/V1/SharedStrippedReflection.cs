#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Draroro.Shared.V1 {

  /// <summary>Holder for reflection information generated from play/games/battlestar/shared/v1/proto/shared_stripped.proto</summary>
  public static class SharedStrippedReflection {

    #region Descriptor
    /// <summary>File descriptor for play/games/battlestar/shared/v1/proto/shared_stripped.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has already run by the time this getter executes, so after a
      // successful start callers never see null here. If that constructor threw, for example on
      // malformed Base64 or a type map that does not fit the descriptor bytes, the runtime
      // remembers the failure. Every later read of this property then throws
      // TypeInitializationException, with the original error as its inner exception. Each call
      // returns the same instance, so callers may compare the descriptor by reference.
      get { return descriptor; }
    }
    /// <summary>
    /// Written exactly once, at the end of the static constructor, and never reassigned in this
    /// class. No lock guards it, because the runtime runs a type's static constructor on a single
    /// thread and makes other threads that touch the type wait until it finishes. Every reader
    /// therefore sees the completed value.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs its two steps in a fixed order. The bytes must be decoded before FromGeneratedCode can
    /// parse them, and the field is assigned only after that call returns, so a failure in either
    /// step leaves no half-built descriptor visible. The runtime starts this constructor on the
    /// first access to any static member of the class, and nothing in this class calls it directly.
    /// </summary>
    static SharedStrippedReflection() {
      // String.Concat joins the quoted pieces into one string before any decoding happens. The
      // pieces mean nothing alone and must stay in their order: inserting, dropping or reordering
      // one changes the bytes or makes the text invalid Base64. Convert.FromBase64String throws
      // FormatException on a bad character or an invalid length, and that exception surfaces as a
      // type initialization failure. The resulting bytes are a serialized protobuf descriptor, and
      // in this class only FromGeneratedCode below reads them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjtwbGF5L2dhbWVzL2JhdHRsZXN0YXIvc2hhcmVkL3YxL3Byb3RvL3NoYXJl",
            "ZF9zdHJpcHBlZC5wcm90bxINaHBlLnNoYXJlZC52MSK1DQoLR2FtZVNldHRp",
            "bmcSFAoMcGFja2FnZV9uYW1lGAEgASgJEhMKBnJlbW92ZRgCIAEoCEgAiAEB",
            "EiQKE3NwZWVkX2J1bXBfZGlzYWJsZWQYAyABKAhCAhgBSAGIAQESFgoJaW5w",
            "dXRfbWFwGAQgASgMSAKIAQESTQoScmVzb2x1dGlvbl9zZXR0aW5nGAUgASgL",
            "MiwuaHBlLnNoYXJlZC52MS5HYW1lU2V0dGluZy5SZXNvbHV0aW9uU2V0dGlu",
            "Z0gDiAEBEkUKDnZvbHVtZV9zZXR0aW5nGAYgASgLMiguaHBlLnNoYXJlZC52",
            "MS5HYW1lU2V0dGluZy5Wb2x1bWVTZXR0aW5nSASIAQESQwoLd2luZG93X21v",
            "ZGUYByABKA4yJS5ocGUuc2hhcmVkLnYxLkdhbWVTZXR0aW5nLldpbmRvd01v",
            "ZGVCAhgBSAWIAQESQgoOdm1fd2luZG93X21vZGUYCCABKA4yJS5ocGUuc2hh",
            "cmVkLnYxLkdhbWVTZXR0aW5nLldpbmRvd01vZGVIBogBARJdChtjb250cm9s",
            "X2hpbnRfY2FudmFzX3NldHRpbmcYCSABKAsyMy5ocGUuc2hhcmVkLnYxLkdh",
            "bWVTZXR0aW5nLkNvbnRyb2xIaW50Q2FudmFzU2V0dGluZ0gHiAEBEhsKDm1v",
            "bml0b3JfaGFuZGxlGAsgASgDSAiIAQESHwoScHJvdmlkZWRfaW5wdXRfbWFw",
            "GAwgASgMSAmIAQESRgoPZnBzX2NhcF9zZXR0aW5nGA0gASgLMiguaHBlLnNo",
            "YXJlZC52MS5HYW1lU2V0dGluZy5GcHNDYXBTZXR0aW5nSAqIAQESTQoSc2lk",
            "ZWJhcl92aXNpYmlsaXR5GA4gASgOMiwuaHBlLnNoYXJlZC52MS5HYW1lU2V0",
            "dGluZy5TaWRlYmFyVmlzaWJpbGl0eUgLiAEBEloKGXNoYXJwZW5pbmdfZmls",
            "dGVyX3NldHRpbmcYDyABKAsyMi5ocGUuc2hhcmVkLnYxLkdhbWVTZXR0aW5n",
            "LlNoYXJwZW5pbmdGaWx0ZXJTZXR0aW5nSAyIAQESHgoWcmVqZWN0ZWRfaW5w",
            "dXRfbWFwX2lkcxgQIAMoDBInChpsYXN0X3VzZXJfY3VzdG9tX2lucHV0X21h",
            "cBgRIAEoDEgNiAEBGoQBChFSZXNvbHV0aW9uU2V0dGluZxI1ChFob3N0X2Rp",
            "c3BsYXlfc2l6ZRgBIAEoCzIaLmhwZS5zaGFyZWQudjEuRGlzcGxheVNpemUS",
            "OAoUYW5kcm9pZF9kaXNwbGF5X3NpemUYAiABKAsyGi5ocGUuc2hhcmVkLnYx",
            "LkRpc3BsYXlTaXplGjEKDVZvbHVtZVNldHRpbmcSDgoGdm9sdW1lGAEgASgC",
            "EhAKCGlzX211dGVkGAIgASgIGjEKGENvbnRyb2xIaW50Q2FudmFzU2V0dGlu",
            "ZxIVCg1oaWRlX29uX3N0YXJ0GAEgASgIGiAKDUZwc0NhcFNldHRpbmcSDwoH",
            "ZnBzX2NhcBgBIAEoBRoqChdTaGFycGVuaW5nRmlsdGVyU2V0dGluZxIPCgdl",
            "bmFibGVkGAEgASgIIlsKCldpbmRvd01vZGUSFwoTV0lORE9XX01PREVfVU5L",
            "Tk9XThAAEhoKFldJTkRPV19NT0RFX0ZVTExTQ1JFRU4QARIYChRXSU5ET1df",
            "TU9ERV9XSU5ET1dFRBACIncKEVNpZGViYXJWaXNpYmlsaXR5Eh4KGlNJREVC",
            "QVJfVklTSUJJTElUWV9VTktOT1dOEAASIgoeU0lERUJBUl9WSVNJQklMSVRZ",
            "X05PVF9WSVNJQkxFEAESHgoaU0lERUJBUl9WSVNJQklMSVRZX1ZJU0lCTEUQ",
            "AkIJCgdfcmVtb3ZlQhYKFF9zcGVlZF9idW1wX2Rpc2FibGVkQgwKCl9pbnB1",
            "dF9tYXBCFQoTX3Jlc29sdXRpb25fc2V0dGluZ0IRCg9fdm9sdW1lX3NldHRp",
            "bmdCDgoMX3dpbmRvd19tb2RlQhEKD192bV93aW5kb3dfbW9kZUIeChxfY29u",
            "dHJvbF9oaW50X2NhbnZhc19zZXR0aW5nQhEKD19tb25pdG9yX2hhbmRsZUIV",
            "ChNfcHJvdmlkZWRfaW5wdXRfbWFwQhIKEF9mcHNfY2FwX3NldHRpbmdCFQoT",
            "X3NpZGViYXJfdmlzaWJpbGl0eUIcChpfc2hhcnBlbmluZ19maWx0ZXJfc2V0",
            "dGluZ0IdChtfbGFzdF91c2VyX2N1c3RvbV9pbnB1dF9tYXBKBAgKEAsiRAoP",
            "R2FtZVNldHRpbmdJbmZvEjEKDWdhbWVfc2V0dGluZ3MYASADKAsyGi5ocGUu",
            "c2hhcmVkLnYxLkdhbWVTZXR0aW5nIqMDChFVc2VyU2V0dGluZ3NTdGF0ZRIr",
            "CiN1c2FnZV9kaWFnbm9zdGljc19yZXBvcnRpbmdfZW5hYmxlZBgBIAEoCBIg",
            "ChhnYW1lX2F1dG9fdXBkYXRlX2VuYWJsZWQYAiABKAgSOQoRZ2FtZV9zZXR0",
            "aW5nX2luZm8YAyABKAsyHi5ocGUuc2hhcmVkLnYxLkdhbWVTZXR0aW5nSW5m",
            "bxImCh5iYXR0bGVzdGFyX2F1dG9fdXBkYXRlX2VuYWJsZWQYBCABKAgSTQob",
            "ZGVza3RvcF9zaG9ydGN1dF9wcmVmZXJlbmNlGAUgASgOMiguaHBlLnNoYXJl",
            "ZC52MS5EZXNrdG9wU2hvcnRjdXRQcmVmZXJlbmNlEi4KC2N1cnNvcl90eXBl",
            "GAYgASgOMhkuaHBlLnNoYXJlZC52MS5DdXJzb3JUeXBlEi4KJmhhc19nYW1l",
            "X3Nlc3Npb25fbGF1bmNoZWRfc3VjY2Vzc2Z1bGx5GAcgASgIEi0KB3VzZXJf",
            "aWQYCCABKAsyHC5ocGUuc2hhcmVkLnYxLkFuZHJvaWRVc2VySWQimAQKGUNo",
            "YW5nZVVzZXJTZXR0aW5nc1JlcXVlc3QSSwoNdXNlcl9zZXR0aW5ncxgBIAMo",
            "CzI0LmhwZS5zaGFyZWQudjEuQ2hhbmdlVXNlclNldHRpbmdzUmVxdWVzdC5V",
            "c2VyU2V0dGluZxItCgd1c2VyX2lkGAIgASgLMhwuaHBlLnNoYXJlZC52MS5B",
            "bmRyb2lkVXNlcklkGv4CCgtVc2VyU2V0dGluZxItCiN1c2FnZV9kaWFnbm9z",
            "dGljc19yZXBvcnRpbmdfZW5hYmxlZBgBIAEoCEgAEiIKGGdhbWVfYXV0b191",
            "cGRhdGVfZW5hYmxlZBgCIAEoCEgAEjIKDGdhbWVfc2V0dGluZxgDIAEoCzIa",
            "LmhwZS5zaGFyZWQudjEuR2FtZVNldHRpbmdIABIoCh5iYXR0bGVzdGFyX2F1",
            "dG9fdXBkYXRlX2VuYWJsZWQYBCABKAhIABJPChtkZXNrdG9wX3Nob3J0Y3V0",
            "X3ByZWZlcmVuY2UYBSABKA4yKC5ocGUuc2hhcmVkLnYxLkRlc2t0b3BTaG9y",
            "dGN1dFByZWZlcmVuY2VIABIwCgtjdXJzb3JfdHlwZRgGIAEoDjIZLmhwZS5z",
            "aGFyZWQudjEuQ3Vyc29yVHlwZUgAEjAKJmhhc19nYW1lX3Nlc3Npb25fbGF1",
            "bmNoZWRfc3VjY2Vzc2Z1bGx5GAcgASgISABCCQoHc2V0dGluZyI1Cg5UaW1p",
            "bmdEdXJhdGlvbhIQCghzdGFydF9tcxgBIAEoBBIRCglsZW5ndGhfbXMYAiAB",
            "KAQiLAoLRGlzcGxheVNpemUSDQoFd2lkdGgYASABKAUSDgoGaGVpZ2h0GAIg",
            "ASgFIhsKDUFuZHJvaWRVc2VySWQSCgoCaWQYASABKAUiWgoRVG9nZ2xlQnV0",
            "dG9uU3RhdGUSMAoMYnV0dG9uX3N0YXRlGAEgASgOMhouaHBlLnNoYXJlZC52",
            "MS5CdXR0b25TdGF0ZRITCgtpc19zZWxlY3RlZBgCIAEoCCI9CgtVc2VyUHJv",
            "ZmlsZRIRCglpbWFnZV91cmwYASABKAkSDAoEbmFtZRgCIAEoCRINCgVlbWFp",
            "bBgDIAEoCSKVAQoSQmF0dGxlc3RhckZlYXR1cmVzEjsKCGZlYXR1cmVzGAEg",
            "AygOMikuaHBlLnNoYXJlZC52MS5CYXR0bGVzdGFyRmVhdHVyZXMuRmVhdHVy",
            "ZSJCCgdGZWF0dXJlEhcKE0ZFQVRVUkVfVU5TUEVDSUZJRUQQABILCgdIT1VE",
            "SU5JEAESEQoNTVVMVElfQUNDT1VOVBACIh0KCFZvbHVtZUlkEhEKCXZvbHVt",
            "ZV9pZBgBIAEoCSp6CgtTeXN0ZW1UaGVtZRIcChhTWVNURU1fVEhFTUVfVU5T",
            "UEVDSUZJRUQQABIWChJTWVNURU1fVEhFTUVfTElHSFQQARIVChFTWVNURU1f",
            "VEhFTUVfREFSSxACEh4KGlNZU1RFTV9USEVNRV9ISUdIX0NPTlRSQVNUEAMq",
            "WQoSRmVlZGJhY2tFbnRyeVBvaW50Eh4KGkZFRURCQUNLX0VOVFJZX1VOU1BF",
            "Q0lGSUVEEAASIwofRkVFREJBQ0tfRU5UUllfRU1VTEFUT1JfU0lERUJBUhAB",
            "KtcBChlEZXNrdG9wU2hvcnRjdXRQcmVmZXJlbmNlEisKJ0RFU0tUT1BfU0hP",
            "UlRDVVRfUFJFRkVSRU5DRV9VTlNQRUNJRklFRBAAEi0KKURFU0tUT1BfU0hP",
            "UlRDVVRfUFJFRkVSRU5DRV9BU0tfRUFDSF9USU1FEAESKAokREVTS1RPUF9T",
            "SE9SVENVVF9QUkVGRVJFTkNFX0RJU0FCTEVEEAISNAowREVTS1RPUF9TSE9S",
            "VENVVF9QUkVGRVJFTkNFX0NSRUFURV9BVVRPTUFUSUNBTExZEAMqeAoKQ3Vy",
            "c29yVHlwZRIXChNDVVJTT1JfVFlQRV9VTktOT1dOEAASFwoTQ1VSU09SX1RZ",
            "UEVfREVGQVVMVBABEhsKF0NVUlNPUl9UWVBFX0dSRUVOXzY0WDY0EAISGwoX",
            "Q1VSU09SX1RZUEVfV0hJVEVfNjRYNjQQAyqDAgoUTm90aWZpY2F0aW9uQ2F0",
            "ZWdvcnkSIQodTk9USUZJQ0FUSU9OX0NBVEVHT1JZX1VOS05PV04QABIiCh5O",
            "T1RJRklDQVRJT05fQ0FURUdPUllfUkVRVUlSRUQQARIkCiBOT1RJRklDQVRJ",
            "T05fQ0FURUdPUllfUFJPTU9USU9OUxACEioKJk5PVElGSUNBVElPTl9DQVRF",
            "R09SWV9VUERBVEVTX0FORF9ORVdTEAMSJgoiTk9USUZJQ0FUSU9OX0NBVEVH",
            "T1JZX1VTRVJfQUNUSU9OUxAEEioKJk5PVElGSUNBVElPTl9DQVRFR09SWV9U",
            "SElSRF9QQVJUWV9HQU1FEAUqkwEKGE5vdGlmaWNhdGlvblNldHRpbmdTdGF0",
            "ZRImCiJOT1RJRklDQVRJT05fU0VUVElOR19TVEFURV9VTktOT1dOEAASJgoi",
            "Tk9USUZJQ0FUSU9OX1NFVFRJTkdfU1RBVEVfRU5BQkxFRBABEicKI05PVElG",
            "SUNBVElPTl9TRVRUSU5HX1NUQVRFX0RJU0FCTEVEEAIqigEKC0J1dHRvblN0",
            "YXRlEhgKFEJVVFRPTl9TVEFURV9VTktOT1dOEAASHAoYQlVUVE9OX1NUQVRF",
            "X05PVF9WSVNJQkxFEAESIAocQlVUVE9OX1NUQVRFX1ZJU0lCTEVfRU5BQkxF",
            "RBACEiEKHUJVVFRPTl9TVEFURV9WSVNJQkxFX0RJU0FCTEVEEAMqWAoRRW5j",
            "cnlwdGlvbktleVR5cGUSHwobRU5DUllQVElPTl9LRVlfVFlQRV9VTktOT1dO",
            "EAASIgoeRU5DUllQVElPTl9LRVlfVFlQRV9TRUNVUkVfRU5WEAFCF6oCFEdv",
            "b2dsZS5IcGUuU2hhcmVkLlYxYgZwcm90bzM="));
      // The empty array supplies no dependency descriptors. The outer type info lists eight
      // top-level enums, no extensions, and then the top-level messages. Each message entry gives
      // its CLR type, its static Parser, property names in field order, oneof names, nested enums,
      // extensions and nested messages. The library pairs these entries with the descriptor bytes
      // by position, so their order must match the order of definitions in the bytes. GameSetting
      // lists 14 of its 16 fields, all except PackageName and RejectedInputMapIds, as single-field
      // oneofs, the form protobuf uses for explicit presence. VolumeId's property is named
      // VolumeId_ because a C# member cannot share its enclosing type's name.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Google.Draroro.Shared.V1.SystemTheme), typeof(global::Google.Draroro.Shared.V1.FeedbackEntryPoint), typeof(global::Google.Draroro.Shared.V1.DesktopShortcutPreference), typeof(global::Google.Draroro.Shared.V1.CursorType), typeof(global::Google.Draroro.Shared.V1.NotificationCategory), typeof(global::Google.Draroro.Shared.V1.NotificationSettingState), typeof(global::Google.Draroro.Shared.V1.ButtonState), typeof(global::Google.Draroro.Shared.V1.EncryptionKeyType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.GameSetting), global::Google.Draroro.Shared.V1.GameSetting.Parser, new[]{ "PackageName", "Remove", "SpeedBumpDisabled", "InputMap", "ResolutionSetting", "VolumeSetting", "WindowMode", "VmWindowMode", "ControlHintCanvasSetting", "MonitorHandle", "ProvidedInputMap", "FpsCapSetting", "SidebarVisibility", "SharpeningFilterSetting", "RejectedInputMapIds", "LastUserCustomInputMap" }, new[]{ "Remove", "SpeedBumpDisabled", "InputMap", "ResolutionSetting", "VolumeSetting", "WindowMode", "VmWindowMode", "ControlHintCanvasSetting", "MonitorHandle", "ProvidedInputMap", "FpsCapSetting", "SidebarVisibility", "SharpeningFilterSetting", "LastUserCustomInputMap" }, new[]{ typeof(global::Google.Draroro.Shared.V1.GameSetting.Types.WindowMode), typeof(global::Google.Draroro.Shared.V1.GameSetting.Types.SidebarVisibility) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.GameSetting.Types.ResolutionSetting), global::Google.Draroro.Shared.V1.GameSetting.Types.ResolutionSetting.Parser, new[]{ "HostDisplaySize", "AndroidDisplaySize" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.GameSetting.Types.VolumeSetting), global::Google.Draroro.Shared.V1.GameSetting.Types.VolumeSetting.Parser, new[]{ "Volume", "IsMuted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.GameSetting.Types.ControlHintCanvasSetting), global::Google.Draroro.Shared.V1.GameSetting.Types.ControlHintCanvasSetting.Parser, new[]{ "HideOnStart" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.GameSetting.Types.FpsCapSetting), global::Google.Draroro.Shared.V1.GameSetting.Types.FpsCapSetting.Parser, new[]{ "FpsCap" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.GameSetting.Types.SharpeningFilterSetting), global::Google.Draroro.Shared.V1.GameSetting.Types.SharpeningFilterSetting.Parser, new[]{ "Enabled" }, null, null, null, null)
          }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.GameSettingInfo), global::Google.Draroro.Shared.V1.GameSettingInfo.Parser, new[]{ "GameSettings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.UserSettingsState), global::Google.Draroro.Shared.V1.UserSettingsState.Parser, new[]{ "UsageDiagnosticsReportingEnabled", "GameAutoUpdateEnabled", "GameSettingInfo", "BattlestarAutoUpdateEnabled", "DesktopShortcutPreference", "CursorType", "HasGameSessionLaunchedSuccessfully", "UserId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.ChangeUserSettingsRequest), global::Google.Draroro.Shared.V1.ChangeUserSettingsRequest.Parser, new[]{ "UserSettings", "UserId" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.ChangeUserSettingsRequest.Types.UserSetting), global::Google.Draroro.Shared.V1.ChangeUserSettingsRequest.Types.UserSetting.Parser, new[]{ "UsageDiagnosticsReportingEnabled", "GameAutoUpdateEnabled", "GameSetting", "BattlestarAutoUpdateEnabled", "DesktopShortcutPreference", "CursorType", "HasGameSessionLaunchedSuccessfully" }, new[]{ "Setting" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.TimingDuration), global::Google.Draroro.Shared.V1.TimingDuration.Parser, new[]{ "StartMs", "LengthMs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.DisplaySize), global::Google.Draroro.Shared.V1.DisplaySize.Parser, new[]{ "Width", "Height" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.AndroidUserId), global::Google.Draroro.Shared.V1.AndroidUserId.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.ToggleButtonState), global::Google.Draroro.Shared.V1.ToggleButtonState.Parser, new[]{ "ButtonState", "IsSelected" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.UserProfile), global::Google.Draroro.Shared.V1.UserProfile.Parser, new[]{ "ImageUrl", "Name", "Email" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.BattlestarFeatures), global::Google.Draroro.Shared.V1.BattlestarFeatures.Parser, new[]{ "Features" }, null, new[]{ typeof(global::Google.Draroro.Shared.V1.BattlestarFeatures.Types.Feature) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Shared.V1.VolumeId), global::Google.Draroro.Shared.V1.VolumeId.Parser, new[]{ "VolumeId_" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
