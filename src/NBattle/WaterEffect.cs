/*
 * Spawns water step effects around a character. Once a trigger tagged Water is entered, it
 * raycasts each frame toward the character's camera point against the Water layer. It looks up the
 * hit collider's tag in the hit-effect config and plays that tag's move or idle effect at the hit
 * point on a repeating timer.
 */
using static NFramework.AssetManager;
using RootMotion;
using RootMotion.FinalIK;
using UnityEngine;

namespace NBattle
{
    public class WaterEffect : MonoBehaviour
    {
        public SceneObjectCharacter Hero;
        private float mAccTime = 0;

        public float MoveIntervalTime = 0.3f;
        public float IdleIntervalTime = 1f;

        public bool InWater { get; private set; }

        private bool mPreMoveState;
        
        // Use this for initialization
        void Start()
        {

        }

        private void OnTriggerEnter(Collider other)
        {
            // Every trigger entry overwrites the flag, so entering a trigger with another tag
            // clears it.
            this.InWater = other.tag == "Water";
        }

        // Update is called once per frame
        void Update()
        {
            if (InWater == false) return;
            // Any positive speed factor counts as moving.
            bool move = this.Hero.MoveSpeedScalarFactor > 0;
            RaycastHit hitPoint;
            int effId = GetStepEffect(move, out hitPoint);
            if (effId == 0)
                return;

            if (mPreMoveState != move)
            {
                // Switching between moving and idle zeroes the timer, so the new state's effect
                // plays on this frame.
                mAccTime = 0;
            }

            mAccTime -= Time.deltaTime;
            if (mAccTime <= 0)
            {
                // Example: while moving an effect plays every 0.3 s, while idle every 1 s.
                mAccTime = move ? MoveIntervalTime : IdleIntervalTime;
                PlayeSelfEffect(effId, hitPoint.point);
                mPreMoveState = move;
            }
        }

        private int GetStepEffect(bool move, out RaycastHit hitPoint)
        {
            int nRet = 0;
            // The ray runs from this object to the camera point and stops at that distance, so
            // only water between the two can be hit.
            Vector3 rayDir = (this.Hero.m_AutoCameraPoint.position - this.transform.position).normalized;
            var length = (this.Hero.m_AutoCameraPoint.position - this.transform.position).magnitude;

            if (Physics.Raycast(this.transform.position, rayDir, out hitPoint, length, LayerMask.GetMask("Water")))
            {
                var tag = hitPoint.collider.tag;
                if (NConfig.HitEffectReader.Hit.ContainsKey(tag))
                {
                    var hitConf = NConfig.HitEffectReader.Hit[tag];
                    var effId = move ? hitConf.Move : hitConf.Stop;
                    // A configured id of 0 means no effect, and returning 0 makes Update skip the
                    // frame.
                    if (effId != 0)
                    {
                        nRet = effId;
                    }
                }
            }

            return nRet;
        }

        /// <summary>
        /// 播放自定义特效(非受击角色身上特效)
        /// </summary>
        /// <param name="idAssetEffect"></param>
        /// <param name="position"></param>
        public SpecialEffect PlayeSelfEffect(int idAssetEffect, Vector3 position)
        {
            EAssetUsage eAssetUsage = EAssetUsage.Battle;
            // A null result, or an asset that is not a SpecialEffect, is returned as null without
            // placing anything.
            SpecialEffect se = NFramework.AssetManager.ApplyAsset(eAssetUsage, idAssetEffect) as SpecialEffect;
            if (se != null)
            {
                se.transform.position = position;
                se.gameObject.SetActive(true);
            }
            return se;
        }
    }
}
