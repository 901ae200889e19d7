/*
 * Packs a character's status into a 32-bit value for the wire and unpacks it. The upper half holds
 * pose in bits 0–3, aiming in bit 4, moving in bit 5, fire state in bit 7 and role action in bits
 * 8–15. The lower half holds the vertical joystick direction in its high byte and the horizontal
 * one in its low byte. Each direction is sign-magnitude, with 0x80 as the sign.
 */
using UnityEngine;

namespace NShadowTrace
{
    public struct StStatus
    {
        const int PoseBitShift = 0;
        const int PoseBitCount = 4;
        const int PoseMask = (1 << PoseBitCount) - 1;

        const int AimingBitShift = 4;
        const int AimingBitCount = 1;
        const int AimingMask = (1 << AimingBitCount) - 1;

        const int MovingBitShift = 5;
        const int MovingBitCount = 1;
        const int MovingMask = (1 << MovingBitCount) - 1;

        const int ForceSyncBitShift = 6;
        const int ForceSyncBitCount = 1;
        const int ForceSyncMask = (1 << ForceSyncBitCount) - 1;

        const int FireStateBitShift = 7;
        const int FireStateBitCount = 1;
        const int FireStateMask = (1 << FireStateBitCount) - 1;

        const int RoleActionBitShift = 8;
        const int RoleActionBitCount = 8;
        const int RoleActionMask = (1 << RoleActionBitCount) - 1;

        public int MoveJoystickDirUnitHor;
        public int MoveJoystickDirUnitVer;

        public int Pose;
        public int RoleAction;

        public bool Aiming;
        public bool Moving;
        public bool FireState;

        public bool InFallParachute { get { return Pose == (int)EPMCRolePose.FreeFly || Pose == (int)EPMCRolePose.Parachute; } }

        public uint Value
        {
            get
            {
                // Pose and role action are not masked here, so a round trip holds only for pose
                // 0–15 and role action 0–255.
                int poseAndAimingAndFireState = ((ushort)Pose << PoseBitShift) | (RoleAction << RoleActionBitShift);
                if(Aiming){
                    poseAndAimingAndFireState |= (1 << AimingBitShift);
                }
                if (Moving) {
                    poseAndAimingAndFireState |= (1 << MovingBitShift);
                }
                if (FireState) {
                    poseAndAimingAndFireState |= (1 << FireStateBitShift);
                }
                int signAndMoveJoystickDir;
                if (MoveJoystickDirUnitVer < 0) {
                    signAndMoveJoystickDir = ((-MoveJoystickDirUnitVer) | 0x80) << 8;
                }else{
                    signAndMoveJoystickDir = MoveJoystickDirUnitVer << 8;
                }
                if (MoveJoystickDirUnitHor < 0) {
                    signAndMoveJoystickDir |= (-MoveJoystickDirUnitHor) | 0x80;
                }else{
                    signAndMoveJoystickDir |= MoveJoystickDirUnitHor;
                }

                // Example: pose 2, role action 3, moving, horizontal -1 and vertical 1 give a high
                // half of 0x0322 and a low half of 0x0181, so Value is 0x03220181.
                return (uint)((signAndMoveJoystickDir) | (poseAndAimingAndFireState<<16));
            }
        }

        public int ValueHigh16(uint v)
        {
            // Used both to split Value and by callers that take only the upper half for
            // status-only packets.
            return (int)((v >> 16) & 0xFFFF);
        }

        public int ValueLow16(uint v)
        {
            return (int)( v & 0xFFFF);
        }

        public void BuildData(uint v)
        {
            BuildDataWithHigh16(ValueHigh16(v));
            BuildDataWithLow16(ValueLow16(v));
        }
        public void BuildDataWithHigh16(int high16)
        {
            // Touches no joystick field, which is what lets status-only packets keep those
            // directions.
            Pose = (high16 >> PoseBitShift) & PoseMask;
            Aiming = ((high16 >> AimingBitShift) & AimingMask) == 1;
            Moving = ((high16 >> MovingBitShift) & MovingMask) == 1;
            FireState = ((high16 >> FireStateBitShift) & FireStateMask) == 1;
            RoleAction = (high16 >> RoleActionBitShift) & RoleActionMask;
        }
        public void BuildDataWithLow16(int low16)
        {
            // Each axis holds magnitudes 0–127; 0x81 decodes to -1 and 0x01 to 1.
            if ((low16 & 0x80) == 0)
            {
                MoveJoystickDirUnitHor = low16 & 0xFF;
            }else{
                MoveJoystickDirUnitHor = -(low16 & 0x7F);
            }
            low16 >>= 8;
            if ((low16 & 0x80) == 0)
            {
                MoveJoystickDirUnitVer = low16 & 0xFF;
            }else{
                MoveJoystickDirUnitVer = -(low16 & 0x7F);
            }
        }
    }
}
