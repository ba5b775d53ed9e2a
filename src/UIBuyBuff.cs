/*
 * Shows a prompt to buy a buff for a tower floor with either of two currencies, and sends the
 * chosen currency and floor to the server.
 */
using UnityEngine;
using com.game.proto;

public class UIBuyBuff : UIWindow
{
    private UILabel DescLabel;
    private bool bInit = false;
    private BrushTowerItem CurInfo;
    private string goldcost = string.Empty;
    private string gemcost = string.Empty;

    private void InitCompent()
    {
        if (bInit) return;
        bInit = true;

        DescLabel = transform.FindChild("DescLabel").GetComponent<UILabel>();
    }

    /// <summary>
    /// The window opens only when both cost strings are non-empty. Each is split on '=' and the
    /// part after the first '=' is shown, for example "x=150" gives "150", so a cost string without
    /// '=' throws.
    /// </summary>
    public void SetInfo(BrushTowerItem Info)
    {
        if (!string.IsNullOrEmpty(Info.GemCost) && !string.IsNullOrEmpty(Info.GoldCost))
        {
            Show();
            CurInfo = Info;
            goldcost = Info.GoldCost.Split('=')[1];
            gemcost = Info.GemCost.Split('=')[1];
            // The description format gets the gold cost first and the gem cost second.
            DescLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(Info.DescStrID), goldcost, gemcost);
        }
    }

    public override void Show()
    {
        InitCompent();
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        }
    }

    private void _OnClick(string BtnName)
    {
        switch (BtnName)
        {
            case "Btn_Close":
                {
                    Hide();
                }
                break;
            case "Btn_GoldBuy":
                {
                    SendBuyBuff(1);
                }
                break;
            case "Btn_GemBuy":
                {
                    SendBuyBuff(2);
                }
                break;
        }
    }
    
    /// <summary>
    /// Hides first, then sends costType 1 for the gold button or 2 for the gem button, with
    /// CurInfo.Index as the floor. CurInfo is set only by a SetInfo call that opened the window.
    /// </summary>
    private void SendBuyBuff(int type)
    {
        Hide();
        ReqSweepTowerBuffMessage msg = new ReqSweepTowerBuffMessage();
        msg.costType = type;
        msg.towerFloor = CurInfo.Index;
        UnitySingleton<NetManager>.Instance.GetGameNet().
        Send(ProtobufSerializer.Instance.
        ProtobufSerToBytes<ReqSweepTowerBuffMessage>(msg, (int)msg.msgID));
    }
}
