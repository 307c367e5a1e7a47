// The engine stand-in's core: the objects of the running scene and the frame loop that sends them Unity's messages
// (Awake, Start, FixedUpdate, trigger contacts, mouse and pointer events, Update, coroutines, OnDestroy).
// It replaces what the Unity player does; the host drives it through StandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every registered GameObject in one list and runs each frame in a fixed order: pending
    /// Starts, FixedUpdate and a physics step, input, Update, coroutines, deferred destruction,
    /// then any queued scene load. While _deferAwake is above zero, during cloning and scene
    /// building, Awake is held back. A copied tree is awoken only after its references are
    /// remapped.
    /// </summary>
    internal static class World
    {
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<MonoBehaviour> _pendingAwake = new List<MonoBehaviour>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<Object> _toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int _deferAwake;
        internal static int _frame;
        internal static readonly List<Exception> _exceptions = new List<Exception>();

        internal static void Register(GameObject go) => _objects.Add(go);

        internal static void Reset()
        {
            _objects.Clear();
            _pendingAwake.Clear();
            _coroutines.Clear();
            _toDestroy.Clear();
            _exceptions.Clear();
            _deferAwake = 0;
            _frame = 0;
            Physics2D.Reset();
        }

        #region messages

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (_methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            _methods[(type, name)] = m;
            return m;
        }

        internal static void Invoke(MonoBehaviour target, string name, object arg = null)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // as in Unity, an exception in a script is logged and the frame goes on
        internal static void Report(Exception e)
        {
            _exceptions.Add(e);
            Debug.LogError(e.ToString());
        }

        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in _objects.ToArray())
                foreach (Component c in go._components.ToArray())
                    if (c is MonoBehaviour mb) yield return mb;
        }

        static bool Live(MonoBehaviour mb) => !mb._destroyed && mb.gameObject.activeInHierarchy;

        #endregion

        #region life cycle

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (_deferAwake > 0) _pendingAwake.Add(mb);
                else if (mb.gameObject.activeInHierarchy) Awake(mb);
            }
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb._awoken || mb._destroyed) return;
            mb._awoken = true;
            Invoke(mb, "Awake");
        }

        internal static void FlushAwake()
        {
            while (_pendingAwake.Count > 0)
            {
                MonoBehaviour[] pending = _pendingAwake.ToArray();
                _pendingAwake.Clear();
                foreach (MonoBehaviour mb in pending)
                    if (mb.gameObject.activeInHierarchy) Awake(mb);
            }
        }

        internal static void ActiveChanged(GameObject go)
        {
            foreach (Transform t in Subtree(go.transform))
                foreach (Component c in t.gameObject._components.ToArray())
                {
                    if (!t.gameObject.activeInHierarchy)
                    {
                        c.OnHierarchyDeactivated();
                        if (c is MonoBehaviour owner) StopCoroutines(owner, null);
                    }
                    else if (c is MonoBehaviour mb && !mb._awoken)
                    {
                        if (_deferAwake > 0) _pendingAwake.Add(mb);
                        else Awake(mb);
                    }
                }
        }

        internal static IEnumerable<Transform> Subtree(Transform root)
        {
            yield return root;
            foreach (Transform child in root._children.ToArray())
                foreach (Transform t in Subtree(child))
                    yield return t;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb._started && mb._awoken && mb.enabled && Live(mb))
                {
                    mb._started = true;
                    Invoke(mb, "Start");
                }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb._started && mb.enabled && Live(mb)) Invoke(mb, message);
        }

        internal static void ReplaceTransform(GameObject go, Transform t)
        {
            Transform old = go.transform;
            t._gameObject = go;
            t.localPosition = old.localPosition;
            t.localScale = old.localScale;
            t.localEulerAngles = old.localEulerAngles;
            foreach (Transform child in old._children.ToArray()) { child._parent = t; t._children.Add(child); }
            old._children.Clear();
            if (old._parent != null)
            {
                int i = old._parent._children.IndexOf(old);
                old._parent._children[i] = t;
                t._parent = old._parent;
            }
            go._components[go._components.IndexOf(old)] = t;
            go.transform = t;
        }

        #endregion

        #region find, clone, destroy

        internal static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in _objects)
                {
                    if (go._destroyed || go.transform.parent != null || go.name != rootName || !go.activeInHierarchy) continue;
                    Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return _objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            _deferAwake++;
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            _deferAwake--;
            if (_deferAwake == 0) FlushAwake();
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go._activeSelf = source._activeSelf;
            if (source.transform is RectTransform) go.AddComponent(typeof(RectTransform));
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source._components)
            {
                if (c is Transform) continue;
                var clone = (Component)c.Copy();
                clone._destroyed = false;
                if (clone is MonoBehaviour mb) { mb._awoken = false; mb._started = false; }
                go.Attach(clone);
                map[c] = clone;
                Added(clone);
            }
            foreach (Transform child in source.transform._children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        // references to objects inside the copied tree point at their copies, as Unity's Instantiate does
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            // Only fields typed as a Unity Object or as an array of them are remapped, and a List
            // field is left as it is, whereas Unity's Instantiate also remaps serialized lists of
            // objects.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                }
        }

        internal static void DestroyLater(Object obj)
        {
            if (!_toDestroy.Contains(obj)) _toDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in Subtree(go.transform).Reverse().ToArray())
                {
                    foreach (Component c in t.gameObject._components.ToArray()) DestroyComponent(c);
                    t.gameObject._destroyed = true;
                    _objects.Remove(t.gameObject);
                }
                go.transform._parent?._children.Remove(go.transform);
            }
            else if (obj is Component c) DestroyComponent(c);
        }

        static void DestroyComponent(Component c)
        {
            if (c._destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb._awoken) Invoke(mb, "OnDestroy");
                StopCoroutines(mb, null);
            }
            c._destroyed = true;
            if (!(c is Transform)) c.gameObject._components.Remove(c);
        }

        internal static void DestroyPending()
        {
            Object[] pending = _toDestroy.ToArray();
            _toDestroy.Clear();
            foreach (Object o in pending) DestroyNow(o);
        }

        #endregion

        #region coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var co = new Coroutine(owner, routine, method) { _frame = _frame };
            _coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (Coroutine co in _coroutines)
                if (co._owner == (object)owner && (method == null || co._method == method)) co._done = true;
        }

        static void Step(Coroutine co)
        {
            if (co._done) return;
            bool more;
            try
            {
                more = co._routine.MoveNext();
            }
            catch (Exception e)
            {
                co._done = true;
                Report(e);
                return;
            }
            if (co._done) return;
            if (!more) { co._done = true; return; }
            object y = co._routine.Current;
            co._waitFor = y is WaitForSeconds w ? (object)(Time.time + w._seconds) : y;
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (co._done) continue;
                if (co._owner._destroyed || !co._owner.gameObject.activeInHierarchy) { co._done = true; continue; }
                object w = co._waitFor;
                // Only null, WaitForSeconds and WaitForEndOfFrame ever resume here. Any other
                // yielded value, such as a Coroutine, an IEnumerator or an int, never becomes
                // ready, and a yielded float is read as an absolute Time.time. Unity waits for
                // nested coroutines and treats other plain values like null.
                bool ready = endOfFrame
                    ? w is WaitForEndOfFrame
                    : !(w is WaitForEndOfFrame) && co._frame != _frame
                      && (w == null || (w is float until && Time.time >= until));
                if (!ready) continue;
                co._frame = _frame;
                Step(co);
            }
            _coroutines.RemoveAll(c => c._done);
        }

        #endregion

        #region frame

        internal static void Frame(float deltaTime)
        {
            _frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate and the physics step run exactly once per frame with that frame's
            // deltaTime, whereas Unity runs them zero or more times per frame on its fixed
            // timestep.
            Send("FixedUpdate");
            Physics2D.Simulate();
            RunStarts();
            Input.Dispatch();
            RunStarts();
            Send("Update");
            StepCoroutines(false);
            StepCoroutines(true);
            DestroyPending();
            SceneManagement.SceneManager.LoadPending();
        }

        #endregion
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 60f;
        /// <summary>
        /// Time.time adds up whatever deltaTime the host passes, with no timeScale and no
        /// maximumDeltaTime clamp as Unity applies.
        /// </summary>
        public static float time { get; internal set; }
    }
}
