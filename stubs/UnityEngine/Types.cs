// Stands in for the Unity engine: vectors, rotations, physics, sound, sprites, time, input and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) => About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z);

        static Quaternion About(float ax, float ay, float az, float degrees)
        {
            float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var t = Cross(q, v) * 2;
            var u = Cross(q, t);
            return new Vector3(v.x + q.w * t.x + u.x, v.y + q.w * t.y + u.y, v.z + q.w * t.z + u.z);
        }

        static Vector3 Cross(Quaternion q, Vector3 v) => new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal bool stopped;
    }

    /// <summary>A box of the given size around the object's position.</summary>
    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Touches(BoxCollider2D other) =>
            MathF.Abs(transform.position.x - other.transform.position.x) * 2 < size.x + other.size.x &&
            MathF.Abs(transform.position.y - other.transform.position.y) * 2 < size.y + other.size.y;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>There is no sound: each one-shot is added, in order, to the one list of sounds played.</summary>
    public class AudioSource : Behaviour
    {
        public static List<AudioClip> played = new List<AudioClip>();

        public void Stop() { }

        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    /// <summary>A named blank placeholder: there is no sound.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>A named blank placeholder: there is no art.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Every frame, and so every physics step, lasts 0.02 s.</summary>
    public static class Time
    {
        public static float deltaTime => 0.02f;

        public static float time => PlayerLoop.frame * deltaTime;
    }

    public enum KeyCode { Space }

    /// <summary>Keys are held by name for a frame; the buttons Fire1 and Fire2 are held when a key of that name is.</summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = held;

        internal static void Hold(string[] keys)
        {
            before = held;
            held = new HashSet<string>(keys);
        }

        public static bool GetKey(string name) => held.Contains(name);

        public static bool GetKey(KeyCode key) => GetKey(Name(key));

        public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);

        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));

        public static bool GetButton(string buttonName) => GetKey(buttonName);

        static string Name(KeyCode key) => key.ToString().ToLowerInvariant();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
