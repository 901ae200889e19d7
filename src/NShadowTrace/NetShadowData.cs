/*
 * Pooled shadow packet, built for the local player and read for remote ones. Mode is a bit set of
 * ModeMove, ModeEyeFieldRotate and ModeStatus that says which fields matter. Alloc and Collect
 * move instances through a shared ObjectCacheManager, and FromStreamByte fills an instance from a
 * byte stream. Speeds travel as 16-bit sign-magnitude hundredths; eye angles travel as 16-bit
 * radian values converted by Helper.
 */
using UnityEngine;

namespace NShadowTrace
{
    public class NetShadowData : WelvoLor.ICacheObjectType
    {
        public const int ModeNone = 0;
        public const int ModeMove = 1;
        public const int ModeEyeFieldRotate = 2;
        public const int ModeStatus = 4;

        public int Mode;
        /// <summary>
        /// Counted in 10 ms ticks that wrap at 60000, as produced by Shadow.LocalUpdateTime; read
        /// from the stream as 16 bits.
        /// </summary>
        public long BaselineTimeCountSinceOnTime;
        public Vector3 Position;
        public Vector3 MoveSpeed;
        public ushort NetEyeFieldRotateRadianX;
        public ushort NetEyeFieldRotateRadianY;
        public StStatus Status;

        //额外数据
        public EExtraData ExtraData;
        public int ExtraData_DoorAction;
        public int ExtraData_DoorIndex;
        static WelvoLor.ObjectCacheManager s_Cache = null;
        static NetShadowData()
        {
            s_Cache = new WelvoLor.ObjectCacheManager("NetShadowData", () =>
                            {
                                return new NetShadowData();

                            }, 128, 32);
        }
        /// <summary>
        /// Private, so instances come only from Alloc.
        /// </summary>
        private NetShadowData()
        {

        }
        public static NetShadowData Alloc()
        {
            return s_Cache.Alloc() as NetShadowData;
        }
        /// <summary>
        /// Only Mode, the baseline and ExtraData are reset; position, speed, rotation, status and
        /// door fields keep their old values until overwritten.
        /// </summary>
        public void Collect()
        {
            Mode = 0;
            BaselineTimeCountSinceOnTime = 0;
            ExtraData = EExtraData.None;
            s_Cache.Collect(this);
        }

        public ushort NetSendMoveSpeedX
        {
            get { return (ushort)PackToNetMoveSpeed(MoveSpeed.x); }
        }
        public ushort NetSendMoveSpeedZ
        {
            get { return (ushort)PackToNetMoveSpeed(MoveSpeed.z); }
        }
        public ushort NetSendMoveSpeedY
        {
            get { return (ushort)PackToNetMoveSpeed(MoveSpeed.y); }
        }
        public float EyeFieldRotateAngleX
        {
            get { return Helper.NetSendRadianToAngle(NetEyeFieldRotateRadianX); }
        }
        public float EyeFieldRotateAngleY
        {
            get { return Helper.NetSendRadianToAngle(NetEyeFieldRotateRadianY); }
        }

        int PackToNetMoveSpeed(float speed)
        {
            // Truncates to hundredths and stores the sign in bit 15: -1.25 becomes 125 | 0x8000 =
            // 0x807D, which UnPackNetMoveSpeed turns back into -1.25. Magnitudes up to 32767
            // hundredths fit below the sign bit.
            int intspeed = (int)(speed * 100);
            if(intspeed < 0)
            {
                return (((-intspeed)) | 0x8000);
            }
            else
            {
                return intspeed;
            }
        }
        float UnPackNetMoveSpeed(int v)
        {
            if ((v & 0x8000) == 0)
            {
                return (v & 0xFFFF)/ 100.0f;
            }
            else
            {
                return -(v & 0x7FFF)/ 100.0f;
            }
        }

        public bool FromStreamByte(int mode,ref WelvoLor.StreamByteReader loadAr)
        {
            Mode = mode;
            // Mode is matched by equality, so a combined mask selects none of the three body
            // layouts.
            if (mode == ModeMove)
            {
                BaselineTimeCountSinceOnTime = loadAr.ReadUInt16();
                Position.x = loadAr.ReadFloat();
                Position.y = loadAr.ReadFloat();
                Position.z = loadAr.ReadFloat();
                NetEyeFieldRotateRadianY = loadAr.ReadUInt16();
                NetEyeFieldRotateRadianX = loadAr.ReadUInt16();
                MoveSpeed.x = UnPackNetMoveSpeed(loadAr.ReadUInt16());
                MoveSpeed.z = UnPackNetMoveSpeed(loadAr.ReadUInt16());
                Status.BuildData(loadAr.ReadUInt32());
                // Vertical speed is on the wire only while the decoded pose is free fly or
                // parachute; otherwise it is set to zero.
                if (Status.InFallParachute)
                {
                    MoveSpeed.y = UnPackNetMoveSpeed(loadAr.ReadUInt16());
                }
                else
                {
                    MoveSpeed.y = 0;
                }
            }
            else if (mode == ModeEyeFieldRotate)
            {
                BaselineTimeCountSinceOnTime = loadAr.ReadUInt16();
                NetEyeFieldRotateRadianY = loadAr.ReadUInt16();
                NetEyeFieldRotateRadianX = loadAr.ReadUInt16();
            }
            else if (mode == ModeStatus)
            {
                BaselineTimeCountSinceOnTime = loadAr.ReadUInt16();
                // Only the upper status half is read here, so the joystick directions already held
                // in Status keep their values.
                Status.BuildDataWithHigh16(loadAr.ReadUInt16());
            }

            // Any bytes left after the body hold extra data: one flag byte, then, when the door
            // flag is set, a one-byte action and a 16-bit door index.
            if(loadAr.GetRemain() > 0)
            {
                int extradata = loadAr.ReadInt8();
                ExtraData = (EExtraData)extradata;
                if((extradata & EExtraData.DoorAction.GetHashCode()) != 0)
                {
                    ExtraData_DoorAction = loadAr.ReadInt8();
                    ExtraData_DoorIndex = loadAr.ReadUInt16();
                }
            }
            return true;
        }
    }
}
