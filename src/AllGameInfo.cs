/*
 * Holds one snapshot of a game as a protobuf message: a list of user records, an end time, a list
 * of unsigned integers, a list of physics records and a room key string.
 * MergeFrom(CodedInputStream) reads tagged fields into these members, while WriteTo and
 * CalculateSize walk the same members in field order, so the computed size matches the bytes
 * written. Scalars at their default (zero or empty) are not written, not hashed and not merged,
 * while repeated fields are always appended to.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public sealed class AllGameInfo : pb::IMessage<AllGameInfo> {
  private static readonly pb::MessageParser<AllGameInfo> _parser = new pb::MessageParser<AllGameInfo>(() => new AllGameInfo());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AllGameInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AllGameInfo(AllGameInfo other) : this() {
    // Clones the repeated fields rather than sharing them, so adding to or removing from a list on
    // the copy leaves the source's list unchanged.
    userList_ = other.userList_.Clone();
    endTime_ = other.endTime_;
    expFoods_ = other.expFoods_.Clone();
    physic_ = other.physic_.Clone();
    roomKey_ = other.roomKey_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AllGameInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SharedReflection.Descriptor.MessageTypes[14]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AllGameInfo Clone() {
    return new AllGameInfo(this);
  }

  /// <summary>Field number for the "userList" field.</summary>
  public const int UserListFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (length-delimited), the form in which each embedded user
  /// record is written.
  /// </summary>
  private static readonly pb::FieldCodec<global::PRO_UserInfo> _repeated_userList_codec
      = pb::FieldCodec.ForMessage(10, global::PRO_UserInfo.Parser);
  private readonly pbc::RepeatedField<global::PRO_UserInfo> userList_ = new pbc::RepeatedField<global::PRO_UserInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::PRO_UserInfo> UserList {
    get { return userList_; }
  }

  /// <summary>Field number for the "endTime" field.</summary>
  public const int EndTimeFieldNumber = 2;
  private uint endTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint EndTime {
    get { return endTime_; }
    set {
      endTime_ = value;
    }
  }

  /// <summary>Field number for the "expFoods" field.</summary>
  public const int ExpFoodsFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 with wire type 2, so the uint list is written packed as one length-prefixed
  /// block.
  /// </summary>
  private static readonly pb::FieldCodec<uint> _repeated_expFoods_codec
      = pb::FieldCodec.ForUInt32(26);
  private readonly pbc::RepeatedField<uint> expFoods_ = new pbc::RepeatedField<uint>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<uint> ExpFoods {
    get { return expFoods_; }
  }

  /// <summary>Field number for the "physic" field.</summary>
  public const int PhysicFieldNumber = 4;
  /// <summary>
  /// Tag 34 is field 4, length-delimited, with one entry per physics record.
  /// </summary>
  private static readonly pb::FieldCodec<global::PRO_Physics> _repeated_physic_codec
      = pb::FieldCodec.ForMessage(34, global::PRO_Physics.Parser);
  private readonly pbc::RepeatedField<global::PRO_Physics> physic_ = new pbc::RepeatedField<global::PRO_Physics>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::PRO_Physics> Physic {
    get { return physic_; }
  }

  /// <summary>Field number for the "roomKey" field.</summary>
  public const int RoomKeyFieldNumber = 5;
  /// <summary>
  /// Starts empty rather than null, and the setter rejects null, so the Length checks elsewhere
  /// never meet a null string.
  /// </summary>
  private string roomKey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string RoomKey {
    get { return roomKey_; }
    set {
      roomKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AllGameInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AllGameInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares element by element in order, so the same items in a
    // different order are not equal.
    if(!userList_.Equals(other.userList_)) return false;
    if (EndTime != other.EndTime) return false;
    if(!expFoods_.Equals(other.expFoods_)) return false;
    if(!physic_.Equals(other.physic_)) return false;
    if (RoomKey != other.RoomKey) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= userList_.GetHashCode();
    // Skipping a zero EndTime keeps the hash equal to that of a message where the field was never
    // set.
    if (EndTime != 0) hash ^= EndTime.GetHashCode();
    hash ^= expFoods_.GetHashCode();
    hash ^= physic_.GetHashCode();
    if (RoomKey.Length != 0) hash ^= RoomKey.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    userList_.WriteTo(output, _repeated_userList_codec);
    if (EndTime != 0) {
      // Tag 16 is field 2 encoded as a varint.
      output.WriteRawTag(16);
      output.WriteUInt32(EndTime);
    }
    expFoods_.WriteTo(output, _repeated_expFoods_codec);
    physic_.WriteTo(output, _repeated_physic_codec);
    if (RoomKey.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(RoomKey);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    size += userList_.CalculateSize(_repeated_userList_codec);
    if (EndTime != 0) {
      // The 1 counts the single tag byte that field numbers below 16 need; for example, an EndTime
      // of 300 takes 2 varint bytes, so this adds 3.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EndTime);
    }
    size += expFoods_.CalculateSize(_repeated_expFoods_codec);
    size += physic_.CalculateSize(_repeated_physic_codec);
    if (RoomKey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomKey);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AllGameInfo other) {
    if (other == null) {
      return;
    }
    // Repeated fields are appended, not replaced: merging [1,2] with [3] gives [1,2,3]. Scalars
    // are overwritten only when the other message holds a non-default value.
    userList_.Add(other.userList_);
    if (other.EndTime != 0) {
      EndTime = other.EndTime;
    }
    expFoods_.Add(other.expFoods_);
    physic_.Add(other.physic_);
    if (other.RoomKey.Length != 0) {
      RoomKey = other.RoomKey;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; tags that match no field are
    // skipped and not kept.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          userList_.AddEntriesFrom(input, _repeated_userList_codec);
          break;
        }
        case 16: {
          EndTime = input.ReadUInt32();
          break;
        }
        // Both encodings of field 3 are accepted: 26 for a packed block and 24 for a single
        // unpacked varint entry.
        case 26:
        case 24: {
          expFoods_.AddEntriesFrom(input, _repeated_expFoods_codec);
          break;
        }
        case 34: {
          physic_.AddEntriesFrom(input, _repeated_physic_codec);
          break;
        }
        case 42: {
          // A later occurrence of field 5 in the stream replaces an earlier one.
          RoomKey = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion


#pragma warning restore 1591, 0612, 3021
