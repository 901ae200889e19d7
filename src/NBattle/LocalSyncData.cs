/*
 * Wraps the local player's character for input handling. Each input setter forwards to the
 * character only when a target is set. Upload asks a LocalEntityLeaveShadow built on that
 * character whether a shadow packet must be sent. Reset binds a new target and restarts the action
 * timer; with null it turns the forwarding calls and Upload into no-ops.
 */
using UnityEngine;
using WelvoLor;
using NNetLogic;
using NFramework;
using NShadowTrace;

namespace NBattle
{
    public class LocalSyncData
    {
        private SceneObjectCharacter m_Target = null;
        private LocalEntityLeaveShadow m_ShadowTrace = null;

        int m_ActionMiliSecondTimestamp;
        int DoorIndex;
        int DoorAction;

        public LocalSyncData()
        {
        }

        public int Pose
        {
            get
            {
                // Reports Stand when no character is bound.
                return m_Target != null ? m_Target.Pose : (int)EPMCRolePose.Stand;
            }
        }
        public bool ActionIntervalLimit
        {
            get
            {
                // True for 100 ms after the last forwarded role action or Reset; for example a
                // stamp of 5,000 reads true at 5,099 and false at 5,100.
                return 100 > (TimeManager.MiliSecondTimestamp - m_ActionMiliSecondTimestamp);
            }
        }
        public void Reset(SceneObjectCharacter target)
        {
            m_Target = target;
            if (m_Target != null)
            {
                // The new shadow takes the character's current state as its last-sent snapshot, so
                // state that is already current is not resent at once.
                m_ShadowTrace = new LocalEntityLeaveShadow(target);
            }
            else
            {
                m_ShadowTrace = null;
            }
            m_ActionMiliSecondTimestamp = TimeManager.MiliSecondTimestamp;
        }
        public void Collect()
        {
        }
        public void UpdatePose(int pose)
        {
            if (m_Target != null)
            {
                m_Target.UpdatePose(pose);
            }
        }
        public void UpdateRoleAction(int roleAction)
        {
            if (m_Target != null)
            {
                m_Target.UpdateRoleAction(roleAction);

                // Only an action that was actually forwarded restarts the 100 ms window.
                m_ActionMiliSecondTimestamp = TimeManager.MiliSecondTimestamp;
            }
        }
        public void UpdateMoveJoystickDir(int MoveJoystickDirUnitHor, int MoveJoystickDirUnitVer)
        {
            if (m_Target != null)
            {
                m_Target.UpdateMoveJoystickDir(MoveJoystickDirUnitHor, MoveJoystickDirUnitVer);
            }
        }
        public void AdditiveEyeFieldRotate(float AdditiveEyeFieldAngleY, float AdditiveEyeFieldAngleX)
        {
            if (m_Target != null)
            {
                m_Target.AddEyeRotate(AdditiveEyeFieldAngleY, AdditiveEyeFieldAngleX);
            }
        }
        public void DoDoorAction(int doorAction,int doorIndex)
        {            
            if (m_Target != null)
            {
                m_Target.DoDoorAction(doorAction, doorIndex);
            }
        }
        
        public void OnFixedUpdate(float deltaTime)
        {
            if (m_Target != null)
            {
                m_Target.OnFixedUpdate(deltaTime);
            }
        }
        /// <summary>
        /// Kept separate from OnFixedUpdate, so the caller chooses when the comparison and sending
        /// happen.
        /// </summary>
        public void Upload(float deltaTime)
        {
            if (m_ShadowTrace != null)
            {
                m_ShadowTrace.CheckUpload(deltaTime);
            }
        }
    }
}
