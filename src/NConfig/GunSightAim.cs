/*
 * Holds a protocol-buffers message of ten repeated fields in Key/Value pairs: five int lists, each
 * paired with a list of nested messages (StSightAim, StSightCoordinate, StSightParameter,
 * StCameraShake, StSightUI). MergeFrom(CodedInputStream) reads the stream by sending each wire tag
 * to its list and appending to it. WriteTo and CalculateSize walk the same lists with the same
 * static codecs in field-number order, so the size reported matches the bytes written. Equals,
 * GetHashCode, Clone and MergeFrom(GunSightAim) each visit all ten lists. The nested StSightAim
 * holds two int lists and eighteen int coordinates, an X/Y/Z triple per side (right, left) and per
 * pose (stand, squat, lying).
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  public sealed partial class GunSightAim : pb::IMessage<GunSightAim> {
    /// <summary>
    /// Shared parser whose factory creates an empty GunSightAim and then fills it from input; being
    /// static, this one instance serves every caller.
    /// </summary>
    private static readonly pb::MessageParser<GunSightAim> _parser = new pb::MessageParser<GunSightAim>(() => new GunSightAim());

    /// <summary>
    /// Exposes the shared parser, so callers parse through it instead of creating an instance and
    /// calling MergeFrom themselves.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GunSightAim> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message by its position among the message types of
      // ConfigReflection.Descriptor. The index must stay in step with the order of messages in
      // that descriptor, or reflection would describe a different message.
      get { return ConfigReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that forwards to the static Descriptor, so access through
      // IMessage and static access return the same descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// All ten lists start empty from their field initializers; an instance left this way writes
    /// zero bytes and equals any other empty instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GunSightAim() {
    }

    /// <summary>
    /// Copy constructor used by Clone. `this()` runs first, then each readonly list is replaced
    /// with a clone of the source's list. Adding to or clearing the copy's lists therefore leaves
    /// the source's lists unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GunSightAim(GunSightAim other) : this() {
      sightAimKey_ = other.sightAimKey_.Clone();
      sightAimValue_ = other.sightAimValue_.Clone();
      sightCoordinateKey_ = other.sightCoordinateKey_.Clone();
      sightCoordinateValue_ = other.sightCoordinateValue_.Clone();
      sightParameterKey_ = other.sightParameterKey_.Clone();
      sightParameterValue_ = other.sightParameterValue_.Clone();
      cameraShakeKey_ = other.cameraShakeKey_.Clone();
      cameraShakeValue_ = other.cameraShakeValue_.Clone();
      sightUIKey_ = other.sightUIKey_.Clone();
      sightUIValue_ = other.sightUIValue_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GunSightAim Clone() {
      // Returns a new instance built by the copy constructor; the result equals the source under
      // Equals until either one is changed.
      return new GunSightAim(this);
    }

    /// <summary>Field number for the "sightAimKey" field.</summary>
    public const int SightAimKeyFieldNumber = 1;
    /// <summary>
    /// Codec for the packed form. Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), so WriteTo
    /// emits all keys as one length-delimited block. MergeFrom also accepts the unpacked tag 8.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_sightAimKey_codec
        = pb::FieldCodec.ForInt32(10);
    /// <summary>
    /// Readonly, so the list object is never swapped and callers change it in place through
    /// SightAimKey. Nothing here ties its count to the count of SightAimValue.
    /// </summary>
    private readonly pbc::RepeatedField<int> sightAimKey_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> SightAimKey {
      // Getter only: callers edit the returned list with Add, Clear or index assignment, and the
      // field keeps pointing at the same list.
      get { return sightAimKey_; }
    }

    /// <summary>Field number for the "sightAimValue" field.</summary>
    public const int SightAimValueFieldNumber = 2;
    /// <summary>
    /// Tag 18 = 2 &lt;&lt; 3 | 2. Each StSightAim is written as its own length-delimited record and
    /// read back with StSightAim.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.GunSightAim.Types.StSightAim> _repeated_sightAimValue_codec
        = pb::FieldCodec.ForMessage(18, global::NConfig.GunSightAim.Types.StSightAim.Parser);
    /// <summary>
    /// Readonly list of StSightAim records, filled by MergeFrom in stream order; like the key list,
    /// its length is not checked against any other list.
    /// </summary>
    private readonly pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightAim> sightAimValue_ = new pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightAim>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightAim> SightAimValue {
      get { return sightAimValue_; }
    }

    /// <summary>Field number for the "sightCoordinateKey" field.</summary>
    public const int SightCoordinateKeyFieldNumber = 3;
    /// <summary>
    /// Tag 26 = 3 &lt;&lt; 3 | 2, the packed form for coordinate keys; MergeFrom also reads the
    /// unpacked tag 24 (3 &lt;&lt; 3 | 0).
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_sightCoordinateKey_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> sightCoordinateKey_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> SightCoordinateKey {
      get { return sightCoordinateKey_; }
    }

    /// <summary>Field number for the "sightCoordinateValue" field.</summary>
    public const int SightCoordinateValueFieldNumber = 4;
    /// <summary>
    /// Tag 34 = 4 &lt;&lt; 3 | 2, one length-delimited record per StSightCoordinate.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.GunSightAim.Types.StSightCoordinate> _repeated_sightCoordinateValue_codec
        = pb::FieldCodec.ForMessage(34, global::NConfig.GunSightAim.Types.StSightCoordinate.Parser);
    private readonly pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightCoordinate> sightCoordinateValue_ = new pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightCoordinate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightCoordinate> SightCoordinateValue {
      get { return sightCoordinateValue_; }
    }

    /// <summary>Field number for the "sightParameterKey" field.</summary>
    public const int SightParameterKeyFieldNumber = 5;
    /// <summary>
    /// Tag 42 = 5 &lt;&lt; 3 | 2, the packed form for parameter keys; MergeFrom also takes tag 40.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_sightParameterKey_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> sightParameterKey_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> SightParameterKey {
      get { return sightParameterKey_; }
    }

    /// <summary>Field number for the "sightParameterValue" field.</summary>
    public const int SightParameterValueFieldNumber = 6;
    /// <summary>
    /// Tag 50 = 6 &lt;&lt; 3 | 2, each record parsed with StSightParameter.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.GunSightAim.Types.StSightParameter> _repeated_sightParameterValue_codec
        = pb::FieldCodec.ForMessage(50, global::NConfig.GunSightAim.Types.StSightParameter.Parser);
    private readonly pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightParameter> sightParameterValue_ = new pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightParameter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightParameter> SightParameterValue {
      get { return sightParameterValue_; }
    }

    /// <summary>Field number for the "cameraShakeKey" field.</summary>
    public const int CameraShakeKeyFieldNumber = 7;
    /// <summary>
    /// Tag 58 = 7 &lt;&lt; 3 | 2, packed; 56 is the unpacked form, which MergeFrom also reads.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_cameraShakeKey_codec
        = pb::FieldCodec.ForInt32(58);
    private readonly pbc::RepeatedField<int> cameraShakeKey_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> CameraShakeKey {
      get { return cameraShakeKey_; }
    }

    /// <summary>Field number for the "cameraShakeValue" field.</summary>
    public const int CameraShakeValueFieldNumber = 8;
    /// <summary>
    /// Tag 66 = 8 &lt;&lt; 3 | 2, each record parsed with StCameraShake.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.GunSightAim.Types.StCameraShake> _repeated_cameraShakeValue_codec
        = pb::FieldCodec.ForMessage(66, global::NConfig.GunSightAim.Types.StCameraShake.Parser);
    private readonly pbc::RepeatedField<global::NConfig.GunSightAim.Types.StCameraShake> cameraShakeValue_ = new pbc::RepeatedField<global::NConfig.GunSightAim.Types.StCameraShake>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.GunSightAim.Types.StCameraShake> CameraShakeValue {
      get { return cameraShakeValue_; }
    }

    /// <summary>Field number for the "sightUIKey" field.</summary>
    public const int SightUIKeyFieldNumber = 9;
    /// <summary>
    /// Tag 74 = 9 &lt;&lt; 3 | 2, packed; 72, the unpacked form, is also read.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_sightUIKey_codec
        = pb::FieldCodec.ForInt32(74);
    private readonly pbc::RepeatedField<int> sightUIKey_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> SightUIKey {
      get { return sightUIKey_; }
    }

    /// <summary>Field number for the "sightUIValue" field.</summary>
    public const int SightUIValueFieldNumber = 10;
    /// <summary>
    /// Tag 82 = 10 &lt;&lt; 3 | 2. This is the highest field number, so WriteTo writes this list
    /// last.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.GunSightAim.Types.StSightUI> _repeated_sightUIValue_codec
        = pb::FieldCodec.ForMessage(82, global::NConfig.GunSightAim.Types.StSightUI.Parser);
    private readonly pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightUI> sightUIValue_ = new pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightUI>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.GunSightAim.Types.StSightUI> SightUIValue {
      get { return sightUIValue_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // `as` gives null for a null argument or one of another type, and the typed overload then
      // returns false.
      return Equals(other as GunSightAim);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GunSightAim other) {
      // A null argument is never equal, even when every list in this instance is empty.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance: true at once, without the ten list comparisons.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists compare element by element in order, so [1, 2] and [2, 1] differ, as do lists of
      // different length. The first mismatch returns false without checking later fields.
      if(!sightAimKey_.Equals(other.sightAimKey_)) return false;
      if(!sightAimValue_.Equals(other.sightAimValue_)) return false;
      if(!sightCoordinateKey_.Equals(other.sightCoordinateKey_)) return false;
      if(!sightCoordinateValue_.Equals(other.sightCoordinateValue_)) return false;
      if(!sightParameterKey_.Equals(other.sightParameterKey_)) return false;
      if(!sightParameterValue_.Equals(other.sightParameterValue_)) return false;
      if(!cameraShakeKey_.Equals(other.cameraShakeKey_)) return false;
      if(!cameraShakeValue_.Equals(other.cameraShakeValue_)) return false;
      if(!sightUIKey_.Equals(other.sightUIKey_)) return false;
      if(!sightUIValue_.Equals(other.sightUIValue_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each list that Equals compares, so equal messages give
      // equal hashes. XOR ignores which field a hash came from: SightAimKey = [3] with
      // SightCoordinateKey empty hashes the same as the reverse, and Equals still tells them
      // apart.
      int hash = 1;
      hash ^= sightAimKey_.GetHashCode();
      hash ^= sightAimValue_.GetHashCode();
      hash ^= sightCoordinateKey_.GetHashCode();
      hash ^= sightCoordinateValue_.GetHashCode();
      hash ^= sightParameterKey_.GetHashCode();
      hash ^= sightParameterValue_.GetHashCode();
      hash ^= cameraShakeKey_.GetHashCode();
      hash ^= cameraShakeValue_.GetHashCode();
      hash ^= sightUIKey_.GetHashCode();
      hash ^= sightUIValue_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics and logging; no method in this class
      // reads that text back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields in number order, 1 through 10. An empty list writes nothing, so an empty
      // message is zero bytes. Each int list goes out as one packed block, and each message list
      // as one record per element.
      sightAimKey_.WriteTo(output, _repeated_sightAimKey_codec);
      sightAimValue_.WriteTo(output, _repeated_sightAimValue_codec);
      sightCoordinateKey_.WriteTo(output, _repeated_sightCoordinateKey_codec);
      sightCoordinateValue_.WriteTo(output, _repeated_sightCoordinateValue_codec);
      sightParameterKey_.WriteTo(output, _repeated_sightParameterKey_codec);
      sightParameterValue_.WriteTo(output, _repeated_sightParameterValue_codec);
      cameraShakeKey_.WriteTo(output, _repeated_cameraShakeKey_codec);
      cameraShakeValue_.WriteTo(output, _repeated_cameraShakeValue_codec);
      sightUIKey_.WriteTo(output, _repeated_sightUIKey_codec);
      sightUIValue_.WriteTo(output, _repeated_sightUIValue_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Adds up the sizes from the same ten codecs that WriteTo uses, so the total equals the
      // bytes WriteTo emits; a codec change in one method must be made in the other. Example:
      // SightAimKey = [1, 2] costs a 1-byte tag, a 1-byte length and two 1-byte varints, 4 bytes.
      // A negative key costs 10 bytes, because int32 varints are sign-extended to 64 bits.
      int size = 0;
      size += sightAimKey_.CalculateSize(_repeated_sightAimKey_codec);
      size += sightAimValue_.CalculateSize(_repeated_sightAimValue_codec);
      size += sightCoordinateKey_.CalculateSize(_repeated_sightCoordinateKey_codec);
      size += sightCoordinateValue_.CalculateSize(_repeated_sightCoordinateValue_codec);
      size += sightParameterKey_.CalculateSize(_repeated_sightParameterKey_codec);
      size += sightParameterValue_.CalculateSize(_repeated_sightParameterValue_codec);
      size += cameraShakeKey_.CalculateSize(_repeated_cameraShakeKey_codec);
      size += cameraShakeValue_.CalculateSize(_repeated_cameraShakeValue_codec);
      size += sightUIKey_.CalculateSize(_repeated_sightUIKey_codec);
      size += sightUIValue_.CalculateSize(_repeated_sightUIValue_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GunSightAim other) {
      // A null source is ignored and nothing changes, with no exception.
      if (other == null) {
        return;
      }
      // Merging appends: each list gets the other's elements after its own. Merging the same
      // source twice doubles every list, and nothing is replaced or deduplicated.
      sightAimKey_.Add(other.sightAimKey_);
      sightAimValue_.Add(other.sightAimValue_);
      sightCoordinateKey_.Add(other.sightCoordinateKey_);
      sightCoordinateValue_.Add(other.sightCoordinateValue_);
      sightParameterKey_.Add(other.sightParameterKey_);
      sightParameterValue_.Add(other.sightParameterValue_);
      cameraShakeKey_.Add(other.cameraShakeKey_);
      cameraShakeValue_.Add(other.cameraShakeValue_);
      sightUIKey_.Add(other.sightUIKey_);
      sightUIValue_.Add(other.sightUIValue_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; each non-zero tag picks the
      // list to extend, and repeated tags keep appending.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed below is skipped along with its payload. This class keeps no store
          // for such fields, so parsing and then calling WriteTo leaves them out.
          default:
            input.SkipLastField();
            break;
          // Tag 10 carries a packed block and tag 8 a single unpacked varint. AddEntriesFrom
          // checks the tag and handles both, so field 1 lands in the same list whichever way it
          // was written.
          case 10:
          case 8: {
            sightAimKey_.AddEntriesFrom(input, _repeated_sightAimKey_codec);
            break;
          }
          // Each tag-18 record is parsed as one StSightAim and appended, so list order matches
          // stream order.
          case 18: {
            sightAimValue_.AddEntriesFrom(input, _repeated_sightAimValue_codec);
            break;
          }
          // Field 3: packed tag 26 or unpacked tag 24, both into the coordinate key list.
          case 26:
          case 24: {
            sightCoordinateKey_.AddEntriesFrom(input, _repeated_sightCoordinateKey_codec);
            break;
          }
          // Each tag-34 record becomes one StSightCoordinate, appended in stream order.
          case 34: {
            sightCoordinateValue_.AddEntriesFrom(input, _repeated_sightCoordinateValue_codec);
            break;
          }
          // Field 5: packed tag 42 or unpacked tag 40.
          case 42:
          case 40: {
            sightParameterKey_.AddEntriesFrom(input, _repeated_sightParameterKey_codec);
            break;
          }
          // Each tag-50 record becomes one StSightParameter.
          case 50: {
            sightParameterValue_.AddEntriesFrom(input, _repeated_sightParameterValue_codec);
            break;
          }
          // Field 7: packed tag 58 or unpacked tag 56.
          case 58:
          case 56: {
            cameraShakeKey_.AddEntriesFrom(input, _repeated_cameraShakeKey_codec);
            break;
          }
          // Each tag-66 record becomes one StCameraShake.
          case 66: {
            cameraShakeValue_.AddEntriesFrom(input, _repeated_cameraShakeValue_codec);
            break;
          }
          // Field 9: packed tag 74 or unpacked tag 72.
          case 74:
          case 72: {
            sightUIKey_.AddEntriesFrom(input, _repeated_sightUIKey_codec);
            break;
          }
          // Each tag-82 record becomes one StSightUI, appended to the last list.
          case 82: {
            sightUIValue_.AddEntriesFrom(input, _repeated_sightUIValue_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the GunSightAim message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static partial class Types {
      public sealed partial class StSightAim : pb::IMessage<StSightAim> {

        /// <summary>
        /// Returns the shared StSightAim parser, which GunSightAim's field-2 codec uses to read
        /// each record.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StSightAim> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Looks up this type as the first nested type in GunSightAim's descriptor; the index
          // must follow the order of nested types declared there.
          get { return global::NConfig.GunSightAim.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // Explicit interface member that forwards to the static Descriptor, so both ways of
          // reaching it agree.
          get { return Descriptor; }
        }

        /// <summary>
        /// New instance: both lists are empty and all eighteen coordinates are 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightAim() {
        }

        /// <summary>
        /// Copy constructor behind Clone. The two lists are cloned into separate list objects,
        /// while the eighteen coordinates are plain ints and are copied by value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightAim(StSightAim other) : this() {
          aimTransformPos_ = other.aimTransformPos_.Clone();
          aimTransformRot_ = other.aimTransformRot_.Clone();
          rightStandPointX_ = other.rightStandPointX_;
          rightStandPointY_ = other.rightStandPointY_;
          rightStandPointZ_ = other.rightStandPointZ_;
          rightSquatPointX_ = other.rightSquatPointX_;
          rightSquatPointY_ = other.rightSquatPointY_;
          rightSquatPointZ_ = other.rightSquatPointZ_;
          rightLyingPointX_ = other.rightLyingPointX_;
          rightLyingPointY_ = other.rightLyingPointY_;
          rightLyingPointZ_ = other.rightLyingPointZ_;
          leftStandPointX_ = other.leftStandPointX_;
          leftStandPointY_ = other.leftStandPointY_;
          leftStandPointZ_ = other.leftStandPointZ_;
          leftSquatPointX_ = other.leftSquatPointX_;
          leftSquatPointY_ = other.leftSquatPointY_;
          leftSquatPointZ_ = other.leftSquatPointZ_;
          leftLyingPointX_ = other.leftLyingPointX_;
          leftLyingPointY_ = other.leftLyingPointY_;
          leftLyingPointZ_ = other.leftLyingPointZ_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightAim Clone() {
          // Builds the copy through the copy constructor; changing a coordinate on the clone does
          // not change the source.
          return new StSightAim(this);
        }

        /// <summary>Field number for the "aimTransformPos" field.</summary>
        public const int AimTransformPosFieldNumber = 1;
        /// <summary>
        /// Repeated int list, field 1. No length is enforced, so any number of entries is accepted,
        /// including none.
        /// </summary>
        private readonly pbc::RepeatedField<int> aimTransformPos_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> AimTransformPos {
          get { return aimTransformPos_; }
        }

        /// <summary>Field number for the "aimTransformRot" field.</summary>
        public const int AimTransformRotFieldNumber = 2;
        /// <summary>
        /// Repeated int list, field 2, under the same rule: any length, including empty.
        /// </summary>
        private readonly pbc::RepeatedField<int> aimTransformRot_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> AimTransformRot {
          get { return aimTransformRot_; }
        }

        /// <summary>Field number for the "rightStandPointX" field.</summary>
        public const int RightStandPointXFieldNumber = 3;
        /// <summary>
        /// First of eighteen int fields numbered 3 to 20. They form X/Y/Z triples in this order:
        /// right stand, right squat, right lying, left stand, left squat, left lying. Each defaults
        /// to 0.
        /// </summary>
        private int rightStandPointX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightStandPointX {
          get { return rightStandPointX_; }
          set {
            // The setter stores any int, negative or zero, without a check. A stored 0 cannot be
            // told apart from an unset field.
            rightStandPointX_ = value;
          }
        }

        /// <summary>Field number for the "rightStandPointY" field.</summary>
        public const int RightStandPointYFieldNumber = 4;
        private int rightStandPointY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightStandPointY {
          get { return rightStandPointY_; }
          set {
            rightStandPointY_ = value;
          }
        }

        /// <summary>Field number for the "rightStandPointZ" field.</summary>
        public const int RightStandPointZFieldNumber = 5;
        private int rightStandPointZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightStandPointZ {
          get { return rightStandPointZ_; }
          set {
            rightStandPointZ_ = value;
          }
        }

        /// <summary>Field number for the "rightSquatPointX" field.</summary>
        public const int RightSquatPointXFieldNumber = 6;
        /// <summary>
        /// Fields 6 to 8 form the right squat triple.
        /// </summary>
        private int rightSquatPointX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightSquatPointX {
          get { return rightSquatPointX_; }
          set {
            rightSquatPointX_ = value;
          }
        }

        /// <summary>Field number for the "rightSquatPointY" field.</summary>
        public const int RightSquatPointYFieldNumber = 7;
        private int rightSquatPointY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightSquatPointY {
          get { return rightSquatPointY_; }
          set {
            rightSquatPointY_ = value;
          }
        }

        /// <summary>Field number for the "rightSquatPointZ" field.</summary>
        public const int RightSquatPointZFieldNumber = 8;
        private int rightSquatPointZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightSquatPointZ {
          get { return rightSquatPointZ_; }
          set {
            rightSquatPointZ_ = value;
          }
        }

        /// <summary>Field number for the "rightLyingPointX" field.</summary>
        public const int RightLyingPointXFieldNumber = 9;
        /// <summary>
        /// Fields 9 to 11 form the right lying triple, the last right-side group.
        /// </summary>
        private int rightLyingPointX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightLyingPointX {
          get { return rightLyingPointX_; }
          set {
            rightLyingPointX_ = value;
          }
        }

        /// <summary>Field number for the "rightLyingPointY" field.</summary>
        public const int RightLyingPointYFieldNumber = 10;
        private int rightLyingPointY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightLyingPointY {
          get { return rightLyingPointY_; }
          set {
            rightLyingPointY_ = value;
          }
        }

        /// <summary>Field number for the "rightLyingPointZ" field.</summary>
        public const int RightLyingPointZFieldNumber = 11;
        private int rightLyingPointZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RightLyingPointZ {
          get { return rightLyingPointZ_; }
          set {
            rightLyingPointZ_ = value;
          }
        }

        /// <summary>Field number for the "leftStandPointX" field.</summary>
        public const int LeftStandPointXFieldNumber = 12;
        /// <summary>
        /// Fields 12 to 14 begin the left side with the stand triple, in the same order as the
        /// right side.
        /// </summary>
        private int leftStandPointX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftStandPointX {
          get { return leftStandPointX_; }
          set {
            leftStandPointX_ = value;
          }
        }

        /// <summary>Field number for the "leftStandPointY" field.</summary>
        public const int LeftStandPointYFieldNumber = 13;
        private int leftStandPointY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftStandPointY {
          get { return leftStandPointY_; }
          set {
            leftStandPointY_ = value;
          }
        }

        /// <summary>Field number for the "leftStandPointZ" field.</summary>
        public const int LeftStandPointZFieldNumber = 14;
        private int leftStandPointZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftStandPointZ {
          get { return leftStandPointZ_; }
          set {
            leftStandPointZ_ = value;
          }
        }

        /// <summary>Field number for the "leftSquatPointX" field.</summary>
        public const int LeftSquatPointXFieldNumber = 15;
        /// <summary>
        /// Fields 15 to 17 form the left squat triple.
        /// </summary>
        private int leftSquatPointX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftSquatPointX {
          get { return leftSquatPointX_; }
          set {
            leftSquatPointX_ = value;
          }
        }

        /// <summary>Field number for the "leftSquatPointY" field.</summary>
        public const int LeftSquatPointYFieldNumber = 16;
        private int leftSquatPointY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftSquatPointY {
          get { return leftSquatPointY_; }
          set {
            leftSquatPointY_ = value;
          }
        }

        /// <summary>Field number for the "leftSquatPointZ" field.</summary>
        public const int LeftSquatPointZFieldNumber = 17;
        private int leftSquatPointZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftSquatPointZ {
          get { return leftSquatPointZ_; }
          set {
            leftSquatPointZ_ = value;
          }
        }

        /// <summary>Field number for the "leftLyingPointX" field.</summary>
        public const int LeftLyingPointXFieldNumber = 18;
        /// <summary>
        /// Fields 18 to 20 form the left lying triple, the last coordinates of the message.
        /// </summary>
        private int leftLyingPointX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftLyingPointX {
          get { return leftLyingPointX_; }
          set {
            leftLyingPointX_ = value;
          }
        }

        /// <summary>Field number for the "leftLyingPointY" field.</summary>
        public const int LeftLyingPointYFieldNumber = 19;
        private int leftLyingPointY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftLyingPointY {
          get { return leftLyingPointY_; }
          set {
            leftLyingPointY_ = value;
          }
        }

        /// <summary>Field number for the "leftLyingPointZ" field.</summary>
        public const int LeftLyingPointZFieldNumber = 20;
        private int leftLyingPointZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LeftLyingPointZ {
          get { return leftLyingPointZ_; }
          set {
            leftLyingPointZ_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // `as` gives null for null or for another type, so the typed overload returns false.
          return Equals(other as StSightAim);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StSightAim other) {
          // Null is never equal, even to an instance holding only defaults.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Both lists compare element by element in order, then the eighteen ints one at a time;
          // the first difference returns false.
          if(!aimTransformPos_.Equals(other.aimTransformPos_)) return false;
          if(!aimTransformRot_.Equals(other.aimTransformRot_)) return false;
          if (RightStandPointX != other.RightStandPointX) return false;
          if (RightStandPointY != other.RightStandPointY) return false;
          if (RightStandPointZ != other.RightStandPointZ) return false;
          if (RightSquatPointX != other.RightSquatPointX) return false;
          if (RightSquatPointY != other.RightSquatPointY) return false;
          if (RightSquatPointZ != other.RightSquatPointZ) return false;
          if (RightLyingPointX != other.RightLyingPointX) return false;
          if (RightLyingPointY != other.RightLyingPointY) return false;
          if (RightLyingPointZ != other.RightLyingPointZ) return false;
          if (LeftStandPointX != other.LeftStandPointX) return false;
          if (LeftStandPointY != other.LeftStandPointY) return false;
          if (LeftStandPointZ != other.LeftStandPointZ) return false;
          if (LeftSquatPointX != other.LeftSquatPointX) return false;
          if (LeftSquatPointY != other.LeftSquatPointY) return false;
          if (LeftSquatPointZ != other.LeftSquatPointZ) return false;
          if (LeftLyingPointX != other.LeftLyingPointX) return false;
          if (LeftLyingPointY != other.LeftLyingPointY) return false;
          if (LeftLyingPointZ != other.LeftLyingPointZ) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // XORs in both list hashes, then each non-zero coordinate. An int's hash is its own
          // value, so skipping zeros changes nothing: x ^ 0 == x. For example, RightStandPointX =
          // 5 XORs 5 into the hash, and 0 leaves it unchanged. Equal messages thus get equal
          // hashes.
          int hash = 1;
          hash ^= aimTransformPos_.GetHashCode();
          hash ^= aimTransformRot_.GetHashCode();
          if (RightStandPointX != 0) hash ^= RightStandPointX.GetHashCode();
          if (RightStandPointY != 0) hash ^= RightStandPointY.GetHashCode();
          if (RightStandPointZ != 0) hash ^= RightStandPointZ.GetHashCode();
          if (RightSquatPointX != 0) hash ^= RightSquatPointX.GetHashCode();
          if (RightSquatPointY != 0) hash ^= RightSquatPointY.GetHashCode();
          if (RightSquatPointZ != 0) hash ^= RightSquatPointZ.GetHashCode();
          if (RightLyingPointX != 0) hash ^= RightLyingPointX.GetHashCode();
          if (RightLyingPointY != 0) hash ^= RightLyingPointY.GetHashCode();
          if (RightLyingPointZ != 0) hash ^= RightLyingPointZ.GetHashCode();
          if (LeftStandPointX != 0) hash ^= LeftStandPointX.GetHashCode();
          if (LeftStandPointY != 0) hash ^= LeftStandPointY.GetHashCode();
          if (LeftStandPointZ != 0) hash ^= LeftStandPointZ.GetHashCode();
          if (LeftSquatPointX != 0) hash ^= LeftSquatPointX.GetHashCode();
          if (LeftSquatPointY != 0) hash ^= LeftSquatPointY.GetHashCode();
          if (LeftSquatPointZ != 0) hash ^= LeftSquatPointZ.GetHashCode();
          if (LeftLyingPointX != 0) hash ^= LeftLyingPointX.GetHashCode();
          if (LeftLyingPointY != 0) hash ^= LeftLyingPointY.GetHashCode();
          if (LeftLyingPointZ != 0) hash ^= LeftLyingPointZ.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // Renders the message as diagnostic JSON text for logging; it is not parsed back
          // anywhere in this class.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }
      }

    }
    #endregion

  }
}

#endregion Designer generated code
