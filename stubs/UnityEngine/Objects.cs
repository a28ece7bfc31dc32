// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the hierarchy, components, messages and copies that the
// game's scripts rely on. Positions are world positions; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public override string ToString() => name;

        /// <summary>
        /// Takes effect at once here, and destroying a GameObject flags only that object, not its
        /// components or children; Unity waits until the end of the frame and destroys components
        /// and children with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, and a Component throws InvalidCastException;
            // Unity clones the component's GameObject and returns the matching component.
            GameObject source = (GameObject)original;
            GameObject copy = Copy(source, null, position - source.transform.position);
            copy.name = source.name + "(Clone)";
            copy.transform.rotation = rotation;
            copy.Wake();
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Vector3 offset)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.position = source.transform.position + offset;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.parent = parent;
            foreach (Component c in source.components.Where(c => c is not Transform))
            {
                // A shallow copy, so reference fields such as lists stay shared with the source,
                // whereas Unity's clone copies serialized lists and arrays.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                if (clone is Renderer r) r.instance = null;
                copy.components.Add(clone);
            }
            foreach (Transform child in source.transform.children.ToList()) Copy(child.gameObject, copy.transform, offset);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal int scene;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeSelf; set => SetActive(value); }

        /// <summary>
        /// Activation runs only Awake here, while Unity also calls OnEnable, and deactivation calls
        /// OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Wake();
        }

        // Runs Awake on the components of this object and its descendants that are now active.
        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToList()) if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; m.Call("Awake"); }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy) { m.awoken = true; m.Call("Awake"); }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        // Calls the method on every MonoBehaviour of this object that has it; none is no error.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) m.Call(methodName, value);
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: changing it calls neither OnEnable nor OnDisable, as it does in
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string method)
        {
            if (methods.TryGetValue((type, method), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 2);
            return methods[(type, method)] = found;
        }

        // Calls a message method, whatever its access; an exception is printed, as the engine logs it.
        internal void Call(string method, params object[] args)
        {
            MethodInfo m = Find(GetType(), method);
            if (m == null) return;
            int n = m.GetParameters().Length;
            object[] pass = Enumerable.Range(0, n).Select(i => i < args.Length ? args[i] : null).ToArray();
            try { m.Invoke(this, pass); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// Setting it here leaves the children where they were, unlike Unity, where they move with
        /// their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        /// <summary>
        /// Reads and writes the world rotation here and ignores any parent, unlike Unity's angles,
        /// which are relative to the parent.
        /// </summary>
        public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Matches only direct children by exact name here; Unity's Transform.Find also takes
        /// slash-separated paths.
        /// </summary>
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
