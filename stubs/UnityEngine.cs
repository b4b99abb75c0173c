// Stand-in for the Unity engine, which can't be had here: the members of UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement and UnityEngine.EventSystems that the game calls, with the engine's rules
// for copies, activation (Awake, OnEnable, OnDisable) and scene loading. No rendering, input or sound device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Copies the object with its components and children; references to objects inside the
        // original point at their copies. The copy is put under parent and wakes there.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (Component component in map.Values.OfType<Component>())
            {
                for (Type t = component.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                }
            }
            foreach (GameObject o in map.Keys.OfType<GameObject>())
            {
                ((GameObject)map[o]).activeSelf = o.activeSelf;
            }
            copy.transform.SetParent(parent);
            return copy;
        }

        // The copies are made inactive, so that nothing wakes before its references are pointed.
        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, whereas Unity's Instantiate appends "(Clone)".
            var copy = new GameObject(original.name) { activeSelf = false };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                var c = (Component)component.MemberwiseClone();
                c.awake = c.live = false;
                copy.components.Add(c);
                map[component] = c;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Refresh();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        // Calls the named method on each of the object's components, as the engine calls Start and
        // Update; an inactive object gets no message.
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy) return;
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName);
            }
        }

        // Wakes the components on their first activation and runs OnEnable / OnDisable on a change,
        // here and below.
        internal void Refresh()
        {
            bool active = activeInHierarchy;
            foreach (Component component in components.ToArray())
            {
                if (active && !component.awake)
                {
                    component.awake = true;
                    component.Call("Awake");
                }
                if (component.awake && component.live != active)
                {
                    component.live = active;
                    component.Call(active ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awake, live;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string methodName)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            gameObject.Refresh();
        }

        public void SetAsLastSibling()
        {
            parent.children.Remove(this);
            parent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled has no effect in this stub; in Unity, turning a Behaviour off calls
        /// OnDisable and stops its Update calls.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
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
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // The audio device: prints the clip it plays.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("Audio: " + clip.name + " at volume " + volumeScale);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    // The save, kept in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// The value is kept as given, whereas Unity's Slider clamps it between minValue and
        /// maxValue, which are 0 and 1 unless set.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;

        public GameObject[] GetRootGameObjects() => SceneManager.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static string activeScene;

        // Builds the named scene's objects, as the engine reads a scene file; the host sets it.
        public static Action<string> sceneBuilder;

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        // The scene before is replaced: its objects are deactivated, then the new one is built.
        public static void LoadScene(string sceneName)
        {
            // This load happens at once and only deactivates the old objects, whereas Unity's
            // LoadScene finishes in the following frame and destroys them.
            foreach (GameObject o in GetActiveScene().GetRootGameObjects())
            {
                o.SetActive(false);
            }
            objects.Clear();
            activeScene = sceneName;
            sceneBuilder?.Invoke(sceneName);
        }
    }
}
