// Stand-in for the Unity player's loop: scenes and their root objects, Awake/OnEnable/Start/Update/LateUpdate/
// OnDisable/OnDestroy, coroutines, Invoke and deferred Destroy. The host calls Player.Frame once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static int pendingFrame;
        static bool inFrame;
        internal static string currentScene = "";
        internal static readonly List<AsyncOperation> sceneOperations = new List<AsyncOperation>();

        /// <summary>Folders behind Application.persistentDataPath and Application.dataPath; the host sets them.</summary>
        public static string persistentDataPath = System.IO.Directory.GetCurrentDirectory(), dataPath = System.IO.Directory.GetCurrentDirectory();
        /// <summary>Set by Application.Quit; the host stops running frames when it is true.</summary>
        public static bool quitRequested;

        /// <summary>Registers what loading a scene builds (its root objects).</summary>
        public static void AddScene(string name, Action build) { scenes[name] = build; }
        public static bool HasScene(string name) { return scenes.ContainsKey(name); }
        public static string sceneName { get { return currentScene; } }

        /// <summary>Loads a scene now, as the player does with the first one.</summary>
        public static void LoadSceneNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject root in roots.ToArray())
                if (!root.keepOnLoad) root.DestroyNow();
            currentScene = name;
            build();
            UnityEngine.SceneManagement.SceneManager.RaiseLoaded(name);
        }
        /// <summary>A load asked for during a frame happens at the next one; one asked for between frames (the host's input
        /// belongs to the coming frame) happens at the frame after that.</summary>
        internal static void LoadScene(string name)
        {
            pendingScene = name;
            pendingFrame = Time.frameCount + (inFrame ? 1 : 2);
        }

        internal static IEnumerable<GameObject> Roots() { return roots.ToArray(); }
        internal static bool InScene(GameObject go) { return roots.Contains(go.transform.root.gameObject); }
        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        /// <summary>Runs one frame of the player loop, deltaTime seconds after the last one.</summary>
        public static void Frame(float deltaTime)
        {
            // No FixedUpdate or OnGUI pass runs. Each frame is the pending scene load, then Start,
            // Update, Invoke, coroutines, LateUpdate, end-of-frame coroutines, and last the
            // deferred destroys.
            Time.Advance(deltaTime);
            inFrame = true;
            if (pendingScene != null && Time.frameCount >= pendingFrame)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadSceneNow(name);
                foreach (AsyncOperation op in sceneOperations.ToArray()) op.Finish();
                sceneOperations.Clear();
            }
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live)
                if (!b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in live)
                if (b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
            RunInvokes();
            RunRoutines(false);
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "LateUpdate");
            RunRoutines(true);
            RunDestroys();
            inFrame = false;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray()) Collect(root, list);
            return list;
        }
        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.activeSelfValue || go.destroyed) return;
            foreach (Component c in go.components)
                if (c is MonoBehaviour b) list.Add(b);
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, list);
        }

        // ---- lifecycle ----
        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b && c.gameObject.activeInHierarchy)
            {
                Awake(b);
                if (b.enabledValue && !b.destroyed) Call(b, "OnEnable");
            }
        }
        internal static void Activate(GameObject go) { if (go.activeInHierarchy) SetActiveTree(go, true); }
        internal static void ActivationChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before != after) SetActiveTree(go, after);
        }
        static void SetActiveTree(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || c.destroyed) continue;
                if (active)
                {
                    if (b is MonoBehaviour mb) Awake(mb);
                    if (b.enabledValue && !b.destroyed) Call(b, "OnEnable");
                }
                else if (b.enabledValue) Disable(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelfValue) SetActiveTree(child.gameObject, active);
        }
        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }
        internal static void Enable(Behaviour b)
        {
            if (b is MonoBehaviour mb) Awake(mb);
            Call(b, "OnEnable");
        }
        internal static void Disable(Behaviour b)
        {
            Call(b, "OnDisable");
            if (b is MonoBehaviour mb && !mb.gameObject.activeInHierarchy) StopRoutines(mb, r => true);
            else if (b is MonoBehaviour mb2 && !mb2.gameObject.activeSelfValue) StopRoutines(mb2, r => true);
        }
        internal static void Destroyed(MonoBehaviour b)
        {
            StopRoutines(b, r => true);
            CancelInvoke(b, null);
            if (b.awoken) Call(b, "OnDestroy");
        }
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }
        static void RunDestroys()
        {
            foreach (var pair in destroys.ToArray())
                if (pair.Value <= Time.time)
                {
                    destroys.Remove(pair);
                    if (pair.Key) pair.Key.DestroyNow();
                }
        }

        // ---- reflection calls ----
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            string key = type.FullName + ":" + name + ":" + (value == null ? "" : "1");
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (n == 1 && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))) { found = m; break; }
                }
            methods[key] = found;
            return found;
        }
        static void Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, null);
            if (m == null || m.GetParameters().Length != 0) return;
            Invoke(c, m, null);
        }
        static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return null;
        }
        internal static bool CallMethod(Component c, string name, object value)
        {
            MethodInfo m = FindMethod(c.GetType(), name, value);
            if (m == null) return false;
            Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            return true;
        }

        // ---- Invoke ----
        class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => i.owner == (object)owner && i.method == method);
        }
        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at > Time.time || !invokes.Contains(i)) continue;
                if (!i.owner || !i.owner.isActiveAndEnabled) { if (!i.owner) invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                CallMethod(i.owner, i.method, null);
            }
        }

        // ---- coroutines ----
        internal class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Coroutine handle;
            public string methodName;
            public object waitFor;
            public float resumeAt, resumeAtReal;
            public int startedFrame;
            public bool Runs(IEnumerator e) { return stack.Contains(e); }
        }
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string methodName)
        {
            if (e == null) return null;
            var r = new Routine { owner = owner, handle = new Coroutine(), methodName = methodName, startedFrame = Time.frameCount };
            r.stack.Push(e);
            routines.Add(r);
            owner.routines.Add(r);
            Step(r);
            return r.handle;
        }
        internal static void StopRoutines(MonoBehaviour owner, Predicate<Routine> which)
        {
            foreach (Routine r in owner.routines.ToArray())
                if (which(r)) End(r);
        }
        static void End(Routine r)
        {
            r.handle.done = true;
            routines.Remove(r);
            r.owner.routines.Remove(r);
        }
        static bool Ready(Routine r, bool endOfFrame)
        {
            object w = r.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (r.startedFrame == Time.frameCount && !(w is Coroutine)) return false;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= r.resumeAt;
            if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= r.resumeAtReal;
            if (w is Coroutine c) return c.done;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }
        static void RunRoutines(bool endOfFrame)
        {
            bool progressed = true;
            var resumedThisPass = new HashSet<Routine>();
            while (progressed)
            {
                progressed = false;
                foreach (Routine r in routines.ToArray())
                {
                    if (!routines.Contains(r) || resumedThisPass.Contains(r) || !Ready(r, endOfFrame)) continue;
                    if (!r.owner || !r.owner.gameObject.activeInHierarchy) { End(r); continue; }
                    resumedThisPass.Add(r);
                    Step(r);
                    progressed = true;
                }
            }
        }
        static void Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); End(r); return; }
                if (!more)
                {
                    r.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.waitFor = current;
                r.startedFrame = Time.frameCount;
                if (current is WaitForSeconds s) r.resumeAt = Time.time + s.seconds;
                if (current is WaitForSecondsRealtime rs) r.resumeAtReal = Time.realtimeSinceStartup + rs.seconds;
                if (current is Coroutine c && c.done) continue;
                return;
            }
            End(r);
        }
    }
}
