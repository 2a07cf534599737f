// Stand-in for the engine's player loop (no engine type of this name): the player and the tests
// drive it one frame at a time. It keeps the live objects, calls the scripts' messages by
// reflection, runs Invoke and coroutines, carries out Destroy and scene loads at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float FrameTime = 1f / 60f;
        public static bool QuitRequested { get; internal set; }
        public static string MissingScene { get; private set; }

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time, repeat;
        }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static string pendingScene;
        static AsyncOperation pendingLoad;
        static bool quitHandled;

        // Every component not destroyed, in creation order (a copy).
        internal static IEnumerable<Component> LiveComponents
        {
            get { return components.Where(c => !c.destroyed).ToList(); }
        }

        // Scenes are indexed in registration order (0 for the first).
        public static void RegisterScene(string name, Action build)
        {
            if (!builders.ContainsKey(name)) sceneOrder.Add(name);
            builders[name] = build;
        }

        public static void RunFrame()
        {
            Input.NewFrame();
            Time.Advance(FrameTime);
            RunStarts();
            float step = Time.fixedDeltaTime;
            while (step > 0f && Time.fixedTime + step <= Time.time + 1E-05f)
            {
                Time.fixedTime += step;
                Time.inFixedStep = true;
                try
                {
                    Broadcast("FixedUpdate");
                    Physics2D.Step(step);
                }
                finally
                {
                    Time.inFixedStep = false;
                }
            }
            RunStarts();
            Broadcast("Update");
            RunInvokes();
            RunCoroutines(false);
            Broadcast("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            if (pendingScene != null && (pendingLoad == null || pendingLoad.allowSceneActivation)) LoadScene();
            else if (pendingLoad != null) pendingLoad.progress = 0.9f;
            if (QuitRequested && !quitHandled)
            {
                quitHandled = true;
                SendToActive("OnApplicationQuit", null);
                PlayerPrefs.Save();
            }
            gameObjects.RemoveAll(go => go.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        // Forgets every object (no messages sent), and resets Time, Input, PlayerPrefs' cache,
        // Application and the scene state; registered scene builders are kept.
        public static void Reset()
        {
            foreach (GameObject go in gameObjects) go.destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            gameObjects.Clear();
            components.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            pendingLoad = null;
            MissingScene = null;
            QuitRequested = false;
            quitHandled = false;
            FrameTime = 1f / 60f;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            Physics2D.Reset();
            Screen.Reset();
        }

        // The most derived method of that name with 0 or 1 parameter, public or not.
        internal static MethodInfo Find(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[key] = found;
            }
            return found;
        }

        // Calls the script's method if it has one; an exception is logged and the loop goes on.
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo method = Find(mb.GetType(), name);
            if (method == null) return false;
            var args = new object[method.GetParameters().Length];
            if (args.Length == 1) args[0] = arg;
            try
            {
                if (method.Invoke(mb, args) is IEnumerator routine && mb.gameObject.activeInHierarchy) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException, mb);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e, mb);
            }
            return true;
        }

        static void Broadcast(string name)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.started && mb.enabledCalled && !mb.destroyed) Call(mb, name, null);
            }
        }

        static void SendToActive(string name, object arg)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, name, arg);
            }
        }

        static void RunStarts()
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.started && mb.enabledCalled && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            }
        }

        // Awake (once) and OnEnable on the scripts of an object that became active, then its children.
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Activate(c);
                if (!go.activeInHierarchy) return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabledRaw && !mb.enabledCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enabledCalled = true;
                Call(mb, "OnEnable", null);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                mb.StopAllCoroutines();
                if (mb.enabledCalled)
                {
                    mb.enabledCalled = false;
                    Call(mb, "OnDisable", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy || mb.enabledRaw == mb.enabledCalled) return;
            mb.enabledCalled = mb.enabledRaw;
            Call(mb, mb.enabledRaw ? "OnEnable" : "OnDisable", null);
        }

        // On game time; skipped while the object is inactive.
        static void RunInvokes()
        {
            foreach (Invocation inv in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                if (!invokes.Contains(inv) || !inv.target.gameObject.activeInHierarchy) continue;
                if (inv.repeat > 0f) inv.time += inv.repeat;
                else invokes.Remove(inv);
                if (!Call(inv.target, inv.method, null))
                {
                    Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                bool ready = endOfFrame ? co.wait is WaitForEndOfFrame
                    : !(co.wait is WaitForEndOfFrame) && co.steppedFrame < Time.frameCount && IsReady(co);
                if (ready) Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        static bool IsReady(Coroutine co)
        {
            if (co.wait is WaitForSeconds) return Time.time >= co.until;
            if (co.wait is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= co.until;
            if (co.wait is Coroutine other) return other.done;
            if (co.wait is AsyncOperation op) return op.isDone;
            return true;
        }

        // Runs the routine to its next yield; a yielded IEnumerator runs nested.
        internal static void Step(Coroutine co)
        {
            co.steppedFrame = Time.frameCount;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    break;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                co.wait = top.Current;
                if (co.wait is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.until = co.wait is WaitForSeconds w ? Time.time + w.seconds
                    : co.wait is WaitForSecondsRealtime r ? Time.realtimeSinceStartup + r.seconds : 0f;
                return;
            }
            co.done = true;
        }

        internal static void QueueDestroy(Object obj, float time)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, time));
        }

        static void RunDestroys()
        {
            while (true)
            {
                var due = destroyQueue.Where(d => d.Value <= Time.time).ToList();
                if (due.Count == 0) return;
                destroyQueue.RemoveAll(d => d.Value <= Time.time);
                foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                var all = new List<Component>();
                go.Collect(c => true, true, all, false);
                foreach (Component c in all) Ended(c);
                foreach (Component c in all) c.destroyed = c.gameObject.destroyed = true;
                go.transform.parentRaw?.children.Remove(go.transform);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.enabledCalled)
                {
                    mb.enabledCalled = false;
                    Call(mb, "OnDisable", null);
                }
                Ended(c);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Ended(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            mb.StopAllCoroutines();
            mb.CancelInvoke();
            if (mb.awoken) Call(mb, "OnDestroy", null);
        }

        internal static void RequestScene(string name, AsyncOperation load)
        {
            pendingScene = name;
            pendingLoad = load;
        }

        // Roots not kept by DontDestroyOnLoad go, the scene's builder runs, OnLevelWasLoaded follows.
        static void LoadScene()
        {
            string name = pendingScene;
            AsyncOperation load = pendingLoad;
            pendingScene = null;
            pendingLoad = null;
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (!go.destroyed && (object)go.transform.parentRaw == null && !go.dontDestroyOnLoad) DestroyNow(go);
            }
            Application.loadedLevel = sceneOrder.IndexOf(name);
            Application.loadedLevelName = name;
            Time.levelLoadTime = Time.time;
            Action build;
            // A name without a builder still loads here: the roots are already destroyed and
            // loadedLevel becomes -1. The engine instead logs an error and keeps the current
            // scene.
            MissingScene = builders.TryGetValue(name, out build) ? null : name;
            if (build != null) build();
            else Debug.LogWarning("Scene '" + name + "' has no builder: it loads empty");
            if (load != null)
            {
                load.isDone = true;
                load.progress = 1f;
            }
            SendToActive("OnLevelWasLoaded", Application.loadedLevel);
        }
    }
}
