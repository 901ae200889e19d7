/*
 * Keeps the server identity, item template and amount of a pooled scene object, and offers empty
 * virtual hooks for fixed updates, mesh visibility and camera focus that subclasses fill in.
 * Hiding by container goes through a bit set of hide reasons, so the object becomes active again
 * only once no reason is left.
 */
using UnityEngine;
using NFramework;
using WelvoLor;
using WelvoLor.Interface;

namespace NBattle
{
    /// <summary>
    /// Base of the pooled battle scene objects: the server object shown, its item template and
    /// amount. Awake and Start hand over to OnSelfInit and OnStart; InitData runs in between,
    /// while the pooled object is still inactive.
    /// </summary>
    public class SceneObject : AssetManager.AssetObject
    {
        public ObjectID Ident { get; private set; }
        public int ItemTemplateID { get; private set; }
        public int Number { get; private set; }

        /// <summary>
        /// Bit set of EHideSceneObjectReason values; zero means nothing keeps the object hidden.
        /// </summary>
        int m_HideReasons;

        void Awake()
        {
            OnSelfInit();
        }

        void Start()
        {
            OnStart();
        }

        protected virtual void OnSelfInit()
        {
        }

        protected virtual void OnStart()
        {
        }

        public virtual void OnFixedUpdate(float deltaTime)
        {
        }

        public virtual void InitData(ObjectID ident, int idItemTemplate, int number, IGameSceneObj data = null)
        {
            Ident = ident;
            ItemTemplateID = idItemTemplate;
            Number = number;
        }

        /// <summary>
        /// Changes only the amount; identity and template keep the values InitData gave them.
        /// </summary>
        public void UpdateData(int number)
        {
            Number = number;
        }

        public virtual void OnMeshRendererBecameVisible(SceneMeshRenderer renderer)
        {
        }

        public virtual void OnMeshRendererBecameInvisible(SceneMeshRenderer renderer)
        {
        }

        public virtual void GetCameraFocus()
        {
        }

        public virtual void LostCameraFocus()
        {
        }

        public virtual void ContainerGetCameraFocus()
        {
        }

        public virtual void ContainerLostCameraFocus()
        {
        }

        public void OnContainerInvisible()
        {
            m_HideReasons |= (int)EHideSceneObjectReason.ContainerInvisible;
            gameObject.SetActive(false);
        }

        public void OnContainerVisible()
        {
            m_HideReasons &= ~(int)EHideSceneObjectReason.ContainerInvisible;
            // Clearing the ContainerInvisible bit leaves any other reason in place, so the object
            // stays inactive while another bit is still set.
            gameObject.SetActive(m_HideReasons == 0);
        }
    }
}
