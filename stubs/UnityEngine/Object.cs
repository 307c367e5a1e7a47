// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour and MonoBehaviour.
// Objects live in the stand-in's World (see World.cs), which runs their messages as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal bool _destroyed;
        string _name;

        public virtual string name { get => _name; set => _name = value; }

        static bool IsNull(Object o) => o is null || o._destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object o) => o is Object u ? this == u : (o == null && _destroyed);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Gives the bare name; Unity's ToString adds the type in parentheses, as in "Name
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;

        internal object Copy() => MemberwiseClone();

        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            GameObject copy = World.Clone(source);
            if (original is Component c) return copy.GetComponent(c.GetType());
            return copy;
        }

        // destroyed at the end of the frame, as in Unity
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) World.DestroyLater(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject._keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _keepOnLoad;
        internal bool _asset;

        public Transform transform { get; internal set; }
        /// <summary>
        /// Any string is accepted here; Unity throws when a tag that is not defined in the tag
        /// manager is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            World.Register(this);
        }

        internal void Attach(Component c)
        {
            c._gameObject = this;
            _components.Add(c);
        }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (_destroyed || !_activeSelf) return false;
                Transform p = transform.parent;
                return p == null ? !_asset : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            World.ActiveChanged(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
                if (c is T t && !c._destroyed) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
                if (type.IsInstanceOfType(c) && !c._destroyed) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            if (c is Transform t)
            {
                // a RectTransform takes the place of the plain Transform
                World.ReplaceTransform(this, t);
                return t;
            }
            Attach(c);
            World.Added(c);
            return c;
        }

        // calls every method of that name on the object's behaviours, with the argument when it takes one
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in _components.ToArray())
                if (c is MonoBehaviour mb && !c._destroyed) World.Invoke(mb, methodName, value);
        }

        // finds an active object by name, or by its a/b/c path from a root
        public static GameObject Find(string name) => World.Find(name);
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject => _gameObject;
        public virtual Transform transform => _gameObject.transform;
        public override string name { get => _gameObject.name; set => _gameObject.name = value; }
        public string tag { get => _gameObject.tag; set => _gameObject.tag = value; }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public bool CompareTag(string t) => _gameObject.CompareTag(t);

        internal virtual void OnHierarchyDeactivated() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here: changing it runs no OnEnable or OnDisable, which Unity calls when a
        /// behaviour on an active object is enabled or disabled.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && _gameObject.activeInHierarchy;
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour _owner;
        internal readonly string _method;
        internal readonly IEnumerator _routine;
        internal object _waitFor;
        internal int _frame;
        internal bool _done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            _owner = owner;
            _method = method;
            _routine = routine;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started;

        public Coroutine StartCoroutine(IEnumerator routine) => CanStart() ? World.StartCoroutine(this, routine, null) : null;

        // as in Unity, an inactive object starts no coroutine
        bool CanStart()
        {
            if (gameObject.activeInHierarchy) return true;
            Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
            return false;
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            if (!CanStart()) return null;
            MethodInfo m = World.FindMethod(GetType(), methodName);
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return World.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine._done = true;
        }

        public void StopCoroutine(string methodName) => World.StopCoroutines(this, methodName);

        public void StopAllCoroutines() => World.StopCoroutines(this, null);
    }
}
