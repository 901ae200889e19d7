/*
 * Defines a Protocol Buffers message, ExcelExportTest, and three nested message classes that share
 * the same fourteen fields. Encoding, decoding, equality, hashing, cloning and merging all run on
 * the Google.Protobuf runtime. The outer message holds an int list (VIPmapKey), a list of StVIPmap
 * entries, at most one StVIPstruct and a list of StVIPlist entries. Decoding enters through the
 * static Parser or MergeFrom(CodedInputStream), which reads one tag at a time, routes it to the
 * matching field and recurses into nested messages. Encoding goes through WriteTo, whose byte
 * count CalculateSize must predict exactly; list fields are readonly and created up front, while
 * message-typed fields stay null until they are set, merged or read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  /// <summary>
  ///配置测试类
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class ExcelExportTest : pb::IMessage<ExcelExportTest> {
    /// <summary>
    /// Leaves every field at its initializer value: the three lists start empty and VIPstruct
    /// starts null. The Parser factory and MergeFrom build on this empty state.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExcelExportTest() {
    }

    /// <summary>
    /// Makes an independent copy: each list is replaced by its own Clone, so adding to or removing
    /// from a list on one instance does not show up on the other. A null VIPstruct on the source
    /// stays null here rather than becoming an empty message, which matters because WriteTo,
    /// CalculateSize and GetHashCode treat null as absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExcelExportTest(ExcelExportTest other) : this() {
      vIPmapKey_ = other.vIPmapKey_.Clone();
      vIPmapValue_ = other.vIPmapValue_.Clone();
      // Assigns through the property; the null check keeps an absent submessage absent instead of
      // calling Clone on null.
      VIPstruct = other.vIPstruct_ != null ? other.VIPstruct.Clone() : null;
      vIPlist_ = other.vIPlist_.Clone();
    }

    /// <summary>
    /// Shared parser whose factory (_parser, below) creates a fresh ExcelExportTest for each parse,
    /// which is then filled through MergeFrom(CodedInputStream).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ExcelExportTest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up by position in the file descriptor held by NConfig.ConfigReflection:
      // index 4 is the fifth top-level message there, so the index has to follow that descriptor's
      // order. The nested types below index into this descriptor's NestedTypes in turn.
      get { return global::NConfig.ConfigReflection.Descriptor.MessageTypes[4]; }
    }

    /// <summary>
    /// Satisfies IMessage.Descriptor for code that holds the message through the interface, such as
    /// the reflection-based JSON formatting in ToString, by returning the same static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Delegates to the copy constructor, so Clone() and new ExcelExportTest(other) give the same
    /// independent copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExcelExportTest Clone() {
      return new ExcelExportTest(this);
    }

    /// <summary>Field number for the "VIPmapKey" field.</summary>
    public const int VIPmapKeyFieldNumber = 1;
    /// <summary>
    /// Readonly, so the list object is only replaced inside the copy constructor; callers change
    /// its contents through VIPmapKey, which has no setter. Its codec uses tag 10 (field 1, wire
    /// type 2), so WriteTo emits the values packed into one length-delimited block.
    /// </summary>
    private readonly pbc::RepeatedField<int> vIPmapKey_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> VIPmapKey {
      get { return vIPmapKey_; }
    }

    /// <summary>Field number for the "VIPmapValue" field.</summary>
    public const int VIPmapValueFieldNumber = 2;
    /// <summary>
    /// Elements are StVIPmap messages. Each is written as its own length-delimited record with tag
    /// 18 (field 2, wire type 2), one per element, because only scalar numeric lists can be packed.
    /// </summary>
    private readonly pbc::RepeatedField<global::NConfig.ExcelExportTest.Types.StVIPmap> vIPmapValue_ = new pbc::RepeatedField<global::NConfig.ExcelExportTest.Types.StVIPmap>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.ExcelExportTest.Types.StVIPmap> VIPmapValue {
      get { return vIPmapValue_; }
    }

    /// <summary>Field number for the "VIPstruct" field.</summary>
    public const int VIPstructFieldNumber = 3;
    /// <summary>
    /// Null means the field is absent: WriteTo and CalculateSize skip it and GetHashCode leaves it
    /// out. Both MergeFrom overloads create an empty StVIPstruct only when they have data to merge
    /// into it.
    /// </summary>
    private global::NConfig.ExcelExportTest.Types.StVIPstruct vIPstruct_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::NConfig.ExcelExportTest.Types.StVIPstruct VIPstruct {
      get { return vIPstruct_; }
      // Accepts null, unlike the string setters in the nested types, so assigning null clears the
      // field.
      set {
        vIPstruct_ = value;
      }
    }

    /// <summary>Field number for the "VIPlist" field.</summary>
    public const int VIPlistFieldNumber = 4;
    /// <summary>
    /// Read and written with tag 34 (field 4, wire type 2), one record per StVIPlist element.
    /// </summary>
    private readonly pbc::RepeatedField<global::NConfig.ExcelExportTest.Types.StVIPlist> vIPlist_ = new pbc::RepeatedField<global::NConfig.ExcelExportTest.Types.StVIPlist>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.ExcelExportTest.Types.StVIPlist> VIPlist {
      get { return vIPlist_; }
    }

    /// <summary>
    /// The as cast turns any object that is not an ExcelExportTest into null, which the typed
    /// overload reports as unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ExcelExportTest);
    }

    /// <summary>
    /// Compares field by field in declaration order and stops at the first difference. Lists
    /// compare through RepeatedField.Equals, which needs the same count and equal elements in the
    /// same order, so keys [1,2] and [2,1] are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ExcelExportTest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!vIPmapKey_.Equals(other.vIPmapKey_)) return false;
      if(!vIPmapValue_.Equals(other.vIPmapValue_)) return false;
      // object.Equals treats two nulls as equal and a null against a set value as unequal; when
      // both are set it falls through to StVIPstruct.Equals.
      if (!object.Equals(VIPstruct, other.VIPstruct)) return false;
      if(!vIPlist_.Equals(other.vIPlist_)) return false;
      return true;
    }

    /// <summary>
    /// Starts from 1 and XORs in the hash of each field, so messages that are equal under Equals
    /// get equal hashes. VIPstruct contributes only when it is set, matching the way Equals and
    /// WriteTo treat null as absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= vIPmapKey_.GetHashCode();
      hash ^= vIPmapValue_.GetHashCode();
      if (vIPstruct_ != null) hash ^= VIPstruct.GetHashCode();
      hash ^= vIPlist_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Renders the message as JSON text through JsonFormatter.ToDiagnosticString, using the
    /// descriptor to find the fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order. Lists write nothing when empty and VIPstruct
    /// writes nothing when null, so a freshly constructed message encodes to zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      vIPmapKey_.WriteTo(output, _repeated_vIPmapKey_codec);
      vIPmapValue_.WriteTo(output, _repeated_vIPmapValue_codec);
      if (vIPstruct_ != null) {
        // Tag 26 is field 3 with wire type 2 (length-delimited); WriteMessage then writes the
        // submessage's length followed by its bytes.
        output.WriteRawTag(26);
        output.WriteMessage(VIPstruct);
      }
      vIPlist_.WriteTo(output, _repeated_vIPlist_codec);
    }

    /// <summary>
    /// Must count exactly what WriteTo writes, under the same conditions, because an enclosing
    /// message's length prefix for this one is taken from this result. Any field added to one of
    /// the two methods needs the matching change in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += vIPmapKey_.CalculateSize(_repeated_vIPmapKey_codec);
      size += vIPmapValue_.CalculateSize(_repeated_vIPmapValue_codec);
      if (vIPstruct_ != null) {
        // The 1 is the one-byte tag 26, and ComputeMessageSize adds the length prefix to the
        // submessage's own size. Example: a StVIPstruct whose only set field is InfoInt32 = 5 has
        // size 2 (tag 8 plus one value byte), so this adds 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VIPstruct);
      }
      size += vIPlist_.CalculateSize(_repeated_vIPlist_codec);
      return size;
    }

    /// <summary>
    /// Appends the other message's lists to these, so merging twice duplicates elements: keys [1,2]
    /// merged with [3] become [1,2,3], and merging the same message again gives [1,2,3,3]. A null
    /// argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ExcelExportTest other) {
      if (other == null) {
        return;
      }
      vIPmapKey_.Add(other.vIPmapKey_);
      vIPmapValue_.Add(other.vIPmapValue_);
      // VIPstruct is merged field by field into the existing instance rather than replaced. One is
      // created here only if this side has none, so values already set here survive wherever the
      // other side leaves fields at their defaults.
      if (other.vIPstruct_ != null) {
        if (vIPstruct_ == null) {
          vIPstruct_ = new global::NConfig.ExcelExportTest.Types.StVIPstruct();
        }
        VIPstruct.MergeFrom(other.VIPstruct);
      }
      vIPlist_.Add(other.vIPlist_);
    }

    /// <summary>
    /// Reads tag after tag until ReadTag returns 0, which marks the end of the input or of the
    /// current length-limited submessage; each tag selects one field, whose value is added or
    /// assigned. Tags not listed, including fields this class does not know, go to SkipLastField
    /// and their data is dropped, so re-encoding such a message loses them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Both tags feed field 1: 10 is the packed, length-delimited form and 8 is a single
          // varint. AddEntriesFrom with the codec accepts either, so input from packed and
          // unpacked writers decodes to the same list.
          case 10:
          case 8: {
            vIPmapKey_.AddEntriesFrom(input, _repeated_vIPmapKey_codec);
            break;
          }
          case 18: {
            vIPmapValue_.AddEntriesFrom(input, _repeated_vIPmapValue_codec);
            break;
          }
          // If tag 26 appears more than once, later occurrences merge into the StVIPstruct already
          // read instead of replacing it, which matches how MergeFrom(other) treats the field.
          case 26: {
            if (vIPstruct_ == null) {
              vIPstruct_ = new global::NConfig.ExcelExportTest.Types.StVIPstruct();
            }
            input.ReadMessage(vIPstruct_);
            break;
          }
          // Each tag 34 record holds one StVIPlist; AddEntriesFrom parses it with StVIPlist.Parser
          // and appends it to the list.
          case 34: {
            vIPlist_.AddEntriesFrom(input, _repeated_vIPlist_codec);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Parser factory plus one codec per list field. Each codec carries the tag that WriteTo emits
    /// for its list along with the element reader and writer, and the message codecs parse elements
    /// with the nested type's own Parser.
    /// </summary>
    private static readonly pb::MessageParser<ExcelExportTest> _parser = new pb::MessageParser<ExcelExportTest>(() => new ExcelExportTest());
    /// <summary>
    /// ForInt32(10) makes the int list be written packed: one tag 10, a length, then the varints.
    /// For example, [1, 300] becomes the tag, a length of 3, then one byte for 1 and two bytes for
    /// 300.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_vIPmapKey_codec
        = pb::FieldCodec.ForInt32(10);
    private static readonly pb::FieldCodec<global::NConfig.ExcelExportTest.Types.StVIPmap> _repeated_vIPmapValue_codec
        = pb::FieldCodec.ForMessage(18, global::NConfig.ExcelExportTest.Types.StVIPmap.Parser);
    private static readonly pb::FieldCodec<global::NConfig.ExcelExportTest.Types.StVIPlist> _repeated_vIPlist_codec
        = pb::FieldCodec.ForMessage(34, global::NConfig.ExcelExportTest.Types.StVIPlist.Parser);

    #region Nested types
    /// <summary>Container for nested types declared in the ExcelExportTest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Message with fourteen fields: three INFO scalars, three INFO lists, ItemClientID, a
      /// Grammar-typed Consume, and the same six shapes again under the EMPTY names. Scalars are
      /// encoded only when nonzero or nonempty, lists only when they have elements and Consume only
      /// when not null, so a default instance encodes to nothing. StVIPstruct and StVIPlist below
      /// have the same fields, tags and behaviour but are separate classes, so a change to one
      /// leaves the others as they are.
      /// </summary>
      public sealed class StVIPmap : pb::IMessage<StVIPmap> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPmap() {
        }

        /// <summary>
        /// Copies scalars and strings directly, since .NET strings are immutable. Each list gets
        /// its own Clone and Consume is cloned when present, so adding to or removing from a list
        /// on one side does not affect the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPmap(StVIPmap other) : this() {
          infoInt32_ = other.infoInt32_;
          infoInt64_ = other.infoInt64_;
          infoStr_ = other.infoStr_;
          infoInt32Array_ = other.infoInt32Array_.Clone();
          infoInt64Array_ = other.infoInt64Array_.Clone();
          infoStringArray_ = other.infoStringArray_.Clone();
          itemClientID_ = other.itemClientID_;
          Consume = other.consume_ != null ? other.Consume.Clone() : null;
          emptyInt32_ = other.emptyInt32_;
          emptyInt64_ = other.emptyInt64_;
          emptyStr_ = other.emptyStr_;
          emptyInt32Array_ = other.emptyInt32Array_.Clone();
          emptyInt64Array_ = other.emptyInt64Array_.Clone();
          emptyStringArray_ = other.emptyStringArray_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StVIPmap> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // NestedTypes[0] is the first message declared inside ExcelExportTest's descriptor;
          // StVIPstruct and StVIPlist use indexes 1 and 2. These indexes follow declaration order
          // within the outer descriptor.
          get { return global::NConfig.ExcelExportTest.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPmap Clone() {
          return new StVIPmap(this);
        }

        /// <summary>Field number for the "INFO_INT32" field.</summary>
        public const int InfoInt32FieldNumber = 1;
        /// <summary>
        /// Zero is the default and counts as unset: it is never written and never copied by
        /// MergeFrom(other), so merging cannot reset a value to 0.
        /// </summary>
        private int infoInt32_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int InfoInt32 {
          get { return infoInt32_; }
          set {
            infoInt32_ = value;
          }
        }

        /// <summary>Field number for the "INFO_INT64" field.</summary>
        public const int InfoInt64FieldNumber = 2;
        private long infoInt64_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long InfoInt64 {
          get { return infoInt64_; }
          set {
            infoInt64_ = value;
          }
        }

        /// <summary>Field number for the "INFO_STR" field.</summary>
        public const int InfoStrFieldNumber = 3;
        /// <summary>
        /// Starts as an empty string rather than null, and the setter rejects null, so the code
        /// here can read InfoStr.Length without a null check. An empty string counts as unset in
        /// the same way that 0 does for numbers.
        /// </summary>
        private string infoStr_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string InfoStr {
          get { return infoStr_; }
          set {
            // CheckNotNull throws ArgumentNullException for null and otherwise returns the value
            // unchanged.
            infoStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "INFO_INT32_ARRAY" field.</summary>
        public const int InfoInt32ArrayFieldNumber = 4;
        /// <summary>
        /// Written packed under tag 34 (field 4, wire type 2); tag 32, the unpacked form, is also
        /// accepted on read.
        /// </summary>
        private readonly pbc::RepeatedField<int> infoInt32Array_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> InfoInt32Array {
          get { return infoInt32Array_; }
        }

        /// <summary>Field number for the "INFO_INT64_ARRAY" field.</summary>
        public const int InfoInt64ArrayFieldNumber = 5;
        /// <summary>
        /// Same scheme as the int list, under field 5: packed tag 42 when writing, with 40 also
        /// accepted when reading.
        /// </summary>
        private readonly pbc::RepeatedField<long> infoInt64Array_ = new pbc::RepeatedField<long>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<long> InfoInt64Array {
          get { return infoInt64Array_; }
        }

        /// <summary>Field number for the "INFO_STRING_ARRAY" field.</summary>
        public const int InfoStringArrayFieldNumber = 6;
        /// <summary>
        /// Strings are length-delimited and cannot be packed, so each element is its own record
        /// with tag 50 and the reader has only that one case.
        /// </summary>
        private readonly pbc::RepeatedField<string> infoStringArray_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> InfoStringArray {
          get { return infoStringArray_; }
        }

        /// <summary>Field number for the "ItemClientID" field.</summary>
        public const int ItemClientIDFieldNumber = 7;
        /// <summary>
        /// Plain int, field 7, under varint tag 56; a value of 0 is left out of the encoding.
        /// </summary>
        private int itemClientID_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ItemClientID {
          get { return itemClientID_; }
          set {
            itemClientID_ = value;
          }
        }

        /// <summary>Field number for the "Consume" field.</summary>
        public const int ConsumeFieldNumber = 8;
        /// <summary>
        /// Null until it is assigned, merged or read, and null means absent for encoding, hashing
        /// and merging. Its content is handled by NConfig.Grammar's own methods.
        /// </summary>
        private global::NConfig.Grammar consume_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::NConfig.Grammar Consume {
          get { return consume_; }
          set {
            consume_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_INT32" field.</summary>
        public const int EmptyInt32FieldNumber = 9;
        /// <summary>
        /// Field 9, varint tag 72. Like the INFO scalars, 0 is not written, so a message that sets
        /// it to 0 and one that never sets it encode the same way.
        /// </summary>
        private int emptyInt32_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EmptyInt32 {
          get { return emptyInt32_; }
          set {
            emptyInt32_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_INT64" field.</summary>
        public const int EmptyInt64FieldNumber = 10;
        private long emptyInt64_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long EmptyInt64 {
          get { return emptyInt64_; }
          set {
            emptyInt64_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_STR" field.</summary>
        public const int EmptyStrFieldNumber = 11;
        /// <summary>
        /// Field 11, tag 90; kept non-null by the same initializer and setter check as InfoStr.
        /// </summary>
        private string emptyStr_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string EmptyStr {
          get { return emptyStr_; }
          set {
            emptyStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "EMPTY_INT32_ARRAY" field.</summary>
        public const int EmptyInt32ArrayFieldNumber = 12;
        /// <summary>
        /// Field 12: packed tag 98 on write, with unpacked tag 96 also read.
        /// </summary>
        private readonly pbc::RepeatedField<int> emptyInt32Array_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> EmptyInt32Array {
          get { return emptyInt32Array_; }
        }

        /// <summary>Field number for the "EMPTY_INT64_ARRAY" field.</summary>
        public const int EmptyInt64ArrayFieldNumber = 13;
        /// <summary>
        /// Field 13: packed tag 106 on write, with unpacked tag 104 also read.
        /// </summary>
        private readonly pbc::RepeatedField<long> emptyInt64Array_ = new pbc::RepeatedField<long>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<long> EmptyInt64Array {
          get { return emptyInt64Array_; }
        }

        /// <summary>Field number for the "EMPTY_STRING_ARRAY" field.</summary>
        public const int EmptyStringArrayFieldNumber = 14;
        /// <summary>
        /// Field 14: one tag 114 record per string.
        /// </summary>
        private readonly pbc::RepeatedField<string> emptyStringArray_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> EmptyStringArray {
          get { return emptyStringArray_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StVIPmap);
        }

        /// <summary>
        /// Compares all fourteen fields and returns false at the first mismatch. Strings compare by
        /// value with !=, lists by count and element order, and Consume through object.Equals, so a
        /// null Consume equals only another null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StVIPmap other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (InfoInt32 != other.InfoInt32) return false;
          if (InfoInt64 != other.InfoInt64) return false;
          if (InfoStr != other.InfoStr) return false;
          if(!infoInt32Array_.Equals(other.infoInt32Array_)) return false;
          if(!infoInt64Array_.Equals(other.infoInt64Array_)) return false;
          if(!infoStringArray_.Equals(other.infoStringArray_)) return false;
          if (ItemClientID != other.ItemClientID) return false;
          if (!object.Equals(Consume, other.Consume)) return false;
          if (EmptyInt32 != other.EmptyInt32) return false;
          if (EmptyInt64 != other.EmptyInt64) return false;
          if (EmptyStr != other.EmptyStr) return false;
          if(!emptyInt32Array_.Equals(other.emptyInt32Array_)) return false;
          if(!emptyInt64Array_.Equals(other.emptyInt64Array_)) return false;
          if(!emptyStringArray_.Equals(other.emptyStringArray_)) return false;
          return true;
        }

        /// <summary>
        /// Scalars at 0, empty strings and a null Consume add nothing, mirroring what WriteTo
        /// skips, while each list always mixes in its own hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (InfoInt32 != 0) hash ^= InfoInt32.GetHashCode();
          if (InfoInt64 != 0L) hash ^= InfoInt64.GetHashCode();
          if (InfoStr.Length != 0) hash ^= InfoStr.GetHashCode();
          hash ^= infoInt32Array_.GetHashCode();
          hash ^= infoInt64Array_.GetHashCode();
          hash ^= infoStringArray_.GetHashCode();
          if (ItemClientID != 0) hash ^= ItemClientID.GetHashCode();
          if (consume_ != null) hash ^= Consume.GetHashCode();
          if (EmptyInt32 != 0) hash ^= EmptyInt32.GetHashCode();
          if (EmptyInt64 != 0L) hash ^= EmptyInt64.GetHashCode();
          if (EmptyStr.Length != 0) hash ^= EmptyStr.GetHashCode();
          hash ^= emptyInt32Array_.GetHashCode();
          hash ^= emptyInt64Array_.GetHashCode();
          hash ^= emptyStringArray_.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes set fields in field-number order from 1 to 14, each scalar as a one-byte tag
        /// followed by its value; InfoInt32 = 300 becomes tag 8 followed by the two varint bytes of
        /// 300. The lists delegate to RepeatedField.WriteTo with their codecs and write nothing
        /// when empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (InfoInt32 != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(InfoInt32);
          }
          if (InfoInt64 != 0L) {
            output.WriteRawTag(16);
            output.WriteInt64(InfoInt64);
          }
          if (InfoStr.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(InfoStr);
          }
          infoInt32Array_.WriteTo(output, _repeated_infoInt32Array_codec);
          infoInt64Array_.WriteTo(output, _repeated_infoInt64Array_codec);
          infoStringArray_.WriteTo(output, _repeated_infoStringArray_codec);
          if (ItemClientID != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(ItemClientID);
          }
          if (consume_ != null) {
            // Tag 66 is field 8 with wire type 2; WriteMessage prefixes Consume's bytes with their
            // length.
            output.WriteRawTag(66);
            output.WriteMessage(Consume);
          }
          if (EmptyInt32 != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(EmptyInt32);
          }
          if (EmptyInt64 != 0L) {
            output.WriteRawTag(80);
            output.WriteInt64(EmptyInt64);
          }
          if (EmptyStr.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(EmptyStr);
          }
          emptyInt32Array_.WriteTo(output, _repeated_emptyInt32Array_codec);
          emptyInt64Array_.WriteTo(output, _repeated_emptyInt64Array_codec);
          emptyStringArray_.WriteTo(output, _repeated_emptyStringArray_codec);
        }

        /// <summary>
        /// Mirrors WriteTo condition for condition. Every field number here is below 16, so each
        /// tag fits in one byte and is counted as the leading 1. Example: InfoInt32 = 300 adds 1 +
        /// 2 = 3, and InfoInt32 = -1 adds 1 + 10 = 11, because a negative int32 is written as a
        /// ten-byte varint.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (InfoInt32 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(InfoInt32);
          }
          if (InfoInt64 != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(InfoInt64);
          }
          if (InfoStr.Length != 0) {
            // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix, so
            // "abc" adds 1 + 1 + 3 = 5.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(InfoStr);
          }
          size += infoInt32Array_.CalculateSize(_repeated_infoInt32Array_codec);
          size += infoInt64Array_.CalculateSize(_repeated_infoInt64Array_codec);
          size += infoStringArray_.CalculateSize(_repeated_infoStringArray_codec);
          if (ItemClientID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemClientID);
          }
          if (consume_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Consume);
          }
          if (EmptyInt32 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(EmptyInt32);
          }
          if (EmptyInt64 != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(EmptyInt64);
          }
          if (EmptyStr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EmptyStr);
          }
          size += emptyInt32Array_.CalculateSize(_repeated_emptyInt32Array_codec);
          size += emptyInt64Array_.CalculateSize(_repeated_emptyInt64Array_codec);
          size += emptyStringArray_.CalculateSize(_repeated_emptyStringArray_codec);
          return size;
        }

        /// <summary>
        /// Copies each scalar or string from other only when it is nonzero or nonempty, appends
        /// each list and merges Consume recursively. Example: this.InfoInt32 = 5 merged with
        /// other.InfoInt32 = 0 stays 5, while other.InfoInt32 = 7 gives 7; InfoStringArray ["a"]
        /// merged with ["b"] gives ["a", "b"].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StVIPmap other) {
          if (other == null) {
            return;
          }
          if (other.InfoInt32 != 0) {
            InfoInt32 = other.InfoInt32;
          }
          if (other.InfoInt64 != 0L) {
            InfoInt64 = other.InfoInt64;
          }
          if (other.InfoStr.Length != 0) {
            InfoStr = other.InfoStr;
          }
          infoInt32Array_.Add(other.infoInt32Array_);
          infoInt64Array_.Add(other.infoInt64Array_);
          infoStringArray_.Add(other.infoStringArray_);
          if (other.ItemClientID != 0) {
            ItemClientID = other.ItemClientID;
          }
          // Creates an empty Grammar only when other has one, then Grammar.MergeFrom combines the
          // two, so an existing Consume object is updated in place rather than replaced.
          if (other.consume_ != null) {
            if (consume_ == null) {
              consume_ = new global::NConfig.Grammar();
            }
            Consume.MergeFrom(other.Consume);
          }
          if (other.EmptyInt32 != 0) {
            EmptyInt32 = other.EmptyInt32;
          }
          if (other.EmptyInt64 != 0L) {
            EmptyInt64 = other.EmptyInt64;
          }
          if (other.EmptyStr.Length != 0) {
            EmptyStr = other.EmptyStr;
          }
          emptyInt32Array_.Add(other.emptyInt32Array_);
          emptyInt64Array_.Add(other.emptyInt64Array_);
          emptyStringArray_.Add(other.emptyStringArray_);
        }

        /// <summary>
        /// Loops until ReadTag returns 0 and dispatches on the full tag, which packs field number
        /// and wire type as field &lt;&lt; 3 | type: 8 is field 1 as a varint and 26 is field 3
        /// length-delimited. When a scalar tag repeats, the last occurrence wins; unknown tags are
        /// skipped and discarded.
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
                InfoInt32 = input.ReadInt32();
                break;
              }
              case 16: {
                InfoInt64 = input.ReadInt64();
                break;
              }
              case 26: {
                InfoStr = input.ReadString();
                break;
              }
              // Both wire forms of field 4 are accepted: 34 is a packed block and 32 a single
              // varint, and AddEntriesFrom appends in either case.
              case 34:
              case 32: {
                infoInt32Array_.AddEntriesFrom(input, _repeated_infoInt32Array_codec);
                break;
              }
              case 42:
              case 40: {
                infoInt64Array_.AddEntriesFrom(input, _repeated_infoInt64Array_codec);
                break;
              }
              case 50: {
                infoStringArray_.AddEntriesFrom(input, _repeated_infoStringArray_codec);
                break;
              }
              case 56: {
                ItemClientID = input.ReadInt32();
                break;
              }
              // A second tag 66 merges into the Grammar already read rather than replacing it.
              case 66: {
                if (consume_ == null) {
                  consume_ = new global::NConfig.Grammar();
                }
                input.ReadMessage(consume_);
                break;
              }
              case 72: {
                EmptyInt32 = input.ReadInt32();
                break;
              }
              case 80: {
                EmptyInt64 = input.ReadInt64();
                break;
              }
              case 90: {
                EmptyStr = input.ReadString();
                break;
              }
              // Field 12 in packed (98) or single-value (96) form; fields 13 and 14 below follow
              // the same pattern with 106/104 and 114.
              case 98:
              case 96: {
                emptyInt32Array_.AddEntriesFrom(input, _repeated_emptyInt32Array_codec);
                break;
              }
              case 106:
              case 104: {
                emptyInt64Array_.AddEntriesFrom(input, _repeated_emptyInt64Array_codec);
                break;
              }
              case 114: {
                emptyStringArray_.AddEntriesFrom(input, _repeated_emptyStringArray_codec);
                break;
              }
            }
          }
        }

        /// <summary>
        /// The codec tags are the length-delimited form of each list's field: 34, 42, 50, 98, 106
        /// and 114 for fields 4, 5, 6, 12, 13 and 14. Changing a tag here changes what WriteTo
        /// emits, while the read cases in MergeFrom still have to list it.
        /// </summary>
        private static readonly pb::MessageParser<StVIPmap> _parser = new pb::MessageParser<StVIPmap>(() => new StVIPmap());
        private static readonly pb::FieldCodec<int> _repeated_infoInt32Array_codec
            = pb::FieldCodec.ForInt32(34);
        private static readonly pb::FieldCodec<long> _repeated_infoInt64Array_codec
            = pb::FieldCodec.ForInt64(42);
        private static readonly pb::FieldCodec<string> _repeated_infoStringArray_codec
            = pb::FieldCodec.ForString(50);
        private static readonly pb::FieldCodec<int> _repeated_emptyInt32Array_codec
            = pb::FieldCodec.ForInt32(98);
        private static readonly pb::FieldCodec<long> _repeated_emptyInt64Array_codec
            = pb::FieldCodec.ForInt64(106);
        private static readonly pb::FieldCodec<string> _repeated_emptyStringArray_codec
            = pb::FieldCodec.ForString(114);
      }

      /// <summary>
      /// Second nested message, with the same fourteen fields, tags, defaults and merge rules as
      /// StVIPmap. ExcelExportTest holds at most one of it, in VIPstruct, rather than a list.
      /// </summary>
      public sealed class StVIPstruct : pb::IMessage<StVIPstruct> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPstruct() {
        }

        /// <summary>
        /// Called by Clone, and by ExcelExportTest's copy constructor when VIPstruct is set; lists
        /// are cloned, and Consume is cloned or left null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPstruct(StVIPstruct other) : this() {
          infoInt32_ = other.infoInt32_;
          infoInt64_ = other.infoInt64_;
          infoStr_ = other.infoStr_;
          infoInt32Array_ = other.infoInt32Array_.Clone();
          infoInt64Array_ = other.infoInt64Array_.Clone();
          infoStringArray_ = other.infoStringArray_.Clone();
          itemClientID_ = other.itemClientID_;
          Consume = other.consume_ != null ? other.Consume.Clone() : null;
          emptyInt32_ = other.emptyInt32_;
          emptyInt64_ = other.emptyInt64_;
          emptyStr_ = other.emptyStr_;
          emptyInt32Array_ = other.emptyInt32Array_.Clone();
          emptyInt64Array_ = other.emptyInt64Array_.Clone();
          emptyStringArray_ = other.emptyStringArray_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StVIPstruct> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Index 1 in the outer descriptor's NestedTypes, matching this class's position between
          // StVIPmap and StVIPlist.
          get { return global::NConfig.ExcelExportTest.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPstruct Clone() {
          return new StVIPstruct(this);
        }

        /// <summary>Field number for the "INFO_INT32" field.</summary>
        public const int InfoInt32FieldNumber = 1;
        private int infoInt32_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int InfoInt32 {
          get { return infoInt32_; }
          set {
            infoInt32_ = value;
          }
        }

        /// <summary>Field number for the "INFO_INT64" field.</summary>
        public const int InfoInt64FieldNumber = 2;
        private long infoInt64_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long InfoInt64 {
          get { return infoInt64_; }
          set {
            infoInt64_ = value;
          }
        }

        /// <summary>Field number for the "INFO_STR" field.</summary>
        public const int InfoStrFieldNumber = 3;
        /// <summary>
        /// Same non-null rule as in StVIPmap: an empty-string default, with null rejected by the
        /// setter.
        /// </summary>
        private string infoStr_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string InfoStr {
          get { return infoStr_; }
          set {
            infoStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "INFO_INT32_ARRAY" field.</summary>
        public const int InfoInt32ArrayFieldNumber = 4;
        private readonly pbc::RepeatedField<int> infoInt32Array_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> InfoInt32Array {
          get { return infoInt32Array_; }
        }

        /// <summary>Field number for the "INFO_INT64_ARRAY" field.</summary>
        public const int InfoInt64ArrayFieldNumber = 5;
        private readonly pbc::RepeatedField<long> infoInt64Array_ = new pbc::RepeatedField<long>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<long> InfoInt64Array {
          get { return infoInt64Array_; }
        }

        /// <summary>Field number for the "INFO_STRING_ARRAY" field.</summary>
        public const int InfoStringArrayFieldNumber = 6;
        private readonly pbc::RepeatedField<string> infoStringArray_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> InfoStringArray {
          get { return infoStringArray_; }
        }

        /// <summary>Field number for the "ItemClientID" field.</summary>
        public const int ItemClientIDFieldNumber = 7;
        private int itemClientID_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ItemClientID {
          get { return itemClientID_; }
          set {
            itemClientID_ = value;
          }
        }

        /// <summary>Field number for the "Consume" field.</summary>
        public const int ConsumeFieldNumber = 8;
        /// <summary>
        /// Stays null until set. WriteTo, CalculateSize, GetHashCode and both MergeFrom overloads
        /// check for null before touching it.
        /// </summary>
        private global::NConfig.Grammar consume_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::NConfig.Grammar Consume {
          get { return consume_; }
          set {
            consume_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_INT32" field.</summary>
        public const int EmptyInt32FieldNumber = 9;
        private int emptyInt32_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EmptyInt32 {
          get { return emptyInt32_; }
          set {
            emptyInt32_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_INT64" field.</summary>
        public const int EmptyInt64FieldNumber = 10;
        private long emptyInt64_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long EmptyInt64 {
          get { return emptyInt64_; }
          set {
            emptyInt64_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_STR" field.</summary>
        public const int EmptyStrFieldNumber = 11;
        private string emptyStr_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string EmptyStr {
          get { return emptyStr_; }
          set {
            emptyStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "EMPTY_INT32_ARRAY" field.</summary>
        public const int EmptyInt32ArrayFieldNumber = 12;
        private readonly pbc::RepeatedField<int> emptyInt32Array_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> EmptyInt32Array {
          get { return emptyInt32Array_; }
        }

        /// <summary>Field number for the "EMPTY_INT64_ARRAY" field.</summary>
        public const int EmptyInt64ArrayFieldNumber = 13;
        private readonly pbc::RepeatedField<long> emptyInt64Array_ = new pbc::RepeatedField<long>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<long> EmptyInt64Array {
          get { return emptyInt64Array_; }
        }

        /// <summary>Field number for the "EMPTY_STRING_ARRAY" field.</summary>
        public const int EmptyStringArrayFieldNumber = 14;
        private readonly pbc::RepeatedField<string> emptyStringArray_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> EmptyStringArray {
          get { return emptyStringArray_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StVIPstruct);
        }

        /// <summary>
        /// Used by ExcelExportTest.Equals, through object.Equals, once both sides have a VIPstruct;
        /// compares the fourteen fields in order and returns false at the first mismatch.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StVIPstruct other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (InfoInt32 != other.InfoInt32) return false;
          if (InfoInt64 != other.InfoInt64) return false;
          if (InfoStr != other.InfoStr) return false;
          if(!infoInt32Array_.Equals(other.infoInt32Array_)) return false;
          if(!infoInt64Array_.Equals(other.infoInt64Array_)) return false;
          if(!infoStringArray_.Equals(other.infoStringArray_)) return false;
          if (ItemClientID != other.ItemClientID) return false;
          if (!object.Equals(Consume, other.Consume)) return false;
          if (EmptyInt32 != other.EmptyInt32) return false;
          if (EmptyInt64 != other.EmptyInt64) return false;
          if (EmptyStr != other.EmptyStr) return false;
          if(!emptyInt32Array_.Equals(other.emptyInt32Array_)) return false;
          if(!emptyInt64Array_.Equals(other.emptyInt64Array_)) return false;
          if(!emptyStringArray_.Equals(other.emptyStringArray_)) return false;
          return true;
        }

        /// <summary>
        /// Mixes fields exactly as StVIPmap does, so an StVIPmap and an StVIPstruct with equal
        /// field values hash alike, even though Equals on either class rejects the other type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (InfoInt32 != 0) hash ^= InfoInt32.GetHashCode();
          if (InfoInt64 != 0L) hash ^= InfoInt64.GetHashCode();
          if (InfoStr.Length != 0) hash ^= InfoStr.GetHashCode();
          hash ^= infoInt32Array_.GetHashCode();
          hash ^= infoInt64Array_.GetHashCode();
          hash ^= infoStringArray_.GetHashCode();
          if (ItemClientID != 0) hash ^= ItemClientID.GetHashCode();
          if (consume_ != null) hash ^= Consume.GetHashCode();
          if (EmptyInt32 != 0) hash ^= EmptyInt32.GetHashCode();
          if (EmptyInt64 != 0L) hash ^= EmptyInt64.GetHashCode();
          if (EmptyStr.Length != 0) hash ^= EmptyStr.GetHashCode();
          hash ^= emptyInt32Array_.GetHashCode();
          hash ^= emptyInt64Array_.GetHashCode();
          hash ^= emptyStringArray_.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Called from ExcelExportTest.WriteTo through WriteMessage after the length prefix has
        /// been written, so every byte written here must be counted by CalculateSize below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (InfoInt32 != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(InfoInt32);
          }
          if (InfoInt64 != 0L) {
            output.WriteRawTag(16);
            output.WriteInt64(InfoInt64);
          }
          if (InfoStr.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(InfoStr);
          }
          infoInt32Array_.WriteTo(output, _repeated_infoInt32Array_codec);
          infoInt64Array_.WriteTo(output, _repeated_infoInt64Array_codec);
          infoStringArray_.WriteTo(output, _repeated_infoStringArray_codec);
          if (ItemClientID != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(ItemClientID);
          }
          if (consume_ != null) {
            output.WriteRawTag(66);
            output.WriteMessage(Consume);
          }
          if (EmptyInt32 != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(EmptyInt32);
          }
          if (EmptyInt64 != 0L) {
            output.WriteRawTag(80);
            output.WriteInt64(EmptyInt64);
          }
          if (EmptyStr.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(EmptyStr);
          }
          emptyInt32Array_.WriteTo(output, _repeated_emptyInt32Array_codec);
          emptyInt64Array_.WriteTo(output, _repeated_emptyInt64Array_codec);
          emptyStringArray_.WriteTo(output, _repeated_emptyStringArray_codec);
        }

        /// <summary>
        /// Its result becomes the length prefix the outer message writes before this one, and the
        /// outer size adds one byte for tag 26 plus the prefix's own length. A mismatch with
        /// WriteTo leaves the enclosing record's length wrong.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (InfoInt32 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(InfoInt32);
          }
          if (InfoInt64 != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(InfoInt64);
          }
          if (InfoStr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(InfoStr);
          }
          size += infoInt32Array_.CalculateSize(_repeated_infoInt32Array_codec);
          size += infoInt64Array_.CalculateSize(_repeated_infoInt64Array_codec);
          size += infoStringArray_.CalculateSize(_repeated_infoStringArray_codec);
          if (ItemClientID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemClientID);
          }
          if (consume_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Consume);
          }
          if (EmptyInt32 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(EmptyInt32);
          }
          if (EmptyInt64 != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(EmptyInt64);
          }
          if (EmptyStr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EmptyStr);
          }
          size += emptyInt32Array_.CalculateSize(_repeated_emptyInt32Array_codec);
          size += emptyInt64Array_.CalculateSize(_repeated_emptyInt64Array_codec);
          size += emptyStringArray_.CalculateSize(_repeated_emptyStringArray_codec);
          return size;
        }

        /// <summary>
        /// Reached from ExcelExportTest.MergeFrom when the other side carries a VIPstruct, either
        /// into the existing instance or into an empty one just created for it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StVIPstruct other) {
          if (other == null) {
            return;
          }
          if (other.InfoInt32 != 0) {
            InfoInt32 = other.InfoInt32;
          }
          if (other.InfoInt64 != 0L) {
            InfoInt64 = other.InfoInt64;
          }
          if (other.InfoStr.Length != 0) {
            InfoStr = other.InfoStr;
          }
          infoInt32Array_.Add(other.infoInt32Array_);
          infoInt64Array_.Add(other.infoInt64Array_);
          infoStringArray_.Add(other.infoStringArray_);
          if (other.ItemClientID != 0) {
            ItemClientID = other.ItemClientID;
          }
          if (other.consume_ != null) {
            if (consume_ == null) {
              consume_ = new global::NConfig.Grammar();
            }
            Consume.MergeFrom(other.Consume);
          }
          if (other.EmptyInt32 != 0) {
            EmptyInt32 = other.EmptyInt32;
          }
          if (other.EmptyInt64 != 0L) {
            EmptyInt64 = other.EmptyInt64;
          }
          if (other.EmptyStr.Length != 0) {
            EmptyStr = other.EmptyStr;
          }
          emptyInt32Array_.Add(other.emptyInt32Array_);
          emptyInt64Array_.Add(other.emptyInt64Array_);
          emptyStringArray_.Add(other.emptyStringArray_);
        }

        /// <summary>
        /// Called through ReadMessage, which limits the stream to the submessage's length, so
        /// ReadTag returns 0 at the end of this record rather than at the end of the outer message.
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
                InfoInt32 = input.ReadInt32();
                break;
              }
              case 16: {
                InfoInt64 = input.ReadInt64();
                break;
              }
              case 26: {
                InfoStr = input.ReadString();
                break;
              }
              // Packed and unpacked int32 encodings of field 4 land in the same list.
              case 34:
              case 32: {
                infoInt32Array_.AddEntriesFrom(input, _repeated_infoInt32Array_codec);
                break;
              }
              case 42:
              case 40: {
                infoInt64Array_.AddEntriesFrom(input, _repeated_infoInt64Array_codec);
                break;
              }
              case 50: {
                infoStringArray_.AddEntriesFrom(input, _repeated_infoStringArray_codec);
                break;
              }
              case 56: {
                ItemClientID = input.ReadInt32();
                break;
              }
              case 66: {
                if (consume_ == null) {
                  consume_ = new global::NConfig.Grammar();
                }
                input.ReadMessage(consume_);
                break;
              }
              case 72: {
                EmptyInt32 = input.ReadInt32();
                break;
              }
              case 80: {
                EmptyInt64 = input.ReadInt64();
                break;
              }
              case 90: {
                EmptyStr = input.ReadString();
                break;
              }
              case 98:
              case 96: {
                emptyInt32Array_.AddEntriesFrom(input, _repeated_emptyInt32Array_codec);
                break;
              }
              case 106:
              case 104: {
                emptyInt64Array_.AddEntriesFrom(input, _repeated_emptyInt64Array_codec);
                break;
              }
              case 114: {
                emptyStringArray_.AddEntriesFrom(input, _repeated_emptyStringArray_codec);
                break;
              }
            }
          }
        }

        /// <summary>
        /// These codecs carry the same tags as StVIPmap's but are separate static instances,
        /// because each class declares its own.
        /// </summary>
        private static readonly pb::MessageParser<StVIPstruct> _parser = new pb::MessageParser<StVIPstruct>(() => new StVIPstruct());
        private static readonly pb::FieldCodec<int> _repeated_infoInt32Array_codec
            = pb::FieldCodec.ForInt32(34);
        private static readonly pb::FieldCodec<long> _repeated_infoInt64Array_codec
            = pb::FieldCodec.ForInt64(42);
        private static readonly pb::FieldCodec<string> _repeated_infoStringArray_codec
            = pb::FieldCodec.ForString(50);
        private static readonly pb::FieldCodec<int> _repeated_emptyInt32Array_codec
            = pb::FieldCodec.ForInt32(98);
        private static readonly pb::FieldCodec<long> _repeated_emptyInt64Array_codec
            = pb::FieldCodec.ForInt64(106);
        private static readonly pb::FieldCodec<string> _repeated_emptyStringArray_codec
            = pb::FieldCodec.ForString(114);
      }

      /// <summary>
      /// Third nested message, again with StVIPmap's fourteen fields and wire layout.
      /// ExcelExportTest keeps these in the VIPlist list, one length-delimited record with tag 34
      /// per element.
      /// </summary>
      public sealed class StVIPlist : pb::IMessage<StVIPlist> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPlist() {
        }

        /// <summary>
        /// Copies scalars by value and gives the lists and Consume their own copies, so the new
        /// element does not share list objects with the source.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPlist(StVIPlist other) : this() {
          infoInt32_ = other.infoInt32_;
          infoInt64_ = other.infoInt64_;
          infoStr_ = other.infoStr_;
          infoInt32Array_ = other.infoInt32Array_.Clone();
          infoInt64Array_ = other.infoInt64Array_.Clone();
          infoStringArray_ = other.infoStringArray_.Clone();
          itemClientID_ = other.itemClientID_;
          Consume = other.consume_ != null ? other.Consume.Clone() : null;
          emptyInt32_ = other.emptyInt32_;
          emptyInt64_ = other.emptyInt64_;
          emptyStr_ = other.emptyStr_;
          emptyInt32Array_ = other.emptyInt32Array_.Clone();
          emptyInt64Array_ = other.emptyInt64Array_.Clone();
          emptyStringArray_ = other.emptyStringArray_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StVIPlist> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Index 2, the last of the three nested types in the outer descriptor.
          get { return global::NConfig.ExcelExportTest.Descriptor.NestedTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StVIPlist Clone() {
          return new StVIPlist(this);
        }

        /// <summary>Field number for the "INFO_INT32" field.</summary>
        public const int InfoInt32FieldNumber = 1;
        private int infoInt32_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int InfoInt32 {
          get { return infoInt32_; }
          set {
            infoInt32_ = value;
          }
        }

        /// <summary>Field number for the "INFO_INT64" field.</summary>
        public const int InfoInt64FieldNumber = 2;
        private long infoInt64_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long InfoInt64 {
          get { return infoInt64_; }
          set {
            infoInt64_ = value;
          }
        }

        /// <summary>Field number for the "INFO_STR" field.</summary>
        public const int InfoStrFieldNumber = 3;
        /// <summary>
        /// Defaults to an empty string; the setter's CheckNotNull keeps it non-null for the Length
        /// checks below.
        /// </summary>
        private string infoStr_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string InfoStr {
          get { return infoStr_; }
          set {
            infoStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "INFO_INT32_ARRAY" field.</summary>
        public const int InfoInt32ArrayFieldNumber = 4;
        private readonly pbc::RepeatedField<int> infoInt32Array_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> InfoInt32Array {
          get { return infoInt32Array_; }
        }

        /// <summary>Field number for the "INFO_INT64_ARRAY" field.</summary>
        public const int InfoInt64ArrayFieldNumber = 5;
        private readonly pbc::RepeatedField<long> infoInt64Array_ = new pbc::RepeatedField<long>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<long> InfoInt64Array {
          get { return infoInt64Array_; }
        }

        /// <summary>Field number for the "INFO_STRING_ARRAY" field.</summary>
        public const int InfoStringArrayFieldNumber = 6;
        private readonly pbc::RepeatedField<string> infoStringArray_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> InfoStringArray {
          get { return infoStringArray_; }
        }

        /// <summary>Field number for the "ItemClientID" field.</summary>
        public const int ItemClientIDFieldNumber = 7;
        private int itemClientID_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ItemClientID {
          get { return itemClientID_; }
          set {
            itemClientID_ = value;
          }
        }

        /// <summary>Field number for the "Consume" field.</summary>
        public const int ConsumeFieldNumber = 8;
        /// <summary>
        /// Null means absent. MergeFrom creates a Grammar only when the input or another message
        /// supplies one.
        /// </summary>
        private global::NConfig.Grammar consume_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::NConfig.Grammar Consume {
          get { return consume_; }
          set {
            consume_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_INT32" field.</summary>
        public const int EmptyInt32FieldNumber = 9;
        private int emptyInt32_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EmptyInt32 {
          get { return emptyInt32_; }
          set {
            emptyInt32_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_INT64" field.</summary>
        public const int EmptyInt64FieldNumber = 10;
        private long emptyInt64_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long EmptyInt64 {
          get { return emptyInt64_; }
          set {
            emptyInt64_ = value;
          }
        }

        /// <summary>Field number for the "EMPTY_STR" field.</summary>
        public const int EmptyStrFieldNumber = 11;
        private string emptyStr_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string EmptyStr {
          get { return emptyStr_; }
          set {
            emptyStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "EMPTY_INT32_ARRAY" field.</summary>
        public const int EmptyInt32ArrayFieldNumber = 12;
        private readonly pbc::RepeatedField<int> emptyInt32Array_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> EmptyInt32Array {
          get { return emptyInt32Array_; }
        }

        /// <summary>Field number for the "EMPTY_INT64_ARRAY" field.</summary>
        public const int EmptyInt64ArrayFieldNumber = 13;
        private readonly pbc::RepeatedField<long> emptyInt64Array_ = new pbc::RepeatedField<long>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<long> EmptyInt64Array {
          get { return emptyInt64Array_; }
        }

        /// <summary>Field number for the "EMPTY_STRING_ARRAY" field.</summary>
        public const int EmptyStringArrayFieldNumber = 14;
        private readonly pbc::RepeatedField<string> emptyStringArray_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> EmptyStringArray {
          get { return emptyStringArray_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StVIPlist);
        }

        /// <summary>
        /// List order matters here as everywhere else: entries with InfoInt32Array [1,2] and [2,1]
        /// are unequal, and so are two outer messages whose VIPlist holds the same entries in a
        /// different order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StVIPlist other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (InfoInt32 != other.InfoInt32) return false;
          if (InfoInt64 != other.InfoInt64) return false;
          if (InfoStr != other.InfoStr) return false;
          if(!infoInt32Array_.Equals(other.infoInt32Array_)) return false;
          if(!infoInt64Array_.Equals(other.infoInt64Array_)) return false;
          if(!infoStringArray_.Equals(other.infoStringArray_)) return false;
          if (ItemClientID != other.ItemClientID) return false;
          if (!object.Equals(Consume, other.Consume)) return false;
          if (EmptyInt32 != other.EmptyInt32) return false;
          if (EmptyInt64 != other.EmptyInt64) return false;
          if (EmptyStr != other.EmptyStr) return false;
          if(!emptyInt32Array_.Equals(other.emptyInt32Array_)) return false;
          if(!emptyInt64Array_.Equals(other.emptyInt64Array_)) return false;
          if(!emptyStringArray_.Equals(other.emptyStringArray_)) return false;
          return true;
        }

        /// <summary>
        /// Default fields add nothing, so an entry whose only change is ItemClientID = 0 hashes the
        /// same as a new one, consistent with Equals treating the two as equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (InfoInt32 != 0) hash ^= InfoInt32.GetHashCode();
          if (InfoInt64 != 0L) hash ^= InfoInt64.GetHashCode();
          if (InfoStr.Length != 0) hash ^= InfoStr.GetHashCode();
          hash ^= infoInt32Array_.GetHashCode();
          hash ^= infoInt64Array_.GetHashCode();
          hash ^= infoStringArray_.GetHashCode();
          if (ItemClientID != 0) hash ^= ItemClientID.GetHashCode();
          if (consume_ != null) hash ^= Consume.GetHashCode();
          if (EmptyInt32 != 0) hash ^= EmptyInt32.GetHashCode();
          if (EmptyInt64 != 0L) hash ^= EmptyInt64.GetHashCode();
          if (EmptyStr.Length != 0) hash ^= EmptyStr.GetHashCode();
          hash ^= emptyInt32Array_.GetHashCode();
          hash ^= emptyInt64Array_.GetHashCode();
          hash ^= emptyStringArray_.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes the fields of one list element; ExcelExportTest's list codec wraps each element's
        /// bytes in a tag 34 record with a length prefix.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (InfoInt32 != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(InfoInt32);
          }
          if (InfoInt64 != 0L) {
            output.WriteRawTag(16);
            output.WriteInt64(InfoInt64);
          }
          if (InfoStr.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(InfoStr);
          }
          infoInt32Array_.WriteTo(output, _repeated_infoInt32Array_codec);
          infoInt64Array_.WriteTo(output, _repeated_infoInt64Array_codec);
          infoStringArray_.WriteTo(output, _repeated_infoStringArray_codec);
          if (ItemClientID != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(ItemClientID);
          }
          if (consume_ != null) {
            output.WriteRawTag(66);
            output.WriteMessage(Consume);
          }
          if (EmptyInt32 != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(EmptyInt32);
          }
          if (EmptyInt64 != 0L) {
            output.WriteRawTag(80);
            output.WriteInt64(EmptyInt64);
          }
          if (EmptyStr.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(EmptyStr);
          }
          emptyInt32Array_.WriteTo(output, _repeated_emptyInt32Array_codec);
          emptyInt64Array_.WriteTo(output, _repeated_emptyInt64Array_codec);
          emptyStringArray_.WriteTo(output, _repeated_emptyStringArray_codec);
        }

        /// <summary>
        /// Example: with only InfoStr = "abc" and EmptyInt64 = 1 set, the size is (1 + 1 + 3) + (1
        /// + 1) = 7 bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (InfoInt32 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(InfoInt32);
          }
          if (InfoInt64 != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(InfoInt64);
          }
          if (InfoStr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(InfoStr);
          }
          size += infoInt32Array_.CalculateSize(_repeated_infoInt32Array_codec);
          size += infoInt64Array_.CalculateSize(_repeated_infoInt64Array_codec);
          size += infoStringArray_.CalculateSize(_repeated_infoStringArray_codec);
          if (ItemClientID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemClientID);
          }
          if (consume_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Consume);
          }
          if (EmptyInt32 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(EmptyInt32);
          }
          if (EmptyInt64 != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(EmptyInt64);
          }
          if (EmptyStr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EmptyStr);
          }
          size += emptyInt32Array_.CalculateSize(_repeated_emptyInt32Array_codec);
          size += emptyInt64Array_.CalculateSize(_repeated_emptyInt64Array_codec);
          size += emptyStringArray_.CalculateSize(_repeated_emptyStringArray_codec);
          return size;
        }

        /// <summary>
        /// ExcelExportTest.MergeFrom does not call this: it appends StVIPlist elements to its list
        /// rather than merging them pairwise. Here, nonzero scalars and nonempty strings overwrite,
        /// lists append and Consume merges.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StVIPlist other) {
          if (other == null) {
            return;
          }
          if (other.InfoInt32 != 0) {
            InfoInt32 = other.InfoInt32;
          }
          if (other.InfoInt64 != 0L) {
            InfoInt64 = other.InfoInt64;
          }
          if (other.InfoStr.Length != 0) {
            InfoStr = other.InfoStr;
          }
          infoInt32Array_.Add(other.infoInt32Array_);
          infoInt64Array_.Add(other.infoInt64Array_);
          infoStringArray_.Add(other.infoStringArray_);
          if (other.ItemClientID != 0) {
            ItemClientID = other.ItemClientID;
          }
          if (other.consume_ != null) {
            if (consume_ == null) {
              consume_ = new global::NConfig.Grammar();
            }
            Consume.MergeFrom(other.Consume);
          }
          if (other.EmptyInt32 != 0) {
            EmptyInt32 = other.EmptyInt32;
          }
          if (other.EmptyInt64 != 0L) {
            EmptyInt64 = other.EmptyInt64;
          }
          if (other.EmptyStr.Length != 0) {
            EmptyStr = other.EmptyStr;
          }
          emptyInt32Array_.Add(other.emptyInt32Array_);
          emptyInt64Array_.Add(other.emptyInt64Array_);
          emptyStringArray_.Add(other.emptyStringArray_);
        }

        /// <summary>
        /// Each call fills one new element that the list codec creates through StVIPlist.Parser;
        /// the loop ends when the element's length-limited region is used up.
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
                InfoInt32 = input.ReadInt32();
                break;
              }
              case 16: {
                InfoInt64 = input.ReadInt64();
                break;
              }
              case 26: {
                InfoStr = input.ReadString();
                break;
              }
              // Field 4 in packed (34) or unpacked (32) form.
              case 34:
              case 32: {
                infoInt32Array_.AddEntriesFrom(input, _repeated_infoInt32Array_codec);
                break;
              }
              case 42:
              case 40: {
                infoInt64Array_.AddEntriesFrom(input, _repeated_infoInt64Array_codec);
                break;
              }
              case 50: {
                infoStringArray_.AddEntriesFrom(input, _repeated_infoStringArray_codec);
                break;
              }
              case 56: {
                ItemClientID = input.ReadInt32();
                break;
              }
              // Creates Consume the first time tag 66 appears and merges any repeated occurrences
              // into it.
              case 66: {
                if (consume_ == null) {
                  consume_ = new global::NConfig.Grammar();
                }
                input.ReadMessage(consume_);
                break;
              }
              case 72: {
                EmptyInt32 = input.ReadInt32();
                break;
              }
              case 80: {
                EmptyInt64 = input.ReadInt64();
                break;
              }
              case 90: {
                EmptyStr = input.ReadString();
                break;
              }
              // Field 12 in packed (98) or single-value (96) form.
              case 98:
              case 96: {
                emptyInt32Array_.AddEntriesFrom(input, _repeated_emptyInt32Array_codec);
                break;
              }
              case 106:
              case 104: {
                emptyInt64Array_.AddEntriesFrom(input, _repeated_emptyInt64Array_codec);
                break;
              }
              case 114: {
                emptyStringArray_.AddEntriesFrom(input, _repeated_emptyStringArray_codec);
                break;
              }
            }
          }
        }

        /// <summary>
        /// _parser is the parser that ExcelExportTest's _repeated_vIPlist_codec uses to build each
        /// list element.
        /// </summary>
        private static readonly pb::MessageParser<StVIPlist> _parser = new pb::MessageParser<StVIPlist>(() => new StVIPlist());
        private static readonly pb::FieldCodec<int> _repeated_infoInt32Array_codec
            = pb::FieldCodec.ForInt32(34);
        private static readonly pb::FieldCodec<long> _repeated_infoInt64Array_codec
            = pb::FieldCodec.ForInt64(42);
        private static readonly pb::FieldCodec<string> _repeated_infoStringArray_codec
            = pb::FieldCodec.ForString(50);
        private static readonly pb::FieldCodec<int> _repeated_emptyInt32Array_codec
            = pb::FieldCodec.ForInt32(98);
        private static readonly pb::FieldCodec<long> _repeated_emptyInt64Array_codec
            = pb::FieldCodec.ForInt64(106);
        private static readonly pb::FieldCodec<string> _repeated_emptyStringArray_codec
            = pb::FieldCodec.ForString(114);
      }

    }
    #endregion

  }

}

#endregion Designer generated code
