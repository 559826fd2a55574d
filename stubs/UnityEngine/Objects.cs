// Stand-in for the Unity engine's objects and scene, not the engine: only what src/ calls, plus
// SendMessage, by which the host (example/ or a test) calls the scripts as the engine would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// The objects of the current scene, in the order they were made.
        /// </summary>
        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        public string name;

        /// <summary>
        /// Copies a GameObject and each of its components, each copy pointing at the new object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.components = source.components.Select(c => c.CopyTo(copy)).ToList();
            return copy as T;
        }
        public static void Destroy(Object obj)
        {
            SceneObjects.Remove(obj as GameObject);
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            return SceneObjects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            SceneObjects.Add(this);
        }
        public void SetActive(bool value)
        {
            activeSelf = value;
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
        public static GameObject Find(string name)
        {
            return SceneObjects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }
        /// <summary>
        /// Calls the method of that name, public or private, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform
        {
            get { return gameObject.GetComponent<Transform>(); }
        }
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 eulerAngles;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }
    }
}
