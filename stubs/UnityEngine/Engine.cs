// Stand-in for the part of the Unity engine that runs unseen: the scene, the frame loop, time,
// input, the log, level loading and PlayerPrefs. Written for this project from what its scripts
// and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static int? pendingLevel;

        /// <summary>The host's level builder; LoadLevel clears the scene and hands it the level.</summary>
        public static Action<int> LevelBuilder;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float at;

            /// <summary>Runs the routine to its next yield; false once it has ended.</summary>
            public bool Step()
            {
                if (!routine.MoveNext())
                    return false;
                at = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
                return true;
            }
        }

        public static void LoadLevel(int level)
        {
            objects.Clear();
            timers.Clear();
            Application.loadedLevel = level;
            LevelBuilder?.Invoke(level);
        }

        internal static void RequestLevel(int level) { pendingLevel = level; }

        /// <summary>Runs frames of one fixed step each for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            for (float run = 0f; run < seconds - 1e-4f; run += Time.fixedDeltaTime)
                Frame();
        }

        /// <summary>
        /// One frame: Start for new scripts, then (unless paused) FixedUpdate and a physics step,
        /// Update, due Invokes and coroutines; input lasts one frame, and a requested level loads
        /// at its end.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            if (Time.timeScale > 0f)
            {
                foreach (MonoBehaviour script in Scripts())
                    Send(script, "FixedUpdate");
                foreach (Rigidbody body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
                    body.Step(Time.deltaTime);
            }
            foreach (MonoBehaviour script in Scripts())
                Send(script, "Update");
            foreach (Timer timer in timers.Where(t => t.at <= Time.time).ToList())
            {
                timers.Remove(timer);
                if (timer.routine == null)
                    Send(timer.owner, timer.method);
                else if (timer.Step())
                    timers.Add(timer);
            }
            Input.Clear();
            if (pendingLevel.HasValue)
            {
                int level = pendingLevel.Value;
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Calls a script's method; an error is logged and the frame goes on, as in the engine.</summary>
        static bool Send(MonoBehaviour script, string method)
        {
            if (!script.gameObject.activeSelf || !script.enabled)
                return false;
            try
            {
                return script.Call(method);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Debug.Log(script.GetType().Name + "." + method + ": " + e.InnerException.Message);
                return false;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static Touch[] touches = new Touch[0];

        /// <summary>The host's way in: the key is down for the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        /// <summary>The host's way in: these fingers touch for the next frame.</summary>
        public static void SetTouches(params Touch[] fingers) { touches = fingers; }

        internal static void Clear()
        {
            keys.Clear();
            touches = new Touch[0];
        }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static float GetAxis(string axisName) { return 0f; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>The level is built at the end of the current frame.</summary>
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Settings kept in a file in the working folder, written on each Set.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = System.IO.File.Exists(File)
                        ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + p.Value));
        }

        static string Get(string key) { return Values.TryGetValue(key, out string value) ? value : null; }

        public static void DeleteAll()
        {
            Values.Clear();
            System.IO.File.Delete(File);
        }

        public static int GetInt(string key) { return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key) { return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f; }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return Get(key) ?? ""; }
        public static void SetString(string key, string value) { Set(key, value); }
    }
}
