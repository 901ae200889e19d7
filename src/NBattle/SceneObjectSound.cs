/*
 * Plays one of several audio sources on a pooled scene object and returns the object to its pool
 * when the clip ends, when it is stopped, or when it is set up wrongly. OnSelfInit marks the
 * object invalid if the source list is empty or holds a null. Play then picks a source and sets
 * m_Playing, and Update watches that source until it finishes. BackAsset moves the index out of
 * range, clears the playing flag and fires a one-shot callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NFramework;
using NConfig;
using static NConst;

namespace NBattle
{
    public class SceneObjectSound : SceneObject
    {
        public List<AudioSource> m_Source;

        [NonSerialized]
        private int m_SoundIndex;
        [NonSerialized]
        private bool m_Valid;
        [NonSerialized]
        private bool m_Playing;

        private Callback callback;

        protected override void OnSelfInit()
        {
            base.OnSelfInit();
            // Validity is worked out once per init. An invalid object plays nothing and goes
            // straight back to the pool in Play.
            m_Valid = true;
            m_Playing = false;
            if (m_Source.Count == 0)
            {
                UnityEngine.Debug.LogErrorFormat("SceneObjectSound[{0}] source sound count 0", m_AssetID);
                m_Valid = false;
            }
            else
            {
                for(int i = 0; i < m_Source.Count; ++i)
                {
                    if (m_Source[i] == null)
                    {
                        UnityEngine.Debug.LogErrorFormat("SceneObjectSound[{0}] source sound has null audio,name:{1}", m_AssetID, name);
                        m_Valid = false;
                    }
                }
            }
        }

        public AudioSource Play(int index = -1)
        {
            if (m_Valid)
            {
                if (index != -1)
                {
                    m_SoundIndex = index;
                }
                else
                {
                    // Random.Range with int bounds excludes the maximum, so three sources give an
                    // index of 0, 1 or 2.
                    m_SoundIndex = m_Source.Count == 1 ? 0 : UnityEngine.Random.Range(0, m_Source.Count);
                }
                m_Source[m_SoundIndex].Play();
                m_Playing = true;
                return m_Source[m_SoundIndex];
            }
            else
            {
                BackAsset();
                return null;
            }
        }

        public void StopPlay()
        {
            BackAsset();
        }

        private void Update()
        {
            // The index check matters because BackAsset sets the index to Count, which stops this
            // test before the list is indexed.
            if (m_Playing && m_SoundIndex < m_Source.Count && !m_Source[m_SoundIndex].isPlaying)
            {
                BackAsset();
            }
        }

        public void SetBackAssetCallback(Callback callback )
        {
            this.callback = callback;
        }

        public override void BackAsset()
        {
            base.BackAsset();
            // Count is an index that is never valid, so Update ignores the object until the next
            // Play.
            m_SoundIndex = m_Source.Count;
            m_Playing = false;
            if(callback != null)
            {
                // The callback is cleared after it runs, so a later return of the asset does not
                // fire it again.
                callback.Invoke();
                callback = null;
            }
        }
    }
}
