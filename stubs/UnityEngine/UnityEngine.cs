// A plain stand-in for the Unity engine, which can't be had here: only what the game's scripts
// and its start call, with one static scene that Engine.Frame drives.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal bool destroyed;

        /* The object leaves the scene at the end of the frame */
        public static void Destroy(Object obj)
        {
            // Destroying a component here only flags the component itself, but FindObjectsOfType
            // checks just its GameObject's flag, so the component stays in the scene; Unity
            // removes the component.
            obj.destroyed = true;
        }

        /* Clones the original's whole GameObject, active, and returns the clone's component of its type */
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            // The rotation argument is ignored here and the clone keeps the original's name,
            // whereas Unity applies the rotation and appends (Clone) to the name.
            GameObject clone = new GameObject(original.gameObject.name) { tag = original.tag };
            clone.transform.position = position;
            foreach (Component component in original.gameObject.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                copy.started = false;
                clone.components.Add(copy);
            }
            return (T)clone.components.First(c => c.GetType() == original.GetType());
        }

        public static T[] FindObjectsOfType<T>()
        {
            return scene.Where(g => g.active && !g.destroyed).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            scene.Add(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /* Calls the named method, private ones too, on each component that has it */
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component receives is dropped silently here, whereas Unity's
            // default SendMessage options log an error.
            foreach (Component component in components.ToArray())
            {
                Engine.Call(component, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {}

    public class MonoBehaviour : Behaviour {}

    public class Transform
    {
        public Vector3 position;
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

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    /* One plain perspective projection looking along +z: an 800 x 600 screen, 500 pixels a unit at depth 1 */
    public class Camera : Behaviour
    {
        const float Width = 800, Height = 600, Focal = 500;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float depth = p.z - c.z;
            return new Vector3(Width / 2 + Focal * (p.x - c.x) / depth, Height / 2 + Focal * (p.y - c.y) / depth, depth);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (s.x - Width / 2) * s.z / Focal, c.y + (s.y - Height / 2) * s.z / Focal, c.z + s.z);
        }
    }

    public static class Input
    {
        /* Set by the host */
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// NextDouble never returns 1, while Unity's Random.value can return 1.
        /// </summary>
        public static float value => (float)random.NextDouble();
    }

    public static class Mathf
    {
        public const float PI = (float)System.Math.PI;

        public static float Sin(float f)
        {
            return (float)System.Math.Sin(f);
        }
    }

    /* The engine's frame */
    public static class Engine
    {
        /* Advances Time.time, sends Start once before a behaviour's first Update, then Update to each */
        public static void Frame(float step)
        {
            Time.time += step;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            Object.scene.RemoveAll(g => g.destroyed);
        }

        internal static void Call(Component component, string methodName, object value = null)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
