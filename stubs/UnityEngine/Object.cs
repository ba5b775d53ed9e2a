// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object.
// Holds the name, the "destroyed" state (== null after Destroy, as Unity does) and the static
// Instantiate / Destroy / DontDestroyOnLoad entry points.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string m_name;
        internal bool m_destroyed;

        public Object() { }

        public string name
        {
            get { return this is Component c && !(c.m_gameObject is null) ? ((Object)c.m_gameObject).m_name : m_name; }
            set { if (this is Component c && !(c.m_gameObject is null)) ((Object)c.m_gameObject).m_name = value; else m_name = value; }
        }

        public HideFlags hideFlags { get; set; }

        internal static bool IsNull(Object o) { return o is null || o.m_destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>
        /// Two distinct destroyed objects are unequal here, unlike Unity, where Equals treats both
        /// as null.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is null) return m_destroyed;
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Clone(original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.QueueDestroy(obj, t);
        }

        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject ?? (target as Component)?.m_gameObject;
            if (go is null) return;
            Transform t = go.transform;
            while (!(t.m_parent is null)) t = t.m_parent;
            t.m_gameObject.m_dontDestroy = true;
        }
    }
}
