// Stand-in for the Unity engine: time, input, logging, scenes, resources, camera, physics, sprites
// and sound. What the engine would show or play is printed to Engine.Output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public enum KeyCode
    {
        None,
        Space,
        Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6,
        A, D, E, I, J, K, L, O, Q, S, U, W,
        Keypad1, Keypad2, Keypad3, Keypad7, Keypad8, Keypad9
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        WebGLPlayer
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type requiredType;

        public RequireComponent(Type requiredComponent)
        {
            requiredType = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }

        /// <summary>
        /// A key is held only in the frame it is pressed.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can read as pressed here, while Unity also reports buttons 1 and 2.
            return button == 0 && Engine.mouseDown;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Output.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Engine.Output.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Engine.Output.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Fixed values: this stub always reports a non-web Linux player, where Unity reports the
        /// platform actually running.
        /// </summary>
        public static bool isWebPlayer { get { return false; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>
        /// The scene is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }

        public static void OpenURL(string url)
        {
            // Only prints the URL, while Unity opens it.
            Engine.Output.WriteLine("Open URL: " + url);
        }

        public static void ExternalEval(string script)
        {
            Engine.Output.WriteLine("Evaluate in page: " + script);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The resource the host registered under that name, else a blank placeholder.
        /// </summary>
        public static Object Load(string path)
        {
            // Unity's Resources.Load returns null for a missing path instead of a placeholder.
            return Engine.Load(path);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // volumeScale is ignored and nothing plays; only the clip's name is printed.
            Engine.Output.WriteLine("Sound: " + (clip == null ? "(no clip)" : clip.name));
        }
    }

    public class CircleCollider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// Screen units are world units, offset by the camera's position.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Takes the first live, active object that has a Camera, whatever its tag. Unity
                // picks an enabled camera tagged MainCamera.
                return Engine.objects.Where(o => o.Live && o.activeInHierarchy)
                                     .Select(o => o.GetComponent<Camera>())
                                     .FirstOrDefault(c => c != null);
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x + transform.position.x, position.y + transform.position.y, 0);
        }
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Every live circle collider that the circle of the given radius meets as it sweeps from
        /// origin along direction for distance, nearest first.
        /// </summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance)
        {
            var end = origin + direction.normalized * distance;
            var hits = new List<KeyValuePair<float, Transform>>();
            foreach (var o in Engine.objects.Where(o => o.Live && o.activeInHierarchy))
            {
                var c = o.GetComponent<CircleCollider2D>();
                if (c == null || !c.enabled)
                    continue;
                Vector2 p = o.transform.position;
                var along = distance == 0 ? 0 : Mathf.Clamp(Dot(p - origin, end - origin) / (distance * distance), 0, 1);
                if ((p - (origin + (end - origin) * along)).magnitude <= radius + c.radius)
                    hits.Add(new KeyValuePair<float, Transform>(along, o.transform));
            }
            return hits.OrderBy(h => h.Key).Select(h => new RaycastHit2D { transform = h.Value }).ToArray();
        }

        private static float Dot(Vector2 a, Vector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
