/*
 * Base Unity component for managers: every hook is an empty virtual, so a subclass overrides only
 * the scene and preload steps it needs.
 */
using UnityEngine;

namespace NFramework
{
    public class ManagerBase : MonoBehaviour
    {
        protected virtual void DoInit() { }

        protected virtual void OnStart() { }

        protected virtual void OnDestroy() { }

        public virtual void OnPreloadFinish() { }

        public virtual void OnTransitOver() { }

        public virtual void OnBeforeSceneStartSwitch() { }

        public virtual void OnSceneStartLoad() { }
    }
}
