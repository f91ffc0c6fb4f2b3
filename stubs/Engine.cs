// Stand-in for Unity's player loop and its static services: frames (Engine.Frame, the stand-in's own
// entry for a host), SceneManager and Scene, Time, Input, Cursor, Application, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();

        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Plays frames of the active scene in Unity's order: Awake and Start once before a behaviour's
        /// first frame, then FixedUpdate (while time runs), Update and LateUpdate; then time advances.
        /// </summary>
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                foreach (MonoBehaviour behaviour in Live().Where(awoken.Add))
                {
                    behaviour.Call("Awake");
                }
                foreach (MonoBehaviour behaviour in Live().Where(started.Add))
                {
                    behaviour.Call("Start");
                }
                if (Time.timeScale > 0f)
                {
                    Send("FixedUpdate");
                }
                Send("Update");
                Send("LateUpdate");
                Time.time += Time.deltaTime;
                Time.timeSinceLevelLoad += Time.deltaTime;
                Input.pressed.Clear();
            }
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Live().Where(started.Contains))
            {
                behaviour.Call(message);
            }
        }

        /// <summary>The enabled behaviours of active objects still in the active scene, checked as each is reached.</summary>
        private static IEnumerable<MonoBehaviour> Live()
        {
            return SceneManager.GetActiveScene().objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()
                .Where(b => b.enabled && b.gameObject.activeSelf && SceneManager.GetActiveScene().objects.Contains(b.gameObject));
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float timeSinceLevelLoad { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode
    {
        None,
        Escape,
        F
    }

    public static class Input
    {
        internal static readonly HashSet<object> pressed = new HashSet<object>();

        /// <summary>The host's press of a key, a named button or a mouse button, for the next frame.</summary>
        public static void Press(object keyButtonOrMouseButton)
        {
            pressed.Add(keyButtonOrMouseButton);
        }

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }

        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal List<GameObject> objects;

        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return objects.ToArray();
        }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = "", objects = new List<GameObject>() };

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>The named scene becomes active, without the old scene's objects, and its clock restarts.</summary>
        public static void LoadScene(string sceneName)
        {
            active = new Scene { name = sceneName, objects = new List<GameObject>() };
            Time.timeSinceLevelLoad = 0f;
        }
    }
}
