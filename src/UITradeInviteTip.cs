/*
 * Shows pending invitations one at a time from DataManager.waitInviteInfos, always displaying the
 * head of that list. Show activates the tip only when at least one entry is waiting. Both buttons
 * remove the head and then show the next entry, or hide the tip when none remain.
 */
using System;
using UnityEngine;
using com.game.proto;

public class UITradeInviteTip : UIController
{
    private long tradeID=0;
    private long inviteID = 0;
    private UILabel labTip;

    bool bInit = false;

    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;
        labTip = transform.Find("Tips_Word/Label_Tips").GetComponent<UILabel>();
    }

    public void Show()
    {
        // With an empty list the tip keeps its current active state.
        if (UnitySingleton<DataManager>.Instance.waitInviteInfos.Count < 1)
        {
            return;
        }
        gameObject.SetActive(true);
        _SetData(UnitySingleton<DataManager>.Instance.waitInviteInfos[0]);//用正在邀请的CDATA传
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "btn_OK":
                SendOK(1);
                break;
            case "btn_Cancel":
                SendOK(0);
                break;
        }
    }


    /// <summary>
    /// The head is removed only if present, so a click with an empty list just hides the tip.
    /// </summary>
    private void SendOK(byte type)
    {
        if (UnitySingleton<DataManager>.Instance.waitInviteInfos.Count > 0)
        {
            UnitySingleton<DataManager>.Instance.waitInviteInfos.RemoveAt(0);
        }
        if(UnitySingleton<DataManager>.Instance.waitInviteInfos.Count > 0)
        {
            _SetData(UnitySingleton<DataManager>.Instance.waitInviteInfos[0]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置UI数据
    /// </summary>
    /// <param name="info"></param>
    void _SetData(InviteInformation info)
    {
        InitCompent();

        // The family and inviter ids of the displayed entry are kept in fields.
        tradeID = info.familyid;
        inviteID = info.inviterid;

        // The localized template's $1$, $2$ and $3$ markers take the name, rank and level.
        string strtext = UnitySingleton<DataManager>.Instance.GetString(700151);
        strtext = strtext.Replace("$1$", info.familyname);
        strtext = strtext.Replace("$2$", info.familyRank.ToString());
        strtext = strtext.Replace("$3$", info.familyLevel.ToString());
        labTip.text = strtext;
    }
}
