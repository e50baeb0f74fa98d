/*
 * Holds one map's state as a Protobuf message: a string id, an optional Unity.Settings submessage,
 * and three repeated lists of Body entries named players, scene and items. The copy constructor
 * and Clone copy every part. WriteTo and CalculateSize walk the same fields with the same tags and
 * must stay in agreement. The two MergeFrom overloads fold another Map or an encoded stream into
 * this one. The type is described by entry 9 of ConfigReflection's message list rather than a
 * descriptor of its own.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity {

#region Messages
public sealed class Map : pb::IMessage<Map> {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Map() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Map(Map other) : this() {
    // The id is a string and can be shared. Settings is cloned when present, and each list is
    // cloned, so adding to or removing from one Map's lists leaves the other's unchanged.
    id_ = other.id_;
    Settings = other.settings_ != null ? other.Settings.Clone() : null;
    players_ = other.players_.Clone();
    scene_ = other.scene_.Clone();
    items_ = other.items_.Clone();
  }

  private static readonly pb::MessageParser<Map> _parser = new pb::MessageParser<Map>(() => new Map());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Map> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 9 is this type's position in ConfigReflection's message list and must stay in step
    // with that list's order.
    get { return ConfigReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Map Clone() {
    return new Map(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string, never null: the setter rejects null through CheckNotNull. An empty
  /// id counts as unset, so it is not written, hashed or merged.
  /// </summary>
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "settings" field.</summary>
  public const int SettingsFieldNumber = 2;
  private global::Unity.Settings settings_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Unity.Settings Settings {
    get { return settings_; }
    set {
      settings_ = value;
    }
  }

  /// <summary>Field number for the "players" field.</summary>
  public const int PlayersFieldNumber = 3;
  /// <summary>
  /// The codec tag 26 is field 3 with wire type 2: (3 &lt;&lt; 3) | 2 = 26; scene uses 34 and items
  /// 42 the same way. Every element is written as its own tagged, length-prefixed record.
  /// </summary>
  private static readonly pb::FieldCodec<Body> _repeated_players_codec
      = pb::FieldCodec.ForMessage(26, Body.Parser);
  /// <summary>
  /// Readonly with no setter: callers change the list in place, and Clone, MergeFrom and parsing
  /// copy or add to it.
  /// </summary>
  private readonly pbc::RepeatedField<Body> players_ = new pbc::RepeatedField<Body>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<Body> Players {
    get { return players_; }
  }

  /// <summary>Field number for the "scene" field.</summary>
  public const int SceneFieldNumber = 4;
  private static readonly pb::FieldCodec<Body> _repeated_scene_codec
      = pb::FieldCodec.ForMessage(34, Body.Parser);
  private readonly pbc::RepeatedField<Body> scene_ = new pbc::RepeatedField<Body>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<Body> Scene {
    get { return scene_; }
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 5;
  private static readonly pb::FieldCodec<Body> _repeated_items_codec
      = pb::FieldCodec.ForMessage(42, Body.Parser);
  private readonly pbc::RepeatedField<Body> items_ = new pbc::RepeatedField<Body>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<Body> Items {
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Map);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Map other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (!object.Equals(Settings, other.Settings)) return false;
    // RepeatedField.Equals compares counts and then elements in order, so the same bodies in a
    // different order are not equal.
    if(!players_.Equals(other.players_)) return false;
    if(!scene_.Equals(other.scene_)) return false;
    if(!items_.Equals(other.items_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (settings_ != null) hash ^= Settings.GetHashCode();
    hash ^= players_.GetHashCode();
    hash ^= scene_.GetHashCode();
    hash ^= items_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // With Id "ab" this writes tag 10, a length byte 2 and two bytes, 4 bytes in all. That is the
    // same count CalculateSize gives as 1 + ComputeStringSize.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (settings_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Settings);
    }
    // An empty list writes nothing, so a Map with no id, no settings and empty lists encodes as
    // zero bytes.
    players_.WriteTo(output, _repeated_players_codec);
    scene_.WriteTo(output, _repeated_scene_codec);
    items_.WriteTo(output, _repeated_items_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (settings_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Settings);
    }
    size += players_.CalculateSize(_repeated_players_codec);
    size += scene_.CalculateSize(_repeated_scene_codec);
    size += items_.CalculateSize(_repeated_items_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Map other) {
    if (other == null) {
      return;
    }
    // An empty id in other does not clear this one. Settings are merged field by field, and the
    // lists are appended: 2 players here plus 3 in other leaves 5.
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.settings_ != null) {
      if (settings_ == null) {
        settings_ = new global::Unity.Settings();
      }
      Settings.MergeFrom(other.Settings);
    }
    players_.Add(other.players_);
    scene_.Add(other.scene_);
    items_.Add(other.items_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        input.SkipLastField();
        break;
      case 10: {
        // If field 1 appears twice in the input, the later string replaces the earlier one.
        Id = input.ReadString();
        break;
      }
      case 18: {
        if (settings_ == null) {
          settings_ = new global::Unity.Settings();
        }
        input.ReadMessage(settings_);
        break;
      }
      case 26: {
        // Each occurrence of tag 26 appends one parsed Body, so players arrive in input order.
        players_.AddEntriesFrom(input, _repeated_players_codec);
        break;
      }
      case 34: {
        scene_.AddEntriesFrom(input, _repeated_scene_codec);
        break;
      }
      case 42: {
        items_.AddEntriesFrom(input, _repeated_items_codec);
        break;
      }
    }
    }
  }

}

#endregion

}

#endregion Designer generated code
