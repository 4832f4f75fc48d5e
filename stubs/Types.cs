// Stand-in for the Unity engine: maths, time, input, saved settings, the camera and the plain
// components that the game's scripts call. What a player would see or hear is printed as one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
            Vector3 d = target - current;
            float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>From min to max; rounding can give max itself, as Unity may.</summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time {
        /// <summary>
        /// This is fixed at 1/60 s per frame. In Unity it is measured each frame.
        /// </summary>
        public static float deltaTime = 1f / 60f;
        public static float time => (float)Engine.now;
    }

    public enum KeyCode { Escape }

    public static class Input {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Values are kept only in memory while the process runs. Unity keeps PlayerPrefs between
        /// runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name) {
            Console.WriteLine("level " + name);
            Engine.levelToLoad = name;
        }

        public static void OpenURL(string url) => Console.WriteLine("url " + url);
    }

    /// <summary>An orthographic camera looking along z.</summary>
    public class Camera : Component {
        public float orthographicSize = 5f, aspect = 16f / 9f, nearClipPlane = 0.3f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();

        public Vector3 ViewportToWorldPoint(Vector3 v) {
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x * 2f - 1f) * orthographicSize * aspect, p.y + (v.y * 2f - 1f) * orthographicSize, p.z + v.z);
        }
    }

    /// <summary>A box centred on the object; overlapping boxes trigger OnTriggerEnter2D.</summary>
    public class Collider2D : Component {
        public float width = 1f, height = 1f;
    }

    public class Renderer : Component {
        public bool enabled = true;
        public string sortingLayerName = "Default";
    }

    public class Animator : Component {
        public void SetTrigger(string name) => Console.WriteLine("trigger " + this.name + ": " + name);
    }

    public class Animation : Component {
        public void Play() => Console.WriteLine("animation " + name);
    }

    /// <summary>Nothing is drawn here: the effect is shown by its object's position and state.</summary>
    public class ParticleSystem : Component {
        public void Clear(bool withChildren) { }
        public void Play() { }
    }

    public class AudioSource : Component {
        public void Play() => Console.WriteLine("sound " + name);
    }
}
