/*
 * Holds eighteen int32 crosshair-size settings in three groups of six: a base group, a Move group
 * and a Jump group. Each group has Init, Aim, Expand and MaxExpand ranges plus Expand and Collapse
 * velocities. The type converts these settings to and from the Protocol Buffers wire format.
 * WriteTo and CalculateSize walk the fields in the same order and skip every zero value, so a
 * buffer sized by CalculateSize is filled exactly by WriteTo. MergeFrom(CodedInputStream) is the
 * reverse path, matching each tag to a field, while MergeFrom(StSightUI), Equals and GetHashCode
 * treat the same eighteen fields as the message's whole value.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NConfig {

  #region Messages
  /// <summary>
  /// 枪和吃道具的准心大小配置
  /// </summary>
  public sealed partial class GunSightAim : pb::IMessage<GunSightAim> {
    /// <summary>Holder for nested types.</summary>
    public static partial class Types {
      /// <summary>
      /// 无瞄准镜时准心大小变化
      /// </summary>
      public sealed partial class StSightUI : pb::IMessage<StSightUI> {
        /// <summary>
        /// Single shared parser whose factory hands each parse a fresh StSightUI for MergeFrom to
        /// fill.
        /// </summary>
        private static readonly pb::MessageParser<StSightUI> _parser = new pb::MessageParser<StSightUI>(() => new StSightUI());

        /// <summary>
        /// Value equality over all eighteen fields: a null argument is never equal, the same
        /// reference is equal at once, and the first differing field returns false. A field added
        /// to the message has to be compared here and hashed in GetHashCode as well, or two configs
        /// Equals calls equal could hash differently.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StSightUI other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (InitRange != other.InitRange) return false;
          if (AimRange != other.AimRange) return false;
          if (ExpandRange != other.ExpandRange) return false;
          if (MaxExpandRange != other.MaxExpandRange) return false;
          if (ExpandVeloc != other.ExpandVeloc) return false;
          if (CollapseVeloc != other.CollapseVeloc) return false;
          if (MoveInitRange != other.MoveInitRange) return false;
          if (MoveAimRange != other.MoveAimRange) return false;
          if (MoveExpandRange != other.MoveExpandRange) return false;
          if (MoveMaxExpandRange != other.MoveMaxExpandRange) return false;
          if (MoveExpandVeloc != other.MoveExpandVeloc) return false;
          if (MoveCollapseVeloc != other.MoveCollapseVeloc) return false;
          if (JumpInitRange != other.JumpInitRange) return false;
          if (JumpAimRange != other.JumpAimRange) return false;
          if (JumpExpandRange != other.JumpExpandRange) return false;
          if (JumpMaxExpandRange != other.JumpMaxExpandRange) return false;
          if (JumpExpandVeloc != other.JumpExpandVeloc) return false;
          if (JumpCollapseVeloc != other.JumpCollapseVeloc) return false;
          return true;
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each nonzero field; an int32's hash is the value
        /// itself, so InitRange 5 and AimRange 3 with all else zero give 1^5=4, then 4^3=7. Zero
        /// fields add nothing, just as they add nothing on the wire.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (InitRange != 0) hash ^= InitRange.GetHashCode();
          if (AimRange != 0) hash ^= AimRange.GetHashCode();
          if (ExpandRange != 0) hash ^= ExpandRange.GetHashCode();
          if (MaxExpandRange != 0) hash ^= MaxExpandRange.GetHashCode();
          if (ExpandVeloc != 0) hash ^= ExpandVeloc.GetHashCode();
          if (CollapseVeloc != 0) hash ^= CollapseVeloc.GetHashCode();
          if (MoveInitRange != 0) hash ^= MoveInitRange.GetHashCode();
          if (MoveAimRange != 0) hash ^= MoveAimRange.GetHashCode();
          if (MoveExpandRange != 0) hash ^= MoveExpandRange.GetHashCode();
          if (MoveMaxExpandRange != 0) hash ^= MoveMaxExpandRange.GetHashCode();
          if (MoveExpandVeloc != 0) hash ^= MoveExpandVeloc.GetHashCode();
          if (MoveCollapseVeloc != 0) hash ^= MoveCollapseVeloc.GetHashCode();
          if (JumpInitRange != 0) hash ^= JumpInitRange.GetHashCode();
          if (JumpAimRange != 0) hash ^= JumpAimRange.GetHashCode();
          if (JumpExpandRange != 0) hash ^= JumpExpandRange.GetHashCode();
          if (JumpMaxExpandRange != 0) hash ^= JumpMaxExpandRange.GetHashCode();
          if (JumpExpandVeloc != 0) hash ^= JumpExpandVeloc.GetHashCode();
          if (JumpCollapseVeloc != 0) hash ^= JumpCollapseVeloc.GetHashCode();
          return hash;
        }

        /// <summary>
        /// Renders the message as JSON text through the protobuf JsonFormatter, for logs and the
        /// debugger.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes each nonzero field as a tag followed by its varint value, in ascending field
        /// number; a field left at 0 is not written, and a reader sees it as 0 again. Each tag is
        /// the field number shifted left three bits with wire type 0 (varint), so field 1 gives
        /// 1&lt;&lt;3 = 8 and field 15 gives 120.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (InitRange != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(InitRange);
          }
          if (AimRange != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(AimRange);
          }
          if (ExpandRange != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(ExpandRange);
          }
          if (MaxExpandRange != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(MaxExpandRange);
          }
          if (ExpandVeloc != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(ExpandVeloc);
          }
          if (CollapseVeloc != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(CollapseVeloc);
          }
          if (MoveInitRange != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(MoveInitRange);
          }
          if (MoveAimRange != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(MoveAimRange);
          }
          if (MoveExpandRange != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(MoveExpandRange);
          }
          if (MoveMaxExpandRange != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(MoveMaxExpandRange);
          }
          if (MoveExpandVeloc != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(MoveExpandVeloc);
          }
          if (MoveCollapseVeloc != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(MoveCollapseVeloc);
          }
          if (JumpInitRange != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(JumpInitRange);
          }
          if (JumpAimRange != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(JumpAimRange);
          }
          if (JumpExpandRange != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(JumpExpandRange);
          }
          if (JumpMaxExpandRange != 0) {
            // Field 16 gives tag 16<<3 = 128, which needs more than seven bits, so it is written
            // as two varint bytes: 128 (low seven bits 0 with the continuation bit set) and then
            // 1. Fields 17 and 18 likewise give 136 and 144 followed by 1.
            output.WriteRawTag(128, 1);
            output.WriteInt32(JumpMaxExpandRange);
          }
          if (JumpExpandVeloc != 0) {
            output.WriteRawTag(136, 1);
            output.WriteInt32(JumpExpandVeloc);
          }
          if (JumpCollapseVeloc != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(JumpCollapseVeloc);
          }
        }

        /// <summary>
        /// Returns the exact byte count WriteTo will produce: for each nonzero field, the tag's
        /// length plus the varint length of its value. InitRange 300 alone costs 1 tag byte plus 2
        /// value bytes (300 needs nine bits, more than one seven-bit group), so the size is 3. A
        /// negative int32 is sign-extended to 64 bits on the wire and takes 10 value bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (InitRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(InitRange);
          }
          if (AimRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AimRange);
          }
          if (ExpandRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExpandRange);
          }
          if (MaxExpandRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxExpandRange);
          }
          if (ExpandVeloc != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExpandVeloc);
          }
          if (CollapseVeloc != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CollapseVeloc);
          }
          if (MoveInitRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveInitRange);
          }
          if (MoveAimRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveAimRange);
          }
          if (MoveExpandRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveExpandRange);
          }
          if (MoveMaxExpandRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveMaxExpandRange);
          }
          if (MoveExpandVeloc != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveExpandVeloc);
          }
          if (MoveCollapseVeloc != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveCollapseVeloc);
          }
          if (JumpInitRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(JumpInitRange);
          }
          if (JumpAimRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(JumpAimRange);
          }
          if (JumpExpandRange != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(JumpExpandRange);
          }
          if (JumpMaxExpandRange != 0) {
            // Fields 16 to 18 carry two-byte tags, matching the two-byte raw tags in WriteTo; a
            // field number change has to be made in both places together.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(JumpMaxExpandRange);
          }
          if (JumpExpandVeloc != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(JumpExpandVeloc);
          }
          if (JumpCollapseVeloc != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(JumpCollapseVeloc);
          }
          return size;
        }

        /// <summary>
        /// Copies only the fields that are nonzero in other, so a zero there never clears a value
        /// here. Merging {InitRange 0, AimRange 4} into {InitRange 7, AimRange 2} yields InitRange
        /// 7, AimRange 4. A null other leaves this message unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StSightUI other) {
          if (other == null) {
            return;
          }
          if (other.InitRange != 0) {
            InitRange = other.InitRange;
          }
          if (other.AimRange != 0) {
            AimRange = other.AimRange;
          }
          if (other.ExpandRange != 0) {
            ExpandRange = other.ExpandRange;
          }
          if (other.MaxExpandRange != 0) {
            MaxExpandRange = other.MaxExpandRange;
          }
          if (other.ExpandVeloc != 0) {
            ExpandVeloc = other.ExpandVeloc;
          }
          if (other.CollapseVeloc != 0) {
            CollapseVeloc = other.CollapseVeloc;
          }
          if (other.MoveInitRange != 0) {
            MoveInitRange = other.MoveInitRange;
          }
          if (other.MoveAimRange != 0) {
            MoveAimRange = other.MoveAimRange;
          }
          if (other.MoveExpandRange != 0) {
            MoveExpandRange = other.MoveExpandRange;
          }
          if (other.MoveMaxExpandRange != 0) {
            MoveMaxExpandRange = other.MoveMaxExpandRange;
          }
          if (other.MoveExpandVeloc != 0) {
            MoveExpandVeloc = other.MoveExpandVeloc;
          }
          if (other.MoveCollapseVeloc != 0) {
            MoveCollapseVeloc = other.MoveCollapseVeloc;
          }
          if (other.JumpInitRange != 0) {
            JumpInitRange = other.JumpInitRange;
          }
          if (other.JumpAimRange != 0) {
            JumpAimRange = other.JumpAimRange;
          }
          if (other.JumpExpandRange != 0) {
            JumpExpandRange = other.JumpExpandRange;
          }
          if (other.JumpMaxExpandRange != 0) {
            JumpMaxExpandRange = other.JumpMaxExpandRange;
          }
          if (other.JumpExpandVeloc != 0) {
            JumpExpandVeloc = other.JumpExpandVeloc;
          }
          if (other.JumpCollapseVeloc != 0) {
            JumpCollapseVeloc = other.JumpCollapseVeloc;
          }
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of the input, storing each known field by
        /// its tag; a repeated tag overwrites the earlier value. Fields absent from the input keep
        /// their current values, so parsing into a used instance merges rather than replaces.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              // Unknown tags, including a known field number sent with another wire type, are
              // skipped and dropped, so WriteTo does not write them back.
              default:
                input.SkipLastField();
                break;
              case 8: {
                InitRange = input.ReadInt32();
                break;
              }
              case 16: {
                AimRange = input.ReadInt32();
                break;
              }
              case 24: {
                ExpandRange = input.ReadInt32();
                break;
              }
              case 32: {
                MaxExpandRange = input.ReadInt32();
                break;
              }
              case 40: {
                ExpandVeloc = input.ReadInt32();
                break;
              }
              case 48: {
                CollapseVeloc = input.ReadInt32();
                break;
              }
              case 56: {
                MoveInitRange = input.ReadInt32();
                break;
              }
              case 64: {
                MoveAimRange = input.ReadInt32();
                break;
              }
              case 72: {
                MoveExpandRange = input.ReadInt32();
                break;
              }
              case 80: {
                MoveMaxExpandRange = input.ReadInt32();
                break;
              }
              case 88: {
                MoveExpandVeloc = input.ReadInt32();
                break;
              }
              case 96: {
                MoveCollapseVeloc = input.ReadInt32();
                break;
              }
              case 104: {
                JumpInitRange = input.ReadInt32();
                break;
              }
              case 112: {
                JumpAimRange = input.ReadInt32();
                break;
              }
              case 120: {
                JumpExpandRange = input.ReadInt32();
                break;
              }
              // The two-byte tags 128 1, 136 1 and 144 1 written by WriteTo arrive here as the
              // single decoded values 128, 136 and 144.
              case 128: {
                JumpMaxExpandRange = input.ReadInt32();
                break;
              }
              case 136: {
                JumpExpandVeloc = input.ReadInt32();
                break;
              }
              case 144: {
                JumpCollapseVeloc = input.ReadInt32();
                break;
              }
            }
          }
        }
      }
    }

  }
  #endregion

}
