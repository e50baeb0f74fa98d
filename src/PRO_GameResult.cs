/*
 * Holds one game-result record and moves it to and from the Protocol Buffers binary format: eleven
 * uint fields from Id to Rank, plus a list of ItemNum entries under Reward. Output goes through
 * CalculateSize and WriteTo, and input comes back through Parser or MergeFrom(CodedInputStream),
 * which dispatches on each wire tag. Both directions use the same tag numbers, so they must change
 * together with the field numbers. Zero fields and an empty reward list are not written at all,
 * and reading such bytes back leaves them at zero. The reward list uses one static codec for
 * writing, sizing and reading.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class PRO_GameResult : pb::IMessage<PRO_GameResult> {
    /// <summary>
    /// Each parse starts from a new, empty PRO_GameResult built by this lambda and then fills it
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<PRO_GameResult> _parser = new pb::MessageParser<PRO_GameResult>(() => new PRO_GameResult());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public PRO_GameResult() {
    }

    /// <summary>
    /// Scalars are copied by value and the reward list is cloned, so the copy owns its own list
    /// object, and appending to one message's Reward does not show up in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public PRO_GameResult(PRO_GameResult other) : this() {
      id_ = other.id_;
      kills_ = other.kills_;
      deads_ = other.deads_;
      doubleKill_ = other.doubleKill_;
      tripleKill_ = other.tripleKill_;
      ultraKill_ = other.ultraKill_;
      rampage_ = other.rampage_;
      firstBlood_ = other.firstBlood_;
      godLike_ = other.godLike_;
      score_ = other.score_;
      rank_ = other.rank_;
      reward_ = other.reward_.Clone();
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<PRO_GameResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by its position in SharedReflection's message list, so index 10 stays
      // correct only while this message keeps that position there.
      get { return global::SharedReflection.Descriptor.MessageTypes[10]; }
    }

    /// <summary>
    /// The explicit interface member lets code that holds only an IMessage reach the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public PRO_GameResult Clone() {
      return new PRO_GameResult(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Like every scalar here, it defaults to 0, and 0 is never put on the wire, so a receiver
    /// cannot tell an explicit 0 from an absent field.
    /// </summary>
    private uint id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "kills" field.</summary>
    public const int KillsFieldNumber = 2;
    private uint kills_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Kills {
      get { return kills_; }
      set {
        kills_ = value;
      }
    }

    /// <summary>Field number for the "deads" field.</summary>
    public const int DeadsFieldNumber = 3;
    private uint deads_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Deads {
      get { return deads_; }
      set {
        deads_ = value;
      }
    }

    /// <summary>Field number for the "doubleKill" field.</summary>
    public const int DoubleKillFieldNumber = 4;
    private uint doubleKill_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint DoubleKill {
      get { return doubleKill_; }
      set {
        doubleKill_ = value;
      }
    }

    /// <summary>Field number for the "tripleKill" field.</summary>
    public const int TripleKillFieldNumber = 5;
    private uint tripleKill_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint TripleKill {
      get { return tripleKill_; }
      set {
        tripleKill_ = value;
      }
    }

    /// <summary>Field number for the "ultraKill" field.</summary>
    public const int UltraKillFieldNumber = 6;
    private uint ultraKill_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint UltraKill {
      get { return ultraKill_; }
      set {
        ultraKill_ = value;
      }
    }

    /// <summary>Field number for the "rampage" field.</summary>
    public const int RampageFieldNumber = 7;
    private uint rampage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Rampage {
      get { return rampage_; }
      set {
        rampage_ = value;
      }
    }

    /// <summary>Field number for the "firstBlood" field.</summary>
    public const int FirstBloodFieldNumber = 8;
    private uint firstBlood_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint FirstBlood {
      get { return firstBlood_; }
      set {
        firstBlood_ = value;
      }
    }

    /// <summary>Field number for the "godLike" field.</summary>
    public const int GodLikeFieldNumber = 9;
    private uint godLike_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint GodLike {
      get { return godLike_; }
      set {
        godLike_ = value;
      }
    }

    /// <summary>Field number for the "score" field.</summary>
    public const int ScoreFieldNumber = 10;
    private uint score_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Score {
      get { return score_; }
      set {
        score_ = value;
      }
    }

    /// <summary>Field number for the "rank" field.</summary>
    public const int RankFieldNumber = 11;
    private uint rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>Field number for the "reward" field.</summary>
    public const int RewardFieldNumber = 12;
    /// <summary>
    /// Tag 98 is field 12 times 8 (96) plus wire type 2 (length-delimited), so each ItemNum is
    /// written as that tag, its byte length and then its own bytes, and ItemNum.Parser reads it
    /// back.
    /// </summary>
    private static readonly pb::FieldCodec<global::ItemNum> _repeated_reward_codec
        = pb::FieldCodec.ForMessage(98, global::ItemNum.Parser);
    /// <summary>
    /// Readonly and created up front, so Reward is never null; with no setter, callers edit the
    /// list in place instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::ItemNum> reward_ = new pbc::RepeatedField<global::ItemNum>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::ItemNum> Reward {
      get { return reward_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // A null argument, or an object of another type, becomes null through the as cast and so
      // compares unequal.
      return Equals(other as PRO_GameResult);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference; the reward lists must match in
    /// length, in order and in each ItemNum's values, so the same rewards in a different order make
    /// the messages unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(PRO_GameResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Kills != other.Kills) return false;
      if (Deads != other.Deads) return false;
      if (DoubleKill != other.DoubleKill) return false;
      if (TripleKill != other.TripleKill) return false;
      if (UltraKill != other.UltraKill) return false;
      if (Rampage != other.Rampage) return false;
      if (FirstBlood != other.FirstBlood) return false;
      if (GodLike != other.GodLike) return false;
      if (Score != other.Score) return false;
      if (Rank != other.Rank) return false;
      if(!reward_.Equals(other.reward_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each nonzero field plus the list's hash, which keeps
      // equal messages on equal hashes. Example: with only Id = 5 set, a uint hashes to its own
      // value, giving 1 ^ 5 = 4.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Kills != 0) hash ^= Kills.GetHashCode();
      if (Deads != 0) hash ^= Deads.GetHashCode();
      if (DoubleKill != 0) hash ^= DoubleKill.GetHashCode();
      if (TripleKill != 0) hash ^= TripleKill.GetHashCode();
      if (UltraKill != 0) hash ^= UltraKill.GetHashCode();
      if (Rampage != 0) hash ^= Rampage.GetHashCode();
      if (FirstBlood != 0) hash ^= FirstBlood.GetHashCode();
      if (GodLike != 0) hash ^= GodLike.GetHashCode();
      if (Score != 0) hash ^= Score.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      hash ^= reward_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces JSON text for logs and debugging; this is not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the fields in field-number order, each as a one-byte tag (field number times 8, wire
    /// type 0, e.g. Kills is 2 * 8 = 16) followed by its varint value. Zero values are skipped,
    /// which keeps the output in step with CalculateSize.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Kills != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Kills);
      }
      if (Deads != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Deads);
      }
      if (DoubleKill != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(DoubleKill);
      }
      if (TripleKill != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(TripleKill);
      }
      if (UltraKill != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(UltraKill);
      }
      if (Rampage != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(Rampage);
      }
      if (FirstBlood != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(FirstBlood);
      }
      if (GodLike != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(GodLike);
      }
      if (Score != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(Score);
      }
      if (Rank != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(Rank);
      }
      // Writes nothing for an empty list; otherwise it writes one tagged, length-prefixed entry
      // per reward, in list order.
      reward_.WriteTo(output, _repeated_reward_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Must count exactly the bytes that WriteTo produces: one tag byte plus the varint length
      // for each nonzero field. Example: Id = 300 costs 1 + 2 = 3 bytes because 300 needs two
      // 7-bit groups; any uint takes at most 5 varint bytes.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Kills != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Kills);
      }
      if (Deads != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Deads);
      }
      if (DoubleKill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DoubleKill);
      }
      if (TripleKill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TripleKill);
      }
      if (UltraKill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UltraKill);
      }
      if (Rampage != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Rampage);
      }
      if (FirstBlood != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FirstBlood);
      }
      if (GodLike != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GodLike);
      }
      if (Score != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Score);
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Rank);
      }
      // Adds the tag byte, the length prefix and the body size of every reward element.
      size += reward_.CalculateSize(_repeated_reward_codec);
      return size;
    }

    /// <summary>
    /// Overwrites only the fields that are nonzero in other, so a merge can change a value but
    /// never reset it to 0. A null other leaves this message as it was.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(PRO_GameResult other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Kills != 0) {
        Kills = other.Kills;
      }
      if (other.Deads != 0) {
        Deads = other.Deads;
      }
      if (other.DoubleKill != 0) {
        DoubleKill = other.DoubleKill;
      }
      if (other.TripleKill != 0) {
        TripleKill = other.TripleKill;
      }
      if (other.UltraKill != 0) {
        UltraKill = other.UltraKill;
      }
      if (other.Rampage != 0) {
        Rampage = other.Rampage;
      }
      if (other.FirstBlood != 0) {
        FirstBlood = other.FirstBlood;
      }
      if (other.GodLike != 0) {
        GodLike = other.GodLike;
      }
      if (other.Score != 0) {
        Score = other.Score;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      // Rewards from other are appended after the existing ones, not swapped in, so merging the
      // same source twice lists its rewards twice.
      reward_.Add(other.reward_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads tags until ReadTag returns 0, which marks the end of the input or of this message's
      // length limit. A repeated scalar tag overwrites the earlier value, so the last one wins,
      // while each tag 98 appends one more reward.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // An unrecognized tag is skipped instead of failing the parse, and it is not kept, so
          // writing this message out again drops it.
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            Kills = input.ReadUInt32();
            break;
          }
          case 24: {
            Deads = input.ReadUInt32();
            break;
          }
          case 32: {
            DoubleKill = input.ReadUInt32();
            break;
          }
          case 40: {
            TripleKill = input.ReadUInt32();
            break;
          }
          case 48: {
            UltraKill = input.ReadUInt32();
            break;
          }
          case 56: {
            Rampage = input.ReadUInt32();
            break;
          }
          case 64: {
            FirstBlood = input.ReadUInt32();
            break;
          }
          case 72: {
            GodLike = input.ReadUInt32();
            break;
          }
          case 80: {
            Score = input.ReadUInt32();
            break;
          }
          case 88: {
            Rank = input.ReadUInt32();
            break;
          }
          case 98: {
            reward_.AddEntriesFrom(input, _repeated_reward_codec);
            break;
          }
        }
      }
    }

  }

#endregion Messages
#endregion Designer generated code
