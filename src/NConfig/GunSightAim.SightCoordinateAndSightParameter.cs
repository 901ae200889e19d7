/*
 * Protocol Buffers (proto3) message code for two types nested in the GunSightAim configuration
 * message, both made only of int32 values. StSightCoordinate holds 54 values, named as X/Y/Z point
 * and angle sets for the machine camera, red-dot, 4X, 6X and 8X sights and cameras. Its
 * CalculateSize predicts the encoded byte count, MergeFrom(CodedInputStream) decodes tagged
 * varints into its properties, and MergeFrom(StSightCoordinate) overlays another instance's
 * values. StSightParameter holds 18 int values with a copy constructor, Clone, Descriptor lookup
 * and field-by-field Equals. Throughout, zero is the proto3 default: it adds no bytes to the size
 * and is never copied by the object merge.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code
namespace NConfig {
	#region Messages
	public sealed partial class GunSightAim : pb::IMessage<GunSightAim> {
		public static partial class Types {
		  public sealed partial class StSightCoordinate : pb::IMessage<StSightCoordinate>
		  {
			/// <summary>
			/// Shared by every parse of this type; the factory lambda gives the parser a fresh,
			/// all-zero StSightCoordinate, which the parser then fills through
			/// MergeFrom(CodedInputStream), so parsed messages never share state.
			/// </summary>
			private static readonly pb::MessageParser<StSightCoordinate> _parser = new pb::MessageParser<StSightCoordinate>(() => new StSightCoordinate());

			/// <summary>
			/// Sums, for each non-zero property, the tag bytes plus the varint bytes of the value;
			/// zero-valued fields are left out, so the result matches a proto3 encoding that omits
			/// defaults. The sum is rebuilt from the current property values on every call and
			/// nothing is cached.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int CalculateSize() {
			  // An instance whose 54 values are all zero has size 0.
			  int size = 0;
			  // Worked example: MachineCameraPointX = 300 is field 1 with tag 8, so it costs 1 tag
			  // byte plus 2 varint bytes for 300, giving 3. A negative int32 such as -1 is
			  // sign-extended to 64 bits as a varint and costs 10 bytes, giving 11.
			  if (MachineCameraPointX != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(MachineCameraPointX);
			  }
			  if (MachineCameraPointY != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(MachineCameraPointY);
			  }
			  if (MachineCameraPointZ != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(MachineCameraPointZ);
			  }
			  if (MachineCameraAngleX != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(MachineCameraAngleX);
			  }
			  if (MachineCameraAngleY != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(MachineCameraAngleY);
			  }
			  if (MachineCameraAngleZ != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(MachineCameraAngleZ);
			  }
			  if (RedSightPointX != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedSightPointX);
			  }
			  if (RedSightPointY != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedSightPointY);
			  }
			  if (RedSightPointZ != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedSightPointZ);
			  }
			  if (RedSightAngleX != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedSightAngleX);
			  }
			  if (RedSightAngleY != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedSightAngleY);
			  }
			  if (RedSightAngleZ != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedSightAngleZ);
			  }
			  if (Sight4XPointX != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sight4XPointX);
			  }
			  if (Sight4XPointY != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sight4XPointY);
			  }
			  if (Sight4XPointZ != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sight4XPointZ);
			  }
			  // Tag bytes rise from 1 to 2 here: Sight4XAngleX is field 16, and its tag 16 << 3 =
			  // 128 no longer fits in the 7 payload bits of a single varint byte, while field 15
			  // (tag 120) still does.
			  if (Sight4XAngleX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4XAngleX);
			  }
			  if (Sight4XAngleY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4XAngleY);
			  }
			  if (Sight4XAngleZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight4XAngleZ);
			  }
			  if (Sight6XPointX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6XPointX);
			  }
			  if (Sight6XPointY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6XPointY);
			  }
			  if (Sight6XPointZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6XPointZ);
			  }
			  if (Sight6XAngleX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6XAngleX);
			  }
			  if (Sight6XAngleY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6XAngleY);
			  }
			  if (Sight6XAngleZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight6XAngleZ);
			  }
			  if (Sight8XPointX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8XPointX);
			  }
			  if (Sight8XPointY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8XPointY);
			  }
			  if (Sight8XPointZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8XPointZ);
			  }
			  if (Sight8XAngleX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8XAngleX);
			  }
			  if (Sight8XAngleY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8XAngleY);
			  }
			  if (Sight8XAngleZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sight8XAngleZ);
			  }
			  // Two tag bytes hold tags up to 16383, which covers fields up to 2047, so this field
			  // and all the later ones, up to field 54, stay at 2.
			  if (RedCameraPointX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedCameraPointX);
			  }
			  if (RedCameraPointY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedCameraPointY);
			  }
			  if (RedCameraPointZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedCameraPointZ);
			  }
			  if (RedCameraAngleX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedCameraAngleX);
			  }
			  if (RedCameraAngleY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedCameraAngleY);
			  }
			  if (RedCameraAngleZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(RedCameraAngleZ);
			  }
			  if (Camera4XPointX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera4XPointX);
			  }
			  if (Camera4XPointY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera4XPointY);
			  }
			  if (Camera4XPointZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera4XPointZ);
			  }
			  if (Camera4XAngleX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera4XAngleX);
			  }
			  if (Camera4XAngleY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera4XAngleY);
			  }
			  if (Camera4XAngleZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera4XAngleZ);
			  }
			  if (Camera6XPointX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera6XPointX);
			  }
			  if (Camera6XPointY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera6XPointY);
			  }
			  if (Camera6XPointZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera6XPointZ);
			  }
			  if (Camera6XAngleX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera6XAngleX);
			  }
			  if (Camera6XAngleY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera6XAngleY);
			  }
			  if (Camera6XAngleZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera6XAngleZ);
			  }
			  if (Camera8XPointX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera8XPointX);
			  }
			  if (Camera8XPointY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera8XPointY);
			  }
			  if (Camera8XPointZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera8XPointZ);
			  }
			  if (Camera8XAngleX != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera8XAngleX);
			  }
			  if (Camera8XAngleY != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera8XAngleY);
			  }
			  if (Camera8XAngleZ != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(Camera8XAngleZ);
			  }
			  // The returned count covers only the fields themselves, with no outer length prefix.
			  return size;
			}

			/// <summary>
			/// Copies each value of other that is non-zero over the matching property and leaves
			/// the rest untouched. A zero in other therefore can never clear a value here. For
			/// example, if this holds RedSightPointX = 7 and other holds 0, it stays 7; if other
			/// holds 9, it becomes 9.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void MergeFrom(StSightCoordinate other) {
			  // A null source is ignored and leaves this instance unchanged.
			  if (other == null) {
				return;
			  }
			  // The same non-zero test runs for all 54 properties in field-number order; since
			  // each property is independent, the order has no effect on the result.
			  if (other.MachineCameraPointX != 0) {
				MachineCameraPointX = other.MachineCameraPointX;
			  }
			  if (other.MachineCameraPointY != 0) {
				MachineCameraPointY = other.MachineCameraPointY;
			  }
			  if (other.MachineCameraPointZ != 0) {
				MachineCameraPointZ = other.MachineCameraPointZ;
			  }
			  if (other.MachineCameraAngleX != 0) {
				MachineCameraAngleX = other.MachineCameraAngleX;
			  }
			  if (other.MachineCameraAngleY != 0) {
				MachineCameraAngleY = other.MachineCameraAngleY;
			  }
			  if (other.MachineCameraAngleZ != 0) {
				MachineCameraAngleZ = other.MachineCameraAngleZ;
			  }
			  if (other.RedSightPointX != 0) {
				RedSightPointX = other.RedSightPointX;
			  }
			  if (other.RedSightPointY != 0) {
				RedSightPointY = other.RedSightPointY;
			  }
			  if (other.RedSightPointZ != 0) {
				RedSightPointZ = other.RedSightPointZ;
			  }
			  if (other.RedSightAngleX != 0) {
				RedSightAngleX = other.RedSightAngleX;
			  }
			  if (other.RedSightAngleY != 0) {
				RedSightAngleY = other.RedSightAngleY;
			  }
			  if (other.RedSightAngleZ != 0) {
				RedSightAngleZ = other.RedSightAngleZ;
			  }
			  if (other.Sight4XPointX != 0) {
				Sight4XPointX = other.Sight4XPointX;
			  }
			  if (other.Sight4XPointY != 0) {
				Sight4XPointY = other.Sight4XPointY;
			  }
			  if (other.Sight4XPointZ != 0) {
				Sight4XPointZ = other.Sight4XPointZ;
			  }
			  if (other.Sight4XAngleX != 0) {
				Sight4XAngleX = other.Sight4XAngleX;
			  }
			  if (other.Sight4XAngleY != 0) {
				Sight4XAngleY = other.Sight4XAngleY;
			  }
			  if (other.Sight4XAngleZ != 0) {
				Sight4XAngleZ = other.Sight4XAngleZ;
			  }
			  if (other.Sight6XPointX != 0) {
				Sight6XPointX = other.Sight6XPointX;
			  }
			  if (other.Sight6XPointY != 0) {
				Sight6XPointY = other.Sight6XPointY;
			  }
			  if (other.Sight6XPointZ != 0) {
				Sight6XPointZ = other.Sight6XPointZ;
			  }
			  if (other.Sight6XAngleX != 0) {
				Sight6XAngleX = other.Sight6XAngleX;
			  }
			  if (other.Sight6XAngleY != 0) {
				Sight6XAngleY = other.Sight6XAngleY;
			  }
			  if (other.Sight6XAngleZ != 0) {
				Sight6XAngleZ = other.Sight6XAngleZ;
			  }
			  if (other.Sight8XPointX != 0) {
				Sight8XPointX = other.Sight8XPointX;
			  }
			  if (other.Sight8XPointY != 0) {
				Sight8XPointY = other.Sight8XPointY;
			  }
			  if (other.Sight8XPointZ != 0) {
				Sight8XPointZ = other.Sight8XPointZ;
			  }
			  if (other.Sight8XAngleX != 0) {
				Sight8XAngleX = other.Sight8XAngleX;
			  }
			  if (other.Sight8XAngleY != 0) {
				Sight8XAngleY = other.Sight8XAngleY;
			  }
			  if (other.Sight8XAngleZ != 0) {
				Sight8XAngleZ = other.Sight8XAngleZ;
			  }
			  if (other.RedCameraPointX != 0) {
				RedCameraPointX = other.RedCameraPointX;
			  }
			  if (other.RedCameraPointY != 0) {
				RedCameraPointY = other.RedCameraPointY;
			  }
			  if (other.RedCameraPointZ != 0) {
				RedCameraPointZ = other.RedCameraPointZ;
			  }
			  if (other.RedCameraAngleX != 0) {
				RedCameraAngleX = other.RedCameraAngleX;
			  }
			  if (other.RedCameraAngleY != 0) {
				RedCameraAngleY = other.RedCameraAngleY;
			  }
			  if (other.RedCameraAngleZ != 0) {
				RedCameraAngleZ = other.RedCameraAngleZ;
			  }
			  if (other.Camera4XPointX != 0) {
				Camera4XPointX = other.Camera4XPointX;
			  }
			  if (other.Camera4XPointY != 0) {
				Camera4XPointY = other.Camera4XPointY;
			  }
			  if (other.Camera4XPointZ != 0) {
				Camera4XPointZ = other.Camera4XPointZ;
			  }
			  if (other.Camera4XAngleX != 0) {
				Camera4XAngleX = other.Camera4XAngleX;
			  }
			  if (other.Camera4XAngleY != 0) {
				Camera4XAngleY = other.Camera4XAngleY;
			  }
			  if (other.Camera4XAngleZ != 0) {
				Camera4XAngleZ = other.Camera4XAngleZ;
			  }
			  if (other.Camera6XPointX != 0) {
				Camera6XPointX = other.Camera6XPointX;
			  }
			  if (other.Camera6XPointY != 0) {
				Camera6XPointY = other.Camera6XPointY;
			  }
			  if (other.Camera6XPointZ != 0) {
				Camera6XPointZ = other.Camera6XPointZ;
			  }
			  if (other.Camera6XAngleX != 0) {
				Camera6XAngleX = other.Camera6XAngleX;
			  }
			  if (other.Camera6XAngleY != 0) {
				Camera6XAngleY = other.Camera6XAngleY;
			  }
			  if (other.Camera6XAngleZ != 0) {
				Camera6XAngleZ = other.Camera6XAngleZ;
			  }
			  if (other.Camera8XPointX != 0) {
				Camera8XPointX = other.Camera8XPointX;
			  }
			  if (other.Camera8XPointY != 0) {
				Camera8XPointY = other.Camera8XPointY;
			  }
			  if (other.Camera8XPointZ != 0) {
				Camera8XPointZ = other.Camera8XPointZ;
			  }
			  if (other.Camera8XAngleX != 0) {
				Camera8XAngleX = other.Camera8XAngleX;
			  }
			  if (other.Camera8XAngleY != 0) {
				Camera8XAngleY = other.Camera8XAngleY;
			  }
			  if (other.Camera8XAngleZ != 0) {
				Camera8XAngleZ = other.Camera8XAngleZ;
			  }
			}

			/// <summary>
			/// Reads tag/value pairs until ReadTag returns 0, which it does at the end of the input
			/// or of the current length limit. Values are assigned as they arrive, so when a tag
			/// appears twice the later value wins, and properties missing from the input keep
			/// whatever they held before the call.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void MergeFrom(pb::CodedInputStream input) {
			  uint tag;
			  // Each tag is field number << 3 | wire type; all known fields here are varints (wire
			  // type 0), so every case label is a multiple of 8.
			  while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
				  // Any unrecognised tag is consumed and dropped, not stored. This includes a
				  // known field number sent with a non-varint wire type, such as tag 10 for field
				  // 1 as length-delimited, because its tag matches no case.
				  default:
					input.SkipLastField();
					break;
				  // 8 = 1 << 3 | 0: field 1, varint.
				  case 8: {
					MachineCameraPointX = input.ReadInt32();
					break;
				  }
				  case 16: {
					MachineCameraPointY = input.ReadInt32();
					break;
				  }
				  case 24: {
					MachineCameraPointZ = input.ReadInt32();
					break;
				  }
				  case 32: {
					MachineCameraAngleX = input.ReadInt32();
					break;
				  }
				  case 40: {
					MachineCameraAngleY = input.ReadInt32();
					break;
				  }
				  case 48: {
					MachineCameraAngleZ = input.ReadInt32();
					break;
				  }
				  case 56: {
					RedSightPointX = input.ReadInt32();
					break;
				  }
				  case 64: {
					RedSightPointY = input.ReadInt32();
					break;
				  }
				  case 72: {
					RedSightPointZ = input.ReadInt32();
					break;
				  }
				  case 80: {
					RedSightAngleX = input.ReadInt32();
					break;
				  }
				  case 88: {
					RedSightAngleY = input.ReadInt32();
					break;
				  }
				  case 96: {
					RedSightAngleZ = input.ReadInt32();
					break;
				  }
				  case 104: {
					Sight4XPointX = input.ReadInt32();
					break;
				  }
				  case 112: {
					Sight4XPointY = input.ReadInt32();
					break;
				  }
				  case 120: {
					Sight4XPointZ = input.ReadInt32();
					break;
				  }
				  // ReadTag returns the tag already decoded from its varint bytes, so this
				  // two-byte tag (16 << 3 = 128) is matched as a plain number, just like the
				  // one-byte tags above.
				  case 128: {
					Sight4XAngleX = input.ReadInt32();
					break;
				  }
				  case 136: {
					Sight4XAngleY = input.ReadInt32();
					break;
				  }
				  case 144: {
					Sight4XAngleZ = input.ReadInt32();
					break;
				  }
				  case 152: {
					Sight6XPointX = input.ReadInt32();
					break;
				  }
				  case 160: {
					Sight6XPointY = input.ReadInt32();
					break;
				  }
				  case 168: {
					Sight6XPointZ = input.ReadInt32();
					break;
				  }
				  case 176: {
					Sight6XAngleX = input.ReadInt32();
					break;
				  }
				  case 184: {
					Sight6XAngleY = input.ReadInt32();
					break;
				  }
				  case 192: {
					Sight6XAngleZ = input.ReadInt32();
					break;
				  }
				  case 200: {
					Sight8XPointX = input.ReadInt32();
					break;
				  }
				  case 208: {
					Sight8XPointY = input.ReadInt32();
					break;
				  }
				  case 216: {
					Sight8XPointZ = input.ReadInt32();
					break;
				  }
				  case 224: {
					Sight8XAngleX = input.ReadInt32();
					break;
				  }
				  case 232: {
					Sight8XAngleY = input.ReadInt32();
					break;
				  }
				  case 240: {
					Sight8XAngleZ = input.ReadInt32();
					break;
				  }
				  // 248 = 31 << 3, the first field of the red-camera set; each following set of
				  // six advances the tag by 48.
				  case 248: {
					RedCameraPointX = input.ReadInt32();
					break;
				  }
				  case 256: {
					RedCameraPointY = input.ReadInt32();
					break;
				  }
				  case 264: {
					RedCameraPointZ = input.ReadInt32();
					break;
				  }
				  case 272: {
					RedCameraAngleX = input.ReadInt32();
					break;
				  }
				  case 280: {
					RedCameraAngleY = input.ReadInt32();
					break;
				  }
				  case 288: {
					RedCameraAngleZ = input.ReadInt32();
					break;
				  }
				  case 296: {
					Camera4XPointX = input.ReadInt32();
					break;
				  }
				  case 304: {
					Camera4XPointY = input.ReadInt32();
					break;
				  }
				  case 312: {
					Camera4XPointZ = input.ReadInt32();
					break;
				  }
				  case 320: {
					Camera4XAngleX = input.ReadInt32();
					break;
				  }
				  case 328: {
					Camera4XAngleY = input.ReadInt32();
					break;
				  }
				  case 336: {
					Camera4XAngleZ = input.ReadInt32();
					break;
				  }
				  case 344: {
					Camera6XPointX = input.ReadInt32();
					break;
				  }
				  case 352: {
					Camera6XPointY = input.ReadInt32();
					break;
				  }
				  case 360: {
					Camera6XPointZ = input.ReadInt32();
					break;
				  }
				  case 368: {
					Camera6XAngleX = input.ReadInt32();
					break;
				  }
				  case 376: {
					Camera6XAngleY = input.ReadInt32();
					break;
				  }
				  case 384: {
					Camera6XAngleZ = input.ReadInt32();
					break;
				  }
				  case 392: {
					Camera8XPointX = input.ReadInt32();
					break;
				  }
				  case 400: {
					Camera8XPointY = input.ReadInt32();
					break;
				  }
				  case 408: {
					Camera8XPointZ = input.ReadInt32();
					break;
				  }
				  case 416: {
					Camera8XAngleX = input.ReadInt32();
					break;
				  }
				  case 424: {
					Camera8XAngleY = input.ReadInt32();
					break;
				  }
				  // 432 = 54 << 3, the highest field number read; any larger tag falls to the
				  // default case.
				  case 432: {
					Camera8XAngleZ = input.ReadInt32();
					break;
				  }
				}
			  }
			}
		  }
		
		  public sealed partial class StSightParameter : pb::IMessage<StSightParameter> {
        
			/// <summary>Field number for the "AimTime" field.</summary>
			public const int AimTimeFieldNumber = 1;
			/// <summary>
			/// Each backing field starts at 0, the proto3 default, and is read and written only
			/// through its property below; field numbers 1 to 18 follow declaration order.
			/// </summary>
			private int aimTime_;
			
			/// <summary>Field number for the "SightAimTime" field.</summary>
			public const int SightAimTimeFieldNumber = 2;
			private int sightAimTime_;
        
			/// <summary>Field number for the "RedAimTime" field.</summary>
			public const int RedAimTimeFieldNumber = 3;
			private int redAimTime_;
        
			/// <summary>Field number for the "AimDistance" field.</summary>
			public const int AimDistanceFieldNumber = 4;
			private int aimDistance_;

			/// <summary>Field number for the "CameraRedPointDistance" field.</summary>
			public const int CameraRedPointDistanceFieldNumber = 5;
			private int cameraRedPointDistance_;
        
			/// <summary>Field number for the "Camera4XDistance" field.</summary>
			public const int Camera4XDistanceFieldNumber = 6;
			private int camera4XDistance_;
        
			/// <summary>Field number for the "Camera6XDistance" field.</summary>
			public const int Camera6XDistanceFieldNumber = 7;
			private int camera6XDistance_;
        
			/// <summary>Field number for the "Camera8XDistance" field.</summary>
			public const int Camera8XDistanceFieldNumber = 8;
			private int camera8XDistance_;
        
			/// <summary>Field number for the "AimView" field.</summary>
			public const int AimViewFieldNumber = 9;
			private int aimView_;
			
			/// <summary>Field number for the "CameraRedPointView" field.</summary>
			public const int CameraRedPointViewFieldNumber = 10;
			private int cameraRedPointView_;
        
			/// <summary>Field number for the "Camera4XView" field.</summary>
			public const int Camera4XViewFieldNumber = 11;
			private int camera4XView_;
        
			/// <summary>Field number for the "Camera6XView" field.</summary>
			public const int Camera6XViewFieldNumber = 12;
			private int camera6XView_;
        
			/// <summary>Field number for the "Camera8XView" field.</summary>
			public const int Camera8XViewFieldNumber = 13;
			private int camera8XView_;
        
			/// <summary>Field number for the "AimSize" field.</summary>
			public const int AimSizeFieldNumber = 14;
			private int aimSize_;
			
			/// <summary>Field number for the "RedSize" field.</summary>
			public const int RedSizeFieldNumber = 15;
			private int redSize_;
        
			/// <summary>Field number for the "Camera4XSize" field.</summary>
			public const int Camera4XSizeFieldNumber = 16;
			private int camera4XSize_;
        
			/// <summary>Field number for the "Camera6XSize" field.</summary>
			public const int Camera6XSizeFieldNumber = 17;
			private int camera6XSize_;
        
			/// <summary>Field number for the "Camera8XSize" field.</summary>
			public const int Camera8XSizeFieldNumber = 18;
			private int camera8XSize_;
        
			/// <summary>
			/// Leaves all 18 fields at 0, the state the parser factory and the copy constructor
			/// start from.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public StSightParameter() {
			}
			
			/// <summary>
			/// Copies all 18 values directly from the backing fields. All of them are plain ints,
			/// so the copy shares nothing with other. A null other throws NullReferenceException on
			/// the first field access.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public StSightParameter(StSightParameter other) : this() {
			  aimTime_ = other.aimTime_;
			  sightAimTime_ = other.sightAimTime_;
			  redAimTime_ = other.redAimTime_;
			  aimDistance_ = other.aimDistance_;
			  cameraRedPointDistance_ = other.cameraRedPointDistance_;
			  camera4XDistance_ = other.camera4XDistance_;
			  camera6XDistance_ = other.camera6XDistance_;
			  camera8XDistance_ = other.camera8XDistance_;
			  aimView_ = other.aimView_;
			  cameraRedPointView_ = other.cameraRedPointView_;
			  camera4XView_ = other.camera4XView_;
			  camera6XView_ = other.camera6XView_;
			  camera8XView_ = other.camera8XView_;
			  aimSize_ = other.aimSize_;
			  redSize_ = other.redSize_;
			  camera4XSize_ = other.camera4XSize_;
			  camera6XSize_ = other.camera6XSize_;
			  camera8XSize_ = other.camera8XSize_;
			}
        
			/// <summary>
			/// Exposes the static _parser instance, so every caller parses through the same
			/// factory.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public static pb::MessageParser<StSightParameter> Parser { get { return _parser; } }
			
			/// <summary>
			/// Looks up this type by position: the GunSightAim descriptor lists its nested message
			/// types in declaration order, and this type sits at index 2, so the index has to
			/// change if the nested types are reordered.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public static pbr::MessageDescriptor Descriptor {
			  get { return global::NConfig.GunSightAim.Descriptor.NestedTypes[2]; }
			}
			
			/// <summary>
			/// Explicit IMessage implementation that forwards to the static Descriptor, so code
			/// that holds only the interface reaches the same descriptor object.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			pbr::MessageDescriptor pb::IMessage.Descriptor {
			  get { return Descriptor; }
			}
			
			/// <summary>
			/// Delegates to the copy constructor, so the clone is fully independent; later changes
			/// to either instance do not affect the other.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public StSightParameter Clone() {
			  return new StSightParameter(this);
			}
        
			/// <summary>瞄准时间</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int AimTime {
			  get { return aimTime_; }
			  // Every setter stores the value as given, with no range check, so zero and negative
			  // values are accepted; a zero is then treated as unset by proto3 rules.
			  set {
				aimTime_ = value;
			  }
			}
			/// <summary>进光学瞄准时间</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int SightAimTime {
			  get { return sightAimTime_; }
			  set {
				sightAimTime_ = value;
			  }
			}
			/// <summary>进红点瞄准时间</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int RedAimTime {
			  get { return redAimTime_; }
			  set {
				redAimTime_ = value;
			  }
			}
			/// <summary>瞄准距离</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int AimDistance {
			  get { return aimDistance_; }
			  set {
				aimDistance_ = value;
			  }
			}
			/// <summary>红点到瞄准镜的距离</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int CameraRedPointDistance {
			  get { return cameraRedPointDistance_; }
			  set {
				cameraRedPointDistance_ = value;
			  }
			}
			/// <summary>4X倍镜到瞄准镜的距离</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera4XDistance {
			  get { return camera4XDistance_; }
			  set {
				camera4XDistance_ = value;
			  }
			}
			/// <summary>6X倍镜到瞄准镜的距离</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera6XDistance {
			  get { return camera6XDistance_; }
			  set {
				camera6XDistance_ = value;
			  }
			}
			/// <summary>8X倍镜到瞄准镜的距离</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera8XDistance {
			  get { return camera8XDistance_; }
			  set {
				camera8XDistance_ = value;
			  }
			}
			/// <summary>瞄准视频</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int AimView {
			  get { return aimView_; }
			  set {
				aimView_ = value;
			  }
			}
			/// <summary>红点视频</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int CameraRedPointView {
			  get { return cameraRedPointView_; }
			  set {
				cameraRedPointView_ = value;
			  }
			}
			/// <summary>4X倍镜视频</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera4XView {
			  get { return camera4XView_; }
			  set {
				camera4XView_ = value;
			  }
			}
			/// <summary>6X倍镜视频</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera6XView {
			  get { return camera6XView_; }
			  set {
				camera6XView_ = value;
			  }
			}
			/// <summary>8X倍镜视频</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera8XView {
			  get { return camera8XView_; }
			  set {
				camera8XView_ = value;
			  }
			}
			/// <summary>瞄准视野大小</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int AimSize {
			  get { return aimSize_; }
			  set {
				aimSize_ = value;
			  }
			}
			/// <summary>红点视野大小</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int RedSize {
			  get { return redSize_; }
			  set {
				redSize_ = value;
			  }
			}
			/// <summary>4X视野大小</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera4XSize {
			  get { return camera4XSize_; }
			  set {
				camera4XSize_ = value;
			  }
			}
			/// <summary>6X视野大小</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera6XSize {
			  get { return camera6XSize_; }
			  set {
				camera6XSize_ = value;
			  }
			}
			/// <summary>8X视野大小</summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Camera8XSize {
			  get { return camera8XSize_; }
			  set {
				camera8XSize_ = value;
			  }
			}
        
			/// <summary>
			/// The as cast turns null or any object of another type into null, which the typed
			/// overload below turns into false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public override bool Equals(object other) {
			  return Equals(other as StSightParameter);
			}
			
			/// <summary>
			/// Value equality over all 18 fields: null gives false, the same reference gives true
			/// at once, and otherwise every property must match.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Equals(StSightParameter other) {
			  if (ReferenceEquals(other, null)) {
				return false;
			  }
			  if (ReferenceEquals(other, this)) {
				return true;
			  }
			  // Compares in field-number order and returns false at the first mismatch; for
			  // example, two instances that differ only in Camera8XSize (field 18) reach the last
			  // check before failing.
			  if (AimTime != other.AimTime) return false;
			  if (SightAimTime != other.SightAimTime) return false;
			  if (RedAimTime != other.RedAimTime) return false;
			  if (AimDistance != other.AimDistance) return false;
			  if (CameraRedPointDistance != other.CameraRedPointDistance) return false;
			  if (Camera4XDistance != other.Camera4XDistance) return false;
			  if (Camera6XDistance != other.Camera6XDistance) return false;
			  if (Camera8XDistance != other.Camera8XDistance) return false;
			  if (AimView != other.AimView) return false;
			  if (CameraRedPointView != other.CameraRedPointView) return false;
			  if (Camera4XView != other.Camera4XView) return false;
			  if (Camera6XView != other.Camera6XView) return false;
			  if (Camera8XView != other.Camera8XView) return false;
			  if (AimSize != other.AimSize) return false;
			  if (RedSize != other.RedSize) return false;
			  if (Camera4XSize != other.Camera4XSize) return false;
			  if (Camera6XSize != other.Camera6XSize) return false;
			  if (Camera8XSize != other.Camera8XSize) return false;
			  // Reached only when all 18 values are equal, so two separately built instances with
			  // the same values compare equal.
			  return true;
			}
		  }
		}
	}
	#endregion
}
#endregion Designer generated code
