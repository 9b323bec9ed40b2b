// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): a plain model of live objects that lets the game's
// scripts run outside Unity. Not Unity itself; only the members the game, the example and
// the tests use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                GameObject.live.Remove(go);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in original.components)
                copy.Attach(c.Copy());
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // As in Unity, only objects that are active are found.
            List<GameObject> active = GameObject.live.Where(o => o.active).ToList();
            return active.OfType<T>().Concat(active.SelectMany(o => o.components).OfType<T>()).ToArray();
        }
    }

    public class Transform
    {
        private Vector3 angles;
        public Vector3 position;

        /// <summary>Each angle is kept between 0 and 360, as Unity reports it.</summary>
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion(angles); }
            set { eulerAngles = value.eulerAngles; }
        }

        private static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public string tag = "Untagged";
        public readonly Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(o => o.active && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return live.FirstOrDefault(o => o.active && o.tag == tag);
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each component of this object;
        /// a method without parameters is called without the value.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                c.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Calls this script's method of that name, when it has one, as the engine does.</summary>
        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour script)
                script.awoken = script.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
