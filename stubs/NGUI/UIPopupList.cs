// Stand-in for NGUI's UIPopupList (no NGUI here): a drop-down holding its items and the selected
// value; no list pops up. Choosing comes from UIInputDriver.Type on the popup's object.
using System.Collections.Generic;

public class UIPopupList : UIWidgetContainer
{
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string mValue;

    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }
}
