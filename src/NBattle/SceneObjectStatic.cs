/*
 * A static scene piece that tracks whether any of its mesh renderers is inside the camera view and
 * works out combined collider bounds at start. Each visibility notification re-checks all
 * renderers and sets InCameraField to true if at least one of them reports it. Entering and
 * leaving the frustum, and the container's camera focus, switch the whole GameObject on or off.
 * Focus changes on the object itself do nothing here.
 */
using UnityEngine;

using NFramework;
using NConfig;
using static NConst;
using WelvoLor;


namespace NBattle
{
    public class SceneObjectStatic : SceneObject
    {
        [SerializeField]
        protected SceneMeshRenderer[] m_MeshRenderers;
        /// <summary>
        /// 是否在相机视锥内
        /// </summary>
        public bool InCameraField { get; protected set; }
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool IsVisible
        {
            get { return gameObject.activeSelf; }
        }

        [SerializeField]
        protected Collider[] m_Colliders;

        /// <summary>
        /// A zero-sized box at the origin, used when there are no colliders.
        /// </summary>
        private static Bounds s_EmptyBounds = default(Bounds);
        public Collider[] Colliders
        {
            get { return m_Colliders; }
        }
        public Bounds Bounds { get; private set; }

        protected override void OnSelfInit()
        {
            base.OnSelfInit();
            InCameraField = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // One collider gives its bounds directly. Several are merged by starting from the
            // first and growing to enclose the rest.
            if( m_Colliders.Length == 1)
            {
                Bounds = m_Colliders[0].bounds;
            }
            else if (m_Colliders.Length > 1)
            {
                Bounds bounds = new Bounds(m_Colliders[0].bounds.center, m_Colliders[0].bounds.size);
                for (int i = 1; i < m_Colliders.Length; ++i)
                {
                    bounds.Encapsulate(m_Colliders[i].bounds);
                }
                Bounds = bounds;
            }
            else
            {
                Bounds = s_EmptyBounds;
            }
        }

        public override void OnMeshRendererBecameVisible(SceneMeshRenderer renderer)
        {
            base.OnMeshRendererBecameVisible(renderer);
            // The flag is rebuilt from all renderers rather than from the one that changed. If
            // renderer A is in view and B is not, the result is true.
            bool inCameraField = false;
            foreach (SceneMeshRenderer meshrenderer in m_MeshRenderers)
            {
                if (meshrenderer.InCameraField)
                {
                    inCameraField = true;
                    break;
                }
            }
            this.InCameraField = inCameraField;
        }
        public override void OnMeshRendererBecameInvisible(SceneMeshRenderer renderer)
        {
            base.OnMeshRendererBecameInvisible(renderer);
            bool inCameraField = false;
            foreach (SceneMeshRenderer meshrenderer in m_MeshRenderers)
            {
                if (meshrenderer.InCameraField)
                {
                    inCameraField = true;
                    break;
                }
            }
            this.InCameraField = inCameraField;
        }
        public void EnterCameraFrustum()
        {
            gameObject.SetActive(true);
        }
        public void LeaveCameraFrustum()
        {
            gameObject.SetActive(false);
        }

        public override void GetCameraFocus()
        {
        }
        public override void LostCameraFocus()
        {
        }
        public override void ContainerGetCameraFocus()
        {
            gameObject.SetActive(true);
        }
        public override void ContainerLostCameraFocus()
        {
            gameObject.SetActive(false);
        }

        void OnDrawGizmos()
        {
            Gizmos.color = Color.black;
            // Draws the combined bounds computed in OnStart as a black wire box in the editor.
            Gizmos.DrawWireCube(Bounds.center, Bounds.size);
        }

    }
}
