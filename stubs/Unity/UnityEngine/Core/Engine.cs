// Stand-in for the Unity player itself: the scene, the frame loop that sends the scripts their
// messages, deferred destruction and scene loading. It is what the host (the example) drives; it
// is not a Unity API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        /// <summary>Once a frame, after Update and the coroutines: plug-ins (tweens) advance here.</summary>
        public static event Action Tick;

        /// <summary>Raised by Reset, so that plug-ins drop their static state.</summary>
        public static event Action Resetting;

        /// <summary>Every line the engine prints (logs, audio, share) goes through this.</summary>
        public static Action<string> Output = Console.WriteLine;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        public static Vector3 mousePosition;
        public static bool mouseButton;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool loading;

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) keys.Add(key);
            else keys.Remove(key);
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }

        /// <summary>The scene's root objects, in the order they were made.</summary>
        public static List<GameObject> Scene() { return roots.Where(r => r.inScene).ToList(); }

        /// <summary>Registers a scene by name: SceneManager.LoadScene(name) runs build.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Makes an asset object that Resources.Load(path) finds: outside the scene, it
        /// never wakes or updates; Instantiate makes scene copies of it.</summary>
        public static GameObject Prefab(string path)
        {
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            roots.Remove(go);
            go.asset = true;
            assets[path] = go;
            return go;
        }

        /// <summary>Clears the scene, the assets, time, input and every plug-in's state.</summary>
        public static void Reset()
        {
            foreach (GameObject r in roots.ToList()) Kill(r);
            roots.Clear();
            assets.Clear();
            scenes.Clear();
            doomed.Clear();
            keys.Clear();
            axes.Clear();
            pendingScene = null;
            quit = false;
            mouseButton = false;
            mousePosition = Vector3.zero;
            Time.frameCount = 0;
            Input.Reset();
            PlayerPrefs.Reset();
            Resetting?.Invoke();
        }

        /// <summary>Loads a registered scene now: every object but the kept ones goes, the builder
        /// makes the new ones, then they all wake, as when Unity opens a scene.</summary>
        public static void LoadScene(string name)
        {
            Action build = scenes[name];
            foreach (GameObject r in roots.Where(r => !r.kept).ToList()) Kill(r);
            loading = true;
            int first = roots.Count;
            try { build(); }
            catch (Exception e) { Report(e); }
            loading = false;
            foreach (GameObject r in roots.Skip(first).ToList()) Wake(r);
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            Input.BeginFrame();
            foreach (MonoBehaviour mb in Behaviours().Where(b => !b.started).ToList())
            {
                if (!Live(mb) || mb.started) continue;
                mb.started = true;
                Send(mb, "Start");
            }
            Broadcast("FixedUpdate");
            try { Physics.Step(FrameTime); }
            catch (Exception e) { Report(e); }
            Broadcast("Update");
            RunCoroutines(Coroutine.Phase.Frame);
            if (Tick != null)
            {
                foreach (Action a in Tick.GetInvocationList())
                {
                    try { a(); }
                    catch (Exception e) { Report(e); }
                }
            }
            GUI.BeginFrame();
            Broadcast("OnGUI");
            RunCoroutines(Coroutine.Phase.EndOfFrame);
            EndOfFrame();
            Time.frameCount++;
        }

        static void EndOfFrame()
        {
            float now = Time.time + 1e-4f;
            var due = doomed.Where(d => d.Value <= now).ToList();
            doomed.RemoveAll(d => d.Value <= now);
            foreach (var d in due)
            {
                if (d.Key.destroyed) continue;
                if (d.Key is GameObject go) Kill(go);
                else if (d.Key is Component c) KillComponent(c);
                else d.Key.destroyed = true;
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        internal static void ScheduleDestroy(Object obj, float at) { doomed.Add(new KeyValuePair<Object, float>(obj, at)); }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy && go.inScene) Sleep(go);
            foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            foreach (Component c in go.components) c.destroyed = true;
            Transform parent = go.transform.parent;
            if (parent != null) parent.children.Remove(go.transform);
            else roots.Remove(go);
            go.destroyed = true;
        }

        static void KillComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Disable(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        /// <summary>Awake then OnEnable for every script of an object that is active in the scene,
        /// and of its active children.</summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.inScene || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) WakeBehaviour(mb);
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Wake(child.gameObject);
            }
        }

        internal static void WakeBehaviour(MonoBehaviour mb)
        {
            if (loading || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.onEnabled && mb.gameObject.activeInHierarchy)
            {
                mb.onEnabled = true;
                Send(mb, "OnEnable");
            }
        }

        /// <summary>OnDisable for the scripts of an object that stops being active; its
        /// coroutines stop, as Unity stops them.</summary>
        internal static void Sleep(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Sleep(child.gameObject);
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                Disable(mb);
                mb.coroutines.Clear();
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Send(mb, "OnDisable");
        }

        /// <summary>Active scene objects, roots first in order, each followed by its children.</summary>
        internal static IEnumerable<GameObject> ActiveObjects()
        {
            var found = new List<GameObject>();
            foreach (GameObject r in roots.ToList()) Collect(r, found);
            return found;
        }

        static void Collect(GameObject go, List<GameObject> found)
        {
            if (!go.activeSelf || go.destroyed) return;
            found.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }

        /// <summary>Components of type T on active scene objects, in hierarchy order.</summary>
        public static IEnumerable<T> Active<T>()
        {
            return ActiveObjects().SelectMany(g => g.components.OfType<T>()).ToList();
        }

        static IEnumerable<MonoBehaviour> Behaviours() { return Active<MonoBehaviour>().Where(Live); }

        static bool Live(MonoBehaviour mb)
        {
            return mb.enabled && mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy && mb.gameObject.inScene;
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.started).ToList())
            {
                if (Live(mb)) Send(mb, message);
            }
        }

        static void RunCoroutines(Coroutine.Phase phase)
        {
            foreach (MonoBehaviour mb in Active<MonoBehaviour>().Where(b => b.coroutines.Count > 0).ToList())
            {
                foreach (Coroutine c in mb.coroutines.ToList())
                {
                    if (mb.coroutines.Contains(c) && !mb.destroyed) c.Step(phase);
                }
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            }
            methods[(type, name)] = m;
            return m;
        }

        static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = Method(mb.GetType(), message);
            if (m == null) return;
            object result = Call(mb, m, null);
            if (result is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
        }

        /// <summary>Calls a script method; an exception is printed and the frame goes on.</summary>
        internal static object Call(MonoBehaviour mb, MethodInfo m, object value)
        {
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Output("exception: " + e.GetType().Name + ": " + e.Message + FirstFrame(e));
        }

        static string FirstFrame(Exception e)
        {
            string trace = e.StackTrace ?? "";
            string line = trace.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            return line == null ? "" : " (" + line + ")";
        }
    }
}
