// A plain stand-in for the Unity engine, which is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public string name;

        /// <summary>
        /// Builds a fresh component that takes only the original's name, ignoring the parent and
        /// copying no fields; Unity clones the whole object, names it with a (Clone) suffix and
        /// parents it.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Component, new() => new GameObject(original.name).AddComponent<T>();

        public static void Serialize(object target, string fieldName, object value) =>
            target.GetType().GetField(fieldName, Members).SetValue(target, value);
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new();
        public readonly Transform transform = new();
        public string tag;

        public GameObject(string name) => this.name = name;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            _components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => _components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value = null) =>
            _components.ForEach(component => Call(component, methodName, value));

        private static void Call(Component component, string methodName, object value) =>
            component.GetType().GetMethod(methodName, Members)?.Invoke(component, value == null ? null : new[] { value });
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component { public bool enabled = true; }
    public class Collider : Component { }
    public class ScriptableObject : Object { }
    public class Sprite : Object { }

    /// <summary>
    /// forward is a fixed field here, while in Unity it is derived from the transform's rotation.
    /// </summary>
    public class Transform : Component { public Vector3 position, localPosition, localScale, forward = new(0, 0, 1); }
    public class RectTransform : Transform { public Rect rect; }
    public record struct Rect(float width);
    public record struct Color(float r, float g, float b, float a) { public static Color white => new(1, 1, 1, 1); }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new();
        public static Vector3 one => new(1, 1, 1);
        public static Vector3 up => new(0, 1, 0);
        public float magnitude => MathF.Sqrt(Dot(this, this));
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        private static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static float SignedAngle(Vector3 from, Vector3 to, Vector3 axis)
        {
            var cross = new Vector3(from.y * to.z - from.z * to.y, from.z * to.x - from.x * to.z, from.x * to.y - from.y * to.x);
            float angle = MathF.Atan2(cross.magnitude, Dot(from, to)) * 180 / MathF.PI;
            return Dot(axis, cross) < 0 ? -angle : angle;
        }
    }

    public static class Debug { public static void LogError(object message) => Console.Error.WriteLine(message); }
    public class SerializeField : Attribute { }
    public class RequireComponent(Type type) : Attribute;
    public class CreateAssetMenuAttribute : Attribute { public string menuName; }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour { public readonly RectTransform rectTransform = new(); public Sprite sprite; public Color color; }
}

namespace UnityEngine.Localization
{
    public class LocalizedString(string text) { public string GetLocalizedString() => text; }
}
