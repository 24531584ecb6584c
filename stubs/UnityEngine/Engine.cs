// Stands in for the Unity engine's player loop, scene loading, input, time and screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the scenes it can build, the open one, the keys held and
    /// the frame.
    /// </summary>
    public static class Engine
    {
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static HashSet<string> Keys = new HashSet<string>();
        public static string SceneName;
        static string pending;
        static bool inFrame;

        /// <summary>
        /// Drops every object of the open scene and builds the named one with its builder.
        /// </summary>
        public static void Load(string name)
        {
            Objects.Clear();
            SceneName = name;
            Time.timeSinceLevelLoad = 0;
            Scenes[name]();
            Begin();
        }

        /// <summary>
        /// A load asked for during a frame runs at its end.
        /// </summary>
        internal static void Ask(string name)
        {
            if (inFrame)
            {
                pending = name;
            }
            else
            {
                Load(name);
            }
        }

        public static void Frame(float deltaTime)
        {
            inFrame = true;
            Time.deltaTime = deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            foreach (MonoBehaviour s in Begin())
            {
                if (s.gameObject.activeInHierarchy)
                {
                    Call(s, "Update");
                }
            }
            List<Collider2D> boxes = Live().SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i];
                    Collider2D b = boxes[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (Mathf.Abs(d.x) * 2 < a.size.x + b.size.x && Mathf.Abs(d.y) * 2 < a.size.y + b.size.y)
                    {
                        Touch(a, b);
                        Touch(b, a);
                    }
                }
            }
            Objects.RemoveAll(o => o.destroyed);
            inFrame = false;
            if (pending != null)
            {
                string name = pending;
                pending = null;
                Load(name);
            }
        }

        static List<GameObject> Live() => Objects.Where(o => o.activeInHierarchy).ToList();

        /// <summary>
        /// Calls Awake, then Start, once on each new script of the active objects, and returns
        /// all their scripts.
        /// </summary>
        static List<MonoBehaviour> Begin()
        {
            List<MonoBehaviour> scripts = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            List<MonoBehaviour> fresh = scripts.Where(s => !s.started).ToList();
            fresh.ForEach(s => s.started = true);
            fresh.ForEach(s => Call(s, "Awake"));
            fresh.ForEach(s => Call(s, "Start"));
            return scripts;
        }

        static void Touch(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour>())
            {
                Call(s, "OnTriggerStay2D", other);
            }
        }

        // The engine finds these methods by name, private or not.
        static void Call(MonoBehaviour s, string method, params object[] args)
        {
            MethodInfo m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(s, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeSinceLevelLoad;
    }

    public static class Input
    {
        public static bool GetKey(string name) => Engine.Keys.Contains(name);
    }

    public static class Screen
    {
        public static int width;
        public static int height;

        public static void SetResolution(int width, int height, bool fullscreen) => (Screen.width, Screen.height) = (width, height);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Ask(sceneName);
    }
}
