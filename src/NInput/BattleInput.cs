/*
 * Turns one role's battle input into LocalSyncData updates. Camera rotation deltas pile up between
 * fixed steps, and Apply passes the sum to the sync data once, then clears it. Movement, doors and
 * role actions are forwarded at once, while aim and fire go straight to the target character. Pose
 * changes pass through TryEnterPose, and the Action methods also respect ActionIntervalLimit,
 * recording a role action only when the pose is accepted. After Collect the sync data is gone, so
 * no other method may be called.
 */
using UnityEngine;

namespace NInput {
    using NBattle;

    /// <summary>
    /// @note 一个 role 只接受一种输入。
    /// </summary>
    public class BattleInput {
        private BattleRoleCompInput m_Target;
        private LocalSyncData m_Sync;

        private float m_AdditiveEyeFieldAngleY;
        private float m_AdditiveEyeFieldAngleX;

        public BattleInput(LocalSyncData sync) {
            m_Sync = sync;
        }

        /// <summary>
        /// reset.
        /// </summary>
        /// <param name="target"></param>
        public void Reset(BattleRoleCompInput target) {
            this.m_Target = target;
            if (target != null) {
                // A null target resets the sync data with null as well.
                m_Sync.Reset(target.Target);
            } else {
                m_Sync.Reset(null);
            }

            // Clearing pending rotation stops deltas meant for the previous role from carrying
            // over.
            this.m_AdditiveEyeFieldAngleY = this.m_AdditiveEyeFieldAngleX = 0;
        }

        public void Collect() {
            m_Sync.Collect();
            m_Sync = null;
        }

        /// <summary>
        /// fixed update (sync data only)
        /// </summary>
        /// <param name="deltaTime"></param>
        public void Apply(float deltaTime) {
            // Y is passed before X; e.g. AddEyeRotate deltas with x 1 and then 2 reach the sync
            // data as one Y of 3, then reset to 0.
            m_Sync.AdditiveEyeFieldRotate(this.m_AdditiveEyeFieldAngleY, this.m_AdditiveEyeFieldAngleX);
            m_Sync.OnFixedUpdate(deltaTime);

            this.m_AdditiveEyeFieldAngleY = this.m_AdditiveEyeFieldAngleX = 0;
        }

        public void Upload(float deltaTime) {
            m_Sync.Upload(deltaTime);
        }

        /// <summary>
        /// 摄像机旋转
        /// </summary>
        /// <param name="delta"></param>
        public void AddEyeRotate(Vector3 delta) {
            // The delta's z feeds the X angle and its x feeds the Y angle; y is ignored.
            this.m_AdditiveEyeFieldAngleX += delta.z;
            this.m_AdditiveEyeFieldAngleY += delta.x;
        }
        public void CameraShake(Vector3 delta)
        {
            // Shakes use the same accumulators, so they mix with player rotation in the next
            // Apply.
            this.m_AdditiveEyeFieldAngleX += delta.z;
            this.m_AdditiveEyeFieldAngleY += delta.x;
        }
        /// <summary>
        /// 摇杆移动方向，这个方向取决于camera。
        /// </summary>
        public void Move(int MoveJoystickDirUnitHor,int MoveJoystickDirUnitVer) {
            m_Sync.UpdateMoveJoystickDir(MoveJoystickDirUnitHor,MoveJoystickDirUnitVer);
        }

        public void AimAndAutoFire(bool aiming) {
            // Without a target, aiming and fire changes are dropped.
            if (m_Target == null) {
                return;
            }
            m_Target.Target.UpdateAiming(aiming);
        }
        public void FireState(bool state)
        {
            if (m_Target != null)
            {
                m_Target.Target.UpdateFireState(state);//改变开火状态
            }
        }
        /// <summary>
        /// try enter.
        /// </summary>
        /// <param name="pose"></param>
        /// <returns></returns>
        private bool TryEnterPose(int pose) {
            // Asking for the current pose returns false and changes nothing. FallJump is allowed
            // only from Stand: from Squat it is refused, from Stand it is applied.
            if (pose != m_Sync.Pose) {
                bool bCanEnter = true;
                if ((int)NConfig.EPose.FallJump == pose) {
                    bCanEnter = m_Sync.Pose == (int)NConfig.EPose.Stand;
                }
                if (bCanEnter) {
                    m_Sync.UpdatePose(pose);
                }
                return bCanEnter;
            }
            return false;
        }

        /// <summary>
        /// 濒死
        /// </summary>
        public void EnterPoseDying() {
            TryEnterPose((int)NConfig.EPose.Dying);
        }

        /// <summary>
        /// 死亡
        /// </summary>
        public void EnterPoseDead() {
            TryEnterPose((int)NConfig.EPose.Dead);
        }

        /// <summary>
        /// 复活时进入正常状态
        /// </summary>
        public void OnRelive() {
            TryEnterPose((int)NConfig.EPose.Stand);
        }

        /// <summary>
        /// action stand.
        /// </summary>
        /// <returns></returns>
        public bool ActionStand() {
            // While the action interval limit holds, the request is refused before the pose is
            // tried.
            if (!m_Sync.ActionIntervalLimit) {
                if (TryEnterPose((int)NConfig.EPose.Stand)) {
                    m_Sync.UpdateRoleAction((int)NConfig.ERoleAction.Stand);
                    return true;
                }
            }
            return false;
        }
        public void OnAlive(int pose, int roleAction)
        {
            // Unlike the Action methods, OnAlive and OnDying skip every check and set the action
            // before the pose.
            m_Sync.UpdateRoleAction(roleAction);
            m_Sync.UpdatePose(pose);
        }
        public void OnDying(int pose, int roleAction)
        {
            m_Sync.UpdateRoleAction(roleAction);
            m_Sync.UpdatePose(pose);
        }
        /// <summary>
        /// action squat.
        /// </summary>
        /// <returns></returns>
        public bool ActionSquat() {
            if (!m_Sync.ActionIntervalLimit) {
                if (TryEnterPose((int)NConfig.EPose.Squat)) {
                    m_Sync.UpdateRoleAction((int)NConfig.ERoleAction.Squat);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// action lying.
        /// </summary>
        /// <returns></returns>
        public bool ActionLying() {
            if (!m_Sync.ActionIntervalLimit) {
                if (TryEnterPose((int)NConfig.EPose.Lying)) {
                    m_Sync.UpdateRoleAction((int)NConfig.ERoleAction.Lying);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 换弹
        /// </summary>
        /// <returns></returns>
        public bool ActionReload() {
            // Reload is never accepted here.
            return false;
        }

        /// <summary>
        /// action jump.
        /// </summary>
        /// <returns></returns>
        public bool ActionJumpStart() {
            if (!m_Sync.ActionIntervalLimit) {
                if (TryEnterPose((int)NConfig.EPose.FallJump)) {
                    m_Sync.UpdateRoleAction((int)NConfig.ERoleAction.JumpStart);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// jump land.
        /// </summary>
        /// <returns></returns>
        public bool OnJumpLand() {
            // Always reports success and sends JumpEnd, even when the role was already standing.
            TryEnterPose((int)NConfig.EPose.Stand);
            m_Sync.UpdateRoleAction((int)NConfig.ERoleAction.JumpEnd);
            return true;
        }

        /// <summary>
        /// door action.
        /// </summary>
        /// <param name="doorAction"></param>
        /// <param name="doorIndex"></param>
        public void ActionDoor(int doorAction, int doorIndex) {
            m_Sync.DoDoorAction(doorAction, doorIndex);
        }
    }
}
