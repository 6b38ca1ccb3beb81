// Stand-in for the game engine (UnityEngine, UnityEngine.SceneManagement): frames, time, input,
// scenes and the application. Host is the engine's own part, which no script calls: the tests and
// example/ use it to step frames, hold keys and set serialized fields as a scene load would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public double due;
            public string method;
            public IEnumerator routine;
        }

        internal static readonly List<Pending> pending = new List<Pending>();
        internal static double time;

        // Starts afresh: no objects, no input, build index 0 active.
        public static void Reset()
        {
            foreach (var gameObject in GameObject.all.ToList())
            {
                Object.Destroy(gameObject);
            }
            pending.Clear();
            Input.held.Clear();
            Input.down.Clear();
            time = 0;
            SceneManager.active = new Scene(0);
        }

        public static void Hold(KeyCode key)
        {
            if (Input.held.Add(key))
            {
                Input.down.Add(key);
            }
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        // One frame: Start for new scripts, Update for all, then the invokes and coroutines due.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                CallIfActive(script, "Start");
            }
            foreach (var script in Scripts())
            {
                CallIfActive(script, "Update");
            }
            foreach (var item in pending.Where(p => p.due <= time).ToList())
            {
                pending.Remove(item);
                if (item.owner == null)
                {
                    continue;
                }
                if (item.routine == null)
                {
                    GameObject.Call(item.owner, item.method);
                }
                else
                {
                    Resume(item.owner, item.routine);
                }
            }
            Input.down.Clear();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                pending.Add(new Pending { owner = owner, due = time + wait, routine = routine });
            }
        }

        // A script whose object a load destroyed earlier in the frame is passed over.
        private static void CallIfActive(MonoBehaviour script, string method)
        {
            if (script.gameObject.activeInHierarchy)
            {
                GameObject.Call(script, method);
            }
        }

        private static List<MonoBehaviour> Scripts()
        {
            return GameObject.all.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        A, D, E, S, W, Space, LeftArrow, RightArrow, Mouse0
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && GetKeyDown(KeyCode.Mouse0);

        /// <summary>
        /// Only the Jump button is mapped, to Space; any other name returns false here, whereas
        /// Unity throws an ArgumentException for a button not set up in the Input Manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);

        public static float GetAxisRaw(string axisName)
        {
            if (axisName != "Horizontal")
            {
                throw new ArgumentException("Input axis " + axisName + " is not set up");
            }
            return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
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

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex)
        {
            this.buildIndex = buildIndex;
        }

        public int buildIndex { get; }

        public string name => "Scene " + buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        // A load destroys every object that DontDestroyOnLoad did not keep.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var gameObject in GameObject.all.Where(o => !o.kept).ToList())
            {
                Object.Destroy(gameObject);
            }
            // The load happens at once, destroying objects before the caller's next line runs;
            // Unity instead completes a LoadScene in the next frame.
            active = new Scene(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            // A name other than the active scene's is ignored here, while Unity would load the
            // scene of that name.
            if (sceneName == active.name)
            {
                LoadScene(active.buildIndex);
            }
        }
    }
}
