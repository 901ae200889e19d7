#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  /// <summary>
  /// 武器图片位置信息
  /// </summary>
  public sealed class EquipPos : pb::IMessage<EquipPos> {
    /// <summary>
    /// Shared by all callers; its factory makes an empty EquipPos, which the parse methods then
    /// fill through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<EquipPos> _parser = new pb::MessageParser<EquipPos>(() => new EquipPos());
    /// <summary>
    /// Nothing in this class ties PosKey to PosValue, so keeping the two lists the same length and
    /// matched by index is left to callers.
    /// </summary>
    private readonly pbc::RepeatedField<int> posKey_ = new pbc::RepeatedField<int>();
    private readonly pbc::RepeatedField<global::NConfig.EquipPos.Types.StPos> posValue_ = new pbc::RepeatedField<global::NConfig.EquipPos.Types.StPos>();
    /// <summary>
    /// As with the position lists, ImageKeyKey and ImageKeyValue are stored, compared and
    /// serialized independently of each other.
    /// </summary>
    private readonly pbc::RepeatedField<string> imageKeyKey_ = new pbc::RepeatedField<string>();
    private readonly pbc::RepeatedField<global::NConfig.EquipPos.Types.StImageKey> imageKeyValue_ = new pbc::RepeatedField<global::NConfig.EquipPos.Types.StImageKey>();

    /// <summary>
    /// Field number for the "posKey" field.
    /// </summary>
    public const int PosKeyFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), so WriteTo emits all ints as one
    /// packed, length-prefixed block.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_posKey_codec
        = pb::FieldCodec.ForInt32(10);

    /// <summary>
    /// Field number for the "posValue" field.
    /// </summary>
    public const int PosValueFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 &lt;&lt; 3 | 2; each StPos is written as its own length-prefixed entry and
    /// read back with StPos.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.EquipPos.Types.StPos> _repeated_posValue_codec
        = pb::FieldCodec.ForMessage(18, global::NConfig.EquipPos.Types.StPos.Parser);

    /// <summary>
    /// Field number for the "imageKeyKey" field.
    /// </summary>
    public const int ImageKeyKeyFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3, length-delimited; strings cannot be packed, so each key carries its own
    /// tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_imageKeyKey_codec
        = pb::FieldCodec.ForString(26);

    /// <summary>
    /// Field number for the "imageKeyValue" field.
    /// </summary>
    public const int ImageKeyValueFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4, length-delimited, with one entry per StImageKey.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.EquipPos.Types.StImageKey> _repeated_imageKeyValue_codec
        = pb::FieldCodec.ForMessage(34, global::NConfig.EquipPos.Types.StImageKey.Parser);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipPos() {
    }

    /// <summary>
    /// Deep copy: RepeatedField.Clone copies each list, and for the message lists it also clones
    /// every StPos or StImageKey, so edits to the copy never reach the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipPos(EquipPos other) : this() {
      posKey_ = other.posKey_.Clone();
      posValue_ = other.posValue_.Clone();
      imageKeyKey_ = other.imageKeyKey_.Clone();
      imageKeyValue_ = other.imageKeyValue_.Clone();
    }

    /// <summary>
    /// Entry point for decoding, for example EquipPos.Parser.ParseFrom(bytes), which builds a new
    /// instance and merges the input into it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EquipPos> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Reads the descriptor at index 3 of the ConfigReflection file descriptor's MessageTypes;
      // the nested types below look themselves up through this one.
      get { return global::NConfig.ConfigReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipPos Clone() {
      return new EquipPos(this);
    }

    /// <summary>
    /// Only getters are exposed because the lists are readonly; callers add to or clear them in
    /// place instead of replacing them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> PosKey {
      get { return posKey_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.EquipPos.Types.StPos> PosValue {
      get { return posValue_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> ImageKeyKey {
      get { return imageKeyKey_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.EquipPos.Types.StImageKey> ImageKeyValue {
      get { return imageKeyValue_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null or a non-EquipPos becomes null through the as cast, so the typed overload returns
      // false.
      return Equals(other as EquipPos);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EquipPos other) {
      // Null is rejected before any field is read, and a reference to the same instance
      // short-circuits to true.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality checks elements in order, so the same entries in a different order
      // make two messages unequal.
      if(!posKey_.Equals(other.posKey_)) return false;
      if(!posValue_.Equals(other.posValue_)) return false;
      if(!imageKeyKey_.Equals(other.imageKeyKey_)) return false;
      if(!imageKeyValue_.Equals(other.imageKeyValue_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs each list's hash into a seed of 1; lists equal under Equals produce equal hashes,
      // keeping the pair consistent for use as dictionary keys.
      int hash = 1;
      hash ^= posKey_.GetHashCode();
      hash ^= posValue_.GetHashCode();
      hash ^= imageKeyKey_.GetHashCode();
      hash ^= imageKeyValue_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON text view for logs and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Empty lists write nothing, so a default EquipPos serializes to zero bytes.
      posKey_.WriteTo(output, _repeated_posKey_codec);
      posValue_.WriteTo(output, _repeated_posValue_codec);
      imageKeyKey_.WriteTo(output, _repeated_imageKeyKey_codec);
      imageKeyValue_.WriteTo(output, _repeated_imageKeyValue_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must cover the same fields with the same codecs as WriteTo, since the result is used to
      // size buffers and length prefixes; changing one without the other corrupts output.
      int size = 0;
      size += posKey_.CalculateSize(_repeated_posKey_codec);
      size += posValue_.CalculateSize(_repeated_posValue_codec);
      size += imageKeyKey_.CalculateSize(_repeated_imageKeyKey_codec);
      size += imageKeyValue_.CalculateSize(_repeated_imageKeyValue_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EquipPos other) {
      // A null argument is ignored and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Appends other's entries after the existing ones without replacing or removing duplicates,
      // so merging the same source twice doubles every list.
      posKey_.Add(other.posKey_);
      posValue_.Add(other.posValue_);
      imageKeyKey_.Add(other.imageKeyKey_);
      imageKeyValue_.Add(other.imageKeyValue_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; each case appends, so parsing into
      // a non-empty message adds to what it already holds.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and their data dropped, so such fields are lost if the
            // message is written back out.
            input.SkipLastField();
            break;
          // Tag 10 is the packed block and tag 8 is field 1 as a single varint; accepting both
          // lets readers take either encoding of the same list.
          case 10:
          case 8: {
            posKey_.AddEntriesFrom(input, _repeated_posKey_codec);
            break;
          }
          // Each tag-18 entry holds one length-prefixed StPos, which is parsed and appended.
          case 18: {
            posValue_.AddEntriesFrom(input, _repeated_posValue_codec);
            break;
          }
          case 26: {
            imageKeyKey_.AddEntriesFrom(input, _repeated_imageKeyKey_codec);
            break;
          }
          case 34: {
            imageKeyValue_.AddEntriesFrom(input, _repeated_imageKeyValue_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the EquipPos message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Holds one position entry: an int list, one image string, and three int-keyed maps, each
      /// beside its own pair of key and value lists. The maps and the lists are stored, compared
      /// and written separately, and nothing keeps them in step.
      /// </summary>
      public sealed class StPos : pb::IMessage<StPos> {
        private static readonly pb::MessageParser<StPos> _parser = new pb::MessageParser<StPos>(() => new StPos());
        private readonly pbc::RepeatedField<int> weaponPos_ = new pbc::RepeatedField<int>();
        /// <summary>
        /// Empty string is the default and the value kept when field 2 is absent; the setter
        /// rejects null, so it never becomes null.
        /// </summary>
        private string weaponImage_ = "";
        private readonly pbc::MapField<int, string> attachmentImage_ = new pbc::MapField<int, string>();
        private readonly pbc::RepeatedField<int> attachmentImageKey_ = new pbc::RepeatedField<int>();
        private readonly pbc::RepeatedField<string> attachmentImageValue_ = new pbc::RepeatedField<string>();
        private readonly pbc::MapField<int, int> x_ = new pbc::MapField<int, int>();
        private readonly pbc::RepeatedField<int> xKey_ = new pbc::RepeatedField<int>();
        private readonly pbc::RepeatedField<int> xValue_ = new pbc::RepeatedField<int>();
        private readonly pbc::MapField<int, int> y_ = new pbc::MapField<int, int>();
        private readonly pbc::RepeatedField<int> yKey_ = new pbc::RepeatedField<int>();
        private readonly pbc::RepeatedField<int> yValue_ = new pbc::RepeatedField<int>();

        /// <summary>
        /// Field number for the "weaponPos" field.
        /// </summary>
        public const int WeaponPosFieldNumber = 1;
        /// <summary>
        /// Tag 10 again here: field 1 packed as length-delimited varints.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_weaponPos_codec
            = pb::FieldCodec.ForInt32(10);

        /// <summary>
        /// Field number for the "weaponImage" field.
        /// </summary>
        public const int WeaponImageFieldNumber = 2;

        /// <summary>
        /// Field number for the "attachmentImage" field.
        /// </summary>
        public const int AttachmentImageFieldNumber = 3;
        /// <summary>
        /// Map entries go under tag 26 (field 3) as small nested messages whose key uses tag 8
        /// (field 1, varint) and value uses tag 18 (field 2, length-delimited).
        /// </summary>
        private static readonly pbc::MapField<int, string>.Codec _map_attachmentImage_codec
            = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForString(18), 26);

        /// <summary>
        /// Field number for the "attachmentImageKey" field.
        /// </summary>
        public const int AttachmentImageKeyFieldNumber = 4;
        /// <summary>
        /// Tag 34 is field 4 &lt;&lt; 3 | 2, so these ints are packed on write; MergeFrom also
        /// accepts unpacked tag 32.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_attachmentImageKey_codec
            = pb::FieldCodec.ForInt32(34);

        /// <summary>
        /// Field number for the "attachmentImageValue" field.
        /// </summary>
        public const int AttachmentImageValueFieldNumber = 5;
        /// <summary>
        /// Tag 42 is field 5, with one tag per string.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_attachmentImageValue_codec
            = pb::FieldCodec.ForString(42);

        /// <summary>
        /// 附件位置
        /// </summary>
        public const int XFieldNumber = 6;
        /// <summary>
        /// Entries go under tag 50 (field 6); both the key (tag 8) and the value (tag 16 = field 2
        /// &lt;&lt; 3 | 0) are varints.
        /// </summary>
        private static readonly pbc::MapField<int, int>.Codec _map_x_codec
            = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 50);

        /// <summary>
        /// Field number for the "xKey" field.
        /// </summary>
        public const int XKeyFieldNumber = 7;
        /// <summary>
        /// Tag 58 is field 7 packed; MergeFrom also reads the unpacked tag 56.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_xKey_codec
            = pb::FieldCodec.ForInt32(58);

        /// <summary>
        /// Field number for the "xValue" field.
        /// </summary>
        public const int XValueFieldNumber = 8;
        /// <summary>
        /// Tag 66 is field 8 packed; 64 is the unpacked form accepted on read.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_xValue_codec
            = pb::FieldCodec.ForInt32(66);

        /// <summary>
        /// Field number for the "y" field.
        /// </summary>
        public const int YFieldNumber = 9;
        /// <summary>
        /// Same entry layout as the X map, under tag 74 (field 9).
        /// </summary>
        private static readonly pbc::MapField<int, int>.Codec _map_y_codec
            = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 74);

        /// <summary>
        /// Field number for the "yKey" field.
        /// </summary>
        public const int YKeyFieldNumber = 10;
        /// <summary>
        /// Tag 82 is field 10 packed; 80 is read as the unpacked form.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_yKey_codec
            = pb::FieldCodec.ForInt32(82);

        /// <summary>
        /// Field number for the "yValue" field.
        /// </summary>
        public const int YValueFieldNumber = 11;
        /// <summary>
        /// Tag 90 is field 11 packed; 88 is read as the unpacked form.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_yValue_codec
            = pb::FieldCodec.ForInt32(90);

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StPos() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StPos(StPos other) : this() {
          // Each collection is copied with Clone; the image string is assigned directly because
          // .NET strings are immutable.
          weaponPos_ = other.weaponPos_.Clone();
          weaponImage_ = other.weaponImage_;
          attachmentImage_ = other.attachmentImage_.Clone();
          attachmentImageKey_ = other.attachmentImageKey_.Clone();
          attachmentImageValue_ = other.attachmentImageValue_.Clone();
          x_ = other.x_.Clone();
          xKey_ = other.xKey_.Clone();
          xValue_ = other.xValue_.Clone();
          y_ = other.y_.Clone();
          yKey_ = other.yKey_.Clone();
          yValue_ = other.yValue_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StPos> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Index 0 of EquipPos's nested types; StImageKey reads index 1.
          get { return global::NConfig.EquipPos.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StPos Clone() {
          return new StPos(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> WeaponPos {
          get { return weaponPos_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string WeaponImage {
          get { return weaponImage_; }
          set {
            // CheckNotNull throws ArgumentNullException for null, so WeaponImage always holds a
            // string; assign "" to clear it.
            weaponImage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<int, string> AttachmentImage {
          // Writing to this map does not change AttachmentImageKey or AttachmentImageValue, and
          // writing to those lists does not change this map.
          get { return attachmentImage_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> AttachmentImageKey {
          get { return attachmentImageKey_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> AttachmentImageValue {
          get { return attachmentImageValue_; }
        }

        /// <summary>
        /// 附件位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<int, int> X {
          get { return x_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> XKey {
          get { return xKey_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> XValue {
          get { return xValue_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<int, int> Y {
          get { return y_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> YKey {
          get { return yKey_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> YValue {
          get { return yValue_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StPos);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StPos other) {
          // Null gives false and the same reference gives true before any field comparison.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Lists are compared element by element in order, maps by their key-value content, and
          // the image with string != (ordinal).
          if(!weaponPos_.Equals(other.weaponPos_)) return false;
          if (WeaponImage != other.WeaponImage) return false;
          if (!AttachmentImage.Equals(other.AttachmentImage)) return false;
          if(!attachmentImageKey_.Equals(other.attachmentImageKey_)) return false;
          if(!attachmentImageValue_.Equals(other.attachmentImageValue_)) return false;
          if (!X.Equals(other.X)) return false;
          if(!xKey_.Equals(other.xKey_)) return false;
          if(!xValue_.Equals(other.xValue_)) return false;
          if (!Y.Equals(other.Y)) return false;
          if(!yKey_.Equals(other.yKey_)) return false;
          if(!yValue_.Equals(other.yValue_)) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          hash ^= weaponPos_.GetHashCode();
          // An empty WeaponImage adds nothing to the hash; two messages with empty images differ
          // only through their collections, which matches Equals.
          if (WeaponImage.Length != 0) hash ^= WeaponImage.GetHashCode();
          hash ^= AttachmentImage.GetHashCode();
          hash ^= attachmentImageKey_.GetHashCode();
          hash ^= attachmentImageValue_.GetHashCode();
          hash ^= X.GetHashCode();
          hash ^= xKey_.GetHashCode();
          hash ^= xValue_.GetHashCode();
          hash ^= Y.GetHashCode();
          hash ^= yKey_.GetHashCode();
          hash ^= yValue_.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in field-number order, the same order CalculateSize sums them.
          weaponPos_.WriteTo(output, _repeated_weaponPos_codec);
          // Proto3 does not write a scalar that holds its default, so an empty image emits no
          // bytes and a reader falls back to "".
          if (WeaponImage.Length != 0) {
            // 18 is field 2 << 3 | 2, written as one raw byte before the length-prefixed UTF-8
            // string.
            output.WriteRawTag(18);
            output.WriteString(WeaponImage);
          }
          attachmentImage_.WriteTo(output, _map_attachmentImage_codec);
          attachmentImageKey_.WriteTo(output, _repeated_attachmentImageKey_codec);
          attachmentImageValue_.WriteTo(output, _repeated_attachmentImageValue_codec);
          x_.WriteTo(output, _map_x_codec);
          xKey_.WriteTo(output, _repeated_xKey_codec);
          xValue_.WriteTo(output, _repeated_xValue_codec);
          y_.WriteTo(output, _map_y_codec);
          yKey_.WriteTo(output, _repeated_yKey_codec);
          yValue_.WriteTo(output, _repeated_yValue_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          size += weaponPos_.CalculateSize(_repeated_weaponPos_codec);
          if (WeaponImage.Length != 0) {
            // One tag byte plus ComputeStringSize, which includes the length prefix; for "ab" that
            // is 1 + 1 + 2 = 4 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(WeaponImage);
          }
          size += attachmentImage_.CalculateSize(_map_attachmentImage_codec);
          size += attachmentImageKey_.CalculateSize(_repeated_attachmentImageKey_codec);
          size += attachmentImageValue_.CalculateSize(_repeated_attachmentImageValue_codec);
          size += x_.CalculateSize(_map_x_codec);
          size += xKey_.CalculateSize(_repeated_xKey_codec);
          size += xValue_.CalculateSize(_repeated_xValue_codec);
          size += y_.CalculateSize(_map_y_codec);
          size += yKey_.CalculateSize(_repeated_yKey_codec);
          size += yValue_.CalculateSize(_repeated_yValue_codec);
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StPos other) {
          // A null argument leaves this message unchanged.
          if (other == null) {
            return;
          }
          // Lists append other's entries and maps take other's pairs, while WeaponImage is
          // replaced only when other's is non-empty, so merging a default StPos keeps the current
          // image.
          weaponPos_.Add(other.weaponPos_);
          if (other.WeaponImage.Length != 0) {
            WeaponImage = other.WeaponImage;
          }
          attachmentImage_.Add(other.attachmentImage_);
          attachmentImageKey_.Add(other.attachmentImageKey_);
          attachmentImageValue_.Add(other.attachmentImageValue_);
          x_.Add(other.x_);
          xKey_.Add(other.xKey_);
          xValue_.Add(other.xValue_);
          y_.Add(other.y_);
          yKey_.Add(other.yKey_);
          yValue_.Add(other.yValue_);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Loops until ReadTag returns 0; each int list accepts both its packed tag and its
          // single-varint tag.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Unknown tags are skipped, so their data is not kept.
                input.SkipLastField();
                break;
              case 10:
              case 8: {
                weaponPos_.AddEntriesFrom(input, _repeated_weaponPos_codec);
                break;
              }
              case 18: {
                // A second tag 18 in the stream overwrites the first, so the last image read wins.
                WeaponImage = input.ReadString();
                break;
              }
              case 26: {
                // Each tag-26 entry is one key-value pair; a key that appears again replaces its
                // earlier value.
                attachmentImage_.AddEntriesFrom(input, _map_attachmentImage_codec);
                break;
              }
              case 34:
              case 32: {
                attachmentImageKey_.AddEntriesFrom(input, _repeated_attachmentImageKey_codec);
                break;
              }
              case 42: {
                attachmentImageValue_.AddEntriesFrom(input, _repeated_attachmentImageValue_codec);
                break;
              }
              case 50: {
                // Reads one X map entry per tag 50 and stores it by key, so a later entry with the
                // same key replaces the value.
                x_.AddEntriesFrom(input, _map_x_codec);
                break;
              }
              case 58:
              case 56: {
                xKey_.AddEntriesFrom(input, _repeated_xKey_codec);
                break;
              }
              case 66:
              case 64: {
                xValue_.AddEntriesFrom(input, _repeated_xValue_codec);
                break;
              }
              case 74: {
                y_.AddEntriesFrom(input, _map_y_codec);
                break;
              }
              case 82:
              case 80: {
                yKey_.AddEntriesFrom(input, _repeated_yKey_codec);
                break;
              }
              case 90:
              case 88: {
                yValue_.AddEntriesFrom(input, _repeated_yValue_codec);
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Wraps a single image string as field 1; when that string is empty the message sizes and
      /// writes to zero bytes.
      /// </summary>
      public sealed class StImageKey : pb::IMessage<StImageKey> {
        private static readonly pb::MessageParser<StImageKey> _parser = new pb::MessageParser<StImageKey>(() => new StImageKey());
        /// <summary>
        /// Defaults to "" and stays non-null through the Image setter.
        /// </summary>
        private string image_ = "";

        /// <summary>
        /// Field number for the "image" field.
        /// </summary>
        public const int ImageFieldNumber = 1;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StImageKey() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StImageKey(StImageKey other) : this() {
          // Only the string is copied, and strings are immutable, so the copy is independent.
          image_ = other.image_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StImageKey> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Index 1 of EquipPos's nested types, just after StPos.
          get { return global::NConfig.EquipPos.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StImageKey Clone() {
          return new StImageKey(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Image {
          get { return image_; }
          set {
            // Null is rejected by CheckNotNull; "" is the cleared state.
            image_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StImageKey);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StImageKey other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Uses ordinal string comparison, so images that differ only in case are unequal.
          if (Image != other.Image) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // An empty Image leaves the seed of 1, so every message with an empty image hashes to 1.
          if (Image.Length != 0) hash ^= Image.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Nothing is written for an empty Image, so a reader sees the "" default.
          if (Image.Length != 0) {
            // 10 is field 1 << 3 | 2, written as one byte before the length-prefixed string.
            output.WriteRawTag(10);
            output.WriteString(Image);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (Image.Length != 0) {
            // One tag byte plus the length-prefixed string: "abc" counts 1 + 1 + 3 = 5 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Image);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StImageKey other) {
          // A null argument is ignored.
          if (other == null) {
            return;
          }
          // Only a non-empty Image overwrites, so merging a message whose image is empty keeps the
          // current value.
          if (other.Image.Length != 0) {
            Image = other.Image;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads until ReadTag returns 0; a repeated tag 10 overwrites Image, so the last value
          // wins, and any other tag is skipped.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 10: {
                Image = input.ReadString();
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
