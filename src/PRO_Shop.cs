/*
 * Defines three message types, Cost, ItemNum and ShopItem, each read from and written to the
 * Protocol Buffers binary format. Cost and ItemNum carry the same two uint fields under the same
 * tags, 8 and 16, so their bytes are interchangeable, but they are separate types at separate
 * descriptor positions. ShopItem holds only three lists: ItemNum entries under field 1 and Cost
 * entries under fields 2 and 3, each written, sized and read through its own static codec. Writing
 * goes through CalculateSize and WriteTo, and reading goes through each type's Parser or
 * MergeFrom(CodedInputStream), with ShopItem handing each nested element to Cost.Parser or
 * ItemNum.Parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class Cost : pb::IMessage<Cost> {
    /// <summary>
    /// Each parse builds an empty Cost through this lambda; both of ShopItem's cost codecs use this
    /// parser for every nested element.
    /// </summary>
    private static readonly pb::MessageParser<Cost> _parser = new pb::MessageParser<Cost>(() => new Cost());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Cost() {
    }

    /// <summary>
    /// Both fields are uints, so a plain field copy gives a fully independent Cost.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Cost(Cost other) : this() {
      configId_ = other.configId_;
      num_ = other.num_;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Cost> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 11 must stay this message's position in SharedReflection's list, and ItemNum and
      // ShopItem use the next two positions.
      get { return global::SharedReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Cost Clone() {
      return new Cost(this);
    }

    /// <summary>Field number for the "configId" field.</summary>
    public const int ConfigIdFieldNumber = 1;
    /// <summary>
    /// Both fields default to 0, which WriteTo omits, so a Cost with ConfigId 0 and Num 0 encodes
    /// to zero bytes and reads back unchanged.
    /// </summary>
    private uint configId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint ConfigId {
      get { return configId_; }
      set {
        configId_ = value;
      }
    }

    /// <summary>Field number for the "num" field.</summary>
    public const int NumFieldNumber = 2;
    private uint num_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Num {
      get { return num_; }
      set {
        num_ = value;
      }
    }

    /// <summary>
    /// Compares by value, so two distinct Cost objects with equal ConfigId and Num are equal. A
    /// Cost never equals an ItemNum, even with the same values, because the as cast yields null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Cost);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Cost other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ConfigId != other.ConfigId) return false;
      if (Num != other.Num) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // XORs each nonzero field into a starting value of 1. Example: ConfigId = 7 and Num = 2 give
      // 1 ^ 7 ^ 2 = 4.
      int hash = 1;
      if (ConfigId != 0) hash ^= ConfigId.GetHashCode();
      if (Num != 0) hash ^= Num.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8 and 16 are fields 1 and 2 with wire type 0 (varint). Writing ConfigId before Num
      // keeps field order, but the reader accepts either order.
      if (ConfigId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ConfigId);
      }
      if (Num != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Num);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Example: ConfigId = 1001 and Num = 1 give (1 + 2) + (1 + 1) = 5 bytes, since 1001 needs
      // two varint bytes and 1 needs one.
      int size = 0;
      if (ConfigId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ConfigId);
      }
      if (Num != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Num);
      }
      return size;
    }

    /// <summary>
    /// Copies only nonzero values, so merging a Cost whose Num is 0 keeps this Cost's Num.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Cost other) {
      if (other == null) {
        return;
      }
      if (other.ConfigId != 0) {
        ConfigId = other.ConfigId;
      }
      if (other.Num != 0) {
        Num = other.Num;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0; for a Cost nested inside a ShopItem, that happens at
      // the end of the element's length prefix.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unrecognized tags are skipped and discarded rather than stored.
          default:
            input.SkipLastField();
            break;
          case 8: {
            ConfigId = input.ReadUInt32();
            break;
          }
          case 16: {
            Num = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class ItemNum : pb::IMessage<ItemNum> {
    /// <summary>
    /// ShopItem.Item and PRO_GameResult.Reward both use this parser as their element parser.
    /// </summary>
    private static readonly pb::MessageParser<ItemNum> _parser = new pb::MessageParser<ItemNum>(() => new ItemNum());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ItemNum() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ItemNum(ItemNum other) : this() {
      configId_ = other.configId_;
      num_ = other.num_;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ItemNum> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 12 stays correct only while ItemNum keeps this position in SharedReflection's list.
      get { return global::SharedReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ItemNum Clone() {
      return new ItemNum(this);
    }

    /// <summary>Field number for the "configId" field.</summary>
    public const int ConfigIdFieldNumber = 1;
    private uint configId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint ConfigId {
      get { return configId_; }
      set {
        configId_ = value;
      }
    }

    /// <summary>Field number for the "num" field.</summary>
    public const int NumFieldNumber = 2;
    private uint num_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Num {
      get { return num_; }
      set {
        num_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ItemNum);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ItemNum other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ConfigId != other.ConfigId) return false;
      if (Num != other.Num) return false;
      return true;
    }

    /// <summary>
    /// Swapping the two values keeps the hash: ConfigId 2, Num 3 and ConfigId 3, Num 2 both give 1
    /// ^ 2 ^ 3 = 0, and only Equals tells them apart.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (ConfigId != 0) hash ^= ConfigId.GetHashCode();
      if (Num != 0) hash ^= Num.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ConfigId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(ConfigId);
      }
      if (Num != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Num);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ConfigId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ConfigId);
      }
      if (Num != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Num);
      }
      return size;
    }

    /// <summary>
    /// Overwrites field by field and never adds values together: merging Num = 5 into Num = 3
    /// leaves 5, not 8.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ItemNum other) {
      if (other == null) {
        return;
      }
      if (other.ConfigId != 0) {
        ConfigId = other.ConfigId;
      }
      if (other.Num != 0) {
        Num = other.Num;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // If tag 16 appears twice in the input, the second ReadUInt32 overwrites Num, so the last
      // value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ConfigId = input.ReadUInt32();
            break;
          }
          case 16: {
            Num = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class ShopItem : pb::IMessage<ShopItem> {
    private static readonly pb::MessageParser<ShopItem> _parser = new pb::MessageParser<ShopItem>(() => new ShopItem());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ShopItem() {
    }

    /// <summary>
    /// Clones each of the three lists, so the copy owns its own lists and changing one ShopItem's
    /// lists leaves the other's untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ShopItem(ShopItem other) : this() {
      item_ = other.item_.Clone();
      cost1_ = other.cost1_.Clone();
      cost2_ = other.cost2_.Clone();
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ShopItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::SharedReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ShopItem Clone() {
      return new ShopItem(this);
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 times 8 plus wire type 2 (length-delimited); each ItemNum is written as
    /// that tag, its byte length and its body.
    /// </summary>
    private static readonly pb::FieldCodec<global::ItemNum> _repeated_item_codec
        = pb::FieldCodec.ForMessage(10, global::ItemNum.Parser);
    /// <summary>
    /// Readonly and never null; an empty list writes no bytes and adds nothing to the size.
    /// </summary>
    private readonly pbc::RepeatedField<global::ItemNum> item_ = new pbc::RepeatedField<global::ItemNum>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::ItemNum> Item {
      get { return item_; }
    }

    /// <summary>Field number for the "cost1" field.</summary>
    public const int Cost1FieldNumber = 2;
    /// <summary>
    /// Tag 18 is 2 * 8 + 2. Cost1 and Cost2 hold the same element type and differ only in field
    /// number and tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Cost> _repeated_cost1_codec
        = pb::FieldCodec.ForMessage(18, global::Cost.Parser);
    private readonly pbc::RepeatedField<global::Cost> cost1_ = new pbc::RepeatedField<global::Cost>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Cost> Cost1 {
      get { return cost1_; }
    }

    /// <summary>Field number for the "cost2" field.</summary>
    public const int Cost2FieldNumber = 3;
    /// <summary>
    /// Tag 26 is 3 * 8 + 2. Exchanging this codec with the cost1 codec would put entries into the
    /// other list on the next read.
    /// </summary>
    private static readonly pb::FieldCodec<global::Cost> _repeated_cost2_codec
        = pb::FieldCodec.ForMessage(26, global::Cost.Parser);
    private readonly pbc::RepeatedField<global::Cost> cost2_ = new pbc::RepeatedField<global::Cost>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Cost> Cost2 {
      get { return cost2_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ShopItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ShopItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each list must match element by element and in order, so the same costs held in Cost1 in
      // one item and in Cost2 in the other make the items unequal.
      if(!item_.Equals(other.item_)) return false;
      if(!cost1_.Equals(other.cost1_)) return false;
      if(!cost2_.Equals(other.cost2_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // No zero check is needed, because each list contributes its hash whether it is empty or
      // not.
      int hash = 1;
      hash ^= item_.GetHashCode();
      hash ^= cost1_.GetHashCode();
      hash ^= cost2_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes all Item entries, then all Cost1 entries, then all Cost2 entries. A reader routes
      // entries by tag, so the order across lists does not matter, but the order within each list
      // is kept.
      item_.WriteTo(output, _repeated_item_codec);
      cost1_.WriteTo(output, _repeated_cost1_codec);
      cost2_.WriteTo(output, _repeated_cost2_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Each list adds, for every element, one tag byte, the varint length and the element's own
      // CalculateSize. Example: one ItemNum with ConfigId 1001 and Num 1 has a 5-byte body, so
      // Item adds 1 + 1 + 5 = 7 bytes.
      size += item_.CalculateSize(_repeated_item_codec);
      size += cost1_.CalculateSize(_repeated_cost1_codec);
      size += cost2_.CalculateSize(_repeated_cost2_codec);
      return size;
    }

    /// <summary>
    /// Appends each of other's lists to the matching list here, with no deduplication, so merging
    /// the same source twice lists every entry twice; a null other changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ShopItem other) {
      if (other == null) {
        return;
      }
      item_.Add(other.item_);
      cost1_.Add(other.cost1_);
      cost2_.Add(other.cost2_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      // Each occurrence of tag 10, 18 or 26 carries one element, which AddEntriesFrom parses with
      // the codec's parser and appends. Entries for different lists can be interleaved in the
      // input and still land in their own list in order.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and dropped, so they do not survive a later WriteTo.
          default:
            input.SkipLastField();
            break;
          case 10: {
            item_.AddEntriesFrom(input, _repeated_item_codec);
            break;
          }
          case 18: {
            cost1_.AddEntriesFrom(input, _repeated_cost1_codec);
            break;
          }
          case 26: {
            cost2_.AddEntriesFrom(input, _repeated_cost2_codec);
            break;
          }
        }
      }
    }

  }

#endregion Messages
#endregion Designer generated code
