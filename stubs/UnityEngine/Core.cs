// Plain stand-in for the Unity engine, written for this project; not the engine.
// Maths, time, input, randomness, logging, audio, animation and the attributes the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        /// <summary>Degrees; rotates about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0f, 1f, 0f) * Axis(x, 1f, 0f, 0f) * Axis(z, 0f, 0f, 1f);

        static Quaternion Axis(float degrees, float x, float y, float z)
        {
            float half = degrees * MathF.PI / 360f;
            return new Quaternion(x * MathF.Sin(half), y * MathF.Sin(half), z * MathF.Sin(half), MathF.Cos(half));
        }

        /// <summary>Spherical interpolation from a to b by t, clamped to 0..1, along the shorter arc.</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            float wa = 1f - t, wb = t;
            if (dot < 0.9995f)
            {
                float theta = MathF.Acos(dot);
                wa = MathF.Sin(wa * theta) / MathF.Sin(theta);
                wb = MathF.Sin(wb * theta) / MathF.Sin(theta);
            }
            var q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        /// <summary>
        /// Rolls come from System.Random, so a seed passed to InitState gives other numbers than it
        /// would in Unity, whose generator is different.
        /// </summary>
        static System.Random generator = new System.Random();

        /// <summary>Makes the following rolls repeatable.</summary>
        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>min..max-1: max is never returned.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// GetMouseButtonUp answers only for button 0; for any other button it is always false, whereas
    /// Unity reports each button's release.
    /// </summary>
    public static class Input
    {
        /// <summary>True only in the frame of the release.</summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;

        /// <summary>True only in the frame of the press.</summary>
        public static bool GetKeyDown(string name) => Engine.keysDown.Contains(name);
    }

    public static class Time
    {
        /// <summary>Scales game time, WaitForSeconds and the fixed step; 0 pauses.</summary>
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static void Quit() => Engine.HasQuit = true;

        /// <summary>The host has no window to lose focus.</summary>
        public static bool isFocused => true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Animator : Component
    {
        /// <summary>The state now playing.</summary>
        public string state { get; private set; }

        /// <summary>
        /// Only records the name and runs no clip or transition, whereas Unity's Animator plays
        /// that state of its controller.
        /// </summary>
        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>
        /// Channels and stream are ignored and no samples are kept, only the name and the length,
        /// unlike Unity's clip.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Sound plays in real time, whatever the time scale.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        float level = 1f;
        double playsUntil;

        /// <summary>The clip PlayOneShot last played.</summary>
        public AudioClip lastOneShot { get; private set; }

        public float volume
        {
            get => level;
            set => level = Math.Clamp(value, 0f, 1f);
        }

        public bool isPlaying => Engine.realTime < playsUntil - 1e-6;

        public void Play()
        {
            if (clip != null)
                playsUntil = Engine.realTime + clip.length;
        }

        /// <summary>Plays the sound over the clip.</summary>
        public void PlayOneShot(AudioClip sound)
        {
            lastOneShot = sound;
            playsUntil = Math.Max(playsUntil, Engine.realTime + sound.length);
        }
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public class ScriptableObject : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, while Unity keeps it for the inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
