// Stand-in for the Unity engine, not Unity: the values, physics, sound, particles, UI and scene loading that the game's
// scripts in src/ call, written from those callers. Sounds and animations print instead of playing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 forward => new(0, 0, 1);
        public float magnitude => MathF.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;
        public void Scale(Vector3 scale) { x *= scale.x; y *= scale.y; z *= scale.z; }
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random numbers = new();
        /// <summary>
        /// The top of the range is never returned, since NextDouble stays below one; Unity's float
        /// Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)numbers.NextDouble() * (maxInclusive - minInclusive);
    }

    /// <summary>Each frame is a fixed step.</summary>
    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float deltaTime => 0.02f;
        public static float smoothDeltaTime => deltaTime;
        public static float time => frameCount * deltaTime;
    }

    /// <summary>Set by the host for each frame.</summary>
    public static class Input
    {
        internal static bool held, down;
        internal static float mouseX;
        /// <summary>
        /// The button number is ignored, so every button reads as the one input the host sets,
        /// unlike Unity, which reads each button apart.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => down;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>Kept in memory for the life of the program.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new();
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static string GetString(string key) => saved.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => saved[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => saved.GetValueOrDefault(key) as int? ?? defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    /// <summary>Reads Resources/&lt;path&gt;.txt beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Only a TextAsset from a .txt file loads; any other type gives null, unlike Unity,
            // which loads each asset type.
            return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } as T : null;
        }
    }

    public class TextAsset : Object { public string text; }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public static class Physics
    {
        public static Vector3 gravity = new(0, -9.81f, 0);
    }

    /// <summary>A box of its size around its object's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            // Rotation, scale and any centre offset are ignored here, though Unity's BoxCollider
            // applies them.
            return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
        }
    }

    public class Collision { public GameObject gameObject; }

    public class Camera : Behaviour
    {
        /// <summary>The active Camera on an object tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.Quit = true;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set or state played.</summary>
        public string last;
        public void SetTrigger(string name) => Show(name);
        public void Play(string stateName, int layer, float normalizedTime) => Show($"{stateName} at {normalizedTime}");

        void Show(string animation)
        {
            last = animation;
            Console.WriteLine($"{gameObject.name} animates {animation}");
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public AudioMixerGroup outputAudioMixerGroup;
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Pause, even for a clip that does not loop; in Unity it
            // turns false when the clip ends.
            isPlaying = true;
            Console.WriteLine($"sound {clip?.name} plays");
        }

        public void Pause()
        {
            isPlaying = false;
            Console.WriteLine($"sound {clip?.name} pauses");
        }
    }

    /// <summary>Plays for its duration from when its object becomes active or Play is called.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        public bool enableEmission = true;
        float end;

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren)) p.end = Time.time + p.duration;
        }

        public bool IsAlive(bool withChildren = true) => Systems(withChildren).Any(p => Time.time < p.end);

        ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; }
    public class Slider : Behaviour { public float value, maxValue; }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The namespace that SampleTargetsController names; nothing in src/ calls into it.</summary>
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>A scene loads at the end of the frame; an unknown one logs an error and nothing loads.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.active;
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex);
        public static void LoadScene(string sceneName) => Load(Engine.Scenes.FindIndex(s => s.name == sceneName), sceneName);

        static void Load(int index, object scene)
        {
            if (index >= 0 && index < Engine.Scenes.Count) Engine.next = index;
            else Debug.LogError($"Scene {scene} is not in the build and cannot be loaded");
        }
    }
}
