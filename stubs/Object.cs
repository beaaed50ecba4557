// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform). Not the engine: it keeps the hierarchy, the active state,
// the components and their lifecycle, so that the game's own code runs headless. See Runtime.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { if (!IsNull(o)) Runtime.QueueDestroy(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static Object Instantiate(Object original)
        {
            var go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null) return (Object)original.MemberwiseClone();
            var map = new Dictionary<Object, Object>();
            var clone = go.CloneInto(map);
            foreach (var pair in map) Cloner.Remap(pair.Key, pair.Value, map);
            clone.transform.SetParent(null, false);
            clone.BringUp();
            return original is GameObject ? clone : map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, asset;
        bool _activeSelf = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Runtime.roots.Add(this);
        }

        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return _activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (!was && activeInHierarchy) BringUp();
            else if (was && !activeInHierarchy) BringDown();
        }

        // Awake and OnEnable for this object and its children, as the engine does on activation.
        internal void BringUp()
        {
            if (!activeInHierarchy || destroyed) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Activate();
            foreach (var child in transform.children.ToArray()) child.gameObject.BringUp();
        }

        internal void BringDown()
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Deactivate();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject._activeSelf) child.gameObject.BringDown();
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            Attach(c);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.Activate();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t)
        {
            foreach (var c in components)
                if (!c.destroyed && t.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }
        /// <summary>
        /// Inactive children are searched too, unlike Unity, whose GetComponentsInChildren without
        /// includeInactive skips components on inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(list);
            return list.ToArray();
        }
        void Collect<T>(List<T> list)
        {
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in transform.children) child.gameObject.Collect(list);
        }

        internal GameObject CloneInto(Dictionary<Object, Object> map)
        {
            // The copy keeps the name unchanged, whereas Unity's Instantiate names the root clone
            // with "(Clone)" appended.
            var copy = new GameObject(name);
            Runtime.roots.Remove(copy);
            copy._activeSelf = _activeSelf;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyFrom(transform);
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                // Every instance field is copied, private or not, whereas Unity's Instantiate
                // copies only serialized fields and leaves the others as the constructor sets
                // them.
                Cloner.CopyFields(c, cc);
                cc.destroyed = false;
                if (cc is MonoBehaviour m) m.ResetLifecycle();
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (var child in transform.children)
            {
                var cg = child.gameObject.CloneInto(map);
                cg.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            if (activeInHierarchy)
                foreach (var c in components.ToArray())
                    if (c is MonoBehaviour mb) mb.Deactivate();
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb) mb.CallDestroy();
                c.destroyed = true;
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Runtime.roots.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                var mb = this as MonoBehaviour;
                if (mb == null || !gameObject.activeInHierarchy || !mb.awoken) return;
                if (value) mb.Call("OnEnable"); else mb.Call("OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        bool onEnabledCalled;

        internal void ResetLifecycle() { awoken = started = onEnabledCalled = false; }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // As the engine does, a message method is found on the class or any base class, private or not.
        internal void Call(string method)
        {
            MethodInfo m;
            if (!messages.TryGetValue((GetType(), method), out m))
            {
                for (var t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                messages[(GetType(), method)] = m;
            }
            if (m == null) return;
            // As the engine does, an exception in one message is logged and the frame goes on.
            try { m.Invoke(this, null); }
            catch (TargetInvocationException e) { Runtime.Fail(e.InnerException); }
        }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled && !onEnabledCalled && gameObject.activeInHierarchy) { onEnabledCalled = true; Call("OnEnable"); }
        }

        internal void Deactivate()
        {
            if (onEnabledCalled) { onEnabledCalled = false; if (enabled) Call("OnDisable"); }
        }

        internal void CallDestroy() { if (awoken) Call("OnDestroy"); }

        internal void Tick(string method)
        {
            if (destroyed || !enabled || !gameObject.activeInHierarchy) return;
            if (!started) { started = true; Call("Start"); if (destroyed || !enabled || !gameObject.activeInHierarchy) return; }
            Call(method);
        }

    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles = Vector3.zero;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public Transform root { get { return _parent == null ? this : _parent.root; } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (_parent != null) _parent.children.Remove(this);
            else Runtime.roots.Remove(gameObject);
            _parent = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.destroyed) Runtime.roots.Add(gameObject);
            // Only the world position is kept, since this stub has no world rotation or scale to
            // keep; Unity's SetParent with worldPositionStays also keeps world rotation and scale.
            if (worldPositionStays) position = world;
        }

        Vector3 Scale { get { return _parent == null ? localScale : Vector3.Scale(_parent.Scale, localScale); } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        /// <summary>
        /// Rotation is ignored here: a point is only scaled by the parents and offset. Unity's
        /// TransformPoint also applies the rotations.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(Scale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = Scale, d = p - position;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        internal void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localScale = t.localScale;
            localEulerAngles = t.localEulerAngles;
        }
    }

    // Copies a component's fields into its clone and points references to objects inside the
    // cloned hierarchy at their clones, as Instantiate does.
    static class Cloner
    {
        internal static void CopyFields(object from, object to)
        {
            for (var t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, f.GetValue(from));
        }

        internal static void Remap(Object original, Object clone, Dictionary<Object, Object> map)
        {
            if (clone is GameObject || clone is Transform) return;
            for (var t = clone.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(clone);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(clone, mapped);
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m)) copy.SetValue(m, i);
                        f.SetValue(clone, copy);
                    }
                }
        }
    }
}
