/*
 * A static building that owns a scene object container and passes camera events on to it. The
 * container is initialised with the building during self-init. Visibility changes from the base
 * class are compared before and after, so the container only hears about real changes. On losing
 * view the building also deactivates itself. Camera focus is handed to the container instead of
 * the base behaviour.
 */
using UnityEngine;
using WelvoLor;
using NFramework;
namespace NBattle
{
    public class SceneObjectStaticBuilding : SceneObjectStatic
    {
        [SerializeField]
        protected bool m_OpenBuilding;

        [SerializeField]
        protected SceneObjectContainer m_SceneObjectContainer;

        protected override void OnSelfInit()
        {
            base.OnSelfInit();
            m_SceneObjectContainer.Init(this);
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        public override void OnMeshRendererBecameVisible(SceneMeshRenderer renderer)
        {
            // The old flag is saved before the base recomputes it. OnContainerVisible then runs
            // only when the building goes from out of view to in view.
            bool inCameraField = InCameraField;
            base.OnMeshRendererBecameVisible(renderer);
            if (inCameraField != InCameraField)
            {
                m_SceneObjectContainer.OnContainerVisible();
            }
        }
        public override void OnMeshRendererBecameInvisible(SceneMeshRenderer renderer)
        {
            bool inCameraField = InCameraField;
            base.OnMeshRendererBecameInvisible(renderer);
            if (inCameraField != InCameraField)
            {
                // Only a real change to out of view deactivates the building and tells the
                // container. Another renderer becoming invisible while one is still in view
                // changes nothing.
                LeaveCameraFrustum();
                m_SceneObjectContainer.OnContainerInvisible();
            }
        }

        public override void GetCameraFocus()
        {
            m_SceneObjectContainer.GetCameraFocus();
        }

        public override void LostCameraFocus()
        {
            m_SceneObjectContainer.LostCameraFocus();
        }
    }
}
