/*
 * Serializable array of static scene objects that passes visibility changes and camera focus gain
 * or loss on to each of them in array order.
 */
using UnityEngine;
using System;

namespace NBattle
{
    [Serializable]
    public class SceneObjectContainer
    {
        [SerializeField]
        protected SceneObjectStatic[] m_StaticSceneObjects;
        public SceneObjectStatic[] SceneObjects { get { return m_StaticSceneObjects; } }

        public SceneObjectStatic Owner { get; private set; }

        /// <summary>
        /// The visibility log lines read Owner's name, so Init must run before OnContainerInvisible
        /// or OnContainerVisible.
        /// </summary>
        public void Init(SceneObjectStatic owner)
        {
            Owner = owner;
        }

        public void OnContainerInvisible()
        {
            Debug.LogErrorFormat("SceneObjectContainer[{0}].AddHideSceneObjectReason", Owner.name);
            foreach (var sceneObject in m_StaticSceneObjects)
            {
                sceneObject.OnContainerInvisible();
            }
        }

        public void OnContainerVisible()
        {
            Debug.LogErrorFormat("SceneObjectContainer[{0}].RemoveHideSceneObjectReason", Owner.name);
            foreach (var sceneObject in m_StaticSceneObjects)
            {
                sceneObject.OnContainerVisible();
            }
        }

        /// <summary>
        /// The focus calls only forward to the children; the container keeps no focus state of its
        /// own.
        /// </summary>
        public void GetCameraFocus()
        {
            foreach (var sceneObject in m_StaticSceneObjects)
            {
                sceneObject.ContainerGetCameraFocus();
            }
        }

        public void LostCameraFocus()
        {
            foreach (var sceneObject in m_StaticSceneObjects)
            {
                sceneObject.ContainerLostCameraFocus();
            }
        }
    }
}
