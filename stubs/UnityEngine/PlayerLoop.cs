// Stand-in of the Unity engine (not Unity's code): the headless player loop. It keeps the scene's
// objects and runs the MonoBehaviour messages (Awake, OnEnable, Start, Update, LateUpdate,
// OnDisable, OnDestroy), coroutines, Invoke and delayed calls, one frame per Frame() call.
// player/ and the tests drive it: Frame(), Run(seconds), Reset().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timed> timed = new List<Timed>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Action> frameHooks = new List<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly object sync = new object();
        internal static DateTime startTime = DateTime.UtcNow;
        internal static float time, deltaTime;
        internal static int frameCount;

        class Timed
        {
            public float at;
            public float repeat = -1f;
            public MonoBehaviour owner;
            public string method;
            public Action action;
        }

        // The objects that the last frames made or loaded, roots first.
        public static IEnumerable<GameObject> AllObjects()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in root.AllInTree()) yield return go;
        }

        public static GameObject[] Roots() { return roots.ToArray(); }

        // Runs one frame: scene loads, Start, Update, coroutines, LateUpdate, end-of-frame, destroys.
        public static void Frame()
        {
            lock (sync)
            {
                float now = (float)(DateTime.UtcNow - startTime).TotalSeconds;
                deltaTime = frameCount == 0 ? 0f : Math.Max(0f, now - time);
                time = now;
                frameCount++;
                SceneManagement.SceneManager.RunPendingLoads();
                MonoBehaviour[] snapshot = behaviours.ToArray();
                foreach (MonoBehaviour b in snapshot)
                    if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
                foreach (MonoBehaviour b in snapshot)
                    if (Live(b) && b.started) Call(b, "Update");
                foreach (Action hook in frameHooks.ToArray()) Safe(hook);
                RunTimed();
                RunCoroutines(false);
                foreach (MonoBehaviour b in snapshot)
                    if (Live(b) && b.started) Call(b, "LateUpdate");
                RunCoroutines(true);
                DestroyQueued();
            }
        }

        // Runs frames for that many seconds of the real clock, about 60 a second.
        public static void Run(float seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            do
            {
                Frame();
                Thread.Sleep(15);
            } while (DateTime.UtcNow < end);
        }

        // Forgets every object, behaviour, coroutine and scene: a fresh player (used by tests).
        public static void Reset()
        {
            lock (sync)
            {
                foreach (GameObject go in roots.ToArray()) go.DestroyNow();
                roots.Clear();
                behaviours.Clear();
                coroutines.Clear();
                timed.Clear();
                toDestroy.Clear();
                SceneManagement.SceneManager.Reset();
            }
        }

        // A per-frame hook for the engine's own components (animations, tweens of plug-ins).
        public static void OnFrame(Action hook) { frameHooks.Add(hook); }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.go != null && b.go.activeInHierarchy;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            lock (methods)
            {
                if (methods.TryGetValue(key, out m)) return m;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
                }
                methods[key] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m == null || m.GetParameters().Length != 0) return;
            try
            {
                object r = m.Invoke(b, null);
                if (r is IEnumerator e && message == "Start") StartCoroutine(b, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        static void Safe(Action a)
        {
            try { a(); }
            catch (Exception ex) { Debug.LogException(ex); }
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
                go.sceneName = SceneManagement.SceneManager.loadingScene ?? SceneManagement.SceneManager.activeScene;
            }
        }

        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static void SetAssetTree(GameObject go, bool asset)
        {
            foreach (GameObject g in go.AllInTree()) g.asset = asset;
        }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            if (!behaviours.Contains(b)) behaviours.Add(b);
            if (b.go.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.go.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (GameObject g in go.AllInTree())
            {
                if (g != go && !g.activeInHierarchy && active) continue;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.destroyed) continue;
                    if (active) Wake(b);
                    else if (b.awoken && b.enabled) { Call(b, "OnDisable"); StopCoroutines(b); }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour b, bool enabled)
        {
            if (enabled) Wake(b);
            else Call(b, "OnDisable");
        }

        internal static void Destroying(Component c, bool wasActive)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) { (c as IEngineComponent)?.OnDestroyed(); return; }
            if (wasActive && b.enabled && b.awoken) Call(b, "OnDisable");
            if (b.awoken) Call(b, "OnDestroy");
            StopCoroutines(b);
            CancelInvoke(b, null);
            behaviours.Remove(b);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyQueued()
        {
            Object[] list = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (Object o in list) o.DestroyNow();
        }

        // Scene change: every root object that is not kept by DontDestroyOnLoad goes.
        internal static void ClearScene(string sceneName)
        {
            foreach (GameObject go in roots.ToArray())
                if (!go.keep && (sceneName == null || go.sceneName == sceneName)) go.DestroyNow();
        }

        internal static void After(float seconds, Action action)
        {
            timed.Add(new Timed { at = Time.time + seconds, action = action });
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timed.Add(new Timed { at = Time.time + delay, repeat = repeat, owner = owner, method = method });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timed.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));
        }

        static void RunTimed()
        {
            foreach (Timed t in timed.ToArray())
            {
                if (t.at > time || !timed.Contains(t)) continue;
                if (t.owner != null)
                {
                    if (t.owner.destroyed) { timed.Remove(t); continue; }
                    if (!t.owner.go.activeInHierarchy) continue;
                    MethodInfo m = FindMethod(t.owner.GetType(), t.method);
                    if (t.repeat > 0f) t.at += t.repeat; else timed.Remove(t);
                    if (m != null) Safe(() => m.Invoke(t.owner, null));
                }
                else
                {
                    timed.Remove(t);
                    Safe(t.action);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine c)
        {
            if (c == null) return;
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == (object)owner) StopCoroutine(c);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner != null && (c.owner.destroyed || !c.owner.go.activeInHierarchy)) { StopCoroutine(c); continue; }
                if ((c.waiting is WaitForEndOfFrame) != endOfFrame) continue;
                if (!Ready(c.waiting)) continue;
                Step(c);
            }
        }

        static bool Ready(object waiting)
        {
            if (waiting == null) return true;
            if (waiting is WaitForSeconds w) return Time.time >= w.until;
            if (waiting is Coroutine inner) return inner.done;
            if (waiting is AsyncOperation op) return op.isDone;
            if (waiting is CustomYieldInstruction cy) return !cy.keepWaiting;
            return true;
        }

        // Moves a coroutine on until it yields something to wait for; a yielded IEnumerator runs nested.
        static void Step(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    StopCoroutine(c);
                    return;
                }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
                c.waiting = y;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }
    }

    // Engine components that keep state to release when their object goes.
    internal interface IEngineComponent
    {
        void OnDestroyed();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public static class Time
    {
        public static float time { get { return PlayerLoop.time; } }
        public static float deltaTime { get { return PlayerLoop.deltaTime; } }
        public static int frameCount { get { return PlayerLoop.frameCount; } }
        public static float realtimeSinceStartup { get { return (float)(DateTime.UtcNow - PlayerLoop.startTime).TotalSeconds; } }
        public static float timeScale = 1f;
    }
}
