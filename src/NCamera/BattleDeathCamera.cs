/*
 * Drives a second camera through a death sequence, then notifies a single listener.
 * StandardDeathCamera copies the main camera's pose and tweens it to an overhead view of the
 * stored death point, optionally chaining into PlayDeathCamera. PlayDeathCamera turns toward the
 * killer and then tracks a point near them, retargeting as they move. When tracking ends, time is
 * frozen and CloseDeathCamera fires the listener after deltyEndTime; ResetPos restores time scale
 * and hides the camera. Every static entry point reads inst, so it needs a component that has run
 * Awake and has not been disposed.
 */
using UnityEngine;
using DG.Tweening;
using NFramework;

namespace NCamera
{
    public class BattleDeathCamera : MonoBehaviour
    {
        public static BattleDeathCamera inst { get; private set; }
        public string m_name { get; private set; }
        public WelvoLor.ObjectID objID { get; private set; }

        public Camera mainCamera;
        public Camera deathCamera;
        public static Camera DeathCameraFinalPoint { get; private set; }

        [Range(0, 30)]
        public float endDistance = 1f;
        [Range(0, 5)]
        public float offsetY = 0.8f;
        [Range(-5, 5)]
        public float offsetX;
        public float rotateToKillerTime = 0.2f;
        public float toKillerPointTime = 0.3f;
        [Range(0.01f, 1f)]
        public float decreaseTime = 0.05f;
        public float deltyStartTime = 0.5f;
        public float deltyEndTime = 0.5f;
        [Range(0.1f, 2f), Tooltip("标准死亡镜头播放时间")]
        public float standardDuration = 2f;
        [Range(1f, 30), Tooltip("死亡镜头与死亡摄像机的高度差")]
        public float standardOffsetY = 20;
        /// <summary>
        /// Working copy of toKillerPointTime that MoveUpate shrinks; InitKiller and ResetPos
        /// restore it.
        /// </summary>
        float tempToKillerPointTime;
        float showDeathUIOverTime = 5f;
        System.Action completeAction;

        public Ease mathEase = Ease.InSine;
        public Ease standardEase = Ease.InOutQuad;

        protected void Awake()
        {
            inst = this;
            inst.deathCamera.enabled = false;
            DeathCameraFinalPoint = deathCamera;
        }

        void OnEnable()
        {
        }

        protected void OnDestroy()
        {
            Dispose();
        }

        public static void InitKiller(string name)
        {
            inst.m_name = name;
            inst.tempToKillerPointTime = inst.toKillerPointTime;
        }

        public static void InitKiller(WelvoLor.ObjectID killerID)
        {
            inst.objID = killerID;
            inst.tempToKillerPointTime = inst.toKillerPointTime;
        }

        public static void InitDeathPoint(Vector3 point)
        {
            // Vector3.zero doubles as "no death point". StandardDeathCamera closes at once when it
            // sees it, and CloseDeathCamera and Dispose reset the point to it.
            deathPoint = point;
        }

        static Vector3 deathPoint = Vector3.zero;
        public static void DelaySinglePlayDeathCamera(bool isSingle = false)
        {
            // A fallback close is scheduled after showDeathUIOverTime before anything else, so the
            // listener still fires if the sequence stalls. A normal finish clears the listener
            // first, so the later close has nothing to call.
            ForceOverTimeClose();
            NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, inst.deltyStartTime, 1,
                () => { StandardDeathCamera(isSingle); });
        }

        //角色落地死亡
        public static void StandardDeathCamera(bool isSingle = false)
        {
            if (deathPoint == Vector3.zero) { CloseDeathCamera(); return; }

            inst.deathCamera.enabled = true;
            inst.deathCamera.transform.position = inst.mainCamera.transform.position;
            inst.deathCamera.transform.rotation = inst.mainCamera.transform.rotation;
            Vector3 startPos = inst.deathCamera.transform.position;
            Vector3 endPos = deathPoint;
            // With deathPoint (10, 0, 5) and standardOffsetY 20, endPos is (10, 20, 5) and
            // deltaMove is (0, 20, 0), so the camera ends looking straight down at the death
            // point.
            endPos.y += inst.standardOffsetY;
            Vector3 deltaMove = endPos - deathPoint;
            Quaternion endRotation = Quaternion.LookRotation(-deltaMove);
            Sequence sequence = DOTween.Sequence();

            // Append returns the Sequence, so SetEase applies to the whole sequence. The rotation
            // is inserted at time 0 and runs alongside the move over the same standardDuration.
            sequence.Append(DeathCameraFinalPoint.transform.DOMove(endPos, inst.standardDuration, false))
                .SetEase(inst.standardEase);

            sequence.Insert(0, DeathCameraFinalPoint.transform.
                DORotate(endRotation.eulerAngles, inst.standardDuration, RotateMode.Fast));
            sequence.OnComplete(() =>
            {
                if (isSingle) { PlayDeathCamera(); } else { CloseDeathCamera(); }
            });
        }

        public static void ActiveDeathCamera(bool isActive)
        {
            inst.deathCamera.enabled = isActive;
        }

        //角色死亡
        public static void PlayDeathCamera()
        {
            // Without a killer ID, only a delayed close is scheduled, so the listener fires after
            // showDeathUIOverTime rather than at once.
            if (inst.objID == WelvoLor.ObjectID.zero)
            {
                ForceOverTimeClose();
                return;
            }
            var character = NBattle.SceneObjectManager.GetCharacter(inst.objID);
            if (!character || NBattle.SceneObjectManager.IsLocalPlayer(inst.objID))
            {
                CloseDeathCamera();
                return;
            }
            var targetTrans = character.transform;
            Vector3 startPos = inst.mainCamera.transform.position;
            Vector3 deltaMove = startPos - targetTrans.transform.position;
            Quaternion endRotation = Quaternion.LookRotation(-deltaMove);
            Sequence sequence = DOTween.Sequence();
            // In the first leg, the death camera moves back to the main camera's position over
            // rotateToKillerTime while turning to face the killer over standardDuration.
            sequence.Append(DeathCameraFinalPoint.transform.DOMove(startPos, inst.rotateToKillerTime, false))
                .SetEase(inst.standardEase);

            sequence.Insert(0, DeathCameraFinalPoint.transform.
                DORotate(endRotation.eulerAngles, inst.standardDuration, RotateMode.Fast));
            delta = startPos - targetTrans.transform.position;
            Vector3 direction = delta.normalized;
            // The end point sits endDistance from the killer along the killer-to-camera line, then
            // is shifted by offsetX and offsetY. With the killer at the origin, the camera at (0,
            // 0, 10), endDistance 1, offsetY 0.8 and offsetX 0, it is (0, 0.8, 1).
            endValue = targetTrans.transform.position + direction * inst.endDistance;
            endValue.y += inst.offsetY;
            endValue.x += inst.offsetX;

            sequence.OnComplete(() =>
            {
                moveTween = DeathCameraFinalPoint.transform.DOMove(endValue, inst.tempToKillerPointTime, false)
                     .OnUpdate(() =>
                      {
                          MoveUpate();
                      })
                     .SetEase(inst.mathEase)
                     .OnComplete(() =>
                      {
                          MoveComplete();
                      });
            });
        }

        static Vector3 delta, endValue;
        static Tweener moveTween;

        static void MoveUpate()
        {
            var character = NBattle.SceneObjectManager.GetCharacter(inst.objID);
            if (!character)
            {
                moveTween.Complete();
                MoveComplete();
                return;
            }
            var targetTrans = character.transform;
            // The approach direction stays the one captured when tracking began; only the killer's
            // position is re-read, and the camera is snapped to face back along that direction
            // every step.
            Vector3 direction = delta.normalized;
            Vector3 fixedVector = targetTrans.transform.position + direction * inst.endDistance;
            fixedVector.y += inst.offsetY;
            fixedVector.x += inst.offsetX;

            Quaternion endRotation = Quaternion.LookRotation(-direction);
            DeathCameraFinalPoint.transform.rotation = endRotation;
            // While the killer stands still, the tween keeps its original target and remaining
            // time.
            if (fixedVector == endValue) return;

            // Each step on which the killer moved takes decreaseTime off the remaining time, so
            // pursuit speeds up. With 0.3 and 0.05 it runs out after about six such steps, and the
            // camera is then placed on the target directly.
            inst.tempToKillerPointTime = inst.tempToKillerPointTime - inst.decreaseTime;
            if (inst.tempToKillerPointTime > 0)
            {
                moveTween.ChangeValues(inst.deathCamera.transform.position, fixedVector, inst.tempToKillerPointTime);
            }
            else
            {
                inst.deathCamera.transform.position = fixedVector;
                moveTween.Complete();
            }
            endValue = fixedVector;
        }

        static void MoveComplete()
        {
            Time.timeScale = 0;
            NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, inst.deltyEndTime, 1, () => { CloseDeathCamera(); });
        }

        static void ForceOverTimeClose()
        {
            NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, inst.showDeathUIOverTime, 1, () => { CloseDeathCamera(); });
        }

        public static void AddCompleteListener(System.Action completeAction)
        {
            // Only one listener is held, so a new call replaces any earlier one.
            inst.completeAction = completeAction;
        }

        static void CloseDeathCamera()
        {
            deathPoint = Vector3.zero;
            // The listener is cleared after its call, so repeated closes from a fallback timer or
            // the tracking path reach it only once.
            if (inst.completeAction != null)
            {
                inst.completeAction();
                inst.completeAction = null;
            }
        }

        //角色死亡复位
        public static void ResetPos()
        {
            Time.timeScale = 1;
            inst.deathCamera.enabled = false;
            inst.m_name = string.Empty;
            inst.tempToKillerPointTime = inst.toKillerPointTime;

            inst.deathCamera.transform.position = inst.mainCamera.transform.position;
            inst.deathCamera.transform.rotation = inst.mainCamera.transform.rotation;
        }

        public void Dispose()
        {
            deathPoint = Vector3.zero;
            inst.completeAction = null;
            inst.m_name = string.Empty;
            inst = null;
        }
    }
}
