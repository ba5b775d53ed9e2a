// Stand-in for the Unity engine: the internal object registry and life cycle (not Unity API).
// Calls Awake/OnEnable/Start/Update/FixedUpdate/LateUpdate/OnDisable/OnDestroy by method name
// (public or private, as Unity does), runs coroutines and Invoke timers, and destroys at frame end.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
        private static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_noArg = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> s_byName = new Dictionary<(Type, string), MethodInfo[]>();
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void Register(GameObject go) { s_all.Add(go); }

        internal static void RegisterBehaviour(Behaviour b) { s_behaviours.Add(b); }

        /// <summary>Live root objects in creation order.</summary>
        internal static List<GameObject> Roots()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject g in s_all)
                if (!g.m_destroyed && !g.m_isAsset && g.m_transform.m_parent is null) r.Add(g);
            return r;
        }

        /// <summary>Every live object, roots in creation order, each tree depth first.</summary>
        internal static List<GameObject> AllLive()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject root in Roots()) Walk(root.m_transform, r);
            return r;
        }

        private static void Walk(Transform t, List<GameObject> into)
        {
            into.Add(t.m_gameObject);
            foreach (Transform c in t.m_children) Walk(c, into);
        }

        // ---------------- reflection helpers ----------------

        internal static MethodInfo FindNoArg(Type t, string name)
        {
            var key = (t, name);
            if (s_noArg.TryGetValue(key, out MethodInfo m)) return m;
            for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Object); k = k.BaseType)
            {
                m = k.GetMethod(name, Inst, null, Type.EmptyTypes, null);
                if (m != null) break;
            }
            s_noArg[key] = m;
            return m;
        }

        private static MethodInfo[] FindAll(Type t, string name)
        {
            var key = (t, name);
            if (s_byName.TryGetValue(key, out MethodInfo[] ms)) return ms;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type k = t; k != null && k != typeof(Object); k = k.BaseType)
                foreach (MethodInfo m in k.GetMethods(Inst))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
            ms = list.ToArray();
            s_byName[key] = ms;
            return ms;
        }

        internal static void Report(Exception e, string where)
        {
            if (e is TargetInvocationException tie && tie.InnerException != null) e = tie.InnerException;
            EngineDriver.s_exceptions.Add(e);
            Console.Error.WriteLine("[engine] exception in " + where + ": " + e);
        }

        /// <summary>Calls a no-argument method by name; false if the type has none.</summary>
        internal static bool CallNoArg(object target, string name)
        {
            MethodInfo m = FindNoArg(target.GetType(), name);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(target, null);
                // Any method found here that returns IEnumerator is started as a coroutine,
                // including Update, LateUpdate and FixedUpdate. Unity refuses those three as
                // coroutines and logs an error.
                if (r is System.Collections.IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { Report(e, target.GetType().Name + "." + name); }
            return true;
        }

        /// <summary>SendMessage/Invoke: a method by name taking no argument or one.</summary>
        internal static bool CallMessage(object target, string name, object value)
        {
            MethodInfo[] ms = FindAll(target.GetType(), name);
            if (ms.Length == 0) return false;
            MethodInfo pick = null;
            if (value == null) foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) { pick = m; break; }
            if (pick == null) foreach (MethodInfo m in ms)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { pick = m; break; }
            }
            if (pick == null) foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) { pick = m; break; }
            if (pick == null) pick = ms[0];
            try
            {
                object[] args = pick.GetParameters().Length == 0 ? null : new object[] { ConvertArg(value, pick.GetParameters()[0].ParameterType) };
                object r = pick.Invoke(target, args);
                if (r is System.Collections.IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { Report(e, target.GetType().Name + "." + name); }
            return true;
        }

        private static object ConvertArg(object v, Type t)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            try { return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture); } catch { return v; }
        }

        // ---------------- life cycle ----------------

        /// <summary>Awake (once) then OnEnable for a behaviour on an active object.</summary>
        internal static void Wake(Behaviour b)
        {
            if (b.m_destroyed) return;
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                CallNoArg(b, "Awake");
            }
            if (!b.m_destroyed && b.m_enabled && !b.m_onEnabled && b.m_gameObject.activeInHierarchy) CallEnable(b);
        }

        internal static void CallEnable(Behaviour b)
        {
            if (b.m_onEnabled) return;
            b.m_onEnabled = true;
            CallNoArg(b, "OnEnable");
        }

        internal static void CallDisable(Behaviour b)
        {
            if (!b.m_onEnabled) return;
            b.m_onEnabled = false;
            CallNoArg(b, "OnDisable");
        }

        /// <summary>The object just became active in the hierarchy: wake its tree (active parts) in tree order.</summary>
        internal static void Activate(GameObject go)
        {
            if (go.m_destroyed || !go.m_activeSelf) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is Behaviour b && !b.m_destroyed && go.activeInHierarchy) Wake(b);
            }
            foreach (Transform ch in go.m_transform.m_children.ToArray())
                if (go.activeInHierarchy) Activate(ch.m_gameObject);
        }

        /// <summary>The object just became inactive: OnDisable on its tree, coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is Behaviour b)
                {
                    CallDisable(b);
                    if (b is MonoBehaviour mb) Coroutines.StopAll(mb);
                }
            }
            foreach (Transform ch in go.m_transform.m_children.ToArray()) Deactivate(ch.m_gameObject);
        }

        // ---------------- destroy ----------------

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj is GameObject g) g.m_pendingDestroy = true;
            s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void ProcessDestroyQueue()
        {
            if (s_destroyQueue.Count == 0) return;
            float now = Time.time;
            var due = s_destroyQueue.FindAll(p => p.Value <= now);
            s_destroyQueue.RemoveAll(p => p.Value <= now);
            foreach (var p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                if (go.m_transform.m_parent is Transform p && !p.m_destroyed) p.m_children.Remove(go.m_transform);
                go.m_transform.m_parent = null;
                DestroyTree(go);
            }
            else if (obj is Transform t)
            {
                // Destroying a Transform destroys its whole object here. Unity refuses to destroy
                // a Transform and logs an error instead.
                DestroyNow(t.m_gameObject);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.m_gameObject?.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray()) if (c is Behaviour b) CallDisable(b);
            foreach (Transform ch in go.m_transform.m_children.ToArray()) DestroyTree(ch.m_gameObject);
            foreach (Component c in go.m_components.ToArray()) DestroyComponent(c);
            go.m_destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_destroyed) return;
            if (c is Behaviour b)
            {
                CallDisable(b);
                if (b is MonoBehaviour mb) { Coroutines.StopAll(mb); Invokes.CancelAll(mb); }
                if (b.m_awoken) CallNoArg(b, "OnDestroy");
            }
            c.m_destroyed = true;
        }

        /// <summary>Drops destroyed objects from the registries (called once a frame).</summary>
        internal static void Compact()
        {
            s_all.RemoveAll(g => g.m_destroyed);
            s_behaviours.RemoveAll(b => b.m_destroyed);
            BoxCollider.s_all.RemoveAll(b => b.m_destroyed);
        }

        /// <summary>Destroys every live root (except those kept by DontDestroyOnLoad when keepMarked).</summary>
        internal static void DestroyScene(bool keepMarked)
        {
            foreach (GameObject r in Roots())
                if (!(keepMarked && r.m_dontDestroy)) DestroyNow(r);
            Compact();
        }

        internal static void ResetAll()
        {
            foreach (GameObject r in Roots()) DestroyNow(r);
            // What the scene's OnDestroy calls made meanwhile (a manager made again on use, as
            // UnitySingleton.Instance does) goes too, with its components, so no script of this run
            // is still found alive in the next.
            foreach (GameObject g in s_all.ToArray())
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components) c.m_destroyed = true;
            }
            s_all.Clear();
            s_behaviours.Clear();
            BoxCollider.s_all.Clear();
            s_destroyQueue.Clear();
            Coroutines.Clear();
            Invokes.Clear();
        }

        // ---------------- the frame ----------------

        private static float s_fixedAccum;

        internal static void Frame()
        {
            Time.Advance();
            SceneLoader.Tick();

            Behaviour[] snap = s_behaviours.ToArray();
            foreach (Behaviour b in snap)
            {
                if (b is MonoBehaviour && !b.m_started && b.m_onEnabled && !b.m_destroyed)
                {
                    b.m_started = true;
                    CallNoArg(b, "Start");
                }
            }

            s_fixedAccum += Time.deltaTime;
            int guard = 0;
            Time.s_inFixedUpdate = true;
            // At most 10 FixedUpdate steps run per frame, and the rest of the backlog stays in
            // s_fixedAccum for later frames. Unity limits the catch-up by Time.maximumDeltaTime,
            // not by a step count.
            while (Time.fixedDeltaTime > 0f && s_fixedAccum >= Time.fixedDeltaTime - 1e-6f && guard++ < 10)
            {
                s_fixedAccum -= Time.fixedDeltaTime;
                RunPhase(snap, "FixedUpdate");
            }
            Time.s_inFixedUpdate = false;

            RunPhase(snap, "Update");
            Invokes.Tick();
            Coroutines.Tick(false);
            RunPhase(snap, "LateUpdate");
            Coroutines.Tick(true);
            ProcessDestroyQueue();
            Compact();
        }

        private static void RunPhase(Behaviour[] snap, string method)
        {
            foreach (Behaviour b in snap)
            {
                if (!(b is MonoBehaviour) || b.m_destroyed || !b.m_onEnabled || !b.m_started) continue;
                CallNoArg(b, method);
            }
        }
    }
}
