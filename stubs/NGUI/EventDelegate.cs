// Stand-in for NGUI's EventDelegate (no NGUI here): a callback in a widget's notification list
// (onChange, onSubmit, onFinished).
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;
    public bool oneShot;

    public EventDelegate(Callback call) { mCallback = call; }

    /// <summary>
    /// A call of TARGET's method METHODNAME (no arguments, public or not), as the editor's
    /// notification lists hold it; views name such a link as `PATH:Component.Method`.
    /// </summary>
    public EventDelegate(MonoBehaviour target, string methodName)
    {
        System.Reflection.MethodInfo m = null;
        for (System.Type t = target.GetType(); t != null && m == null; t = t.BaseType)
            m = t.GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
        if (m == null) throw new System.ArgumentException(target.GetType().Name + " has no method " + methodName + "()");
        mCallback = () => { if (target != null && target.enabled) m.Invoke(target, null); };
    }

    public void Execute() { if (mCallback != null) mCallback(); }

    /// <summary>Runs every delegate in LIST; one-shot ones are removed after running.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null) continue;
            if (del.oneShot) list.Remove(del);
            del.Execute();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        foreach (EventDelegate del in list) if (del != null && del.mCallback == callback) return del;
        var d = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(d);
        return d;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list.RemoveAll(d => d != null && d.mCallback == callback) > 0;
    }
}
