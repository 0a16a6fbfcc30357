// Stand-in for the game engine's object model (UnityEngine): objects, components, the hierarchy
// and prefab copies. Prefabs and scene objects that no scene file holds are blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// Keeps an in-memory object model. Every GameObject registers itself in Engine.objects and
    /// holds its Transform as its first component. It hangs under a parent Transform, and
    /// destroying an object marks it so that it compares equal to null. Instantiate copies a tree
    /// through Clone, recording each original against its copy, then remaps references through
    /// CopyFields. Placeholder objects fill their empty reference fields through Fill whenever they
    /// get a component.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a, aliveB = b;
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            // A destroyed object's Equals(null) is false here, unlike Unity, where Equals follows
            // the == comparison and a destroyed object equals null.
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Copies the original's object with its children and components. Public fields are copied,
        /// references inside the copied tree pointing at the copies; then Awake runs on each copy.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Component component = original as Component;
            GameObject source = component ? component.gameObject : (GameObject)(object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, parent, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map) {
                if (pair.Value is MonoBehaviour) {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            // Awake runs on every copied MonoBehaviour, even on inactive objects, unlike Unity,
            // which holds back Awake until the object is activated.
            foreach (Object o in map.Values) {
                if (o is MonoBehaviour) {
                    ((MonoBehaviour)o).Call("Awake");
                }
            }
            return (T)map[original];
        }

        private static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false, source.placeholder);
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components) {
                if (!(c is Transform)) {
                    map[c] = copy.Attach(c.GetType());
                }
            }
            foreach (Transform child in source.transform.children) {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied, and arrays and other class-typed values stay at their
            // defaults, unlike Unity, which also copies private serialized fields, arrays and
            // serializable classes.
            foreach (FieldInfo field in to.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                object value = field.GetValue(from);
                Object reference = value as Object;
                IList list = value as IList;
                if (reference != null) {
                    Object mapped;
                    field.SetValue(to, map.TryGetValue(reference, out mapped) ? mapped : reference);
                } else if (list != null && field.FieldType.IsGenericType) {
                    var copy = (IList)Activator.CreateInstance(field.FieldType);
                    foreach (object item in list) {
                        Object mapped;
                        copy.Add(item is Object && map.TryGetValue((Object)item, out mapped) ? mapped : item);
                    }
                    field.SetValue(to, copy);
                } else if (value == null || value is string || field.FieldType.IsValueType) {
                    field.SetValue(to, value);
                }
            }
        }

        /// <summary>
        /// Destruction happens at once, unlike Unity, which destroys at the end of the frame, so
        /// here the object compares equal to null right after this call.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) {
                return;
            }
            GameObject go = obj as GameObject;
            if (go) {
                go.transform.SetParent(null, false);
                go.DestroyTree();
            } else {
                obj.destroyed = true;
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.sceneName = SceneManagement.SceneManager.Persistent;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool placeholder;
        internal bool asset;
        internal string sceneName = SceneManagement.SceneManager.GetActiveScene().name;
        private bool active = true;

        public GameObject(string name) : this(name, false, false)
        {
        }

        internal GameObject(string name, bool asset, bool placeholder)
        {
            this.name = name;
            this.asset = asset;
            this.placeholder = placeholder;
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public SceneManagement.Scene scene
        {
            get { return new SceneManagement.Scene(transform.root.gameObject.sceneName); }
        }

        internal bool IsAsset
        {
            get { return transform.root.gameObject.asset; }
        }

        /// <summary>
        /// Only the flag changes; no OnEnable, OnDisable or delayed Awake runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// The first active object of that name, as the engine's Find.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.ActiveObjects()) {
                if (go.name == name) {
                    return go;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach(type);
            if (placeholder) {
                Fill(component);
            }
            // Awake runs even when the object is inactive, unlike Unity, which waits for
            // activation.
            if (!IsAsset && component is MonoBehaviour) {
                ((MonoBehaviour)component).Call("Awake");
            }
            return component;
        }

        internal Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A component looked up on a placeholder is found blank.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component c in components) {
                if (c is T) {
                    return (T)(object)c;
                }
            }
            return placeholder && !typeof(T).IsAbstract ? (T)(object)AddComponent(typeof(T)) : default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components) {
                if (c is T) {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) {
                child.gameObject.DestroyTree();
            }
            foreach (Component c in components) {
                c.destroyed = true;
            }
            destroyed = true;
            Engine.objects.Remove(this);
        }

        /// <summary>
        /// Fills the public reference fields as the engine fills serialized ones: with the object of
        /// that name and type already in the same prefab, else with a new blank child named after
        /// the field; a list of components gets three.
        /// </summary>
        private void Fill(Component component)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                Type type = field.FieldType;
                if (!ReferenceEquals(field.GetValue(component), null)) {
                    continue;
                }
                if (typeof(Object).IsAssignableFrom(type)) {
                    field.SetValue(component, FindInPrefab(field.Name, type) ?? NewChild(field.Name, type));
                } else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
                    var list = (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < 3; i++) {
                        list.Add(NewChild(field.Name + i, type.GetGenericArguments()[0]));
                    }
                    field.SetValue(component, list);
                }
            }
        }

        private Object FindInPrefab(string name, Type type)
        {
            foreach (GameObject go in transform.root.gameObject.Tree(true)) {
                if (go.name != name) {
                    continue;
                }
                if (type == typeof(GameObject)) {
                    return go;
                }
                foreach (Component c in go.components) {
                    if (type.IsInstanceOfType(c)) {
                        return c;
                    }
                }
            }
            return null;
        }

        private Object NewChild(string name, Type type)
        {
            var child = new GameObject(name, false, true);
            child.transform.SetParent(transform, false);
            if (type == typeof(GameObject)) {
                return child;
            }
            return typeof(Transform).IsAssignableFrom(type) ? child.transform : (Object)child.AddComponent(type);
        }

        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !active) {
                yield break;
            }
            yield return this;
            foreach (Transform child in transform.children.ToArray()) {
                foreach (GameObject go in child.gameObject.Tree(includeInactive)) {
                    yield return go;
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Looks up this object and its parents; on a placeholder with none, the top one gets a
        /// blank one.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) {
                T[] found = t.gameObject.GetComponents<T>();
                if (found.Length > 0) {
                    return found[0];
                }
            }
            return transform.root.gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            foreach (GameObject go in gameObject.Tree(false)) {
                found.AddRange(go.GetComponents<T>());
            }
            return found.Count == 0 && gameObject.placeholder ? new T[] { GetComponent<T>() } : found.ToArray();
        }
    }

    /// <summary>
    /// Position, scale and angles relative to the parent. The world position adds the parents'
    /// positions up the chain; parents' scale and rotation are not applied.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parent == null ? this : parent.root; }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null) {
                parent.children.Remove(this);
            }
            parentTransform = newParent;
            if (parent != null) {
                parent.children.Add(this);
            }
            if (worldPositionStays) {
                position = world;
            }
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// Awake, Start, Update and FixedUpdate are called by name, the most derived declaration
    /// first found, as the engine calls them.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool started;

        internal void Call(string method)
        {
            string key = GetType().FullName + "." + method;
            MethodInfo info;
            if (!methods.TryGetValue(key, out info)) {
                for (Type t = GetType(); info == null && t != typeof(MonoBehaviour); t = t.BaseType) {
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = info;
            }
            if (info != null) {
                try {
                    info.Invoke(this, null);
                } catch (TargetInvocationException e) {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        /// <summary>
        /// Runs the routine to its first yield now, then on each frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            if (!coroutine.Step()) {
                coroutines.Remove(coroutine);
            }
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }
    }

    public sealed class Coroutine
    {
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        private float waitUntil;

        internal Coroutine(IEnumerator routine)
        {
            routines.Push(routine);
        }

        /// <summary>
        /// Runs to the next yield; a yielded IEnumerator runs nested. False once finished.
        /// </summary>
        internal bool Step()
        {
            while (routines.Count > 0) {
                if (waitUntil > Time.realtimeSinceStartup) {
                    return true;
                }
                IEnumerator top = routines.Peek();
                if (!top.MoveNext()) {
                    routines.Pop();
                    continue;
                }
                if (top.Current is IEnumerator) {
                    routines.Push((IEnumerator)top.Current);
                    continue;
                }
                var wait = top.Current as WaitForSecondsRealtime;
                if (wait != null) {
                    waitUntil = Time.realtimeSinceStartup + wait.seconds;
                }
                return true;
            }
            return false;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }
}
