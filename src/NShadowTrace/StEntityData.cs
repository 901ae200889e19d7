/*
 * Value-type snapshot of an entity's shadow state: eye angles, position and speed, a packed
 * StStatus, and one-shot extra data. Being a struct, every assignment to a variable is a separate
 * copy. That lets Shadow change its own snapshot without touching the entity.
 */
using UnityEngine;


namespace NShadowTrace
{
    public struct StEntityData
    {
        StEyeFieldRotateAngle EyeFieldRotateAngle;
        StMoveData MoveData;
        public StStatus Status;

        //额外数据
        public EExtraData ExtraData;
        public int ExtraData_DoorAction;
        public int ExtraData_DoorIndex;

        //Update
        public void UpdateEyeFieldRotateAngle(float x,float y)
        {
            EyeFieldRotateAngle.X = x;
            EyeFieldRotateAngle.Y = y;
        }
        public float EyeFieldRotateAngleX
        {
            get { return EyeFieldRotateAngle.X; }
        }
        public float EyeFieldRotateAngleY
        {
            get { return EyeFieldRotateAngle.Y; }
        }
        public Vector3 Position
        {
            get { return MoveData.Position; }
        }
        public Vector3 MoveSpeed
        {
            get { return MoveData.MoveSpeed; }
        }

        /// <summary>
        /// True for the free fly and parachute poses; this decides whether vertical speed is sent
        /// and how drift is measured.
        /// </summary>
        public bool InFallParachute { get { return Status.InFallParachute; } }
        public void UpdatePosition(Vector3 pos)
        {
            MoveData.Position = pos;
        }
        public void UpdateMoveSpeed(Vector3 speed)
        {
            MoveData.MoveSpeed = speed;

            // Moving follows the speed: a length above 0.001 (squared above 0.000001) counts as
            // moving, so setting zero speed also clears the flag.
            Status.Moving = speed.sqrMagnitude > 0.000001f;
        }

        public int Pose
        {
            get { return Status.Pose; }
        }

        public int RoleAction
        {
            get { return Status.RoleAction; }
        }

        public bool Moving
        {
            get { return Status.Moving; }
        }

        public bool FireState
        {
            get { return Status.FireState; }
        }

        public int MoveJoystickDirUnitHor
        {
            get { return Status.MoveJoystickDirUnitHor; }
        }
        public int MoveJoystickDirUnitVer
        {
            get { return Status.MoveJoystickDirUnitVer; }
        }
        public uint StatusValue { get { return Status.Value; } }
        public ushort StatusValueHigh16 { get { return (ushort)Status.ValueHigh16(Status.Value); } }
        public void UpdatePose(int pose)
        {
            Status.Pose = pose;
        }
        public void UpdateRoleAction(int roleAction)
        {
            Status.RoleAction = roleAction;
        }
        public void UpdateAiming(bool aiming)
        {
            Status.Aiming = aiming;
        }
        public void UpdateFireState(bool fire_state)
        {
            Status.FireState = fire_state;
        }
        public void UpdateMoveJoystickDir(int MoveJoystickDirUnitHor, int MoveJoystickDirUnitVer)
        {
            Status.MoveJoystickDirUnitHor = MoveJoystickDirUnitHor;
            Status.MoveJoystickDirUnitVer = MoveJoystickDirUnitVer;
        }
        //仅内部使用
        public void UpdateStatus(uint v)
        {
            // Rewrites every status field, Moving included, from the packed value.
            Status.BuildData(v);
        }
        public void UpdateStatusHigh16(ushort high16)
        {
            // Leaves the joystick directions untouched.
            Status.BuildDataWithHigh16(high16);
        }
        public void DoDoorAction(int doorAction, int doorIndex)
        {
            // Sets the door flag with OR, keeping other flags; a second call before the data is
            // sent replaces both action and index.
            ExtraData |= EExtraData.DoorAction;
            ExtraData_DoorAction = doorAction;
            ExtraData_DoorIndex = doorIndex;
        }
        public void ClearExtraData()
        {
            ExtraData = EExtraData.None;
        }
    }
}
