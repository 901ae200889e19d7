/*
 * Positions the battle camera through one swappable follow strategy that LateUpdate calls each
 * frame. FollowBattleUser reuses a single CameraFollowBattleUser, while FollowFlyUser builds a new
 * CameraFollowFlyUser; each first stops the previous strategy. The two character strategies place
 * the camera at the character's camera position, pull it toward an anchor point when scene
 * geometry is in the way, and keep the character's final rotation. The final-plane strategy copies
 * a transform from the plane. AutoFireDetection separately reports whether the screen center rests
 * on a hostile target.
 */
using System;
using UnityEngine;
using WelvoLor;
using NFramework;
using NBattle;

namespace NCamera
{
    public class BattleMainCamera : MonoBehaviour
    {
        public static BattleMainCamera inst { get; private set; }
        #region Member
        [NonSerialized]
        private CameraFollowBattleUser m_FollowBattleUser;
        [SerializeField]
        private Camera m_Camera;
        [NonSerialized]
        private CameraFollow m_FollowTarget;

        #endregion
        #region Public Property
        public Camera Camera { get { return m_Camera; } }

        #endregion
        #region Unity Method
        protected void Awake()
        {
            inst = this;

            m_FollowBattleUser = new CameraFollowBattleUser();

        }

        protected void OnDestroy()
        {
            inst = null;
        }

        #endregion
        #region Public Method
        public static void FollowBattleUser(NBattle.SceneObjectCharacter target)
        {
            // StopFollow only clears the old strategy's target, so that strategy stays in
            // m_FollowTarget until FollowMe replaces it.
            BattleMainCamera.StopFollow();
            inst.m_FollowBattleUser.BoundBattleUser(target);
            BattleMainCamera.FollowMe(inst.m_FollowBattleUser);
        }

        public static void FollowFlyUser(NBattle.SceneObjectCharacter target)
        {
            BattleMainCamera.StopFollow();
            BattleMainCamera.FollowMe(new CameraFollowFlyUser(target));
        }

        public static void FollowMe(CameraFollow follow)
        {
            // FollowMe swaps strategies without stopping the old one; callers that need that must
            // call StopFollow first.
            inst.m_FollowTarget = follow;
        }

        public static void StopFollow()
        {
            if (inst.m_FollowTarget != null)
            {
                inst.m_FollowTarget.StopFollow();
            }
        }
        #endregion
        #region Mono
        /// <summary>
        /// Runs in LateUpdate so the pose is set after every Update of the frame. A stopped
        /// strategy returns early and leaves the camera where it was.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (m_FollowTarget == null)
                return;
            m_FollowTarget.UpdateFollow(this.transform);
        }


        #endregion
        public bool AutoFireDetection(SceneObjectCharacter target)
        {
            // Helper.RaycastHit is a shared static that receives the hit. The ray starts at the
            // viewport center of the target's own camera and passes through TrimFireRay. It is
            // then cast up to 999 units against the bullet layer mask, ignoring triggers.
            var ray = target.IKComp.CurCamera.ViewportPointToRay(Helper.ViewportCenter);
            ray = UserInputManager.TrimFireRay(ray, target.transform);
            if (UnityEngine.Physics.Raycast(ray, out Helper.RaycastHit, 999f, Helper.BulletLayerMask.value, QueryTriggerInteraction.Ignore))
            {
                var otherTarget = SceneObjectManager.CollierToRole(Helper.RaycastHit.collider);
                // A hit on a non-team character, or on an object carrying TeachDuemmyTrigger,
                // counts as a target; anything else, or no hit, returns false.
                if (otherTarget != null && !SceneObjectManager.IsTeamMember(otherTarget.Ident))
                {
                    return true;
                }
                var dummyTrigger = Helper.RaycastHit.collider.GetComponent<TeachDuemmyTrigger>();
                if (dummyTrigger != null)
                    return true;
                return false;
            }
            return false;
        }
    }

    public class CameraFollow
    {
        //============================================================
        /// 录像类型
        //============================================================
        public enum EFollowType
        {
            FollowInvalid = 0,                          //禁止录制
            FollowBattleUser = 1,                       //角色头顶
            FollowFlyUser = 2,                          //角色飞碟位置
            FollowFinalPlane = 3,                       //结尾飞机
        }

        public CameraFollow.EFollowType FollowType { get; protected set; }

        public virtual void StopFollow()
        {
        }

        public virtual void UpdateFollow(Transform camera)
        {
        }
    }

    //=====================================================
    // 跟随战斗角色摄像机
    //=====================================================
    public class CameraFollowBattleUser : CameraFollow
    {
        NBattle.SceneObjectCharacter m_BattleUser;
        Vector3 m_MoveVector;
        float m_MoveVelocity;
        Vector3 newCameraPos;
        #region Life
        public CameraFollowBattleUser()
        {
            this.FollowType = CameraFollow.EFollowType.FollowBattleUser;
        }

        public void BoundBattleUser(NBattle.SceneObjectCharacter battleuser)
        {
            m_BattleUser = battleuser;
            m_RayHitComparer = new RayHitComparer();

        }

        public override void StopFollow()
        {
            m_BattleUser = null;
        }

        #endregion
        #region Update
        float m_CurrentDist = 0;
        float endDis = 0;
        public override void UpdateFollow(Transform camera)
        {
            if (m_BattleUser == null)
                return;

            Vector3 startPos = m_BattleUser.CameraPosition;
            Vector3 positionTarget = m_BattleUser.m_AutoCameraPoint.position;
            var cameraFinalRotation = m_BattleUser.CameraQuaternionFinal;
            //下列需要矫正是始终利用 raycast射线和 初始位置到目标位置。
            //目标位置是摄像机向后看的射线位置，如果直接使用旋转向后deltaMove值会出现偏大的bug，正确的位置偏移应该是经过碰撞后的射线方向
            float distance = (startPos - positionTarget).magnitude;
            Vector3 hitDir = (startPos - positionTarget).normalized;
            RaycastHit hit;
            // The ray runs from the anchor m_AutoCameraPoint toward the desired camera position.
            // Only a scene hit inside that span changes the result; otherwise the desired position
            // is used as is.
            if (Physics.Raycast(positionTarget, hitDir, out hit, distance, Helper.LayerMaskScene))
            {
                // point is the hit pulled 0.1 back toward the anchor, and endDis is how far the
                // desired position lies past it. With anchor (0, 2, 0), desired (0, 2, -4) and a
                // wall at z = -3, point has z = -2.9 and endDis is 1.1.
                Vector3 point = hit.point - hitDir * 0.1f;
                endDis = distance - (point - positionTarget).magnitude;
                // sign uses the camera position left from the previous frame. Its value is that
                // position's distance to point: positive when the position is behind the hit
                // surface, negative otherwise.
                float sign = Vector3.Dot(camera.position - point, hit.normal) < 0f ? (camera.position - point).magnitude : -(camera.position - point).magnitude;
                float realDistance = endDis;
                // Because the clamped value is endDis itself, the result stays endDis unless a
                // positive sign is larger, when it becomes sign. The camera therefore ends at
                // point or nearer the anchor.
                realDistance = Mathf.Clamp(realDistance, sign > 0 ? sign : 0, endDis);
                Vector3 temp = startPos - hitDir * realDistance;
                // The pulled-in camera also drops below the desired height by endDis capped at
                // 0.25, so in the example y goes from 2 to 1.75.
                temp.y = startPos.y - Mathf.Clamp(endDis, 0, 0.25f);
                Vector3 newHitDir = (temp - positionTarget).normalized;
                float newDistance = (temp - positionTarget).magnitude;
                RaycastHit newHit;
                // Lowering can push the spot into geometry again, so a second ray from the anchor
                // stops the camera 0.1 short of any new hit.
                if (Physics.Raycast(positionTarget, newHitDir, out newHit, newDistance, Helper.LayerMaskScene))
                {
                    newCameraPos = newHit.point - newHitDir * 0.1f;
                }
                else
                {
                    newCameraPos = temp;
                }

                startPos = newCameraPos;
            }

            camera.position = startPos;
            camera.rotation = cameraFinalRotation;
        }


        /// <summary>
        /// Orders boxed RaycastHit values by ascending distance, for use with a non-generic sort.
        /// </summary>
        public class RayHitComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                return ((RaycastHit)x).distance.CompareTo(((RaycastHit)y).distance);
            }
        }
        #endregion
        float clipMoveTime = 0.05f;
        float returnTime = 0.1f;
        float sphereCastRadius = 0.1f;
        private RayHitComparer m_RayHitComparer;
    }

    //=====================================================
    // 跟随终结战斗飞机
    //=====================================================
    public class CameraFollowFinalPlane : CameraFollow
    {
        NBattle.SceneObjectFinalPlane m_Plane;
        #region Life
        public CameraFollowFinalPlane(NBattle.SceneObjectFinalPlane Plane)
        {
            this.FollowType = CameraFollow.EFollowType.FollowFinalPlane;
            m_Plane = Plane;
        }

        public override void StopFollow()
        {
            m_Plane = null;

        }

        #endregion
        #region Update
        public override void UpdateFollow(Transform camera)
        {
            if (m_Plane != null)
            {
                camera.rotation = m_Plane.CameraFollow.rotation;
                camera.position = m_Plane.CameraFollow.position;
            }
        }
        #endregion
    }

    //=====================================================
    // 跟随飞碟战斗角色摄像机
    //=====================================================
    public class CameraFollowFlyUser : CameraFollow
    {
        NBattle.SceneObjectCharacter m_BattleUser;
        #region Life
        public CameraFollowFlyUser(NBattle.SceneObjectCharacter battleuser)
        {
            this.FollowType = CameraFollow.EFollowType.FollowFlyUser;
            m_BattleUser = battleuser;
        }

        public override void StopFollow()
        {
            m_BattleUser = null;
        }

        #endregion
        #region Update
        public override void UpdateFollow(Transform camera)
        {
            if (m_BattleUser == null)
                return;

            Vector3 startPos = m_BattleUser.CameraPosition;
            Vector3 positionTarget = m_BattleUser.m_AutoCameraPoint.position;
            var cameraFinalRotation = m_BattleUser.CameraQuaternionFinal;
            //下列需要矫正是始终利用 raycast射线和 初始位置到目标位置。
            //目标位置是摄像机向后看的射线位置，如果直接使用旋转向后deltaMove值会出现偏大的bug，正确的位置偏移应该是经过碰撞后的射线方向
            float distance = (startPos - positionTarget).magnitude;
            Vector3 hitDir = (startPos - positionTarget).normalized;
            RaycastHit hit;
            if (Physics.Raycast(positionTarget, hitDir, out hit, distance, Helper.LayerMaskScene))
            {
                // Unlike the battle-user strategy, one ray is cast and the camera sits 0.2 off the
                // hit surface along its normal, with no second check and no height drop.
                startPos = hit.point + hit.normal * 0.2f;
            }
            camera.position = startPos;
            camera.rotation = cameraFinalRotation;
        }
        #endregion
    }

}
