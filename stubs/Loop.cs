// Stand-in for the Unity engine (not Unity itself): the frame loop that the host's side steps,
// with time, coroutines, invokes, input, GUI labels, the console and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal double wakeAt;
        internal int lastFrame;
        internal bool done;

        internal void Advance()
        {
            lastFrame = Loop.frame;
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogError(e);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            wakeAt = Loop.now + (wait == null ? 0 : wait.seconds);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Host side: steps the scene. Each frame: Start, FixedUpdate, Update, coroutines and invokes
    // that are due, OnGUI, then the frame's destroys and a level that is to be loaded.
    public static class Loop
    {
        // Host side: builds the level of that index again, as the engine would load its scene file.
        public static Action<int> BuildLevel;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Repeating> invokes = new List<Repeating>();
        internal static int frame;
        internal static double now;

        sealed class Repeating
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double next;
            internal float rate;
        }

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            coroutines.Clear();
            invokes.Clear();
            BuildLevel = null;
            Application.loading = -1;
            Application.loadedLevel = 0;
            frame = 0;
            now = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Reset();
            GUI.labels.Clear();
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Step(dt);
        }

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (MonoBehaviour b in Running().Where(b => !b.started).ToArray())
            {
                b.started = true;
                b.Call("Start", false, null);
            }
            foreach (MonoBehaviour b in Running()) b.Call("FixedUpdate", false, null);
            foreach (MonoBehaviour b in Running()) b.Call("Update", false, null);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.lastFrame < frame && now + 1e-6 >= c.wakeAt) c.Advance();
            coroutines.RemoveAll(c => c.done);
            foreach (Repeating r in invokes.ToArray())
                while (invokes.Contains(r) && now + 1e-6 >= r.next)
                {
                    r.next += r.rate;
                    if (r.owner.gameObject.activeInHierarchy) r.owner.Call(r.method, false, null);
                }
            GUI.labels.Clear();
            foreach (MonoBehaviour b in Running()) b.Call("OnGUI", false, null);
            foreach (GameObject g in doomed.ToArray())
            {
                if (!g.inScene) continue;
                StopCoroutines(g);
                g.LeaveScene();
                g.transform.Attach(null);
            }
            doomed.Clear();
            if (Application.loading >= 0) Load();
            Input.EndFrame();
        }

        // Every object of the scene leaves it, with its coroutines and invokes; then the host's
        // side builds the level again. Time and PlayerPrefs go on.
        static void Load()
        {
            foreach (GameObject g in objects) g.inScene = false;
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            Application.loadedLevel = Application.loading;
            Application.loading = -1;
            BuildLevel(Application.loadedLevel);
        }

        // Enabled behaviours of the scene's objects that are active in the hierarchy.
        static MonoBehaviour[] Running()
        {
            return objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().Where(b => b.enabled)).ToArray();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name = null)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            c.Advance();
            if (!c.done) coroutines.Add(c);
            return c;
        }

        // Deactivating or destroying an object stops the coroutines of its and its children's
        // behaviours.
        internal static void StopCoroutines(GameObject root)
        {
            HashSet<GameObject> tree = new HashSet<GameObject>(root.Tree());
            foreach (Coroutine c in coroutines) if (tree.Contains(c.owner.gameObject)) c.done = true;
        }

        // The owner's coroutines that were started under that name.
        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines) if (c.owner == owner && c.name == name) c.done = true;
        }

        internal static void Repeat(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new Repeating { owner = owner, method = method, next = now + delay, rate = rate });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(r => r.owner == owner && r.method == method);
        }
    }

    // LoadLevel takes effect at the end of the frame.
    public static class Application
    {
        internal static int loading = -1;

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) { loading = index; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { A }

    // The host's side presses keys (down for the next frame), holds buttons and sets axes and tilt.
    public static class Input
    {
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 acceleration { get; set; }

        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

        public static void PressKey(string name) { down.Add(name); }
        public static void HoldButton(string buttonName, bool isHeld) { if (isHeld) held.Add(buttonName); else held.Remove(buttonName); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void EndFrame() { down.Clear(); }

        internal static void Reset()
        {
            down.Clear();
            held.Clear();
            axes.Clear();
            acceleration = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    // The labels drawn in the current frame's OnGUI stay readable until the next frame's OnGUI.
    public static class GUI
    {
        public static readonly List<KeyValuePair<Rect, object>> labels = new List<KeyValuePair<Rect, object>>();

        public static void Label(Rect position, Texture image) { labels.Add(new KeyValuePair<Rect, object>(position, image)); }
        public static void Label(Rect position, string text) { labels.Add(new KeyValuePair<Rect, object>(position, text)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    // Kept in memory for the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }
}
