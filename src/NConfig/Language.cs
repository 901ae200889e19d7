/*
 * Defines a Protocol Buffers message, Language, made of seven repeated fields, plus five small
 * nested messages that serve as the element types of five of those lists. Bytes come in through
 * MergeFrom(CodedInputStream), which reads tags until the stream reports 0 and routes each known
 * tag to the matching list or string field. Bytes go out through WriteTo, and CalculateSize must
 * predict WriteTo's byte count exactly so a containing message can write a correct length prefix.
 * Each type exposes a static Parser built on its no-argument constructor, and Language's element
 * codecs use the nested types' parsers to build each list entry. Descriptors are found by position
 * in other descriptors, so those indexes depend on declaration order there.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code
namespace NConfig {
  /// <summary>
  /// Root message with only repeated fields and no singular ones, so a new instance has seven empty
  /// lists and encodes to zero bytes.
  /// </summary>
  public sealed class Language : pb::IMessage<Language> {
    /// <summary>
    /// One parser shared by all callers; its factory gives each parse a fresh Language with empty
    /// lists, which MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<Language> _parser = new pb::MessageParser<Language>(() => new Language());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Language() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Language(Language other) : this() {
      commonKey_ = other.commonKey_.Clone();
      commonValue_ = other.commonValue_.Clone();
      special_ = other.special_.Clone();
      errorKey_ = other.errorKey_.Clone();
      errorValue_ = other.errorValue_.Clone();
      nickNameA_ = other.nickNameA_.Clone();
      nickNameB_ = other.nickNameB_.Clone();
    }

    /// <summary>
    /// Decoding entry point: Parser.ParseFrom on bytes or a stream builds a new Language through
    /// the factory in _parser and fills it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Language> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks this message up by position 9 in ConfigReflection.Descriptor.MessageTypes; if the
      // message order in that descriptor changes, this index must change with it, or reflection
      // and ToString will describe the wrong message.
      get { return global::NConfig.ConfigReflection.Descriptor.MessageTypes[9]; }
    }

    /// <summary>
    /// Explicit IMessage member so code that only holds an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Returns an independent instance through the copy constructor, so its lists can be edited
    /// without touching this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Language Clone() {
      return new Language(this);
    }

    /// <summary>Field number for the "Common_Key" field.</summary>
    public const int CommonKeyFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (field number 1 &lt;&lt; 3) | wire type 2, length-delimited. Each string gets its
    /// own tag-length-value record, so three keys cost three tags.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_commonKey_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and created up front, so it is never null; callers change it through CommonKey
    /// rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> commonKey_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> CommonKey {
      get { return commonKey_; }
    }

    /// <summary>Field number for the "Common_Value" field.</summary>
    public const int CommonValueFieldNumber = 2;
    /// <summary>
    /// Tag 18 = (2 &lt;&lt; 3) | 2. Each StCommon is written as this tag, a varint length taken
    /// from the element's CalculateSize, then the element's own fields; on read, StCommon.Parser
    /// rebuilds it.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.Language.Types.StCommon> _repeated_commonValue_codec
        = pb::FieldCodec.ForMessage(18, global::NConfig.Language.Types.StCommon.Parser);
    private readonly pbc::RepeatedField<global::NConfig.Language.Types.StCommon> commonValue_ = new pbc::RepeatedField<global::NConfig.Language.Types.StCommon>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::NConfig.Language.Types.StCommon> CommonValue {
      get { return commonValue_; }
    }

    /// <summary>Field number for the "Special" field.</summary>
    public const int SpecialFieldNumber = 3;
    /// <summary>
    /// Tag 26 = (3 &lt;&lt; 3) | 2; elements are StSpecial records, rebuilt on read by
    /// StSpecial.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.Language.Types.StSpecial> _repeated_special_codec
        = pb::FieldCodec.ForMessage(26, global::NConfig.Language.Types.StSpecial.Parser);
    private readonly pbc::RepeatedField<global::NConfig.Language.Types.StSpecial> special_ = new pbc::RepeatedField<global::NConfig.Language.Types.StSpecial>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::NConfig.Language.Types.StSpecial> Special {
      get { return special_; }
    }

    /// <summary>Field number for the "Error_Key" field.</summary>
    public const int ErrorKeyFieldNumber = 4;
    /// <summary>
    /// Tag 34 = (4 &lt;&lt; 3) | 2; this is the same string codec as CommonKey's, apart from the
    /// field number.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_errorKey_codec
        = pb::FieldCodec.ForString(34);
    private readonly pbc::RepeatedField<string> errorKey_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> ErrorKey {
      get { return errorKey_; }
    }

    /// <summary>Field number for the "Error_Value" field.</summary>
    public const int ErrorValueFieldNumber = 5;
    /// <summary>
    /// Tag 42 = (5 &lt;&lt; 3) | 2, for StError elements.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.Language.Types.StError> _repeated_errorValue_codec
        = pb::FieldCodec.ForMessage(42, global::NConfig.Language.Types.StError.Parser);
    private readonly pbc::RepeatedField<global::NConfig.Language.Types.StError> errorValue_ = new pbc::RepeatedField<global::NConfig.Language.Types.StError>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::NConfig.Language.Types.StError> ErrorValue {
      get { return errorValue_; }
    }

    /// <summary>Field number for the "NickNameA" field.</summary>
    public const int NickNameAFieldNumber = 6;
    /// <summary>
    /// Tag 50 = (6 &lt;&lt; 3) | 2. StNickNameA holds one string, so each element's body is at most
    /// one inner string record.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.Language.Types.StNickNameA> _repeated_nickNameA_codec
        = pb::FieldCodec.ForMessage(50, global::NConfig.Language.Types.StNickNameA.Parser);
    private readonly pbc::RepeatedField<global::NConfig.Language.Types.StNickNameA> nickNameA_ = new pbc::RepeatedField<global::NConfig.Language.Types.StNickNameA>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::NConfig.Language.Types.StNickNameA> NickNameA {
      get { return nickNameA_; }
    }

    /// <summary>Field number for the "NickNameB" field.</summary>
    public const int NickNameBFieldNumber = 7;
    /// <summary>
    /// Tag 58 = (7 &lt;&lt; 3) | 2 is the highest tag here; all seven tags stay below 128, so each
    /// fits in a single varint byte.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.Language.Types.StNickNameB> _repeated_nickNameB_codec
        = pb::FieldCodec.ForMessage(58, global::NConfig.Language.Types.StNickNameB.Parser);
    private readonly pbc::RepeatedField<global::NConfig.Language.Types.StNickNameB> nickNameB_ = new pbc::RepeatedField<global::NConfig.Language.Types.StNickNameB>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::NConfig.Language.Types.StNickNameB> NickNameB {
      get { return nickNameB_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The as cast turns any argument that is not a Language, including null, into null, and the
      // typed overload answers that with false.
      return Equals(other as Language);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Language other) {
      // Checking for null first means a null argument returns false instead of throwing when
      // other.commonKey_ is read.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference skips all seven list comparisons.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares count and then elements in order, so the same entries in a
      // different order make two messages unequal; message elements compare through their own
      // Equals.
      if(!commonKey_.Equals(other.commonKey_)) return false;
      if(!commonValue_.Equals(other.commonValue_)) return false;
      if(!special_.Equals(other.special_)) return false;
      if(!errorKey_.Equals(other.errorKey_)) return false;
      if(!errorValue_.Equals(other.errorValue_)) return false;
      if(!nickNameA_.Equals(other.nickNameA_)) return false;
      if(!nickNameB_.Equals(other.nickNameB_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each list's hash, so equal messages get equal hashes. Because XOR
      // ignores position, moving identical contents between two lists of the same element type can
      // leave the hash unchanged: CommonKey ["a"] with ErrorKey empty hashes the same as CommonKey
      // empty with ErrorKey ["a"]. Equals still tells those two apart.
      int hash = 1;
      hash ^= commonKey_.GetHashCode();
      hash ^= commonValue_.GetHashCode();
      hash ^= special_.GetHashCode();
      hash ^= errorKey_.GetHashCode();
      hash ^= errorValue_.GetHashCode();
      hash ^= nickNameA_.GetHashCode();
      hash ^= nickNameB_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the fields as JSON for debugging by walking the message descriptor, so it relies
      // on the Descriptor index above being right.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      commonKey_.WriteTo(output, _repeated_commonKey_codec);
      commonValue_.WriteTo(output, _repeated_commonValue_codec);
      special_.WriteTo(output, _repeated_special_codec);
      errorKey_.WriteTo(output, _repeated_errorKey_codec);
      errorValue_.WriteTo(output, _repeated_errorValue_codec);
      nickNameA_.WriteTo(output, _repeated_nickNameA_codec);
      nickNameB_.WriteTo(output, _repeated_nickNameB_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Uses the same codecs as WriteTo so the two always agree. For example, CommonKey = ["ab",
      // "c"] gives (1 tag + 1 length + 2) + (1 + 1 + 1) = 7 bytes.
      int size = 0;
      size += commonKey_.CalculateSize(_repeated_commonKey_codec);
      size += commonValue_.CalculateSize(_repeated_commonValue_codec);
      size += special_.CalculateSize(_repeated_special_codec);
      size += errorKey_.CalculateSize(_repeated_errorKey_codec);
      size += errorValue_.CalculateSize(_repeated_errorValue_codec);
      size += nickNameA_.CalculateSize(_repeated_nickNameA_codec);
      size += nickNameB_.CalculateSize(_repeated_nickNameB_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Language other) {
      // A null other leaves this message unchanged.
      if (other == null) {
        return;
      }
      commonKey_.Add(other.commonKey_);
      commonValue_.Add(other.commonValue_);
      special_.Add(other.special_);
      errorKey_.Add(other.errorKey_);
      errorValue_.Add(other.errorValue_);
      nickNameA_.Add(other.nickNameA_);
      nickNameB_.Add(other.nickNameB_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // message, and that ends the loop. Repeated fields accumulate, so entries for one field may
      // arrive spread across the stream, and all are kept in arrival order.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Tags for field numbers outside 1 to 7, or a known number with a wire type other than
          // 2, land here. They are skipped and not stored, so writing this message back out drops
          // them.
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Appends the string read at this tag to commonKey_; a length prefix running past the
            // end of the input makes the read throw.
            commonKey_.AddEntriesFrom(input, _repeated_commonKey_codec);
            break;
          }
          case 18: {
            // Each occurrence of tag 18 becomes one new StCommon, parsed from its length-delimited
            // bytes and appended to commonValue_.
            commonValue_.AddEntriesFrom(input, _repeated_commonValue_codec);
            break;
          }
          case 26: {
            // Tag 26 adds one StSpecial to special_ per occurrence.
            special_.AddEntriesFrom(input, _repeated_special_codec);
            break;
          }
          case 34: {
            // Tag 34 appends one string to errorKey_, the same way case 10 fills commonKey_.
            errorKey_.AddEntriesFrom(input, _repeated_errorKey_codec);
            break;
          }
          case 42: {
            // Tag 42 adds one StError per occurrence.
            errorValue_.AddEntriesFrom(input, _repeated_errorValue_codec);
            break;
          }
          case 50: {
            // Tag 50 adds one StNickNameA per occurrence.
            nickNameA_.AddEntriesFrom(input, _repeated_nickNameA_codec);
            break;
          }
          case 58: {
            // Tag 58 adds one StNickNameB per occurrence.
            nickNameB_.AddEntriesFrom(input, _repeated_nickNameB_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Language message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Element of CommonValue with three strings, CN, EN and TH, at field numbers 1 to 3. Each
      /// defaults to empty, and empty is treated as not set throughout: it is not written, not
      /// sized, not hashed and not copied by MergeFrom.
      /// </summary>
      public sealed class StCommon : pb::IMessage<StCommon> {
        private static readonly pb::MessageParser<StCommon> _parser = new pb::MessageParser<StCommon>(() => new StCommon());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StCommon() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StCommon(StCommon other) : this() {
          cN_ = other.cN_;
          eN_ = other.eN_;
          tH_ = other.tH_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<StCommon> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // NestedTypes[0] is the first nested type in Language's descriptor; the other four
          // element types use 1 to 4, in the same order they are declared here.
          get { return global::NConfig.Language.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StCommon Clone() {
          return new StCommon(this);
        }

        /// <summary>Field number for the "CN" field.</summary>
        public const int CNFieldNumber = 1;
        /// <summary>
        /// Starts as the empty string and is never null, since the setter keeps it that way.
        /// </summary>
        private string cN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CN {
          get { return cN_; }
          set {
            // CheckNotNull throws ArgumentNullException for null, so a null assignment fails here
            // rather than later at the Length checks in WriteTo and CalculateSize.
            cN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "EN" field.</summary>
        public const int ENFieldNumber = 2;
        private string eN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string EN {
          get { return eN_; }
          set {
            eN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "TH" field.</summary>
        public const int THFieldNumber = 3;
        private string tH_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TH {
          get { return tH_; }
          set {
            tH_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as StCommon);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(StCommon other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // The string == operator compares ordinally, so an empty field equals only another empty
          // field.
          if (CN != other.CN) return false;
          if (EN != other.EN) return false;
          if (TH != other.TH) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // Empty strings are skipped, so an unset field leaves the hash alone. CN = "x" with EN
          // empty hashes the same as EN = "x" with CN empty, because XOR does not see which field
          // holds the text.
          if (CN.Length != 0) hash ^= CN.GetHashCode();
          if (EN.Length != 0) hash ^= EN.GetHashCode();
          if (TH.Length != 0) hash ^= TH.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          // Writes each field only when it is non-empty, in field order, using tags 10, 18 and 26.
          // A message with all three empty writes zero bytes, which the parent still frames as tag
          // 18 plus length 0.
          if (CN.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(CN);
          }
          if (EN.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(EN);
          }
          if (TH.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(TH);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (CN.Length != 0) {
            // The 1 is the single tag byte, and ComputeStringSize adds the varint length plus the
            // UTF-8 bytes. CN = "abc" gives 1 + 1 + 3 = 5; a 200-byte string needs a 2-byte
            // length, giving 1 + 2 + 200 = 203.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CN);
          }
          if (EN.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EN);
          }
          if (TH.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TH);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(StCommon other) {
          if (other == null) {
            return;
          }
          if (other.CN.Length != 0) {
            CN = other.CN;
          }
          if (other.EN.Length != 0) {
            EN = other.EN;
          }
          if (other.TH.Length != 0) {
            TH = other.TH;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Each tag overwrites its field, so if the same field appears twice the last value wins.
          // An explicit empty string on the wire still sets the field to empty.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Field numbers above 3, or a wire type other than 2, are skipped and lost.
                input.SkipLastField();
                break;
              case 10: {
                CN = input.ReadString();
                break;
              }
              case 18: {
                EN = input.ReadString();
                break;
              }
              case 26: {
                TH = input.ReadString();
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Element type of the Special list, with the same three string fields and tag layout as
      /// StCommon. It is still a distinct type, so an StSpecial never equals an StCommon with
      /// identical text, since Equals(object) casts with as.
      /// </summary>
      public sealed class StSpecial : pb::IMessage<StSpecial> {
        private static readonly pb::MessageParser<StSpecial> _parser = new pb::MessageParser<StSpecial>(() => new StSpecial());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StSpecial() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StSpecial(StSpecial other) : this() {
          // Copies the three immutable string references into the new instance.
          cN_ = other.cN_;
          eN_ = other.eN_;
          tH_ = other.tH_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<StSpecial> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Position 1 among Language's nested descriptors.
          get { return global::NConfig.Language.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StSpecial Clone() {
          return new StSpecial(this);
        }

        /// <summary>Field number for the "CN" field.</summary>
        public const int CNFieldNumber = 1;
        private string cN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CN {
          get { return cN_; }
          set {
            // Null is rejected with ArgumentNullException; an empty string is how a field is
            // marked as not set.
            cN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "EN" field.</summary>
        public const int ENFieldNumber = 2;
        private string eN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string EN {
          get { return eN_; }
          set {
            eN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "TH" field.</summary>
        public const int THFieldNumber = 3;
        private string tH_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TH {
          get { return tH_; }
          set {
            tH_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as StSpecial);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(StSpecial other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Ordinal comparison field by field; the first difference returns false.
          if (CN != other.CN) return false;
          if (EN != other.EN) return false;
          if (TH != other.TH) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // Only non-empty fields enter the hash, which stays at 1 when all three are empty.
          if (CN.Length != 0) hash ^= CN.GetHashCode();
          if (EN.Length != 0) hash ^= EN.GetHashCode();
          if (TH.Length != 0) hash ^= TH.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          // For the same CN, EN and TH, the bytes are identical to StCommon's, so the wire format
          // alone does not tell which type an entry is; the enclosing tag, 26, does.
          if (CN.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(CN);
          }
          if (EN.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(EN);
          }
          if (TH.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(TH);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          // Must stay in step with WriteTo: the same three emptiness checks, each with a one-byte
          // tag.
          if (CN.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CN);
          }
          if (EN.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EN);
          }
          if (TH.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TH);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(StSpecial other) {
          if (other == null) {
            return;
          }
          if (other.CN.Length != 0) {
            CN = other.CN;
          }
          if (other.EN.Length != 0) {
            EN = other.EN;
          }
          if (other.TH.Length != 0) {
            TH = other.TH;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads until ReadTag returns 0; a second occurrence of a tag replaces the earlier
          // value.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Tags other than 10, 18 and 26 are skipped without being kept.
                input.SkipLastField();
                break;
              case 10: {
                CN = input.ReadString();
                break;
              }
              case 18: {
                EN = input.ReadString();
                break;
              }
              case 26: {
                TH = input.ReadString();
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Element type of the ErrorValue list. Its fields, tags and merge rules repeat StCommon's,
      /// and it sits at position 2 in Language's nested descriptors.
      /// </summary>
      public sealed class StError : pb::IMessage<StError> {
        private static readonly pb::MessageParser<StError> _parser = new pb::MessageParser<StError>(() => new StError());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StError() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StError(StError other) : this() {
          // Copies the three immutable string references into the new instance.
          cN_ = other.cN_;
          eN_ = other.eN_;
          tH_ = other.tH_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<StError> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::NConfig.Language.Descriptor.NestedTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StError Clone() {
          return new StError(this);
        }

        /// <summary>Field number for the "CN" field.</summary>
        public const int CNFieldNumber = 1;
        private string cN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CN {
          get { return cN_; }
          set {
            // A null value throws here, so CN stays non-null for the Length checks below.
            cN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "EN" field.</summary>
        public const int ENFieldNumber = 2;
        private string eN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string EN {
          get { return eN_; }
          set {
            eN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "TH" field.</summary>
        public const int THFieldNumber = 3;
        private string tH_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TH {
          get { return tH_; }
          set {
            tH_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as StError);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(StError other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Two StError values are equal only when all three strings match ordinally.
          if (CN != other.CN) return false;
          if (EN != other.EN) return false;
          if (TH != other.TH) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // Empty fields leave the hash at its current value, so an all-empty StError hashes to 1.
          if (CN.Length != 0) hash ^= CN.GetHashCode();
          if (EN.Length != 0) hash ^= EN.GetHashCode();
          if (TH.Length != 0) hash ^= TH.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (CN.Length != 0) {
            // Tag 10 precedes CN's length-prefixed bytes; when CN is empty, neither is written.
            output.WriteRawTag(10);
            output.WriteString(CN);
          }
          if (EN.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(EN);
          }
          if (TH.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(TH);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (CN.Length != 0) {
            // With CN and TH empty and EN = "ok", only this middle branch adds, giving 1 + 1 + 2 =
            // 4 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CN);
          }
          if (EN.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EN);
          }
          if (TH.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TH);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(StError other) {
          if (other == null) {
            return;
          }
          if (other.CN.Length != 0) {
            CN = other.CN;
          }
          if (other.EN.Length != 0) {
            EN = other.EN;
          }
          if (other.TH.Length != 0) {
            TH = other.TH;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // The last value read for each tag wins, and tags other than 10, 18 and 26 are skipped.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 10: {
                CN = input.ReadString();
                break;
              }
              case 18: {
                EN = input.ReadString();
                break;
              }
              case 26: {
                TH = input.ReadString();
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Single-field element of the NickNameA list, holding only CN at field number 1 and tag 10.
      /// Field numbers 2 or 3 in its bytes are skipped on read, so reading StCommon-shaped bytes
      /// into it keeps just CN.
      /// </summary>
      public sealed class StNickNameA : pb::IMessage<StNickNameA> {
        private static readonly pb::MessageParser<StNickNameA> _parser = new pb::MessageParser<StNickNameA>(() => new StNickNameA());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StNickNameA() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StNickNameA(StNickNameA other) : this() {
          // A single immutable string reference is all there is to copy.
          cN_ = other.cN_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<StNickNameA> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Position 3 among Language's nested descriptors.
          get { return global::NConfig.Language.Descriptor.NestedTypes[3]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StNickNameA Clone() {
          return new StNickNameA(this);
        }

        /// <summary>Field number for the "CN" field.</summary>
        public const int CNFieldNumber = 1;
        private string cN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CN {
          get { return cN_; }
          set {
            // Rejects null with ArgumentNullException, so CN always has a Length.
            cN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as StNickNameA);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(StNickNameA other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Equality rests on the one string alone, compared ordinally.
          if (CN != other.CN) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // An empty CN leaves the hash at 1.
          if (CN.Length != 0) hash ^= CN.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (CN.Length != 0) {
            // An empty CN writes nothing, so the element's whole body is zero bytes.
            output.WriteRawTag(10);
            output.WriteString(CN);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (CN.Length != 0) {
            // CN = "ab" gives 1 tag byte + 1 length byte + 2 = 4.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CN);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(StNickNameA other) {
          if (other == null) {
            return;
          }
          // Copies CN only when other's is non-empty.
          if (other.CN.Length != 0) {
            CN = other.CN;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads until ReadTag returns 0; each tag 10 replaces CN.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Every tag but 10 is skipped, including any StCommon-style fields 2 and 3.
                input.SkipLastField();
                break;
              case 10: {
                CN = input.ReadString();
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Same shape as StNickNameA, one CN string at tag 10, but a distinct type, used by the
      /// NickNameB list and found at nested index 4.
      /// </summary>
      public sealed class StNickNameB : pb::IMessage<StNickNameB> {
        private static readonly pb::MessageParser<StNickNameB> _parser = new pb::MessageParser<StNickNameB>(() => new StNickNameB());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StNickNameB() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StNickNameB(StNickNameB other) : this() {
          // Copies the immutable CN reference.
          cN_ = other.cN_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<StNickNameB> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Position 4, the last of Language's nested descriptors.
          get { return global::NConfig.Language.Descriptor.NestedTypes[4]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StNickNameB Clone() {
          return new StNickNameB(this);
        }

        /// <summary>Field number for the "CN" field.</summary>
        public const int CNFieldNumber = 1;
        private string cN_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CN {
          get { return cN_; }
          set {
            // Null is refused here; empty is the value for not set.
            cN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as StNickNameB);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(StNickNameB other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Ordinal comparison of CN decides equality.
          if (CN != other.CN) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // Hash is 1 when CN is empty, otherwise 1 XOR CN's hash.
          if (CN.Length != 0) hash ^= CN.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (CN.Length != 0) {
            // Writes tag 10 and CN only when CN is non-empty.
            output.WriteRawTag(10);
            output.WriteString(CN);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (CN.Length != 0) {
            // Must match WriteTo: zero for an empty CN, otherwise 1 tag byte plus the
            // length-prefixed string.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CN);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(StNickNameB other) {
          if (other == null) {
            return;
          }
          // An empty CN in other leaves this CN in place.
          if (other.CN.Length != 0) {
            CN = other.CN;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Loops until ReadTag returns 0, and the last tag 10 wins.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Fields other than number 1 are skipped and not kept.
                input.SkipLastField();
                break;
              case 10: {
                CN = input.ReadString();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

}

#endregion Designer generated code
