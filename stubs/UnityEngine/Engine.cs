// Stand-in for the Unity engine's frame loop, time, input, application, settings store and log:
// the host (the example or a test) runs the frames and sets the input that Unity would take
// from the phone. Not Unity itself; only the members the game, the example and the tests use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The engine's frame loop, run by the host.</summary>
    public static class Frame
    {
        /// <summary>
        /// Runs one frame: time moves on, Awake on each new script of the active live objects,
        /// then Start on each of them, then Update on each enabled script; a script whose object
        /// is destroyed or made inactive during the frame gets no more calls. The touches and
        /// keys set for this frame are cleared after it.
        /// </summary>
        public static void Run(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.fixedTime += deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken).ToList())
                if (Runs(script))
                {
                    script.awoken = true;
                    script.Call("Awake");
                }
            foreach (MonoBehaviour script in Scripts().Where(s => s.awoken && !s.started).ToList())
                if (Runs(script) && script.enabled)
                {
                    script.started = true;
                    script.Call("Start");
                }
            foreach (MonoBehaviour script in Scripts().Where(s => s.started).ToList())
                if (Runs(script) && script.enabled)
                    script.Call("Update");
            Input.touches.Clear();
            Input.keysDown.Clear();
        }

        private static IEnumerable<MonoBehaviour> Scripts()
        {
            return GameObject.live.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>();
        }

        private static bool Runs(MonoBehaviour script)
        {
            return GameObject.live.Contains(script.gameObject) && script.gameObject.active;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
    }

    /// <summary>The touches and keys of one frame, set by the host before it runs the frame.</summary>
    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static void AddTouch(TouchPhase phase)
        {
            touches.Add(new Touch { phase = phase });
        }

        /// <summary>The key goes down in this frame, and is held in it.</summary>
        public static void SetKeyDown(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        /// <summary>The host only presses keys, so none is released in a frame.</summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return false;
        }
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage =
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;

        /// <summary>Set when the app quits; the host may clear it.</summary>
        public static bool hasQuit;

        public static void Quit()
        {
            Debug.Log("Application quit");
            hasQuit = true;
        }
    }

    /// <summary>The phone's settings store, kept in memory.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return store.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            store[key] = value;
        }

        public static string GetString(string key)
        {
            return store.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            store[key] = value;
        }

        public static void DeleteAll()
        {
            store.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
