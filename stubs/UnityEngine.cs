// Stand-in for the Unity engine, with Scene.Step as its frame loop.
global using Vector2 = System.Numerics.Vector2;
global using Mathf = System.MathF;
using System.Reflection;

namespace UnityEngine;

public static class Vector2Extensions
{
    extension(Vector2 v)
    {
        public static Vector2 zero => Vector2.Zero;
        public Vector2 normalized => v == Vector2.Zero ? v : Vector2.Normalize(v);
        public float x => v.X;
        public float y => v.Y;
    }
}

public static class Time { public static float deltaTime; }

public class Object
{
    public float? destroyIn;
    public static implicit operator bool(Object o) => o is not null && !(o.destroyIn <= 0);
    public static void Destroy(Object o, float delay) => o.destroyIn = delay;
}

public class GameObject : Object
{
    public string tag;
    public List<Component> components = new();
    public GameObject() => Scene.objects.Add(this);
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
}

public class Component : Object
{
    public GameObject gameObject;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }
public class Rigidbody2D : Component { public Vector2 position, velocity; }
public class Collider2D : Component { }
public class CircleCollider2D : Collider2D { public float radius; }
public class AudioClip { public float length; }
/// <summary>
/// Play only sets isPlaying, which never clears, unlike Unity, where it turns false when the clip
/// ends.
/// </summary>
public class AudioSource : Component { public AudioClip clip; public bool isPlaying; public void Play() => isPlaying = true; }
public class Animator : Component
{
    public Dictionary<string, float> floats = new();
    /// <summary>
    /// Stores the value at once and ignores both damping arguments, unlike Unity, which eases
    /// toward it.
    /// </summary>
    public void SetFloat(string name, float value, float dampTime, float deltaTime) => floats[name] = value;
}

public static class Scene
{
    public static List<GameObject> objects = new();
    static HashSet<GameObject> started = new();

    static void Send(GameObject g, string name, params object[] args) =>
        g.components.ForEach(c => c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args));

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        objects.RemoveAll(g => (g.destroyIn -= deltaTime) <= 0);
        objects.Where(started.Add).ToList().ForEach(g => Send(g, "Start"));
        objects.ForEach(g => Send(g, "Update"));
        var all = objects.SelectMany(g => g.components);
        foreach (var b in all.OfType<Rigidbody2D>()) b.position += b.velocity * deltaTime;
        var cs = all.OfType<CircleCollider2D>().ToList();
        // Any overlapping circle pair gets OnTriggerStay2D, unlike Unity, which needs a trigger
        // collider.
        foreach (var a in cs)
            foreach (var b in cs.Where(b => b != a && Vector2.Distance(a.GetComponent<Rigidbody2D>().position, b.GetComponent<Rigidbody2D>().position) < a.radius + b.radius))
                Send(a.gameObject, "OnTriggerStay2D", b);
    }
}
