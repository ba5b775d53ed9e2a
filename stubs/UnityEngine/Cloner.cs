// Stand-in for the Unity engine: what Object.Instantiate does (internal, not Unity API).
// Copies a GameObject tree with its components; component fields are copied by reflection and
// references into the copied tree are pointed at the copy. Delegates, dictionaries and
// [NonSerialized] fields are not copied (they keep the new component's initial values), as Unity
// does not serialize them. The copy is a live scene root; it wakes after it is complete.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original)
        {
            if (original is GameObject go) return CloneTree(go, null);
            if (original is Component c)
            {
                Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
                CloneTree(c.m_gameObject, map);
                return map.TryGetValue(c, out Object r) ? r : null;
            }
            // This is only a shallow copy. Array and list fields stay shared with the original,
            // where Unity's serialized copy of the asset would get its own.
            Object copy = (Object)CloneMemberwise(original);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static object CloneMemberwise(object o)
        {
            MethodInfo mc = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return mc.Invoke(o, null);
        }

        internal static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            if (map == null) map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyObjects(original, null, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            bool active = original.m_activeSelf;
            root.m_activeSelf = false;
            root.SetActive(active);
            return root;
        }

        private static GameObject CopyObjects(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_activeSelf = parent is null ? false : src.m_activeSelf;
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.hideFlags = src.hideFlags;
            map[src] = dst;
            map[src.m_transform] = dst.m_transform;
            if (!(parent is null))
            {
                dst.m_transform.m_parent = parent;
                parent.m_children.Add(dst.m_transform);
            }
            dst.m_transform.CopyLocalFrom(src.m_transform);
            foreach (Component sc in src.m_components)
            {
                if (sc is Transform || sc.m_destroyed) continue;
                Component dc = (Component)Activator.CreateInstance(sc.GetType(), true);
                dc.m_gameObject = dst;
                dst.m_components.Add(dc);
                if (sc is Behaviour sb && dc is Behaviour db)
                {
                    db.m_enabled = sb.m_enabled;
                    Engine.RegisterBehaviour(db);
                }
                map[sc] = dc;
                pairs.Add(new KeyValuePair<Component, Component>(sc, dc));
            }
            foreach (Transform ch in src.m_transform.m_children)
                if (!ch.m_destroyed) CopyObjects(ch.m_gameObject, dst.m_transform, map, pairs);
            return dst;
        }

        private static FieldInfo[] FieldsOf(Type t)
        {
            if (s_fields.TryGetValue(t, out FieldInfo[] fs)) return fs;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Object); k = k.BaseType)
            {
                // Private fields without SerializeField are copied too. Unity leaves them at the
                // new component's initial values.
                foreach (FieldInfo f in k.GetFields(Inst))
                {
                    if (f.IsInitOnly && f.IsLiteral) continue;
                    if (f.IsNotSerialized) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    Type ft = f.FieldType;
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() != typeof(List<>) && typeof(IEnumerable).IsAssignableFrom(ft)) continue; // dictionaries, sets, queues
                    if (typeof(IDictionary).IsAssignableFrom(ft)) continue;
                    list.Add(f);
                }
            }
            fs = list.ToArray();
            s_fields[t] = fs;
            return fs;
        }

        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                object v = f.GetValue(src);
                try { f.SetValue(dst, Remap(v, map)); }
                catch (Exception) { /* read-only or incompatible: keep the initial value */ }
            }
        }

        private static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array arr && !(v is string))
            {
                Array copy = (Array)arr.Clone();
                if (arr.Rank == 1 && !arr.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in src) copy.Add(Remap(e, map));
                return copy;
            }
            return v;
        }
    }
}
