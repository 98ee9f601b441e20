// A plain stand-in for the Unity engine, not the engine: what src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// Prints only x and y, to at most two decimals, where Unity's Vector3 also prints z.
    /// </summary>
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

// The game turns only about z, so a rotation is that one angle, in degrees.
public struct Quaternion
{
    public float angle;
    public static Quaternion identity => default;
    public static Quaternion Euler(Vector3 euler) => new() { angle = euler.z };
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new() { angle = a.angle + (((b.angle - a.angle) % 360 + 540) % 360 - 180) * t };
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float c = MathF.Cos(q.angle / Mathf.Rad2Deg), s = MathF.Sin(q.angle / Mathf.Rad2Deg);
        return new(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public class Object
{
    public string name;
    internal bool destroyed;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;
    public static T[] FindObjectsOfType<T>() => Application.Active<T>().ToArray();
    // The object leaves the scene at the end of the frame.
    public static void Destroy(GameObject o) => o.destroyed = true;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        // Skip(1) leaves out the Transform; children are not copied and the copy starts active
        // whatever the original's state, while Unity's Instantiate clones the whole hierarchy and
        // keeps the original's active state.
        foreach (var c in original.components.Skip(1))
            copy.Attach(c.Clone());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    public bool activeSelf = true;
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
    internal Component Attach(Component c) { c.gameObject = this; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.activeSelf && o.tag == tag);

    /// <summary>
    /// A message that no script defines is dropped silently here, where Unity's SendMessage logs an
    /// error by default.
    /// </summary>
    public void SendMessage(string methodName, params object[] args) => components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(methodName, args));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 up => rotation * Vector3.up;

    // Only objects without a parent are placed by these setters.
    public Vector3 position
    {
        get => parent ? parent.position + parent.rotation * localPosition : localPosition;
        set => localPosition = value;
    }

    public Quaternion rotation
    {
        get => parent ? new() { angle = parent.rotation.angle + localRotation.angle } : localRotation;
        set => localRotation = value;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;

    // Messages are found by name at any access level; inactive objects get none.
    internal void Call(string method, params object[] args)
    {
        if (gameObject.activeSelf)
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public void StartCoroutine(IEnumerator routine) => Application.Resume(routine);
}

public class WaitForSeconds(float seconds)
{
    internal readonly float seconds = seconds;
}

public class SerializeField : Attribute { }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public Vector2 position => transform.position;
    /// <summary>
    /// MovePosition places the body at once and no gravity acts here; in Unity the move happens in
    /// the next physics step and a dynamic body falls under a gravity scale of 1 by default.
    /// </summary>
    public void MovePosition(Vector2 position) => transform.position = position;
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
}

public enum ForceMode2D { Impulse }

public class CircleCollider2D : Component { public float radius = 0.5f; }

public class Collision2D { public GameObject gameObject; }

public class Camera : Component
{
    /// <summary>
    /// Any active camera qualifies here; Unity's Camera.main needs the MainCamera tag.
    /// </summary>
    public static Camera main => Application.Active<Camera>().FirstOrDefault();

    // Orthographic: 50 pixels a unit, the camera at the centre of an 800 x 600 screen.
    public Vector3 WorldToScreenPoint(Vector3 p)
    {
        Vector3 d = p - transform.position;
        return new(400 + d.x * 50, 300 + d.y * 50, d.z);
    }
}

public static class Time
{
    public static float timeScale = 1, deltaTime, fixedDeltaTime = 0.02f;
    internal static float time;
}

public enum KeyCode { Escape }

// Set by the host: held has the buttons' names, mouse buttons' numbers and keys down.
public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<object> held = new();
    public static Vector3 mousePosition;
    public static float GetAxisRaw(string axis) => axes.GetValueOrDefault(axis);
    public static bool GetButton(string button) => held.Contains(button);
    public static bool GetMouseButton(int button) => held.Contains(button);
    /// <summary>
    /// True for as long as the key is in held; Unity's GetKeyDown is true only in the frame the key
    /// goes down, which the host imitates by removing Escape after each frame.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => held.Contains(key);
}

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static bool hasQuit;
    static readonly List<(IEnumerator body, float at)> routines = new();
    static HashSet<(CircleCollider2D, CircleCollider2D)> contacts = new();

    public static void Quit() => hasQuit = true;
    internal static List<T> Active<T>() => GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    // Runs a coroutine to its next wait, in scaled time.
    internal static void Resume(IEnumerator body)
    {
        if (body.MoveNext())
            routines.Add((body, Time.time + (body.Current is WaitForSeconds w ? w.seconds : 0)));
    }

    // One frame of 0.02 s: Start, one fixed step while time runs, Update, coroutines, then the end of the frame.
    public static void Frame()
    {
        foreach (var b in Active<MonoBehaviour>().Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        if (Time.timeScale > 0)
        {
            Time.deltaTime = Time.fixedDeltaTime;
            Active<MonoBehaviour>().ForEach(b => b.Call("FixedUpdate"));
            Simulate();
        }
        Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
        Time.time += Time.deltaTime;
        Active<MonoBehaviour>().ForEach(b => b.Call("Update"));
        foreach (var r in routines.ToList())
            if (Time.time >= r.at)
            {
                routines.Remove(r);
                Resume(r.body);
            }
        GameObject.scene.RemoveAll(o => o.destroyed);
        if (SceneManager.next is string next)
        {
            GameObject.scene.Clear();
            routines.Clear();
            SceneManager.next = null;
            SceneManager.builders[SceneManager.loadedScene = next]();
        }
    }

    // Bodies move; colliders that touch, one with a body, get their messages, and bodies are pushed apart.
    static void Simulate()
    {
        foreach (var body in Active<Rigidbody2D>())
            body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
        var colliders = Active<CircleCollider2D>();
        var touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                CircleCollider2D a = colliders[i], b = colliders[j];
                Rigidbody2D bodyA = a.GetComponent<Rigidbody2D>(), bodyB = b.GetComponent<Rigidbody2D>();
                Vector3 d = b.transform.position - a.transform.position;
                float distance = MathF.Sqrt(d.x * d.x + d.y * d.y), overlap = a.radius + b.radius - distance;
                if (bodyA == null && bodyB == null || overlap < -0.001f)
                    continue;
                touching.Add((a, b));
                // Contacts that end send no OnCollisionExit2D here, unlike Unity.
                string message = contacts.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                a.gameObject.SendMessage(message, new Collision2D { gameObject = b.gameObject });
                b.gameObject.SendMessage(message, new Collision2D { gameObject = a.gameObject });
                if (overlap <= 0)
                    continue;
                Vector3 push = (distance > 0 ? d * (1 / distance) : Vector3.up) * (bodyA && bodyB ? overlap / 2 : overlap);
                if (bodyA)
                    a.transform.position -= push;
                if (bodyB)
                    b.transform.position += push;
            }
        contacts = touching;
    }
}
