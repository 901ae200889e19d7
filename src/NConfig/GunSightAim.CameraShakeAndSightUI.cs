/*
 * Holds two nested configuration messages of the GunSightAim protobuf message and their wire
 * handling with the Google.Protobuf runtime. StCameraShake carries 62 int32 fields, numbered 1 to
 * 62. This part supplies its size computation and two merge paths: one copies nonzero values from
 * another instance, the other decodes a CodedInputStream tag by tag. StSightUI carries 18 int32
 * fields with plain accessors, plus a copy constructor that Clone builds on, and static parser and
 * descriptor lookups. In StCameraShake a zero value adds nothing to the size and never overwrites
 * a field during an object merge.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  #region Messages
  ///
  /// 瞄准
  ///
  public sealed partial class GunSightAim : pb::IMessage<GunSightAim> {

    #region Nested types
    /// <summary>Container for nested types declared in the GunSightAim message type.</summary>
    public static partial class Types {

      /// <summary>
      ///关联协程
      /// </summary>
      public sealed partial class StCameraShake : pb::IMessage<StCameraShake> {

        /// <summary>
        /// Shared by every parse of StCameraShake. The library calls this factory for a fresh
        /// instance whose fields all start at zero, then fills it through
        /// MergeFrom(CodedInputStream), so fields absent from the input stay zero.
        /// </summary>
        private static readonly pb::MessageParser<StCameraShake> _parser = new pb::MessageParser<StCameraShake>(() => new StCameraShake());

        /// <summary>
        /// Returns the encoded byte count as a sum over each nonzero field: its tag length plus the
        /// varint length of its value. The tag length is 1 for fields 1 to 15 and 2 from field 16
        /// on. This is because the tag value is the field number shifted left three bits, and each
        /// varint byte holds only seven bits.
        /// </summary>
        public int CalculateSize() {
          int size = 0;
          // Each branch skips a field whose value is 0, the proto3 default, because such a field
          // is not written at all; an all-zero message therefore has size 0.
          if (WaistStartTime != 0) {
            // Example: WaistStartTime = 300 is field 1 with tag 8, which takes one byte. The value
            // 300 needs nine bits, so its varint takes two bytes and the field adds 3. A negative
            // value such as -1 is sign-extended to 64 bits and costs ten bytes, adding 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(WaistStartTime);
          }
          if (WaistStartWave != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(WaistStartWave);
          }
          if (WaistEndTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(WaistEndTime);
          }
          if (WaistEndWave != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(WaistEndWave);
          }
          if (AimStartTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimStartTime);
          }
          if (AimStartWave != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimStartWave);
          }
          if (AimEndTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimEndTime);
          }
          if (AimEndWave != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimEndWave);
          }
          if (RedStartTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedStartTime);
          }
          if (RedStartWave != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedStartWave);
          }
          if (RedEndTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedEndTime);
          }
          if (RedEndWave != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedEndWave);
          }
          if (StartTime4X != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(StartTime4X);
          }
          if (StartWave4X != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(StartWave4X);
          }
          if (EndTime4X != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(EndTime4X);
          }
          if (EndWave4X != 0) {
            // EndWave4X is field 16, whose tag 128 no longer fits in seven bits and is encoded as
            // two bytes. From here on every field adds 2 for its tag; with EndWave4X = 5 the field
            // adds 2 + 1 = 3.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(EndWave4X);
          }
          if (StartTime6X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(StartTime6X);
          }
          if (StartWave6X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(StartWave6X);
          }
          if (EndTime6X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(EndTime6X);
          }
          if (EndWave6X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(EndWave6X);
          }
          if (StartTime8X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(StartTime8X);
          }
          if (StartWave8X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(StartWave8X);
          }
          if (EndTime8X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(EndTime8X);
          }
          if (EndWave8X != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(EndWave8X);
          }
          // The rotation values come in X, Y, Z order per group as consecutive field numbers 25 to
          // 42. Their sizes are counted exactly like the timing fields, with no special handling
          // of sign.
          if (WaistRotX != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(WaistRotX);
          }
          if (WaistRotY != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(WaistRotY);
          }
          if (WaistRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(WaistRotZ);
          }
          if (AimRotX != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AimRotX);
          }
          if (AimRotY != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AimRotY);
          }
          if (AimRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AimRotZ);
          }
          if (RedRotX != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedRotX);
          }
          if (RedRotY != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedRotY);
          }
          if (RedRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedRotZ);
          }
          if (Sight4RotX != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4RotX);
          }
          if (Sight4RotY != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4RotY);
          }
          if (Sight4RotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4RotZ);
          }
          if (Sight6RotX != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6RotX);
          }
          if (Sight6RotY != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6RotY);
          }
          if (Sight6RotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6RotZ);
          }
          if (Sight8RotX != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8RotX);
          }
          if (Sight8RotY != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8RotY);
          }
          if (Sight8RotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8RotZ);
          }
          // Random fields 43 to 48 and Time fields 49 to 54 follow, one per group in the order
          // Waist, Aim, Red, Sight4, Sight6, Sight8.
          if (WaistRandom != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(WaistRandom);
          }
          if (AimRandom != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AimRandom);
          }
          if (RedRandom != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedRandom);
          }
          if (Sight4Random != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4Random);
          }
          if (Sight6Random != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6Random);
          }
          if (Sight8Random != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8Random);
          }
          if (WaistTime != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(WaistTime);
          }
          if (AimTime != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AimTime);
          }
          if (RedTime != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedTime);
          }
          if (Sight4Time != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4Time);
          }
          if (Sight6Time != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6Time);
          }
          if (Sight8Time != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8Time);
          }
          // TimeRegress is field 55 and stands alone rather than per group. The ShakeRotZ fields
          // 56 to 62 end the list, with SpeedShakeRotZ last.
          if (TimeRegress != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(TimeRegress);
          }
          if (WaistShakeRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(WaistShakeRotZ);
          }
          if (AimShakeRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AimShakeRotZ);
          }
          if (RedShakeRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedShakeRotZ);
          }
          if (Sight4ShakeRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4ShakeRotZ);
          }
          if (Sight6ShakeRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6ShakeRotZ);
          }
          if (Sight8ShakeRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8ShakeRotZ);
          }
          if (SpeedShakeRotZ != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(SpeedShakeRotZ);
          }
          // Serialization relies on this total for buffer sizes, and for length prefixes when the
          // message is nested. Any field added to the merge paths needs a matching branch here
          // with the right tag length.
          return size;
        }

        /// <summary>
        /// Folds another instance into this one field by field. Each nonzero value in other
        /// replaces the value here, and each zero in other leaves the current value, so a merge can
        /// set fields but never reset one to zero.
        /// </summary>
        public void MergeFrom(StCameraShake other) {
          // A null source is treated as an empty message, and the call changes nothing.
          if (other == null) {
            return;
          }
          // Example: this.WaistStartTime = 100 merged with other.WaistStartTime = 0 keeps 100,
          // while other.WaistStartTime = 250 turns it into 250.
          if (other.WaistStartTime != 0) {
            WaistStartTime = other.WaistStartTime;
          }
          if (other.WaistStartWave != 0) {
            WaistStartWave = other.WaistStartWave;
          }
          if (other.WaistEndTime != 0) {
            WaistEndTime = other.WaistEndTime;
          }
          if (other.WaistEndWave != 0) {
            WaistEndWave = other.WaistEndWave;
          }
          if (other.AimStartTime != 0) {
            AimStartTime = other.AimStartTime;
          }
          if (other.AimStartWave != 0) {
            AimStartWave = other.AimStartWave;
          }
          if (other.AimEndTime != 0) {
            AimEndTime = other.AimEndTime;
          }
          if (other.AimEndWave != 0) {
            AimEndWave = other.AimEndWave;
          }
          if (other.RedStartTime != 0) {
            RedStartTime = other.RedStartTime;
          }
          if (other.RedStartWave != 0) {
            RedStartWave = other.RedStartWave;
          }
          if (other.RedEndTime != 0) {
            RedEndTime = other.RedEndTime;
          }
          if (other.RedEndWave != 0) {
            RedEndWave = other.RedEndWave;
          }
          if (other.StartTime4X != 0) {
            StartTime4X = other.StartTime4X;
          }
          if (other.StartWave4X != 0) {
            StartWave4X = other.StartWave4X;
          }
          if (other.EndTime4X != 0) {
            EndTime4X = other.EndTime4X;
          }
          if (other.EndWave4X != 0) {
            EndWave4X = other.EndWave4X;
          }
          if (other.StartTime6X != 0) {
            StartTime6X = other.StartTime6X;
          }
          if (other.StartWave6X != 0) {
            StartWave6X = other.StartWave6X;
          }
          if (other.EndTime6X != 0) {
            EndTime6X = other.EndTime6X;
          }
          if (other.EndWave6X != 0) {
            EndWave6X = other.EndWave6X;
          }
          if (other.StartTime8X != 0) {
            StartTime8X = other.StartTime8X;
          }
          if (other.StartWave8X != 0) {
            StartWave8X = other.StartWave8X;
          }
          if (other.EndTime8X != 0) {
            EndTime8X = other.EndTime8X;
          }
          if (other.EndWave8X != 0) {
            EndWave8X = other.EndWave8X;
          }
          if (other.WaistRotX != 0) {
            WaistRotX = other.WaistRotX;
          }
          if (other.WaistRotY != 0) {
            WaistRotY = other.WaistRotY;
          }
          if (other.WaistRotZ != 0) {
            WaistRotZ = other.WaistRotZ;
          }
          if (other.AimRotX != 0) {
            AimRotX = other.AimRotX;
          }
          if (other.AimRotY != 0) {
            AimRotY = other.AimRotY;
          }
          if (other.AimRotZ != 0) {
            AimRotZ = other.AimRotZ;
          }
          if (other.RedRotX != 0) {
            RedRotX = other.RedRotX;
          }
          if (other.RedRotY != 0) {
            RedRotY = other.RedRotY;
          }
          if (other.RedRotZ != 0) {
            RedRotZ = other.RedRotZ;
          }
          if (other.Sight4RotX != 0) {
            Sight4RotX = other.Sight4RotX;
          }
          if (other.Sight4RotY != 0) {
            Sight4RotY = other.Sight4RotY;
          }
          if (other.Sight4RotZ != 0) {
            Sight4RotZ = other.Sight4RotZ;
          }
          if (other.Sight6RotX != 0) {
            Sight6RotX = other.Sight6RotX;
          }
          if (other.Sight6RotY != 0) {
            Sight6RotY = other.Sight6RotY;
          }
          if (other.Sight6RotZ != 0) {
            Sight6RotZ = other.Sight6RotZ;
          }
          if (other.Sight8RotX != 0) {
            Sight8RotX = other.Sight8RotX;
          }
          if (other.Sight8RotY != 0) {
            Sight8RotY = other.Sight8RotY;
          }
          if (other.Sight8RotZ != 0) {
            Sight8RotZ = other.Sight8RotZ;
          }
          if (other.WaistRandom != 0) {
            WaistRandom = other.WaistRandom;
          }
          if (other.AimRandom != 0) {
            AimRandom = other.AimRandom;
          }
          if (other.RedRandom != 0) {
            RedRandom = other.RedRandom;
          }
          if (other.Sight4Random != 0) {
            Sight4Random = other.Sight4Random;
          }
          if (other.Sight6Random != 0) {
            Sight6Random = other.Sight6Random;
          }
          if (other.Sight8Random != 0) {
            Sight8Random = other.Sight8Random;
          }
          if (other.WaistTime != 0) {
            WaistTime = other.WaistTime;
          }
          if (other.AimTime != 0) {
            AimTime = other.AimTime;
          }
          if (other.RedTime != 0) {
            RedTime = other.RedTime;
          }
          if (other.Sight4Time != 0) {
            Sight4Time = other.Sight4Time;
          }
          if (other.Sight6Time != 0) {
            Sight6Time = other.Sight6Time;
          }
          if (other.Sight8Time != 0) {
            Sight8Time = other.Sight8Time;
          }
          // TimeRegress follows the same rule as every other field: plain replacement, with no
          // adding, averaging or taking a maximum.
          if (other.TimeRegress != 0) {
            TimeRegress = other.TimeRegress;
          }
          if (other.WaistShakeRotZ != 0) {
            WaistShakeRotZ = other.WaistShakeRotZ;
          }
          if (other.AimShakeRotZ != 0) {
            AimShakeRotZ = other.AimShakeRotZ;
          }
          if (other.RedShakeRotZ != 0) {
            RedShakeRotZ = other.RedShakeRotZ;
          }
          if (other.Sight4ShakeRotZ != 0) {
            Sight4ShakeRotZ = other.Sight4ShakeRotZ;
          }
          if (other.Sight6ShakeRotZ != 0) {
            Sight6ShakeRotZ = other.Sight6ShakeRotZ;
          }
          if (other.Sight8ShakeRotZ != 0) {
            Sight8ShakeRotZ = other.Sight8ShakeRotZ;
          }
          // SpeedShakeRotZ, field 62, is the last field handled. A field added to the message
          // needs its own branch here, or object merges leave it unchanged.
          if (other.SpeedShakeRotZ != 0) {
            SpeedShakeRotZ = other.SpeedShakeRotZ;
          }
        }

        /// <summary>
        /// Decodes wire data into this instance, reading one tag per loop pass and dispatching on
        /// its full value: the field number times 8, plus wire type 0 for varint. Values already
        /// set are overwritten by what is read, and when a field appears more than once the last
        /// occurrence wins. Unlike the object merge, an explicitly encoded zero does replace the
        /// current value here.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // ReadTag yields 0 once the input or the current length limit is used up, which ends the
          // loop; a tag of 0 is never a valid field.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              // Any tag not listed below is skipped without error, so data carrying extra fields
              // still loads. This includes a known field number sent with a wire type other than
              // varint. Skipped fields are not stored anywhere on this instance.
              default:
                input.SkipLastField();
                break;
              // Tag 8 is field 1 with wire type 0. Each following case adds 8, so field n is
              // matched by tag 8n.
              case 8: {
                // ReadInt32 reads a varint and keeps its low 32 bits, which is how the ten-byte
                // negative encoding counted in CalculateSize comes back as a negative int.
                WaistStartTime = input.ReadInt32();
                break;
              }
              case 16: {
                WaistStartWave = input.ReadInt32();
                break;
              }
              case 24: {
                WaistEndTime = input.ReadInt32();
                break;
              }
              case 32: {
                WaistEndWave = input.ReadInt32();
                break;
              }
              case 40: {
                AimStartTime = input.ReadInt32();
                break;
              }
              case 48: {
                AimStartWave = input.ReadInt32();
                break;
              }
              case 56: {
                AimEndTime = input.ReadInt32();
                break;
              }
              case 64: {
                AimEndWave = input.ReadInt32();
                break;
              }
              case 72: {
                RedStartTime = input.ReadInt32();
                break;
              }
              case 80: {
                RedStartWave = input.ReadInt32();
                break;
              }
              case 88: {
                RedEndTime = input.ReadInt32();
                break;
              }
              case 96: {
                RedEndWave = input.ReadInt32();
                break;
              }
              case 104: {
                StartTime4X = input.ReadInt32();
                break;
              }
              case 112: {
                StartWave4X = input.ReadInt32();
                break;
              }
              case 120: {
                EndTime4X = input.ReadInt32();
                break;
              }
              // Tag 128 is field 16, the first whose tag arrives as two bytes on the wire. ReadTag
              // has already combined those bytes, so the case compares against the decoded number,
              // not the raw bytes.
              case 128: {
                EndWave4X = input.ReadInt32();
                break;
              }
              case 136: {
                StartTime6X = input.ReadInt32();
                break;
              }
              case 144: {
                StartWave6X = input.ReadInt32();
                break;
              }
              case 152: {
                EndTime6X = input.ReadInt32();
                break;
              }
              case 160: {
                EndWave6X = input.ReadInt32();
                break;
              }
              case 168: {
                StartTime8X = input.ReadInt32();
                break;
              }
              case 176: {
                StartWave8X = input.ReadInt32();
                break;
              }
              case 184: {
                EndTime8X = input.ReadInt32();
                break;
              }
              case 192: {
                EndWave8X = input.ReadInt32();
                break;
              }
              case 200: {
                WaistRotX = input.ReadInt32();
                break;
              }
              case 208: {
                WaistRotY = input.ReadInt32();
                break;
              }
              case 216: {
                WaistRotZ = input.ReadInt32();
                break;
              }
              case 224: {
                AimRotX = input.ReadInt32();
                break;
              }
              case 232: {
                AimRotY = input.ReadInt32();
                break;
              }
              case 240: {
                AimRotZ = input.ReadInt32();
                break;
              }
              case 248: {
                RedRotX = input.ReadInt32();
                break;
              }
              // Tag 256 is field 32; like every case from 128 on, it spans two bytes on the wire
              // but appears here as its decoded value.
              case 256: {
                RedRotY = input.ReadInt32();
                break;
              }
              case 264: {
                RedRotZ = input.ReadInt32();
                break;
              }
              case 272: {
                Sight4RotX = input.ReadInt32();
                break;
              }
              case 280: {
                Sight4RotY = input.ReadInt32();
                break;
              }
              case 288: {
                Sight4RotZ = input.ReadInt32();
                break;
              }
              case 296: {
                Sight6RotX = input.ReadInt32();
                break;
              }
              case 304: {
                Sight6RotY = input.ReadInt32();
                break;
              }
              case 312: {
                Sight6RotZ = input.ReadInt32();
                break;
              }
              case 320: {
                Sight8RotX = input.ReadInt32();
                break;
              }
              case 328: {
                Sight8RotY = input.ReadInt32();
                break;
              }
              case 336: {
                Sight8RotZ = input.ReadInt32();
                break;
              }
              case 344: {
                WaistRandom = input.ReadInt32();
                break;
              }
              case 352: {
                AimRandom = input.ReadInt32();
                break;
              }
              case 360: {
                RedRandom = input.ReadInt32();
                break;
              }
              case 368: {
                Sight4Random = input.ReadInt32();
                break;
              }
              case 376: {
                Sight6Random = input.ReadInt32();
                break;
              }
              case 384: {
                Sight8Random = input.ReadInt32();
                break;
              }
              case 392: {
                WaistTime = input.ReadInt32();
                break;
              }
              case 400: {
                AimTime = input.ReadInt32();
                break;
              }
              case 408: {
                RedTime = input.ReadInt32();
                break;
              }
              case 416: {
                Sight4Time = input.ReadInt32();
                break;
              }
              case 424: {
                Sight6Time = input.ReadInt32();
                break;
              }
              case 432: {
                Sight8Time = input.ReadInt32();
                break;
              }
              case 440: {
                TimeRegress = input.ReadInt32();
                break;
              }
              case 448: {
                WaistShakeRotZ = input.ReadInt32();
                break;
              }
              case 456: {
                AimShakeRotZ = input.ReadInt32();
                break;
              }
              case 464: {
                RedShakeRotZ = input.ReadInt32();
                break;
              }
              case 472: {
                Sight4ShakeRotZ = input.ReadInt32();
                break;
              }
              case 480: {
                Sight6ShakeRotZ = input.ReadInt32();
                break;
              }
              case 488: {
                Sight8ShakeRotZ = input.ReadInt32();
                break;
              }
              // Tag 496 is field 62, the highest field this message reads; any larger tag falls to
              // the default branch and is skipped.
              case 496: {
                SpeedShakeRotZ = input.ReadInt32();
                break;
              }
            }
          }
        }
      }

      /// <summary>
      ///GunSightUI
      /// </summary>
      public sealed partial class StSightUI : pb::IMessage<StSightUI> {

        /// <summary>Field number for the "init_range" field.</summary>
        public const int InitRangeFieldNumber = 1;
        /// <summary>
        /// Backing field for field 1; like every StSightUI field it is an int that starts at 0 in a
        /// new instance.
        /// </summary>
        private int initRange_;
        /// <summary>
        ///默认值		
        /// </summary>
        public int InitRange {
          get { return initRange_; }
          // Setters on StSightUI store any int as given, with no range check or clamping. Negative
          // values, or a max range below the base range, are accepted unchanged.
          set {
            initRange_ = value;
          }
        }

        /// <summary>Field number for the "aim_range" field.</summary>
        public const int AimRangeFieldNumber = 2;
        private int aimRange_;
        /// <summary>
        ///压枪后值 
        /// </summary>
        public int AimRange {
          get { return aimRange_; }
          set {
            aimRange_ = value;
          }
        }

        /// <summary>Field number for the "expand_range" field.</summary>
        public const int ExpandRangeFieldNumber = 3;
        private int expandRange_;
        /// <summary>
        ///每次射击后外扩范围	
        /// </summary>
        public int ExpandRange {
          get { return expandRange_; }
          set {
            expandRange_ = value;
          }
        }

        /// <summary>Field number for the "max_expand_range" field.</summary>
        public const int MaxExpandRangeFieldNumber = 4;
        /// <summary>
        /// Field 4. Nothing in this type ties it to ExpandRange or InitRange, so any relation
        /// between these values is left to the code that reads the config.
        /// </summary>
        private int maxExpandRange_;
        /// <summary>
        ///实弹值	
        /// </summary>
        public int MaxExpandRange {
          get { return maxExpandRange_; }
          set {
            maxExpandRange_ = value;
          }
        }

        /// <summary>Field number for the "expand_veloc" field.</summary>
        public const int ExpandVelocFieldNumber = 5;
        /// <summary>
        /// The same six-value layout repeats for the base, Move and Jump sets at field numbers 1 to
        /// 6, 7 to 12 and 13 to 18. Within each set the values run init, aim, expand, max expand,
        /// expand velocity and collapse velocity.
        /// </summary>
        private int expandVeloc_;
        /// <summary>
        ///初始射击外扩速率	
        /// </summary>
        public int ExpandVeloc {
          get { return expandVeloc_; }
          set {
            expandVeloc_ = value;
          }
        }

        /// <summary>Field number for the "collapse_veloc" field.</summary>
        public const int CollapseVelocFieldNumber = 6;
        private int collapseVeloc_;
        /// <summary>
        ///射击后回退速率	
        /// </summary>
        public int CollapseVeloc {
          get { return collapseVeloc_; }
          set {
            collapseVeloc_ = value;
          }
        }

        /// <summary>Field number for the "move_init_range" field.</summary>
        public const int MoveInitRangeFieldNumber = 7;
        private int moveInitRange_;
        /// <summary>
        ///奔跑基础值
        /// </summary>
        public int MoveInitRange {
          get { return moveInitRange_; }
          set {
            moveInitRange_ = value;
          }
        }

        /// <summary>Field number for the "move_aim_range" field.</summary>
        public const int MoveAimRangeFieldNumber = 8;
        private int moveAimRange_;
        /// <summary>
        ///压枪后值
        /// </summary>
        public int MoveAimRange {
          get { return moveAimRange_; }
          set {
            moveAimRange_ = value;
          }
        }

        /// <summary>Field number for the "move_expand_range" field.</summary>
        public const int MoveExpandRangeFieldNumber = 9;
        private int moveExpandRange_;
        /// <summary>
        ///回退范围	
        /// </summary>
        public int MoveExpandRange {
          get { return moveExpandRange_; }
          set {
            moveExpandRange_ = value;
          }
        }

        /// <summary>Field number for the "move_max_expand_range" field.</summary>
        public const int MoveMaxExpandRangeFieldNumber = 10;
        private int moveMaxExpandRange_;
        /// <summary>
        ///实弹值
        /// </summary>
        public int MoveMaxExpandRange {
          get { return moveMaxExpandRange_; }
          set {
            moveMaxExpandRange_ = value;
          }
        }

        /// <summary>Field number for the "move_expand_veloc" field.</summary>
        public const int MoveExpandVelocFieldNumber = 11;
        private int moveExpandVeloc_;
        /// <summary>
        ///起跑速度
        /// </summary>
        public int MoveExpandVeloc {
          get { return moveExpandVeloc_; }
          set {
            moveExpandVeloc_ = value;
          }
        }

        /// <summary>Field number for the "move_collapse_veloc" field.</summary>
        public const int MoveCollapseVelocFieldNumber = 12;
        private int moveCollapseVeloc_;
        /// <summary>
        ///回退速度	
        /// </summary>
        public int MoveCollapseVeloc {
          get { return moveCollapseVeloc_; }
          set {
            moveCollapseVeloc_ = value;
          }
        }

        /// <summary>Field number for the "jump_init_range" field.</summary>
        public const int JumpInitRangeFieldNumber = 13;
        private int jumpInitRange_;
        /// <summary>
        ///跳跃基础值	
        /// </summary>
        public int JumpInitRange {
          get { return jumpInitRange_; }
          set {
            jumpInitRange_ = value;
          }
        }

        /// <summary>Field number for the "jump_aim_range" field.</summary>
        public const int JumpAimRangeFieldNumber = 14;
        private int jumpAimRange_;
        /// <summary>
        ///压枪后值
        /// </summary>
        public int JumpAimRange {
          get { return jumpAimRange_; }
          set {
            jumpAimRange_ = value;
          }
        }

        /// <summary>Field number for the "jump_expand_range" field.</summary>
        public const int JumpExpandRangeFieldNumber = 15;
        private int jumpExpandRange_;
        /// <summary>
        ///回退范围 
        /// </summary>
        public int JumpExpandRange {
          get { return jumpExpandRange_; }
          set {
            jumpExpandRange_ = value;
          }
        }

        /// <summary>Field number for the "jump_max_expand_range" field.</summary>
        public const int JumpMaxExpandRangeFieldNumber = 16;
        private int jumpMaxExpandRange_;
        /// <summary>
        /// Field 16; on the wire it and fields 17 and 18 take a two-byte tag, while fields 1 to 15
        /// take one byte.
        /// </summary>
        public int JumpMaxExpandRange {
          get { return jumpMaxExpandRange_; }
          set {
            jumpMaxExpandRange_ = value;
          }
        }

        /// <summary>Field number for the "jump_expand_veloc" field.</summary>
        public const int JumpExpandVelocFieldNumber = 17;
        private int jumpExpandVeloc_;
        /// <summary>
        ///起跳速度	
        /// </summary>
        public int JumpExpandVeloc {
          get { return jumpExpandVeloc_; }
          set {
            jumpExpandVeloc_ = value;
          }
        }

        /// <summary>Field number for the "jump_collapse_veloc" field.</summary>
        public const int JumpCollapseVelocFieldNumber = 18;
        private int jumpCollapseVeloc_;
        /// <summary>
        ///回退速度	
        /// </summary>
        public int JumpCollapseVeloc {
          get { return jumpCollapseVeloc_; }
          set {
            jumpCollapseVeloc_ = value;
          }
        }

        /// <summary>
        /// Leaves all 18 fields at 0; the copy constructor chains to it before copying.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightUI() {
        }

        /// <summary>
        /// Copies all 18 backing fields directly, bypassing the setters. Because every field is an
        /// int, the copy shares nothing with other. A null other throws NullReferenceException on
        /// the first read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightUI(StSightUI other) : this() {
          // Fields are copied in field-number order. A field added to the class must be added here
          // too, or Clone leaves it at 0.
          initRange_ = other.initRange_;
          aimRange_ = other.aimRange_;
          expandRange_ = other.expandRange_;
          maxExpandRange_ = other.maxExpandRange_;
          expandVeloc_ = other.expandVeloc_;
          collapseVeloc_ = other.collapseVeloc_;
          moveInitRange_ = other.moveInitRange_;
          moveAimRange_ = other.moveAimRange_;
          moveExpandRange_ = other.moveExpandRange_;
          moveMaxExpandRange_ = other.moveMaxExpandRange_;
          moveExpandVeloc_ = other.moveExpandVeloc_;
          moveCollapseVeloc_ = other.moveCollapseVeloc_;
          jumpInitRange_ = other.jumpInitRange_;
          jumpAimRange_ = other.jumpAimRange_;
          jumpExpandRange_ = other.jumpExpandRange_;
          jumpMaxExpandRange_ = other.jumpMaxExpandRange_;
          jumpExpandVeloc_ = other.jumpExpandVeloc_;
          jumpCollapseVeloc_ = other.jumpCollapseVeloc_;
        }

        /// <summary>
        /// Exposes the static parser for reading StSightUI from bytes or streams; every caller gets
        /// the same instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StSightUI> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Looks up this message's descriptor by position 4 among the nested types of
          // GunSightAim, so it depends on the declared order of those nested messages. A different
          // order would return another message's descriptor.
          get { return global::NConfig.GunSightAim.Descriptor.NestedTypes[4]; }
        }

        /// <summary>
        /// Explicit IMessage.Descriptor implementation that forwards to the static property, so
        /// access through the interface and direct access see the same descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Returns an independent copy through the copy constructor; changing the clone does not
        /// affect this instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StSightUI Clone() {
          return new StSightUI(this);
        }

        /// <summary>
        /// The as cast turns null, and any object that is not a StSightUI, into null before the
        /// typed Equals overload is called, so the comparison itself runs in one place.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StSightUI);
        }
      }

    }
    #endregion
  }

}

#endregion Designer generated code
