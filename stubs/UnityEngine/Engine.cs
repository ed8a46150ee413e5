// Stand-in for the Unity engine, not Unity itself: the scene, its objects, components, messages and
// frames, the clock and the keys, with only the members that the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    // A destroyed object equals null.
    public static bool operator ==(Object a, Object b) => Gone(a) && Gone(b) || ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    static bool Gone(Object o) => o is null || o.destroyed;

    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        Engine.scene.Remove(obj as GameObject);
    }

    public static GameObject Instantiate(GameObject original) =>
        Instantiate(original, original.transform.position, original.transform.rotation);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.tag);
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => { c.gameObject = copy; c.started = false; });
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    internal List<Component> components = new();

    // A prefab, kept out of the scene, is neither found nor run.
    public GameObject(string tag, bool inScene = true)
    {
        this.tag = tag;
        AddComponent<Transform>();
        if (inScene) Engine.scene.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(g => g.tag == tag);

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray()) component.Call(methodName, value);
    }
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Private methods too: the overload that takes the value, else the one with no parameter.
    internal void Call(string methodName, object value = null)
    {
        var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(m => m.Name == methodName).OrderByDescending(m => m.GetParameters().Length)
            .FirstOrDefault(m => m.GetParameters().All(p => p.ParameterType.IsInstanceOfType(value)));
        method?.Invoke(this, method.GetParameters().Select(p => value).ToArray());
    }
}

public class Behaviour : Component { }
public class MonoBehaviour : Behaviour { }
public class Collider : Component { }
public class Collision { public GameObject gameObject; }

// No physics: a force only changes the velocity, by force x step / mass.
public class Rigidbody : Component
{
    public float mass = 1;
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity += force * (Time.deltaTime / mass);
}

public class Animation : Component
{
    public string playing;
    public void Play(string animation) => playing = animation;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public enum KeyCode { A, C, D, S, W, Space }

public static class Input
{
    internal static KeyCode[] held = { }, before = { };
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
}

// Every frame is one fixed step, in FixedUpdate and Update alike.
public static class Time
{
    internal static int frame;
    public static float deltaTime => 0.02f;
    public static float time => frame * deltaTime;
    public static float timeSinceLevelLoad => time;
}

// The engine's own part, which the example and the tests drive.
public static class Engine
{
    internal static List<GameObject> scene = new();

    public static void NewScene()
    {
        scene.Clear();
        Time.frame = 0;
        Input.held = Input.before = new KeyCode[0];
    }

    // The clock moves on, each new component gets Start, then every other FixedUpdate, then Update.
    public static void Step(params KeyCode[] keys)
    {
        Input.before = Input.held;
        Input.held = keys;
        Time.frame++;
        foreach (var methodName in new[] { "Start", "FixedUpdate", "Update" })
            foreach (var gameObject in scene.ToArray())
                foreach (var component in gameObject.components.ToArray())
                    if (!gameObject.destroyed && component.started != (methodName == "Start"))
                    {
                        component.started = true;
                        component.Call(methodName);
                    }
    }
}
