// Stand-in for the Unity engine's player loop and scene manager (UnityEngine.SceneManagement).
// The host (player/) registers scene loaders and resources, then calls Runtime.Frame once a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Runtime
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> loaders = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Func<Object>> resources = new Dictionary<string, Func<Object>>();
        static string pendingScene;
        public static string CurrentScene { get; private set; }
        public static bool QuitRequested { get; internal set; }

        /// <summary>Exceptions the game's code threw (logged, as the engine logs them).</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        internal static void Fail(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine("[exception] " + e);
        }

        public static void RegisterScene(string name, Action loader) { loaders[name] = loader; }
        public static void RegisterResource(string path, Func<Object> load) { resources[path] = load; }

        /// <summary>A prefab or asset: held outside the scene, never awake; Instantiate brings its clones up.</summary>
        public static GameObject NewAsset(string name)
        {
            var go = new GameObject(name);
            go.asset = true;
            roots.Remove(go);
            return go;
        }

        public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }
        internal static void RequestScene(string name) { pendingScene = name; }

        public static void LoadSceneNow(string name)
        {
            pendingScene = null;
            foreach (var go in roots.ToArray()) if (!go.keep) go.DestroyNow();
            Action loader;
            // An unknown scene throws here, whereas Unity's SceneManager logs an error for a scene
            // that is not in the build.
            if (!loaders.TryGetValue(name, out loader)) throw new InvalidOperationException("no scene named " + name);
            CurrentScene = name;
            loader();
        }

        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (var c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
            foreach (var child in go.transform.children.ToArray()) Collect(child.gameObject, list);
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in roots.ToArray()) Collect(go, list);
            return list;
        }

        /// <summary>
        /// Only Update and LateUpdate run each frame, then the queued destroys and scene load.
        /// Unity's player loop also has FixedUpdate and coroutines, which this stub never runs.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            foreach (var mb in Live()) mb.Tick("Update");
            foreach (var mb in Live()) mb.Tick("LateUpdate");
            EndOfFrame();
        }

        public static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                var o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go) go.DestroyNow();
                else if (o is Component c && !c.destroyed)
                {
                    if (c is MonoBehaviour mb) { mb.Deactivate(); mb.CallDestroy(); }
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            if (pendingScene != null) LoadSceneNow(pendingScene);
        }

        /// <summary>What the engine does on quit: every object is destroyed, so OnDestroy runs.</summary>
        public static void Shutdown()
        {
            foreach (var go in roots.ToArray()) go.DestroyNow();
            destroyQueue.Clear();
            pendingScene = null;
        }

        /// <summary>Clears all state, for a new start in the same process (tests).</summary>
        public static void Reset()
        {
            Shutdown();
            roots.Clear();
            loaders.Clear();
            resources.Clear();
            QuitRequested = false;
            errors.Clear();
            Input.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Runtime.RequestScene(name); }
    }
}
