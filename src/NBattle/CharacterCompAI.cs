/*
 * Drives a robot character by moving it straight toward a destination and checking shots before
 * asking the server to fire. Move snaps the destination onto the ground, sets the speed and
 * facing, and Update each frame teleports the robot onto the destination once it is within 0.2
 * units or has overshot it. StopMove runs a final approach at double speed, and during it fire
 * requests are ignored. OnRequestFire aims at the target's head and schedules a raycast from the
 * weapon muzzle; a hit on a character sends the fire request and switches the robot to 1% move
 * speed. Clear must be called to cancel a pending fire check.
 */
using UnityEngine;
using NFramework;

namespace NBattle
{
    public class CharacterCompAI
    {
        private SceneObjectCharacter m_Role;

        private bool m_Moving;
        private bool m_LocalSlowlyMove;
        private bool m_AdjustMoveEnd;
        private Vector3 m_MoveDir;
        private Vector3 m_MoveSpeed;
        private float m_MoveSpeedScalar;
        private Vector3 m_MoveDest;
        private Vector3 m_LastPosition;
        private TimerInfo m_TimerFireCheck;
        private Vector3 m_PositionCheck;
        private float m_DistanceFireCheck;

        public CharacterCompAI(SceneObjectCharacter role)
        {
            m_Role = role;
        }

        public void Update()
        {
            if(m_Moving)
            {
                if (m_LocalSlowlyMove)
                {
                    // Scales the stored full speed, not the current one, so the slowdown does not
                    // compound. For example, a speed of 5 becomes 0.05 on every frame.
                    m_Role.UpdateMoveSpeed(m_MoveSpeed * 0.01f);
                }

                if (!TryFlashDest())
                {
                    Vector3 moveDir = m_MoveDest - m_Role.Position;
                    moveDir.y = 0;
                    // A negative dot product means the robot has passed the destination since the
                    // move started, so it snaps onto the destination instead of walking back.
                    if (Vector3.Dot(m_MoveDir, moveDir.normalized) < 0)
                    {
                        FlashDest();
                    }
                }
            }
        }

        private void FlashOrigin(Vector3 origin)
        {
            m_Moving = false;
            m_LocalSlowlyMove = false;
            m_AdjustMoveEnd = false;
            m_Role.UpdatePosition(origin);
            m_Role.UpdateMoveSpeed(Helper.Vector3Zero);
            m_Role.UpdateMoveJoystickDir(0, 0);
            WelvoLor.LogManager.LogDebugFormat("robot[{0}] flash origin [{1}] rotation[{2}]", m_Role.Ident, m_Role.Position, m_Role.EyeEulerRotation);
        }

        private void FlashDest()
        {
            m_Moving = false;
            m_LocalSlowlyMove = false;
            m_AdjustMoveEnd = false;
            m_Role.UpdatePosition(m_MoveDest);
            m_Role.UpdateMoveSpeed(Helper.Vector3Zero);
            m_Role.UpdateMoveJoystickDir(0, 0);
            WelvoLor.LogManager.LogDebugFormat("robot[{0}] flash dest [{1}] rotation[{2}]", m_Role.Ident, m_Role.Position, m_Role.EyeEulerRotation);
        }

        private bool TryFlashDest()
        {
            const float maxDistance = 0.2f;
            Vector3 deltaDis = m_MoveDest - m_Role.Position;
            deltaDis.y = 0;
            // The check is horizontal only (y is zeroed). 0.2 squared is 0.04, so being 0.19 units
            // away teleports the robot, while 0.21 does not.
            if(deltaDis.sqrMagnitude < maxDistance*maxDistance)
            {
                FlashDest();
                return true;
            }
            return false;
        }

        private void Move(float speed, Vector3 dest, bool adjustMoveEnd)
        {
            m_MoveDest = dest;
            m_LastPosition = m_Role.Position;

            // 射线碰撞目标位置
            RaycastHit hit;
            // Drops the destination onto any box-layer surface up to 5 units below it and lifts it
            // 0.01 above the hit. With no hit, the destination keeps its original height.
            if (Physics.Raycast(m_MoveDest, Vector3.down, out hit, 5, Helper.BoxLayerMask))
            {
                m_MoveDest = hit.point;
                m_MoveDest.y += 0.01f;
            }

            // 立即到达
            if(TryFlashDest())
            {
                return;
            }

            Vector3 deltaDis = m_MoveDest - m_Role.Position;
            deltaDis.y = 0;
            m_MoveDir = deltaDis.normalized;
            m_MoveSpeedScalar = speed;
            m_MoveSpeed = m_MoveDir * m_MoveSpeedScalar;
            // Guards against a zero direction from normalizing a degenerate delta, which
            // LookRotation cannot use; the robot just snaps to the destination.
            if(m_MoveDir.sqrMagnitude < 0.01f)  // 方向不合法
            {
                FlashDest();
                return ;
            }
            m_Moving = true;
            m_AdjustMoveEnd = adjustMoveEnd;
            Quaternion lookRotation = Quaternion.LookRotation(m_MoveDir);
            // During a stop move the facing is left unchanged so aim is kept.
            if (!m_AdjustMoveEnd)
            {
                m_Role.UpdateEyeFieldRotate(lookRotation.eulerAngles.x, lookRotation.eulerAngles.y);
            }
            m_Role.UpdateMoveSpeed(m_MoveSpeed);
            m_Role.UpdateMoveJoystickDir(0, 69);
            WelvoLor.LogManager.LogDebugFormat("robot[{0}] do move [{1}] rotation[{2}] [{3}] [{4}]", m_Role.Ident, m_Role.Position, m_Role.EyeEulerRotation, m_MoveDest, m_MoveSpeed);
        }

        public void StartMove(float speed, Vector3 dest)
        {
            // An unfinished move is completed instantly before the new one starts, so moves never
            // blend.
            if(m_Moving)
            {
                FlashDest();
            }
            m_LocalSlowlyMove = false;
            Move(speed, dest, false);
        }

        public void StopMove(Vector3 dest)
        {
            m_LocalSlowlyMove = false;
            // Reuses the last move's speed, doubled. If no move has happened yet, that speed is 0.
            Move(m_MoveSpeedScalar * 2, dest, true);
        }

        public void OnRequestFire(SceneObjectCharacter target)
        {
            // Fire checks are skipped during a StopMove approach.
            if(m_AdjustMoveEnd)
            {
                return; 
            }
            m_PositionCheck = target.m_Head.position;
            Vector3 direction = (m_PositionCheck - m_Role.m_Head.position).normalized;
            m_Role.EnableIKComp();
            Quaternion dirRotation = Quaternion.LookRotation(direction);
            m_Role.UpdateEyeFieldRotate(dirRotation.eulerAngles.x, dirRotation.eulerAngles.y);
            WelvoLor.LogManager.LogDebugFormat("robot[{0}] fire check [{1}] rotation[{2}] target[{3}]", m_Role.Ident, m_Role.Position, m_Role.EyeEulerRotation, target.Ident);
            // The ray length is twice the current distance between the two characters. For
            // example, 8 units apart gives a 16-unit check ray.
            m_DistanceFireCheck = 2 * (target.Position - m_Role.Position).magnitude;
            m_TimerFireCheck = NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, 0.05f, 1, OnTimerFireCheck);
        }

        private void OnTimerFireCheck()
        {
            // Cleared first so that Clear does not try to stop a timer that has already fired.
            m_TimerFireCheck = null;
            NEquipment.WeaponGun weapon = m_Role.m_CompEquip.CurWeapon as NEquipment.WeaponGun;
            if(weapon == null)  
            {
                return;
            }
            // Aims from the muzzle at the head position stored when firing was requested, not at
            // the target's current head.
            Vector3 dir = (m_PositionCheck - weapon.FirePoint.position).normalized;
            Ray ray = new Ray(weapon.FirePoint.position, dir);
            RaycastHit hitinfo;
            if (Physics.Raycast(ray, out hitinfo, m_DistanceFireCheck, Helper.AIBulletLayerMask))
            {
                Debug.DrawLine(weapon.FirePoint.position, hitinfo.point, Color.white);
                SceneObjectCharacter target = SceneObjectManager.CollierToRole(hitinfo.collider);
                // Only a hit on a collider that maps to a character sends the request; walls and
                // other obstacles just end the check.
                if(target != null)
                {
                    NNetLogic.MsgBattleFight.AIRequestFire(m_Role.Ident, weapon.FirePoint.transform.position, hitinfo.point, weapon.ItemTemplateID);
                    m_LocalSlowlyMove = true;
                }
            }
            else
            {
                UnityEngine.Debug.DrawLine(weapon.FirePoint.position, weapon.FirePoint.position + dir * 100, Color.white);
            }
        }

        public void Clear()
        {
            // Cancels a pending fire check so OnTimerFireCheck does not run after this component
            // is cleared.
            if (m_TimerFireCheck != null)
            {
                m_TimerFireCheck.Stop();
                m_TimerFireCheck = null;
            }
        }
    }
}
