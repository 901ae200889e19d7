/*
 * Grenade-style object held by an owner character, aimed from the main camera, launched as a
 * physics body and later exploded. TimerType decides whether Pull or Cast schedules CastFinish on
 * a scene timer. CastFinish stops the body and calls Explode. Explode plays an effect and sends a
 * grenade damage request for each AI or local character it hits. It then calls BackAsset, either
 * at once or when the effect ends. SetOwner must run before Update, OnDrawGizmos, ThrowableValue
 * or Cast, because all of them read Owner.
 */
using NBattle;
using NFramework;
using WelvoLor;
using UnityEngine;

namespace NBattle.NThrown {
    public class Throwable : AssetManager.AssetObject {

        public enum eTimerType {
            /// <summary>
            /// 拿取物体是开始倒计时
            /// </summary>
            Pull,

            /// <summary>
            /// 投掷时开始倒计时
            /// </summary>
            Cast
        }

        public enum eDestroyType {
            Explode,

            EffectEnd
        }

        [Tooltip("爆炸特效资源编号")]
        [SerializeField] int ExplodeEffectAssetID = 0;
        [SerializeField] eDestroyType DestroyType = eDestroyType.Explode;
        [SerializeField] eTimerType TimerType;
        [SerializeField] float Timer;
        [SerializeField] float Force = 100.0f;
        [Tooltip("layer层")]
        public LayerMask Mask;

        private const float Gravity = 10.8f;

        Vector3 mCastPoint = Vector3.zero;
        Vector3 mTargetPoint = Vector3.zero;
        Vector2 mVelocity = Vector2.zero;
        float mElapseTime = 0.0f;
        public int m_State = -1;
        /// <summary>
        /// Farthest aim distance: the default landing point lies this far along the view, and a
        /// nearer ray hit replaces it.
        /// </summary>
        float CastMaxDistance = 40;//安全距离

        /// <summary>
        /// player
        /// </summary>
        public SceneObjectCharacter Owner {
            get; private set;
        }

        public int Id {
            get; private set;
        }

        /// <summary>
        /// player take out a bomb;
        /// </summary>
        public void Pull() {
            if (TimerType == eTimerType.Pull) {
                // Both timer types schedule the same one-shot CastFinish with 6.0 as the time
                // argument; only the call that starts it differs.
                TimeManager.AddTimer(ELifeScope.Scene, true, 6.0f, 1, CastFinish);
            }
        }

        public void ThrowableValue(out Vector3 m_Origin, out Vector3 m_Dir, out Vector3 m_CastPos) {
            // Viewport corner (0,0) at depth 0 is the origin and the camera forward is the
            // direction; the default cast point lies CastMaxDistance ahead of the object, raised
            // 0.05 along the owner's up.
            m_Origin = Camera.main.ViewportToWorldPoint(Vector3.zero);
            m_Dir = Camera.main.transform.forward;
            m_CastPos = transform.position + m_Dir * CastMaxDistance + Owner.transform.up * 0.05f;
        }

        public void Cast(Vector3 m_TransformPosition, Vector3 m_Orgin, Vector3 m_Dir, Vector3 m_CastPos) {
            if (TimerType == eTimerType.Cast) {
                TimeManager.AddTimer(ELifeScope.Scene, true, 6.0f, 1, CastFinish);
            }
            transform.SetParent(null);
            transform.position = m_TransformPosition;
            float a = Mathf.Atan2(m_Dir.y, 1) * Mathf.Rad2Deg + 90; //这是方向向量与y轴正半轴的夹角
            float b = Vector3.Angle(Vector3.up, m_Dir) - 90;  //这是方向向量与y轴的夹角  方向向量y值正数时为负值为负数时为正值
            // For a unit direction, a runs from 45 to 135. Level aim gives a = 90, so with Force
            // 100 the scale is 90/127*100 ≈ 70.9, and straight up gives 135/127*100 ≈ 106.3.
            float forceCoefficient = a / 127 * Force;  //这是与y轴正半轴的夹角转换的分数
            RaycastHit hit;
            // The ray, up to 100 units long, replaces the landing point only when it hits nearer
            // than CastMaxDistance; otherwise the passed m_CastPos stays.
            if (Physics.Raycast(m_Orgin, m_Dir, out hit, 100f)) {
                if (hit.distance < CastMaxDistance) {
                    m_CastPos = hit.point + Owner.transform.up * 0.05f;
                    LogManager.LogDebug("--> A: ");
                }
            }
            mTargetPoint = m_CastPos;
            Vector3 dir = (mTargetPoint - m_TransformPosition).normalized;
            float distance = (m_TransformPosition - mTargetPoint).magnitude;
            // Gravity on and kinematic off hand the object to physics; the impulse follows m_Dir,
            // while the target point is only stored.
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().AddForce(forceCoefficient * m_Dir, ForceMode.Impulse);
        }

        public void SetOwner(SceneObjectCharacter target) {
            this.Owner = target;
        }

        public void SetId(int id) {
            this.Id = id;
            // Also writes the id onto the input target's character, so UserInputManager.Target
            // must be set when this runs.
            UserInputManager.Target.Target.m_GrenadeTemplateID = id;
        }

        protected void ApplyCast(float dt) {
            // ファイアポイントの位置までターゲット位置がついて行くように
            transform.position = Owner.HandPosition.position;
        }

        private void CastFinish() {
            TimeManager.RemoveFixedUpdate(ApplyCast);//移除定时器
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            Explode();
        }

        public void  Explode() {
            // An ID of 0 skips effect, sound and damage alike; only IDs 3005 and 3006 also play a
            // sound.
            if (ExplodeEffectAssetID != 0) {
                // 播放特效。
                if (ExplodeEffectAssetID == 3005) {
                    Helper.PlayeSelfSound(701, transform.position);
                } else if (ExplodeEffectAssetID == 3006) {
                    Helper.PlayeSelfSound(704, transform.position);
                }
                SpecialEffect hit = AssetManager.ApplyAsset(AssetManager.EAssetUsage.Battle, ExplodeEffectAssetID) as SpecialEffect;
                if (hit != null) {
                    hit.transform.position = transform.position;
                    hit.transform.rotation = Quaternion.identity;
                    hit.SetTarget(this.gameObject);
                    hit.gameObject.SetActive(true);

                    if (DestroyType == eDestroyType.EffectEnd) {
                        // Removing before adding keeps EffectEnd from being attached twice if the
                        // same effect instance is handed out again.
                        hit.FuncEnd -= EffectEnd;
                        hit.FuncEnd += EffectEnd;
                    }
                }
                Vector3 throwCenter = transform.position;

                foreach (var kv in SceneObjectManager.AllSceneCharacter) {
                    var tryDamageTarget = kv.Value;
                    // Only AI and the local role are tested. A negative body part from CheckBoom
                    // means no hit; otherwise the request names this Id, the owner and the target.
                    if (tryDamageTarget.IsAI || tryDamageTarget.IsLocalRole) {
                        int bodyPart = Helper.CheckBoom(tryDamageTarget, throwCenter, 10.0f);
                        if (bodyPart >= 0) {
                            // send 
                            NNetLogic.MsgGrenade.RequestGrenadeDamage(Id, Owner.Ident, tryDamageTarget.Ident, bodyPart);
                        }
                    }
                }
            }

            if (DestroyType == eDestroyType.Explode) {
                BackAsset();
            }
        }

        private void EffectEnd() {
            BackAsset();
        }

        public float Angle2(Vector3 forward, Vector3 upwards) {
            // Forward (1,0,1) with a nonzero upwards.z gives atan2(1,1) = 45 degrees.
            return Mathf.Atan2(forward.x, upwards.z != 0 ? forward.z : forward.y) * Mathf.Rad2Deg;
        }

        public void OnDrawGizmos() {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(Owner.HandPosition.position, 0.03f);
        }

        void Update() {
            mCastPoint = Owner.HandPosition.position;
        }

    }
}
