/*
 * Holds a hit-effect table as two repeated fields: a list of string keys (field 1) and a list of
 * StHit entries (field 2), each StHit carrying four int32 values, Gun, Step, Move and Stop. The
 * table is read and written in the Protocol Buffers wire format. The outer message hands each
 * list's encoding, sizing, equality and hashing to RepeatedField, using a per-field FieldCodec
 * whose tag must match the case labels in MergeFrom. Nothing here checks that the two lists have
 * the same length or relates their entries to each other.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  #region Messages
  public sealed class HitEffect : pb::IMessage<HitEffect> {
    /// <summary>
    /// Shared parser; each parse starts from a new HitEffect whose two lists are empty.
    /// </summary>
    private static readonly pb::MessageParser<HitEffect> _parser = new pb::MessageParser<HitEffect>(() => new HitEffect());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HitEffect() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Each list is cloned, and StHit entries, being messages, are
    /// cloned with it, so edits to the copy's lists or entries leave the source unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HitEffect(HitEffect other) : this() {
      hitKey_ = other.hitKey_.Clone();
      hitValue_ = other.hitValue_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HitEffect> Parser { get { return _parser; } }

    /// <summary>
    /// Fetches this type's descriptor by its position in ConfigReflection's message list, so the
    /// index 7 depends on the order of messages in that descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::NConfig.ConfigReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HitEffect Clone() {
      return new HitEffect(this);
    }

    /// <summary>Field number for the "HitKey" field.</summary>
    public const int HitKeyFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left three bits plus wire type 2 (length-delimited), so each
    /// string is written as its own tag, length and UTF-8 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_hitKey_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and created with the object, so the list is never null; HitKey is changed by
    /// editing the returned list in place.
    /// </summary>
    private readonly pbc::RepeatedField<string> hitKey_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> HitKey {
      get { return hitKey_; }
    }

    /// <summary>Field number for the "HitValue" field.</summary>
    public const int HitValueFieldNumber = 2;
    /// <summary>
    /// Tag 18 is 2&lt;&lt;3 plus wire type 2: each StHit is written as a length-prefixed embedded
    /// message and read back through StHit.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.HitEffect.Types.StHit> _repeated_hitValue_codec
        = pb::FieldCodec.ForMessage(18, global::NConfig.HitEffect.Types.StHit.Parser);
    private readonly pbc::RepeatedField<global::NConfig.HitEffect.Types.StHit> hitValue_ = new pbc::RepeatedField<global::NConfig.HitEffect.Types.StHit>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.HitEffect.Types.StHit> HitValue {
      get { return hitValue_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HitEffect);
    }

    /// <summary>
    /// Equal when both lists match entry by entry in the same order, with HitValue entries compared
    /// by StHit's own Equals.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HitEffect other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!hitKey_.Equals(other.hitKey_)) return false;
      if(!hitValue_.Equals(other.hitValue_)) return false;
      return true;
    }

    /// <summary>
    /// XORs 1 with each list's hash; RepeatedField hashes its entries, so two values Equals accepts
    /// get the same hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= hitKey_.GetHashCode();
      hash ^= hitValue_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes every HitKey entry, then every HitValue entry, each under its own tag; empty lists
    /// produce no bytes. An entry is written even when it is an empty string or an all-zero StHit.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      hitKey_.WriteTo(output, _repeated_hitKey_codec);
      hitValue_.WriteTo(output, _repeated_hitValue_codec);
    }

    /// <summary>
    /// Sums both lists' encoded sizes with the same codecs WriteTo uses, so the count matches its
    /// output; HitKey ["ab"] alone gives 1 tag byte + 1 length byte + 2 bytes = 4.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += hitKey_.CalculateSize(_repeated_hitKey_codec);
      size += hitValue_.CalculateSize(_repeated_hitValue_codec);
      return size;
    }

    /// <summary>
    /// Appends other's entries after the existing ones instead of replacing them: merging two keys
    /// into a list of three leaves five, and merging the same message twice duplicates its entries.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HitEffect other) {
      if (other == null) {
        return;
      }
      hitKey_.Add(other.hitKey_);
      hitValue_.Add(other.hitValue_);
    }

    /// <summary>
    /// Each occurrence of tag 10 or 18 appends one more entry in input order, so lists that already
    /// hold entries grow rather than restart.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            hitKey_.AddEntriesFrom(input, _repeated_hitKey_codec);
            break;
          }
          case 18: {
            hitValue_.AddEntriesFrom(input, _repeated_hitValue_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the HitEffect message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Each of the four values is written only when nonzero, under tags 8, 16, 24 and 32 for
      /// fields 1 to 4.
      /// </summary>
      public sealed class StHit : pb::IMessage<StHit> {
        private static readonly pb::MessageParser<StHit> _parser = new pb::MessageParser<StHit>(() => new StHit());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StHit() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StHit(StHit other) : this() {
          gun_ = other.gun_;
          step_ = other.step_;
          move_ = other.move_;
          stop_ = other.stop_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StHit> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // StHit is the first nested type in HitEffect's descriptor, hence NestedTypes[0].
          get { return global::NConfig.HitEffect.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StHit Clone() {
          return new StHit(this);
        }

        /// <summary>Field number for the "Gun" field.</summary>
        public const int GunFieldNumber = 1;
        private int gun_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Gun {
          get { return gun_; }
          set {
            gun_ = value;
          }
        }

        /// <summary>Field number for the "Step" field.</summary>
        public const int StepFieldNumber = 2;
        private int step_;
        /// <summary>
        ///走路
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Step {
          get { return step_; }
          set {
            step_ = value;
          }
        }

        /// <summary>Field number for the "Move" field.</summary>
        public const int MoveFieldNumber = 3;
        private int move_;
        /// <summary>
        ///跑步
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Move {
          get { return move_; }
          set {
            move_ = value;
          }
        }

        /// <summary>Field number for the "Stop" field.</summary>
        public const int StopFieldNumber = 4;
        private int stop_;
        /// <summary>
        ///静止
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Stop {
          get { return stop_; }
          set {
            stop_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StHit);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StHit other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Gun != other.Gun) return false;
          if (Step != other.Step) return false;
          if (Move != other.Move) return false;
          if (Stop != other.Stop) return false;
          return true;
        }

        /// <summary>
        /// Starts at 1 and XORs each nonzero value: Gun 2 and Stop 6 give 1^2=3, then 3^6=5.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (Gun != 0) hash ^= Gun.GetHashCode();
          if (Step != 0) hash ^= Step.GetHashCode();
          if (Move != 0) hash ^= Move.GetHashCode();
          if (Stop != 0) hash ^= Stop.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// An all-zero StHit writes no bytes, and inside HitEffect it appears as tag 18 followed by
        /// length 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (Gun != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Gun);
          }
          if (Step != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Step);
          }
          if (Move != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(Move);
          }
          if (Stop != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(Stop);
          }
        }

        /// <summary>
        /// Counts one tag byte per nonzero field plus the varint length of its value, matching
        /// WriteTo; Gun 1 and Move 200 give (1+1)+(1+2)=5.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (Gun != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Gun);
          }
          if (Step != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Step);
          }
          if (Move != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Move);
          }
          if (Stop != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Stop);
          }
          return size;
        }

        /// <summary>
        /// Takes each nonzero value from other, so a zero there keeps this entry's value; a null
        /// other is ignored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StHit other) {
          if (other == null) {
            return;
          }
          if (other.Gun != 0) {
            Gun = other.Gun;
          }
          if (other.Step != 0) {
            Step = other.Step;
          }
          if (other.Move != 0) {
            Move = other.Move;
          }
          if (other.Stop != 0) {
            Stop = other.Stop;
          }
        }

        /// <summary>
        /// When the entry is nested in HitEffect, the stream is limited to the entry's length
        /// prefix, so ReadTag returns 0 at the end of this entry rather than at the end of the
        /// whole buffer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 8: {
                Gun = input.ReadInt32();
                break;
              }
              case 16: {
                Step = input.ReadInt32();
                break;
              }
              case 24: {
                Move = input.ReadInt32();
                break;
              }
              case 32: {
                Stop = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

    }
    #endregion
  }
  #endregion

}
