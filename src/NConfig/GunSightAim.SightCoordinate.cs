/*
 * Stores fifty-four 32-bit integer values as a proto3 message nested inside GunSightAim.Types,
 * each exposed through a property that reads and writes its own backing field with no validation.
 * Equals compares every value one by one, GetHashCode folds the nonzero ones together with XOR,
 * and ToString hands the message to the Protobuf JSON formatter. WriteTo serializes the same
 * backing values to a CodedOutputStream as varint fields, emitting only those that are nonzero, in
 * the same order Equals checks them. No call order is required: every method reads the current
 * property values at the moment it runs.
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
    /// <summary>Container for nested types declared in the GunSightAim message type.</summary>
    public static partial class Types {
      public sealed partial class StSightCoordinate : pb::IMessage<StSightCoordinate> {
        /// <summary>
        /// The attribute lets a debugger set to Just My Code step over the accessors. The setter
        /// stores any int as is, negatives included; zero is the proto3 default, so WriteTo emits
        /// nothing for it and GetHashCode ignores it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera6XAngleX {
          get { return camera6XAngleX_; }
          set {
            camera6XAngleX_ = value;
          }
        }

        /// <summary>
        /// Every property feeds Equals and GetHashCode, so changing one after the message has been
        /// used as a dictionary or set key changes its hash and can leave that entry unreachable
        /// under its new value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera6XAngleY {
          get { return camera6XAngleY_; }
          set {
            camera6XAngleY_ = value;
          }
        }

        /// <summary>
        /// Angle values are kept raw: no wrapping or range check is applied, so 370 stays 370 and
        /// -90 stays -90.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera6XAngleZ {
          get { return camera6XAngleZ_; }
          set {
            camera6XAngleZ_ = value;
          }
        }

        /// <summary>
        /// Point values get no unit or scale in this class; the getter returns exactly the integer
        /// last set or read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera8XPointX {
          get { return camera8XPointX_; }
          set {
            camera8XPointX_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera8XPointY {
          get { return camera8XPointY_; }
          set {
            camera8XPointY_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera8XPointZ {
          get { return camera8XPointZ_; }
          set {
            camera8XPointZ_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera8XAngleX {
          get { return camera8XAngleX_; }
          set {
            camera8XAngleX_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera8XAngleY {
          get { return camera8XAngleY_; }
          set {
            camera8XAngleY_ = value;
          }
        }

        /// <summary>
        /// Last property in the comparison order; WriteTo writes it last, with the two-byte tag
        /// 176, 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Camera8XAngleZ {
          get { return camera8XAngleZ_; }
          set {
            camera8XAngleZ_ = value;
          }
        }

        /// <summary>Returns true if `other` has the same value.</summary>
        /// <param name="other">The other value to compare equality with.</param>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // The as cast yields null for any object that is not a StSightCoordinate, and the typed
          // overload turns null into false, so comparing with a string or another message type
          // returns false instead of throwing.
          return Equals(other as StSightCoordinate);
        }

        /// <summary>Returns true if `other` has the same value.</summary>
        /// <param name="other">The other value to compare equality with.</param>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StSightCoordinate other) {
          // A null argument is never equal, even though this instance exists.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          // The same reference returns true at once without reading any value.
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Values are compared with != on plain ints and the method stops at the first mismatch;
          // all fifty-four must match for true. A field added to the message has to be added here,
          // in GetHashCode and in WriteTo together, or equal-looking messages will disagree.
          if (MachineCameraPointX != other.MachineCameraPointX) return false;
          if (MachineCameraPointY != other.MachineCameraPointY) return false;
          if (MachineCameraPointZ != other.MachineCameraPointZ) return false;
          if (MachineCameraAngleX != other.MachineCameraAngleX) return false;
          if (MachineCameraAngleY != other.MachineCameraAngleY) return false;
          if (MachineCameraAngleZ != other.MachineCameraAngleZ) return false;
          if (RedSightPointX != other.RedSightPointX) return false;
          if (RedSightPointY != other.RedSightPointY) return false;
          if (RedSightPointZ != other.RedSightPointZ) return false;
          if (RedSightAngleX != other.RedSightAngleX) return false;
          if (RedSightAngleY != other.RedSightAngleY) return false;
          if (RedSightAngleZ != other.RedSightAngleZ) return false;
          if (Sight4XPointX != other.Sight4XPointX) return false;
          if (Sight4XPointY != other.Sight4XPointY) return false;
          if (Sight4XPointZ != other.Sight4XPointZ) return false;
          if (Sight4XAngleX != other.Sight4XAngleX) return false;
          if (Sight4XAngleY != other.Sight4XAngleY) return false;
          if (Sight4XAngleZ != other.Sight4XAngleZ) return false;
          if (Sight6XPointX != other.Sight6XPointX) return false;
          if (Sight6XPointY != other.Sight6XPointY) return false;
          if (Sight6XPointZ != other.Sight6XPointZ) return false;
          if (Sight6XAngleX != other.Sight6XAngleX) return false;
          if (Sight6XAngleY != other.Sight6XAngleY) return false;
          if (Sight6XAngleZ != other.Sight6XAngleZ) return false;
          if (Sight8XPointX != other.Sight8XPointX) return false;
          if (Sight8XPointY != other.Sight8XPointY) return false;
          if (Sight8XPointZ != other.Sight8XPointZ) return false;
          if (Sight8XAngleX != other.Sight8XAngleX) return false;
          if (Sight8XAngleY != other.Sight8XAngleY) return false;
          if (Sight8XAngleZ != other.Sight8XAngleZ) return false;
          if (RedCameraPointX != other.RedCameraPointX) return false;
          if (RedCameraPointY != other.RedCameraPointY) return false;
          if (RedCameraPointZ != other.RedCameraPointZ) return false;
          if (RedCameraAngleX != other.RedCameraAngleX) return false;
          if (RedCameraAngleY != other.RedCameraAngleY) return false;
          if (RedCameraAngleZ != other.RedCameraAngleZ) return false;
          if (Camera4XPointX != other.Camera4XPointX) return false;
          if (Camera4XPointY != other.Camera4XPointY) return false;
          if (Camera4XPointZ != other.Camera4XPointZ) return false;
          if (Camera4XAngleX != other.Camera4XAngleX) return false;
          if (Camera4XAngleY != other.Camera4XAngleY) return false;
          if (Camera4XAngleZ != other.Camera4XAngleZ) return false;
          if (Camera6XPointX != other.Camera6XPointX) return false;
          if (Camera6XPointY != other.Camera6XPointY) return false;
          if (Camera6XPointZ != other.Camera6XPointZ) return false;
          if (Camera6XAngleX != other.Camera6XAngleX) return false;
          if (Camera6XAngleY != other.Camera6XAngleY) return false;
          if (Camera6XAngleZ != other.Camera6XAngleZ) return false;
          if (Camera8XPointX != other.Camera8XPointX) return false;
          if (Camera8XPointY != other.Camera8XPointY) return false;
          if (Camera8XPointZ != other.Camera8XPointZ) return false;
          if (Camera8XAngleX != other.Camera8XAngleX) return false;
          if (Camera8XAngleY != other.Camera8XAngleY) return false;
          if (Camera8XAngleZ != other.Camera8XAngleZ) return false;
          // Reached only when every one of the fifty-four values matched.
          return true;
        }

        /// <summary>Returns a hash code for this message.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // Starting at 1 means a message whose values are all zero hashes to 1, not 0.
          int hash = 1;
          // Int32.GetHashCode returns the value itself, so each nonzero value is XORed in raw;
          // with only MachineCameraPointX = 5 and RedSightPointX = 3 set, hash is 1 ^ 5 ^ 3 = 7.
          // Skipping zero changes nothing, because x ^ 0 is x, so the result stays consistent with
          // Equals.
          if (MachineCameraPointX != 0) hash ^= MachineCameraPointX.GetHashCode();
          if (MachineCameraPointY != 0) hash ^= MachineCameraPointY.GetHashCode();
          if (MachineCameraPointZ != 0) hash ^= MachineCameraPointZ.GetHashCode();
          if (MachineCameraAngleX != 0) hash ^= MachineCameraAngleX.GetHashCode();
          if (MachineCameraAngleY != 0) hash ^= MachineCameraAngleY.GetHashCode();
          if (MachineCameraAngleZ != 0) hash ^= MachineCameraAngleZ.GetHashCode();
          if (RedSightPointX != 0) hash ^= RedSightPointX.GetHashCode();
          if (RedSightPointY != 0) hash ^= RedSightPointY.GetHashCode();
          if (RedSightPointZ != 0) hash ^= RedSightPointZ.GetHashCode();
          if (RedSightAngleX != 0) hash ^= RedSightAngleX.GetHashCode();
          if (RedSightAngleY != 0) hash ^= RedSightAngleY.GetHashCode();
          if (RedSightAngleZ != 0) hash ^= RedSightAngleZ.GetHashCode();
          if (Sight4XPointX != 0) hash ^= Sight4XPointX.GetHashCode();
          if (Sight4XPointY != 0) hash ^= Sight4XPointY.GetHashCode();
          if (Sight4XPointZ != 0) hash ^= Sight4XPointZ.GetHashCode();
          if (Sight4XAngleX != 0) hash ^= Sight4XAngleX.GetHashCode();
          if (Sight4XAngleY != 0) hash ^= Sight4XAngleY.GetHashCode();
          if (Sight4XAngleZ != 0) hash ^= Sight4XAngleZ.GetHashCode();
          if (Sight6XPointX != 0) hash ^= Sight6XPointX.GetHashCode();
          if (Sight6XPointY != 0) hash ^= Sight6XPointY.GetHashCode();
          if (Sight6XPointZ != 0) hash ^= Sight6XPointZ.GetHashCode();
          if (Sight6XAngleX != 0) hash ^= Sight6XAngleX.GetHashCode();
          if (Sight6XAngleY != 0) hash ^= Sight6XAngleY.GetHashCode();
          if (Sight6XAngleZ != 0) hash ^= Sight6XAngleZ.GetHashCode();
          if (Sight8XPointX != 0) hash ^= Sight8XPointX.GetHashCode();
          if (Sight8XPointY != 0) hash ^= Sight8XPointY.GetHashCode();
          if (Sight8XPointZ != 0) hash ^= Sight8XPointZ.GetHashCode();
          if (Sight8XAngleX != 0) hash ^= Sight8XAngleX.GetHashCode();
          if (Sight8XAngleY != 0) hash ^= Sight8XAngleY.GetHashCode();
          if (Sight8XAngleZ != 0) hash ^= Sight8XAngleZ.GetHashCode();
          if (RedCameraPointX != 0) hash ^= RedCameraPointX.GetHashCode();
          if (RedCameraPointY != 0) hash ^= RedCameraPointY.GetHashCode();
          if (RedCameraPointZ != 0) hash ^= RedCameraPointZ.GetHashCode();
          if (RedCameraAngleX != 0) hash ^= RedCameraAngleX.GetHashCode();
          if (RedCameraAngleY != 0) hash ^= RedCameraAngleY.GetHashCode();
          if (RedCameraAngleZ != 0) hash ^= RedCameraAngleZ.GetHashCode();
          if (Camera4XPointX != 0) hash ^= Camera4XPointX.GetHashCode();
          if (Camera4XPointY != 0) hash ^= Camera4XPointY.GetHashCode();
          if (Camera4XPointZ != 0) hash ^= Camera4XPointZ.GetHashCode();
          if (Camera4XAngleX != 0) hash ^= Camera4XAngleX.GetHashCode();
          if (Camera4XAngleY != 0) hash ^= Camera4XAngleY.GetHashCode();
          if (Camera4XAngleZ != 0) hash ^= Camera4XAngleZ.GetHashCode();
          if (Camera6XPointX != 0) hash ^= Camera6XPointX.GetHashCode();
          if (Camera6XPointY != 0) hash ^= Camera6XPointY.GetHashCode();
          if (Camera6XPointZ != 0) hash ^= Camera6XPointZ.GetHashCode();
          if (Camera6XAngleX != 0) hash ^= Camera6XAngleX.GetHashCode();
          if (Camera6XAngleY != 0) hash ^= Camera6XAngleY.GetHashCode();
          if (Camera6XAngleZ != 0) hash ^= Camera6XAngleZ.GetHashCode();
          if (Camera8XPointX != 0) hash ^= Camera8XPointX.GetHashCode();
          if (Camera8XPointY != 0) hash ^= Camera8XPointY.GetHashCode();
          if (Camera8XPointZ != 0) hash ^= Camera8XPointZ.GetHashCode();
          if (Camera8XAngleX != 0) hash ^= Camera8XAngleX.GetHashCode();
          if (Camera8XAngleY != 0) hash ^= Camera8XAngleY.GetHashCode();
          if (Camera8XAngleZ != 0) hash ^= Camera8XAngleZ.GetHashCode();
          // XOR does not depend on order, so two messages that swap values between fields get the
          // same hash; Equals still tells them apart.
          return hash;
        }

        /// <summary>Returns a string representation of this object, for debugging.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // The result is JSON text produced by the Protobuf library's JsonFormatter, meant for
          // logs and inspection rather than for parsing back into a message.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes only the field bytes, with no length prefix, so a caller embedding the message
        /// elsewhere must write its size first. Each field is a raw tag followed by its varint
        /// value; because every branch skips zero, an all-zero message writes no bytes at all.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Zero is skipped because proto3 treats an absent int32 as 0, so a reader gets the same
          // value without any bytes spent on it.
          if (MachineCameraPointX != 0) {
            // A tag is the field number shifted left three bits, OR'd with the wire type; 8 is 1
            // << 3 | 0, meaning field 1 encoded as a varint.
            output.WriteRawTag(8);
            // WriteInt32 uses plain varint, not zigzag, so small positive values take one byte
            // while any negative value is sign-extended to 64 bits and costs ten bytes.
            output.WriteInt32(MachineCameraPointX);
          }
          if (MachineCameraPointY != 0) {
            output.WriteRawTag(Sight4XAngleXFieldNumber);
            output.WriteInt32(MachineCameraPointY);
          }
          if (MachineCameraPointZ != 0) {
            output.WriteRawTag(Sight6XAngleZFieldNumber);
            output.WriteInt32(MachineCameraPointZ);
          }
          if (MachineCameraAngleX != 0) {
            output.WriteRawTag(RedCameraPointYFieldNumber);
            output.WriteInt32(MachineCameraAngleX);
          }
          if (MachineCameraAngleY != 0) {
            output.WriteRawTag(Camera4XAngleXFieldNumber);
            output.WriteInt32(MachineCameraAngleY);
          }
          if (MachineCameraAngleZ != 0) {
            output.WriteRawTag(Camera6XAngleZFieldNumber);
            output.WriteInt32(MachineCameraAngleZ);
          }
          if (RedSightPointX != 0) {
            // 56 is 7 << 3 | 0, field 7; from here each literal tag rises by 8, one field number
            // per step.
            output.WriteRawTag(56);
            output.WriteInt32(RedSightPointX);
          }
          if (RedSightPointY != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(RedSightPointY);
          }
          if (RedSightPointZ != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(RedSightPointZ);
          }
          if (RedSightAngleX != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(RedSightAngleX);
          }
          if (RedSightAngleY != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(RedSightAngleY);
          }
          if (RedSightAngleZ != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(RedSightAngleZ);
          }
          if (Sight4XPointX != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(Sight4XPointX);
          }
          if (Sight4XPointY != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(Sight4XPointY);
          }
          if (Sight4XPointZ != 0) {
            // 120 is 15 << 3, field 15, the last tag that fits in one byte; fields 16 and above
            // need a two-byte tag.
            output.WriteRawTag(120);
            output.WriteInt32(Sight4XPointZ);
          }
          if (Sight4XAngleX != 0) {
            // A two-byte tag is the varint encoding of the tag value: 128, 1 means (128 - 128) + 1
            // * 128 = 128, and 128 >> 3 gives field 16 with wire type 0.
            output.WriteRawTag(128, 1);
            output.WriteInt32(Sight4XAngleX);
          }
          if (Sight4XAngleY != 0) {
            output.WriteRawTag(136, 1);
            output.WriteInt32(Sight4XAngleY);
          }
          if (Sight4XAngleZ != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(Sight4XAngleZ);
          }
          if (Sight6XPointX != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(Sight6XPointX);
          }
          if (Sight6XPointY != 0) {
            output.WriteRawTag(160, 1);
            output.WriteInt32(Sight6XPointY);
          }
          if (Sight6XPointZ != 0) {
            output.WriteRawTag(168, 1);
            output.WriteInt32(Sight6XPointZ);
          }
          if (Sight6XAngleX != 0) {
            output.WriteRawTag(176, 1);
            output.WriteInt32(Sight6XAngleX);
          }
          if (Sight6XAngleY != 0) {
            output.WriteRawTag(184, 1);
            output.WriteInt32(Sight6XAngleY);
          }
          if (Sight6XAngleZ != 0) {
            output.WriteRawTag(192, 1);
            output.WriteInt32(Sight6XAngleZ);
          }
          if (Sight8XPointX != 0) {
            output.WriteRawTag(200, 1);
            output.WriteInt32(Sight8XPointX);
          }
          if (Sight8XPointY != 0) {
            output.WriteRawTag(208, 1);
            output.WriteInt32(Sight8XPointY);
          }
          if (Sight8XPointZ != 0) {
            output.WriteRawTag(216, 1);
            output.WriteInt32(Sight8XPointZ);
          }
          if (Sight8XAngleX != 0) {
            output.WriteRawTag(224, 1);
            output.WriteInt32(Sight8XAngleX);
          }
          if (Sight8XAngleY != 0) {
            output.WriteRawTag(232, 1);
            output.WriteInt32(Sight8XAngleY);
          }
          if (Sight8XAngleZ != 0) {
            output.WriteRawTag(240, 1);
            output.WriteInt32(Sight8XAngleZ);
          }
          if (RedCameraPointX != 0) {
            // 248, 1 decodes to (248 - 128) + 128 = 248, and 248 >> 3 gives field 31.
            output.WriteRawTag(248, 1);
            output.WriteInt32(RedCameraPointX);
          }
          if (RedCameraPointY != 0) {
            // 128, 2 decodes to 0 + 2 * 128 = 256, field 32; the second byte steps up each time
            // the first byte wraps past 248.
            output.WriteRawTag(128, 2);
            output.WriteInt32(RedCameraPointY);
          }
          if (RedCameraPointZ != 0) {
            output.WriteRawTag(136, 2);
            output.WriteInt32(RedCameraPointZ);
          }
          if (RedCameraAngleX != 0) {
            output.WriteRawTag(144, 2);
            output.WriteInt32(RedCameraAngleX);
          }
          if (RedCameraAngleY != 0) {
            output.WriteRawTag(152, 2);
            output.WriteInt32(RedCameraAngleY);
          }
          if (RedCameraAngleZ != 0) {
            output.WriteRawTag(160, 2);
            output.WriteInt32(RedCameraAngleZ);
          }
          if (Camera4XPointX != 0) {
            output.WriteRawTag(168, 2);
            output.WriteInt32(Camera4XPointX);
          }
          if (Camera4XPointY != 0) {
            output.WriteRawTag(176, 2);
            output.WriteInt32(Camera4XPointY);
          }
          if (Camera4XPointZ != 0) {
            output.WriteRawTag(184, 2);
            output.WriteInt32(Camera4XPointZ);
          }
          if (Camera4XAngleX != 0) {
            output.WriteRawTag(192, 2);
            output.WriteInt32(Camera4XAngleX);
          }
          if (Camera4XAngleY != 0) {
            output.WriteRawTag(200, 2);
            output.WriteInt32(Camera4XAngleY);
          }
          if (Camera4XAngleZ != 0) {
            output.WriteRawTag(208, 2);
            output.WriteInt32(Camera4XAngleZ);
          }
          if (Camera6XPointX != 0) {
            output.WriteRawTag(216, 2);
            output.WriteInt32(Camera6XPointX);
          }
          if (Camera6XPointY != 0) {
            output.WriteRawTag(224, 2);
            output.WriteInt32(Camera6XPointY);
          }
          if (Camera6XPointZ != 0) {
            output.WriteRawTag(232, 2);
            output.WriteInt32(Camera6XPointZ);
          }
          if (Camera6XAngleX != 0) {
            output.WriteRawTag(240, 2);
            output.WriteInt32(Camera6XAngleX);
          }
          if (Camera6XAngleY != 0) {
            output.WriteRawTag(248, 2);
            output.WriteInt32(Camera6XAngleY);
          }
          if (Camera6XAngleZ != 0) {
            // 128, 3 decodes to 0 + 3 * 128 = 384, field 48.
            output.WriteRawTag(128, 3);
            output.WriteInt32(Camera6XAngleZ);
          }
          if (Camera8XPointX != 0) {
            output.WriteRawTag(136, 3);
            output.WriteInt32(Camera8XPointX);
          }
          if (Camera8XPointY != 0) {
            output.WriteRawTag(144, 3);
            output.WriteInt32(Camera8XPointY);
          }
          if (Camera8XPointZ != 0) {
            output.WriteRawTag(152, 3);
            output.WriteInt32(Camera8XPointZ);
          }
          if (Camera8XAngleX != 0) {
            output.WriteRawTag(160, 3);
            output.WriteInt32(Camera8XAngleX);
          }
          if (Camera8XAngleY != 0) {
            output.WriteRawTag(168, 3);
            output.WriteInt32(Camera8XAngleY);
          }
          if (Camera8XAngleZ != 0) {
            // 176, 3 decodes to (176 - 128) + 384 = 432, field 54, the highest written here; the
            // literal tags go out in ascending field order, which is how proto3 serializers
            // usually order fields.
            output.WriteRawTag(176, 3);
            output.WriteInt32(Camera8XAngleZ);
          }
        }
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
