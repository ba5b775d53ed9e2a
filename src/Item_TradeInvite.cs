/*
 * Shows one candidate in a trade invite list and sends an invite to that candidate. SetData fills
 * the labels and shows the invite button. Any UI event on the row calls SendInvite, which hides
 * the button, sets bSend and sends a ReqGuildInviteMessage carrying the name shown in labName.
 */
using UnityEngine;

public class Item_TradeInvite : UIController
{
    private UILabel labName;
    private UILabel labLv;
    private UILabel labRank;
    private UILabel labFP;
    bool bSend = false;
    GameObject objBtn;
    bool bInit;
    void InitCompnent()
    {
        if (bInit)
            return;
        bInit = true;
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labLv = transform.FindChild("Label_Lv").GetComponent<UILabel>();
        labRank = transform.FindChild("Label_Rank").GetComponent<UILabel>();
        labFP = transform.FindChild("Label_FP").GetComponent<UILabel>();
        objBtn = transform.FindChild("Btn_Invite").gameObject;
        bSend = false;
    }
    public void SetData(TradeInviteInfo info)
    {
        InitCompnent();
        // Clearing bInit makes the next SetData run InitCompnent again, which looks the children
        // up anew and resets bSend, so a row given new data can send again.
        bInit = false;
        objBtn.SetActive(true);
        labName.text = info.szCharName;
        labLv.text = info.level.ToString();
        labFP.text = info.nFightPower.ToString();
        // A rank of 0 shows the localized text 700153 instead of a number.
        if (info.nRank != 0)
            labRank.text = info.nRank.ToString();
        else
            labRank.text = UnitySingleton<DataManager>.Instance.GetString(700153);
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        SendInvite();
    }
    public void SendInvite()
    {
        if (bSend) { return; }
        bSend = true;
        objBtn.SetActive(false);
        com.game.proto.ReqGuildInviteMessage msg = new com.game.proto.ReqGuildInviteMessage();
        msg.playerName = labName.text;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, msg.msgID));
    }

}
