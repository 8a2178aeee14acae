// Plain stand-in for the Unity engine, written for this project; not the engine.
// The object model: objects, game objects and their hierarchy, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Copies the object with its children and components under parent, as its last child.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<object, object>();
            // The copy keeps the original's name, unlike Unity, which appends (Clone) to the name
            // of an instantiated object.
            GameObject copy = original.Copy(map);
            foreach (Component component in map.Values.OfType<Component>())
            {
                Remap(component, map);
            }
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Field values are copied; references into the copied tree are pointed at the copies.
        static void Remap(Component component, Dictionary<object, object> map)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Array array && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType()))
                    {
                        var copied = (Array)array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                        {
                            if (copied.GetValue(i) is object item && map.TryGetValue(item, out object mapped))
                                copied.SetValue(mapped, i);
                        }
                        field.SetValue(component, copied);
                    }
                    else if (value is Object && map.TryGetValue(value, out object mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                }
            }
        }

        /// <summary>Takes effect at the end of the frame: until then the object stays in the hierarchy and gets its messages.</summary>
        public static void Destroy(Object obj)
        {
            // Only game objects are queued here, and a component passed in is ignored, unlike
            // Unity, where Destroy on a component removes that component at the end of the frame.
            if (obj is GameObject gameObject && !Engine.destroyQueue.Contains(gameObject))
            {
                Engine.destroyQueue.Add(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object is a root of the current scene.</summary>
        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool root)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (root)
                Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Dictionary<object, object> map)
        {
            var copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Skip(1))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>Only objects active in the hierarchy are found.</summary>
        public static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(o => o.name == name);

        /// <summary>
        /// A tag that no active object carries gives null in this stub, unlike Unity, which throws
        /// for a tag that is not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.ActiveObjects().FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        /// <summary>Children are counted in sibling order.</summary>
        public Transform GetChild(int index) => children[index];

        /// <summary>Appends this object as the parent's last child; null makes it a root.</summary>
        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
            else
                Engine.roots.Add(gameObject);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>A disabled behaviour gets no messages.</summary>
        public bool enabled = true;

        /// <summary>Runs the coroutine up to its first yield at once.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });

        internal override Component Clone()
        {
            var clone = (MonoBehaviour)base.Clone();
            clone.started = false;
            return clone;
        }
    }
}
