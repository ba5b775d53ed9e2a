/*
 * Fills one row of a trade join-request list from an AuditTradePlayer record and lets the player
 * answer that request. SetData finds the row's labels and head sprite on first use, shows the
 * applicant's details and stores playerid. The OK and Cancel buttons go through OnUIEvent to
 * SendAudit, which sends a ReqGuildReplyJoinMessage for the stored id.
 */
using UnityEngine;

public class Item_TradeAudit : UIController
{
    private bool bInit = false;
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labLv = transform.FindChild("Label_LV").GetComponent<UILabel>();
        labFight = transform.FindChild("Label_FightVale").GetComponent<UILabel>();
        labRank = transform.FindChild("Label_Rank").GetComponent<UILabel>();
        head = transform.FindChild("head/head").GetComponent<UISprite>();
    }


    private UILabel labName;
    private UILabel labLv;
    private UILabel labFight;
    private UILabel labRank;
    long playerid;
    private UISprite head;
    public void SetData(AuditTradePlayer data)
    {
        InitCompent();
        labName.text = data.szApplyerName;
        labLv.text = data.level.ToString();
        labFight.text = data.nFightPower.ToString();
        labRank.text = data.nRank.ToString();
        playerid = data.playerid;

        // Occupation picks the head sprite, and a value outside 1 to 5 leaves the sprite the row
        // showed before.
        switch (data.occp)
        {
            case 1:
                head.spriteName = "FR_chara3";
                break;
            case 2:
                head.spriteName = "FR_chara4";
                break;
            case 3:
                head.spriteName = "FR_chara2";
                break;
            case 5:
                head.spriteName = "FR_chara1";
                break;
            case 4:
                head.spriteName = "FR_chara5";
                break;
        }
    }

    /// <summary>
    /// playerid comes from the last SetData call and is still 0 if SetData never ran.
    /// </summary>
    void SendAudit(int type)
    {
        com.game.proto.ReqGuildReplyJoinMessage msg = new com.game.proto.ReqGuildReplyJoinMessage();

        msg.playerId = playerid;
        // A type of 1 agrees to the request and any other value refuses it, and the two messages
        // differ only in Agreed.
        if (type == 1)
        {
            msg.Agreed = true;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, msg.msgID));
        }
        else
        {
            msg.Agreed = false;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, msg.msgID));
        }
        // The pending join count drops by one after either reply.
        UnitySingleton<DataManager>.Instance.TradeJoinCount--;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_OK":
                SendAudit(1);
                break;
            case "Btn_Cancel":
                SendAudit(0);
                break;
        }
    }
}
