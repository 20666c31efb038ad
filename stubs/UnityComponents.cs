// Stand-in for the Unity engine, not Unity itself: vectors and maths, 2D bodies, audio, the
// animator and the camera, only as far as src/ and its host use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Yields an empty value in this stub, unlike Unity, whose identity has w set to 1.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static float Log10(float f) => (float)Math.Log10(f);

        // Goes from 0 up to length and back again as t grows.
        public static float PingPong(float t, float length)
        {
            float r = t - (float)Math.Floor(t / (length * 2)) * length * 2;
            return length - Math.Abs(r - length);
        }
    }

    public static class Random
    {
        // The int form leaves out max; the float form takes it in.
        public static int Range(int min, int max) => min < max ? Engine.Next(min, max) : min;
        public static float Range(float min, float max) => min + Engine.NextFloat() * (max - min);
    }

    public enum ForceMode2D { Force, Impulse }

    public class PhysicsMaterial2D : Object
    {
        public float friction, bounciness;
    }

    public class Collider2D : Behaviour { }

    // Integrated on the fixed steps under gravity -9.81; no collisions: the host delivers contacts.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f, gravityScale = 1f, drag;
        public PhysicsMaterial2D sharedMaterial;
        Vector2 force;
        Vector2? moveTo;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse)
            {
                velocity += force * (1f / mass);
            }
            else
            {
                this.force += force;
            }
        }

        public void MovePosition(Vector2 position)
        {
            moveTo = position;
        }

        internal void Step(float dt)
        {
            if (moveTo is Vector2 to)
            {
                transform.position = new Vector3(to.x, to.y, transform.position.z);
                moveTo = null;
                return;
            }
            velocity += (new Vector2(0, -9.81f * gravityScale) + force * (1f / mass)) * dt;
            velocity *= 1f / (1f + dt * drag);
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    // A blank placeholder: the game ships no sound here.
    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop in this stub, unlike Unity, where it turns false by
        /// itself once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Does nothing here, unlike Unity, which plays the clip alongside whatever the source
        /// already plays.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }

        // A new "One shot audio" object plays the clip and goes when it ends; a blank clip ends at once.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(go);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        public float length { get; }
        internal AnimatorStateInfo(string state, float length) { this.state = state; this.length = length; }
        /// <summary>
        /// Matches only the exact name given to Play, unlike Unity, which also accepts the
        /// layer-qualified path.
        /// </summary>
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state;
        /// <summary>Set by the host: how long the state that plays runs, in seconds.</summary>
        public float stateLength;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        /// <summary>
        /// Only the state name is kept; layer and normalizedTime are ignored, unlike Unity, which
        /// uses both.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, stateLength);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
    }
}
