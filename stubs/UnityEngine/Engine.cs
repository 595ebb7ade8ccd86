// A plain stand-in for the Unity engine (objects, scripts, scenes, frames): not Unity itself,
// only the members that the game's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object with its children and components; fields that point into the
        // original's hierarchy point to the copy's counterparts. The copy joins the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = original.Copy(map);
            foreach (var (from, to) in map)
                if (from is Component)
                    foreach (FieldInfo field in from.GetType().GetFields())
                        field.SetValue(to, Remap(field.GetValue(from), map));
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Awaken();
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Array array)
            {
                array = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Remap(array.GetValue(i), map), i);
                return array;
            }
            return value != null && map.TryGetValue(value, out object to) ? to : value;
        }

        /// <summary>
        /// Takes effect at once, runs no OnDisable or OnDestroy, and leaves the reference non-null.
        /// Unity instead destroys the object after the frame's updates and then makes it compare
        /// equal to null.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.transform.parent = null;
            GameObject.roots.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        // The running scene: its root objects. A prefab is an object the host keeps out of it.
        public static readonly List<GameObject> roots = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => transform.parent == null ? roots.Contains(this) : transform.parent.gameObject.inScene;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            roots.Add(this);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Runs no Awake or OnEnable here, even on an active object in the scene, whereas Unity
        /// calls them at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Turning an object off calls no OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (value)
                Awaken();
        }

        public static GameObject Find(string name) => roots.SelectMany(g => g.Active()).FirstOrDefault(g => g.name == name);

        // Calls the method on each script of the object: how the host reports a contact or a button press.
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no script defines is skipped silently, whereas Unity by default
            // logs an error.
            foreach (MonoBehaviour script in Scripts().ToList())
                script.Send(methodName, value);
        }

        internal IEnumerable<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>();

        internal IEnumerable<GameObject> Active()
        {
            if (!activeSelf)
                return Enumerable.Empty<GameObject>();
            return new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Active()));
        }

        // Awake then OnEnable for the scripts of an active object in the scene and its active children.
        internal void Awaken()
        {
            if (Application.building || !activeInHierarchy || !inScene)
                return;
            foreach (GameObject g in Active().ToList())
                foreach (MonoBehaviour script in g.Scripts().ToList())
                    script.Wake();
        }

        internal GameObject Copy(Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Skip(1))
                map[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
            foreach (Transform child in transform.children)
                child.gameObject.Copy(map).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoke, started;

        internal bool live => enabled && gameObject.activeInHierarchy && gameObject.inScene;

        internal void Wake()
        {
            if (!awoke)
            {
                awoke = true;
                Send("Awake");
            }
            if (enabled)
                Send("OnEnable");
        }

        internal void Send(string message, object value = null)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                // Clearing the parent does not add the object back to the roots, so it leaves the
                // scene; in Unity it becomes a root object.
                if (value == null)
                    return;
                value.children.Add(this);
                GameObject.roots.Remove(gameObject);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public static class Application
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int? next;
        internal static bool building;

        public static int targetFrameRate;
        public static string loadedLevelName { get; private set; }
        public static int loadedLevel { get; private set; }

        // The host registers a builder for each scene; the order gives the scene's index.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void LoadLevel(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            LoadLevel(index >= 0 ? index : throw new ArgumentException("no scene " + name));
        }

        public static void LoadLevel(int index) => next = index;

        // One frame: a pending scene load, then Start, Update and LateUpdate of the live scripts;
        // a load asked for during the frame runs the next frame at once.
        public static void Step()
        {
            if (next is int index)
            {
                next = null;
                GameObject.roots.Clear();
                (loadedLevelName, loadedLevel, building) = (scenes[index].name, index, true);
                scenes[index].build();
                building = false;
                foreach (GameObject root in GameObject.roots.ToList())
                    root.Awaken();
            }
            List<MonoBehaviour> scripts = GameObject.roots.ToList().SelectMany(g => g.Active()).SelectMany(g => g.Scripts()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.live))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour script in scripts.Where(s => s.live))
                    script.Send(message);
            Input.mouseDown = false;
            Input.keysDown.Clear();
            Input.touches.Clear();
            if (next != null)
                Step();
        }
    }

    public static class Input
    {
        // Set by the host for one frame.
        public static bool mouseDown;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s, whereas Unity's varies from frame to frame.
        /// </summary>
        public const float deltaTime = 1f / 60;
    }
}
