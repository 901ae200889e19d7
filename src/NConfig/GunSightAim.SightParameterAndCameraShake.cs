/*
 * Protobuf message classes nested in GunSightAim.Types that hold integer settings.
 * StSightParameter carries 18 int32 fields numbered 1 to 18 and implements hashing, text output,
 * binary encoding, size prediction and merging. StCameraShake carries 62 int fields with copy,
 * clone, descriptor lookup and plain accessors. Reading starts at a static MessageParser, which
 * creates an empty instance; MergeFrom(CodedInputStream) then assigns fields tag by tag until the
 * input ends. Writing depends on CalculateSize and WriteTo applying the same nonzero test and the
 * same tag bytes to each field, so the predicted length equals the bytes emitted. StSightParameter
 * treats zero as "absent" when it writes, hashes and merges.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  #region Messages
  public sealed partial class GunSightAim : pb::IMessage<GunSightAim> {
    #region Nested types
    /// <summary>Nested types declared in the message.</summary>
    public static partial class Types {
      public sealed partial class StSightParameter : pb::IMessage<StSightParameter> {
        /// <summary>
        /// The factory lambda gives the parser a fresh, all-zero StSightParameter for each parse,
        /// and MergeFrom(CodedInputStream) then fills it in. Because the field is static readonly,
        /// one parser instance serves every caller and is built once, when the class is first used.
        /// </summary>
        private static readonly pb::MessageParser<StSightParameter> _parser = new pb::MessageParser<StSightParameter>(() => new StSightParameter());

        /// <summary>
        /// Starts from 1 and XORs in the hash of each nonzero field, so two instances with the same
        /// field values get the same result no matter how they were filled. int.GetHashCode returns
        /// the value itself. An instance with only AimTime = 5 therefore hashes to 1 ^ 5 = 4, and
        /// an all-zero instance hashes to 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Skipping zero keeps a default field from changing the hash. This matches WriteTo,
          // which also leaves zero fields out, so instances that encode the same way hash the same
          // way.
          if (AimTime != 0) hash ^= AimTime.GetHashCode();
          if (SightAimTime != 0) hash ^= SightAimTime.GetHashCode();
          if (RedAimTime != 0) hash ^= RedAimTime.GetHashCode();
          if (AimDistance != 0) hash ^= AimDistance.GetHashCode();
          if (CameraRedPointDistance != 0) hash ^= CameraRedPointDistance.GetHashCode();
          if (Camera4XDistance != 0) hash ^= Camera4XDistance.GetHashCode();
          if (Camera6XDistance != 0) hash ^= Camera6XDistance.GetHashCode();
          if (Camera8XDistance != 0) hash ^= Camera8XDistance.GetHashCode();
          if (AimView != 0) hash ^= AimView.GetHashCode();
          if (CameraRedPointView != 0) hash ^= CameraRedPointView.GetHashCode();
          if (Camera4XView != 0) hash ^= Camera4XView.GetHashCode();
          if (Camera6XView != 0) hash ^= Camera6XView.GetHashCode();
          if (Camera8XView != 0) hash ^= Camera8XView.GetHashCode();
          if (AimSize != 0) hash ^= AimSize.GetHashCode();
          if (RedSize != 0) hash ^= RedSize.GetHashCode();
          if (Camera4XSize != 0) hash ^= Camera4XSize.GetHashCode();
          if (Camera6XSize != 0) hash ^= Camera6XSize.GetHashCode();
          if (Camera8XSize != 0) hash ^= Camera8XSize.GetHashCode();
          return hash;
        }

        /// <summary>
        /// Renders the message as JSON text through the library's diagnostic formatter, for logs
        /// and debugging rather than for storage. Under the formatter's default settings, fields
        /// holding zero do not appear in the output.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Emits each nonzero field as a tag followed by a varint value, in ascending field-number
        /// order, so the output is standard proto3 binary. An all-zero instance writes nothing. The
        /// conditions and tag widths here must match CalculateSize one for one, or a caller that
        /// sizes its buffer from CalculateSize gets a length that differs from what is written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Leaving out zero follows the proto3 rule that default values are not encoded. A reader
          // that finds no AimTime field leaves it at zero, so the value still survives a round
          // trip.
          if (AimTime != 0) {
            // A tag is the field number shifted left three bits, combined with wire type 0
            // (varint): (1 << 3) | 0 = 8. Every later tag in this method follows the same formula,
            // so field 2 gives 16 and field 15 gives 120.
            output.WriteRawTag(8);
            // WriteInt32 writes non-negative values in 1 to 5 varint bytes. A negative value is
            // sign-extended to 64 bits and always takes 10 bytes.
            output.WriteInt32(AimTime);
          }
          if (SightAimTime != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(SightAimTime);
          }
          if (RedAimTime != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(RedAimTime);
          }
          if (AimDistance != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(AimDistance);
          }
          if (CameraRedPointDistance != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(CameraRedPointDistance);
          }
          if (Camera4XDistance != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(Camera4XDistance);
          }
          if (Camera6XDistance != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(Camera6XDistance);
          }
          if (Camera8XDistance != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(Camera8XDistance);
          }
          if (AimView != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(AimView);
          }
          if (CameraRedPointView != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(CameraRedPointView);
          }
          if (Camera4XView != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(Camera4XView);
          }
          if (Camera6XView != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(Camera6XView);
          }
          if (Camera8XView != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(Camera8XView);
          }
          if (AimSize != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(AimSize);
          }
          if (RedSize != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(RedSize);
          }
          if (Camera4XSize != 0) {
            // Field 16 gives (16 << 3) | 0 = 128, which no longer fits in seven bits. The tag is
            // therefore written as two varint bytes: 128 (low seven bits zero, continuation bit
            // set) followed by 1. CalculateSize counts 2 tag bytes for this field and the next two
            // to stay in step.
            output.WriteRawTag(128, 1);
            output.WriteInt32(Camera4XSize);
          }
          if (Camera6XSize != 0) {
            // Field 17 gives (17 << 3) = 136. Its low seven bits are 8, so with the continuation
            // bit set the first byte is 136, followed by 1.
            output.WriteRawTag(136, 1);
            output.WriteInt32(Camera6XSize);
          }
          if (Camera8XSize != 0) {
            // Field 18 gives (18 << 3) = 144. Its low seven bits are 16, so the first byte is 144
            // with the continuation bit set, followed by 1.
            output.WriteRawTag(144, 1);
            output.WriteInt32(Camera8XSize);
          }
        }

        /// <summary>
        /// Predicts the exact number of bytes WriteTo will produce by adding, for each nonzero
        /// field, the tag length and the varint length of its value. Example: AimTime = 300 and
        /// Camera8XSize = -1, all else zero, gives (1 + 2) + (2 + 10) = 15 bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // With every field at zero the total stays 0, which is the encoding of an empty message.
          int size = 0;
          if (AimTime != 0) {
            // One byte covers the tag because fields 1 to 15 have tags below 128. ComputeInt32Size
            // returns 1 for values 0 to 127, 2 for values 128 to 16383, and so on up to 5, and 10
            // for any negative value.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimTime);
          }
          if (SightAimTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SightAimTime);
          }
          if (RedAimTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedAimTime);
          }
          if (AimDistance != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimDistance);
          }
          if (CameraRedPointDistance != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CameraRedPointDistance);
          }
          if (Camera4XDistance != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Camera4XDistance);
          }
          if (Camera6XDistance != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Camera6XDistance);
          }
          if (Camera8XDistance != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Camera8XDistance);
          }
          if (AimView != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimView);
          }
          if (CameraRedPointView != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CameraRedPointView);
          }
          if (Camera4XView != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Camera4XView);
          }
          if (Camera6XView != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Camera6XView);
          }
          if (Camera8XView != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Camera8XView);
          }
          if (AimSize != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimSize);
          }
          if (RedSize != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedSize);
          }
          if (Camera4XSize != 0) {
            // Fields 16 to 18 add 2 bytes for the tag, matching the two-byte WriteRawTag calls in
            // WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera4XSize);
          }
          if (Camera6XSize != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera6XSize);
          }
          if (Camera8XSize != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera8XSize);
          }
          // The result must equal the byte count of WriteTo. Adding a field to one method without
          // the other breaks that equality.
          return size;
        }

        /// <summary>
        /// Copies each field of other whose value is nonzero onto this instance, so other's set
        /// values win and its zero fields change nothing. Example: this.AimTime = 7 merged with
        /// other.AimTime = 0 and other.AimDistance = 3 keeps AimTime at 7 and sets AimDistance to
        /// 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StSightParameter other) {
          // A null source is a no-op rather than an error.
          if (other == null) {
            return;
          }
          // Because zero is skipped, a merge cannot reset a field to zero. To clear a value,
          // assign the property directly.
          if (other.AimTime != 0) {
            AimTime = other.AimTime;
          }
          if (other.SightAimTime != 0) {
            SightAimTime = other.SightAimTime;
          }
          if (other.RedAimTime != 0) {
            RedAimTime = other.RedAimTime;
          }
          if (other.AimDistance != 0) {
            AimDistance = other.AimDistance;
          }
          if (other.CameraRedPointDistance != 0) {
            CameraRedPointDistance = other.CameraRedPointDistance;
          }
          if (other.Camera4XDistance != 0) {
            Camera4XDistance = other.Camera4XDistance;
          }
          if (other.Camera6XDistance != 0) {
            Camera6XDistance = other.Camera6XDistance;
          }
          if (other.Camera8XDistance != 0) {
            Camera8XDistance = other.Camera8XDistance;
          }
          if (other.AimView != 0) {
            AimView = other.AimView;
          }
          if (other.CameraRedPointView != 0) {
            CameraRedPointView = other.CameraRedPointView;
          }
          if (other.Camera4XView != 0) {
            Camera4XView = other.Camera4XView;
          }
          if (other.Camera6XView != 0) {
            Camera6XView = other.Camera6XView;
          }
          if (other.Camera8XView != 0) {
            Camera8XView = other.Camera8XView;
          }
          if (other.AimSize != 0) {
            AimSize = other.AimSize;
          }
          if (other.RedSize != 0) {
            RedSize = other.RedSize;
          }
          if (other.Camera4XSize != 0) {
            Camera4XSize = other.Camera4XSize;
          }
          if (other.Camera6XSize != 0) {
            Camera6XSize = other.Camera6XSize;
          }
          if (other.Camera8XSize != 0) {
            Camera8XSize = other.Camera8XSize;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // ReadTag returns 0 when no more input remains, and that ends the loop. Zero is never a
          // valid tag, because field numbers start at 1.
          while ((tag = input.ReadTag()) != 0) {
          // The switch matches the whole tag, wire type included. A known field number arriving
          // with a different wire type gives a different tag value and falls to default.
          switch(tag) {
              default:
                // SkipLastField uses the wire type of the tag just read to consume exactly that
                // field's bytes, so the next ReadTag starts at the following field. Skipped fields
                // are not stored anywhere on this instance.
                input.SkipLastField();
                break;
              // Tag 8 is field 1 with wire type 0. The remaining cases follow the same (number <<
              // 3) pattern that WriteTo uses.
              case 8: {
                // Unlike MergeFrom(StSightParameter), this path stores whatever the input carries.
                // A zero written explicitly on the wire does overwrite an earlier nonzero value.
                AimTime = input.ReadInt32();
                break;
              }
              case 16: {
                SightAimTime = input.ReadInt32();
                break;
              }
              case 24: {
                RedAimTime = input.ReadInt32();
                break;
              }
              case 32: {
                AimDistance = input.ReadInt32();
                break;
              }
              case 40: {
                CameraRedPointDistance = input.ReadInt32();
                break;
              }
              case 48: {
                Camera4XDistance = input.ReadInt32();
                break;
              }
              case 56: {
                Camera6XDistance = input.ReadInt32();
                break;
              }
              case 64: {
                Camera8XDistance = input.ReadInt32();
                break;
              }
              case 72: {
                AimView = input.ReadInt32();
                break;
              }
              case 80: {
                CameraRedPointView = input.ReadInt32();
                break;
              }
              case 88: {
                Camera4XView = input.ReadInt32();
                break;
              }
              case 96: {
                Camera6XView = input.ReadInt32();
                break;
              }
              case 104: {
                Camera8XView = input.ReadInt32();
                break;
              }
              case 112: {
                AimSize = input.ReadInt32();
                break;
              }
              case 120: {
                RedSize = input.ReadInt32();
                break;
              }
              // ReadTag returns the decoded varint, so the two bytes 128, 1 written for field 16
              // arrive here as the single value 128.
              case 128: {
                Camera4XSize = input.ReadInt32();
                break;
              }
              case 136: {
                Camera6XSize = input.ReadInt32();
                break;
              }
              case 144: {
                Camera8XSize = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

      public sealed partial class StCameraShake : pb::IMessage<StCameraShake> {
        /// <summary>
        /// The default constructor leaves all 62 fields at zero.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StCameraShake() {
        }

        /// <summary>
        /// Copies every backing field from other directly, bypassing the property setters. All
        /// fields are int, so the new instance shares no state with the source. Passing null throws
        /// a NullReferenceException on the first field access.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StCameraShake(StCameraShake other) : this() {
          // The copy runs in field-number order. A field added to the class must also be added to
          // this list, or Clone will silently drop it.
          waistStartTime_ = other.waistStartTime_;
          waistStartWave_ = other.waistStartWave_;
          waistEndTime_ = other.waistEndTime_;
          waistEndWave_ = other.waistEndWave_;
          aimStartTime_ = other.aimStartTime_;
          aimStartWave_ = other.aimStartWave_;
          aimEndTime_ = other.aimEndTime_;
          aimEndWave_ = other.aimEndWave_;
          redStartTime_ = other.redStartTime_;
          redStartWave_ = other.redStartWave_;
          redEndTime_ = other.redEndTime_;
          redEndWave_ = other.redEndWave_;
          startTime4X_ = other.startTime4X_;
          startWave4X_ = other.startWave4X_;
          endTime4X_ = other.endTime4X_;
          endWave4X_ = other.endWave4X_;
          startTime6X_ = other.startTime6X_;
          startWave6X_ = other.startWave6X_;
          endTime6X_ = other.endTime6X_;
          endWave6X_ = other.endWave6X_;
          startTime8X_ = other.startTime8X_;
          startWave8X_ = other.startWave8X_;
          endTime8X_ = other.endTime8X_;
          endWave8X_ = other.endWave8X_;
          // The rotation fields come in X, Y, Z triples for waist, aim, red, sight4, sight6 and
          // sight8, in that order, numbered 25 to 42.
          waistRotX_ = other.waistRotX_;
          waistRotY_ = other.waistRotY_;
          waistRotZ_ = other.waistRotZ_;
          aimRotX_ = other.aimRotX_;
          aimRotY_ = other.aimRotY_;
          aimRotZ_ = other.aimRotZ_;
          redRotX_ = other.redRotX_;
          redRotY_ = other.redRotY_;
          redRotZ_ = other.redRotZ_;
          sight4RotX_ = other.sight4RotX_;
          sight4RotY_ = other.sight4RotY_;
          sight4RotZ_ = other.sight4RotZ_;
          sight6RotX_ = other.sight6RotX_;
          sight6RotY_ = other.sight6RotY_;
          sight6RotZ_ = other.sight6RotZ_;
          sight8RotX_ = other.sight8RotX_;
          sight8RotY_ = other.sight8RotY_;
          sight8RotZ_ = other.sight8RotZ_;
          // One random value per category, in the same category order as the rotation triples,
          // numbered 43 to 48.
          waistRandom_ = other.waistRandom_;
          aimRandom_ = other.aimRandom_;
          redRandom_ = other.redRandom_;
          sight4Random_ = other.sight4Random_;
          sight6Random_ = other.sight6Random_;
          sight8Random_ = other.sight8Random_;
          // One time value per category, numbered 49 to 54, followed by timeRegress at 55.
          waistTime_ = other.waistTime_;
          aimTime_ = other.aimTime_;
          redTime_ = other.redTime_;
          sight4Time_ = other.sight4Time_;
          sight6Time_ = other.sight6Time_;
          sight8Time_ = other.sight8Time_;
          timeRegress_ = other.timeRegress_;
          // The Z-rotation shake values for the six categories take fields 56 to 61.
          // speedShakeRotZ, field 62, has no matching category.
          waistShakeRotZ_ = other.waistShakeRotZ_;
          aimShakeRotZ_ = other.aimShakeRotZ_;
          redShakeRotZ_ = other.redShakeRotZ_;
          sight4ShakeRotZ_ = other.sight4ShakeRotZ_;
          sight6ShakeRotZ_ = other.sight6ShakeRotZ_;
          sight8ShakeRotZ_ = other.sight8ShakeRotZ_;
          speedShakeRotZ_ = other.speedShakeRotZ_;
        }

        /// <summary>
        /// Returns the shared static parser, which callers use to decode an StCameraShake from
        /// bytes or streams.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StCameraShake> Parser { get { return _parser; } }

        /// <summary>
        /// Reads the fourth entry of GunSightAim's nested message descriptors. The index must match
        /// this message's position among those nested types, so reordering the nested messages in
        /// the schema changes which descriptor comes back.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::NConfig.GunSightAim.Descriptor.NestedTypes[3]; }
        }

        /// <summary>
        /// The explicit IMessage implementation forwards to the static property, so reflection
        /// through the interface and through the class returns the same descriptor object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Delegates to the copy constructor. Because every field is an int, the clone is fully
        /// independent of the original.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StCameraShake Clone() {
          return new StCameraShake(this);
        }

        /// <summary>Field number for the "WaistStartTime" field.</summary>
        public const int WaistStartTimeFieldNumber = 1;
        /// <summary>
        /// Backing store for WaistStartTime, field 1. The copy constructor reads it directly rather
        /// than through the property.
        /// </summary>
        private int waistStartTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistStartTime {
          get { return waistStartTime_; }
          // The setter accepts any int without a range check. Negative and zero values are stored
          // as given.
          set {
            waistStartTime_ = value;
          }
        }

        /// <summary>Field number for the "WaistStartWave" field.</summary>
        public const int WaistStartWaveFieldNumber = 2;
        private int waistStartWave_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistStartWave {
          get { return waistStartWave_; }
          set {
            waistStartWave_ = value;
          }
        }

        /// <summary>Field number for the "WaistEndTime" field.</summary>
        public const int WaistEndTimeFieldNumber = 3;
        private int waistEndTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistEndTime {
          get { return waistEndTime_; }
          set {
            waistEndTime_ = value;
          }
        }

        /// <summary>Field number for the "WaistEndWave" field.</summary>
        public const int WaistEndWaveFieldNumber = 4;
        private int waistEndWave_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistEndWave {
          get { return waistEndWave_; }
          set {
            waistEndWave_ = value;
          }
        }

        /// <summary>Field number for the "AimStartTime" field.</summary>
        public const int AimStartTimeFieldNumber = 5;
        private int aimStartTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimStartTime {
          get { return aimStartTime_; }
          set {
            aimStartTime_ = value;
          }
        }

        /// <summary>Field number for the "AimStartWave" field.</summary>
        public const int AimStartWaveFieldNumber = 6;
        private int aimStartWave_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimStartWave {
          get { return aimStartWave_; }
          set {
            aimStartWave_ = value;
          }
        }

        /// <summary>Field number for the "AimEndTime" field.</summary>
        public const int AimEndTimeFieldNumber = 7;
        private int aimEndTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimEndTime {
          get { return aimEndTime_; }
          set {
            aimEndTime_ = value;
          }
        }

        /// <summary>Field number for the "AimEndWave" field.</summary>
        public const int AimEndWaveFieldNumber = 8;
        private int aimEndWave_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimEndWave {
          get { return aimEndWave_; }
          set {
            aimEndWave_ = value;
          }
        }

        /// <summary>Field number for the "RedStartTime" field.</summary>
        public const int RedStartTimeFieldNumber = 9;
        private int redStartTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedStartTime {
          get { return redStartTime_; }
          set {
            redStartTime_ = value;
          }
        }

        /// <summary>Field number for the "RedStartWave" field.</summary>
        public const int RedStartWaveFieldNumber = 10;
        private int redStartWave_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedStartWave {
          get { return redStartWave_; }
          set {
            redStartWave_ = value;
          }
        }

        /// <summary>Field number for the "RedEndTime" field.</summary>
        public const int RedEndTimeFieldNumber = 11;
        private int redEndTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedEndTime {
          get { return redEndTime_; }
          set {
            redEndTime_ = value;
          }
        }

        /// <summary>Field number for the "RedEndWave" field.</summary>
        public const int RedEndWaveFieldNumber = 12;
        private int redEndWave_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedEndWave {
          get { return redEndWave_; }
          set {
            redEndWave_ = value;
          }
        }

        /// <summary>Field number for the "StartTime4X" field.</summary>
        public const int StartTime4XFieldNumber = 13;
        /// <summary>
        /// Fields 13 to 24 repeat a start-time, start-wave, end-time, end-wave pattern for 4X, 6X
        /// and 8X, after the same four-field pattern for waist, aim and red in fields 1 to 12.
        /// </summary>
        private int startTime4X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int StartTime4X {
          get { return startTime4X_; }
          set {
            startTime4X_ = value;
          }
        }

        /// <summary>Field number for the "StartWave4X" field.</summary>
        public const int StartWave4XFieldNumber = 14;
        private int startWave4X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int StartWave4X {
          get { return startWave4X_; }
          set {
            startWave4X_ = value;
          }
        }

        /// <summary>Field number for the "EndTime4X" field.</summary>
        public const int EndTime4XFieldNumber = 15;
        private int endTime4X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EndTime4X {
          get { return endTime4X_; }
          set {
            endTime4X_ = value;
          }
        }

        /// <summary>Field number for the "EndWave4X" field.</summary>
        public const int EndWave4XFieldNumber = 16;
        /// <summary>
        /// Field 16 is the first here whose wire tag, as the protobuf encoding defines it, needs
        /// two bytes. All fields from 16 through 62 carry that two-byte tag cost.
        /// </summary>
        private int endWave4X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EndWave4X {
          get { return endWave4X_; }
          set {
            endWave4X_ = value;
          }
        }

        /// <summary>Field number for the "StartTime6X" field.</summary>
        public const int StartTime6XFieldNumber = 17;
        private int startTime6X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int StartTime6X {
          get { return startTime6X_; }
          set {
            startTime6X_ = value;
          }
        }

        /// <summary>Field number for the "StartWave6X" field.</summary>
        public const int StartWave6XFieldNumber = 18;
        private int startWave6X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int StartWave6X {
          get { return startWave6X_; }
          set {
            startWave6X_ = value;
          }
        }

        /// <summary>Field number for the "EndTime6X" field.</summary>
        public const int EndTime6XFieldNumber = 19;
        private int endTime6X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EndTime6X {
          get { return endTime6X_; }
          set {
            endTime6X_ = value;
          }
        }

        /// <summary>Field number for the "EndWave6X" field.</summary>
        public const int EndWave6XFieldNumber = 20;
        private int endWave6X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EndWave6X {
          get { return endWave6X_; }
          set {
            endWave6X_ = value;
          }
        }

        /// <summary>Field number for the "StartTime8X" field.</summary>
        public const int StartTime8XFieldNumber = 21;
        private int startTime8X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int StartTime8X {
          get { return startTime8X_; }
          set {
            startTime8X_ = value;
          }
        }

        /// <summary>Field number for the "StartWave8X" field.</summary>
        public const int StartWave8XFieldNumber = 22;
        private int startWave8X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int StartWave8X {
          get { return startWave8X_; }
          set {
            startWave8X_ = value;
          }
        }

        /// <summary>Field number for the "EndTime8X" field.</summary>
        public const int EndTime8XFieldNumber = 23;
        private int endTime8X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EndTime8X {
          get { return endTime8X_; }
          set {
            endTime8X_ = value;
          }
        }

        /// <summary>Field number for the "EndWave8X" field.</summary>
        public const int EndWave8XFieldNumber = 24;
        private int endWave8X_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EndWave8X {
          get { return endWave8X_; }
          set {
            endWave8X_ = value;
          }
        }

        /// <summary>Field number for the "WaistRotX" field.</summary>
        public const int WaistRotXFieldNumber = 25;
        /// <summary>
        /// First of the rotation triples. The category order set here is reused by the random, time
        /// and shake fields that follow.
        /// </summary>
        private int waistRotX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistRotX {
          get { return waistRotX_; }
          set {
            waistRotX_ = value;
          }
        }

        /// <summary>Field number for the "WaistRotY" field.</summary>
        public const int WaistRotYFieldNumber = 26;
        private int waistRotY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistRotY {
          get { return waistRotY_; }
          set {
            waistRotY_ = value;
          }
        }

        /// <summary>Field number for the "WaistRotZ" field.</summary>
        public const int WaistRotZFieldNumber = 27;
        private int waistRotZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistRotZ {
          get { return waistRotZ_; }
          set {
            waistRotZ_ = value;
          }
        }

        /// <summary>Field number for the "AimRotX" field.</summary>
        public const int AimRotXFieldNumber = 28;
        private int aimRotX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimRotX {
          get { return aimRotX_; }
          set {
            aimRotX_ = value;
          }
        }

        /// <summary>Field number for the "AimRotY" field.</summary>
        public const int AimRotYFieldNumber = 29;
        private int aimRotY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimRotY {
          get { return aimRotY_; }
          set {
            aimRotY_ = value;
          }
        }

        /// <summary>Field number for the "AimRotZ" field.</summary>
        public const int AimRotZFieldNumber = 30;
        private int aimRotZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimRotZ {
          get { return aimRotZ_; }
          set {
            aimRotZ_ = value;
          }
        }

        /// <summary>Field number for the "RedRotX" field.</summary>
        public const int RedRotXFieldNumber = 31;
        private int redRotX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedRotX {
          get { return redRotX_; }
          set {
            redRotX_ = value;
          }
        }

        /// <summary>Field number for the "RedRotY" field.</summary>
        public const int RedRotYFieldNumber = 32;
        private int redRotY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedRotY {
          get { return redRotY_; }
          set {
            redRotY_ = value;
          }
        }

        /// <summary>Field number for the "RedRotZ" field.</summary>
        public const int RedRotZFieldNumber = 33;
        private int redRotZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedRotZ {
          get { return redRotZ_; }
          set {
            redRotZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight4RotX" field.</summary>
        public const int Sight4RotXFieldNumber = 34;
        private int sight4RotX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4RotX {
          get { return sight4RotX_; }
          set {
            sight4RotX_ = value;
          }
        }

        /// <summary>Field number for the "Sight4RotY" field.</summary>
        public const int Sight4RotYFieldNumber = 35;
        private int sight4RotY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4RotY {
          get { return sight4RotY_; }
          set {
            sight4RotY_ = value;
          }
        }

        /// <summary>Field number for the "Sight4RotZ" field.</summary>
        public const int Sight4RotZFieldNumber = 36;
        private int sight4RotZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4RotZ {
          get { return sight4RotZ_; }
          set {
            sight4RotZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight6RotX" field.</summary>
        public const int Sight6RotXFieldNumber = 37;
        private int sight6RotX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6RotX {
          get { return sight6RotX_; }
          set {
            sight6RotX_ = value;
          }
        }

        /// <summary>Field number for the "Sight6RotY" field.</summary>
        public const int Sight6RotYFieldNumber = 38;
        private int sight6RotY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6RotY {
          get { return sight6RotY_; }
          set {
            sight6RotY_ = value;
          }
        }

        /// <summary>Field number for the "Sight6RotZ" field.</summary>
        public const int Sight6RotZFieldNumber = 39;
        private int sight6RotZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6RotZ {
          get { return sight6RotZ_; }
          set {
            sight6RotZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight8RotX" field.</summary>
        public const int Sight8RotXFieldNumber = 40;
        private int sight8RotX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8RotX {
          get { return sight8RotX_; }
          set {
            sight8RotX_ = value;
          }
        }

        /// <summary>Field number for the "Sight8RotY" field.</summary>
        public const int Sight8RotYFieldNumber = 41;
        private int sight8RotY_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8RotY {
          get { return sight8RotY_; }
          set {
            sight8RotY_ = value;
          }
        }

        /// <summary>Field number for the "Sight8RotZ" field.</summary>
        public const int Sight8RotZFieldNumber = 42;
        private int sight8RotZ_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8RotZ {
          get { return sight8RotZ_; }
          set {
            sight8RotZ_ = value;
          }
        }

        /// <summary>Field number for the "WaistRandom" field.</summary>
        public const int WaistRandomFieldNumber = 43;
        /// <summary>
        /// Per-category random value. Field numbers 43 to 48 follow the same waist, aim, red,
        /// sight4, sight6, sight8 order.
        /// </summary>
        private int waistRandom_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistRandom {
          get { return waistRandom_; }
          set {
            waistRandom_ = value;
          }
        }

        /// <summary>Field number for the "AimRandom" field.</summary>
        public const int AimRandomFieldNumber = 44;
        private int aimRandom_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimRandom {
          get { return aimRandom_; }
          set {
            aimRandom_ = value;
          }
        }

        /// <summary>Field number for the "RedRandom" field.</summary>
        public const int RedRandomFieldNumber = 45;
        private int redRandom_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedRandom {
          get { return redRandom_; }
          set {
            redRandom_ = value;
          }
        }

        /// <summary>Field number for the "Sight4Random" field.</summary>
        public const int Sight4RandomFieldNumber = 46;
        private int sight4Random_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4Random {
          get { return sight4Random_; }
          set {
            sight4Random_ = value;
          }
        }

        /// <summary>Field number for the "Sight6Random" field.</summary>
        public const int Sight6RandomFieldNumber = 47;
        private int sight6Random_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6Random {
          get { return sight6Random_; }
          set {
            sight6Random_ = value;
          }
        }

        /// <summary>Field number for the "Sight8Random" field.</summary>
        public const int Sight8RandomFieldNumber = 48;
        /// <summary>
        /// Last of the random group, field 48. The copy constructor reads it like every other
        /// field.
        /// </summary>
        private int sight8Random_;

        /// <summary>Field number for the "WaistTime" field.</summary>
        public const int WaistTimeFieldNumber = 49;
        private int waistTime_;

        /// <summary>Field number for the "AimTime" field.</summary>
        public const int AimTimeFieldNumber = 50;
        /// <summary>
        /// This AimTime is field 50 of StCameraShake and is separate from StSightParameter's
        /// AimTime, which is field 1. Each message numbers its fields independently.
        /// </summary>
        private int aimTime_;

        /// <summary>Field number for the "RedTime" field.</summary>
        public const int RedTimeFieldNumber = 51;
        private int redTime_;

        /// <summary>Field number for the "Sight4Time" field.</summary>
        public const int Sight4TimeFieldNumber = 52;
        private int sight4Time_;

        /// <summary>Field number for the "Sight6Time" field.</summary>
        public const int Sight6TimeFieldNumber = 53;
        private int sight6Time_;

        /// <summary>Field number for the "Sight8Time" field.</summary>
        public const int Sight8TimeFieldNumber = 54;
        private int sight8Time_;

        /// <summary>Field number for the "TimeRegress" field.</summary>
        public const int TimeRegressFieldNumber = 55;
        /// <summary>
        /// timeRegress, field 55, is the only field here not tied to a category or an axis.
        /// </summary>
        private int timeRegress_;

        /// <summary>Field number for the "WaistShakeRotZ" field.</summary>
        public const int WaistShakeRotZFieldNumber = 56;
        private int waistShakeRotZ_;

        /// <summary>Field number for the "AimShakeRotZ" field.</summary>
        public const int AimShakeRotZFieldNumber = 57;
        private int aimShakeRotZ_;

        /// <summary>Field number for the "RedShakeRotZ" field.</summary>
        public const int RedShakeRotZFieldNumber = 58;
        private int redShakeRotZ_;

        /// <summary>Field number for the "Sight4ShakeRotZ" field.</summary>
        public const int Sight4ShakeRotZFieldNumber = 59;
        private int sight4ShakeRotZ_;

        /// <summary>Field number for the "Sight6ShakeRotZ" field.</summary>
        public const int Sight6ShakeRotZFieldNumber = 60;
        private int sight6ShakeRotZ_;

        /// <summary>Field number for the "Sight8ShakeRotZ" field.</summary>
        public const int Sight8ShakeRotZFieldNumber = 61;
        private int sight8ShakeRotZ_;

        /// <summary>Field number for the "SpeedShakeRotZ" field.</summary>
        public const int SpeedShakeRotZFieldNumber = 62;
        /// <summary>
        /// speedShakeRotZ is field 62, the highest number in the message, and the copy constructor
        /// copies it last.
        /// </summary>
        private int speedShakeRotZ_;
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
