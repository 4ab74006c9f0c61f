// A plain stand-in for the Unity engine: its objects, components, frames and scenes, written from
// what the project's scripts and the example's host part call. Unity itself cannot run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Clones a GameObject, or a component's GameObject, with its components and children;
        /// references inside the copied hierarchy point at the copies, as Unity remaps them.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            foreach (Component component in map.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object reference && map.TryGetValue(reference, out Object mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                        else if (value is Events.UnityEventBase unityEvent)
                        {
                            field.SetValue(component, unityEvent.Copy(map));
                        }
                    }
                }
            }
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = false;
                }
                copy.components.Add(clone);
                map[component] = clone;
            }
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            map[source] = copy;
            foreach (Transform child in source.transform)
            {
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

        public Transform transform => (Transform)this.components[0];

        /// <summary>
        /// Like Unity, a new object belongs to the open scene; RectTransform among the types
        /// replaces the plain Transform, as on a UI object.
        /// </summary>
        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            this.AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                this.AddComponent(type);
            }
            SceneManager.objects.Add(this);
        }

        /// <summary>
        /// This only sets the flag. Unity runs OnEnable or OnDisable at once, and Awake on a first
        /// activation, while here Awake and Start wait for the next Engine.Frame.
        /// </summary>
        public void SetActive(bool value) => this.activeSelf = value;

        public Component AddComponent(Type type)
        {
            // Unity runs Awake on a new component of an active object at once; here it waits for
            // the next Engine.Frame.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)this.AddComponent(typeof(T));

        public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => this.components.OfType<T>().ToArray();

        /// <summary>
        /// Depth first through this object and its children, on active objects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = this.activeInHierarchy ? this.GetComponent<T>() : default;
            foreach (Transform child in this.transform)
            {
                found = found != null ? found : child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => this.gameObject.transform;

        public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }

        public T GetComponent<T>() => this.gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => this.gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The listed types are ignored here, while Unity adds them to the object along with the
        /// component.
        /// </summary>
        public RequireComponent(params Type[] components) { }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 localEulerAngles;

        public IEnumerator GetEnumerator() => this.children.ToList().GetEnumerator();

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            // Only the world position is kept here, while Unity also keeps the world rotation and
            // scale when worldPositionStays is true.
            Vector3 position = this.position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                this.position = position;
            }
        }

        public Vector3 position
        {
            get => this.parent == null ? this.localPosition : this.parent.TransformPoint(this.localPosition);
            set => this.localPosition = this.parent == null ? value : this.parent.InverseTransformPoint(value);
        }

        /// <summary>
        /// Moves along the way the object faces: the vector is turned by its rotation and its
        /// parents'.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            for (Transform t = this; t != null; t = t.parent)
            {
                translation = t.Turn(translation, 1f);
            }
            this.position += translation;
        }

        Vector3 TransformPoint(Vector3 point)
        {
            for (Transform t = this; t != null; t = t.parent)
            {
                point = t.localPosition + t.Turn(new Vector3(point.x * t.localScale.x, point.y * t.localScale.y, point.z * t.localScale.z), 1f);
            }
            return point;
        }

        Vector3 InverseTransformPoint(Vector3 point)
        {
            point = this.Turn((this.parent == null ? point : this.parent.InverseTransformPoint(point)) - this.localPosition, -1f);
            return new Vector3(point.x / this.localScale.x, point.y / this.localScale.y, point.z / this.localScale.z);
        }

        /// <summary>
        /// Unity's order: z, then x, then y; the sign -1 turns back.
        /// </summary>
        Vector3 Turn(Vector3 v, float sign)
        {
            Vector3 r = this.localEulerAngles * (sign * Mathf.PI / 180f);
            if (sign > 0)
            {
                return TurnY(TurnX(TurnZ(v, r.z), r.x), r.y);
            }
            return TurnZ(TurnX(TurnY(v, r.y), r.x), r.z);
        }

        static Vector3 TurnZ(Vector3 v, float a) => new Vector3(v.x * Mathf.Cos(a) - v.y * Mathf.Sin(a), v.x * Mathf.Sin(a) + v.y * Mathf.Cos(a), v.z);
        static Vector3 TurnX(Vector3 v, float a) => new Vector3(v.x, v.y * Mathf.Cos(a) - v.z * Mathf.Sin(a), v.y * Mathf.Sin(a) + v.z * Mathf.Cos(a));
        static Vector3 TurnY(Vector3 v, float a) => new Vector3(v.x * Mathf.Cos(a) + v.z * Mathf.Sin(a), v.y, v.z * Mathf.Cos(a) - v.x * Mathf.Sin(a));
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
    }

    /// <summary>
    /// The host part's frame loop: what Unity's player loop does for each frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Awake, then Start, for behaviours on active objects that have not had them; then
        /// FixedUpdate and Update; then a scene asked for during the frame loads.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // FixedUpdate runs once per frame here. Unity runs it by fixed time steps, zero or
            // more times a frame, and also runs LateUpdate, which this loop does not.
            behaviours.ForEach(b => Call(b, "FixedUpdate"));
            behaviours.ForEach(b => Call(b, "Update"));
            Input.down.Clear();
            string scene = SceneManager.pending;
            SceneManager.pending = null;
            if (scene != null)
            {
                SceneManager.LoadScene(scene);
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo callback = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (callback != null && behaviour.gameObject.activeInHierarchy)
            {
                Run(() => callback.Invoke(behaviour, null));
            }
        }

        /// <summary>
        /// Runs a script's callback or a UI event; what it throws is logged, as Unity's console
        /// does, and the frame goes on.
        /// </summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Exception cause = exception is TargetInvocationException ? exception.InnerException : exception;
                Debug.Log(cause.GetType().Name + ": " + cause.Message);
            }
        }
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
        /// <summary>
        /// What builds each scene, by name, as the host part registers it.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pending;
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            // The scene is cleared and built at once here. Unity's LoadScene finishes on the next
            // frame and destroys the old objects, calling their OnDestroy.
            objects.Clear();
            active = new Scene { name = sceneName };
            scenes[sceneName]();
        }

        /// <summary>
        /// The scene loads at the end of the frame.
        /// </summary>
        public static void LoadSceneAsync(string sceneName)
        {
            // This returns nothing, while Unity's LoadSceneAsync returns an AsyncOperation.
            if (scenes.ContainsKey(sceneName))
            {
                pending = sceneName;
            }
            else
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            }
        }
    }
}
