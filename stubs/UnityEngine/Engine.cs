// Stand-in for the Unity engine (not the engine's code): the frame loop and the messages it
// sends, time, input, saved prefs, scenes and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's side: SceneManager.builders, SceneManager.load, Engine.frame and Input.press.
    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static bool loading;
        static int frameCount;
        static Dictionary<(Type, string), (MethodInfo method, bool takesArg)> methods = new Dictionary<(Type, string), (MethodInfo, bool)>();

        // The scene's active objects.
        internal static IEnumerable<GameObject> live() => objects.Where(o => o.live && o.activeInHierarchy);

        // Calls a message by name, whatever its access, with the argument where it takes one.
        internal static void send(MonoBehaviour mb, string message, object arg = null)
        {
            var key = (mb.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
            {
                var found = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = m = (found, found != null && found.GetParameters().Length > 0);
            }
            m.method?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, m.takesArg ? new[] { arg } : null, null);
        }

        internal static void wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                send(mb, "Awake");
            }
            if (mb.enabled) send(mb, "OnEnable");
        }

        internal static void awaken(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) wake(mb);
            foreach (var t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) awaken(t.gameObject);
        }

        internal static void disable(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().Where(mb => mb.awoken && mb.enabled).ToArray()) send(mb, "OnDisable");
            foreach (var t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) disable(t.gameObject);
        }

        static void kill(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) send(mb, "OnDisable");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)obj;
            if (go.activeInHierarchy && go.live) disable(go);
            go.transform.parentT?.children.Remove(go.transform);
            mark(go);
        }

        static void mark(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var t in go.transform.children) mark(t.gameObject);
        }

        internal static void clear()
        {
            foreach (var go in objects.Where(o => o.transform.parentT == null).ToArray()) kill(go);
            objects.Clear();
            coroutines.Clear();
            destroys.Clear();
            Physics.touching.Clear();
        }

        internal static void resume(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.routine.MoveNext()) return;
            c.frame = frameCount;
            c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            coroutines.Add(c);
        }

        static List<MonoBehaviour> pass() => live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool running(MonoBehaviour mb) => mb.started && mb.enabled && mb.gameObject.live && mb.gameObject.activeInHierarchy;

        // One frame: Start where due, the physics pass while time runs, Update, coroutines, destroys.
        internal static void frame()
        {
            var op = SceneManager.pending;
            if (op != null && op.allowSceneActivation)
            {
                SceneManager.load(SceneManager.pendingName);
                op.isDone = true;
            }
            frameCount++;
            // Every frame lasts exactly fixedDeltaTime times timeScale, unlike Unity, where
            // deltaTime is measured frame time; so "wait 1" runs 50 frames of 0.02 each.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var mb in pass().Where(mb => mb.awoken && !mb.started && mb.enabled))
            {
                mb.started = true;
                send(mb, "Start");
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame here, where Unity
                // runs them zero or more times per frame by its own fixed clock.
                foreach (var mb in pass()) if (running(mb)) send(mb, "FixedUpdate");
                Physics.step();
            }
            foreach (var mb in pass()) if (running(mb)) send(mb, "Update");
            foreach (var c in coroutines.ToArray())
            {
                if (!c.owner.gameObject.live || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame < frameCount && Time.time >= c.until && coroutines.Contains(c)) resume(c);
            }
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToArray())
            {
                destroys.Remove(d);
                kill(d.obj);
            }
            objects.RemoveAll(o => o.destroyed);
            Input.keys.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime, time;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Only four keys exist, unlike Unity's full KeyCode list, so a key command naming any other
    /// key makes Enum.Parse throw.
    /// </summary>
    public enum KeyCode { A, D, F, Space }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // True during the one frame after the host pressed the key.
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void press(KeyCode key) => keys.Add(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in a file in the working directory, so a later start sees what an earlier one saved.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> all
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var p in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
                        prefs[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[2];
                return prefs;
            }
        }

        public static int GetInt(string key) => all.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => all.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => set(key, value);
        public static void SetString(string key, string value) => set(key, value);

        public static void DeleteAll()
        {
            all.Clear();
            save();
        }

        static void set(string key, object value)
        {
            all[key] = value;
            save();
        }

        /// <summary>
        /// Every Set and DeleteAll rewrites the whole file at once, where Unity writes prefs on
        /// Save or on quit.
        /// </summary>
        static void save() => File.WriteAllLines(file, all.Select(p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value));
    }

    // Progress stops at 0.9 while activation is held; the scene loads at the start of the next frame
    // that allows it.
    public class AsyncOperation
    {
        /// <summary>
        /// Progress stays 0.9 even once isDone is set, where Unity reports 1 after loading
        /// completes.
        /// </summary>
        public float progress = 0.9f;
        public bool isDone;
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
        public bool isLoaded => name == SceneManager.active;
    }

    // Each scene is built by a builder that the host registered under its name.
    public static class SceneManager
    {
        internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string active, pendingName;
        internal static AsyncOperation pending;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static Scene GetSceneByName(string name) => new Scene { name = name };

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            pendingName = sceneName;
            return pending = new AsyncOperation();
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (sceneName == active)
            {
                Engine.clear();
                active = null;
            }
            return new AsyncOperation { isDone = true };
        }

        // The old scene's objects go, the new one is built, then every Awake and OnEnable runs.
        internal static void load(string name)
        {
            pending = null;
            Engine.clear();
            active = name;
            Engine.loading = true;
            builders[name]();
            Engine.loading = false;
            foreach (var go in Engine.objects.Where(o => o.transform.parentT == null && o.live && o.activeSelf).ToArray()) Engine.awaken(go);
        }
    }
}
