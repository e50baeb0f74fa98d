/*
 * Holds seven unsigned counters as a protobuf message, and handles copying, equality, hashing,
 * binary encoding and decoding. Every field is a uint whose default is 0, and 0 counts as "not
 * set" throughout: WriteTo and CalculateSize skip it, GetHashCode ignores it, and
 * MergeFrom(PRO_BattleLog) does not copy it. WriteTo and CalculateSize must stay in step, because
 * the size they describe has to match the bytes written. MergeFrom(CodedInputStream) reverses
 * WriteTo by matching the same tag numbers. Creating instances through Parser starts from an empty
 * message built by the factory in _parser.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code

  public sealed partial class PRO_BattleLog : pb::IMessage<PRO_BattleLog> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PRO_BattleLog() {
    }

    /// <summary>
    /// Copies each of the seven fields one by one. They are all value types, so the clone shares no
    /// state with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PRO_BattleLog(PRO_BattleLog other) : this() {
      win_ = other.win_;
      mvp_ = other.mvp_;
      totalBatlle_ = other.totalBatlle_;
      totalKill_ = other.totalKill_;
      maxKill_ = other.maxKill_;
      totalScore_ = other.totalScore_;
      maxScore_ = other.maxScore_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PRO_BattleLog> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor by position 4 in SharedReflection.Descriptor.MessageTypes. That
      // index is what links this class to its reflection metadata.
      get { return global::SharedReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PRO_BattleLog Clone() {
      // Goes through the copy constructor, so a clone is a separate instance holding equal values.
      return new PRO_BattleLog(this);
    }

    /// <summary>Field number for the "win" field.</summary>
    public const int WinFieldNumber = 1;
    /// <summary>
    /// The backing fields hold raw values with no checks. Any uint, including 0 and uint.MaxValue,
    /// is accepted by the setters below.
    /// </summary>
    private uint win_;

    /// <summary>Field number for the "mvp" field.</summary>
    public const int MvpFieldNumber = 2;
    private uint mvp_;

    /// <summary>Field number for the "totalBatlle" field.</summary>
    public const int TotalBatlleFieldNumber = 3;
    private uint totalBatlle_;

    /// <summary>Field number for the "totalKill" field.</summary>
    public const int TotalKillFieldNumber = 4;
    private uint totalKill_;

    /// <summary>Field number for the "maxKill" field.</summary>
    public const int MaxKillFieldNumber = 5;
    private uint maxKill_;

    /// <summary>Field number for the "totalScore" field.</summary>
    public const int TotalScoreFieldNumber = 6;
    private uint totalScore_;

    /// <summary>Field number for the "maxScore" field.</summary>
    public const int MaxScoreFieldNumber = 7;
    private uint maxScore_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Win {
      get { return win_; }
      set {
        win_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Mvp {
      get { return mvp_; }
      set {
        mvp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TotalBatlle {
      get { return totalBatlle_; }
      set {
        totalBatlle_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TotalKill {
      get { return totalKill_; }
      set {
        totalKill_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MaxKill {
      get { return maxKill_; }
      set {
        maxKill_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TotalScore {
      get { return totalScore_; }
      set {
        totalScore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MaxScore {
      get { return maxScore_; }
      set {
        maxScore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PRO_BattleLog);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PRO_BattleLog other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Win != other.Win) return false;
      if (Mvp != other.Mvp) return false;
      if (TotalBatlle != other.TotalBatlle) return false;
      if (TotalKill != other.TotalKill) return false;
      if (MaxKill != other.MaxKill) return false;
      if (TotalScore != other.TotalScore) return false;
      if (MaxScore != other.MaxScore) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-zero fields, so a default instance hashes to 1.
      // Because XOR can cancel, Win=5 with Mvp=5 gives 1^5^5 = 1, the same as an empty message.
      // Equal messages still hash equally.
      int hash = 1;
      if (Win != 0) hash ^= Win.GetHashCode();
      if (Mvp != 0) hash ^= Mvp.GetHashCode();
      if (TotalBatlle != 0) hash ^= TotalBatlle.GetHashCode();
      if (TotalKill != 0) hash ^= TotalKill.GetHashCode();
      if (MaxKill != 0) hash ^= MaxKill.GetHashCode();
      if (TotalScore != 0) hash ^= TotalScore.GetHashCode();
      if (MaxScore != 0) hash ^= MaxScore.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the JSON form produced by the protobuf library's diagnostic formatter, meant for
      // logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left by 3 with wire type 0 (varint). For example,
      // field 1 gives 8 and field 7 gives 56. Zero fields are left out entirely, so an all-zero
      // message encodes to no bytes.
      if (Win != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Win);
      }
      if (Mvp != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Mvp);
      }
      if (TotalBatlle != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(TotalBatlle);
      }
      if (TotalKill != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(TotalKill);
      }
      if (MaxKill != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(MaxKill);
      }
      if (TotalScore != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(TotalScore);
      }
      if (MaxScore != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(MaxScore);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Adds one byte per present field for the tag, since every tag here is below 128. It then
      // adds the varint length of the value. For example, Win=300 needs 2 varint bytes, so it adds
      // 3. Fields equal to 0 add nothing, which matches WriteTo.
      int size = 0;
      if (Win != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Win);
      }
      if (Mvp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Mvp);
      }
      if (TotalBatlle != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TotalBatlle);
      }
      if (TotalKill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TotalKill);
      }
      if (MaxKill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MaxKill);
      }
      if (TotalScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TotalScore);
      }
      if (MaxScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MaxScore);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PRO_BattleLog other) {
      // A null source is ignored. Only non-zero source values overwrite this instance, so merging
      // can never reset a field back to 0.
      if (other == null) {
        return;
      }
      if (other.Win != 0) {
        Win = other.Win;
      }
      if (other.Mvp != 0) {
        Mvp = other.Mvp;
      }
      if (other.TotalBatlle != 0) {
        TotalBatlle = other.TotalBatlle;
      }
      if (other.TotalKill != 0) {
        TotalKill = other.TotalKill;
      }
      if (other.MaxKill != 0) {
        MaxKill = other.MaxKill;
      }
      if (other.TotalScore != 0) {
        TotalScore = other.TotalScore;
      }
      if (other.MaxScore != 0) {
        MaxScore = other.MaxScore;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 when the input runs out, which ends the loop. A field that appears more
      // than once ends up with its last value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags, and known field numbers sent with another wire type, are skipped and
            // dropped. They are not kept for re-serialization.
            input.SkipLastField();
            break;
          case 8: {
            // Unlike the message overload, this assigns whatever it decodes, including an explicit
            // 0.
            Win = input.ReadUInt32();
            break;
          }
          case 16: {
            Mvp = input.ReadUInt32();
            break;
          }
          case 24: {
            TotalBatlle = input.ReadUInt32();
            break;
          }
          case 32: {
            TotalKill = input.ReadUInt32();
            break;
          }
          case 40: {
            MaxKill = input.ReadUInt32();
            break;
          }
          case 48: {
            TotalScore = input.ReadUInt32();
            break;
          }
          case 56: {
            MaxScore = input.ReadUInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory gives the parser a fresh empty instance for each parse, which MergeFrom then
    /// fills from the input.
    /// </summary>
    private static readonly pb::MessageParser<PRO_BattleLog> _parser = new pb::MessageParser<PRO_BattleLog>(() => new PRO_BattleLog());
  }


#endregion Designer generated code
