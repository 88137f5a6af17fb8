// A plain stand-in for the Unity engine: only the members that the scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
public class Object
{
    public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.rotation);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy gets fresh components of the same types, so no field values carry over, and it
        // is always active. Unity copies field values and keeps the original's active state.
        GameObject copy = new GameObject(null, original.components.Skip(1).Select(c => c.GetType()).ToArray());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Removal here is immediate, whereas Unity destroys the object at the end of the current
    /// frame.
    /// </summary>
    public static void Destroy(GameObject gameObject) => GameObject.scene.Remove(gameObject);

    public static T FindObjectOfType<T>() => GameObject.scene.Where(g => g.active).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool active = true;
    public Transform transform;
    public int layer;

    public GameObject(string name, params Type[] types)
    {
        foreach (Type type in types.Prepend(typeof(Transform)))
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
        }
        transform = (Transform)components[0];
        Send("Awake");
        scene.Add(this);
    }

    public void SetActive(bool value) => active = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal void Send(string method)
    {
        foreach (Component component in components)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 forward => Numerics.Vector3.Transform(Numerics.Vector3.UnitZ, rotation.value);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static implicit operator Vector3(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static bool operator ==(Vector3 a, Vector3 b) => (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z) < 1e-10f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && this == v;
    // + 0 turns -0 into 0.
    public override string ToString() => $"({Math.Round(x, 2) + 0}, {Math.Round(y, 2) + 0}, {Math.Round(z, 2) + 0})";
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Quaternion
{
    internal Numerics.Quaternion value;

    public static Quaternion identity => new Quaternion { value = Numerics.Quaternion.Identity };

    // Z, then X, then Y.
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };

    public static bool operator ==(Quaternion a, Quaternion b) => Math.Abs(Numerics.Quaternion.Dot(a.value, b.value)) > 1 - 1e-6f;
    public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
}

public static class Mathf
{
    public const float Rad2Deg = 57.29578f;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Random
{
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
}

public enum KeyCode { A = 'a', D = 'd', S = 's', W = 'w' }

public static class Input
{
    internal static KeyCode[] keysDown = { };
    public static Vector3 mousePosition;

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Time
{
    public static float deltaTime;
}

public static class Application
{
    public static bool isPlaying = true;

    /// <summary>
    /// This only clears isPlaying. Unity's Application.Quit closes the player and does not change
    /// isPlaying.
    /// </summary>
    public static void Quit() => isPlaying = false;
}

// The host's part: one frame of the engine's loop.
public static class PlayerLoop
{
    public static void Frame(float deltaTime, params KeyCode[] keysDown)
    {
        Time.deltaTime = deltaTime;
        Input.keysDown = keysDown;
        foreach (GameObject gameObject in GameObject.scene.ToArray())
        {
            if (gameObject.active && GameObject.scene.Contains(gameObject))
            {
                // Only Update is sent. Unity would also call Start before an object's first Update
                // and LateUpdate after it.
                gameObject.Send("Update");
            }
        }
    }
}

// Orthographic, 10 units high on an 800 x 600 screen, looking along +z.
public class Camera : Component
{
    /// <summary>
    /// Any camera counts here, while Unity's main is the first enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => FindObjectOfType<Camera>();

    public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3((position.x - 400) / 60, (position.y - 300) / 60, position.z);
}

public struct LayerMask
{
    int value;

    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

// A 1 x 1 box centred on its object.
public class Collider2D : Component
{
}

public static class Physics2D
{
    public static Collider2D OverlapPoint(Vector2 point, int layerMask) => GameObject.scene.Where(g => g.active && (layerMask >> g.layer & 1) == 1
        && Math.Abs(point.x - g.transform.position.x) <= 0.5f && Math.Abs(point.y - g.transform.position.y) <= 0.5f).Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c != null);
}

public enum TextAnchor { MiddleCenter }

public enum TextAlignment { Center }

public class TextMesh : Component
{
    public string text;
    public float characterSize;
    public int fontSize;
    public TextAnchor anchor;
    public TextAlignment alignment;
}
}

namespace UnityEngine.SceneManagement
{
public enum LoadSceneMode { Single }

public static class SceneManager
{
    // Scenes are not written: Single mode unloads every object.
    public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
    {
        GameObject.scene.Clear();
        Console.WriteLine("Loaded scene " + sceneBuildIndex);
    }
}
}
