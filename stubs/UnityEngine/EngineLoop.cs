// Stand-in only (not part of Unity): the frame loop the host drives, plus Unity's Time, Debug,
// Application, Screen, Input, KeyCode and SceneManagement.SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;
        const double Eps = 1e-4;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(Object o, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<(MonoBehaviour b, string m, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Coroutine> cos = new List<Coroutine>();
        static readonly List<(double at, Action a)> schedules = new List<(double, Action)>();
        static readonly List<(string o, string m, string t)> posts = new List<(string, string, string)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<string> clicks = new List<string>();
        internal static List<string> drawing;
        static List<string> labels = new List<string>();
        static string pendingScene;
        static bool inFrame;

        public static IReadOnlyList<string> GuiLabels => labels;
        public static bool Quit { get; internal set; }

        public static void Post(string objectName, string method, string text) => posts.Add((objectName, method, text));
        public static void Schedule(float delaySeconds, Action action) => schedules.Add((Time.t + delaySeconds, action));
        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void Click(string label) => clicks.Add(label);
        public static void PressKey(KeyCode key) => keys.Add(key);

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !Quit; n--) Frame();
        }

        public static void Frame()
        {
            inFrame = true;
            Time.frameCount++;
            Time.t = Time.frameCount * (double)FrameTime;
            var p = posts.ToArray();
            posts.Clear();
            foreach (var (o, m, t) in p)
            {
                var go = GameObject.Find(o);
                if (go == null) Debug.LogWarning($"SendMessage: object {o} not found!");
                else go.SendMessage(m, t);
            }
            foreach (var s in Due(schedules, s => s.at)) Guard(s.a);

            var bs = behaviours.ToArray();
            foreach (var b in bs)
                if (b.live && !b.destroyed && !b.started) { b.started = true; Call(b, "Start", null); }
            // FixedUpdate runs exactly once per frame here, just before Update; Unity runs it zero
            // or more times per frame to keep pace with its fixed timestep.
            foreach (var m in new[] { "FixedUpdate", "Update" })
                foreach (var b in bs)
                    if (b.live && !b.destroyed && b.started) Call(b, m, null);

            foreach (var c in cos.ToArray())
                if (!c.done && c.frame != Time.frameCount && Time.t + Eps >= c.at && (c.wait == null || c.wait.done)) Step(c);
            cos.RemoveAll(c => c.done);
            foreach (var i in Due(invokes, i => i.at))
                if (!i.b.destroyed && !Call(i.b, i.m, null)) Debug.LogError($"Trying to Invoke method: {i.b.GetType().Name}.{i.m} couldn't be called.");
            Guard(() => DG.Tweening.DOTween.Tick(FrameTime, FrameTime));

            drawing = new List<string>();
            foreach (var b in behaviours.ToArray())
                if (b.live && !b.destroyed) Call(b, "OnGUI", null);
            labels = drawing;
            drawing = null;
            clicks.Clear();

            for (int round = 0; round < 10; round++)
                foreach (var d in Due(destroys, d => d.at)) Kill(d.o);
            behaviours.RemoveAll(b => b.destroyed);
            inFrame = false;
            if (pendingScene != null) LoadScene(null);
            keys.Clear();
        }

        static List<T> Due<T>(List<T> list, Func<T, double> at)
        {
            var due = list.Where(x => at(x) <= Time.t + Eps).ToList();
            list.RemoveAll(due.Contains);
            return due;
        }

        static void Guard(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

        public static void Reset()
        {
            foreach (var g in GameObject.all.Where(g => g.transform.p == null).ToArray()) g.Kill();
            GameObject.all.Clear();
            behaviours.Clear(); destroys.Clear(); invokes.Clear(); cos.Clear(); schedules.Clear(); posts.Clear();
            keys.Clear(); clicks.Clear(); labels = new List<string>();
            pendingScene = null;
            DG.Tweening.DOTween.KillAll();
            Time.t = 0; Time.frameCount = 0;
            Quit = false;
            AudioListener.volume = 1;
            PlayerPrefs.d = null;
            Social.Reset();
        }

        internal static void LoadScene(string name)
        {
            if (name != null) pendingScene = name;
            if (inFrame) return;
            name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out var build))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var g in GameObject.all.Where(g => g.transform.p == null && !g.keep).ToArray()) g.Kill();
            Guard(build);
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g) g.Kill();
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                if (c is Behaviour b) b.Down(true);
                if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy", null);
                c.gameObject.comps.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        // Messages: the most derived declaration wins, whatever its access.
        static readonly Dictionary<(Type, string, int), MethodInfo> found = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (found.TryGetValue((type, name, args), out var r)) return r;
            for (var t = type; r == null && t.Assembly != typeof(EngineLoop).Assembly; t = t.BaseType)
            {
                var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name).ToList();
                r = ms.FirstOrDefault(m => m.GetParameters().Length == args) ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0);
            }
            return found[(type, name, args)] = r;
        }

        internal static bool Call(MonoBehaviour b, string name, object[] args)
        {
            var m = Find(b.GetType(), name, args?.Length ?? 0);
            if (m == null) return false;
            try
            {
                if (m.Invoke(b, m.GetParameters().Length == 0 ? null : args) is IEnumerator e) StartCo(b, e, null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        internal static Coroutine StartCo(MonoBehaviour b, IEnumerator e, string name)
        {
            if (!b.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{b.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = b, name = name };
            c.stack.Push(e);
            cos.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            while (c.stack.Count > 0)
            {
                var e = c.stack.Peek();
                try
                {
                    if (!e.MoveNext()) { c.stack.Pop(); continue; }
                }
                catch (Exception x) { Debug.LogException(x); break; }
                if (e.Current is IEnumerator n) { c.stack.Push(n); continue; }
                c.at = e.Current is WaitForSeconds w ? Time.t + w.s : 0;
                c.wait = e.Current as Coroutine;
                return;
            }
            c.done = true;
        }

        // Stops coroutines (all, or those started by that name) and, for all, pending invokes.
        internal static void Stop(Behaviour b, string name)
        {
            foreach (var c in cos)
                if (c.owner == b && (name == null || c.name == name)) c.done = true;
            if (name == null) invokes.RemoveAll(i => i.b == b);
        }
    }

    public static class Time
    {
        internal static double t;
        public static float time => (float)t;
        public static float unscaledTime => (float)t;
        /// <summary>
        /// This is always one sixtieth of a second here; in Unity it is the measured length of the
        /// last frame, scaled by the time scale.
        /// </summary>
        public static float deltaTime => EngineLoop.FrameTime;
        public static float unscaledDeltaTime => EngineLoop.FrameTime;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
        /// <summary>
        /// Only the exception's type name and message are printed here; Unity's console logs the
        /// exception with its stack trace.
        /// </summary>
        public static void LogException(Exception exception) => Console.WriteLine($"[Exception] {exception.GetType().Name}: {exception.Message}");
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        /// <summary>
        /// Unity returns a per-user folder chosen by the platform; here it is the BELVINIA_DATA
        /// environment variable when set and not empty, else a folder under the application base
        /// directory.
        /// </summary>
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("BELVINIA_DATA") is string d && d != "" ? d : Path.Combine(AppContext.BaseDirectory, "PersistentData");
        /// <summary>
        /// This only prints the URL; Unity hands it to the platform to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
        /// <summary>
        /// This only saves PlayerPrefs and raises the flag that ends EngineLoop.Run, so the process
        /// keeps running; a built Unity player shuts down instead.
        /// </summary>
        public static void Quit() { EngineLoop.Quit = true; PlayerPrefs.Save(); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 here; Unity reports the current screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineLoop.keys.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => EngineLoop.LoadScene(sceneName);
    }
}
