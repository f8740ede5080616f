// Stand-in for the Unity engine (UnityEngine): only the objects, components and calls that
// the game's scripts, its start in example/ and its tests use. No rendering, physics or frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, copies keep the original's name without "(Clone)" and get no Awake call.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = original.CopyHierarchy(copies);
            foreach (var pair in copies)
            {
                if (!(pair.Key is Component)) continue;
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var value = field.GetValue(pair.Key);
                    if (value is Object reference && copies.ContainsKey(reference))
                    {
                        value = copies[reference];
                    }
                    field.SetValue(pair.Value, value);
                }
            }
            return copy;
        }

        /// <summary>
        /// Only detaches the object from its parent here; Unity destroys the object, its components
        /// and its children.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            gameObject.transform.SetParent(null);
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Only sets the flag here; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unity runs Awake at once on a script added to an active object; this stub runs nothing.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in _components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public void SendMessage(string methodName)
        {
            foreach (var component in _components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                method?.Invoke(component, null);
            }
        }

        internal GameObject CopyHierarchy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (var component in _components)
            {
                if (component is Transform) continue;
                copies[component] = copy.AddComponent(component.GetType());
            }
            for (var i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.CopyHierarchy(copies).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        private Transform _parent;
        private readonly List<Transform> _children = new List<Transform>();

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void SetParent(Transform parent)
        {
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }
    }
}
