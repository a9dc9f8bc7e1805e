// Stand-in for the Unity engine: only the members the scripts call; world positions, and only rigs turn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Searches components of inactive objects too, unlike Unity, which skips them.
    /// </summary>
    public static T FindObjectOfType<T>() => SceneManager.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string name;
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        SceneManager.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public GameObject gameObject => this;

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        (component as MonoBehaviour)?.Send("Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    /// <summary>
    /// Includes components on inactive children, unlike Unity's default, which skips them.
    /// </summary>
    public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
}

public class Transform : Component, IEnumerable
{
    public Vector3 position;
    public Quaternion rotation;
    public List<Transform> children = new();
    /// <summary>
    /// Always world forward whatever the rotation, unlike Unity, which turns it with the transform.
    /// </summary>
    public Vector3 forward => Vector3.forward;

    public Transform GetChild(int index) => children[index];

    public IEnumerator GetEnumerator() => children.GetEnumerator();

    public void Translate(Vector3 move) => position += move;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public static void print(object message) => Debug.Log(message);

    public void Invoke(string method, float delay) => SceneManager.invokes.Add((Time.time + delay, this, method));

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            SceneManager.routines.Add(routine);
        }
    }

    internal void Send(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Animator : Behaviour
{
    public Dictionary<string, int> parameters = new();

    public void SetInteger(string name, int value) => parameters[name] = value;

    /// <summary>
    /// Does nothing here; Unity sets the trigger parameter.
    /// </summary>
    public void SetTrigger(string name) { }
}

public class AudioSource : Behaviour { }

public class Collider : Component
{
    public Vector3 size = new(1, 1, 1);
    internal HashSet<Collider> touching = new();
}

public enum ForceMode { Impulse }

public class Rigidbody : Component
{
    public bool isKinematic;
    /// <summary>
    /// Only stored: no physics step moves the body by it, unlike Unity.
    /// </summary>
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode)
    {
        if (!isKinematic)
        {
            velocity += force;
        }
    }
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Time
{
    /// <summary>
    /// Fixed and writable here; in Unity it is read-only and varies from frame to frame.
    /// </summary>
    public static float deltaTime = 0.02f;
    public static float time;
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Random
{
    static System.Random random = new();

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Input
{
    public static bool held;
    public static Vector3 mousePosition;
    internal static bool wasHeld;

    /// <summary>
    /// The button argument is ignored; Unity reads the button it names.
    /// </summary>
    public static bool GetMouseButton(int button) => held;

    public static bool GetMouseButtonDown(int button) => held && !wasHeld;

    public static bool GetMouseButtonUp(int button) => !held && wasHeld;
}

public static class PlayerPrefs
{
    public static string path = "playerprefs.txt";

    static Dictionary<string, int> Load() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key, int defaultValue) => Load().TryGetValue(key, out int value) ? value : defaultValue;

    public static void SetInt(string key, int value)
    {
        Dictionary<string, int> prefs = Load();
        prefs[key] = value;
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }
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

    public static Vector3 zero => new();
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 right => new(1, 0, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

    public static Vector3 ClampMagnitude(Vector3 v, float max) => v.magnitude > max ? v * (max / v.magnitude) : v;

    public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
}
