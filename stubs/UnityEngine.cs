// Stand-in for Unity: what EndCape and its example call. Awake runs when added; a collider is a point
// at its object; rotation, layers and triggers are ignored.
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Only x and y exist here, unlike Unity's Vector3, which also has z.
/// </summary>
public struct Vector3(float x, float y)
{
    public float x = x, y = y;
    public static Vector3 zero => default;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y;
}

/// <summary>
/// identity is the struct's default value here, unlike Unity, whose identity has w set to 1.
/// </summary>
public struct Quaternion { public static Quaternion identity => default; }

public enum QueryTriggerInteraction { Ignore }

public class GameObject
{
    public string name;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name) => (this.name, transform) = (name, AddComponent<Transform>());

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }
}

public class Component
{
    public GameObject gameObject = null!;
    public Transform transform => gameObject.transform;

    public T? GetComponentInParent<T>() where T : Component =>
        gameObject.components.OfType<T>().FirstOrDefault() ?? transform.parent?.GetComponentInParent<T>();

    /// <summary>
    /// Copies only the name and local position, with no components, no children and no "(Clone)"
    /// name suffix, unlike Unity's Instantiate.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name) { transform = { parent = parent, localPosition = original.transform.localPosition } };
        parent.children.Add(copy.transform);
        return copy;
    }
}

public class Transform : Component
{
    public Transform? parent;
    public Vector3 localPosition;
    internal List<Transform> children = new();
    public Vector3 position => (parent?.position ?? Vector3.zero) + localPosition;
    public Transform GetChild(int index) => children[index];
    public void SetLocalPositionAndRotation(Vector3 position, Quaternion rotation) => localPosition = position;
}

public class MonoBehaviour : Component { }

public class Collider : Component
{
    internal static List<Collider> scene = new();

    public Collider() => scene.Add(this);
}

public class SphereCollider : Collider { public float radius; public Vector3 center; }

public class CapsuleCollider : Collider { public float height, radius; public Vector3 center; }

public static class Physics
{
    public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask, QueryTriggerInteraction query) =>
        OverlapCapsuleNonAlloc(position, position, radius, results, layerMask, query);

    public static int OverlapCapsuleNonAlloc(Vector3 point0, Vector3 point1, float radius, Collider[] results, int layerMask, QueryTriggerInteraction query)
    {
        var axis = point1 - point0;
        var count = 0;
        foreach (var collider in Collider.scene)
        {
            var offset = collider.transform.position - point0;
            var gap = offset - axis * Math.Clamp(Vector3.Dot(offset, axis) / Math.Max(Vector3.Dot(axis, axis), float.Epsilon), 0, 1);
            if (count < results.Length && Vector3.Dot(gap, gap) <= radius * radius)
                results[count++] = collider;
        }
        return count;
    }
}
