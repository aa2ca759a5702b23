/*
 * Sets up the reflection descriptor for an installer IPC message schema and defines EmptyResponse,
 * a message with no declared fields that only carries unknown wire fields. The descriptor is built
 * once in a static constructor from embedded serialized bytes plus two imported descriptors, and
 * each message type, including EmptyResponse, looks itself up there by position. Reading goes from
 * Parser or MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom, which
 * stores every field it meets in _unknownFields. Writing goes from WriteTo through WriteRawMessage
 * into InternalWriteTo, and CalculateSize must report exactly the byte count that method emits.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Play.Games.BrandedInstaller.Lib.Protos {

  /// <summary>Holder for reflection information generated from branded_installer_ipc.proto</summary>
  public static class BrandedInstallerIpcReflection {
    #region Descriptor
    /// <summary>File descriptor for branded_installer_ipc.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Touching this property first runs the static constructor, which the language guarantees,
      // so the backing field is already filled when it is returned.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and read through Descriptor; nothing else in the
    /// shown code writes it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any static member of this class. Reading the two imported
    /// Descriptor properties below triggers those classes' own static constructors first, so
    /// dependencies are built before this file's descriptor links to them.
    /// </summary>
    static BrandedInstallerIpcReflection() {
      // Decodes the embedded base64 text into the serialized file descriptor bytes. A malformed
      // string would make Convert.FromBase64String throw a FormatException, which surfaces as a
      // TypeInitializationException on any later use of this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChticmFuZGVkX2luc3RhbGxlcl9pcGMucHJvdG8SOXBsYXkuZ2FtZXMuYmF0",
            "dGxlc3Rhci5pbnN0YWxsZXIuYnJhbmRlZGluc3RhbGxlcmxpYi5wcm90bxpV",
            "cGxheS9nYW1lcy9iYXR0bGVzdGFyL2luc3RhbGxlci9JbnN0YWxsZXJUb29s",
            "cy9wcm90by9iYXR0bGVzdGFyX2luc3RhbGxfY29uZmlncy5wcm90bxpHcGxh",
            "eS9nYW1lcy9iYXR0bGVzdGFyL3NoYXJlZC92MS9wcm90by9iYXR0bGVzdGFy",
            "X2luc3RhbGxlcl9wYXJhbXMucHJvdG8ipwQKEUluc3RhbGxlckRhdGFncmFt",
            "EhIKCnJlcXVlc3RfaWQYASABKAkSEwoLcmVzcG9uc2VfdG8YAiABKAkSYgoO",
            "ZW1wdHlfcmVzcG9uc2UYAyABKAsySC5wbGF5LmdhbWVzLmJhdHRsZXN0YXIu",
            "aW5zdGFsbGVyLmJyYW5kZWRpbnN0YWxsZXJsaWIucHJvdG8uRW1wdHlSZXNw",
            "b25zZUgAEmQKD2luc3RhbGxfcmVxdWVzdBgEIAEoCzJJLnBsYXkuZ2FtZXMu",
            "YmF0dGxlc3Rhci5pbnN0YWxsZXIuYnJhbmRlZGluc3RhbGxlcmxpYi5wcm90",
            "by5JbnN0YWxsUmVxdWVzdEgBEnsKG2NhbmNlbF9pbnN0YWxsYXRpb25fcmVx",
            "dWVzdBgFIAEoCzJULnBsYXkuZ2FtZXMuYmF0dGxlc3Rhci5pbnN0YWxsZXIu",
            "YnJhbmRlZGluc3RhbGxlcmxpYi5wcm90by5DYW5jZWxJbnN0YWxsYXRpb25S",
            "ZXF1ZXN0SAESgAEKHmluc3RhbGxfc3RhdHVzX2NoYW5nZWRfcmVxdWVzdBgG",
            "IAEoCzJWLnBsYXkuZ2FtZXMuYmF0dGxlc3Rhci5pbnN0YWxsZXIuYnJhbmRl",
            "ZGluc3RhbGxlcmxpYi5wcm90by5JbnN0YWxsU3RhdHVzQ2hhbmdlZFJlcXVl",
            "c3RIAUIPCg1yZXNwb25zZV9ib2R5Qg4KDHJlcXVlc3RfYm9keSIPCg1FbXB0",
            "eVJlc3BvbnNlItYCCg5JbnN0YWxsUmVxdWVzdBIUCgxvbWFoYV9hcHBfaWQY",
            "AiABKAkSFwoPcmVsZWFzZV9jaGFubmVsGAMgASgJEiAKGGFkZGl0aW9uYWxf",
            "b21haGFfYXBfZGF0YRgHIAEoCRJZCgdjb25maWdzGAQgASgLMkgucGxheS5n",
            "YW1lcy5iYXR0bGVzdGFyLmluc3RhbGxlci5pbnN0YWxsZXJ0b29scy5CYXR0",
            "bGVzdGFySW5zdGFsbENvbmZpZ3MSHQoVdGVtcF93b3Jrc3BhY2VfZm9sZGVy",
            "GAUgASgJElQKEGluc3RhbGxlcl9wYXJhbXMYBiABKAsyOi5wbGF5LmdhbWVz",
            "LmJhdHRsZXN0YXIuc2hhcmVkLnYxLkJhdHRsZXN0YXJJbnN0YWxsZXJQYXJh",
            "bXMSHQoVYmF0dGxlc3Rhcl93aW5kb3dzX2lkGAggASgJSgQIARACIhsKGUNh",
            "bmNlbEluc3RhbGxhdGlvblJlcXVlc3Qi4hAKG0luc3RhbGxTdGF0dXNDaGFu",
            "Z2VkUmVxdWVzdBJ7ChtpbnN0YWxsYXRpb25fc3RhcnRpbmdfc3RhdGUYAiAB",
            "KAsyVC5wbGF5LmdhbWVzLmJhdHRsZXN0YXIuaW5zdGFsbGVyLmJyYW5kZWRp",
            "bnN0YWxsZXJsaWIucHJvdG8uSW5zdGFsbGF0aW9uU3RhcnRpbmdTdGF0ZUgA",
            "EnEKFmluc3RhbGxpbmdfb21haGFfc3RhdGUYAyABKAsyTy5wbGF5LmdhbWVz",
            "LmJhdHRsZXN0YXIuaW5zdGFsbGVyLmJyYW5kZWRpbnN0YWxsZXJsaWIucHJv",
            "dG8uSW5zdGFsbGluZ09tYWhhU3RhdGVIABJ2Chljb25uZWN0aW5nX3RvX29t",
            "YWhhX3N0YXRlGAQgASgLMlEucGxheS5nYW1lcy5iYXR0bGVzdGFyLmluc3Rh",
            "bGxlci5icmFuZGVkaW5zdGFsbGVybGliLnByb3RvLkNvbm5lY3RpbmdUb09t",
            "YWhhU3RhdGVIABJ2Chl3YWl0aW5nX3RvX2Rvd25sb2FkX3N0YXRlGAUgASgL",
            "MlEucGxheS5nYW1lcy5iYXR0bGVzdGFyLmluc3RhbGxlci5icmFuZGVkaW5z",
            "dGFsbGVybGliLnByb3RvLldhaXRpbmdUb0Rvd25sb2FkU3RhdGVIABJoChFk",
            "b3dubG9hZGluZ19zdGF0ZRgGIAEoCzJLLnBsYXkuZ2FtZXMuYmF0dGxlc3Rh",
            "ci5pbnN0YWxsZXIuYnJhbmRlZGluc3RhbGxlcmxpYi5wcm90by5Eb3dubG9h",
            "ZGluZ1N0YXRlSAASdAoYd2FpdGluZ190b19pbnN0YWxsX3N0YXRlGAcgASgL",
            "MlAucGxheS5nYW1lcy5iYXR0bGVzdGFyLmluc3RhbGxlci5icmFuZGVkaW5z",
            "dGFsbGVybGliLnByb3RvLldhaXRpbmdUb0luc3RhbGxTdGF0ZUgAEm0KFGlu",
            "c3RhbGxpbmdfZ3BnX3N0YXRlGAggASgLMk0ucGxheS5nYW1lcy5iYXR0bGVz",
            "dGFyLmluc3RhbGxlci5icmFuZGVkaW5zdGFsbGVybGliLnByb3RvLkluc3Rh",
            "bGxpbmdHcGdTdGF0ZUgAEpYBCilpbnN0YWxsYXRpb25fY29tcGxldGVkX3N1",
            "Y2Nlc3NmdWxseV9zdGF0ZRgJIAEoCzJhLnBsYXkuZ2FtZXMuYmF0dGxlc3Rh",
            "ci5pbnN0YWxsZXIuYnJhbmRlZGluc3RhbGxlcmxpYi5wcm90by5JbnN0YWxs",
            "YXRpb25Db21wbGV0ZWRTdWNjZXNzZnVsbHlTdGF0ZUgAEoIBCh90ZXJtaW5h",
            "dGVkX3dpdGhfZXhjZXB0aW9uX3N0YXRlGAsgASgLMlcucGxheS5nYW1lcy5i",
            "YXR0bGVzdGFyLmluc3RhbGxlci5icmFuZGVkaW5zdGFsbGVybGliLnByb3Rv",
            "LlRlcm1pbmF0ZWRXaXRoRXhjZXB0aW9uU3RhdGVIABKBAQofdGVybWluYXRl",
            "ZF93aXRoX25vX3VwZGF0ZV9zdGF0ZRgMIAEoCzJWLnBsYXkuZ2FtZXMuYmF0",
            "dGxlc3Rhci5pbnN0YWxsZXIuYnJhbmRlZGluc3RhbGxlcmxpYi5wcm90by5U",
            "ZXJtaW5hdGVkV2l0aE5vVXBkYXRlU3RhdGVIABKFAQohdGVybWluYXRlZF93",
            "aXRoX29tYWhhX2Vycm9yX3N0YXRlGA0gASgLMlgucGxheS5nYW1lcy5iYXR0",
            "bGVzdGFyLmluc3RhbGxlci5icmFuZGVkaW5zdGFsbGVybGliLnByb3RvLlRl",
            "cm1pbmF0ZWRXaXRoT21haGFFcnJvclN0YXRlSAASjQEKJXRlcm1pbmF0ZWRf",
            "d2l0aF9pbnN0YWxsZXJfZXJyb3Jfc3RhdGUYDiABKAsyXC5wbGF5LmdhbWVz",
            "LmJhdHRsZXN0YXIuaW5zdGFsbGVyLmJyYW5kZWRpbnN0YWxsZXJsaWIucHJv",
            "dG8uVGVybWluYXRlZFdpdGhJbnN0YWxsZXJFcnJvclN0YXRlSAASjwEKJnRl",
            "cm1pbmF0ZWRfd2l0aF9leHRlcm5hbF91cGRhdGVyX3N0YXRlGA8gASgLMl0u",
            "cGxheS5nYW1lcy5iYXR0bGVzdGFyLmluc3RhbGxlci5icmFuZGVkaW5zdGFs",
            "bGVybGliLnByb3RvLlRlcm1pbmF0ZWRXaXRoRXh0ZXJuYWxVcGRhdGVyU3Rh",
            "dGVIABKUAQopdGVybWluYXRlZF93aXRoX2luc3RhbGxfb21haGFfZXJyb3Jf",
            "c3RhdGUYECABKAsyXy5wbGF5LmdhbWVzLmJhdHRsZXN0YXIuaW5zdGFsbGVy",
            "LmJyYW5kZWRpbnN0YWxsZXJsaWIucHJvdG8uVGVybWluYXRlZFdpdGhJbnN0",
            "YWxsT21haGFFcnJvclN0YXRlSAASewobaW5zdGFsbGF0aW9uX2NhbmNlbGVk",
            "X3N0YXRlGBEgASgLMlQucGxheS5nYW1lcy5iYXR0bGVzdGFyLmluc3RhbGxl",
            "ci5icmFuZGVkaW5zdGFsbGVybGliLnByb3RvLkluc3RhbGxhdGlvbkNhbmNl",
            "bGVkU3RhdGVIABKHAQodaW5zdGFsbF9jb25maWdzX3VwZGF0ZV9mYWlsZWQY",
            "EiABKAsyXi5wbGF5LmdhbWVzLmJhdHRsZXN0YXIuaW5zdGFsbGVyLmJyYW5k",
            "ZWRpbnN0YWxsZXJsaWIucHJvdG8uSW5zdGFsbGF0aW9uQ29uZmlnVXBkYXRl",
            "RmFpbGVkU3RhdGVIABITCgthcHBfdmVyc2lvbhgTIAEoCUIPCg1yZXF1ZXN0",
            "X3N0YXRlSgQIChALIhsKGUluc3RhbGxhdGlvblN0YXJ0aW5nU3RhdGUiFgoU",
            "SW5zdGFsbGluZ09tYWhhU3RhdGUiGAoWQ29ubmVjdGluZ1RvT21haGFTdGF0",
            "ZSIYChZXYWl0aW5nVG9Eb3dubG9hZFN0YXRlInEKEERvd25sb2FkaW5nU3Rh",
            "dGUSGAoQYnl0ZXNfZG93bmxvYWRlZBgBIAEoDRIfChd0b3RhbF9ieXRlc190",
            "b19kb3dubG9hZBgCIAEoDRIiChpkb3dubG9hZF90aW1lX3JlbWFpbmluZ19t",
            "cxgDIAEoBSIXChVXYWl0aW5nVG9JbnN0YWxsU3RhdGUiLgoSSW5zdGFsbGlu",
            "Z0dwZ1N0YXRlEhgKEGluc3RhbGxfcHJvZ3Jlc3MYASABKAUiQQomSW5zdGFs",
            "bGF0aW9uQ29tcGxldGVkU3VjY2Vzc2Z1bGx5U3RhdGUSFwoPbGF1bmNoX2Nt",
            "ZF9saW5lGAEgASgJIjkKHFRlcm1pbmF0ZWRXaXRoRXhjZXB0aW9uU3RhdGUS",
            "GQoRZXhjZXB0aW9uX21lc3NhZ2UYASABKAkiHQobVGVybWluYXRlZFdpdGhO",
            "b1VwZGF0ZVN0YXRlIjcKHVRlcm1pbmF0ZWRXaXRoT21haGFFcnJvclN0YXRl",
            "EhYKDm9tYWhhX2hfcmVzdWx0GAEgASgFIjkKJFRlcm1pbmF0ZWRXaXRoSW5z",
            "dGFsbE9tYWhhRXJyb3JTdGF0ZRIRCglleGl0X2NvZGUYASABKAUiZQohVGVy",
            "bWluYXRlZFdpdGhJbnN0YWxsZXJFcnJvclN0YXRlEh8KF2NpcF9pbnN0YWxs",
            "ZXJfZXhpdF9jb2RlGAEgASgFEh8KF2luc3RhbGxlcl9lcnJvcl9tZXNzYWdl",
            "GAIgASgJIiQKIlRlcm1pbmF0ZWRXaXRoRXh0ZXJuYWxVcGRhdGVyU3RhdGUi",
            "GwoZSW5zdGFsbGF0aW9uQ2FuY2VsZWRTdGF0ZSIlCiNJbnN0YWxsYXRpb25D",
            "b25maWdVcGRhdGVGYWlsZWRTdGF0ZUIwqgItR29vZ2xlLlBsYXkuR2FtZXMu",
            "QnJhbmRlZEluc3RhbGxlci5MaWIuUHJvdG9zYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes, resolves references against the two dependency
      // descriptors, and binds each message to its CLR type, parser, property names and oneof
      // names. The entries must stay in the same order as the messages in the bytes: EmptyResponse
      // is second here, which is why its Descriptor reads MessageTypes[1]. For example,
      // InstallerDatagram lists six properties and two oneofs, "ResponseBody" and "RequestBody",
      // and InstallStatusChangedRequest groups its many state properties under one oneof,
      // "RequestState".
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Play.Games.InstallerTools.BattlestarInstallConfigsReflection.Descriptor, global::Google.Draroro.Shared.V1.BattlestarInstallerParamsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallerDatagram), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallerDatagram.Parser, new[]{ "RequestId", "ResponseTo", "EmptyResponse", "InstallRequest", "CancelInstallationRequest", "InstallStatusChangedRequest" }, new[]{ "ResponseBody", "RequestBody" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.EmptyResponse), global::Google.Play.Games.BrandedInstaller.Lib.Protos.EmptyResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallRequest), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallRequest.Parser, new[]{ "OmahaAppId", "ReleaseChannel", "AdditionalOmahaApData", "Configs", "TempWorkspaceFolder", "InstallerParams", "BattlestarWindowsId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.CancelInstallationRequest), global::Google.Play.Games.BrandedInstaller.Lib.Protos.CancelInstallationRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallStatusChangedRequest), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallStatusChangedRequest.Parser, new[]{ "InstallationStartingState", "InstallingOmahaState", "ConnectingToOmahaState", "WaitingToDownloadState", "DownloadingState", "WaitingToInstallState", "InstallingGpgState", "InstallationCompletedSuccessfullyState", "TerminatedWithExceptionState", "TerminatedWithNoUpdateState", "TerminatedWithOmahaErrorState", "TerminatedWithInstallerErrorState", "TerminatedWithExternalUpdaterState", "TerminatedWithInstallOmahaErrorState", "InstallationCanceledState", "InstallConfigsUpdateFailed", "AppVersion" }, new[]{ "RequestState" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationStartingState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationStartingState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallingOmahaState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallingOmahaState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.ConnectingToOmahaState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.ConnectingToOmahaState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.WaitingToDownloadState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.WaitingToDownloadState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.DownloadingState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.DownloadingState.Parser, new[]{ "BytesDownloaded", "TotalBytesToDownload", "DownloadTimeRemainingMs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.WaitingToInstallState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.WaitingToInstallState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallingGpgState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallingGpgState.Parser, new[]{ "InstallProgress" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationCompletedSuccessfullyState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationCompletedSuccessfullyState.Parser, new[]{ "LaunchCmdLine" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithExceptionState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithExceptionState.Parser, new[]{ "ExceptionMessage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithNoUpdateState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithNoUpdateState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithOmahaErrorState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithOmahaErrorState.Parser, new[]{ "OmahaHResult" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithInstallOmahaErrorState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithInstallOmahaErrorState.Parser, new[]{ "ExitCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithInstallerErrorState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithInstallerErrorState.Parser, new[]{ "CipInstallerExitCode", "InstallerErrorMessage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithExternalUpdaterState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.TerminatedWithExternalUpdaterState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationCanceledState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationCanceledState.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationConfigUpdateFailedState), global::Google.Play.Games.BrandedInstaller.Lib.Protos.InstallationConfigUpdateFailedState.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// The debugger shows the ToString result without surrounding quotes, so a watch window displays
  /// the diagnostic JSON text directly.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class EmptyResponse : pb::IMessage<EmptyResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared, stateless parser whose factory makes a fresh EmptyResponse for each parse, so parsed
    /// messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<EmptyResponse> _parser = new pb::MessageParser<EmptyResponse>(() => new EmptyResponse());
    /// <summary>
    /// Holds wire fields this type does not declare. It stays null until one is read or merged, so
    /// every method here either checks for null or passes the field to an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Static entry point for parsing, for example EmptyResponse.Parser.ParseFrom(bytes); every
    /// call goes through the same cached instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<EmptyResponse> Parser { get { return _parser; } }

    /// <summary>
    /// Looks up this message's descriptor by index 1 in the file descriptor, which matches its
    /// place in the type info array of the static constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Google.Play.Games.BrandedInstaller.Lib.Protos.BrandedInstallerIpcReflection.Descriptor.MessageTypes[1]; }
    }

    /// <summary>
    /// Explicit interface member, so code holding only an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// No declared fields to set, so a new instance starts with _unknownFields null and serializes
    /// to zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmptyResponse() {
    }

    /// <summary>
    /// Deep copy: the unknown field set is cloned rather than shared, so later merges into the copy
    /// do not change the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmptyResponse(EmptyResponse other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmptyResponse Clone() {
      return new EmptyResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The "as" cast turns a different type into null, which the typed overload then reports as
      // not equal.
      return Equals(other as EmptyResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(EmptyResponse other) {
      // Null is never equal to an existing instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference is equal without comparing contents.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, equality rests only on unknown fields. The static object.Equals
      // treats two nulls as equal, so two fresh instances compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and only unknown fields change it, so every instance without unknown fields
      // hashes to 1, which stays consistent with Equals.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Formats the message as diagnostic JSON, which also drives the debugger display set above.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the work to IBufferMessage.InternalWriteTo below, which holds the
      // actual encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Only unknown fields are ever written; with none, the output is empty and the message
      // occupies zero bytes on the wire.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must match what InternalWriteTo writes, since callers use this size for length prefixes
      // and buffer sizing. A message with no unknown fields reports 0.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(EmptyResponse other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Adds the other message's unknown fields to this one's, creating the set when this message
      // had none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage hands the stream to IBufferMessage.InternalMergeFrom below; merging adds to
      // existing content rather than replacing it.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Each tag packs the field number with the wire type held in its low three bits.
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is end-group. It marks the end of this message when it is nested as a group,
      // so parsing returns to the caller at that point.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // This type declares no fields, so every tag is stored as an unknown field together with its
      // value. That data then survives a parse followed by a write, and it also counts in Equals
      // and GetHashCode.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }

  }



  #endregion


}

#endregion Designer generated code
