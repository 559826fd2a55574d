// Stand-in for the Unity engine's values, components and services, not the engine: only what
// src/ calls. There is no rendering, no sound and no physics beyond an impulse.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// An impulse on unit mass: the force is added to the velocity. The host moves the body.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Collider2D : Component
    {
        /// <summary>
        /// A box of this size around the transform's position.
        /// </summary>
        public Vector2 size = new Vector2(1f, 1f);

        public bool IsTouching(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return System.Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2 && System.Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2;
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }
        public int GetInteger(string name)
        {
            return integers.GetValueOrDefault(name);
        }
    }

    /// <summary>
    /// An empty placeholder: no sound assets are written.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class HideInInspector : System.Attribute
    {
    }

    public static class Input
    {
        /// <summary>
        /// What the host last set for each axis or button; a name never set reads 0.
        /// </summary>
        public static readonly Dictionary<string, float> Values = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            return Values.GetValueOrDefault(axisName);
        }
        public static bool GetButton(string buttonName)
        {
            return GetAxis(buttonName) != 0;
        }
    }

    public static class Time
    {
        /// <summary>
        /// The fixed step, as inside FixedUpdate.
        /// </summary>
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return Source.Next(minInclusive, maxExclusive);
        }
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)Source.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Application
    {
        /// <summary>
        /// There is no browser here: the last address asked for, and whether quitting was asked.
        /// </summary>
        public static string OpenedURL;
        public static bool QuitRequested;

        public static void OpenURL(string url)
        {
            OpenedURL = url;
        }
        public static void Quit()
        {
            QuitRequested = true;
        }
    }
}
