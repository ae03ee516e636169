// Stand-in for the Unity engine (not rebuilt here): the player loop that a host drives. It keeps
// the objects, delivers the lifecycle messages (Awake, OnEnable, Start, Update, LateUpdate, OnGUI,
// OnDisable, OnDestroy, found by name as the engine does), runs coroutines and time, and loads the
// scenes that the host registers as code, since engine scenes are not written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame moves the clock by exactly this step, so Time.deltaTime is always this value
        /// times timeScale, unlike Unity, where it follows the real length of each frame.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Behaviour> deferred;

        /// <summary>Clears every object, scene, coroutine and setting, as a fresh start of the player.</summary>
        public static void Reset()
        {
            Objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            sceneBuilders.Clear();
            deferred = null;
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            Application.Reset();
            PlayerPrefs.Reset();
            GUI.Reset();
            Handheld.Reset();
            AndroidJavaObject.Calls.Clear();
            EventSystems.EventSystem.current = null;
        }

        /// <summary>Registers the code that builds a scene's objects when the scene loads.</summary>
        public static void RegisterScene(string name, Action build) => sceneBuilders[name] = build;

        internal static Action BuilderOf(string name) => sceneBuilders.TryGetValue(name, out Action a) ? a : null;

        /// <summary>Loads the first scene at once and makes it active, as the player does at launch.</summary>
        public static Scene Start(string firstScene)
        {
            SceneManager.LoadNow(firstScene, LoadSceneMode.Single);
            return SceneManager.GetActiveScene();
        }

        /// <summary>Runs objects made inside build as one scene load: Awake and OnEnable come after it.</summary>
        public static void Build(Action build)
        {
            bool outer = deferred == null;
            if (outer) deferred = new List<Behaviour>();
            try { build(); }
            finally
            {
                if (outer)
                {
                    List<Behaviour> list = deferred;
                    deferred = null;
                    foreach (Behaviour b in list) Activate(b);
                }
            }
        }

        /// <summary>Runs n frames of the fixed step.</summary>
        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++) Step();
        }

        /// <summary>Runs frames until the scaled clock has advanced by the given seconds.</summary>
        public static void RunSeconds(float seconds) => RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-3));

        /// <summary>
        /// No FixedUpdate is delivered here, unlike Unity, which calls it on its fixed physics
        /// step. OnGUI runs once per frame, while Unity calls it once per GUI event, so at least
        /// for layout and repaint each frame.
        /// </summary>
        public static void Step()
        {
            Time.Advance(FrameTime);
            SceneManager.Tick();
            foreach (Behaviour b in behaviours.ToList())
                if (!b.started && b.isActiveAndEnabled && b.awoken)
                {
                    b.started = true;
                    Invoke(b, "Start", null);
                }
            foreach (Behaviour b in behaviours.ToList())
                if (b.started && b.isActiveAndEnabled) Invoke(b, "Update", null);
            ResumeCoroutines(false);
            foreach (Behaviour b in behaviours.ToList())
                if (b.started && b.isActiveAndEnabled) Invoke(b, "LateUpdate", null);
            GUI.Reset();
            foreach (Behaviour b in behaviours.ToList())
                if (b.started && b.isActiveAndEnabled) Invoke(b, "OnGUI", null);
            ResumeCoroutines(true);
            foreach (Object d in pendingDestroys.ToList())
            {
                pendingDestroys.Remove(d);
                if (d) DestroyNow(d);
            }
            Input.EndFrame();
        }

        internal static void ScheduleDestroy(Object obj) => pendingDestroys.Add(obj);

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) HierarchyActivationChanged(go, false);
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) Remove(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                Objects.Remove(go);
            }
            else if (obj is Transform t)
            {
                DestroyNow(t.gameObject);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.isActiveAndEnabled && b.awoken) Invoke(b, "OnDisable", null);
                Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Remove(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.awoken) Invoke(b, "OnDestroy", null);
                behaviours.Remove(b);
                StopCoroutines(b, r => true);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static int SceneForNewObjects() => SceneManager.HandleForNewObjects();

        internal static void BehaviourAdded(Behaviour b)
        {
            behaviours.Add(b);
            if (b.gameObject.activeInHierarchy)
            {
                if (deferred != null) deferred.Add(b);
                else Activate(b);
            }
        }

        static void Activate(Behaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Invoke(b, "Awake", null);
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Invoke(b, "OnEnable", null);
        }

        /// <summary>Called when an object's active-in-hierarchy state flips, for it and the children that follow it.</summary>
        internal static void HierarchyActivationChanged(GameObject go, bool nowActive)
        {
            var affected = new List<GameObject>();
            Gather(go, affected);
            foreach (GameObject g in affected)
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                {
                    if (nowActive)
                    {
                        if (deferred != null) deferred.Add(b);
                        else Activate(b);
                    }
                    else
                    {
                        StopCoroutines(b, r => true);
                        if (b.awoken && b.enabled) Invoke(b, "OnDisable", null);
                    }
                }
        }

        static void Gather(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children)
                if (child.gameObject.active) Gather(child.gameObject, list);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message method by name; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Invoke(Behaviour b, string name, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, an exception in a message is logged and the frame goes on.
                Debug.LogError(e.InnerException);
                return;
            }
            if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(Behaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToList()) Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.startFrame == Time.frameCount) continue;
                object w = c.waitFor;
                bool ready = w switch
                {
                    WaitForEndOfFrame _ => endOfFrame,
                    _ when endOfFrame => false,
                    WaitForSeconds s => Time.time >= c.waitStart + s.seconds - 1e-5f,
                    Coroutine inner => inner.done,
                    AsyncOperation op => op.isDone,
                    CustomYieldInstruction y => !y.keepWaiting,
                    _ => true,
                };
                if (ready) Advance(c);
            }
        }

        static void Advance(Coroutine c)
        {
            c.startFrame = Time.frameCount;
            while (c.stack.Count > 0)
            {
                if (c.done) return;
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    break;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object w = top.Current;
                if (w is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitFor = w;
                c.waitStart = Time.time;
                return;
            }
            Finish(c);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float waitStart;
        internal int startFrame;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>
    /// Unlike Unity's CustomYieldInstruction, this one does not implement IEnumerator; the
    /// coroutine runner reads keepWaiting directly.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            deltaTime = time = 0;
            timeScale = 1;
            frameCount = 0;
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }
}
