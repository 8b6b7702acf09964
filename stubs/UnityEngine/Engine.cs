// Stand-in for the Unity engine: the part that runs it. The host drives the frame loop, registers
// scenes and resources, makes prefabs and feeds input through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Game time that one frame adds to Time.time.
        /// </summary>
        public static float FrameTime = 1f / 60f;

        /// <summary>
        /// Where logs, sounds and opened links are printed.
        /// </summary>
        public static TextWriter Output = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown;

        private static readonly List<GameObject> toDestroy = new List<GameObject>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static string pendingScene;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void RegisterResource(string name, Object resource)
        {
            resources[name] = resource;
        }

        /// <summary>
        /// An object that is not in any scene: no Start or Update, not found by Find. Children
        /// parented under it are part of it.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name) { isPrefab = true };
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void MoveMouse(Vector3 screenPosition)
        {
            Input.mousePosition = screenPosition;
        }

        public static void Click()
        {
            mouseDown = true;
        }

        /// <summary>
        /// True while Application.LoadLevel waits for the end of the frame.
        /// </summary>
        public static bool LoadPending { get { return pendingScene != null; } }

        /// <summary>
        /// Start for every behaviour not yet started (those made meanwhile too), Update for every
        /// started one, both in creation order; then destroys, a pending scene load and the
        /// one-frame input.
        /// </summary>
        public static void RunFrame()
        {
            Time.time += FrameTime;
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (var b in behaviours.ToArray())
            {
                if (b.started && Runs(b))
                    Call(b, "Update", null);
            }
            while (toDestroy.Count > 0)
            {
                var batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (var go in batch)
                    DestroyNow(go);
            }
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
            }
            keysDown.Clear();
            mouseDown = false;
        }

        /// <summary>
        /// Forgets every object, scene and resource, for a new start in the same process.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in objects)
                go.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            toDestroy.Clear();
            scenes.Clear();
            resources.Clear();
            pendingScene = null;
            keysDown.Clear();
            mouseDown = false;
            Time.time = 0;
        }

        private static bool Runs(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.Live && b.gameObject.activeInHierarchy;
        }

        internal static void LoadLevel(string name)
        {
            pendingScene = name;
        }

        private static void LoadNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var go in objects.ToArray())
            {
                if (go.transform.parent == null && go.Live && !go.kept)
                    DestroyNow(go);
            }
            build();
            foreach (var b in behaviours.ToArray())
            {
                if (b.gameObject.Live)
                    Call(b, "OnLevelWasLoaded", null);
            }
        }

        internal static Object Load(string name)
        {
            Object found;
            if (!resources.TryGetValue(name, out found))
            {
                found = CreatePrefab(name);
                resources[name] = found;
            }
            return found;
        }

        internal static GameObject GameObjectOf(Object o)
        {
            return o as GameObject ?? ((Component)o).gameObject;
        }

        internal static void Destroy(GameObject go)
        {
            if (!toDestroy.Contains(go))
                toDestroy.Add(go);
        }

        /// <summary>
        /// OnDestroy runs on the object and its children before they count as destroyed.
        /// </summary>
        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
                return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                Call(b, "OnDestroy", null);
            foreach (var child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            go.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
            behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, go));
        }

        /// <summary>
        /// Calls the method of that name declared on the behaviour's class or a base class, public
        /// or not; one without parameters is called without the value. Returns false when the
        /// class has no such method. An exception inside is logged.
        /// </summary>
        internal static bool Call(MonoBehaviour b, string name, object value)
        {
            var type = b.GetType();
            var key = type.FullName + ":" + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                }
                methods[key] = m;
            }
            if (m == null)
                return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Debug.LogError((e is TargetInvocationException ? e.InnerException : e).ToString());
            }
            return true;
        }

        internal static void Send(GameObject go, string name, object value, SendMessageOptions options, bool broadcast)
        {
            var receivers = new List<MonoBehaviour>();
            Collect(go, broadcast, receivers);
            bool received = false;
            foreach (var b in receivers)
                received |= Call(b, name, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        private static void Collect(GameObject go, bool withChildren, List<MonoBehaviour> into)
        {
            into.AddRange(go.components.OfType<MonoBehaviour>());
            if (!withChildren)
                return;
            foreach (var child in go.transform.children)
            {
                if (child.gameObject.activeInHierarchy)
                    Collect(child.gameObject, true, into);
            }
        }

        /// <summary>
        /// Copies the original's whole object with its children: fresh components, then their
        /// public fields copied, with references into the copied hierarchy pointing at the copies.
        /// </summary>
        internal static Object Clone(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var source = GameObjectOf(original);
            var copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
                CopyFields(pair.Key, pair.Value, map);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            copy.transform.CopyLocal(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType(), false);
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.CopyLocal(child.transform);
            }
            return copy;
        }

        private static readonly object NotCopied = new object();

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly)
                        continue;
                    var v = CopyValue(f.GetValue(from), map);
                    if (v != NotCopied)
                        f.SetValue(to, v);
                }
            }
        }

        /// <summary>
        /// Engine objects map to their copies, lists and serializable classes are copied by value,
        /// other classes are not copied.
        /// </summary>
        private static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null)
                return null;
            var o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            var type = v.GetType();
            if (type.IsValueType || v is string)
                return v;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v)
                    list.Add(CopyValue(item, map));
                return list;
            }
            if ((type.Attributes & TypeAttributes.Serializable) != 0)
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(v, copy, map);
                return copy;
            }
            return NotCopied;
        }
    }
}
