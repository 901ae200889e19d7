/*
 * Defines two protobuf messages nested in GunSightAim.Types. StSightAim holds two repeated int32
 * lists (fields 1 and 2) and eighteen int32 scalars (fields 3 to 20), and carries its own wire
 * logic: WriteTo serializes it, CalculateSize predicts the exact byte count with the same skip
 * rules, and the two MergeFrom overloads fill it from a stream or from another instance. Both
 * follow proto3 rules, so a zero scalar is never written and never overrides a value during a
 * merge. StSightCoordinate stores fifty-four int32 fields with plain accessors, a copy constructor
 * behind Clone, and a descriptor found by index in GunSightAim's descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  #region Messages
  /// <summary>
  /// 枪支瞄准
  /// </summary>
  public sealed partial class GunSightAim : pb::IMessage<GunSightAim> {
    public static partial class Types {
      public sealed partial class StSightAim : pb::IMessage<StSightAim> {
        /// <summary>
        /// The factory lambda gives the parser a new, all-zero StSightAim to fill for each message
        /// it reads. Because the field is static readonly, one parser instance serves every caller.
        /// </summary>
        private static readonly pb::MessageParser<StSightAim> _parser = new pb::MessageParser<StSightAim>(() => new StSightAim());

        /// <summary>
        /// WriteTo emits fields in ascending field-number order. The two repeated lists go first
        /// through their codecs, then each scalar is written only when it is non-zero. Its output
        /// must match CalculateSize byte for byte: a caller that sizes a buffer with CalculateSize
        /// and then writes into it depends on the two agreeing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // The codec carries tag 10 (field 1, wire type 2), so a non-empty list goes out packed
          // as one tag, a length prefix, then the varints back to back. An empty list writes
          // nothing at all.
          aimTransformPos_.WriteTo(output, _repeated_aimTransformPos_codec);
          // Same scheme for field 2, whose packed tag is 18 (2 << 3 | 2).
          aimTransformRot_.WriteTo(output, _repeated_aimTransformRot_codec);
          // The != 0 test is the proto3 presence rule. An explicit 0 cannot be told apart from an
          // unset field, so 0 is simply omitted and a reader leaves the field at its default of 0.
          if (RightStandPointX != 0) {
            // Raw tag 24 is field 3 with wire type 0 (3 << 3 | 0), a varint. It fits in a single
            // byte because it is below 128.
            output.WriteRawTag(24);
            // WriteInt32 encodes a negative value as a sign-extended ten-byte varint. A coordinate
            // of -1 therefore costs ten bytes while 1 costs one.
            output.WriteInt32(RightStandPointX);
          }

          if (RightStandPointY != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(RightStandPointY);
          }

          if (RightStandPointZ != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(RightStandPointZ);
          }

          if (RightSquatPointX != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(RightSquatPointX);
          }

          if (RightSquatPointY != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(RightSquatPointY);
          }

          if (RightSquatPointZ != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(RightSquatPointZ);
          }

          if (RightLyingPointX != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(RightLyingPointX);
          }

          if (RightLyingPointY != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(RightLyingPointY);
          }

          if (RightLyingPointZ != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(RightLyingPointZ);
          }

          // LeftStandPointX opens the left-side group at field 12 (12 << 3 = 96). The left group
          // repeats the right group's stand, squat and lying X, Y, Z triples at fields 12 to 20.
          if (LeftStandPointX != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(LeftStandPointX);
          }

          if (LeftStandPointY != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(LeftStandPointY);
          }

          if (LeftStandPointZ != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(LeftStandPointZ);
          }

          if (LeftSquatPointX != 0) {
            // Tag 120 (field 15) is the largest tag that still fits in one varint byte.
            output.WriteRawTag(120);
            output.WriteInt32(LeftSquatPointX);
          }

          if (LeftSquatPointY != 0) {
            // Field 16 gives tag 128, which needs two varint bytes. The first byte holds the low
            // seven bits (0) with the continuation bit set, giving 128; the second holds the
            // remaining 1. Fields 16 to 20 are all written this way, for example field 17 as 136,
            // 1.
            output.WriteRawTag(128, 1);
            output.WriteInt32(LeftSquatPointY);
          }

          if (LeftSquatPointZ != 0) {
            output.WriteRawTag(136, 1);
            output.WriteInt32(LeftSquatPointZ);
          }

          if (LeftLyingPointX != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(LeftLyingPointX);
          }

          if (LeftLyingPointY != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(LeftLyingPointY);
          }

          if (LeftLyingPointZ != 0) {
            // Field 20 is the highest field number in this message. Its tag 160 goes out as bytes
            // 160 and 1.
            output.WriteRawTag(160, 1);
            output.WriteInt32(LeftLyingPointZ);
          }
        }

        /// <summary>
        /// CalculateSize mirrors WriteTo condition by condition. It adds the list sizes from the
        /// same codecs, then for each non-zero scalar adds the tag length plus the varint length.
        /// For example, RightStandPointX = 5 adds 1 + 1 = 2, and LeftLyingPointZ = 300 adds 2 + 2 =
        /// 4. A new instance with empty lists returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          // For a non-empty packed list this counts the tag, the length prefix and every varint. A
          // list {1, 2} gives tag 1 + length 1 + values 2 = 4 bytes; an empty list adds 0.
          size += aimTransformPos_.CalculateSize(_repeated_aimTransformPos_codec);
          size += aimTransformRot_.CalculateSize(_repeated_aimTransformRot_codec);
          if (RightStandPointX != 0) {
            // The 1 is the one-byte tag 24. ComputeInt32Size returns the varint length: 1 for 0 to
            // 127, 2 for 128 to 16383, and 10 for any negative value.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightStandPointX);
          }

          if (RightStandPointY != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightStandPointY);
          }

          if (RightStandPointZ != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightStandPointZ);
          }

          if (RightSquatPointX != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightSquatPointX);
          }

          if (RightSquatPointY != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightSquatPointY);
          }

          if (RightSquatPointZ != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightSquatPointZ);
          }

          if (RightLyingPointX != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightLyingPointX);
          }

          if (RightLyingPointY != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightLyingPointY);
          }

          if (RightLyingPointZ != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RightLyingPointZ);
          }

          if (LeftStandPointX != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeftStandPointX);
          }

          if (LeftStandPointY != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeftStandPointY);
          }

          if (LeftStandPointZ != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeftStandPointZ);
          }

          if (LeftSquatPointX != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(LeftSquatPointX);
          }

          if (LeftSquatPointY != 0) {
            // From field 16 on, the tag takes two bytes (128, 1 in WriteTo), hence 2 instead of 1.
            // Moving a field across the 15/16 boundary means updating both this constant and the
            // raw tag bytes in WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(LeftSquatPointY);
          }

          if (LeftSquatPointZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(LeftSquatPointZ);
          }

          if (LeftLyingPointX != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(LeftLyingPointX);
          }

          if (LeftLyingPointY != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(LeftLyingPointY);
          }

          if (LeftLyingPointZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(LeftLyingPointZ);
          }

          // The size is computed afresh on each call, so it always reflects the current field
          // values. Any change after sizing and before writing invalidates an earlier result.
          return size;
        }

        /// <summary>
        /// Folds another message into this one under proto3 merge rules. Repeated lists are
        /// appended rather than replaced, and a scalar is copied only when the other side holds a
        /// non-zero value, so a zero in other can never clear a value here. Example: this has
        /// RightStandPointX = 7; if other has 0 it stays 7, and if other has -3 it becomes -3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StSightAim other) {
          // A null other is treated like an empty message and changes nothing.
          if (other == null) {
            return;
          }

          // Add appends other's entries after the existing ones. Merging the same source twice
          // duplicates its list contents, for example {1, 2} becomes {1, 2, 1, 2}.
          aimTransformPos_.Add(other.aimTransformPos_);
          aimTransformRot_.Add(other.aimTransformRot_);
          if (other.RightStandPointX != 0) {
            RightStandPointX = other.RightStandPointX;
          }

          if (other.RightStandPointY != 0) {
            RightStandPointY = other.RightStandPointY;
          }

          if (other.RightStandPointZ != 0) {
            RightStandPointZ = other.RightStandPointZ;
          }

          if (other.RightSquatPointX != 0) {
            RightSquatPointX = other.RightSquatPointX;
          }

          if (other.RightSquatPointY != 0) {
            RightSquatPointY = other.RightSquatPointY;
          }

          if (other.RightSquatPointZ != 0) {
            RightSquatPointZ = other.RightSquatPointZ;
          }

          if (other.RightLyingPointX != 0) {
            RightLyingPointX = other.RightLyingPointX;
          }

          if (other.RightLyingPointY != 0) {
            RightLyingPointY = other.RightLyingPointY;
          }

          if (other.RightLyingPointZ != 0) {
            RightLyingPointZ = other.RightLyingPointZ;
          }

          // The left-side scalars follow exactly the same non-zero rule as the right-side ones
          // above.
          if (other.LeftStandPointX != 0) {
            LeftStandPointX = other.LeftStandPointX;
          }

          if (other.LeftStandPointY != 0) {
            LeftStandPointY = other.LeftStandPointY;
          }

          if (other.LeftStandPointZ != 0) {
            LeftStandPointZ = other.LeftStandPointZ;
          }

          if (other.LeftSquatPointX != 0) {
            LeftSquatPointX = other.LeftSquatPointX;
          }

          if (other.LeftSquatPointY != 0) {
            LeftSquatPointY = other.LeftSquatPointY;
          }

          if (other.LeftSquatPointZ != 0) {
            LeftSquatPointZ = other.LeftSquatPointZ;
          }

          if (other.LeftLyingPointX != 0) {
            LeftLyingPointX = other.LeftLyingPointX;
          }

          if (other.LeftLyingPointY != 0) {
            LeftLyingPointY = other.LeftLyingPointY;
          }

          if (other.LeftLyingPointZ != 0) {
            LeftLyingPointZ = other.LeftLyingPointZ;
          }
        }

        /// <summary>
        /// Reads tags until the stream is exhausted and dispatches each to the field it names.
        /// Values already set on this instance stay unless the input carries that field, and a
        /// scalar that appears more than once ends up with the last value read. Tags not listed
        /// here are skipped rather than rejected, so input containing extra fields still parses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which is the only exit from the loop.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // SkipLastField consumes the value belonging to the tag just read, according to
                // its wire type. This keeps the stream aligned on the next tag; the skipped data
                // is not stored anywhere in this message.
                input.SkipLastField();
                break;
              // Tag 8 is field 1 sent as individual varints and tag 10 is its packed form.
              // AddEntriesFrom accepts either, so lists from both encodings load into the same
              // field.
              case 8:
              case 10: {
                aimTransformPos_.AddEntriesFrom(input, _repeated_aimTransformPos_codec);
                break;
              }
              // Likewise for field 2: 16 is the unpacked form and 18 the packed form.
              case 16:
              case 18: {
                aimTransformRot_.AddEntriesFrom(input, _repeated_aimTransformRot_codec);
                break;
              }
              // Scalar cases match only wire type 0. A field 3 sent with another wire type yields
              // a different tag value, falls to default and is skipped.
              case 24: {
                // ReadInt32 reads a varint and keeps its low 32 bits, so a ten-byte negative
                // encoding comes back as the original negative int.
                RightStandPointX = input.ReadInt32();
                break;
              }
              case 32: {
                RightStandPointY = input.ReadInt32();
                break;
              }
              case 40: {
                RightStandPointZ = input.ReadInt32();
                break;
              }
              case 48: {
                RightSquatPointX = input.ReadInt32();
                break;
              }
              case 56: {
                RightSquatPointY = input.ReadInt32();
                break;
              }
              case 64: {
                RightSquatPointZ = input.ReadInt32();
                break;
              }
              case 72: {
                RightLyingPointX = input.ReadInt32();
                break;
              }
              case 80: {
                RightLyingPointY = input.ReadInt32();
                break;
              }
              case 88: {
                RightLyingPointZ = input.ReadInt32();
                break;
              }
              case 96: {
                LeftStandPointX = input.ReadInt32();
                break;
              }
              case 104: {
                LeftStandPointY = input.ReadInt32();
                break;
              }
              case 112: {
                LeftStandPointZ = input.ReadInt32();
                break;
              }
              case 120: {
                LeftSquatPointX = input.ReadInt32();
                break;
              }
              // ReadTag returns the decoded tag number, so field 16 matches 128 here even though
              // it arrived as the two bytes 128, 1.
              case 128: {
                LeftSquatPointY = input.ReadInt32();
                break;
              }
              case 136: {
                LeftSquatPointZ = input.ReadInt32();
                break;
              }
              case 144: {
                LeftLyingPointX = input.ReadInt32();
                break;
              }
              case 152: {
                LeftLyingPointY = input.ReadInt32();
                break;
              }
              case 160: {
                LeftLyingPointZ = input.ReadInt32();
                break;
              }
            }
          }
        }

        #region repeated field codecs
        /// <summary>
        /// Tag 10 is field 1 with wire type 2, which makes this a packed codec. WriteTo,
        /// CalculateSize and the tag-10 case of MergeFrom all use it, so the encoding changes in
        /// all three places together.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_aimTransformPos_codec = pb::FieldCodec.ForInt32(10);
        /// <summary>
        /// Tag 18 is field 2 with wire type 2, giving aimTransformRot_ the same packed treatment.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_aimTransformRot_codec = pb::FieldCodec.ForInt32(18);
        #endregion
      }

      /// <summary>
      /// 坐标
      /// </summary>
      public sealed partial class StSightCoordinate : pb::IMessage<StSightCoordinate> {
        /// <summary>Field number for the "MachineCameraPointX" field.</summary>
        public const int MachineCameraPointXFieldNumber = 1;
        /// <summary>
        /// Fields come in nine groups of six, each position X, Y, Z followed by angle X, Y, Z.
        /// These are the MachineCamera group (1–6), RedSight (7–12), Sight4X, Sight6X and Sight8X
        /// (13–30), RedCamera (31–36), and Camera4X, Camera6X and Camera8X (37–54). Every backing
        /// field is a plain int that starts at 0.
        /// </summary>
        private int machineCameraPointX_;

        /// <summary>
        /// 机枪相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MachineCameraPointX {
          get { return machineCameraPointX_; }
          // The setter stores the value exactly as given, negative included. There is no range
          // check, clamping or change notification, and the same holds for every setter in this
          // message.
          set {
            machineCameraPointX_ = value;
          }
        }

        /// <summary>Field number for the "MachineCameraPointY" field.</summary>
        public const int MachineCameraPointYFieldNumber = 2;
        private int machineCameraPointY_;

        /// <summary>
        /// 机枪相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MachineCameraPointY {
          get { return machineCameraPointY_; }
          set {
            machineCameraPointY_ = value;
          }
        }

        /// <summary>Field number for the "MachineCameraPointZ" field.</summary>
        public const int MachineCameraPointZFieldNumber = 3;
        private int machineCameraPointZ_;

        /// <summary>
        /// 机枪相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MachineCameraPointZ {
          get { return machineCameraPointZ_; }
          set {
            machineCameraPointZ_ = value;
          }
        }

        /// <summary>Field number for the "MachineCameraAngleX" field.</summary>
        public const int MachineCameraAngleXFieldNumber = 4;
        /// <summary>
        /// Angles use the same int type as positions, and these accessors do no unit conversion in
        /// either direction.
        /// </summary>
        private int machineCameraAngleX_;

        /// <summary>
        /// 机枪相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MachineCameraAngleX {
          get { return machineCameraAngleX_; }
          set {
            machineCameraAngleX_ = value;
          }
        }

        /// <summary>Field number for the "MachineCameraAngleY" field.</summary>
        public const int MachineCameraAngleYFieldNumber = 5;
        private int machineCameraAngleY_;

        /// <summary>
        /// 机枪相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MachineCameraAngleY {
          get { return machineCameraAngleY_; }
          set {
            machineCameraAngleY_ = value;
          }
        }

        /// <summary>Field number for the "MachineCameraAngleZ" field.</summary>
        public const int MachineCameraAngleZFieldNumber = 6;
        private int machineCameraAngleZ_;

        /// <summary>
        /// 机枪相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MachineCameraAngleZ {
          get { return machineCameraAngleZ_; }
          set {
            machineCameraAngleZ_ = value;
          }
        }

        /// <summary>Field number for the "RedSightPointX" field.</summary>
        public const int RedSightPointXFieldNumber = 7;
        private int redSightPointX_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedSightPointX {
          get { return redSightPointX_; }
          set {
            redSightPointX_ = value;
          }
        }

        /// <summary>Field number for the "RedSightPointY" field.</summary>
        public const int RedSightPointYFieldNumber = 8;
        private int redSightPointY_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedSightPointY {
          get { return redSightPointY_; }
          set {
            redSightPointY_ = value;
          }
        }

        /// <summary>Field number for the "RedSightPointZ" field.</summary>
        public const int RedSightPointZFieldNumber = 9;
        private int redSightPointZ_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedSightPointZ {
          get { return redSightPointZ_; }
          set {
            redSightPointZ_ = value;
          }
        }

        /// <summary>Field number for the "RedSightAngleX" field.</summary>
        public const int RedSightAngleXFieldNumber = 10;
        private int redSightAngleX_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedSightAngleX {
          get { return redSightAngleX_; }
          set {
            redSightAngleX_ = value;
          }
        }

        /// <summary>Field number for the "RedSightAngleY" field.</summary>
        public const int RedSightAngleYFieldNumber = 11;
        private int redSightAngleY_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedSightAngleY {
          get { return redSightAngleY_; }
          set {
            redSightAngleY_ = value;
          }
        }

        /// <summary>Field number for the "RedSightAngleZ" field.</summary>
        public const int RedSightAngleZFieldNumber = 12;
        private int redSightAngleZ_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedSightAngleZ {
          get { return redSightAngleZ_; }
          set {
            redSightAngleZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight4XPointX" field.</summary>
        public const int Sight4XPointXFieldNumber = 13;
        private int sight4XPointX_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4XPointX {
          get { return sight4XPointX_; }
          set {
            sight4XPointX_ = value;
          }
        }

        /// <summary>Field number for the "Sight4XPointY" field.</summary>
        public const int Sight4XPointYFieldNumber = 14;
        private int sight4XPointY_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4XPointY {
          get { return sight4XPointY_; }
          set {
            sight4XPointY_ = value;
          }
        }

        /// <summary>Field number for the "Sight4XPointZ" field.</summary>
        public const int Sight4XPointZFieldNumber = 15;
        private int sight4XPointZ_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4XPointZ {
          get { return sight4XPointZ_; }
          set {
            sight4XPointZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight4XAngleX" field.</summary>
        public const int Sight4XAngleXFieldNumber = 16;
        /// <summary>
        /// Field numbers from 16 upward, starting with this one, take a two-byte tag on the
        /// protobuf wire instead of the single byte used by fields 1 to 15.
        /// </summary>
        private int sight4XAngleX_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4XAngleX {
          get { return sight4XAngleX_; }
          set {
            sight4XAngleX_ = value;
          }
        }

        /// <summary>Field number for the "Sight4XAngleY" field.</summary>
        public const int Sight4XAngleYFieldNumber = 17;
        private int sight4XAngleY_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4XAngleY {
          get { return sight4XAngleY_; }
          set {
            sight4XAngleY_ = value;
          }
        }

        /// <summary>Field number for the "Sight4XAngleZ" field.</summary>
        public const int Sight4XAngleZFieldNumber = 18;
        private int sight4XAngleZ_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4XAngleZ {
          get { return sight4XAngleZ_; }
          set {
            sight4XAngleZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight6XPointX" field.</summary>
        public const int Sight6XPointXFieldNumber = 19;
        private int sight6XPointX_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6XPointX {
          get { return sight6XPointX_; }
          set {
            sight6XPointX_ = value;
          }
        }

        /// <summary>Field number for the "Sight6XPointY" field.</summary>
        public const int Sight6XPointYFieldNumber = 20;
        private int sight6XPointY_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6XPointY {
          get { return sight6XPointY_; }
          set {
            sight6XPointY_ = value;
          }
        }

        /// <summary>Field number for the "Sight6XPointZ" field.</summary>
        public const int Sight6XPointZFieldNumber = 21;
        private int sight6XPointZ_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6XPointZ {
          get { return sight6XPointZ_; }
          set {
            sight6XPointZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight6XAngleX" field.</summary>
        public const int Sight6XAngleXFieldNumber = 22;
        private int sight6XAngleX_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6XAngleX {
          get { return sight6XAngleX_; }
          set {
            sight6XAngleX_ = value;
          }
        }

        /// <summary>Field number for the "Sight6XAngleY" field.</summary>
        public const int Sight6XAngleYFieldNumber = 23;
        private int sight6XAngleY_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6XAngleY {
          get { return sight6XAngleY_; }
          set {
            sight6XAngleY_ = value;
          }
        }

        /// <summary>Field number for the "Sight6XAngleZ" field.</summary>
        public const int Sight6XAngleZFieldNumber = 24;
        private int sight6XAngleZ_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6XAngleZ {
          get { return sight6XAngleZ_; }
          set {
            sight6XAngleZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight8XPointX" field.</summary>
        public const int Sight8XPointXFieldNumber = 25;
        private int sight8XPointX_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8XPointX {
          get { return sight8XPointX_; }
          set {
            sight8XPointX_ = value;
          }
        }

        /// <summary>Field number for the "Sight8XPointY" field.</summary>
        public const int Sight8XPointYFieldNumber = 26;
        private int sight8XPointY_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8XPointY {
          get { return sight8XPointY_; }
          set {
            sight8XPointY_ = value;
          }
        }

        /// <summary>Field number for the "Sight8XPointZ" field.</summary>
        public const int Sight8XPointZFieldNumber = 27;
        private int sight8XPointZ_;

        /// <summary>
        /// 镜头位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8XPointZ {
          get { return sight8XPointZ_; }
          set {
            sight8XPointZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight8XAngleX" field.</summary>
        public const int Sight8XAngleXFieldNumber = 28;
        private int sight8XAngleX_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8XAngleX {
          get { return sight8XAngleX_; }
          set {
            sight8XAngleX_ = value;
          }
        }

        /// <summary>Field number for the "Sight8XAngleY" field.</summary>
        public const int Sight8XAngleYFieldNumber = 29;
        private int sight8XAngleY_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8XAngleY {
          get { return sight8XAngleY_; }
          set {
            sight8XAngleY_ = value;
          }
        }

        /// <summary>Field number for the "Sight8XAngleZ" field.</summary>
        public const int Sight8XAngleZFieldNumber = 30;
        private int sight8XAngleZ_;

        /// <summary>
        /// 镜头旋转
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8XAngleZ {
          get { return sight8XAngleZ_; }
          set {
            sight8XAngleZ_ = value;
          }
        }

        /// <summary>Field number for the "RedCameraPointX" field.</summary>
        public const int RedCameraPointXFieldNumber = 31;
        private int redCameraPointX_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedCameraPointX {
          get { return redCameraPointX_; }
          set {
            redCameraPointX_ = value;
          }
        }

        /// <summary>Field number for the "RedCameraPointY" field.</summary>
        public const int RedCameraPointYFieldNumber = 32;
        private int redCameraPointY_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedCameraPointY {
          get { return redCameraPointY_; }
          set {
            redCameraPointY_ = value;
          }
        }

        /// <summary>Field number for the "RedCameraPointZ" field.</summary>
        public const int RedCameraPointZFieldNumber = 33;
        private int redCameraPointZ_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedCameraPointZ {
          get { return redCameraPointZ_; }
          set {
            redCameraPointZ_ = value;
          }
        }

        /// <summary>Field number for the "RedCameraAngleX" field.</summary>
        public const int RedCameraAngleXFieldNumber = 34;
        private int redCameraAngleX_;

        /// <summary>
        /// 镜头相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedCameraAngleX {
          get { return redCameraAngleX_; }
          set {
            redCameraAngleX_ = value;
          }
        }

        /// <summary>Field number for the "RedCameraAngleY" field.</summary>
        public const int RedCameraAngleYFieldNumber = 35;
        private int redCameraAngleY_;

        /// <summary>
        /// 镜头相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedCameraAngleY {
          get { return redCameraAngleY_; }
          set {
            redCameraAngleY_ = value;
          }
        }

        /// <summary>Field number for the "RedCameraAngleZ" field.</summary>
        public const int RedCameraAngleZFieldNumber = 36;
        private int redCameraAngleZ_;

        /// <summary>
        /// 镜头相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedCameraAngleZ {
          get { return redCameraAngleZ_; }
          set {
            redCameraAngleZ_ = value;
          }
        }

        /// <summary>Field number for the "Camera4XPointX" field.</summary>
        public const int Camera4XPointXFieldNumber = 37;
        private int camera4XPointX_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera4XPointX {
          get { return camera4XPointX_; }
          set {
            camera4XPointX_ = value;
          }
        }

        /// <summary>Field number for the "Camera4XPointY" field.</summary>
        public const int Camera4XPointYFieldNumber = 38;
        private int camera4XPointY_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera4XPointY {
          get { return camera4XPointY_; }
          set {
            camera4XPointY_ = value;
          }
        }

        /// <summary>Field number for the "Camera4XPointZ" field.</summary>
        public const int Camera4XPointZFieldNumber = 39;
        private int camera4XPointZ_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera4XPointZ {
          get { return camera4XPointZ_; }
          set {
            camera4XPointZ_ = value;
          }
        }

        /// <summary>Field number for the "Camera4XAngleX" field.</summary>
        public const int Camera4XAngleXFieldNumber = 40;
        private int camera4XAngleX_;

        /// <summary>
        /// 镜头相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera4XAngleX {
          get { return camera4XAngleX_; }
          set {
            camera4XAngleX_ = value;
          }
        }

        /// <summary>Field number for the "Camera4XAngleY" field.</summary>
        public const int Camera4XAngleYFieldNumber = 41;
        private int camera4XAngleY_;

        /// <summary>
        /// 镜头相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera4XAngleY {
          get { return camera4XAngleY_; }
          set {
            camera4XAngleY_ = value;
          }
        }

        /// <summary>Field number for the "Camera4XAngleZ" field.</summary>
        public const int Camera4XAngleZFieldNumber = 42;
        private int camera4XAngleZ_;

        /// <summary>
        /// 镜头相机角度
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera4XAngleZ {
          get { return camera4XAngleZ_; }
          set {
            camera4XAngleZ_ = value;
          }
        }

        /// <summary>Field number for the "Camera6XPointX" field.</summary>
        public const int Camera6XPointXFieldNumber = 43;
        private int camera6XPointX_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera6XPointX {
          get { return camera6XPointX_; }
          set {
            camera6XPointX_ = value;
          }
        }

        /// <summary>Field number for the "Camera6XPointY" field.</summary>
        public const int Camera6XPointYFieldNumber = 44;
        private int camera6XPointY_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera6XPointY {
          get { return camera6XPointY_; }
          set {
            camera6XPointY_ = value;
          }
        }

        /// <summary>Field number for the "Camera6XPointZ" field.</summary>
        public const int Camera6XPointZFieldNumber = 45;
        private int camera6XPointZ_;

        /// <summary>
        /// 镜头相机位置
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera6XPointZ {
          get { return camera6XPointZ_; }
          set {
            camera6XPointZ_ = value;
          }
        }

        /// <summary>Field number for the "Camera6XAngleX" field.</summary>
        public const int Camera6XAngleXFieldNumber = 46;
        /// <summary>
        /// Fields 46 to 54 are held the same way as the rest. The copy constructor carries them
        /// over along with the others.
        /// </summary>
        private int camera6XAngleX_;

        /// <summary>Field number for the "Camera6XAngleY" field.</summary>
        public const int Camera6XAngleYFieldNumber = 47;
        private int camera6XAngleY_;

        /// <summary>Field number for the "Camera6XAngleZ" field.</summary>
        public const int Camera6XAngleZFieldNumber = 48;
        private int camera6XAngleZ_;

        /// <summary>Field number for the "Camera8XPointX" field.</summary>
        public const int Camera8XPointXFieldNumber = 49;
        private int camera8XPointX_;

        /// <summary>Field number for the "Camera8XPointY" field.</summary>
        public const int Camera8XPointYFieldNumber = 50;
        private int camera8XPointY_;

        /// <summary>Field number for the "Camera8XPointZ" field.</summary>
        public const int Camera8XPointZFieldNumber = 51;
        private int camera8XPointZ_;

        /// <summary>Field number for the "Camera8XAngleX" field.</summary>
        public const int Camera8XAngleXFieldNumber = 52;
        private int camera8XAngleX_;

        /// <summary>Field number for the "Camera8XAngleY" field.</summary>
        public const int Camera8XAngleYFieldNumber = 53;
        private int camera8XAngleY_;

        /// <summary>Field number for the "Camera8XAngleZ" field.</summary>
        public const int Camera8XAngleZFieldNumber = 54;
        private int camera8XAngleZ_;

        /// <summary>
        /// Leaves every field at 0, which proto3 treats as the absent value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightCoordinate() {
        }

        /// <summary>
        /// Copies all fifty-four int fields by value, so the new instance shares no state with
        /// other. The chained this() runs the empty default constructor first. other must not be
        /// null, since reading fields through a null reference throws NullReferenceException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightCoordinate(StSightCoordinate other) : this() {
          machineCameraPointX_ = other.machineCameraPointX_;
          machineCameraPointY_ = other.machineCameraPointY_;
          machineCameraPointZ_ = other.machineCameraPointZ_;
          machineCameraAngleX_ = other.machineCameraAngleX_;
          machineCameraAngleY_ = other.machineCameraAngleY_;
          machineCameraAngleZ_ = other.machineCameraAngleZ_;
          redSightPointX_ = other.redSightPointX_;
          redSightPointY_ = other.redSightPointY_;
          redSightPointZ_ = other.redSightPointZ_;
          redSightAngleX_ = other.redSightAngleX_;
          redSightAngleY_ = other.redSightAngleY_;
          redSightAngleZ_ = other.redSightAngleZ_;
          sight4XPointX_ = other.sight4XPointX_;
          sight4XPointY_ = other.sight4XPointY_;
          sight4XPointZ_ = other.sight4XPointZ_;
          sight4XAngleX_ = other.sight4XAngleX_;
          sight4XAngleY_ = other.sight4XAngleY_;
          sight4XAngleZ_ = other.sight4XAngleZ_;
          sight6XPointX_ = other.sight6XPointX_;
          sight6XPointY_ = other.sight6XPointY_;
          sight6XPointZ_ = other.sight6XPointZ_;
          sight6XAngleX_ = other.sight6XAngleX_;
          sight6XAngleY_ = other.sight6XAngleY_;
          sight6XAngleZ_ = other.sight6XAngleZ_;
          sight8XPointX_ = other.sight8XPointX_;
          sight8XPointY_ = other.sight8XPointY_;
          sight8XPointZ_ = other.sight8XPointZ_;
          sight8XAngleX_ = other.sight8XAngleX_;
          sight8XAngleY_ = other.sight8XAngleY_;
          sight8XAngleZ_ = other.sight8XAngleZ_;
          redCameraPointX_ = other.redCameraPointX_;
          redCameraPointY_ = other.redCameraPointY_;
          redCameraPointZ_ = other.redCameraPointZ_;
          redCameraAngleX_ = other.redCameraAngleX_;
          redCameraAngleY_ = other.redCameraAngleY_;
          redCameraAngleZ_ = other.redCameraAngleZ_;
          camera4XPointX_ = other.camera4XPointX_;
          camera4XPointY_ = other.camera4XPointY_;
          camera4XPointZ_ = other.camera4XPointZ_;
          camera4XAngleX_ = other.camera4XAngleX_;
          camera4XAngleY_ = other.camera4XAngleY_;
          camera4XAngleZ_ = other.camera4XAngleZ_;
          camera6XPointX_ = other.camera6XPointX_;
          camera6XPointY_ = other.camera6XPointY_;
          camera6XPointZ_ = other.camera6XPointZ_;
          camera6XAngleX_ = other.camera6XAngleX_;
          camera6XAngleY_ = other.camera6XAngleY_;
          camera6XAngleZ_ = other.camera6XAngleZ_;
          camera8XPointX_ = other.camera8XPointX_;
          camera8XPointY_ = other.camera8XPointY_;
          camera8XPointZ_ = other.camera8XPointZ_;
          camera8XAngleX_ = other.camera8XAngleX_;
          camera8XAngleY_ = other.camera8XAngleY_;
          camera8XAngleZ_ = other.camera8XAngleZ_;
        }

        /// <summary>
        /// Returns the shared static parser for this type, which builds instances from serialized
        /// bytes without the caller constructing one first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StSightCoordinate> Parser { get { return _parser; } }

        /// <summary>
        /// Looks up the nested type at index 1 of GunSightAim's descriptor. That index must match
        /// this message's position among GunSightAim's nested messages in the schema; otherwise
        /// this property would return another message's descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::NConfig.GunSightAim.Descriptor.NestedTypes[1]; }
        }

        /// <summary>
        /// This explicit IMessage.Descriptor implementation forwards to the static property, so
        /// code that reaches the descriptor through the interface gets the same object as direct
        /// static access.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Delegates to the copy constructor. Because every field is an int, the clone is fully
        /// independent, and later setter calls on either instance never affect the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightCoordinate Clone() {
          return new StSightCoordinate(this);
        }
      }

    }
    #endregion

  }
}
#endregion Designer generated code
