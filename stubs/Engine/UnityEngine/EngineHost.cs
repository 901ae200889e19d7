// Stands in for Unity's player loop: the one extra entry point, through which a host runs frames of the engine stand-in.
// RunFrame(dt): advance Time; run completions posted by other threads (HTTP); load the scenes asked for; Start of new
// behaviours; FixedUpdate and the physics step (triggers) for each fixed step that fits; Update; coroutines; the OnFrame
// event; LateUpdate; then the destroys that are due. Messages are found by name (public or not) on each MonoBehaviour and its base classes.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static event Action OnFrame;

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static int s_Building;
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<Object> s_Dying = new HashSet<Object>();
        static readonly ConcurrentQueue<Action> s_Posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_Messages = new Dictionary<(Type, string, bool), MethodInfo>();
        static string s_ResourcesRoot;

        // Assets/Resources, found by walking up from the current directory, then from the program's directory.
        public static string ResourcesRoot
        {
            get { return s_ResourcesRoot ?? (s_ResourcesRoot = FindResources(Directory.GetCurrentDirectory()) ?? FindResources(AppContext.BaseDirectory)); }
            set { s_ResourcesRoot = value; Resources.ClearCache(); }
        }

        static string FindResources(string dir)
        {
            for (; dir != null; dir = Path.GetDirectoryName(dir))
            {
                string path = Path.Combine(dir, "Assets", "Resources");
                if (Directory.Exists(path)) return path;
            }
            return null;
        }

        public static void RunFrame(float deltaTime = 1f / 30f)
        {
            Time.Advance(deltaTime);
            while (s_Posted.TryDequeue(out Action posted)) Guard(posted);
            SceneManager.LoadPending();
            for (bool started = true; started;)
            {
                started = false;
                foreach (MonoBehaviour b in s_Behaviours.ToArray())
                {
                    if (b.m_Started || !IsLive(b)) continue;
                    b.m_Started = started = true;
                    Send(b, "Start");
                }
            }
            while (Time.NextFixedStep())
            {
                Broadcast("FixedUpdate");
                Physics.Step();
            }
            Broadcast("Update");
            Coroutine.Tick();
            if (OnFrame != null)
                foreach (Action handler in OnFrame.GetInvocationList()) Guard(handler);
            // After LateUpdate only the due destroys follow: there is no rendering, OnGUI or
            // end-of-frame step as in Unity.
            Broadcast("LateUpdate");
            while (true)
            {
                List<KeyValuePair<Object, float>> due = s_Destroys.FindAll(p => p.Value <= Time.time);
                if (due.Count == 0) break;
                s_Destroys.RemoveAll(p => p.Value <= Time.time);
                foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
            }
        }

        // Ends the play session as Unity does on quit (OnApplicationQuit, OnDisable, OnDestroy), then starts afresh:
        // no objects or scenes, time 0, Resources cache and PlayerPrefs reread. OnFrame subscribers are kept.
        public static void Reset()
        {
            SendQuit();
            // Objects made while others are destroyed (by OnDestroy and what it calls) go too.
            while (s_Objects.Count > 0)
                foreach (GameObject go in s_Objects.ToArray())
                    if (go.transform.m_Parent == null) DestroyNow(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Destroys.Clear();
            s_Dying.Clear();
            Coroutine.s_All.Clear();
            while (s_Posted.TryDequeue(out Action _)) { }
            s_Building = 0;
            Time.Reset();
            SceneManager.Reset();
            Resources.ClearCache();
            PlayerPrefs.Reset();
            Debug.ResetLogger();
        }

        internal static void SendQuit()
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (IsLive(b)) Send(b, "OnApplicationQuit");
        }

        // For work finished on another thread: it runs on the main thread at the start of the next frame.
        internal static void Post(Action action) { s_Posted.Enqueue(action); }

        // For a service's answer on a later frame: it runs once, with the OnFrame event.
        internal static void Later(Action action)
        {
            Action once = null;
            once = () =>
            {
                OnFrame -= once;
                action();
            };
            OnFrame += once;
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static bool IsLive(MonoBehaviour b) { return !b.m_Destroyed && b.m_Enabled && b.m_Awoken && b.gameObject.activeInHierarchy; }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_Started && IsLive(b)) Send(b, message);
        }

        internal static MethodInfo FindMessage(Type type, string name, bool allowParameter)
        {
            if (s_Messages.TryGetValue((type, name, allowParameter), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= (allowParameter ? 1 : 0));
            return s_Messages[(type, name, allowParameter)] = found;
        }

        internal static object Call(object target, MethodInfo method, object[] args)
        {
            try { return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogException(e); return null; }
        }

        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMessage(b.GetType(), message, false);
            // Any message that returns IEnumerator becomes a coroutine here, Awake and Update
            // included; Unity allows this for Start but not for Awake or the update messages.
            if (m != null && Call(b, m, null) is IEnumerator routine) b.StartCoroutine(routine);
        }

        internal static void Register(MonoBehaviour b, bool active)
        {
            s_Behaviours.Add(b);
            if (active) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            if (b.m_Enabled && !b.m_Destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (b.m_GameObject == null || b.m_GameObject.m_IsAsset || b.m_Destroyed || !b.m_Awoken || !b.gameObject.activeInHierarchy) return;
            // Unity keeps a behaviour's coroutines running when it is merely disabled, and stops
            // them only on deactivation or destruction; this stub also stops them on disable.
            if (!b.m_Enabled) Coroutine.StopAll(b);
            Send(b, b.m_Enabled ? "OnEnable" : "OnDisable");
        }

        static void Collect(GameObject go, List<GameObject> list, bool activeOnly)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_Children)
                if (!activeOnly || child.gameObject.m_ActiveSelf) Collect(child.gameObject, list, activeOnly);
        }

        // The object went active or inactive in the hierarchy: Awake/OnEnable or OnDisable on the scripts below it.
        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (go.m_IsAsset) return;
            var nodes = new List<GameObject>();
            Collect(go, nodes, true);
            foreach (GameObject node in nodes)
            {
                foreach (Component c in node.m_Components.ToArray())
                {
                    if (!(c is MonoBehaviour b) || b.m_Destroyed) continue;
                    if (active)
                    {
                        if (node.activeInHierarchy) Wake(b);
                        continue;
                    }
                    Coroutine.StopAll(b);
                    if (b.m_Awoken && b.m_Enabled) Send(b, "OnDisable");
                }
            }
        }

        // A copied tree becomes part of the scene and wakes.
        internal static void Promote(GameObject root, SceneData scene)
        {
            var nodes = new List<GameObject>();
            Collect(root, nodes, false);
            foreach (GameObject node in nodes)
            {
                node.m_IsAsset = false;
                node.m_Scene = scene;
                s_Objects.Add(node);
                foreach (Component c in node.m_Components)
                    if (c is MonoBehaviour b) s_Behaviours.Add(b);
            }
            if (root.activeInHierarchy) ActivationChanged(root, true);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj) s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj || !s_Dying.Add(obj)) return;
            if (obj is GameObject go) DestroyTree(go);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b) Retire(b, c.gameObject.activeInHierarchy);
                c.gameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
            s_Dying.Remove(obj);
        }

        static void Retire(MonoBehaviour b, bool wasActive)
        {
            Coroutine.StopAll(b);
            if (b.m_Awoken && b.m_Enabled && wasActive) Send(b, "OnDisable");
            if (b.m_Awoken) Send(b, "OnDestroy");
            Coroutine.StopAll(b);
            s_Behaviours.Remove(b);
        }

        static void DestroyTree(GameObject go)
        {
            var nodes = new List<GameObject>();
            Collect(go, nodes, false);
            var active = nodes.ConvertAll(n => n.activeInHierarchy);
            for (int i = 0; i < nodes.Count; i++)
                foreach (Component c in nodes[i].m_Components.ToArray())
                    if (c is MonoBehaviour b && !b.m_Destroyed && b.m_Awoken && b.m_Enabled && active[i])
                    {
                        Coroutine.StopAll(b);
                        Send(b, "OnDisable");
                    }
            foreach (GameObject node in nodes)
                foreach (Component c in node.m_Components.ToArray())
                    if (c is MonoBehaviour b && !b.m_Destroyed) Retire(b, false);
            go.transform.m_Parent?.m_Children.Remove(go.transform);
            go.transform.m_Parent = null;
            foreach (GameObject node in nodes)
            {
                node.m_Destroyed = true;
                foreach (Component c in node.m_Components) c.m_Destroyed = true;
            }
            s_Objects.RemoveAll(o => o.m_Destroyed);
        }
    }
}
