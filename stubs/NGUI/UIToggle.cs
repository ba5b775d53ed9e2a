// Stand-in for NGUI's UIToggle (no NGUI here): a checkbox / radio button holding its state.
// Toggles with the same non-zero group are exclusive: turning one on turns the others off, and a
// grouped toggle cannot be turned off directly. A click (OnClick) flips it.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> sEnabled = new List<UIToggle>();

    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;
    bool mStarted;

    /// <summary>Before Start the value is startsActive (setting it sets startsActive), as in NGUI.</summary>
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) { startsActive = value; return; }
            if (group == 0 || value) Set(value, true);
        }
    }

    void OnEnable() { if (!sEnabled.Contains(this)) sEnabled.Add(this); }
    void OnDisable() { sEnabled.Remove(this); }

    void Start()
    {
        mStarted = true;
        mIsActive = !startsActive;
        Set(startsActive, false);
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state, bool notify)
    {
        if (mIsActive == state) return;
        if (state && group != 0)
        {
            foreach (UIToggle t in sEnabled.ToArray())
                if (t != this && t != null && t.group == group && t.mIsActive) t.Set(false, notify);
        }
        mIsActive = state;
        if (notify) EventDelegate.Execute(onChange);
    }
}
