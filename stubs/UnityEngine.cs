// Stand-in for the Unity engine, for what src/ and example/ call. Colliders are offset circles of radius 0.5.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:0.0}, {y:0.0})";
}

public record struct Quaternion(Vector3 eulerAngles);
public record WaitForSeconds(float seconds);
public enum KeyCode { Mouse0 }
public static class Input { public static bool click; public static bool GetKeyDown(KeyCode key) => click; }
public static class Time { public static float timeScale = 1; }
public static class Random { public static float value => System.Random.Shared.NextSingle(); }

public class Object
{
    public string name;
    public static implicit operator bool(Object o) => o != null && Scene.objects.Contains(o as GameObject ?? ((Component)o).gameObject);
    public static T FindObjectOfType<T>() => Scene.All<T>().FirstOrDefault();
    public static void Destroy(GameObject obj, float t = 0) => Scene.Run(obj, Later(obj, t));
    static IEnumerator Later(GameObject obj, float t) { if (t > 0) yield return new WaitForSeconds(t); Scene.doomed.Add(obj); }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name);
        var map = new Dictionary<object, object> { [original] = copy };
        copy.components = original.components.ConvertAll(c => { var n = (Component)c.MemberwiseClone(); n.gameObject = copy; return (Component)(map[c] = n); });
        foreach (var c in copy.components)
            foreach (var f in c.GetType().GetFields())
                if (f.GetValue(c) is { } v && map.TryGetValue(v, out var n)) f.SetValue(c, n);
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        Scene.objects.Add(copy);
        Scene.Log($"{copy.name} appears at {position}");
        return copy;
    }
}

public class GameObject : Object
{
    public List<Component> components = new();
    public GameObject(string name) { this.name = name; AddComponent<Transform>(); }
    public Transform transform => GetComponent<Transform>();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    /// <summary>
    /// Searches only this object, unlike Unity, which also searches its children.
    /// </summary>
    public T GetComponentInChildren<T>() => GetComponent<T>();
    /// <summary>
    /// Deactivating removes the object from the scene for good, and true does nothing, unlike
    /// Unity, which can reactivate it.
    /// </summary>
    public void SetActive(bool value) { if (!value) Scene.objects.Remove(this); }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
}

public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => Scene.Run(gameObject, routine); }
public class Rigidbody2D : Component { public Vector2 velocity; }
public class Collider2D : Component { public Vector2 offset; }
public class Animator : Component { public void SetBool(string name, bool value) => Scene.Log($"{gameObject.name} {name} {value}"); }
public class AudioSource : Component { public string clip; public void Play() => Scene.Log($"{gameObject.name} plays {clip}"); }

public static class Scene
{
    static double time;
    internal static List<GameObject> objects = new(), doomed = new();
    static HashSet<Component> started = new();
    static List<(GameObject g, IEnumerator e, double wake)> routines = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Clear() { objects.Clear(); routines.Clear(); time = 0; Time.timeScale = 1; }
    public static void Log(string line) => System.Console.WriteLine($"{time:0.00}s {line}");
    internal static List<T> All<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();
    /// <summary>
    /// Every yield must be a WaitForSeconds here, unlike Unity, which also accepts null and other
    /// yield values.
    /// </summary>
    internal static void Run(GameObject g, IEnumerator e) { if (e.MoveNext()) routines.Add((g, e, time + ((WaitForSeconds)e.Current).seconds)); }
    /// <summary>
    /// Only non-public methods are found, so a public Start or Update is never called, unlike
    /// Unity.
    /// </summary>
    static void Send(Component c, string message, params object[] args) => c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);

    public static void Step(float seconds)
    {
        var dt = seconds * Time.timeScale;
        time += dt;
        foreach (var c in All<Component>()) { if (started.Add(c)) Send(c, "Start"); Send(c, "Update"); }
        foreach (var r in routines.ToArray()) if (r.wake <= time + 1e-6) { routines.Remove(r); if (r.g) Run(r.g, r.e); }
        foreach (var b in All<Rigidbody2D>()) b.transform.position += b.velocity * dt;
        var colliders = All<Collider2D>();
        var now = new HashSet<(Collider2D, Collider2D)>();
        foreach (var a in colliders)
            foreach (var b in colliders)
            {
                Vector3 pa = a.transform.position + a.offset, pb = b.transform.position + b.offset;
                float dx = pa.x - pb.x, dy = pa.y - pb.y;
                // Any overlapping pair gets the message here, unlike Unity, which needs a
                // Rigidbody2D and a trigger collider.
                if (a != b && dx * dx + dy * dy < 1 && now.Add((a, b)) && !touching.Contains((a, b)))
                    foreach (var c in a.gameObject.components) Send(c, "OnTriggerEnter2D", b);
            }
        touching = now;
        foreach (var g in doomed) if (objects.Remove(g)) Log($"{g.name} is destroyed");
        doomed.Clear();
    }
}
