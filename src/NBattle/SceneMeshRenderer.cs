using UnityEngine;

namespace NBattle
{
    /// <summary>
    /// Mesh of a static scene object: tells its owner when it enters or leaves the camera field.
    /// </summary>
    public class SceneMeshRenderer : MonoBehaviour
    {
        SceneObject m_Owner;

        public bool InCameraField { get; private set; }

        void Awake()
        {
            m_Owner = GetComponentInParent<SceneObject>();
        }

        void OnBecameVisible()
        {
            InCameraField = true;
            m_Owner.OnMeshRendererBecameVisible(this);
        }

        void OnBecameInvisible()
        {
            InCameraField = false;
            m_Owner.OnMeshRendererBecameInvisible(this);
        }
    }
}
