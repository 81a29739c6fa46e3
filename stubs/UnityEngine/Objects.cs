// Stand-in for the Unity engine (UnityEngine): game objects, components, sound and resources, as far as
// the game's scripts use them. Not Unity; sound is not played, a played clip's name is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                Player.objects.Remove(gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;

        // The rotation as degrees in 0..360 about x, y and z, the angles that Quaternion.Euler takes.
        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = rotation;
                float x = MathF.Asin(Math.Clamp(2f * (q.w * q.x - q.y * q.z), -1f, 1f));
                float y = MathF.Atan2(2f * (q.w * q.y + q.x * q.z), 1f - 2f * (q.x * q.x + q.y * q.y));
                float z = MathF.Atan2(2f * (q.w * q.z + q.x * q.y), 1f - 2f * (q.x * q.x + q.z * q.z));
                return new Vector3((x * 180f / MathF.PI + 360f) % 360f, (y * 180f / MathF.PI + 360f) % 360f, (z * 180f / MathF.PI + 360f) % 360f);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        public readonly Transform transform = new Transform();

        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        // As in Unity, a new object belongs to the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            Player.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // Unity's serializer gives each public GUIStyle field a style of its own.
            foreach (var field in typeof(T).GetFields())
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
                    field.SetValue(component, new GUIStyle());
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Player.objects.Where(gameObject => gameObject.activeSelf && gameObject.tag == tag).ToArray();
    }

    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!mute && !AudioListener.pause)
                Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Resources
    {
        // A texture named after the path when Resources/<path>.png was copied to the output.
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
    }
}
