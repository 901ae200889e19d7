/*
 * The static list filled through AddManager is what Broadcast walks for every transit stage, while
 * the Unity loop callbacks only forward to TimeManager. Awake empties that list and TimeManager
 * before creating anything, so managers left over from an earlier instance are dropped from the
 * broadcasts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NFramework.NAudioManager;

namespace NFramework
{
    /// <summary>
    /// The start: what the boot scene held. Creates the managers in the order their code needs,
    /// ticks TimeManager, and broadcasts the transit stages to every manager.
    /// </summary>
    public class Application : MonoBehaviour
    {
        /// <summary>
        /// Cleared in OnDestroy only by the instance it points to, so destroying a second
        /// Application leaves the live one set.
        /// </summary>
        internal static Application inst;
        static readonly List<ManagerBase> m_Managers = new List<ManagerBase>();

        public static RuntimePlatform platform { get { return UnityEngine.Application.platform; } }

        public static void AddManager(ManagerBase manager)
        {
            m_Managers.Add(manager);
        }

        public static void PreloadFinish() { Broadcast(m => m.OnPreloadFinish()); }

        public static void TransitOver() { Broadcast(m => m.OnTransitOver()); }

        public static void BeforeSceneStartSwitch() { Broadcast(m => m.OnBeforeSceneStartSwitch()); }

        public static void SceneStartLoad() { Broadcast(m => m.OnSceneStartLoad()); }

        static void Broadcast(Action<ManagerBase> call)
        {
            // Walks a copy, so a manager added from inside a callback does not break the loop; it
            // is first called on the next broadcast.
            foreach (ManagerBase manager in m_Managers.ToArray())
            {
                // Unity's bool test skips managers that were destroyed but are still in the list.
                if (manager) call(manager);
            }
        }

        void Awake()
        {
            inst = this;
            m_Managers.Clear();
            TimeManager.Clear();
            DontDestroyOnLoad(gameObject);
            gameObject.AddComponent<CheckUpdate>();
            CreateManager<UIManager>();
            CreateManager<ChannelManager>();
            CreateManager<AssetManager>();
            CreateManager<CacheManager>();
            // AudioManager reads its first child: the backup listener.
            GameObject listener = new GameObject("AudioListener");
            listener.AddComponent<AudioListener>();
            listener.AddComponent<AudioListenerWatcher>();
            // CreateManager hands back the component, so the listener goes under the
            // AudioManager's object at once.
            listener.transform.SetParent(CreateManager<AudioManager>().transform, false);
            CreateManager<NetworkManager>();
            CreateManager<LoginManager>();
            CreateManager<TeachManager>();
            CreateManager<YMTalkManager>();
            CreateManager<GameManager>();
        }

        T CreateManager<T>() where T : ManagerBase
        {
            // Each manager lives on its own child object named after its type, e.g. "GameManager".
            GameObject go = new GameObject(typeof(T).Name);
            go.transform.SetParent(transform, false);
            return go.AddComponent<T>();
        }

        void FixedUpdate()
        {
            TimeManager.FixedUpdate();
        }

        void Update()
        {
            TimeManager.Update();
        }

        void LateUpdate()
        {
            TimeManager.LateUpdate();
        }

        void OnDestroy()
        {
            if (inst == this) inst = null;
        }
    }
}
