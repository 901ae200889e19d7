/*
 * Holds the shared core of both shadow directions: EntityData as the last state sent or received,
 * plus the battle time that state refers to. On the local side, CheckUpload compares the entity's
 * current state with that snapshot. It returns a packet when movement, rotation or status has
 * drifted enough, and makes the current state the new snapshot. On the remote side,
 * OnNetShadowData stores the received state and rebuilds its time offset. Update then copies pose
 * and status onto the entity each tick and sets its speed to chase the extrapolated shadow
 * position.
 */
using UnityEngine;
using NBattle;
using NFramework;

namespace NShadowTrace
{
    public class Shadow
    {
        /// <summary>
        /// Set by each received packet and cleared by the next move or still update, so a packet's
        /// extra data is applied once.
        /// </summary>
        bool FreshShadowData = true;
        /// <summary>
        /// Seconds since the snapshot's time; for example a battle time of 12,500 ms with an offset
        /// of 11,000 gives 1.5.
        /// </summary>
        public float TimePassed { get { return ((BattleWorldEngine.TimeSinceLastOnTime - CreateTimeOffsetOnTime)/1000f); } }

        long BaselineTimeCountSinceOnTime;//计数起点为创建该类型游戏/战斗/副本实例后到这个类型游戏/战斗/副本实例结束
        long BaselineTimeTurnCount;
        public long CreateTimeOffsetOnTime;
        public StEntityData EntityData;

        public IEntity Entity;
        ushort NetEyeFieldRotateRadianX, NetEyeFieldRotateRadianY;

        long EyeFieldRotateSyncTimeSinceLastOnTime;

        /// <summary>
        /// Set once the remote entity has been snapped to a still shadow; later still updates do
        /// nothing until the next packet clears it.
        /// </summary>
        bool m_FollowedStillShadow = false;
        int m_FollowStillShadowFlashCount = 0;

        public Shadow()
        {
        }
        
        /// <summary>
        /// Takes the entity's current state as the snapshot and quantizes its eye angles for later
        /// change checks. A remote shadow also forces its snapshot pose to Stand.
        /// </summary>
        public void Init(IEntity entity,bool remote)
        {
            Entity = entity;
            EntityData = entity.GetEntityData();
            NetEyeFieldRotateRadianX = Helper.AngleToNetSendRadian(EntityData.EyeFieldRotateAngleX);
            NetEyeFieldRotateRadianY = Helper.AngleToNetSendRadian(EntityData.EyeFieldRotateAngleY);

            if (remote)
            {
                EntityData.UpdatePose((int)EPMCRolePose.Stand);
            }
        }
        /// <summary>
        /// Both callers in this class pass stillShadow as true, which zeroes the speed and marks
        /// the still shadow as followed.
        /// </summary>
        void Flash(Vector3 newPos,bool stillShadow)
        {
            Vector3 ent_pos = Entity.GetPosition();
            if ((newPos - ent_pos).sqrMagnitude > 0.05f * 0.05f)//这个限制很必要，否则每次收到Shadow数据都急停然后Follow，结果会时刻停顿
            {
                Entity.UpdatePosition(newPos);
            }
            Entity.UpdateMoveJoystickDir(EntityData.MoveJoystickDirUnitHor, EntityData.MoveJoystickDirUnitVer);

            if (stillShadow)
            {
                Entity.UpdateMoveSpeed(Helper.Vector3Zero);
            }
            else
            {
                Entity.UpdateMoveSpeed(EntityData.MoveSpeed);
            }

            if (stillShadow)
            {
                m_FollowedStillShadow = true;
                m_FollowStillShadowFlashCount = 0;
            }
        }
        public NetShadowData CheckUpload(float deltaTime)
        {
            StEntityData ent_data = Entity.GetEntityData();

            // Once a dead pose has been sent, nothing more is sent while the entity stays dead.
            if (EntityData.Pose == (int)EPMCRolePose.Dead && ent_data.Pose == EntityData.Pose)
                return null;

            int syncmask = 0;
            // Starting or stopping movement, or a pose or role action change while moving, needs a
            // full move packet.
            if (ent_data.Moving != EntityData.Moving || ((EntityData.Moving == true) && ((ent_data.Pose != EntityData.Pose) || (ent_data.RoleAction != EntityData.RoleAction))))
            {
                syncmask = NetShadowData.ModeMove;
            }

            if (syncmask == NetShadowData.ModeNone && EntityData.Moving)
            {
                // Extrapolates the last sent position by its speed over TimePassed and measures
                // how far the real entity is from that point.
                Vector3 pos = EntityData.Position + EntityData.MoveSpeed *(float)TimePassed;
                Vector3 posDefDirection = pos - ent_data.Position;
                if (EntityData.InFallParachute == false)
                {
                    // On the ground the vertical difference is ignored and 0.1 is allowed; falling
                    // or parachuting compares in 3D with a limit of 0.2.
                    posDefDirection.y = 0;
                    if (posDefDirection.sqrMagnitude > (0.1f * 0.1f))
                    {
                        syncmask = NetShadowData.ModeMove;
                    }
                }
                else
                {
                    if (posDefDirection.sqrMagnitude > (0.2f * 0.2f))
                    {
                        syncmask = NetShadowData.ModeMove;
                    }
                }
                if(syncmask == NetShadowData.ModeNone)
                {
                    // Even without drift, a moving entity resends its move state once more than a
                    // second has passed since the last packet.
                    if((float)TimePassed > 1.0f)
                    {
                        syncmask = NetShadowData.ModeMove;
                    }
                }
            }

            if (syncmask == NetShadowData.ModeNone)
            {
                if(!EntityData.Moving)
                {
                    long OnTimeCountSinceLastOnTime = BattleWorldEngine.TimeSinceLastOnTime;
                    // Eye rotation alone is checked only while standing still, at most once per
                    // 100 ms, and is sent only when the quantized radians changed.
                    if(OnTimeCountSinceLastOnTime - EyeFieldRotateSyncTimeSinceLastOnTime >= 100)
                    {
                        ushort netRadianX = Helper.AngleToNetSendRadian(ent_data.EyeFieldRotateAngleX);
                        ushort netRadianY = Helper.AngleToNetSendRadian(ent_data.EyeFieldRotateAngleY);
                        if (NetEyeFieldRotateRadianX != netRadianX || NetEyeFieldRotateRadianY != netRadianY)
                        {
                            NetEyeFieldRotateRadianX = netRadianX;
                            NetEyeFieldRotateRadianY = netRadianY;
                            syncmask |= NetShadowData.ModeEyeFieldRotate;
                        }
                    }
                }
                // A joystick axis counts only when exactly one of old and new is zero (sum
                // nonzero, product zero): 0 to 1 or 1 to 0 triggers, but 1 to -1 does not. Pose,
                // role action or pending extra data also trigger.
                if (ent_data.Pose != EntityData.Pose
                    || ent_data.RoleAction != EntityData.RoleAction||((((ent_data.MoveJoystickDirUnitHor + EntityData.MoveJoystickDirUnitHor)!=0)
                    && ((ent_data.MoveJoystickDirUnitHor * EntityData.MoveJoystickDirUnitHor) == 0))
                    || (((ent_data.MoveJoystickDirUnitVer+EntityData.MoveJoystickDirUnitVer)!=0)
                    && ((ent_data.MoveJoystickDirUnitVer * EntityData.MoveJoystickDirUnitVer) == 0)||(byte)ent_data.ExtraData != 0 )))
                {
                    syncmask |= NetShadowData.ModeStatus;
                }
            }
            else
            {
                // A move packet carries rotation too, so the quantized values are refreshed from
                // the current angles.
                NetEyeFieldRotateRadianX = Helper.AngleToNetSendRadian(ent_data.EyeFieldRotateAngleX);
                NetEyeFieldRotateRadianY = Helper.AngleToNetSendRadian(ent_data.EyeFieldRotateAngleY);
            }

            if (syncmask != 0)
            {
                // The snapshot is taken first, so the next call compares against what is being
                // sent.
                EntityData = ent_data;
                if((syncmask & NetShadowData.ModeMove) !=0 || (syncmask & NetShadowData.ModeEyeFieldRotate) != 0)
                {
                    EyeFieldRotateSyncTimeSinceLastOnTime = BattleWorldEngine.TimeSinceLastOnTime;
                }
                LocalUpdateTime();

                NetShadowData netShadowData = NetShadowData.Alloc();
                netShadowData.Mode = syncmask;
                
                netShadowData.BaselineTimeCountSinceOnTime = BaselineTimeCountSinceOnTime;
                netShadowData.Position = EntityData.Position;
                netShadowData.MoveSpeed = EntityData.MoveSpeed;
                netShadowData.Status = EntityData.Status;
                netShadowData.NetEyeFieldRotateRadianX = NetEyeFieldRotateRadianX;
                netShadowData.NetEyeFieldRotateRadianY = NetEyeFieldRotateRadianY;
                netShadowData.ExtraData = EntityData.ExtraData;
                // Extra data is one-shot: once copied into the packet, it is cleared on both the
                // snapshot and the entity.
                if (netShadowData.ExtraData != EExtraData.None)
                {
                    if ((netShadowData.ExtraData.GetHashCode() & EExtraData.DoorAction.GetHashCode()) != 0)
                    {
                        netShadowData.ExtraData_DoorAction = EntityData.ExtraData_DoorAction;
                        netShadowData.ExtraData_DoorIndex = EntityData.ExtraData_DoorIndex;
                    }
                    EntityData.ExtraData = EExtraData.None;
                    Entity.ClearExtraData();
                }
                return netShadowData;
            }
            return null;
        }


        /// <summary>
        /// Converts battle time in ms into 10 ms ticks, split into wraps and remainder: 1,234,560
        /// ms gives 123,456 ticks, which is 2 wraps and a remainder of 3,456. That remainder fits
        /// the 16-bit wire field.
        /// </summary>
        void LocalUpdateTime()
        {
            CreateTimeOffsetOnTime = BattleWorldEngine.TimeSinceLastOnTime;
            BaselineTimeCountSinceOnTime = CreateTimeOffsetOnTime / 10;
            BaselineTimeTurnCount = BaselineTimeCountSinceOnTime / 60000;
            BaselineTimeCountSinceOnTime -= (BaselineTimeTurnCount * 60000);
        }

        public void Update(long miliSecondSinceLastOnTime)
        {
            StEntityData entdata = Entity.GetEntityData();
            //角色动作姿态同步--------------------------------------------
            if (entdata.Pose != EntityData.Pose)
            {
                Entity.UpdatePose(EntityData.Pose);
            }

            if (entdata.RoleAction != EntityData.RoleAction)
            {
                Entity.UpdateRoleAction(EntityData.RoleAction);
            }
            //需要立刻完成Shadow数据处理的数据
            if (FreshShadowData&&EntityData.ExtraData != EExtraData.None)
            {
                if ((EntityData.ExtraData.GetHashCode() & EExtraData.DoorAction.GetHashCode()) != 0)
                {
                    Entity.DoDoorAction(EntityData.ExtraData_DoorAction, EntityData.ExtraData_DoorIndex);
                }
                EntityData.ExtraData = EExtraData.None;
                Entity.ClearExtraData();
            }
            Entity.UpdateEyeFieldRotate(EntityData.EyeFieldRotateAngleX, EntityData.EyeFieldRotateAngleY);
            Entity.UpdateMoveJoystickDir(EntityData.MoveJoystickDirUnitHor,EntityData.MoveJoystickDirUnitVer);

            //角色位置同步-------------------------------------------------
            Entity.UpdateMoveSpeed(EntityData.MoveSpeed);
            if (EntityData.Pose == (int)EPMCRolePose.Dead)
                return;
            if (EntityData.Moving)
            {
                UpdateMoveShadow(miliSecondSinceLastOnTime);
            }
            else
            {
                UpdateStillShadow(miliSecondSinceLastOnTime);
            }
        }

        void UpdateMoveShadow(long miliSecondSinceLastOnTime)
        {
            float drift_dis = 0.08f;
            float follow_dis = 0.08f;
            StEntityData entdata = Entity.GetEntityData();

            if(FreshShadowData)
            {
                FreshShadowData = false;
            }

            // Chases a point 0.08 s ahead of the extrapolated shadow and closes the gap over 0.16
            // s. With shadow speed 5 on x, the shadow at 2.5 and the entity at 2.1, the target is
            // 2.9 and the speed set is 0.8 / 0.16 = 5.
            Vector3 shadowPos = EntityData.Position + EntityData.MoveSpeed * (float)TimePassed;
            Vector3 shadowPosFollowTarget = shadowPos + EntityData.MoveSpeed * follow_dis;
            Vector3 moveSpeed = (shadowPosFollowTarget - entdata.Position) / (drift_dis + follow_dis);

            Entity.UpdateMoveSpeed(moveSpeed);
        }
        void UpdateStillShadow(long miliSecondSinceLastOnTime)
        {
            float roll_back_dis = 0.02f;
            if(FreshShadowData)
            {
                FreshShadowData = false;
            }

            if (m_FollowedStillShadow)
                return;

            StEntityData entdata = Entity.GetEntityData();
            float posLen_sq = (entdata.Position - EntityData.Position).sqrMagnitude;
            // More than 1 unit away (squared distance above 1), the entity snaps at once; closer,
            // it eases for two updates and snaps on the third.
            if(posLen_sq > 1.0f)
            {
                Flash(EntityData.Position, true);
            }
            else
            {
                m_FollowStillShadowFlashCount++;
                if(m_FollowStillShadowFlashCount == 3)
                {
                    Flash(EntityData.Position, true);
                }
                else
                {
                    Vector3 meetPos = (entdata.Position + EntityData.Position) / 2.0f;
                    // Aims at the midpoint within 0.02 s, horizontally only: a 0.4 gap gives a
                    // midpoint 0.2 away and a speed of 10.
                    Vector3 moveSpeed = (meetPos - entdata.Position) / roll_back_dis;
                    moveSpeed.y = 0.0f;
                    Entity.UpdateMoveSpeed(moveSpeed);
                    return;
                }
            }
        }

        void RemoteUpdateTime(long newBaselineTimeCountSinceOnTime)
        {
            // A tick count smaller than the last one means the sender's count has wrapped at
            // 60000.
            if(newBaselineTimeCountSinceOnTime < BaselineTimeCountSinceOnTime)
            {
                BaselineTimeTurnCount++;
            }
            BaselineTimeCountSinceOnTime = newBaselineTimeCountSinceOnTime;

            // Rebuilds the sender's battle time in ms from wraps and ticks, adding one tick and
            // NetRTT / 10 before scaling by 10. For example, 2 wraps, 3,456 ticks and NetRTT 40
            // give (120,000 + 3,456 + 1 + 4) × 10 = 1,234,610.
            CreateTimeOffsetOnTime = (BaselineTimeTurnCount * 60000 + BaselineTimeCountSinceOnTime + 1 + TimeManager.NetRTT / 10) * 10;

            // While the local battle time is still at least 60000 ms past the offset, another wrap
            // is assumed and the offset moves forward by 600,000 ms.
            while((BattleWorldEngine.TimeSinceLastOnTime - CreateTimeOffsetOnTime) >= 60000)
            {
                BaselineTimeTurnCount++;
                CreateTimeOffsetOnTime += (60000 * 10);
            }
        }

        public void OnNetShadowData(NetShadowData data)
        {
            FreshShadowData = true;
            if (m_FollowedStillShadow)
            {
                m_FollowedStillShadow = false;
                m_FollowStillShadowFlashCount = 0;
            }
            RemoteUpdateTime(data.BaselineTimeCountSinceOnTime);

            // A move packet takes priority over the other modes. Within it, UpdateStatus
            // overwrites the Moving flag that UpdateMoveSpeed derived from the speed.
            if ((data.Mode & NetShadowData.ModeMove) != 0)
            {
                EntityData.UpdateMoveSpeed(data.MoveSpeed);
                EntityData.UpdatePosition(data.Position);
                EntityData.UpdateEyeFieldRotateAngle(data.EyeFieldRotateAngleX, data.EyeFieldRotateAngleY);
                EntityData.UpdateStatus(data.Status.Value);
            }
            else if ((data.Mode & NetShadowData.ModeEyeFieldRotate) != 0)
            {
                EntityData.UpdateEyeFieldRotateAngle(data.EyeFieldRotateAngleX, data.EyeFieldRotateAngleY);
            }
            else if((data.Mode & NetShadowData.ModeStatus) != 0)
            {
                // A status-only packet replaces just the upper half, keeping the joystick
                // directions.
                EntityData.UpdateStatusHigh16((ushort)(data.Status.ValueHigh16(data.Status.Value)));
            }
            // Extra data is taken from every packet, so a packet whose ExtraData is None clears
            // any pending door action.
            EntityData.ExtraData = data.ExtraData;
            if ((EntityData.ExtraData.GetHashCode() & EExtraData.DoorAction.GetHashCode()) != 0)
            {
                EntityData.ExtraData_DoorAction = data.ExtraData_DoorAction;
                EntityData.ExtraData_DoorIndex = data.ExtraData_DoorIndex;
            }
            NetEyeFieldRotateRadianX = data.NetEyeFieldRotateRadianX;
            NetEyeFieldRotateRadianY = data.NetEyeFieldRotateRadianY;
        }
    }
}
