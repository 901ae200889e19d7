/*
 * Supply box that falls kinematically from its spawn point to the ground below, then settles.
 * HurlSupplyBox finds the ground with a downward ray, stores a velocity toward it and registers
 * OnFixedUpdate with TimeManager. Each fixed step moves the box until it arrives. The
 * FallTheGround coroutine then briefly enables physics and the trigger, hides the umbrella and
 * shows the smoke flag. ResetSupplyBoxAttr instead puts the box straight on the ground with
 * neither umbrella nor smoke.
 */
using NConfig;
using NFramework;
using NNetLogic;
using WelvoLor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NBattle
{
    public class SceneObjectSupplyBox : SceneObjectInteractive
    {
        /// <summary>
        /// 雨伞对象
        /// </summary>
        public GameObject Umbrella;
        /// <summary>
        /// 燃烧弹头烟雾对象
        /// </summary>
        public GameObject FogFlag;
        /// <summary>
        /// 刚体开关
        /// </summary>
        public Rigidbody _supplyBoxRig;
        /// <summary>
        /// 燃烧弹战包独立碰撞开关
        /// </summary>
        public BoxCollider _supplyCollider;
        /// <summary>
        /// 碰撞体2
        /// </summary>
        public BoxCollider _supplyColliderTrigger;

        /// <summary>
        /// 关闭雨伞延时时间
        /// </summary>
        private float _delayCloseSan;
        /// <summary>
        /// 打开飘动的烟雾延时时间
        /// </summary>
        private float _delayOpenFogFlag;
        private float _delayCloseGraivy;
        /// <summary>
        /// 燃烧弹抛落目标点
        /// </summary>
        private Vector3 _hurlCoordinate;
        /// <summary>
        /// id
        /// </summary>
        private int _ID;
        /// <summary>
        /// 移动的方向
        /// </summary>
        private Vector3 m_Dir;
        /// <summary>
        /// 掉落的速度
        /// </summary>
        private float _speed;
        /// <summary>
        /// 是否正在下落
        /// </summary>
        private bool _isFall;
        public bool IsFall
        {
            get
            {
                return _isFall;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();


            // The coroutine waits add up: umbrella off 0.1 s after landing, smoke on at 0.7 s, and
            // physics off again at 3.7 s. Until OnStart runs, all three are 0.
            _delayCloseSan = 0.1f;
            _delayOpenFogFlag = 0.6f;
            _delayCloseGraivy = 3;
        }
        public void HurlSupplyBox(Vector3 hurlCoordinate,  float speed)
        {
            _isFall = true;
            _speed = speed;
            Umbrella.SetActive(true);
            FogFlag.SetActive(false);
            _supplyCollider.transform.localPosition = Vector3.zero;
            _supplyCollider.transform.localEulerAngles = Vector3.zero;
            _hurlCoordinate = hurlCoordinate;
            _supplyBoxRig.isKinematic = true;
            Ray ray = new Ray(transform.position, -transform.up);
            RaycastHit raycastHit;
            // The ground point is raised by half the collider height so the box rests on the
            // surface, e.g. hit y 5 with size y 1 gives 5.5. If the 1999-unit ray on BoxLayerMask
            // misses, the passed coordinate is used.
            if (Physics.Raycast(ray, out raycastHit, 1999, Helper.BoxLayerMask))
            {
                Vector3 temp = raycastHit.point;
                temp.y = temp.y + _supplyCollider.size.y / 2;
                _hurlCoordinate = temp;
            }
            m_Dir = (_hurlCoordinate - transform.position).normalized;
            // m_Dir holds a velocity, unit direction times speed, so each step covers speed *
            // FixedUpdateInterval / 1000, e.g. 0.2 for speed 10 and interval 20.
            m_Dir *= _speed;
            TimeManager.AddFixedUpdate(OnFixedUpdate);
        }
        public void ResetSupplyBoxAttr(Vector3 hurlCoordinate)
        {
            _isFall = false;

            _hurlCoordinate = hurlCoordinate;

            Ray ray = new Ray(transform.position, -transform.up);
            RaycastHit raycastHit;
            if (Physics.Raycast(ray, out raycastHit, 1999, Helper.BoxLayerMask))
            {
                Vector3 temp = raycastHit.point;
                temp.y = temp.y + _supplyCollider.size.y / 2;
                _hurlCoordinate = temp;

            }
            // Places the box at once; with IsFall false, OnFixedUpdate, if registered, moves
            // nothing.
            transform.position = _hurlCoordinate;
            Umbrella.SetActive(false);
            FogFlag.SetActive(false);

        }

        IEnumerator FallTheGround()
        {
            // Physics and the trigger are on only during the settle window and are switched off
            // again at its end.
            _supplyColliderTrigger.enabled = true;
            _supplyBoxRig.isKinematic = false;
            yield return new WaitForSeconds(_delayCloseSan);
            Umbrella.SetActive(false);
            yield return new WaitForSeconds(_delayOpenFogFlag);
            FogFlag.SetActive(true);
            yield return new WaitForSeconds(_delayCloseGraivy);
            _supplyBoxRig.isKinematic = true;
            _supplyColliderTrigger.enabled = false;
        }

        /// <summary>
        /// fixed update.
        /// </summary>
        /// <param name="deltaTime"></param>
        public override void OnFixedUpdate(float deltaTime)
        {
            if (_isFall)
            {
                Vector3 fMove = m_Dir * Helper.FixedUpdateInterval / 1000f;
                transform.Translate(fMove);


                // The below-target test catches a step that jumps past the 0.1 radius, so landing
                // triggers once and _isFall stops further moves.
                if (Vector3.Distance(_hurlCoordinate, transform.position) <= 0.1f || transform.position.y < _hurlCoordinate.y)
                {
                    _isFall = false;
                    StartCoroutine(FallTheGround());
                }
            }
        }
    }
}
