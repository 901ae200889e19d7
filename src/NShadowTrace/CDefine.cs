/*
 * Defines what the shadow-trace code needs from a tracked entity, the kinds of extra data, the
 * timing and distance constants, and two small data structs. The interface comments group its
 * members under update intervals of 0.01 s, 0.02 s and immediate. ShadowTraceConfig expresses time
 * both in milliseconds and in seconds.
 */
using UnityEngine;
using NBattle;
using NProto;
using NConfig;

namespace NShadowTrace
{
    public interface IEntity
    {
        //update: 0.01s
        StEntityData GetEntityData();
        Vector3 GetPosition();
        void UpdateEyeFieldRotate(float angleX, float angleY);
        void UpdateMoveSpeed(Vector3 speed);
        void UpdatePosition(Vector3 pos);

        void UpdatePose(int pose);

        //update: 0.02s
        void UpdateRoleAction(int roleAction);

        //update: Immediately
        void DoDoorAction(int doorAction, int doorIndex);

        //update: Immediately
        void ClearExtraData();

        //update: Immediately
        void UpdateMoveJoystickDir(int MoveJoystickDirUnitHor, int MoveJoystickDirUnitVer);
    }

    public enum EExtraData
    {
        None        = 0,
        DoorAction  = 1, //开关门
    }

    public static class ShadowTraceConfig
    {
        /// <summary>
        /// This is 10 ms, matching BaselineTimeInSecond = 0.01 s and the 0.01 s update group in
        /// IEntity.
        /// </summary>
        public const long BaselineTime = 10;
        public const float BaselineTimeInSecond = 0.01f;
        public const long BaselineTimeTurn = 60000;

        public const float sqrStillFlashFarDistance = 1.0f;                                     //静止状态实体闪光灯闪烁.距离=1m
        public const int FollowStillShadowFlashCount = 3;                                       //静止跟随shadow,角色第一次有事件时候,产生几个闪光灯
        public const float sqrMoveFlashShadowStartPosDistance = 0.25f;                          //跑动状态的闪光灯,一个跑动周期之内多个闪光灯的距离为 0.25m
        /// <summary>
        /// Written as 0.1f * 0.1f = 0.01, a squared length, so comparing it with a squared distance
        /// such as Vector3.sqrMagnitude needs no square root.
        /// </summary>
        public const float sqrForceLocalEntityLeaveShadowGround = 0.1f * 0.1f;                  //本质是地面移动在小于这个长度的时候禁止发包
        public const float sqrForceLocalEntityLeaveShadowFallParachute = 0.2f * 0.2f;           //本质是跳伞移动在小于这个长度的时候禁止发包
        public const float followMoveShadowFultureTime = 0.08f;                                 //跟随shadow提前创造的闪光灯移动的时间
        /// <summary>
        /// 0.16 s is twice followMoveShadowFultureTime's 0.08 s.
        /// </summary>
        public const float entitySpendTimeFollowMoveShadowFulturePos = 0.16f;                   //实体冲到跟随shadow提前创造的闪光灯位置的时间
        public const float LocalEntityLeaveShadowLifeTime = 1.0f;                               //本地实体被动生成Shadow的生命周期

        /// <summary>
        /// In milliseconds like BaselineTime, so 100 / 10 gives 10 baseline ticks per sync.
        /// </summary>
        public const long EyeFieldRotateSyncInterval = 100;                                     //100ms一次
    }

    public struct StEyeFieldRotateAngle
    {
        public float X;
        public float Y;
    }

    public struct StMoveData
    {
        public Vector3 Position;
        public Vector3 MoveSpeed;
    }
}
