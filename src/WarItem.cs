/*
 * Wraps one cloned row of the battle list. Init binds its widgets once, SetInfo fills them and
 * keeps the WarInfoItem that UIWar reads back on clicks and joins, and SetShow toggles the row.
 */
using UnityEngine;

public class WarItem 
{
    UIToggle CheckObj;
    UISprite Icon;
    UILabel NameLabel;
    UILabel OpenLabel;
    UILabel NumLabel;
    GameObject Obj;

    /// <summary>
    /// Entry last passed to SetInfo; UIWar reads it when a row is clicked or joined.
    /// </summary>
    public WarInfoItem Info;
    bool binit = false;
    public void Init(GameObject itemObj)
    {
        if (!binit)
        {
            binit = true;
            Obj = itemObj;
            CheckObj = itemObj.GetComponent<UIToggle>();
            Icon = itemObj.transform.FindChild("Icon").GetComponent<UISprite>();
            NameLabel = itemObj.transform.FindChild("NameLabel").GetComponent<UILabel>();
            OpenLabel = itemObj.transform.FindChild("OpenLabel").GetComponent<UILabel>();
            NumLabel = itemObj.transform.FindChild("NumLabel").GetComponent<UILabel>();
        }
        
    }

    public void SetCheck(bool bcheck)
    {
        CheckObj.value = bcheck;
    }

    public void SetInfo(WarInfoItem info)
    {
        Info = info;
        Icon.spriteName = info.IconName;
        NameLabel.text = UnitySingleton<DataManager>.Instance.GetString(info.NameID);
        // The join count is split evenly between the two sides: 10 gives "5 Vs 5" and an odd 7
        // rounds down to "3 Vs 3".
        NumLabel.text = (info.JionNum/2).ToString() + " Vs " + (info.JionNum/2).ToString();
        // BOpen 1 shows the open text; any other value shows string 700044, the same text UIWar
        // uses for a closed entry.
        OpenLabel.text = UnitySingleton<DataManager>.Instance.GetString(Info.BOpen == 1 ? 700372 : 700044);
    }

    public void SetShow(bool bshow)
    {
        Obj.SetActive(bshow);
    }
}
