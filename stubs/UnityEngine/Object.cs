// Stand-in for the Unity engine: objects, game objects, components and transforms, with only what
// the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object: a name, copying and destroying. A destroyed object compares
    /// equal to null.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool IsDestroyed { get { return false; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static Object Instantiate(Object original)
        {
            return Engine.Clone(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Engine.Clone(original);
            var t = Engine.GameObjectOf(copy).transform;
            t.position = position;
            t.eulerAngles = rotation.eulerAngles;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original);
        }

        /// <summary>
        /// The components of that type on every live, active object.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.Live && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component here queues its whole game object, unlike Unity, which
            // removes only that component and leaves the object and its other components in place.
            Engine.Destroy(Engine.GameObjectOf(obj));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.GameObjectOf(target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;
        internal bool isPrefab;
        private bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = (Transform)AddComponent(typeof(Transform), false);
        }

        internal override bool IsDestroyed { get { return destroyed; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Live objects are in a scene: not destroyed and not part of a prefab.
        /// </summary>
        internal bool Live { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

        /// <summary>
        /// Only the flag changes here, unlike Unity, which also runs OnEnable or OnDisable on the
        /// object's behaviours when the active state changes.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// A name containing slashes is compared as a whole name here, unlike Unity, which reads it
        /// as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.Live && o.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null || !activeInHierarchy)
                return own;
            return transform.children.Where(c => c.gameObject.activeInHierarchy)
                                     .Select(c => c.gameObject.GetComponentInChildren<T>())
                                     .FirstOrDefault(c => c != null);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), true);
        }

        /// <summary>
        /// The component is added first, then each type its RequireComponent attributes name
        /// that the object lacks, so two types that require each other are added once each.
        /// </summary>
        internal Component AddComponent(Type type, bool withRequired)
        {
            // No Awake or OnEnable runs when a component is added here, unlike Unity, which calls
            // Awake at once when the component lands on an active object.
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour)
                Engine.behaviours.Add((MonoBehaviour)c);
            if (withRequired)
            {
                foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                {
                    if (!components.Any(r.requiredType.IsInstanceOfType))
                        AddComponent(r.requiredType, true);
                }
            }
            return c;
        }

        public void SendMessage(string methodName)
        {
            Engine.Send(this, methodName, null, SendMessageOptions.RequireReceiver, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.Send(this, methodName, value, SendMessageOptions.RequireReceiver, false);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Engine.Send(this, methodName, null, options, false);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Engine.Send(this, methodName, value, options, false);
        }

        public void BroadcastMessage(string methodName, object value)
        {
            Engine.Send(this, methodName, value, SendMessageOptions.RequireReceiver, true);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal override bool IsDestroyed { get { return gameObject.destroyed; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            gameObject.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            gameObject.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            Engine.Send(gameObject, methodName, null, options, true);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: setting it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property, which does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>
    /// Position and rotation compose with the parent's by addition; scale is the object's own.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 localPosition;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles
        {
            get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
        }

        /// <summary>
        /// Setting the parent keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var p = position;
                var e = eulerAngles;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                position = p;
                eulerAngles = e;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        internal void CopyLocal(Transform from)
        {
            localPosition = from.localPosition;
            localEulerAngles = from.localEulerAngles;
            localScale = from.localScale;
        }
    }
}
