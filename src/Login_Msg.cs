/*
 * Defines two protocol buffer message classes: PRO_LoginUser, the reply to a player login, and
 * PRO_UserInfo, which holds one player's state. Each can copy, compare, hash, size, write and read
 * itself in the protobuf binary format. WriteTo emits each field with its wire tag unless the
 * field holds its default value, and CalculateSize must count exactly the bytes WriteTo produces.
 * MergeFrom(CodedInputStream) dispatches on each tag it reads back. The map fields use static
 * codecs that writing, sizing and reading share, and nested messages are created only when a read
 * or merge needs them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

/// <summary>
/// 玩家登录返回消息
/// </summary>
public sealed class PRO_LoginUser : pb::IMessage<PRO_LoginUser>
{
  /// <summary>
  /// The parser's factory builds an empty instance for each parse and then merges the incoming
  /// bytes into it.
  /// </summary>
  private static readonly pb::MessageParser<PRO_LoginUser> _parser = new pb::MessageParser<PRO_LoginUser>(() => new PRO_LoginUser());
  public static pb::MessageParser<PRO_LoginUser> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is taken by position from the shared reflection table, so this index must
    // match where this message sits in that table.
    get { return SharedReflection.Descriptor.MessageTypes[5]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public PRO_LoginUser() {
  }

  /// <summary>
  /// Maps and present submessages are cloned, so later edits to the copy or the original do not
  /// reach the other; scalars and the immutable string are copied directly.
  /// </summary>
  public PRO_LoginUser(PRO_LoginUser other) : this() {
    uid_ = other.uid_;
    userName_ = other.userName_;
    avatars_ = other.avatars_.Clone();
    // Assigned through the property, and an absent submessage stays null rather than becoming an
    // empty instance.
    KillLog = other.killLog_ != null ? other.KillLog.Clone() : null;
    item_ = other.item_.Clone();
    headId_ = other.headId_;
    BattleLog = other.battleLog_ != null ? other.BattleLog.Clone() : null;
  }

  public PRO_LoginUser Clone() {
    return new PRO_LoginUser(this);
  }

  public const int UidFieldNumber = 1;
  private uint uid_ = 0;
  /// <summary>
  /// 玩家id
  /// </summary>
  public uint Uid {
    get { return uid_; }
    set {
      uid_ = value;
    }
  }

  public const int UserNameFieldNumber = 2;
  private string userName_ = "";
  /// <summary>
  /// 玩家昵称
  /// </summary>
  public string UserName {
    get { return userName_; }
    set {
      // A null name throws ArgumentNullException, so userName_ is never null; the .Length checks
      // in hashing, writing, sizing and merging rely on this.
      userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int AvatarsFieldNumber = 3;
  /// <summary>
  /// Each map entry is encoded as a small message: the key has tag 8 (entry field 1, varint) and
  /// the value has tag 16 (entry field 2, varint). The outer tag 26 is field 3 with the
  /// length-delimited wire type (3&lt;&lt;3|2).
  /// </summary>
  private static readonly pbc::MapField<uint, uint>.Codec _map_avatars_codec
      = new pbc::MapField<uint, uint>.Codec(pb::FieldCodec.ForUInt32(8), pb::FieldCodec.ForUInt32(16), 26);
  /// <summary>
  /// Readonly with no setter: callers change the map's contents and never replace the map itself.
  /// </summary>
  private readonly pbc::MapField<uint, uint> avatars_ = new pbc::MapField<uint, uint>();
  /// <summary>
  /// Avatar列表
  /// </summary>
  public pbc::MapField<uint, uint> Avatars {
    get { return avatars_; }
  }

  public const int KillLogFieldNumber = 4;
  /// <summary>
  /// Null means absent; WriteTo and CalculateSize skip it entirely.
  /// </summary>
  private PRO_KillLog killLog_;
  /// <summary>
  /// 击杀
  /// </summary>
  public PRO_KillLog KillLog {
    get { return killLog_; }
    set {
      killLog_ = value;
    }
  }

  public const int ItemFieldNumber = 5;
  /// <summary>
  /// Same entry layout as Avatars, with outer tag 42, which is field 5, length-delimited
  /// (5&lt;&lt;3|2).
  /// </summary>
  private static readonly pbc::MapField<uint, uint>.Codec _map_item_codec
      = new pbc::MapField<uint, uint>.Codec(pb::FieldCodec.ForUInt32(8), pb::FieldCodec.ForUInt32(16), 42);
  private readonly pbc::MapField<uint, uint> item_ = new pbc::MapField<uint, uint>();
  /// <summary>
  /// 持有的道具
  /// </summary>
  public pbc::MapField<uint, uint> Item {
    get { return item_; }
  }

  public const int HeadIdFieldNumber = 6;
  private uint headId_ = 0;
  /// <summary>
  /// 头像
  /// </summary>
  public uint HeadId {
    get { return headId_; }
    set {
      headId_ = value;
    }
  }

  public const int BattleLogFieldNumber = 7;
  private PRO_BattleLog battleLog_;
  /// <summary>
  /// 对战记录
  /// </summary>
  public PRO_BattleLog BattleLog {
    get { return battleLog_; }
    set {
      battleLog_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as PRO_LoginUser);
  }

  public bool Equals(PRO_LoginUser other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Uid != other.Uid) return false;
    if (UserName != other.UserName) return false;
    // MapField equality compares keys and values, not the references of the two maps.
    if (!Avatars.Equals(other.Avatars)) return false;
    // object.Equals treats two nulls as equal and one null as unequal before it calls the
    // submessage's Equals.
    if (!object.Equals(KillLog, other.KillLog)) return false;
    if (!Item.Equals(other.Item)) return false;
    if (HeadId != other.HeadId) return false;
    if (!object.Equals(BattleLog, other.BattleLog)) return false;
    return true;
  }

  public override int GetHashCode() {
    // Field hashes are combined by XOR starting from 1. Scalars at their default value are
    // skipped, so an unset field and one set to zero hash alike; with every field at its default,
    // only the two empty maps' hashes change the starting 1.
    int hash = 1;
    if (Uid != 0) hash ^= Uid.GetHashCode();
    if (UserName.Length != 0) hash ^= UserName.GetHashCode();
    hash ^= Avatars.GetHashCode();
    if (killLog_ != null) hash ^= KillLog.GetHashCode();
    hash ^= Item.GetHashCode();
    if (HeadId != 0) hash ^= HeadId.GetHashCode();
    if (battleLog_ != null) hash ^= BattleLog.GetHashCode();
    return hash;
  }

  public override string ToString() {
    // Produces a JSON rendering of the message for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Fields are written in ascending field number. Each tag equals field number &lt;&lt; 3 | wire
  /// type; for example, 8 is field 1 varint and 18 is field 2 length-delimited.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (Uid != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(Uid);
    }
    // An empty name is omitted; a reader then keeps its default "", so the value round-trips.
    if (UserName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(UserName);
    }
    // Writes one tag-26 entry for each pair, and nothing when the map is empty.
    avatars_.WriteTo(output, _map_avatars_codec);
    if (killLog_ != null) {
      // Tag 34 is field 4, length-delimited; WriteMessage prefixes the nested bytes with their
      // length.
      output.WriteRawTag(34);
      output.WriteMessage(KillLog);
    }
    item_.WriteTo(output, _map_item_codec);
    if (HeadId != 0) {
      output.WriteRawTag(48);
      output.WriteUInt32(HeadId);
    }
    if (battleLog_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(BattleLog);
    }
  }

  public int CalculateSize() {
    // Each "1 +" is the tag byte, since field numbers below 16 encode their tag in one varint
    // byte. For example, Uid = 300 needs a 2-byte varint, so it adds 3.
    int size = 0;
    if (Uid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Uid);
    }
    if (UserName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
    }
    size += avatars_.CalculateSize(_map_avatars_codec);
    if (killLog_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(KillLog);
    }
    size += item_.CalculateSize(_map_item_codec);
    if (HeadId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(HeadId);
    }
    if (battleLog_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BattleLog);
    }
    return size;
  }

  public void MergeFrom(PRO_LoginUser other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default scalars overwrite, so a zero or empty value in other cannot clear a value
    // already set here.
    if (other.Uid != 0) {
      Uid = other.Uid;
    }
    if (other.UserName.Length != 0) {
      UserName = other.UserName;
    }
    avatars_.Add(other.avatars_);
    if (other.killLog_ != null) {
      // The submessage is merged field by field instead of replaced, and an empty one is created
      // first if this side has none.
      if (killLog_ == null) {
        killLog_ = new PRO_KillLog();
      }
      KillLog.MergeFrom(other.KillLog);
    }
    item_.Add(other.item_);
    if (other.HeadId != 0) {
      HeadId = other.HeadId;
    }
    if (other.battleLog_ != null) {
      if (battleLog_ == null) {
        battleLog_ = new PRO_BattleLog();
      }
      BattleLog.MergeFrom(other.BattleLog);
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, or at the end of the current nested message's
    // length, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags not listed here are skipped, and their data is not kept, so writing this message
          // out again drops them.
          input.SkipLastField();
          break;
        case 8: {
          // If the field appears more than once, the last value read wins.
          Uid = input.ReadUInt32();
          break;
        }
        case 18: {
          UserName = input.ReadString();
          break;
        }
        case 26: {
          avatars_.AddEntriesFrom(input, _map_avatars_codec);
          break;
        }
        case 34: {
          // Repeated occurrences of field 4 are merged into the same instance rather than
          // replacing it.
          if (killLog_ == null) {
            killLog_ = new PRO_KillLog();
          }
          input.ReadMessage(killLog_);
          break;
        }
        case 42: {
          item_.AddEntriesFrom(input, _map_item_codec);
          break;
        }
        case 48: {
          HeadId = input.ReadUInt32();
          break;
        }
        case 58: {
          if (battleLog_ == null) {
            battleLog_ = new PRO_BattleLog();
          }
          input.ReadMessage(battleLog_);
          break;
        }
      }
    }
  }
}

/// <summary>
/// Holds one player's state: id, name, avatar map, birth timestamp, spawn point, team, status
/// update, buff map and head id. It is copied, compared, hashed, written, sized and read in the
/// same way as PRO_LoginUser.
/// </summary>
public sealed class PRO_UserInfo : pb::IMessage<PRO_UserInfo>
{
  private static readonly pb::MessageParser<PRO_UserInfo> _parser = new pb::MessageParser<PRO_UserInfo>(() => new PRO_UserInfo());
  public static pb::MessageParser<PRO_UserInfo> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return SharedReflection.Descriptor.MessageTypes[6]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public PRO_UserInfo() {
  }

  /// <summary>
  /// Maps and present submessages are cloned, so the copy shares no mutable maps or submessages
  /// with the original.
  /// </summary>
  public PRO_UserInfo(PRO_UserInfo other) : this() {
    uid_ = other.uid_;
    userName_ = other.userName_;
    avatars_ = other.avatars_.Clone();
    bornTime_ = other.bornTime_;
    BornForce = other.bornForce_ != null ? other.BornForce.Clone() : null;
    team_ = other.team_;
    Update = other.update_ != null ? other.Update.Clone() : null;
    buff_ = other.buff_.Clone();
    headId_ = other.headId_;
  }

  public PRO_UserInfo Clone() {
    return new PRO_UserInfo(this);
  }

  public const int UidFieldNumber = 1;
  private uint uid_ = 0;
  /// <summary>
  /// 玩家id
  /// </summary>
  public uint Uid {
    get { return uid_; }
    set {
      uid_ = value;
    }
  }

  public const int UserNameFieldNumber = 2;
  private string userName_ = "";
  /// <summary>
  /// 玩家昵称
  /// </summary>
  public string UserName {
    get { return userName_; }
    set {
      userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int AvatarsFieldNumber = 3;
  /// <summary>
  /// Uses the same entry layout and outer tag 26 (field 3) as PRO_LoginUser's Avatars map.
  /// </summary>
  private static readonly pbc::MapField<uint, uint>.Codec _map_avatars_codec
      = new pbc::MapField<uint, uint>.Codec(pb::FieldCodec.ForUInt32(8), pb::FieldCodec.ForUInt32(16), 26);
  private readonly pbc::MapField<uint, uint> avatars_ = new pbc::MapField<uint, uint>();
  /// <summary>
  /// Avatar列表，事实上应该是ItemID -> true的Map
  /// </summary>
  public pbc::MapField<uint, uint> Avatars {
    get { return avatars_; }
  }

  public const int BornTimeFieldNumber = 4;
  private uint bornTime_ = 0;
  /// <summary>
  /// 出生时间戳
  /// </summary>
  public uint BornTime {
    get { return bornTime_; }
    set {
      bornTime_ = value;
    }
  }

  public const int BornForceFieldNumber = 5;
  private PRO_Vector2D bornForce_;
  /// <summary>
  /// 出生点
  /// </summary>
  public PRO_Vector2D BornForce {
    get { return bornForce_; }
    set {
      bornForce_ = value;
    }
  }

  public const int TeamFieldNumber = 6;
  private uint team_ = 0;
  /// <summary>
  /// 队伍Id
  /// </summary>
  public uint Team {
    get { return team_; }
    set {
      team_ = value;
    }
  }

  public const int UpdateFieldNumber = 7;
  private PRO_UserUpdate update_;
  /// <summary>
  /// 状态
  /// </summary>
  public PRO_UserUpdate Update {
    get { return update_; }
    set {
      update_ = value;
    }
  }

  public const int BuffFieldNumber = 8;
  /// <summary>
  /// Outer tag 66 is field 8, length-delimited (8&lt;&lt;3|2); key and value use tags 8 and 16
  /// inside each entry.
  /// </summary>
  private static readonly pbc::MapField<uint, uint>.Codec _map_buff_codec
      = new pbc::MapField<uint, uint>.Codec(pb::FieldCodec.ForUInt32(8), pb::FieldCodec.ForUInt32(16), 66);
  private readonly pbc::MapField<uint, uint> buff_ = new pbc::MapField<uint, uint>();
  /// <summary>
  /// 改变用的Buff列表，带Count为法术数量真正含义
  /// </summary>
  public pbc::MapField<uint, uint> Buff {
    get { return buff_; }
  }

  public const int HeadIdFieldNumber = 9;
  private uint headId_ = 0;
  /// <summary>
  /// 头像
  /// </summary>
  public uint HeadId {
    get { return headId_; }
    set {
      headId_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as PRO_UserInfo);
  }

  public bool Equals(PRO_UserInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Uid != other.Uid) return false;
    if (UserName != other.UserName) return false;
    if (!Avatars.Equals(other.Avatars)) return false;
    if (BornTime != other.BornTime) return false;
    if (!object.Equals(BornForce, other.BornForce)) return false;
    if (Team != other.Team) return false;
    if (!object.Equals(Update, other.Update)) return false;
    if (!Buff.Equals(other.Buff)) return false;
    if (HeadId != other.HeadId) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (Uid != 0) hash ^= Uid.GetHashCode();
    if (UserName.Length != 0) hash ^= UserName.GetHashCode();
    hash ^= Avatars.GetHashCode();
    if (BornTime != 0) hash ^= BornTime.GetHashCode();
    if (bornForce_ != null) hash ^= BornForce.GetHashCode();
    if (Team != 0) hash ^= Team.GetHashCode();
    if (update_ != null) hash ^= Update.GetHashCode();
    hash ^= Buff.GetHashCode();
    if (HeadId != 0) hash ^= HeadId.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// The tags follow the same rule: 32 is field 4 varint, 42 field 5 length-delimited, 48 field 6
  /// varint, 58 field 7 length-delimited, and 72 field 9 varint.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (Uid != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(Uid);
    }
    if (UserName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(UserName);
    }
    avatars_.WriteTo(output, _map_avatars_codec);
    if (BornTime != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(BornTime);
    }
    if (bornForce_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(BornForce);
    }
    if (Team != 0) {
      output.WriteRawTag(48);
      output.WriteUInt32(Team);
    }
    if (update_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(Update);
    }
    // Buff entries are written between Update and HeadId, keeping ascending field-number order.
    buff_.WriteTo(output, _map_buff_codec);
    if (HeadId != 0) {
      output.WriteRawTag(72);
      output.WriteUInt32(HeadId);
    }
  }

  /// <summary>
  /// Field 9's tag, 72, still fits in one byte, so every "1 +" here holds; a field number of 16 or
  /// more would need two tag bytes.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (Uid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Uid);
    }
    if (UserName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
    }
    size += avatars_.CalculateSize(_map_avatars_codec);
    if (BornTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(BornTime);
    }
    if (bornForce_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BornForce);
    }
    if (Team != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Team);
    }
    if (update_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Update);
    }
    size += buff_.CalculateSize(_map_buff_codec);
    if (HeadId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(HeadId);
    }
    return size;
  }

  /// <summary>
  /// Merge rules are the same as PRO_LoginUser's: non-default scalars overwrite, maps take other's
  /// entries, and BornForce and Update merge recursively.
  /// </summary>
  public void MergeFrom(PRO_UserInfo other) {
    if (other == null) {
      return;
    }
    if (other.Uid != 0) {
      Uid = other.Uid;
    }
    if (other.UserName.Length != 0) {
      UserName = other.UserName;
    }
    avatars_.Add(other.avatars_);
    if (other.BornTime != 0) {
      BornTime = other.BornTime;
    }
    if (other.bornForce_ != null) {
      if (bornForce_ == null) {
        bornForce_ = new PRO_Vector2D();
      }
      BornForce.MergeFrom(other.BornForce);
    }
    if (other.Team != 0) {
      Team = other.Team;
    }
    if (other.update_ != null) {
      if (update_ == null) {
        update_ = new PRO_UserUpdate();
      }
      Update.MergeFrom(other.Update);
    }
    buff_.Add(other.buff_);
    if (other.HeadId != 0) {
      HeadId = other.HeadId;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reading stops when ReadTag returns 0; unknown tags reach the default case and are skipped.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          Uid = input.ReadUInt32();
          break;
        }
        case 18: {
          UserName = input.ReadString();
          break;
        }
        case 26: {
          avatars_.AddEntriesFrom(input, _map_avatars_codec);
          break;
        }
        case 32: {
          BornTime = input.ReadUInt32();
          break;
        }
        // The spawn point is created lazily, and a repeated field 5 merges into the existing
        // instance.
        case 42: {
          if (bornForce_ == null) {
            bornForce_ = new PRO_Vector2D();
          }
          input.ReadMessage(bornForce_);
          break;
        }
        case 48: {
          Team = input.ReadUInt32();
          break;
        }
        case 58: {
          if (update_ == null) {
            update_ = new PRO_UserUpdate();
          }
          input.ReadMessage(update_);
          break;
        }
        // Each tag-66 occurrence carries one map entry, which AddEntriesFrom decodes with the buff
        // codec.
        case 66: {
          buff_.AddEntriesFrom(input, _map_buff_codec);
          break;
        }
        case 72: {
          HeadId = input.ReadUInt32();
          break;
        }
      }
    }
  }
}
