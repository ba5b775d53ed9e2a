/*
 * A confirmation dialog with a text and a check box that reports the user's choice back to a
 * caller. InitData opens it, fills the text and unticks the box; an OK or cancel click passes the
 * type, the box state and the button to the stored UIController's OnCheckMessageTips and then
 * closes the dialog.
 */
using UnityEngine;

public class UICheckTips : UIWindow 
{
    SpritLabel DescLabel;
    UIController uiRoot;
    UIToggle Check;
    /// <summary>
    /// bInit limits the child lookups to one run; bShow stops Show from running again while the
    /// dialog is open.
    /// </summary>
    bool bInit = false;
    int Curtype;
    bool bShow = false;

    public override void Show()
    {
        if (bShow == true)
            return;
        bShow = true;    
        InitCompent();

        base.Show();
    }

    public override void Hide()
    {
        uiRoot = null;
        Curtype = 0;
        bShow = false;
        base.Hide();
        UIManager.Instance.bShowCheckTips = false;
    }

    void InitCompent()
    {
        uiRoot = null;
        Curtype = 0;
        if (bInit == true)
            return;
        bInit = true;
        
        DescLabel = transform.FindChild("SpritLabel").GetComponent<SpritLabel>();
        Check = transform.FindChild("Checkbox").GetComponent<UIToggle>();
        
    }

    public void InitData(int type, string str, UIController root)
    {
        // Show must come first: when the dialog was closed, its InitCompent clears uiRoot and
        // Curtype, so assigning them afterwards keeps the new caller.
        Show();
        Curtype = type;
        uiRoot = root;
        // An empty str makes the text come from DataManager under the same type id.
        if (str.Equals(string.Empty) == true)
        {            
            DescLabel.SetText(DataManager.Instance.GetString(type));
        }
        else
        {
            DescLabel.SetText(str);
        }
        Check.value = false;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_OK":

                // With no caller the click only closes the dialog.
                if (uiRoot != null)
                {
                    uiRoot.OnCheckMessageTips(Curtype, Check.value,EBtnType.OK);
                }
                Hide();
                break;
            case "Btn_Cacel":
                if (uiRoot != null)
                {
                    uiRoot.OnCheckMessageTips(Curtype, Check.value,EBtnType.Cancel);
                }
                Hide();
                break;
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UICHECKTIPS;
    }
}
