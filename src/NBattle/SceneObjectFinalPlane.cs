/*
 * Flies a plane in a straight line at a fixed speed. TakeOff aims it at a target and registers a
 * fixed-update callback that moves it each tick. CorrectAirLine retargets it, starting from the
 * previous end point. While the local player is aboard, each tick also sets the player's rotation
 * to the camera input rotation.
 */
using UnityEngine;
using System;
using WelvoLor;
using NFramework;
using NBattle;

namespace NBattle
{
    public class SceneObjectFinalPlane : SceneObject
    {
        [System.NonSerialized]
        Vector3 m_Dir;
        [System.NonSerialized]
        Vector3 m_EndTarget;

        public Transform CameraFollow;

        public Quaternion Rotation
        {
            get
            {
                return this.transform.rotation;
            }
        }

        [System.NonSerialized]
        bool IsLocalPlayerOnPlane = false;

        [System.NonSerialized]
        bool m_TakeOff = false;

        public void TakeOff(Vector3 endTarget, float speed)
        {
            m_TakeOff = true;
            IsLocalPlayerOnPlane = true;
            m_EndTarget = endTarget;
            m_Dir = (endTarget - this.transform.position).normalized;
            this.transform.rotation = Quaternion.LookRotation(m_Dir);
            // The direction is normalized before scaling, so m_Dir's length equals speed.
            m_Dir *= speed;

            TimeManager.AddFixedUpdate(OnFixedUpdate);
        }

        public void OnLocalPlayerLeave()
        {
            IsLocalPlayerOnPlane = false;
        }

        public void CorrectAirLine(Vector3 endTarget, float speed)
        {
            // 修正飞行轨迹
            this.transform.position = m_EndTarget;
            // With the plane snapped to the old end target, the new leg is aimed from there rather
            // than from where the plane was.
            m_EndTarget = endTarget;
            m_Dir = (endTarget - this.transform.position).normalized;
            this.transform.rotation = Quaternion.LookRotation(m_Dir);
            m_Dir *= speed;
        }

        public override void OnFixedUpdate(float deltaTime)
        {
            if (m_TakeOff)
            {
                // The step is per tick: with speed 100 and an interval of 33, mov has length 100 ×
                // 33 / 1000 = 3.3.
                Vector3 mov = m_Dir * (float)Helper.FixedUpdateInterval / 1000.0f;
                // m_Dir is a world direction, so the move is applied in world space.
                this.transform.Translate(mov, Space.World);
                if (IsLocalPlayerOnPlane && SceneObjectManager.LocalPlayer != null)
                {
                    SceneObjectManager.LocalPlayer.transform.rotation = SceneObjectManager.LocalPlayer.CameraQuaternionUserInput;
                }
            }
        }
    }
}
