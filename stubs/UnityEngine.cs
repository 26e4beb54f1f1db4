// A plain stand-in for the Unity engine, which can't run here: what src/ calls, plus Engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + new Vector3(b.x - a.x, b.y - a.y, b.z - a.z) * t;
        public float this[int i] { get => i == 0 ? x : i == 1 ? y : z; set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum KeyCode { A, D, R, W }
    /// <summary>
    /// deltaTime is a fixed 0.02 here in both Update and FixedUpdate, while Unity's deltaTime in
    /// Update is the time of the current rendered frame.
    /// </summary>
    public static class Time { public const float deltaTime = 0.02f; }
    public static class Input { public static bool GetKey(KeyCode key) => Engine.keys.Contains(key); public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.held.Contains(key); }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public struct LayerMask { public static int NameToLayer(string name) => Array.IndexOf(Engine.layers, name); }
    public class Object { public static T FindObjectOfType<T>() => Engine.components.OfType<T>().FirstOrDefault(); }
    public class Transform { public Vector3 position, localScale = new Vector3(1, 1, 1); }
    public struct RaycastHit { public Collider collider; }
    public class Collision { public GameObject gameObject; }

    public class GameObject
    {
        public int layer;
        public Transform transform = new Transform();
        public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; Engine.components.Add(component); return component; }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => Engine.components.Where(c => c.gameObject == gameObject).OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        /// <summary>
        /// Only non-public instance methods are found, so a public Start or Update is never called
        /// in this stub, whereas Unity calls these messages whatever their access.
        /// </summary>
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    // An axis-aligned box, at its object's position and as large as its localScale.
    public class Collider : Component
    {
        internal bool Touches(Collider other, Vector3 shift, out Vector3 overlap)
        {
            overlap = default;
            for (int i = 0; i < 3; i++)
                overlap[i] = (transform.localScale[i] + other.transform.localScale[i]) / 2
                    - Math.Abs(transform.position[i] + shift[i] - other.transform.position[i]);
            return Math.Min(overlap.x, Math.Min(overlap.y, overlap.z)) > -0.001f;
        }
    }

    // Mass 1. Boxes are not turned, so torque moves nothing.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;
        HashSet<Collider> contacts = new();
        public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z) * (mode < ForceMode.Impulse ? Time.deltaTime : 1);
        /// <summary>
        /// This stub ignores torque, while Unity's Rigidbody would start to turn.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode) { }
        /// <summary>
        /// This stub only checks whether the box, shifted by direction times maxDistance, overlaps
        /// another collider. It neither normalizes direction nor tests the path in between, unlike
        /// Unity, which sweeps the collider along the normalized direction and reports the first
        /// hit.
        /// </summary>
        public bool SweepTest(Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            var box = GetComponent<Collider>();
            hit.collider = Engine.Components<Collider>().Find(other => other != box && box.Touches(other, direction * maxDistance, out _));
            return hit.collider != null;
        }

        // Falls, moves, and is pushed out of each box it meets where it went in least.
        internal void Move()
        {
            velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
            var box = GetComponent<Collider>();
            foreach (var other in Engine.Components<Collider>().Where(c => c != box))
            {
                if (!box.Touches(other, default, out var overlap)) { contacts.Remove(other); continue; }
                if (contacts.Add(other))
                    foreach (var script in Engine.Components<MonoBehaviour>().Where(s => s.gameObject == gameObject))
                        script.Send("OnCollisionEnter", new Collision { gameObject = other.gameObject });
                int axis = overlap.x < overlap.y ? (overlap.x < overlap.z ? 0 : 2) : (overlap.y < overlap.z ? 1 : 2);
                float side = Math.Sign(transform.position[axis] - other.transform.position[axis]);
                transform.position[axis] += side * Math.Max(overlap[axis], 0);
                if (velocity[axis] * side < 0) velocity[axis] = 0;
            }
        }
    }

    public static class Engine
    {
        public static KeyCode[] keys, held = { };
        public static string[] layers;
        public static Dictionary<string, Action> levels = new();
        internal static List<Component> components = new();
        internal static string active, pending;

        internal static List<T> Components<T>() => components.OfType<T>().ToList();

        static void Send(string message) => Components<MonoBehaviour>().FindAll(s => s.enabled).ForEach(s => s.Send(message));

        public static void Step()
        {
            if (pending != null) { components.Clear(); active = pending; pending = null; levels[active](); }
            Components<MonoBehaviour>().FindAll(s => s.enabled && !s.started).ForEach(s => { s.started = true; s.Send("Start"); });
            Send("FixedUpdate");
            Components<Rigidbody>().ForEach(body => body.Move());
            Send("Update");
            held = keys;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.pending = name;
        public static Scene GetActiveScene() => new Scene { name = Engine.active };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
