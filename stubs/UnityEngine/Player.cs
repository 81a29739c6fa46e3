// Stand-in for the Unity engine (UnityEngine): the player's frame loop, scenes, time, input, physics
// and PlayerPrefs, as far as the game's scripts use them. Not Unity; the host drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The frame loop of the Unity player. The host sets a frame's click and input, then calls Frame.
    public static class Player
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static Vector2? click;

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Call("Start", true);
            if (Time.timeScale != 0f)
                Call("FixedUpdate", false);
            Call("Update", false);
            GUI.BeginFrame(click);
            Call("OnGUI", false);
            click = null;
            Input.touches = new Touch[0];
            Input.keyDown = null;
            Input.axes.Clear();
            Application.LoadPending();
        }

        // Calls the method on each behaviour of each active object: with start set, on those not
        // started yet, else on those already started.
        private static void Call(string method, bool start)
        {
            foreach (var gameObject in objects.ToArray())
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (gameObject.activeSelf && objects.Contains(gameObject) && behaviour.started != start)
                    {
                        behaviour.started = true;
                        try
                        {
                            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
                        }
                        catch (TargetInvocationException e)
                        {
                            // Unity logs an exception in a script and goes on with the frame.
                            Console.WriteLine(e.InnerException);
                        }
                    }
        }
    }

    public static class Application
    {
        // The scenes in build order, each with what builds it; set by the host.
        public static (string name, Action build)[] scenes = new (string, Action)[0];

        public static bool quitting;

        private static int? pending;

        public static int loadedLevel { get; private set; } = -1;

        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(int index) => pending = index;

        public static void LoadLevel(string name) => pending = Array.FindIndex(scenes, scene => scene.name == name);

        public static void Quit() => quitting = true;

        internal static void LoadPending()
        {
            if (pending is not int index)
                return;
            pending = null;
            if (index < 0 || index >= scenes.Length)
            {
                Console.WriteLine("no such scene in the build");
                return;
            }
            Player.objects.Clear();
            GUI.items.Clear();
            loadedLevel = index;
            loadedLevelName = scenes[index].name;
            Console.WriteLine("scene: " + loadedLevelName);
            scenes[index].build();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float time;

        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public struct Touch
    {
        public TouchPhase phase;

        // Measured from the bottom-left corner of the screen.
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static KeyCode? keyDown;

        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keyDown == key;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public static class Physics
    {
        // No colliders are rebuilt here, so a ray hits nothing.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }
    }

    // Kept as key=value lines in PlayerPrefs.txt in the working directory.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FileName))
                        foreach (var line in File.ReadAllLines(FileName))
                        {
                            int equals = line.IndexOf('=');
                            values[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();

        public static void Save() => File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
    }
}
