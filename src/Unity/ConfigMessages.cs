/*
 * Defines four message classes, RandomState, Shape, UserProperty and CollideFunc, that convert
 * config data to and from the protocol buffers binary wire format through the Google.Protobuf
 * runtime. All four follow the same cycle: the static Parser makes an empty instance and fills it
 * through MergeFrom(CodedInputStream), while WriteTo emits only fields that differ from their
 * defaults, in field-number order. CalculateSize must predict exactly the bytes WriteTo produces.
 * CollideFunc nests a list of UserProperty, and Shape nests one Vecotor2 plus a list of them. The
 * only shared state is each class's static parser and field codecs, which are never changed after
 * construction.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity {

  /// <summary>
  /// Holds two enum values, a string and a list of floats, numbered as fields 1 to 4 on the wire.
  /// </summary>
  public sealed class RandomState : pb::IMessage<RandomState> {
    /// <summary>
    /// The factory gives the parser a fresh empty instance for every parse, so parsed messages
    /// never share state.
    /// </summary>
    private static readonly pb::MessageParser<RandomState> _parser = new pb::MessageParser<RandomState>(() => new RandomState());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RandomState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RandomState(RandomState other) : this() {
      // Enums and strings are copied by value or reference. Strings are immutable, so sharing
      // args_ is harmless. The list alone needs its own copy.
      state_ = other.state_;
      trigger_ = other.trigger_;
      args_ = other.args_;
      // Clone gives the copy its own list, so adding to or clearing Param on one instance leaves
      // the other unchanged.
      param_ = other.param_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RandomState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the message list of the generated ConfigReflection descriptor. It must stay
      // in step with the order of messages in the schema, or reflection and JSON formatting will
      // describe the wrong type.
      get { return global::Unity.ConfigReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RandomState Clone() {
      return new RandomState(this);
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 1;
    /// <summary>
    /// Zero is the enum default. A zero value is never written, so on the wire it is
    /// indistinguishable from an absent field.
    /// </summary>
    private global::Unity.ItemState state_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.ItemState State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "trigger" field.</summary>
    public const int TriggerFieldNumber = 2;
    private global::Unity.TriggerState trigger_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.TriggerState Trigger {
      get { return trigger_; }
      set {
        trigger_ = value;
      }
    }

    /// <summary>Field number for the "args" field.</summary>
    public const int ArgsFieldNumber = 3;
    private string args_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Args {
      get { return args_; }
      set {
        // Null is rejected here with an ArgumentNullException, so Args is never null and the
        // Length checks elsewhere can't fail. An empty string is the "not set" value.
        args_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "param" field.</summary>
    public const int ParamFieldNumber = 4;
    /// <summary>
    /// Tag 34 is (4 &lt;&lt; 3) | 2, meaning field 4 with length-delimited wire type. This makes
    /// the floats travel packed, as one block holding every value.
    /// </summary>
    private static readonly pb::FieldCodec<float> _repeated_param_codec
        = pb::FieldCodec.ForFloat(34);
    /// <summary>
    /// Readonly: callers change the contents through Param, but the list object itself is never
    /// replaced, and there is no setter.
    /// </summary>
    private readonly pbc::RepeatedField<float> param_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Param {
      get { return param_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RandomState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RandomState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields one by one and stops at the first mismatch. RepeatedField.Equals compares
      // the lists element by element, in order.
      if (State != other.State) return false;
      if (Trigger != other.Trigger) return false;
      if (Args != other.Args) return false;
      if(!param_.Equals(other.param_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields holding their defaults add nothing, so two messages that are Equal with all-default
      // scalars still hash the same. The list is always mixed in, since an empty list hashes
      // consistently.
      int hash = 1;
      if (State != 0) hash ^= State.GetHashCode();
      if (Trigger != 0) hash ^= Trigger.GetHashCode();
      if (Args.Length != 0) hash ^= Args.GetHashCode();
      hash ^= param_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (State != 0) {
        // Tag 8 is (1 << 3) | 0, meaning field 1 as a varint. Enums go out as their integer value.
        output.WriteRawTag(8);
        output.WriteEnum((int) State);
      }
      if (Trigger != 0) {
        // Tag 16 is (2 << 3) | 0, meaning field 2 as a varint.
        output.WriteRawTag(16);
        output.WriteEnum((int) Trigger);
      }
      if (Args.Length != 0) {
        // Tag 26 is (3 << 3) | 2, meaning field 3 length-delimited. WriteString adds the UTF-8
        // byte length before the bytes.
        output.WriteRawTag(26);
        output.WriteString(Args);
      }
      // Writes nothing for an empty list. Otherwise it writes tag 34, the byte length, then 4
      // bytes per float.
      param_.WriteTo(output, _repeated_param_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (State != 0) {
        // One byte covers the tag, because every tag here is below 128 and so fits in a single
        // varint byte. The enum's varint size is added to it.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
      }
      if (Trigger != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Trigger);
      }
      if (Args.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Args);
      }
      // For Param {1.5, 2} this adds 1 byte of tag, 1 byte of length and 8 bytes of data, 10 in
      // all, matching what WriteTo emits.
      size += param_.CalculateSize(_repeated_param_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RandomState other) {
      if (other == null) {
        return;
      }
      // Defaults in other are treated as "not set" and skipped. Merging can therefore never reset
      // a field back to zero or an empty string.
      if (other.State != 0) {
        State = other.State;
      }
      if (other.Trigger != 0) {
        Trigger = other.Trigger;
      }
      if (other.Args.Length != 0) {
        Args = other.Args;
      }
      // Appends other's floats after this instance's own, rather than replacing them.
      param_.Add(other.param_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current nested message's
      // length, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped and not stored anywhere, so WriteTo will not reproduce
            // them.
            input.SkipLastField();
            break;
          case 8: {
            // The integer is cast without checking that the enum defines it, so unknown numbers
            // are kept as raw values.
            state_ = (global::Unity.ItemState) input.ReadEnum();
            break;
          }
          case 16: {
            trigger_ = (global::Unity.TriggerState) input.ReadEnum();
            break;
          }
          case 26: {
            // Goes through the property, so the string passes the same null check as a caller's
            // assignment.
            Args = input.ReadString();
            break;
          }
          case 34:
          // Accepts both encodings of field 4: 34 for a packed block and 37, (4 << 3) | 5, for a
          // single fixed32 float. AddEntriesFrom handles either form and appends to the list.
          case 37: {
            param_.AddEntriesFrom(input, _repeated_param_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds collider settings as fields 1 to 10: an enum type, six floats, a bool, an optional
  /// Vecotor2, a list of Vecotor2 and a final float.
  /// </summary>
  public sealed class Shape : pb::IMessage<Shape> {
    private static readonly pb::MessageParser<Shape> _parser = new pb::MessageParser<Shape>(() => new Shape());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Shape() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Shape(Shape other) : this() {
      shapeType_ = other.shapeType_;
      circleRadius_ = other.circleRadius_;
      rectWidth_ = other.rectWidth_;
      rectHeight_ = other.rectHeight_;
      friction_ = other.friction_;
      bounciness_ = other.bounciness_;
      isTrigger_ = other.isTrigger_;
      // The nested message is cloned so that the copy can be changed independently. A null Offset
      // stays null, meaning "absent".
      Offset = other.offset_ != null ? other.Offset.Clone() : null;
      // Clone gives the copy its own list, so adding to or removing from one PolygonPath does not
      // affect the other.
      polygonPath_ = other.polygonPath_.Clone();
      density_ = other.density_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Shape> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 4 in the ConfigReflection message list. It must match the schema's message order.
      get { return global::Unity.ConfigReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Shape Clone() {
      return new Shape(this);
    }

    /// <summary>Field number for the "shape_type" field.</summary>
    public const int ShapeTypeFieldNumber = 1;
    private global::Unity.ColliderType shapeType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.ColliderType ShapeType {
      get { return shapeType_; }
      set {
        shapeType_ = value;
      }
    }

    /// <summary>Field number for the "circleRadius" field.</summary>
    public const int CircleRadiusFieldNumber = 2;
    private float circleRadius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CircleRadius {
      get { return circleRadius_; }
      set {
        circleRadius_ = value;
      }
    }

    /// <summary>Field number for the "rectWidth" field.</summary>
    public const int RectWidthFieldNumber = 3;
    private float rectWidth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float RectWidth {
      get { return rectWidth_; }
      set {
        rectWidth_ = value;
      }
    }

    /// <summary>Field number for the "rectHeight" field.</summary>
    public const int RectHeightFieldNumber = 4;
    private float rectHeight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float RectHeight {
      get { return rectHeight_; }
      set {
        rectHeight_ = value;
      }
    }

    /// <summary>Field number for the "friction" field.</summary>
    public const int FrictionFieldNumber = 5;
    private float friction_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Friction {
      get { return friction_; }
      set {
        friction_ = value;
      }
    }

    /// <summary>Field number for the "bounciness" field.</summary>
    public const int BouncinessFieldNumber = 6;
    private float bounciness_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Bounciness {
      get { return bounciness_; }
      set {
        bounciness_ = value;
      }
    }

    /// <summary>Field number for the "isTrigger" field.</summary>
    public const int IsTriggerFieldNumber = 7;
    private bool isTrigger_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsTrigger {
      get { return isTrigger_; }
      set {
        isTrigger_ = value;
      }
    }

    /// <summary>Field number for the "offset" field.</summary>
    public const int OffsetFieldNumber = 8;
    /// <summary>
    /// Null means the field is absent. Unlike the string fields, the setter accepts null, which
    /// clears the field.
    /// </summary>
    private global::Unity.Vecotor2 offset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Vecotor2 Offset {
      get { return offset_; }
      set {
        offset_ = value;
      }
    }

    /// <summary>Field number for the "polygonPath" field.</summary>
    public const int PolygonPathFieldNumber = 9;
    /// <summary>
    /// Tag 74 is (9 &lt;&lt; 3) | 2. Each Vecotor2 is written as its own length-delimited record
    /// carrying this tag, not as one packed block.
    /// </summary>
    private static readonly pb::FieldCodec<global::Unity.Vecotor2> _repeated_polygonPath_codec
        = pb::FieldCodec.ForMessage(74, global::Unity.Vecotor2.Parser);
    private readonly pbc::RepeatedField<global::Unity.Vecotor2> polygonPath_ = new pbc::RepeatedField<global::Unity.Vecotor2>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Unity.Vecotor2> PolygonPath {
      get { return polygonPath_; }
    }

    /// <summary>Field number for the "density" field.</summary>
    public const int DensityFieldNumber = 10;
    private float density_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Density {
      get { return density_; }
      set {
        density_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Shape);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Shape other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Floats are compared with !=, and the fields are checked in field-number order.
      if (ShapeType != other.ShapeType) return false;
      if (CircleRadius != other.CircleRadius) return false;
      if (RectWidth != other.RectWidth) return false;
      if (RectHeight != other.RectHeight) return false;
      if (Friction != other.Friction) return false;
      if (Bounciness != other.Bounciness) return false;
      if (IsTrigger != other.IsTrigger) return false;
      // object.Equals treats two nulls as equal and a null against a non-null as unequal, before
      // it calls Vecotor2's own Equals.
      if (!object.Equals(Offset, other.Offset)) return false;
      if(!polygonPath_.Equals(other.polygonPath_)) return false;
      if (Density != other.Density) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ShapeType != 0) hash ^= ShapeType.GetHashCode();
      if (CircleRadius != 0F) hash ^= CircleRadius.GetHashCode();
      if (RectWidth != 0F) hash ^= RectWidth.GetHashCode();
      if (RectHeight != 0F) hash ^= RectHeight.GetHashCode();
      if (Friction != 0F) hash ^= Friction.GetHashCode();
      if (Bounciness != 0F) hash ^= Bounciness.GetHashCode();
      if (IsTrigger != false) hash ^= IsTrigger.GetHashCode();
      // A missing Offset adds nothing to the hash, which matches how Equals treats two nulls.
      if (offset_ != null) hash ^= Offset.GetHashCode();
      hash ^= polygonPath_.GetHashCode();
      if (Density != 0F) hash ^= Density.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ShapeType != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) ShapeType);
      }
      if (CircleRadius != 0F) {
        // Tag 21 is (2 << 3) | 5, meaning field 2 as fixed32. Every float here uses that wire
        // type, with tags 29, 37, 45, 53 and 85 for fields 3, 4, 5, 6 and 10.
        output.WriteRawTag(21);
        output.WriteFloat(CircleRadius);
      }
      if (RectWidth != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(RectWidth);
      }
      if (RectHeight != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(RectHeight);
      }
      if (Friction != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(Friction);
      }
      if (Bounciness != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(Bounciness);
      }
      if (IsTrigger != false) {
        // Tag 56 is (7 << 3) | 0. A true value is written as a single varint byte. False is the
        // default and is never written.
        output.WriteRawTag(56);
        output.WriteBool(IsTrigger);
      }
      if (offset_ != null) {
        // Tag 66 is (8 << 3) | 2. WriteMessage writes the nested message's length before its
        // bytes.
        output.WriteRawTag(66);
        output.WriteMessage(Offset);
      }
      // The list is written between field 8 and field 10, which keeps the output in field-number
      // order.
      polygonPath_.WriteTo(output, _repeated_polygonPath_codec);
      if (Density != 0F) {
        output.WriteRawTag(85);
        output.WriteFloat(Density);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ShapeType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ShapeType);
      }
      if (CircleRadius != 0F) {
        // A float costs a fixed 1 byte of tag plus 4 bytes. For example, CircleRadius 0.5 together
        // with IsTrigger true gives 5 + 2 = 7 bytes.
        size += 1 + 4;
      }
      if (RectWidth != 0F) {
        size += 1 + 4;
      }
      if (RectHeight != 0F) {
        size += 1 + 4;
      }
      if (Friction != 0F) {
        size += 1 + 4;
      }
      if (Bounciness != 0F) {
        size += 1 + 4;
      }
      if (IsTrigger != false) {
        size += 1 + 1;
      }
      if (offset_ != null) {
        // ComputeMessageSize includes both the varint length prefix and the nested message's own
        // size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Offset);
      }
      size += polygonPath_.CalculateSize(_repeated_polygonPath_codec);
      if (Density != 0F) {
        size += 1 + 4;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Shape other) {
      if (other == null) {
        return;
      }
      if (other.ShapeType != 0) {
        ShapeType = other.ShapeType;
      }
      if (other.CircleRadius != 0F) {
        CircleRadius = other.CircleRadius;
      }
      if (other.RectWidth != 0F) {
        RectWidth = other.RectWidth;
      }
      if (other.RectHeight != 0F) {
        RectHeight = other.RectHeight;
      }
      if (other.Friction != 0F) {
        Friction = other.Friction;
      }
      if (other.Bounciness != 0F) {
        Bounciness = other.Bounciness;
      }
      if (other.IsTrigger != false) {
        IsTrigger = other.IsTrigger;
      }
      if (other.offset_ != null) {
        // A missing Offset is first created empty, then merged into. An existing Offset keeps any
        // fields that other's Offset leaves at their defaults.
        if (offset_ == null) {
          offset_ = new global::Unity.Vecotor2();
        }
        Offset.MergeFrom(other.Offset);
      }
      // Appends other's path points after the existing ones.
      polygonPath_.Add(other.polygonPath_);
      if (other.Density != 0F) {
        Density = other.Density;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            shapeType_ = (global::Unity.ColliderType) input.ReadEnum();
            break;
          }
          case 21: {
            CircleRadius = input.ReadFloat();
            break;
          }
          case 29: {
            RectWidth = input.ReadFloat();
            break;
          }
          case 37: {
            RectHeight = input.ReadFloat();
            break;
          }
          case 45: {
            Friction = input.ReadFloat();
            break;
          }
          case 53: {
            Bounciness = input.ReadFloat();
            break;
          }
          case 56: {
            IsTrigger = input.ReadBool();
            break;
          }
          case 66: {
            // If field 8 appears more than once in the input, each occurrence is merged into the
            // same Offset instead of replacing it.
            if (offset_ == null) {
              offset_ = new global::Unity.Vecotor2();
            }
            input.ReadMessage(offset_);
            break;
          }
          case 74: {
            // Each occurrence of tag 74 parses one Vecotor2 and appends it, so points keep their
            // wire order.
            polygonPath_.AddEntriesFrom(input, _repeated_polygonPath_codec);
            break;
          }
          case 85: {
            Density = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Pairs a string name with a float. CollideFunc carries a list of these.
  /// </summary>
  public sealed class UserProperty : pb::IMessage<UserProperty> {
    /// <summary>
    /// The factory gives the parser a new empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<UserProperty> _parser = new pb::MessageParser<UserProperty>(() => new UserProperty());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserProperty() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserProperty(UserProperty other) : this() {
      // Both fields are immutable values, so copying them gives a fully independent instance.
      prop_ = other.prop_;
      value_ = other.value_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserProperty> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 5 in the ConfigReflection message list. It must match the schema's message order.
      get { return global::Unity.ConfigReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserProperty Clone() {
      return new UserProperty(this);
    }

    /// <summary>Field number for the "prop" field.</summary>
    public const int PropFieldNumber = 1;
    private string prop_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Prop {
      get { return prop_; }
      set {
        // A null assignment throws, so Prop is never null and an empty string means "not set".
        prop_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 2;
    private float value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserProperty);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserProperty other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Prop != other.Prop) return false;
      if (Value != other.Value) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty Prop or a zero Value is skipped, matching the rule WriteTo uses to decide which
      // fields exist.
      if (Prop.Length != 0) hash ^= Prop.GetHashCode();
      if (Value != 0F) hash ^= Value.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Prop.Length != 0) {
        // Tag 10 is (1 << 3) | 2 for the string, and tag 21 is (2 << 3) | 5 for the float.
        output.WriteRawTag(10);
        output.WriteString(Prop);
      }
      if (Value != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Value);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Prop.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Prop);
      }
      if (Value != 0F) {
        // The tag takes one byte and the fixed32 float takes four.
        size += 1 + 4;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserProperty other) {
      if (other == null) {
        return;
      }
      // Empty and zero values in other are skipped, so a merge can't clear Prop or set Value back
      // to 0.
      if (other.Prop.Length != 0) {
        Prop = other.Prop;
      }
      if (other.Value != 0F) {
        Value = other.Value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and dropped.
            input.SkipLastField();
            break;
          case 10: {
            Prop = input.ReadString();
            break;
          }
          case 21: {
            Value = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds two enum values, a float and a list of UserProperty messages as fields 1 to 4.
  /// </summary>
  public sealed class CollideFunc : pb::IMessage<CollideFunc> {
    private static readonly pb::MessageParser<CollideFunc> _parser = new pb::MessageParser<CollideFunc>(() => new CollideFunc());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CollideFunc() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CollideFunc(CollideFunc other) : this() {
      func_ = other.func_;
      condition_ = other.condition_;
      value_ = other.value_;
      // The clone gives the copy its own props list. The scalar fields are copied by value.
      props_ = other.props_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CollideFunc> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 6 in the ConfigReflection message list. It must match the schema's message order.
      get { return global::Unity.ConfigReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CollideFunc Clone() {
      return new CollideFunc(this);
    }

    /// <summary>Field number for the "func" field.</summary>
    public const int FuncFieldNumber = 1;
    private global::Unity.CollideFuncType func_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.CollideFuncType Func {
      get { return func_; }
      set {
        func_ = value;
      }
    }

    /// <summary>Field number for the "condition" field.</summary>
    public const int ConditionFieldNumber = 2;
    private global::Unity.CollideFuncCondition condition_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.CollideFuncCondition Condition {
      get { return condition_; }
      set {
        condition_ = value;
      }
    }

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 3;
    private float value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    /// <summary>Field number for the "props" field.</summary>
    public const int PropsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is (4 &lt;&lt; 3) | 2. Each UserProperty is written as a separate length-delimited
    /// record carrying this tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Unity.UserProperty> _repeated_props_codec
        = pb::FieldCodec.ForMessage(34, global::Unity.UserProperty.Parser);
    private readonly pbc::RepeatedField<global::Unity.UserProperty> props_ = new pbc::RepeatedField<global::Unity.UserProperty>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Unity.UserProperty> Props {
      get { return props_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CollideFunc);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CollideFunc other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Func != other.Func) return false;
      if (Condition != other.Condition) return false;
      if (Value != other.Value) return false;
      // The lists are compared element by element using UserProperty.Equals, so order matters.
      if(!props_.Equals(other.props_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Func != 0) hash ^= Func.GetHashCode();
      if (Condition != 0) hash ^= Condition.GetHashCode();
      if (Value != 0F) hash ^= Value.GetHashCode();
      hash ^= props_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Func != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Func);
      }
      if (Condition != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Condition);
      }
      if (Value != 0F) {
        // Tag 29 is (3 << 3) | 5, meaning field 3 as a fixed32 float.
        output.WriteRawTag(29);
        output.WriteFloat(Value);
      }
      // Writes one tag-and-length record for each UserProperty. Nothing is written for an empty
      // list.
      props_.WriteTo(output, _repeated_props_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Func != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Func);
      }
      if (Condition != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Condition);
      }
      if (Value != 0F) {
        size += 1 + 4;
      }
      // Each element's size is added with its tag and length prefix, matching what WriteTo emits.
      size += props_.CalculateSize(_repeated_props_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CollideFunc other) {
      if (other == null) {
        return;
      }
      if (other.Func != 0) {
        Func = other.Func;
      }
      if (other.Condition != 0) {
        Condition = other.Condition;
      }
      if (other.Value != 0F) {
        Value = other.Value;
      }
      // Appends other's properties after the existing ones. Entries with the same Prop are not
      // combined, so duplicates can appear.
      props_.Add(other.props_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Stored without checking that the enum defines the value, so unknown numbers are kept
            // as raw values.
            func_ = (global::Unity.CollideFuncType) input.ReadEnum();
            break;
          }
          case 16: {
            condition_ = (global::Unity.CollideFuncCondition) input.ReadEnum();
            break;
          }
          case 29: {
            Value = input.ReadFloat();
            break;
          }
          case 34: {
            // Each occurrence of tag 34 parses one UserProperty and appends it to the list.
            props_.AddEntriesFrom(input, _repeated_props_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
