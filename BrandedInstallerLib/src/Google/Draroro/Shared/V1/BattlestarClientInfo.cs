/*
 * Holds client details as a protobuf message, BattlestarClientInfo, with seven optional fields:
 * three strings, three enums and a nested GraphicsCapabilities message that carries one bool. Each
 * field records whether it is present: strings and the nested message by a non-null reference,
 * enums and the bool by a bit in _hasBits0. CalculateSize and InternalWriteTo handle serialization
 * and InternalMergeFrom handles parsing, and all three use the same presence checks, so unset
 * fields are neither sized nor written. Tags the parser does not recognize are kept in
 * _unknownFields and written back out, so a parse-then-write round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Draroro.Shared.V1 {

#region Messages
/// <summary>
/// Next tag: 8
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed partial class BattlestarClientInfo : pb::IMessage<BattlestarClientInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared by every caller of Parser; its factory builds an empty message that the parser then
  /// fills from the input.
  /// </summary>
  private static readonly pb::MessageParser<BattlestarClientInfo> _parser = new pb::MessageParser<BattlestarClientInfo>(() => new BattlestarClientInfo());
  /// <summary>
  /// Holds fields read with tags this type does not recognize; it stays null until one is read or
  /// merged in, which is why hashing, sizing and writing check for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Presence bits for the enum fields: 1 is battlestar_client_type, 2 is battlestar_machine_tier,
  /// 4 is hypervisor_type. A cleared bit makes the getter return the default even if the backing
  /// field still holds an older value.
  /// </summary>
  private int _hasBits0;

  /// <summary>
  /// Entry point for turning bytes into a new message, for example Parser.ParseFrom(bytes).
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<BattlestarClientInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 picks this message among the message types of the file descriptor held by
    // ClientInfoReflection.
    get { return global::Google.Draroro.Shared.V1.ClientInfoReflection.Descriptor.MessageTypes[0]; }
  }

  /// <summary>
  /// Explicit IMessage member, so code that only has an instance reaches the same static
  /// descriptor.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public BattlestarClientInfo() {
    // Calls the OnConstruction hook, which does nothing unless another part of this partial class
    // supplies a body; every field starts unset.
    OnConstruction();
  }

  partial void OnConstruction();

  /// <summary>
  /// Copies the presence bits and every field. Strings are immutable and enums are values, so
  /// sharing them is harmless, but the nested GraphicsCapabilities and the unknown fields are
  /// cloned so that later edits to either message do not reach the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public BattlestarClientInfo(BattlestarClientInfo other) : this() {
    _hasBits0 = other._hasBits0;
    buildVersion_ = other.buildVersion_;
    buildType_ = other.buildType_;
    omahaChannel_ = other.omahaChannel_;
    battlestarClientType_ = other.battlestarClientType_;
    graphicsCapabilities_ = other.graphicsCapabilities_ != null ? other.graphicsCapabilities_.Clone() : null;
    battlestarMachineTier_ = other.battlestarMachineTier_;
    hypervisorType_ = other.hypervisorType_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public BattlestarClientInfo Clone() {
    // Deep copy through the copy constructor above.
    return new BattlestarClientInfo(this);
  }

  /// <summary>Field number for the "build_version" field.</summary>
  public const int BuildVersionFieldNumber = 1;
  /// <summary>
  /// Returned by BuildVersion while the field is unset, so readers never get null.
  /// </summary>
  private readonly static string BuildVersionDefaultValue = "";

  /// <summary>
  /// Null means unset. HasBuildVersion and ClearBuildVersion work only through this null check, so
  /// an explicitly set empty string still counts as present and is serialized.
  /// </summary>
  private string buildVersion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string BuildVersion {
    get { return buildVersion_ ?? BuildVersionDefaultValue; }
    set {
      // Rejects null through the library's precondition check, which throws ArgumentNullException;
      // call ClearBuildVersion to unset the field instead.
      buildVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "build_version" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasBuildVersion {
    get { return buildVersion_ != null; }
  }
  /// <summary>Clears the value of the "build_version" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearBuildVersion() {
    buildVersion_ = null;
  }

  /// <summary>Field number for the "build_type" field.</summary>
  public const int BuildTypeFieldNumber = 4;
  private readonly static string BuildTypeDefaultValue = "";

  /// <summary>
  /// Uses the same presence scheme as build_version: null means unset, and an empty string is a
  /// present value.
  /// </summary>
  private string buildType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string BuildType {
    get { return buildType_ ?? BuildTypeDefaultValue; }
    set {
      buildType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "build_type" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasBuildType {
    get { return buildType_ != null; }
  }
  /// <summary>Clears the value of the "build_type" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearBuildType() {
    buildType_ = null;
  }

  /// <summary>Field number for the "omaha_channel" field.</summary>
  public const int OmahaChannelFieldNumber = 5;
  private readonly static string OmahaChannelDefaultValue = "";

  /// <summary>
  /// An unset field reads as the empty default; any non-null value, including an empty one, marks
  /// the field present and is written with tag 42.
  /// </summary>
  private string omahaChannel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string OmahaChannel {
    get { return omahaChannel_ ?? OmahaChannelDefaultValue; }
    set {
      omahaChannel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "omaha_channel" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasOmahaChannel {
    get { return omahaChannel_ != null; }
  }
  /// <summary>Clears the value of the "omaha_channel" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearOmahaChannel() {
    omahaChannel_ = null;
  }

  /// <summary>Field number for the "battlestar_client_type" field.</summary>
  public const int BattlestarClientTypeFieldNumber = 2;
  /// <summary>
  /// The getter returns this while bit 1 of _hasBits0 is clear; it is the enum's zero member.
  /// </summary>
  private readonly static global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarClientType BattlestarClientTypeDefaultValue = global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarClientType.ClientUnknown;

  private global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarClientType battlestarClientType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarClientType BattlestarClientType {
    // Example: on a new message the getter returns ClientUnknown and HasBattlestarClientType is
    // false. After ClientUnknown is set explicitly, the value reads the same, but Has becomes true
    // and the field is serialized.
    get { if ((_hasBits0 & 1) != 0) { return battlestarClientType_; } else { return BattlestarClientTypeDefaultValue; } }
    set {
      // Setting marks presence first, and any value counts as set, including the zero member.
      _hasBits0 |= 1;
      battlestarClientType_ = value;
    }
  }
  /// <summary>Gets whether the "battlestar_client_type" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasBattlestarClientType {
    get { return (_hasBits0 & 1) != 0; }
  }
  /// <summary>Clears the value of the "battlestar_client_type" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearBattlestarClientType() {
    // Clears only the presence bit; battlestarClientType_ keeps its old value, but the getter
    // hides it and sizing and writing skip it.
    _hasBits0 &= ~1;
  }

  /// <summary>Field number for the "graphics_capabilities" field.</summary>
  public const int GraphicsCapabilitiesFieldNumber = 3;
  /// <summary>
  /// Presence for this field is the reference itself: there is no Has or Clear member, and
  /// assigning null unsets it.
  /// </summary>
  private global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.GraphicsCapabilities graphicsCapabilities_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.GraphicsCapabilities GraphicsCapabilities {
    get { return graphicsCapabilities_; }
    set {
      // Accepts null without a check, unlike the string setters. The instance is stored as given,
      // not copied, so later edits made through the caller's reference show up here.
      graphicsCapabilities_ = value;
    }
  }

  /// <summary>Field number for the "battlestar_machine_tier" field.</summary>
  public const int BattlestarMachineTierFieldNumber = 6;
  /// <summary>
  /// The getter returns TierUnknown, the zero member, while bit 2 is clear.
  /// </summary>
  private readonly static global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarMachineTier BattlestarMachineTierDefaultValue = global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarMachineTier.TierUnknown;

  private global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarMachineTier battlestarMachineTier_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarMachineTier BattlestarMachineTier {
    get { if ((_hasBits0 & 2) != 0) { return battlestarMachineTier_; } else { return BattlestarMachineTierDefaultValue; } }
    set {
      // Bit 2 tracks battlestar_machine_tier and must stay distinct from bits 1 and 4, which the
      // other enum fields use.
      _hasBits0 |= 2;
      battlestarMachineTier_ = value;
    }
  }
  /// <summary>Gets whether the "battlestar_machine_tier" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasBattlestarMachineTier {
    get { return (_hasBits0 & 2) != 0; }
  }
  /// <summary>Clears the value of the "battlestar_machine_tier" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearBattlestarMachineTier() {
    _hasBits0 &= ~2;
  }

  /// <summary>Field number for the "hypervisor_type" field.</summary>
  public const int HypervisorTypeFieldNumber = 7;
  /// <summary>
  /// The getter returns Unknown, the zero member, while bit 4 is clear.
  /// </summary>
  private readonly static global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.HypervisorType HypervisorTypeDefaultValue = global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.HypervisorType.Unknown;

  private global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.HypervisorType hypervisorType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.HypervisorType HypervisorType {
    get { if ((_hasBits0 & 4) != 0) { return hypervisorType_; } else { return HypervisorTypeDefaultValue; } }
    set {
      // Bit 4 records that hypervisor_type is present.
      _hasBits0 |= 4;
      hypervisorType_ = value;
    }
  }
  /// <summary>Gets whether the "hypervisor_type" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasHypervisorType {
    get { return (_hasBits0 & 4) != 0; }
  }
  /// <summary>Clears the value of the "hypervisor_type" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearHypervisorType() {
    // Clears bit 4 only; the stored value stays but is hidden by the getter and skipped on output.
    _hasBits0 &= ~4;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as cast turns an object of any other type into null, and the typed overload answers null
    // with false.
    return Equals(other as BattlestarClientInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(BattlestarClientInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares fields through their getters and stops at the first difference, so an unset field
    // compares as its default value. The nested message goes through object.Equals, which handles
    // either side being null, and the unknown fields must match as well.
    if (BuildVersion != other.BuildVersion) return false;
    if (BuildType != other.BuildType) return false;
    if (OmahaChannel != other.OmahaChannel) return false;
    if (BattlestarClientType != other.BattlestarClientType) return false;
    if (!object.Equals(GraphicsCapabilities, other.GraphicsCapabilities)) return false;
    if (BattlestarMachineTier != other.BattlestarMachineTier) return false;
    if (HypervisorType != other.HypervisorType) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each present field, of the nested message when it is
    // non-null, and of any unknown fields; XOR makes the result independent of the order of
    // combination.
    int hash = 1;
    if (HasBuildVersion) hash ^= BuildVersion.GetHashCode();
    if (HasBuildType) hash ^= BuildType.GetHashCode();
    if (HasOmahaChannel) hash ^= OmahaChannel.GetHashCode();
    if (HasBattlestarClientType) hash ^= BattlestarClientType.GetHashCode();
    if (graphicsCapabilities_ != null) hash ^= GraphicsCapabilities.GetHashCode();
    if (HasBattlestarMachineTier) hash ^= BattlestarMachineTier.GetHashCode();
    if (HasHypervisorType) hash ^= HypervisorType.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message through the library's diagnostic JSON formatter, for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands this message to the stream, which calls back into InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Writes fields in ascending field number, 1 to 7, not in the order the properties are
    // declared. Each tag byte is field number times 8 plus wire type, so 10 = 1×8+2 marks a
    // length-delimited field 1.
    if (HasBuildVersion) {
      output.WriteRawTag(10);
      output.WriteString(BuildVersion);
    }
    if (HasBattlestarClientType) {
      // 16 = 2×8+0: field 2 is written as a varint enum.
      output.WriteRawTag(16);
      output.WriteEnum((int) BattlestarClientType);
    }
    if (graphicsCapabilities_ != null) {
      // 26 = 3×8+2: the nested message is written with a length prefix.
      output.WriteRawTag(26);
      output.WriteMessage(GraphicsCapabilities);
    }
    if (HasBuildType) {
      output.WriteRawTag(34);
      output.WriteString(BuildType);
    }
    if (HasOmahaChannel) {
      output.WriteRawTag(42);
      output.WriteString(OmahaChannel);
    }
    if (HasBattlestarMachineTier) {
      // 48 = 6×8+0 here and 56 = 7×8+0 below: both enums go out as varints.
      output.WriteRawTag(48);
      output.WriteEnum((int) BattlestarMachineTier);
    }
    if (HasHypervisorType) {
      output.WriteRawTag(56);
      output.WriteEnum((int) HypervisorType);
    }
    // Unknown fields go last, after every known field.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Must agree byte for byte with InternalWriteTo. Every tag here takes 1 byte, because field
    // numbers 1 to 7 combined with any wire type stay below 128, the one-byte varint limit; the
    // rest is the encoded value.
    int size = 0;
    if (HasBuildVersion) {
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes; for "abc" that is 1+3, so
      // with the tag the field costs 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildVersion);
    }
    if (HasBuildType) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildType);
    }
    if (HasOmahaChannel) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(OmahaChannel);
    }
    if (HasBattlestarClientType) {
      // Enum values are sized as varints of their int value; for example Installer (5) takes 1
      // byte, so the whole field costs 2.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) BattlestarClientType);
    }
    if (graphicsCapabilities_ != null) {
      // ComputeMessageSize includes the nested message's length prefix as well as its body.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GraphicsCapabilities);
    }
    if (HasBattlestarMachineTier) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) BattlestarMachineTier);
    }
    if (HasHypervisorType) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) HypervisorType);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(BattlestarClientInfo other) {
    // A null source is ignored rather than rejected.
    if (other == null) {
      return;
    }
    // Only fields present in other overwrite this message, and absent ones leave existing values
    // untouched. Assigning through the setters also sets the presence bits here.
    if (other.HasBuildVersion) {
      BuildVersion = other.BuildVersion;
    }
    if (other.HasBuildType) {
      BuildType = other.BuildType;
    }
    if (other.HasOmahaChannel) {
      OmahaChannel = other.OmahaChannel;
    }
    if (other.HasBattlestarClientType) {
      BattlestarClientType = other.BattlestarClientType;
    }
    // The nested message is merged field by field instead of replaced; an empty one is created
    // first if needed, so this message never shares the instance that other holds.
    if (other.graphicsCapabilities_ != null) {
      if (graphicsCapabilities_ == null) {
        GraphicsCapabilities = new global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.GraphicsCapabilities();
      }
      GraphicsCapabilities.MergeFrom(other.GraphicsCapabilities);
    }
    if (other.HasBattlestarMachineTier) {
      BattlestarMachineTier = other.BattlestarMachineTier;
    }
    if (other.HasHypervisorType) {
      HypervisorType = other.HypervisorType;
    }
    // Combines both sets of unknown fields into the one this message keeps.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads through InternalMergeFrom; existing values stay unless the input carries the same
    // field.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field seen more than once
    // keeps its last value, except the nested message, which merges each occurrence into the same
    // instance.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not matched below, including a known field number that arrives with a
          // different wire type, is stored in _unknownFields instead of failing.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          BuildVersion = input.ReadString();
          break;
        }
        case 16: {
          // The int is cast without a range check, so a number with no matching member, such as 9,
          // is kept and written back unchanged.
          BattlestarClientType = (global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarClientType) input.ReadEnum();
          break;
        }
        case 26: {
          // Reuses an existing nested instance, so repeated occurrences merge rather than replace.
          if (graphicsCapabilities_ == null) {
            GraphicsCapabilities = new global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.GraphicsCapabilities();
          }
          input.ReadMessage(GraphicsCapabilities);
          break;
        }
        case 34: {
          BuildType = input.ReadString();
          break;
        }
        case 42: {
          OmahaChannel = input.ReadString();
          break;
        }
        case 48: {
          BattlestarMachineTier = (global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.BattlestarMachineTier) input.ReadEnum();
          break;
        }
        case 56: {
          HypervisorType = (global::Google.Draroro.Shared.V1.BattlestarClientInfo.Types.HypervisorType) input.ReadEnum();
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the BattlestarClientInfo message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static partial class Types {
    /// <summary>
    /// The getter returns ClientUnknown (0) while the field is unset; OriginalName keeps the
    /// upper-case schema names for JSON and reflection.
    /// </summary>
    public enum BattlestarClientType {
      [pbr::OriginalName("CLIENT_UNKNOWN")] ClientUnknown = 0,
      [pbr::OriginalName("EMULATOR")] Emulator = 1,
      [pbr::OriginalName("PHENOTYPE")] Phenotype = 2,
      [pbr::OriginalName("SERVICE")] Service = 3,
      [pbr::OriginalName("CLIENT")] Client = 4,
      [pbr::OriginalName("INSTALLER")] Installer = 5,
      [pbr::OriginalName("HYPERVISOR")] Hypervisor = 6,
    }

    /// <summary>
    /// Values run from 0 to 4; TierUnknown (0) is what the getter returns while the field is unset.
    /// </summary>
    public enum BattlestarMachineTier {
      [pbr::OriginalName("TIER_UNKNOWN")] TierUnknown = 0,
      [pbr::OriginalName("UNSUPPORTED")] Unsupported = 1,
      [pbr::OriginalName("SILVER")] Silver = 2,
      [pbr::OriginalName("GOLD")] Gold = 3,
      [pbr::OriginalName("DIAMOND")] Diamond = 4,
    }

    /// <summary>
    /// The getter returns Unknown (0) while hypervisor_type is unset.
    /// </summary>
    public enum HypervisorType {
      [pbr::OriginalName("UNKNOWN")] Unknown = 0,
      [pbr::OriginalName("WHPX")] Whpx = 1,
      [pbr::OriginalName("GHAXM")] Ghaxm = 2,
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public sealed partial class GraphicsCapabilities : pb::IMessage<GraphicsCapabilities>
        , pb::IBufferMessage
    {
      /// <summary>
      /// Keeps tags this nested type does not recognize, in the same way as the outer message.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;
      /// <summary>
      /// Only bit 1 is used; it marks guest_angle as present.
      /// </summary>
      private int _hasBits0;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<GraphicsCapabilities> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Index 0 picks the first nested type within BattlestarClientInfo's descriptor.
        get { return global::Google.Draroro.Shared.V1.BattlestarClientInfo.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public GraphicsCapabilities() {
        OnConstruction();
      }

      partial void OnConstruction();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public GraphicsCapabilities(GraphicsCapabilities other) : this() {
        // Copies the presence bit and the bool, and clones the unknown fields, so the copy shares
        // no mutable state with the source.
        _hasBits0 = other._hasBits0;
        guestAngle_ = other.guestAngle_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public GraphicsCapabilities Clone() {
        return new GraphicsCapabilities(this);
      }

      /// <summary>Field number for the "guest_angle" field.</summary>
      public const int GuestAngleFieldNumber = 1;
      /// <summary>
      /// Reads as false while unset, the same as an explicitly set false, so only HasGuestAngle
      /// tells the two apart.
      /// </summary>
      private readonly static bool GuestAngleDefaultValue = false;

      private bool guestAngle_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool GuestAngle {
        get { if ((_hasBits0 & 1) != 0) { return guestAngle_; } else { return GuestAngleDefaultValue; } }
        set {
          // Setting false still marks the field present, so it is then written as tag 8 with value
          // 0.
          _hasBits0 |= 1;
          guestAngle_ = value;
        }
      }
      /// <summary>Gets whether the "guest_angle" field is set</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool HasGuestAngle {
        get { return (_hasBits0 & 1) != 0; }
      }
      /// <summary>Clears the value of the "guest_angle" field</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void ClearGuestAngle() {
        // Clears presence only; guestAngle_ keeps its old value, but the getter hides it.
        _hasBits0 &= ~1;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as GraphicsCapabilities);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(GraphicsCapabilities other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Compared through the getter, so an unset value and an explicitly set false count as
        // equal here.
        if (GuestAngle != other.GuestAngle) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // Only a present value contributes to the hash.
        if (HasGuestAngle) hash ^= GuestAngle.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (HasGuestAngle) {
          // 8 = 1×8+0: field 1 is written as a varint, and the bool takes one byte, 0 or 1.
          output.WriteRawTag(8);
          output.WriteBool(GuestAngle);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (HasGuestAngle) {
          // One tag byte plus one value byte, since a bool is encoded as a single varint byte.
          size += 1 + 1;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(GraphicsCapabilities other) {
        if (other == null) {
          return;
        }
        // Copies guest_angle only when other has it set, so an unset source never resets a true
        // value here.
        if (other.HasGuestAngle) {
          GuestAngle = other.GuestAngle;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        // Parses through InternalMergeFrom below.
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              // A later occurrence of tag 8 overwrites an earlier one.
              GuestAngle = input.ReadBool();
              break;
            }
          }
        }
      }

      /// <summary>
      /// Declared after Parser, which returns it; static initializers finish before Parser is first
      /// read, so this order has no effect.
      /// </summary>
      private static readonly pb::MessageParser<GraphicsCapabilities> _parser = new pb::MessageParser<GraphicsCapabilities>(() => new GraphicsCapabilities());
    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
