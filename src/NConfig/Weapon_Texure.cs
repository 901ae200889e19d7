/*
 * Defines a protobuf message that holds two lookup tables as parallel lists: integer keys with
 * weapon skin entries, and integer keys with backpack entries, plus the two nested entry types.
 * Parsing goes through the static Parser, which creates an empty instance and calls
 * MergeFrom(CodedInputStream) to route each wire tag to the matching list or field. WriteTo and
 * CalculateSize walk the same fields in field-number order, so the computed size matches the bytes
 * written. Nothing here keeps a key list and its value list the same length, so readers that pair
 * them by index depend on the data being written in matching pairs.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  /// <summary>
  /// Instances are mutable: list contents and nested entries can be changed after parsing, and
  /// every holder of a shared instance sees those changes.
  /// </summary>
  public sealed class Weapon_Texure : pb::IMessage<Weapon_Texure> {
    /// <summary>
    /// Each parse calls this factory to get a fresh empty instance and merges the input into it, so
    /// parsed objects never share lists.
    /// </summary>
    private static readonly pb::MessageParser<Weapon_Texure> _parser = new pb::MessageParser<Weapon_Texure>(() => new Weapon_Texure());
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 ((1 &lt;&lt; 3) | 2); giving an int32 codec a
    /// length-delimited tag makes the list write all keys as one packed block.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_weaponTexureKey_codec = pb::FieldCodec.ForInt32(10);
    /// <summary>
    /// Tag 18 is (2 &lt;&lt; 3) | 2; unlike the keys, each weapon entry is written as its own
    /// length-prefixed record and read back with the nested Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.Weapon_Texure.Types.StWeaponTexure> _repeated_weaponTexureValue_codec = pb::FieldCodec.ForMessage(18, global::NConfig.Weapon_Texure.Types.StWeaponTexure.Parser);
    /// <summary>
    /// Same packed layout as field 1, here for field 3: (3 &lt;&lt; 3) | 2 = 26.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_backpackModelKey_codec = pb::FieldCodec.ForInt32(26);
    /// <summary>
    /// Field 4, tag (4 &lt;&lt; 3) | 2 = 34, with one record per backpack entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::NConfig.Weapon_Texure.Types.StBackpackModel> _repeated_backpackModelValue_codec = pb::FieldCodec.ForMessage(34, global::NConfig.Weapon_Texure.Types.StBackpackModel.Parser);
    /// <summary>
    /// These numbers must agree with the codec tags above and with the cases in MergeFrom; changing
    /// one without the others breaks round-tripping.
    /// </summary>
    public const int WeaponTexureKeyFieldNumber = 1;
    public const int WeaponTexureValueFieldNumber = 2;
    public const int BackpackModelKeyFieldNumber = 3;
    public const int BackpackModelValueFieldNumber = 4;
    /// <summary>
    /// The lists start empty and are exposed only through getters, so callers can change their
    /// contents but cannot replace them; only the copy constructor reassigns them.
    /// </summary>
    private readonly pbc::RepeatedField<int> weaponTexureKey_ = new pbc::RepeatedField<int>();
    private readonly pbc::RepeatedField<global::NConfig.Weapon_Texure.Types.StWeaponTexure> weaponTexureValue_ = new pbc::RepeatedField<global::NConfig.Weapon_Texure.Types.StWeaponTexure>();
    private readonly pbc::RepeatedField<int> backpackModelKey_ = new pbc::RepeatedField<int>();
    private readonly pbc::RepeatedField<global::NConfig.Weapon_Texure.Types.StBackpackModel> backpackModelValue_ = new pbc::RepeatedField<global::NConfig.Weapon_Texure.Types.StBackpackModel>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Weapon_Texure() {
    }

    /// <summary>
    /// The this() call runs the field initializers first, then each list is replaced by a clone of
    /// the source list. Message elements are cloned as well, so the copy and the source can be
    /// edited independently.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Weapon_Texure(Weapon_Texure other) : this() {
      weaponTexureKey_ = other.weaponTexureKey_.Clone();
      weaponTexureValue_ = other.weaponTexureValue_.Clone();
      backpackModelKey_ = other.backpackModelKey_.Clone();
      backpackModelValue_ = other.backpackModelValue_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Weapon_Texure> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the shared file descriptor; the
      // index must match where this message sits in that descriptor's list.
      get { return global::NConfig.ConfigReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Weapon_Texure Clone() {
      // Clone goes through the copy constructor, so it copies each element in the same way.
      return new Weapon_Texure(this);
    }

    /// <summary>
    /// The getters hand out the live lists; adding to WeaponTexureKey without adding to
    /// WeaponTexureValue leaves the pairs misaligned for any reader that pairs them by index.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> WeaponTexureKey {
      get { return weaponTexureKey_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.Weapon_Texure.Types.StWeaponTexure> WeaponTexureValue {
      get { return weaponTexureValue_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> BackpackModelKey {
      get { return backpackModelKey_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::NConfig.Weapon_Texure.Types.StBackpackModel> BackpackModelValue {
      get { return backpackModelValue_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument, or one that is not a Weapon_Texure, becomes null through as, and the
      // typed overload answers that with false.
      return Equals(other as Weapon_Texure);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Weapon_Texure other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each list is compared element by element in order, so the same pairs stored in a different
      // order make the messages unequal.
      if(!weaponTexureKey_.Equals(other.weaponTexureKey_)) return false;
      if(!weaponTexureValue_.Equals(other.weaponTexureValue_)) return false;
      if(!backpackModelKey_.Equals(other.backpackModelKey_)) return false;
      if(!backpackModelValue_.Equals(other.backpackModelValue_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in each list's hash; equal messages have equal lists, so they get
      // equal hashes, as Equals requires.
      int hash = 1;
      hash ^= weaponTexureKey_.GetHashCode();
      hash ^= weaponTexureValue_.GetHashCode();
      hash ^= backpackModelKey_.GetHashCode();
      hash ^= backpackModelValue_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON text; the binary wire format is written by WriteTo.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in number order, 1 to 4; an empty list writes no bytes, so an empty
      // message serializes to zero bytes.
      weaponTexureKey_.WriteTo(output, _repeated_weaponTexureKey_codec);
      weaponTexureValue_.WriteTo(output, _repeated_weaponTexureValue_codec);
      backpackModelKey_.WriteTo(output, _repeated_backpackModelKey_codec);
      backpackModelValue_.WriteTo(output, _repeated_backpackModelValue_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must return exactly the byte count WriteTo will emit; using the same codecs keeps the
      // packed and per-record choices identical in both methods.
      int size = 0;
      size += weaponTexureKey_.CalculateSize(_repeated_weaponTexureKey_codec);
      size += weaponTexureValue_.CalculateSize(_repeated_weaponTexureValue_codec);
      size += backpackModelKey_.CalculateSize(_repeated_backpackModelKey_codec);
      size += backpackModelValue_.CalculateSize(_repeated_backpackModelValue_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Weapon_Texure other) {
      // Merging null leaves the message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Lists are appended, not replaced: merging keys [2] into keys [1] gives [1, 2]. The value
      // lists grow the same way, so the pairs stay aligned only if both inputs were aligned.
      weaponTexureKey_.Add(other.weaponTexureKey_);
      weaponTexureValue_.Add(other.weaponTexureValue_);
      backpackModelKey_.Add(other.backpackModelKey_);
      backpackModelValue_.Add(other.backpackModelValue_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field may appear several
      // times, and each occurrence is appended.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Tags with no matching case, meaning field numbers this message does not define, are
          // skipped over so the rest of the input still parses.
          default:
            input.SkipLastField();
            break;
          // Tag 10 is the packed form and tag 8 ((1 << 3) | 0) is the one-value-per-record form.
          // AddEntriesFrom handles both, so three keys arrive either as one tag-10 block or as
          // three tag-8 records.
          case 10:
          case 8: {
            weaponTexureKey_.AddEntriesFrom(input, _repeated_weaponTexureKey_codec);
            break;
          }
          // Each tag-18 record holds one weapon entry, appended after those already read.
          case 18: {
            weaponTexureValue_.AddEntriesFrom(input, _repeated_weaponTexureValue_codec);
            break;
          }
          // The backpack keys accept the same two encodings as field 1: 26 for packed and 24 for
          // one value per record.
          case 26:
          case 24: {
            backpackModelKey_.AddEntriesFrom(input, _repeated_backpackModelKey_codec);
            break;
          }
          // Each tag-34 record holds one backpack entry, appended in input order.
          case 34: {
            backpackModelValue_.AddEntriesFrom(input, _repeated_backpackModelValue_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// One weapon entry: four slots, each a name string and an int asset id, on field numbers 1
      /// to 8, alternating string and int.
      /// </summary>
      public sealed class StWeaponTexure : pb::IMessage<StWeaponTexure> {
        /// <summary>
        /// As with the outer message, every parse starts from a fresh instance with all fields at
        /// their defaults.
        /// </summary>
        private static readonly pb::MessageParser<StWeaponTexure> _parser = new pb::MessageParser<StWeaponTexure>(() => new StWeaponTexure());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StWeaponTexure() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StWeaponTexure(StWeaponTexure other) : this() {
          // Strings are immutable, so copying the references gives a fully independent copy of all
          // eight fields.
          skinName1_ = other.skinName1_;
          skinAssetId1_ = other.skinAssetId1_;
          skinName2_ = other.skinName2_;
          skinAssetId2_ = other.skinAssetId2_;
          skinName3_ = other.skinName3_;
          skinAssetId3_ = other.skinAssetId3_;
          skinName4_ = other.skinName4_;
          skinAssetId4_ = other.skinAssetId4_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StWeaponTexure> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // The descriptor is taken from position 0 of the outer message's nested type list, which
          // must be this type's position there.
          get { return global::NConfig.Weapon_Texure.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StWeaponTexure Clone() {
          return new StWeaponTexure(this);
        }

        public const int SkinName1FieldNumber = 1;
        /// <summary>
        /// Starts as the empty string rather than null, and the setter rejects null with
        /// ArgumentNullException, so the Length checks below never see null.
        /// </summary>
        private string skinName1_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SkinName1 {
          get { return skinName1_; }
          set {
            skinName1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int SkinAssetId1FieldNumber = 2;
        /// <summary>
        /// Zero is the default and counts as unset: it is neither written nor merged over another
        /// value.
        /// </summary>
        private int skinAssetId1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SkinAssetId1 {
          get { return skinAssetId1_; }
          set {
            skinAssetId1_ = value;
          }
        }

        public const int SkinName2FieldNumber = 3;
        private string skinName2_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SkinName2 {
          get { return skinName2_; }
          set {
            skinName2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int SkinAssetId2FieldNumber = 4;
        private int skinAssetId2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SkinAssetId2 {
          get { return skinAssetId2_; }
          set {
            skinAssetId2_ = value;
          }
        }

        public const int SkinName3FieldNumber = 5;
        private string skinName3_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SkinName3 {
          get { return skinName3_; }
          set {
            skinName3_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int SkinAssetId3FieldNumber = 6;
        private int skinAssetId3_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SkinAssetId3 {
          get { return skinAssetId3_; }
          set {
            skinAssetId3_ = value;
          }
        }

        public const int SkinName4FieldNumber = 7;
        private string skinName4_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SkinName4 {
          get { return skinName4_; }
          set {
            skinName4_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int SkinAssetId4FieldNumber = 8;
        private int skinAssetId4_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SkinAssetId4 {
          get { return skinAssetId4_; }
          set {
            skinAssetId4_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StWeaponTexure);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StWeaponTexure other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Names are compared with ordinal string equality, so a difference in case counts as a
          // mismatch.
          if (SkinName1 != other.SkinName1) return false;
          if (SkinAssetId1 != other.SkinAssetId1) return false;
          if (SkinName2 != other.SkinName2) return false;
          if (SkinAssetId2 != other.SkinAssetId2) return false;
          if (SkinName3 != other.SkinName3) return false;
          if (SkinAssetId3 != other.SkinAssetId3) return false;
          if (SkinName4 != other.SkinName4) return false;
          if (SkinAssetId4 != other.SkinAssetId4) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Fields at their default are skipped, so an entry whose fields are all empty or zero
          // hashes to 1.
          if (SkinName1.Length != 0) hash ^= SkinName1.GetHashCode();
          if (SkinAssetId1 != 0) hash ^= SkinAssetId1.GetHashCode();
          if (SkinName2.Length != 0) hash ^= SkinName2.GetHashCode();
          if (SkinAssetId2 != 0) hash ^= SkinAssetId2.GetHashCode();
          if (SkinName3.Length != 0) hash ^= SkinName3.GetHashCode();
          if (SkinAssetId3 != 0) hash ^= SkinAssetId3.GetHashCode();
          if (SkinName4.Length != 0) hash ^= SkinName4.GetHashCode();
          if (SkinAssetId4 != 0) hash ^= SkinAssetId4.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Only fields that differ from their default are written. Each uses a one-byte tag,
          // (field << 3) | 2 for strings and (field << 3) | 0 for ints; field 2, for example,
          // gives 16.
          if (SkinName1.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(SkinName1);
          }
          // An entry with SkinName1 "" and SkinAssetId1 7 writes only tag 16 followed by the
          // varint 7, two bytes in all.
          if (SkinAssetId1 != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(SkinAssetId1);
          }
          if (SkinName2.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(SkinName2);
          }
          if (SkinAssetId2 != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(SkinAssetId2);
          }
          if (SkinName3.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(SkinName3);
          }
          if (SkinAssetId3 != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(SkinAssetId3);
          }
          if (SkinName4.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(SkinName4);
          }
          if (SkinAssetId4 != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(SkinAssetId4);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (SkinName1.Length != 0) {
            // The 1 is the tag byte, since every tag here is below 128 and fits in one varint
            // byte; ComputeStringSize already includes the length prefix.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SkinName1);
          }
          if (SkinAssetId1 != 0) {
            // ComputeInt32Size counts the varint: 5 takes 1 byte, giving 2 here, while a negative
            // id such as -1 is sign-extended to 10 bytes, giving 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkinAssetId1);
          }
          if (SkinName2.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SkinName2);
          }
          if (SkinAssetId2 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkinAssetId2);
          }
          if (SkinName3.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SkinName3);
          }
          if (SkinAssetId3 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkinAssetId3);
          }
          if (SkinName4.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SkinName4);
          }
          if (SkinAssetId4 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkinAssetId4);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StWeaponTexure other) {
          if (other == null) {
            return;
          }
          // Only the non-default fields of other overwrite this entry, so a merge cannot clear a
          // field: if this has SkinAssetId1 = 3 and other has 0, the 3 stays.
          if (other.SkinName1.Length != 0) {
            SkinName1 = other.SkinName1;
          }
          if (other.SkinAssetId1 != 0) {
            SkinAssetId1 = other.SkinAssetId1;
          }
          if (other.SkinName2.Length != 0) {
            SkinName2 = other.SkinName2;
          }
          if (other.SkinAssetId2 != 0) {
            SkinAssetId2 = other.SkinAssetId2;
          }
          if (other.SkinName3.Length != 0) {
            SkinName3 = other.SkinName3;
          }
          if (other.SkinAssetId3 != 0) {
            SkinAssetId3 = other.SkinAssetId3;
          }
          if (other.SkinName4.Length != 0) {
            SkinName4 = other.SkinName4;
          }
          if (other.SkinAssetId4 != 0) {
            SkinAssetId4 = other.SkinAssetId4;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reading assigns rather than appends, so if a tag repeats, the last value wins: two
          // tag-16 records carrying 4 and then 9 leave SkinAssetId1 = 9.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Tags other than 10, 16, 26, 32, 42, 48, 58 and 64 are skipped, so a record with
                // extra fields still yields the eight known ones.
                input.SkipLastField();
                break;
              case 10: {
                // The value goes through the property setter, so the non-null rule on names holds
                // for parsed data too.
                SkinName1 = input.ReadString();
                break;
              }
              case 16: {
                SkinAssetId1 = input.ReadInt32();
                break;
              }
              case 26: {
                SkinName2 = input.ReadString();
                break;
              }
              case 32: {
                SkinAssetId2 = input.ReadInt32();
                break;
              }
              case 42: {
                SkinName3 = input.ReadString();
                break;
              }
              case 48: {
                SkinAssetId3 = input.ReadInt32();
                break;
              }
              case 58: {
                SkinName4 = input.ReadString();
                break;
              }
              case 64: {
                SkinAssetId4 = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// One backpack entry: a name on field 1 and an int asset id on field 2, handled the same way
      /// as the weapon entries.
      /// </summary>
      public sealed class StBackpackModel : pb::IMessage<StBackpackModel> {
        private static readonly pb::MessageParser<StBackpackModel> _parser = new pb::MessageParser<StBackpackModel>(() => new StBackpackModel());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StBackpackModel() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StBackpackModel(StBackpackModel other) : this() {
          // Copies both fields; the string is immutable, so the copy is independent of the source.
          backpackName_ = other.backpackName_;
          backpackAssetId_ = other.backpackAssetId_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StBackpackModel> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Position 1 in the outer message's nested type list, after the weapon entry type.
          get { return global::NConfig.Weapon_Texure.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StBackpackModel Clone() {
          return new StBackpackModel(this);
        }

        public const int BackpackNameFieldNumber = 1;
        private string backpackName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string BackpackName {
          get { return backpackName_; }
          set {
            // Null is rejected here, which keeps BackpackName non-null for the Length checks in
            // hashing, writing and merging.
            backpackName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int BackpackAssetIdFieldNumber = 2;
        private int backpackAssetId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BackpackAssetId {
          get { return backpackAssetId_; }
          set {
            backpackAssetId_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StBackpackModel);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StBackpackModel other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares the name ordinally and the id as a plain int; no other state takes part.
          if (BackpackName != other.BackpackName) return false;
          if (BackpackAssetId != other.BackpackAssetId) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // A blank entry, with an empty name and id 0, hashes to 1.
          if (BackpackName.Length != 0) hash ^= BackpackName.GetHashCode();
          if (BackpackAssetId != 0) hash ^= BackpackAssetId.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Tags 10 and 16 are field 1 as a length-delimited string and field 2 as a varint;
          // defaults are left out, so a blank entry writes nothing.
          if (BackpackName.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(BackpackName);
          }
          if (BackpackAssetId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(BackpackAssetId);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          // A name of three ASCII characters costs 1 tag byte plus 4 from ComputeStringSize (1
          // length byte and 3 UTF-8 bytes), 5 in all.
          if (BackpackName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(BackpackName);
          }
          if (BackpackAssetId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(BackpackAssetId);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StBackpackModel other) {
          if (other == null) {
            return;
          }
          // An empty name or a zero id in other counts as unset and does not overwrite this
          // entry's values.
          if (other.BackpackName.Length != 0) {
            BackpackName = other.BackpackName;
          }
          if (other.BackpackAssetId != 0) {
            BackpackAssetId = other.BackpackAssetId;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Loops until ReadTag returns 0; repeated tags overwrite, so the last name and id in the
          // input win.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 10: {
                BackpackName = input.ReadString();
                break;
              }
              case 16: {
                BackpackAssetId = input.ReadInt32();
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
