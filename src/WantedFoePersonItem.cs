/*
 * A clickable name entry in the foe list. A click copies its label text into the wanted panel's
 * person input and then hides the foe and money panel.
 */
using UnityEngine;

public class WantedFoePersonItem : UIController
{
    UILabel labelname;
    bool bInit = false;
    /// <summary>
    /// Lazy lookup, so SetFoeName works without any earlier setup call.
    /// </summary>
    void Init()
    {
        if (bInit == true)
        {
            return;
        }
        bInit = true;
        labelname = transform.FindChild("name").GetComponent<UILabel>();
    }

    public void SetFoeName(string name)
    {
        Init();
        labelname.text = name;
    }



    #region UIEvent

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            default:
                break;
        }
    }

    #endregion

    #region OnClick


    void _OnClick(string name)
    {
        // The name is read back from the label text; nothing else stores it.
        UnitySingleton<UIManager>.Instance.SetWantedPanelInputPerson(labelname.text);
        UnitySingleton<UIManager>.Instance.HideFoeMoneyPanel();
    }

    #endregion
}
