// Stand-in for the Unity engine: GameObject. Holds its components, active flag, tag and layer;
// static Find/FindWithTag look among live (scene) objects; activation runs the life cycle.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_isAsset;        // root of a loaded asset (prefab/view): not in the scene, no life cycle
        internal bool m_dontDestroy;    // root marked by DontDestroyOnLoad
        internal bool m_pendingDestroy;
        private string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_isAsset = asset;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!asset) Engine.Register(this);
        }

        public Transform transform { get { return m_transform; } }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Any value is kept here. Unity accepts only layers 0 to 31 and reports an error
        /// otherwise.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is taken with no check that the tag is defined. Unity throws when an
        /// undefined tag is set.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }

        public bool CompareTag(string tag) { return m_tag == tag; }

        public bool activeSelf { get { return m_activeSelf; } }

        /// <summary>True when this object and all its parents are active and it lives in the scene (not an asset).</summary>
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed) return false;
                Transform t = m_transform;
                while (true)
                {
                    GameObject g = t.m_gameObject;
                    if (!g.m_activeSelf) return false;
                    if (t.m_parent is null) return !g.m_isAsset;
                    t = t.m_parent;
                }
            }
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (!was && now) Engine.Activate(this);
            else if (was && !now) Engine.Deactivate(this);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform c in m_transform.m_children.ToArray()) c.m_gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// The engine makes a component without arguments; a script that only declares a constructor
        /// with parameters gets that constructor with default arguments.
        /// </summary>
        static Component NewComponent(Type type)
        {
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return (Component)Activator.CreateInstance(type, true);
            ConstructorInfo ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(k => k.GetParameters().Length).First();
            object[] args = ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            return (Component)ctor.Invoke(args);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_transform;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && GetComponent(rt) is null) AddComponent(rt);
            }
            Component c = NewComponent(componentType);
            c.m_gameObject = this;
            m_components.Add(c);
            if (c is Behaviour b) Engine.RegisterBehaviour(b);
            if (activeInHierarchy && c is Behaviour b2) Engine.Wake(b2);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && TypeNameMatches(c.GetType(), type)) return c;
            return null;
        }

        private static bool TypeNameMatches(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
                if (t.Name == name || t.FullName == name) return true;
            return false;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(type, false, list);
            return list.Count > 0 ? list[0] : null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, list);
            T[] r = new T[list.Count];
            for (int i = 0; i < r.Length; i++) r[i] = (T)(object)list[i];
            return r;
        }

        internal void CollectInChildren(Type type, bool includeInactive, List<Component> into)
        {
            if (!includeInactive && !m_activeSelf) return;
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) into.Add(c);
            foreach (Transform ch in m_transform.m_children)
                ch.m_gameObject.CollectInChildren(type, includeInactive, into);
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_transform; !(t is null); t = t.m_parent)
            {
                Component c = t.m_gameObject.GetComponent(type);
                if (!(c is null)) return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>()
        {
            List<T> list = new List<T>();
            for (Transform t = m_transform; !(t is null); t = t.m_parent) list.AddRange(t.m_gameObject.GetComponents<T>());
            return list.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed || !(c is MonoBehaviour)) continue;
                if (Engine.CallMessage(c, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // Each object sends with DontRequireReceiver and options only passes down the tree, so
            // this stub never logs a missing receiver. Unity logs one under RequireReceiver when
            // nothing in the tree receives the message.
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform ch in m_transform.m_children.ToArray())
                if (ch.m_gameObject.activeInHierarchy) ch.m_gameObject.BroadcastMessage(methodName, value, options);
        }

        // ---- static finds (live, active objects only) ----

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                string p = name.TrimStart('/');
                int slash = p.IndexOf('/');
                string rootName = slash < 0 ? p : p.Substring(0, slash);
                foreach (GameObject r in Engine.Roots())
                {
                    if (r.name != rootName || !r.activeInHierarchy) continue;
                    if (slash < 0) return r;
                    Transform t = r.m_transform.Find(p.Substring(slash + 1));
                    if (!(t is null) && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
                }
                if (name.StartsWith("/")) return null;
                // a relative path may start below a root: search every active object
                foreach (GameObject g in Engine.AllLive())
                {
                    if (!g.activeInHierarchy) continue;
                    Transform t = g.m_transform.Find(p);
                    if (!(t is null) && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
                }
                return null;
            }
            foreach (GameObject g in Engine.AllLive())
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        /// <summary>
        /// A tag that is not defined just finds nothing here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.AllLive())
                if (g.m_tag == tag && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in Engine.AllLive())
                if (g.m_tag == tag && g.activeInHierarchy) list.Add(g);
            return list.ToArray();
        }
    }
}
