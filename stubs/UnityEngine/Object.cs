// Stand-in for the Unity engine: objects, components, scripts and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed object, or a component of one, compares equal to null.
        /// </summary>
        internal virtual bool dead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (b is null)
                return a is null || a.dead;
            if (a is null)
                return b.dead;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Removes the object, its children included, at the end of the frame that is t seconds away.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject gameObject)
                Engine.destroyQueue.Add((gameObject, Time.time + t));
        }

        /// <summary>
        /// Copies the original's object with its children and the public fields of its components;
        /// references into the copied hierarchy are pointed at the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject clone = Copy(source, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        if (value is Object reference && copies.ContainsKey(reference))
                            value = copies[reference];
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            copies[source] = clone;
            copies[source.transform] = clone.transform;
            clone.transform.parent = parent;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.rotation = source.transform.rotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                copies[component] = copy;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, clone.transform, copies);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;

        /// <summary>
        /// A new object is placed in the scene; Engine.MakePrefab takes it out again.
        /// </summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            ownTransform = new Transform { gameObject = this };
            components.Add(ownTransform);
            Engine.scene.Add(this);
        }

        public Transform transform => dead ? throw new MissingReferenceException(name + " has been destroyed") : ownTransform;
        public bool activeSelf => active;
        internal bool live => !dead && active && (ownTransform.parent is null || ownTransform.parent.gameObject.live);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.live && g.name == name);

        /// <summary>
        /// Calls the method on every script of the object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool dead => destroyed || gameObject.dead;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform current = transform; current != null; current = current.parent)
            {
                T component = current.GetComponent<T>();
                if (component != null)
                    return component;
            }
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    /// <summary>
    /// A child keeps its offset from its parent; rotation is about z and is not passed to children.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 localPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        float radians => rotation.eulerAngles.z / Mathf.Rad2Deg;
        public Vector3 right => new Vector3(MathF.Cos(radians), MathF.Sin(radians));
        public Vector3 up => new Vector3(-MathF.Sin(radians), MathF.Cos(radians));

        public void Translate(Vector3 translation) => position = position + right * translation.x + up * translation.y;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute { }
}
