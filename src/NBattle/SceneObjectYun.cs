/*
 * Particle object switched from outside. StartPlay activates its game object. StopPlay enables the
 * ParticleSystemDestroyer on that same object and calls Stop on it, so StopPlay needs that
 * component to be present. OnStart only marks the object as started.
 */
using NConfig;
using NNetLogic;
using UnityEngine;
using UnityStandardAssets.Utility;

namespace NBattle {
    public class SceneObjectYun : SceneObject {
        /// <summary>
        /// start.
        /// </summary>
        [System.NonSerialized]
        private bool m_Start;
        private ParticleSystemDestroyer m_yunDestroyer;
        /// <summary>
        /// on start.
        /// </summary>
        protected override void OnStart() {
            base.OnStart();
            m_Start = true;
        }
        /// <summary>
        /// 开始播放
        /// </summary>
        public void StartPlay() {
            gameObject.SetActive(true);
        }
        public void StopPlay()
        {
             m_yunDestroyer =gameObject.GetComponent<ParticleSystemDestroyer>();
             m_yunDestroyer.enabled = true;
             m_yunDestroyer.Stop();
        }
    }
}
