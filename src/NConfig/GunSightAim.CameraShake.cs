/*
 * Holds a camera shake settings message nested inside GunSightAim as a flat set of int32 values
 * that can be compared, hashed, printed and written in protobuf wire format. Equals and
 * GetHashCode walk the same list of 62 fields, so two messages that compare equal always hash
 * alike. GetHashCode and WriteTo both skip fields whose value is zero, so a zero field behaves
 * like an unset one: it adds nothing to the hash and writes no bytes. The properties shown here
 * store whatever int they are given, with no range check, and each touches only its own backing
 * field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  /// <summary>Holds static info for the message "GunSightAim"</summary>
  public sealed partial class GunSightAim : pb::IMessage<GunSightAim> {

    #region Nested types and interfaces

    /// <summary>Nested types and interfaces for the message "GunSightAim"</summary>
    public static partial class Types {
      public sealed partial class StCameraShake : pb::IMessage<StCameraShake> {

        /// <summary>Field number for the "Sight8Random" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8Random {
          // Returns the stored value unchanged; 0 is the value WriteTo and GetHashCode treat as
          // absent.
          get { return sight8Random_; }
          set {
            // Any int is accepted, negatives included; a negative value still serializes, but
            // WriteInt32 sign-extends it to 64 bits and writes a ten-byte varint.
            sight8Random_ = value;
          }
        }

        /// <summary>Field number for the "WaistTime" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistTime {
          get { return waistTime_; }
          set {
            // Assigning 0 makes WriteTo skip this field, so after a write and read it cannot be
            // told apart from a field that was never set.
            waistTime_ = value;
          }
        }

        /// <summary>Field number for the "AimTime" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimTime {
          get { return aimTime_; }
          set {
            // Setting this value leaves every other field as it was; there is no cross-field
            // validation, so related time values may disagree.
            aimTime_ = value;
          }
        }

        /// <summary>Field number for the "RedTime" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedTime {
          get { return redTime_; }
          set {
            // Plain store with no clamping, so a negative or very large time is kept exactly as
            // given and written as is.
            redTime_ = value;
          }
        }

        /// <summary>Field number for the "Sight4Time" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4Time {
          get { return sight4Time_; }
          set {
            // Same plain store pattern; Equals, GetHashCode and WriteTo read it through the
            // property rather than the backing field.
            sight4Time_ = value;
          }
        }

        /// <summary>Field number for the "Sight6Time" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6Time {
          get { return sight6Time_; }
          set {
            sight6Time_ = value;
          }
        }

        /// <summary>Field number for the "Sight8Time" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8Time {
          get { return sight8Time_; }
          set {
            sight8Time_ = value;
          }
        }

        /// <summary>Field number for the "TimeRegress" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int TimeRegress {
          get { return timeRegress_; }
          set {
            // Compared and written just before the ShakeRotZ group; its tag in WriteTo is 184, 3,
            // which works out to 56 + 3 * 128 = 440 = 55 << 3, field 55.
            timeRegress_ = value;
          }
        }

        /// <summary>Field number for the "WaistShakeRotZ" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaistShakeRotZ {
          get { return waistShakeRotZ_; }
          set {
            // WriteTo writes this field with tag 192, 3, that is 64 + 384 = 448 = 56 << 3, field
            // 56.
            waistShakeRotZ_ = value;
          }
        }

        /// <summary>Field number for the "AimShakeRotZ" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AimShakeRotZ {
          get { return aimShakeRotZ_; }
          set {
            aimShakeRotZ_ = value;
          }
        }

        /// <summary>Field number for the "RedShakeRotZ" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RedShakeRotZ {
          get { return redShakeRotZ_; }
          set {
            redShakeRotZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight4ShakeRotZ" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight4ShakeRotZ {
          get { return sight4ShakeRotZ_; }
          set {
            sight4ShakeRotZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight6ShakeRotZ" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight6ShakeRotZ {
          get { return sight6ShakeRotZ_; }
          set {
            sight6ShakeRotZ_ = value;
          }
        }

        /// <summary>Field number for the "Sight8ShakeRotZ" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Sight8ShakeRotZ {
          get { return sight8ShakeRotZ_; }
          set {
            sight8ShakeRotZ_ = value;
          }
        }

        /// <summary>Field number for the "SpeedShakeRotZ" field.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SpeedShakeRotZ {
          get { return speedShakeRotZ_; }
          set {
            // Highest-numbered field in the message; WriteTo emits it last with tag bytes 240, 3,
            // which encode field 62.
            speedShakeRotZ_ = value;
          }
        }

        /// <summary>
        /// Sends any object to the typed overload; the as cast turns null or an object of another
        /// type into null, which that overload reports as not equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as StCameraShake);
        }

        /// <summary>
        /// Value equality over all 62 int fields, compared with != one by one; the first difference
        /// ends the scan with false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StCameraShake other) {
          // A null argument is never equal, so the result of an as cast can be passed straight in.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          // The same instance is equal to itself without reading any field.
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Fields are compared in field-number order; the order only changes how soon a mismatch
          // stops the scan, not the result.
          if (WaistStartTime != other.WaistStartTime) return false;
          if (WaistStartWave != other.WaistStartWave) return false;
          if (WaistEndTime != other.WaistEndTime) return false;
          if (WaistEndWave != other.WaistEndWave) return false;
          if (AimStartTime != other.AimStartTime) return false;
          if (AimStartWave != other.AimStartWave) return false;
          if (AimEndTime != other.AimEndTime) return false;
          if (AimEndWave != other.AimEndWave) return false;
          if (RedStartTime != other.RedStartTime) return false;
          if (RedStartWave != other.RedStartWave) return false;
          if (RedEndTime != other.RedEndTime) return false;
          if (RedEndWave != other.RedEndWave) return false;
          if (StartTime4X != other.StartTime4X) return false;
          if (StartWave4X != other.StartWave4X) return false;
          if (EndTime4X != other.EndTime4X) return false;
          if (EndWave4X != other.EndWave4X) return false;
          if (StartTime6X != other.StartTime6X) return false;
          if (StartWave6X != other.StartWave6X) return false;
          if (EndTime6X != other.EndTime6X) return false;
          if (EndWave6X != other.EndWave6X) return false;
          if (StartTime8X != other.StartTime8X) return false;
          if (StartWave8X != other.StartWave8X) return false;
          if (EndTime8X != other.EndTime8X) return false;
          if (EndWave8X != other.EndWave8X) return false;
          if (WaistRotX != other.WaistRotX) return false;
          if (WaistRotY != other.WaistRotY) return false;
          if (WaistRotZ != other.WaistRotZ) return false;
          if (AimRotX != other.AimRotX) return false;
          if (AimRotY != other.AimRotY) return false;
          if (AimRotZ != other.AimRotZ) return false;
          if (RedRotX != other.RedRotX) return false;
          if (RedRotY != other.RedRotY) return false;
          if (RedRotZ != other.RedRotZ) return false;
          if (Sight4RotX != other.Sight4RotX) return false;
          if (Sight4RotY != other.Sight4RotY) return false;
          if (Sight4RotZ != other.Sight4RotZ) return false;
          if (Sight6RotX != other.Sight6RotX) return false;
          if (Sight6RotY != other.Sight6RotY) return false;
          if (Sight6RotZ != other.Sight6RotZ) return false;
          if (Sight8RotX != other.Sight8RotX) return false;
          if (Sight8RotY != other.Sight8RotY) return false;
          if (Sight8RotZ != other.Sight8RotZ) return false;
          if (WaistRandom != other.WaistRandom) return false;
          if (AimRandom != other.AimRandom) return false;
          if (RedRandom != other.RedRandom) return false;
          if (Sight4Random != other.Sight4Random) return false;
          if (Sight6Random != other.Sight6Random) return false;
          if (Sight8Random != other.Sight8Random) return false;
          if (WaistTime != other.WaistTime) return false;
          if (AimTime != other.AimTime) return false;
          if (RedTime != other.RedTime) return false;
          if (Sight4Time != other.Sight4Time) return false;
          if (Sight6Time != other.Sight6Time) return false;
          if (Sight8Time != other.Sight8Time) return false;
          if (TimeRegress != other.TimeRegress) return false;
          if (WaistShakeRotZ != other.WaistShakeRotZ) return false;
          if (AimShakeRotZ != other.AimShakeRotZ) return false;
          if (RedShakeRotZ != other.RedShakeRotZ) return false;
          if (Sight4ShakeRotZ != other.Sight4ShakeRotZ) return false;
          if (Sight6ShakeRotZ != other.Sight6ShakeRotZ) return false;
          if (Sight8ShakeRotZ != other.Sight8ShakeRotZ) return false;
          // A new field must be added here, in GetHashCode and in WriteTo; otherwise two messages
          // that differ only in that field compare equal and hash alike.
          if (SpeedShakeRotZ != other.SpeedShakeRotZ) return false;
          // Reached only when every one of the 62 fields matches.
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // The seed of 1 means a message with every field zero hashes to 1.
          int hash = 1;
          // Each non-zero field is XORed in, and Int32.GetHashCode returns the value itself, so
          // WaistStartTime = 3 turns hash 1 into 1 ^ 3 = 2; for ints the zero check changes
          // nothing, since 0 hashes to 0.
          if (WaistStartTime != 0) hash ^= WaistStartTime.GetHashCode();
          if (WaistStartWave != 0) hash ^= WaistStartWave.GetHashCode();
          if (WaistEndTime != 0) hash ^= WaistEndTime.GetHashCode();
          if (WaistEndWave != 0) hash ^= WaistEndWave.GetHashCode();
          if (AimStartTime != 0) hash ^= AimStartTime.GetHashCode();
          if (AimStartWave != 0) hash ^= AimStartWave.GetHashCode();
          if (AimEndTime != 0) hash ^= AimEndTime.GetHashCode();
          if (AimEndWave != 0) hash ^= AimEndWave.GetHashCode();
          if (RedStartTime != 0) hash ^= RedStartTime.GetHashCode();
          if (RedStartWave != 0) hash ^= RedStartWave.GetHashCode();
          if (RedEndTime != 0) hash ^= RedEndTime.GetHashCode();
          if (RedEndWave != 0) hash ^= RedEndWave.GetHashCode();
          if (StartTime4X != 0) hash ^= StartTime4X.GetHashCode();
          if (StartWave4X != 0) hash ^= StartWave4X.GetHashCode();
          if (EndTime4X != 0) hash ^= EndTime4X.GetHashCode();
          if (EndWave4X != 0) hash ^= EndWave4X.GetHashCode();
          if (StartTime6X != 0) hash ^= StartTime6X.GetHashCode();
          if (StartWave6X != 0) hash ^= StartWave6X.GetHashCode();
          if (EndTime6X != 0) hash ^= EndTime6X.GetHashCode();
          if (EndWave6X != 0) hash ^= EndWave6X.GetHashCode();
          if (StartTime8X != 0) hash ^= StartTime8X.GetHashCode();
          if (StartWave8X != 0) hash ^= StartWave8X.GetHashCode();
          if (EndTime8X != 0) hash ^= EndTime8X.GetHashCode();
          if (EndWave8X != 0) hash ^= EndWave8X.GetHashCode();
          if (WaistRotX != 0) hash ^= WaistRotX.GetHashCode();
          if (WaistRotY != 0) hash ^= WaistRotY.GetHashCode();
          if (WaistRotZ != 0) hash ^= WaistRotZ.GetHashCode();
          // XOR ignores order and cancels repeats: if AimRotX and AimRotY both hold 5, then 5 ^ 5
          // = 0 and the hash matches a message with both at zero, so equal hashes do not mean
          // Equals returns true.
          if (AimRotX != 0) hash ^= AimRotX.GetHashCode();
          if (AimRotY != 0) hash ^= AimRotY.GetHashCode();
          if (AimRotZ != 0) hash ^= AimRotZ.GetHashCode();
          if (RedRotX != 0) hash ^= RedRotX.GetHashCode();
          if (RedRotY != 0) hash ^= RedRotY.GetHashCode();
          if (RedRotZ != 0) hash ^= RedRotZ.GetHashCode();
          if (Sight4RotX != 0) hash ^= Sight4RotX.GetHashCode();
          if (Sight4RotY != 0) hash ^= Sight4RotY.GetHashCode();
          if (Sight4RotZ != 0) hash ^= Sight4RotZ.GetHashCode();
          if (Sight6RotX != 0) hash ^= Sight6RotX.GetHashCode();
          if (Sight6RotY != 0) hash ^= Sight6RotY.GetHashCode();
          if (Sight6RotZ != 0) hash ^= Sight6RotZ.GetHashCode();
          if (Sight8RotX != 0) hash ^= Sight8RotX.GetHashCode();
          if (Sight8RotY != 0) hash ^= Sight8RotY.GetHashCode();
          if (Sight8RotZ != 0) hash ^= Sight8RotZ.GetHashCode();
          if (WaistRandom != 0) hash ^= WaistRandom.GetHashCode();
          if (AimRandom != 0) hash ^= AimRandom.GetHashCode();
          if (RedRandom != 0) hash ^= RedRandom.GetHashCode();
          if (Sight4Random != 0) hash ^= Sight4Random.GetHashCode();
          if (Sight6Random != 0) hash ^= Sight6Random.GetHashCode();
          if (Sight8Random != 0) hash ^= Sight8Random.GetHashCode();
          if (WaistTime != 0) hash ^= WaistTime.GetHashCode();
          if (AimTime != 0) hash ^= AimTime.GetHashCode();
          if (RedTime != 0) hash ^= RedTime.GetHashCode();
          if (Sight4Time != 0) hash ^= Sight4Time.GetHashCode();
          if (Sight6Time != 0) hash ^= Sight6Time.GetHashCode();
          if (Sight8Time != 0) hash ^= Sight8Time.GetHashCode();
          if (TimeRegress != 0) hash ^= TimeRegress.GetHashCode();
          if (WaistShakeRotZ != 0) hash ^= WaistShakeRotZ.GetHashCode();
          if (AimShakeRotZ != 0) hash ^= AimShakeRotZ.GetHashCode();
          if (RedShakeRotZ != 0) hash ^= RedShakeRotZ.GetHashCode();
          if (Sight4ShakeRotZ != 0) hash ^= Sight4ShakeRotZ.GetHashCode();
          if (Sight6ShakeRotZ != 0) hash ^= Sight6ShakeRotZ.GetHashCode();
          if (Sight8ShakeRotZ != 0) hash ^= Sight8ShakeRotZ.GetHashCode();
          if (SpeedShakeRotZ != 0) hash ^= SpeedShakeRotZ.GetHashCode();
          // Equal messages always get the same hash, because this method reads the same fields
          // that Equals compares.
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // Formats the message as JSON text through the protobuf JsonFormatter diagnostic entry
          // point, for logs and the debugger.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes each non-zero field in ascending field-number order as a varint tag, which is the
        /// field number shifted left by three with wire type 0, followed by the int32 value; a
        /// message whose fields are all zero writes no bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (WaistStartTime != 0) {
            // Tag 8 is field 1 with wire type 0: 1 << 3 | 0 = 8.
            output.WriteRawTag(8);
            // WriteInt32 writes the value as a varint: 0 to 127 takes one byte, 128 takes two, and
            // any negative value takes ten.
            output.WriteInt32(WaistStartTime);
          }
          if (WaistStartWave != 0) {
            output.WriteRawTag(EndWave4XFieldNumber);
            output.WriteInt32(WaistStartWave);
          }
          if (WaistEndTime != 0) {
            output.WriteRawTag(EndWave8XFieldNumber);
            output.WriteInt32(WaistEndTime);
          }
          if (WaistEndWave != 0) {
            output.WriteRawTag(RedRotYFieldNumber);
            output.WriteInt32(WaistEndWave);
          }
          if (AimStartTime != 0) {
            output.WriteRawTag(Sight8RotXFieldNumber);
            output.WriteInt32(AimStartTime);
          }
          if (AimStartWave != 0) {
            output.WriteRawTag(Sight8RandomFieldNumber);
            output.WriteInt32(AimStartWave);
          }
          if (AimEndTime != 0) {
            output.WriteRawTag(WaistShakeRotZFieldNumber);
            output.WriteInt32(AimEndTime);
          }
          if (AimEndWave != 0) {
            // From here the tags are literals: 64 = 8 << 3, so AimEndWave is written as field 8.
            output.WriteRawTag(64);
            output.WriteInt32(AimEndWave);
          }
          if (RedStartTime != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(RedStartTime);
          }
          if (RedStartWave != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(RedStartWave);
          }
          if (RedEndTime != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(RedEndTime);
          }
          if (RedEndWave != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(RedEndWave);
          }
          if (StartTime4X != 0) {
            // Each step up in field number adds 8 to the tag: 104 = 13 << 3, so StartTime4X is
            // field 13.
            output.WriteRawTag(104);
            output.WriteInt32(StartTime4X);
          }
          if (StartWave4X != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(StartWave4X);
          }
          if (EndTime4X != 0) {
            // 120 = 15 << 3 is the last tag that fits in one byte, because each varint byte
            // carries only seven value bits.
            output.WriteRawTag(120);
            output.WriteInt32(EndTime4X);
          }
          if (EndWave4X != 0) {
            // Field 16 gives tag 16 << 3 = 128, which needs two varint bytes: the low seven bits
            // are 0 with the continuation bit set, giving 128, and the next byte is 1, hence (128,
            // 1).
            output.WriteRawTag(128, 1);
            output.WriteInt32(EndWave4X);
          }
          if (StartTime6X != 0) {
            output.WriteRawTag(136, 1);
            output.WriteInt32(StartTime6X);
          }
          if (StartWave6X != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(StartWave6X);
          }
          if (EndTime6X != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(EndTime6X);
          }
          if (EndWave6X != 0) {
            output.WriteRawTag(160, 1);
            output.WriteInt32(EndWave6X);
          }
          if (StartTime8X != 0) {
            output.WriteRawTag(168, 1);
            output.WriteInt32(StartTime8X);
          }
          if (StartWave8X != 0) {
            output.WriteRawTag(176, 1);
            output.WriteInt32(StartWave8X);
          }
          if (EndTime8X != 0) {
            output.WriteRawTag(184, 1);
            output.WriteInt32(EndTime8X);
          }
          if (EndWave8X != 0) {
            output.WriteRawTag(192, 1);
            output.WriteInt32(EndWave8X);
          }
          if (WaistRotX != 0) {
            // The two-byte tags decode as first byte minus 128, plus 128 times the second: 200, 1
            // gives 72 + 128 = 200 = 25 << 3, field 25.
            output.WriteRawTag(200, 1);
            output.WriteInt32(WaistRotX);
          }
          if (WaistRotY != 0) {
            output.WriteRawTag(208, 1);
            output.WriteInt32(WaistRotY);
          }
          if (WaistRotZ != 0) {
            output.WriteRawTag(216, 1);
            output.WriteInt32(WaistRotZ);
          }
          if (AimRotX != 0) {
            output.WriteRawTag(224, 1);
            output.WriteInt32(AimRotX);
          }
          if (AimRotY != 0) {
            output.WriteRawTag(232, 1);
            output.WriteInt32(AimRotY);
          }
          if (AimRotZ != 0) {
            output.WriteRawTag(240, 1);
            output.WriteInt32(AimRotZ);
          }
          if (RedRotX != 0) {
            output.WriteRawTag(248, 1);
            output.WriteInt32(RedRotX);
          }
          if (RedRotY != 0) {
            // 128, 2 encodes 0 + 2 * 128 = 256 = 32 << 3, so RedRotY is field 32.
            output.WriteRawTag(128, 2);
            output.WriteInt32(RedRotY);
          }
          if (RedRotZ != 0) {
            output.WriteRawTag(136, 2);
            output.WriteInt32(RedRotZ);
          }
          if (Sight4RotX != 0) {
            output.WriteRawTag(144, 2);
            output.WriteInt32(Sight4RotX);
          }
          if (Sight4RotY != 0) {
            output.WriteRawTag(152, 2);
            output.WriteInt32(Sight4RotY);
          }
          if (Sight4RotZ != 0) {
            output.WriteRawTag(160, 2);
            output.WriteInt32(Sight4RotZ);
          }
          if (Sight6RotX != 0) {
            output.WriteRawTag(168, 2);
            output.WriteInt32(Sight6RotX);
          }
          if (Sight6RotY != 0) {
            output.WriteRawTag(176, 2);
            output.WriteInt32(Sight6RotY);
          }
          if (Sight6RotZ != 0) {
            output.WriteRawTag(184, 2);
            output.WriteInt32(Sight6RotZ);
          }
          if (Sight8RotX != 0) {
            output.WriteRawTag(192, 2);
            output.WriteInt32(Sight8RotX);
          }
          if (Sight8RotY != 0) {
            output.WriteRawTag(200, 2);
            output.WriteInt32(Sight8RotY);
          }
          if (Sight8RotZ != 0) {
            output.WriteRawTag(208, 2);
            output.WriteInt32(Sight8RotZ);
          }
          if (WaistRandom != 0) {
            // 216, 2 encodes 88 + 256 = 344 = 43 << 3, so WaistRandom is field 43.
            output.WriteRawTag(216, 2);
            output.WriteInt32(WaistRandom);
          }
          if (AimRandom != 0) {
            output.WriteRawTag(224, 2);
            output.WriteInt32(AimRandom);
          }
          if (RedRandom != 0) {
            output.WriteRawTag(232, 2);
            output.WriteInt32(RedRandom);
          }
          if (Sight4Random != 0) {
            output.WriteRawTag(240, 2);
            output.WriteInt32(Sight4Random);
          }
          if (Sight6Random != 0) {
            output.WriteRawTag(248, 2);
            output.WriteInt32(Sight6Random);
          }
          if (Sight8Random != 0) {
            // 128, 3 encodes 384 = 48 << 3, so Sight8Random is field 48.
            output.WriteRawTag(128, 3);
            output.WriteInt32(Sight8Random);
          }
          if (WaistTime != 0) {
            // 136, 3 encodes 8 + 384 = 392 = 49 << 3, so WaistTime is field 49.
            output.WriteRawTag(136, 3);
            output.WriteInt32(WaistTime);
          }
          if (AimTime != 0) {
            output.WriteRawTag(144, 3);
            output.WriteInt32(AimTime);
          }
          if (RedTime != 0) {
            output.WriteRawTag(152, 3);
            output.WriteInt32(RedTime);
          }
          if (Sight4Time != 0) {
            output.WriteRawTag(160, 3);
            output.WriteInt32(Sight4Time);
          }
          if (Sight6Time != 0) {
            output.WriteRawTag(168, 3);
            output.WriteInt32(Sight6Time);
          }
          if (Sight8Time != 0) {
            output.WriteRawTag(176, 3);
            output.WriteInt32(Sight8Time);
          }
          if (TimeRegress != 0) {
            output.WriteRawTag(184, 3);
            output.WriteInt32(TimeRegress);
          }
          if (WaistShakeRotZ != 0) {
            // The ShakeRotZ fields take consecutive tags from 192, 3 through 240, 3, fields 56 to
            // 62.
            output.WriteRawTag(192, 3);
            output.WriteInt32(WaistShakeRotZ);
          }
          if (AimShakeRotZ != 0) {
            output.WriteRawTag(200, 3);
            output.WriteInt32(AimShakeRotZ);
          }
          if (RedShakeRotZ != 0) {
            output.WriteRawTag(208, 3);
            output.WriteInt32(RedShakeRotZ);
          }
          if (Sight4ShakeRotZ != 0) {
            output.WriteRawTag(216, 3);
            output.WriteInt32(Sight4ShakeRotZ);
          }
          if (Sight6ShakeRotZ != 0) {
            output.WriteRawTag(224, 3);
            output.WriteInt32(Sight6ShakeRotZ);
          }
          if (Sight8ShakeRotZ != 0) {
            output.WriteRawTag(232, 3);
            output.WriteInt32(Sight8ShakeRotZ);
          }
          if (SpeedShakeRotZ != 0) {
            // 240, 3 encodes 112 + 384 = 496 = 62 << 3; every tag stays at two bytes or fewer
            // because the largest, 496, is below 16384. Changing any tag literal changes the wire
            // format and stops data already written from reading back into the same fields.
            output.WriteRawTag(240, 3);
            output.WriteInt32(SpeedShakeRotZ);
          }
        }

      }

    }
    #endregion

  }
}

#endregion Designer generated code
