// Stand-in for the Unity engine: the coroutine scheduler (internal, not Unity API).
// A coroutine runs at once up to its first yield, then is resumed by the frame loop:
// null/other values -> next frame, WaitForSeconds -> virtual time, WaitForEndOfFrame -> end of
// the frame, Coroutine -> when it ends, AsyncOperation -> when done, IEnumerator (also WWW) ->
// run nested.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (owner.m_destroyed || owner.m_gameObject is null || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return new Coroutine { m_done = true };
            }
            Coroutine co = new Coroutine { m_owner = owner, m_methodName = name, m_routine = routine };
            co.m_stack.Push(routine);
            s_running.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the coroutine until it waits or ends.</summary>
        private static void Step(Coroutine co)
        {
            while (!co.m_done)
            {
                if (co.m_stack.Count == 0) { Finish(co); return; }
                IEnumerator top = co.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Engine.Report(e, "coroutine " + (co.m_methodName ?? top.GetType().Name));
                    Finish(co);
                    return;
                }
                if (co.m_done) return; // stopped from inside
                if (!moved) { co.m_stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is CustomYieldInstruction cy)
                {
                    if (!cy.keepWaiting) continue;
                    co.m_wait = cy;
                }
                else if (cur is IEnumerator nested && !(cur is Coroutine))
                {
                    co.m_stack.Push(nested);
                    continue;
                }
                else if (cur is Coroutine other)
                {
                    if (other.m_done) continue;
                    co.m_wait = other;
                }
                else if (cur is WaitForSeconds ws)
                {
                    co.m_wait = ws;
                    co.m_resumeTime = Time.time + ws.m_Seconds;
                }
                else co.m_wait = cur; // null, numbers, WaitForEndOfFrame, AsyncOperation, ...
                co.m_resumeFrame = Time.frameCount + 1;
                return;
            }
        }

        private static void Finish(Coroutine co)
        {
            co.m_done = true;
            co.m_stack.Clear();
            s_running.Remove(co);
        }

        private static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.m_wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (Time.frameCount < co.m_resumeFrame && !(w is Coroutine)) return false;
            if (w is WaitForSeconds) return Time.time >= co.m_resumeTime - 1e-5f;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (w is Coroutine c) return c.m_done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        internal static void Tick(bool endOfFrame)
        {
            foreach (Coroutine co in s_running.ToArray())
            {
                if (co.m_done) continue;
                MonoBehaviour o = co.m_owner;
                if (o.m_destroyed || o.m_gameObject is null || o.m_gameObject.m_destroyed) { Finish(co); continue; }
                if (!Ready(co, endOfFrame)) continue;
                co.m_wait = null;
                Step(co);
            }
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in s_running.ToArray())
                if (ReferenceEquals(co.m_owner, owner) && co.m_methodName == name) Finish(co);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in s_running.ToArray())
                if (ReferenceEquals(co.m_owner, owner) && ReferenceEquals(co.m_routine, routine)) Finish(co);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && ReferenceEquals(routine.m_owner, owner)) Finish(routine);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_running.ToArray())
                if (ReferenceEquals(co.m_owner, owner)) Finish(co);
        }

        internal static void Clear()
        {
            foreach (Coroutine co in s_running) co.m_done = true;
            s_running.Clear();
        }

        internal static int Count { get { return s_running.Count; } }
    }

    internal static class Invokes
    {
        private sealed class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
            public bool cancelled;
        }

        private static readonly List<Entry> s_list = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float delay, float repeat)
        {
            s_list.Add(new Entry { owner = owner, method = method, time = Time.time + Math.Max(0f, delay), repeat = repeat });
        }

        internal static void Tick()
        {
            float now = Time.time;
            foreach (Entry e in s_list.ToArray())
            {
                if (e.cancelled) continue;
                if (e.owner.m_destroyed) { e.cancelled = true; continue; }
                if (e.time > now + 1e-5f) continue;
                if (e.repeat > 0f) e.time += e.repeat; else e.cancelled = true;
                // A method taking one parameter may be picked here and given a default argument.
                // Unity's Invoke calls only parameterless methods and logs an error for others.
                if (!Engine.CallMessage(e.owner, e.method, null))
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
            }
            s_list.RemoveAll(e => e.cancelled);
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (Entry e in s_list) if (ReferenceEquals(e.owner, owner) && e.method == method) e.cancelled = true;
        }

        internal static void CancelAll(MonoBehaviour owner)
        {
            foreach (Entry e in s_list) if (ReferenceEquals(e.owner, owner)) e.cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (Entry e in s_list)
                if (!e.cancelled && ReferenceEquals(e.owner, owner) && (method == null || e.method == method)) return true;
            return false;
        }

        internal static void Clear() { s_list.Clear(); }
    }
}
