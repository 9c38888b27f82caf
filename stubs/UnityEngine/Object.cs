// Stand-in of the Unity engine, not the engine: objects, components and the hierarchy, only as far
// as the game's scripts use them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// In this stub this is true for any non-null reference; Unity also gives false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object target)
        {
            return !(target is null);
        }

        /// <summary>
        /// Clones a GameObject, its components with their fields and its children, into the current
        /// scene as "name(Clone)".
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Component fields are copied as they are in this stub, so references into the
            // original still point there; Unity points them at the matching copies.
            GameObject copy = original.Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Refresh(copy);
            return copy;
        }

        /// <summary>
        /// Keeps the object's root alive through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform root = ((GameObject)target).transform;
            Engine.Roots.Remove(root);
            Engine.Kept.Add(root);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        private bool _activeSelf = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Roots.Add(transform);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf != value)
            {
                _activeSelf = value;
                Engine.Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method, private or public, on each MonoBehaviour of this object: with the value,
        /// or without one where the method takes none.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A missing method is skipped silently in this stub; Unity's default logs an error
            // when no receiver is found.
            foreach (MonoBehaviour behaviour in Components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(methodName, value);
            }
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, _activeSelf = _activeSelf };
            if (parent != null)
            {
                copy.transform.SetParent(parent);
            }
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in Components.Skip(1))
            {
                copy.Attach(component.CloneFor(copy));
            }
            foreach (Transform child in transform.Children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object's components and those of its active children, in hierarchy order.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<GameObject> objects = new List<GameObject>();
            Engine.Collect(transform, objects);
            return objects.SelectMany(g => g.Components.OfType<T>()).ToArray();
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    Engine.Refresh(gameObject);
                }
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Position and rotation are kept local; the world values go through the parent chain.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get; private set; }

        public int childCount => Children.Count;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        /// <summary>
        /// Moves this transform under the new parent, keeping its world position and rotation.
        /// </summary>
        public void SetParent(Transform parent)
        {
            Vector3 position = this.position;
            Quaternion rotation = this.rotation;
            (this.parent == null ? Engine.Roots : this.parent.Children).Remove(this);
            this.parent = parent;
            (parent == null ? Engine.Roots : parent.Children).Add(this);
            this.position = position;
            this.rotation = rotation;
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.x != 0 || direction.y != 0 || direction.z != 0)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }
    }
}
