// Stand-in for the engine's scene objects (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour): plain holders; a transform knows its parent and children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a game object is handled, and only by detaching it from its parent; it never tests
        /// as null afterwards, whereas Unity destroys objects and components at the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object _object)
        {
            GameObject go = _object as GameObject;
            if (go != null)
            {
                go.transform.SetParent(null);
            }
        }

        // A new object of the original's name at the position (the art is missing: nothing to copy).
        public static GameObject Instantiate(GameObject _original, Vector3 _position, Quaternion _rotation)
        {
            GameObject go = new GameObject(_original.name);
            go.transform.position = _position;
            go.transform.localRotation = _rotation;
            return go;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string _name)
        {
            name = _name;
            transform = new Transform();
            transform.gameObject = this;
        }

        private List<Component> m_components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in m_components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localEulerAngles = Vector3.zero;
        public Transform parent;
        public List<Transform> children = new List<Transform>();

        public new Transform transform
        {
            get { return this; }
        }

        // World position: the parents' scales and offsets applied (rotation is left out).
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set { localPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale); }
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        /// <summary>
        /// Keeps localPosition, so the world position moves, unlike Unity's SetParent, which by
        /// default changes the local values to keep the world position.
        /// </summary>
        public void SetParent(Transform _parent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = _parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        private static Vector3 Divide(Vector3 _a, Vector3 _b)
        {
            return new Vector3(_b.x == 0f ? 0f : _a.x / _b.x, _b.y == 0f ? 0f : _a.y / _b.y, _b.z == 0f ? 0f : _a.z / _b.z);
        }
    }

    public class MonoBehaviour : Component
    {
    }
}
