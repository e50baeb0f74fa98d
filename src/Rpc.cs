/*
 * Defines the RPC envelope messages and the server and option enums, and registers them with
 * Protobuf reflection. RpcReflection's static constructor builds the file descriptor, which
 * depends on the Any well-known type, and binds ServerEnum, MsgOptionType and ten message classes,
 * each with its parser and property names. RequestMsg pairs a ClientMsgArgs as field 1 with a
 * FrontendSession as field 2. It writes both as length-delimited fields and parses them back from
 * a CodedInputStream. It clones, merges and compares them field by field. Its Descriptor is found
 * by position in the file's message list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from rpc.proto</summary>
public static class RpcReflection {

  #region Descriptor
  /// <summary>File descriptor for rpc.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Set once by the static constructor before any read through Descriptor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static RpcReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CglycGMucHJvdG8aGWdvb2dsZS9wcm90b2J1Zi9hbnkucHJvdG8iSgoKUmVx",
          "dWVzdE1zZxIcCgRhcmcxGAEgASgLMg4uQ2xpZW50TXNnQXJncxIeCgRhcmcy",
          "GAIgASgLMhAuRnJvbnRlbmRTZXNzaW9uIikKCU1zZ09wdGlvbhIMCgR0eXBl",
          "GAEgASgNEg4KBmlzUHVzaBgCIAEoCCJzCg1DbGllbnRNc2dBcmdzEhQKDGNv",
          "bXByZXNzR3ppcBgBIAEoCBIVCg1jb21wcmVzc1JvdXRlGAIgASgIEgoKAmlk",
          "GAMgASgNEg0KBXJvdXRlGAQgASgNEgwKBHR5cGUYBSABKA0SDAoEYm9keRgG",
          "IAEoDCJACgtSZXNwb25zZU1zZxILCgNlcnIYASABKA0SCwoDbXNnGAIgASgM",
          "EhcKA29wdBgDIAEoCzIKLk1zZ09wdGlvbiJMCgdQdXNoTXNnEg0KBXJvdXRl",
          "GAEgASgNEgsKA21zZxgCIAEoDBIMCgR1aWRzGAMgAygNEhcKA29wdBgEIAEo",
          "CzIKLk1zZ09wdGlvbiJiCg9Gcm9udGVuZFNlc3Npb24SCgoCaWQYASABKA0S",
          "EgoKZnJvbnRlbmRJZBgCIAEoDRIiCghzZXR0aW5ncxgDIAEoCzIQLlNlc3Np",
          "b25TZXR0aW5ncxILCgN1aWQYBCABKA0iUwoPU2Vzc2lvblNldHRpbmdzEg4K",
          "BnJvb21JZBgBIAEoDRIOCgZnYW1lSWQYAiABKA0SDgoGYXJlYUlkGAMgASgN",
          "EhAKCHNlcnZlcklkGAQgASgNIpsBCghJbm5lck1zZxIRCgluYW1lc3BhY2UY",
          "ASABKA0SEgoKc2VydmVyVHlwZRgCIAEoDRIPCgdzZXJ2aWNlGAMgASgNEg4K",
          "Bm1ldGhvZBgEIAEoDRIZCgRhcmdzGAUgASgLMgsuUmVxdWVzdE1zZxIaCghw",
          "dXNoQXJncxgGIAEoCzIILlB1c2hNc2cSEAoIanNvbmFyZ3MYByABKAwiLwoJ",
          "Q2xpZW50TXNnEgoKAmlkGAEgASgNEhYKA21zZxgCIAEoCzIJLklubmVyTXNn",
          "IkQKCVNlcnZlck1zZxIKCgJpZBgBIAEoDRIZCgNtc2cYAiABKAsyDC5SZXNw",
          "b25zZU1zZxIQCghqc29uYXJncxgDIAEoDCrLBAoKU2VydmVyRW51bRIICgRO",
          "T05FEAASEgoNZ2FtZV9zZXJ2ZXJfMRDpBxISCg1nYW1lX3NlcnZlcl8yEOoH",
          "EhIKDWdhbWVfc2VydmVyXzMQ6wcSEgoNZ2FtZV9zZXJ2ZXJfNBDsBxITCg5t",
          "YXRjaF9zZXJ2ZXJfMRDRDxISCg1nYXRlX3NlcnZlcl8xELkXEhQKD21hc3Rl",
          "cl9zZXJ2ZXJfMRChHxIXChJjb25uZWN0b3Jfc2VydmVyXzEQiScSFwoSY29u",
          "bmVjdG9yX3NlcnZlcl8yEIonEhcKEmNvbm5lY3Rvcl9zZXJ2ZXJfMxCLJxIX",
          "ChJjb25uZWN0b3Jfc2VydmVyXzQQjCcSFwoSY29ubmVjdG9yX3NlcnZlcl81",
          "EI0nEhcKEmNvbm5lY3Rvcl9zZXJ2ZXJfNhCOJxIXChJjb25uZWN0b3Jfc2Vy",
          "dmVyXzcQjycSFwoSY29ubmVjdG9yX3NlcnZlcl84EJEnEhIKDWFyZWFfc2Vy",
          "dmVyXzEQ8S4SEgoNYXJlYV9zZXJ2ZXJfMhDyLhISCg1hcmVhX3NlcnZlcl8z",
          "EPMuEhIKDWFyZWFfc2VydmVyXzQQ9C4SEgoNYXJlYV9zZXJ2ZXJfNRD1LhIS",
          "Cg1hcmVhX3NlcnZlcl82EPYuEhIKDWFyZWFfc2VydmVyXzcQ9y4SEgoNYXJl",
          "YV9zZXJ2ZXJfOBD4LhISCg1hcmVhX3NlcnZlcl85EPkuEhMKDmFyZWFfc2Vy",
          "dmVyXzEwEPouEhMKDmFyZWFfc2VydmVyXzExEPsuKicKDU1zZ09wdGlvblR5",
          "cGUSCAoEcHVzaBAAEgwKCHJlc3BvbnNlEAFiBnByb3RvMw=="));
    // The Any descriptor is passed as a dependency because the description imports it. Each
    // message entry gives its class, its parser and its property names in field-number order. This
    // array's order must match the order of message types in the description, since RequestMsg,
    // for one, looks up its descriptor as index 0.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.AnyReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ServerEnum), typeof(global::MsgOptionType), }, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::RequestMsg), global::RequestMsg.Parser, new[]{ "Arg1", "Arg2" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::MsgOption), global::MsgOption.Parser, new[]{ "Type", "IsPush" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ClientMsgArgs), global::ClientMsgArgs.Parser, new[]{ "CompressGzip", "CompressRoute", "Id", "Route", "Type", "Body" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ResponseMsg), global::ResponseMsg.Parser, new[]{ "Err", "Msg", "Opt" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::PushMsg), global::PushMsg.Parser, new[]{ "Route", "Msg", "Uids", "Opt" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FrontendSession), global::FrontendSession.Parser, new[]{ "Id", "FrontendId", "Settings", "Uid" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SessionSettings), global::SessionSettings.Parser, new[]{ "RoomId", "GameId", "AreaId", "ServerId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::InnerMsg), global::InnerMsg.Parser, new[]{ "Namespace", "ServerType", "Service", "Method", "Args", "PushArgs", "Jsonargs" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ClientMsg), global::ClientMsg.Parser, new[]{ "Id", "Msg" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ServerMsg), global::ServerMsg.Parser, new[]{ "Id", "Msg", "Jsonargs" }, null, null, null)
        }));
  }
  #endregion

}
#region Enums
/// <summary>
/// rpc调用
/// </summary>
public enum ServerEnum {
  /// <summary>
  /// NONE = 0 is the proto3 default, so an unset server field reads as NONE; the other values are
  /// grouped by server kind in thousands: game 1xxx, match 2xxx, gate 3xxx, master 4xxx, connector
  /// 5xxx, area 6xxx.
  /// </summary>
  [pbr::OriginalName("NONE")] NONE = 0,
  [pbr::OriginalName("game_server_1")] GameServer1 = 1001,
  [pbr::OriginalName("game_server_2")] GameServer2 = 1002,
  [pbr::OriginalName("game_server_3")] GameServer3 = 1003,
  [pbr::OriginalName("game_server_4")] GameServer4 = 1004,
  [pbr::OriginalName("match_server_1")] MatchServer1 = 2001,
  [pbr::OriginalName("gate_server_1")] GateServer1 = 3001,
  [pbr::OriginalName("master_server_1")] MasterServer1 = 4001,
  [pbr::OriginalName("connector_server_1")] ConnectorServer1 = 5001,
  [pbr::OriginalName("connector_server_2")] ConnectorServer2 = 5002,
  [pbr::OriginalName("connector_server_3")] ConnectorServer3 = 5003,
  [pbr::OriginalName("connector_server_4")] ConnectorServer4 = 5004,
  [pbr::OriginalName("connector_server_5")] ConnectorServer5 = 5005,
  [pbr::OriginalName("connector_server_6")] ConnectorServer6 = 5006,
  [pbr::OriginalName("connector_server_7")] ConnectorServer7 = 5007,
  [pbr::OriginalName("connector_server_8")] ConnectorServer8 = 5009,
  [pbr::OriginalName("area_server_1")] AreaServer1 = 6001,
  [pbr::OriginalName("area_server_2")] AreaServer2 = 6002,
  [pbr::OriginalName("area_server_3")] AreaServer3 = 6003,
  [pbr::OriginalName("area_server_4")] AreaServer4 = 6004,
  [pbr::OriginalName("area_server_5")] AreaServer5 = 6005,
  [pbr::OriginalName("area_server_6")] AreaServer6 = 6006,
  [pbr::OriginalName("area_server_7")] AreaServer7 = 6007,
  [pbr::OriginalName("area_server_8")] AreaServer8 = 6008,
  [pbr::OriginalName("area_server_9")] AreaServer9 = 6009,
  [pbr::OriginalName("area_server_10")] AreaServer10 = 6010,
  [pbr::OriginalName("area_server_11")] AreaServer11 = 6011,
}

public enum MsgOptionType {
  /// <summary>
  /// Push is zero, so an option whose type is never set reads as a push under proto3 defaults.
  /// </summary>
  [pbr::OriginalName("push")] Push = 0,
  [pbr::OriginalName("response")] Response = 1,
}

#endregion

#region Messages
/// <summary>
/// 接口调用的入参
/// </summary>
public sealed class RequestMsg : pb::IMessage<RequestMsg> {
  /// <summary>
  /// Both fields are submessages and null means absent: WriteTo, CalculateSize and GetHashCode skip
  /// a null field, and parsing creates one only when its tag appears.
  /// </summary>
  private ClientMsgArgs arg1_;
  private FrontendSession arg2_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RequestMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RequestMsg(RequestMsg other) : this() {
    // Each present submessage is cloned, so the copy and the source can be changed independently;
    // an absent one stays null.
    Arg1 = other.arg1_ != null ? other.Arg1.Clone() : null;
    Arg2 = other.arg2_ != null ? other.Arg2.Clone() : null;
  }

  /// <summary>
  /// The factory gives the parser a fresh empty message to fill through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<RequestMsg> _parser = new pb::MessageParser<RequestMsg>(() => new RequestMsg());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RequestMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is RequestMsg's position among the message types of the rpc.proto descriptor.
    get { return global::RpcReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RequestMsg Clone() {
    return new RequestMsg(this);
  }

  /// <summary>Field number for the "arg1" field.</summary>
  public const int Arg1FieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClientMsgArgs Arg1 {
    get { return arg1_; }
    // There is no null check here, unlike the setters of string fields; assigning null clears the
    // field so it is no longer written.
    set {
      arg1_ = value;
    }
  }

  /// <summary>Field number for the "arg2" field.</summary>
  public const int Arg2FieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FrontendSession Arg2 {
    get { return arg2_; }
    set {
      arg2_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as RequestMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RequestMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and otherwise calls the submessage's own Equals, so
    // equality is by content, not by reference.
    if (!object.Equals(Arg1, other.Arg1)) return false;
    if (!object.Equals(Arg2, other.Arg2)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starting at 1 and XOR-ing only the present fields keeps the hash consistent with Equals: two
    // messages with the same content hash the same.
    int hash = 1;
    if (arg1_ != null) hash ^= Arg1.GetHashCode();
    if (arg2_ != null) hash ^= Arg2.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (arg1_ != null) {
      // Tag 10 is field 1 shifted left three bits with wire type 2, length-delimited: (1 << 3) | 2
      // = 10; field 2 gives (2 << 3) | 2 = 18. WriteMessage then writes the submessage's length
      // followed by its bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Arg1);
    }
    if (arg2_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Arg2);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (arg1_ != null) {
      // Each tag is below 128, so it fits in one byte, hence the 1; ComputeMessageSize already
      // counts the length prefix. This sum must match what WriteTo emits.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Arg1);
    }
    if (arg2_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Arg2);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RequestMsg other) {
    // A null source is a no-op. Present submessages are merged into this message's own, which are
    // created empty first if needed, so fields set here and left unset in other survive.
    if (other == null) {
      return;
    }
    if (other.arg1_ != null) {
      if (arg1_ == null) {
        arg1_ = new ClientMsgArgs();
      }
      Arg1.MergeFrom(other.Arg1);
    }
    if (other.arg2_ != null) {
      if (arg2_ == null) {
        arg2_ = new FrontendSession();
      }
      Arg2.MergeFrom(other.Arg2);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at end of input, which ends the loop. Unknown tags are skipped, so data
    // with extra fields still parses. A repeated field 1 or 2 merges into the same submessage
    // instead of replacing it.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        input.SkipLastField();
        break;
      case 10: {
        if (arg1_ == null) {
          arg1_ = new ClientMsgArgs();
        }
        input.ReadMessage(arg1_);
        break;
      }
      case 18: {
        if (arg2_ == null) {
          arg2_ = new FrontendSession();
        }
        input.ReadMessage(arg2_);
        break;
      }
    }
    }
  }

}

#endregion


#endregion Designer generated code
