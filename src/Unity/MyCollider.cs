/*
 * Holds a collider message with three integer settings, an optional nested Shape and a list of
 * CollideFunc entries, and converts it to and from the protobuf wire format. WriteTo and
 * CalculateSize follow the same field order and the same skip-if-default rules, so the size
 * computed matches the bytes written. Parsing and merging share one policy: nonzero scalars
 * overwrite, Shape merges into any existing instance, and list entries are appended.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class MyCollider : pb::IMessage<MyCollider> {
  /// <summary>
  /// One parser shared by every caller; its factory creates an empty MyCollider that MergeFrom then
  /// fills from the input stream.
  /// </summary>
  private static readonly pb::MessageParser<MyCollider> _parser = new pb::MessageParser<MyCollider>(() => new MyCollider());
  private uint maskBits_;
  /// <summary>Field number for the "MaskBits" field.</summary>
  public const int MaskBitsFieldNumber = 1;
  private uint category_;
  /// <summary>Field number for the "Category" field.</summary>
  public const int CategoryFieldNumber = 2;
  private int groupIndex_;
  /// <summary>Field number for the "GroupIndex" field.</summary>
  public const int GroupIndexFieldNumber = 3;
  private Shape shape_;
  /// <summary>Field number for the "Shape" field.</summary>
  public const int ShapeFieldNumber = 4;
  /// <summary>
  /// Tag 42 is field 5 shifted left three bits with wire type 2 (length-delimited), so each
  /// CollideFunc is written as its own length-prefixed message.
  /// </summary>
  private static readonly pb::FieldCodec<CollideFunc> _repeated_funcs_codec
      = pb::FieldCodec.ForMessage(42, CollideFunc.Parser);
  private readonly pbc::RepeatedField<CollideFunc> funcs_ = new pbc::RepeatedField<CollideFunc>();
  /// <summary>Field number for the "Funcs" field.</summary>
  public const int FuncsFieldNumber = 5;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MyCollider() {
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MyCollider(MyCollider other) : this() {
    maskBits_ = other.maskBits_;
    category_ = other.category_;
    groupIndex_ = other.groupIndex_;
    Shape = other.shape_ != null ? other.Shape.Clone() : null;
    funcs_ = other.funcs_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<MyCollider> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Picks this message's descriptor by its position in ConfigReflection's message list.
    get { return ConfigReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MyCollider Clone() {
    return new MyCollider(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint MaskBits {
    get { return maskBits_; }
    set {
      maskBits_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Category {
    get { return category_; }
    set {
      category_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int GroupIndex {
    get { return groupIndex_; }
    set {
      groupIndex_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Shape Shape {
    get { return shape_; }
    set {
      shape_ = value;
    }
  }

  /// <summary>
  /// Has no setter, so callers change the list's contents in place and the field is never null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<CollideFunc> Funcs {
    get { return funcs_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as MyCollider);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(MyCollider other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (MaskBits != other.MaskBits) return false;
    if (Category != other.Category) return false;
    if (GroupIndex != other.GroupIndex) return false;
    if (!object.Equals(Shape, other.Shape)) return false;
    if(!funcs_.Equals(other.funcs_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Fields left at zero or null are skipped, so they add nothing to the hash. The list's hash is
    // always mixed in.
    int hash = 1;
    if (MaskBits != 0) hash ^= MaskBits.GetHashCode();
    if (Category != 0) hash ^= Category.GetHashCode();
    if (GroupIndex != 0) hash ^= GroupIndex.GetHashCode();
    if (shape_ != null) hash ^= Shape.GetHashCode();
    hash ^= funcs_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag is the field number times 8 plus the wire type. For example, 8 is field 1 as a
    // varint and 34 is field 4 (4×8+2) as a length-delimited message. Fields at their default
    // value are left out entirely.
    if (MaskBits != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(MaskBits);
    }
    if (Category != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(Category);
    }
    if (GroupIndex != 0) {
      output.WriteRawTag(24);
      // A negative GroupIndex is encoded as a sign-extended varint, which takes ten bytes on the
      // wire.
      output.WriteInt32(GroupIndex);
    }
    if (shape_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Shape);
    }
    funcs_.WriteTo(output, _repeated_funcs_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (MaskBits != 0) {
      // The leading 1 counts the single-byte tag, since every tag used here is below 128.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MaskBits);
    }
    if (Category != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Category);
    }
    if (GroupIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupIndex);
    }
    if (shape_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Shape);
    }
    size += funcs_.CalculateSize(_repeated_funcs_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(MyCollider other) {
    if (other == null) {
      return;
    }
    // A zero in the other message is indistinguishable from unset, so it never clears a value
    // already held here.
    if (other.MaskBits != 0) {
      MaskBits = other.MaskBits;
    }
    if (other.Category != 0) {
      Category = other.Category;
    }
    if (other.GroupIndex != 0) {
      GroupIndex = other.GroupIndex;
    }
    // Shape is merged field by field into any existing instance instead of being replaced.
    if (other.shape_ != null) {
      if (shape_ == null) {
        Shape = new Shape();
      }
      Shape.MergeFrom(other.Shape);
    }
    // Entries are appended, so merging the same message twice duplicates its functions.
    funcs_.Add(other.funcs_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are skipped and their data is discarded rather than kept.
          input.SkipLastField();
          break;
        case 8: {
          MaskBits = input.ReadUInt32();
          break;
        }
        case 16: {
          Category = input.ReadUInt32();
          break;
        }
        case 24: {
          GroupIndex = input.ReadInt32();
          break;
        }
        case 34: {
          // If field 4 appears more than once, each later occurrence merges into the same Shape.
          if (shape_ == null) {
            Shape = new Shape();
          }
          input.ReadMessage(Shape);
          break;
        }
        case 42: {
          // Reads one entry per occurrence of tag 42 and appends it to the existing list.
          funcs_.AddEntriesFrom(input, _repeated_funcs_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
