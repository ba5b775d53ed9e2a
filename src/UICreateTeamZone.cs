/*
 * Form for creating a team. _Show activates it, caches the input labels and the zone popup once,
 * and refills the popup with zone names. Clicking create reads the label texts into a TeamZoneInfo
 * and sends it to the server; close and cancel only hide the form.
 */
using System;
using UnityEngine;

public class UICreateTeamZone : UIController
{
    UILabel labelZoneName;
    UILabel labelPersion;
    UILabel labelLevel;
    UILabel labelPower;
    UILabel labelDesc;
    UIPopupList popuList;
    bool bInit = false;
    public UICreateTeamZone()
    {
    }

    public void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        labelZoneName = transform.FindChild("Zone/input/label").GetComponent<UILabel>();
        labelPersion = transform.FindChild("Persion/input/label").GetComponent<UILabel>();
        labelLevel = transform.FindChild("Level/input/label").GetComponent<UILabel>();
        labelPower = transform.FindChild("Power/input/label").GetComponent<UILabel>();
        labelDesc = transform.FindChild("Desc/input/label").GetComponent<UILabel>();
        popuList = transform.FindChild("Zone/btn_chooseZone").GetComponent<UIPopupList>();
    }

    /// <summary>
    /// The list is cleared first so repeated _Show calls add no duplicates. Only zones whose
    /// ZoneType is 8 are added, by their localized name, in the order the config dictionary yields
    /// them.
    /// </summary>
    public void AddZoneNameItems()
    {
        popuList.items.Clear();
        foreach (ZoneInfo zoneInfo in UnitySingleton<DataManager>.Instance.ZoneInfoConfig.Values)
        {
            if (zoneInfo.ZoneType == 8)
            {
                popuList.items.Add(UnitySingleton<DataManager>.Instance.GetString(zoneInfo.ZoneName));
           }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        // Only clicks are acted on; the other event cases do nothing.
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            case EUIEvent.OnMouseOver:
                break;
            case EUIEvent.OnMouseOut:
                break;
            case EUIEvent.OnPress:
                break;
            case EUIEvent.OnRelease:
                break;
            case EUIEvent.OnDoubleClick:
                break;
            case EUIEvent.OnPopChange:
                break;
            case EUIEvent.OnPopSelect:
                break;
            case EUIEvent.OnDrag:
                break;
            case EUIEvent.OnDragUnPress:
                break;
        }
    }
    void _OnClick(string name)
    {
        if(name.Equals("btn_createclose"))
        {
            _Hide();
        }
        else if(name.Equals("btn_canelCreateTeam"))
        {
            _Hide();
        }
        else if (name.Equals("btn_CreateTeam"))
        {
            // Each number is parsed from its label with TryParse, which leaves 0 on failure, so an
            // empty or non-numeric field such as "abc" is sent as 0. memberCount is not set, and
            // the form stays open after sending.
            com.game.proto.TeamZoneInfo zoneinfo = new com.game.proto.TeamZoneInfo();
            zoneinfo.activeName = labelZoneName.text;
            int power = 0;
            Int32.TryParse(labelPower.text, out power);
            zoneinfo.fightMin = power;
            int mcount = 0;
            Int32.TryParse(labelPersion.text, out mcount);
            zoneinfo.memberMaxCount = mcount;
            zoneinfo.tips = labelDesc.text;
            int lv = 0;
            Int32.TryParse(labelLevel.text, out lv);
            zoneinfo.levelMin = lv;
            UnitySingleton<NetManager>.Instance.SendReqCreateTeam(zoneinfo);
        }
    }
    /// <summary>
    /// Init must run before AddZoneNameItems, because the popup reference is only found in Init.
    /// </summary>
    public void _Show()
    {
        gameObject.SetActive(true);
        Init();
        AddZoneNameItems();
    }
    public void _Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnPopupChoose(string value)
    {

    }
}
