// Stands in for Unity's UnityEngine.SceneManagement: scenes are not stored, so loading any scene gives a new empty scene
// holding a "Main Camera" (tag MainCamera and a Camera) as a new Unity scene does, but with no AudioListener: the program's
// scenes held none, its one listener is the AudioManager's. The first scene is "Boot".
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    sealed class SceneData
    {
        internal string m_Name;
    }

    public struct Scene
    {
        readonly SceneData m_Data;

        internal Scene(SceneData data) { m_Data = data; }

        public string name { get { return m_Data?.m_Name; } }

        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            GetRootGameObjects(roots);
            return roots.ToArray();
        }

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            foreach (GameObject go in EngineHost.s_Objects)
                if (go.m_Scene == m_Data && go.transform.parent == null && !go.m_Destroyed) rootGameObjects.Add(go);
        }
    }

    public static class SceneManager
    {
        static readonly List<SceneData> s_Loaded = new List<SceneData>();
        static readonly List<(AsyncOperation op, string name, LoadSceneMode mode)> s_Pending = new List<(AsyncOperation, string, LoadSceneMode)>();
        static SceneData s_Active;
        internal static readonly SceneData DontDestroyScene = new SceneData { m_Name = "DontDestroyOnLoad" };

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static SceneData ActiveData
        {
            get
            {
                // Opening Boot here raises no sceneLoaded, whereas Unity raises sceneLoaded for
                // the first scene as well.
                if (s_Active == null) Open("Boot", LoadSceneMode.Single);
                return s_Active;
            }
        }

        public static int sceneCount { get { return ActiveData == null ? 0 : s_Loaded.Count; } }
        public static Scene GetSceneAt(int index) { return new Scene(ActiveData == null ? null : s_Loaded[index]); }
        public static Scene GetActiveScene() { return new Scene(ActiveData); }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        // The load happens at the start of the next frame (once allowSceneActivation is true, as in Unity).
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            // Any name is queued and later opened as an empty scene, whereas Unity logs an error
            // and loads nothing for a scene that is not in the build settings.
            s_Pending.Add((op, sceneName, mode));
            return op;
        }

        internal static void LoadPending()
        {
            foreach (var p in s_Pending.ToArray())
            {
                if (!p.op.allowSceneActivation)
                {
                    p.op.m_Progress = 0.9f;
                    continue;
                }
                s_Pending.Remove(p);
                SceneData scene = Open(p.name, p.mode);
                p.op.Complete();
                try { sceneLoaded?.Invoke(new Scene(scene), p.mode); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        static SceneData Open(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in EngineHost.s_Objects.ToArray())
                    if (go.m_Scene != DontDestroyScene && go.transform.parent == null) EngineHost.DestroyNow(go);
                s_Loaded.Clear();
            }
            var scene = new SceneData { m_Name = name };
            s_Loaded.Add(scene);
            SceneData active = s_Active;
            s_Active = scene;
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.transform.position = new Vector3(0f, 1f, -10f);
            camera.AddComponent<Camera>();
            if (mode == LoadSceneMode.Additive) s_Active = active;
            return scene;
        }

        internal static void Reset()
        {
            s_Loaded.Clear();
            s_Pending.Clear();
            s_Active = null;
        }
    }
}
