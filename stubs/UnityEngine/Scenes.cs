// Stand-in for the Unity engine (not rebuilt here): scene loading. A scene's objects come from the
// code the host registered for its name (Engine.RegisterScene); a scene with none loads empty.
// LoadScene takes effect at the next frame, LoadSceneAsync over a few frames, as in the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handle;
        public string name { get; internal set; }
        public bool isLoaded { get { int h = handle; return h != 0 && SceneManager.loaded.Any(s => s.handle == h); } }
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
        public override bool Equals(object o) => o is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> loaded = new List<Scene>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();
        static int nextHandle = 1, activeHandle, loadingHandle;

        internal static void Reset()
        {
            loaded.Clear();
            pending.Clear();
            activeHandle = loadingHandle = 0;
        }

        public static int sceneCount => loaded.Count;

        public static Scene GetActiveScene() => SceneOfHandle(activeHandle);

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            activeHandle = scene.handle;
            return true;
        }

        public static Scene GetSceneByName(string name) => loaded.FirstOrDefault(s => s.name == name);

        internal static Scene SceneOfHandle(int handle) => loaded.FirstOrDefault(s => s.handle == handle);

        internal static int HandleForNewObjects()
        {
            if (loadingHandle != 0) return loadingHandle;
            // Objects made while no scene is loaded first create a scene named "Untitled", unlike
            // Unity, whose player always has a scene.
            if (activeHandle == 0) LoadNow("Untitled", LoadSceneMode.Single);
            return activeHandle;
        }

        public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);

        public static void LoadScene(string name, LoadSceneMode mode) => pending.Add((name, mode, null));

        public static AsyncOperation LoadSceneAsync(string name) => LoadSceneAsync(name, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add((name, mode, op));
            return op;
        }

        public static bool UnloadScene(string name) => UnloadScene(GetSceneByName(name));

        /// <summary>As in the engine, the last loaded scene is never unloaded: an error is logged and it stays.</summary>
        public static bool UnloadScene(Scene scene)
        {
            if (scene.isLoaded && loaded.Count == 1)
            {
                Debug.LogError("Unloading the last loaded scene " + scene.name + ", is not supported. Please use SceneManager.LoadScene() to switch to another scene.");
                return false;
            }
            return Unload(scene);
        }

        static bool Unload(Scene scene)
        {
            if (!scene.isLoaded) return false;
            foreach (GameObject g in Engine.Objects.Where(g => g.transform.parent == null && g.sceneHandle == scene.handle).ToList())
                Engine.DestroyNow(g);
            loaded.RemoveAll(s => s.handle == scene.handle);
            if (activeHandle == scene.handle) activeHandle = loaded.Count > 0 ? loaded[0].handle : 0;
            return true;
        }

        /// <summary>Once a frame: plain loads complete, asynchronous ones rise in progress and complete.</summary>
        internal static void Tick()
        {
            foreach (var p in pending.ToList())
            {
                if (p.op != null && !p.op.isDone)
                {
                    // Progress climbs 0.3 a Tick (0.3, then 0.6, then capped at 0.9), so an
                    // asynchronous load activates on its third Tick. That is a fixed count, unlike
                    // Unity, where it depends on the scene.
                    p.op.progress = Mathf.Min(p.op.progress + 0.3f, 0.9f);
                    if (p.op.progress < 0.9f || !p.op.allowSceneActivation) continue;
                }
                pending.Remove(p);
                LoadNow(p.name, p.mode);
                if (p.op != null)
                {
                    p.op.progress = 1;
                    p.op.isDone = true;
                }
            }
        }

        internal static void LoadNow(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (Scene s in loaded.ToList()) Unload(s);
            var scene = new Scene { handle = nextHandle++, name = name };
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single || activeHandle == 0) activeHandle = scene.handle;
            System.Action build = Engine.BuilderOf(name);
            int outer = loadingHandle;
            loadingHandle = scene.handle;
            try
            {
                if (build != null) Engine.Build(build);
            }
            finally
            {
                loadingHandle = outer;
            }
        }
    }
}
