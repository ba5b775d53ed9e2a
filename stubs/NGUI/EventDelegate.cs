// Stand-in for NGUI's EventDelegate (no NGUI here): a callback in a widget's notification list
// (onChange, onSubmit, onFinished), set by code or, as NGUI's editor does, by a view.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;
    readonly UnityEngine.MonoBehaviour mTarget;
    readonly string mMethodName;
    readonly object[] mArgs;
    public bool oneShot;

    public EventDelegate(Callback call) { mCallback = call; }

    /// <summary>
    /// A delegate set in the editor: calls METHODNAME of TARGET with ARGS (NGUI's target, method
    /// name and parameters). Views write it `field=PATH:Method` or `field=PATH:Method(ARGPATH)`.
    /// </summary>
    public EventDelegate(UnityEngine.MonoBehaviour target, string methodName, UnityEngine.Object[] args)
    {
        mTarget = target;
        mMethodName = methodName;
        mArgs = args;
    }

    public void Execute()
    {
        if (mCallback != null) mCallback();
        else if (mTarget != null)
            mTarget.GetType().GetMethod(mMethodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic).Invoke(mTarget, mArgs);
    }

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
