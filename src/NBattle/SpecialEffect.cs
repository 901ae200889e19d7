using System;
using UnityEngine;
using NFramework;

namespace NBattle
{
    /// <summary>
    /// A pooled particle effect. It plays for m_Duration seconds, staying on its target while the
    /// target is shown, then raises FuncEnd and returns to the pool.
    /// </summary>
    public class SpecialEffect : AssetManager.AssetObject
    {
        [SerializeField]
        float m_Duration = 2f;

        [NonSerialized]
        GameObject m_Target;
        [NonSerialized]
        float m_Elapsed;

        public event Action FuncEnd;

        public void SetTarget(GameObject target)
        {
            m_Target = target;
        }

        void OnEnable()
        {
            m_Elapsed = 0f;
        }

        void Update()
        {
            if (m_Target != null && m_Target.activeInHierarchy)
            {
                transform.position = m_Target.transform.position;
            }
            m_Elapsed += Time.deltaTime;
            if (m_Elapsed >= m_Duration)
            {
                m_Target = null;
                if (FuncEnd != null)
                {
                    FuncEnd();
                }
                BackAsset();
            }
        }
    }
}
