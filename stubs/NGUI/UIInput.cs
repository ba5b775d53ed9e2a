// Stand-in for NGUI's UIInput (no NGUI here): an edit field holding its text; typing comes from
// UIInputDriver.Type. Its label (the child UILabel unless set) shows the value.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    string mValue = "";
    string mDefaultText = "";

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (mValue == value) return;
            mValue = value;
            FindLabel();
            if (label != null) label.text = mValue == "" ? mDefaultText : mValue;
            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>The hint the label shows while the value is empty.</summary>
    public string defaultText
    {
        get { return mDefaultText; }
        set
        {
            mDefaultText = value ?? "";
            FindLabel();
            if (label != null && mValue == "") label.text = mDefaultText;
        }
    }

    /// <summary>What confirming the field (Enter) does: runs onSubmit.</summary>
    public void Submit() { EventDelegate.Execute(onSubmit); }

    void Awake() { FindLabel(); }

    void FindLabel()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
    }
}
