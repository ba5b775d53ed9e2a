/*
 * Shows a dialog that offers three ways to reach a chosen map: a teleport that uses the player's
 * remaining VIP uses, a teleport with costType 3 after a confirm box, and path-finding.
 * ShowTransmit stores the target map id and fills the description. Every route that leaves sends
 * its request or path-finds to that stored id, then closes this window and all others. Show finds
 * the labels once and refreshes the VIP count line each time it runs.
 */
using com.game.proto;
using UnityEngine;

public class UIMapTransmit : UIWindow
{
    private bool bInit;
    private UILabel VipLabel;
    private UILabel Label;

    /// <summary>
    /// This is the target map for every request, and it stays 0 until ShowTransmit runs.
    /// </summary>
    int CurMap = 0;
    int cancostnum = 0;

    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            VipLabel = transform.FindChild("Btn_VipTransmit/VipLable").GetComponent<UILabel>();
            Label = transform.FindChild("Label").GetComponent<UILabel>();
        }
    }
    public void ShowTransmit(int mapid)
    {
        // Show must run first because it finds Label, which the switch below writes.
        Show();
        CurMap = mapid;
        // Each listed id picks its own name string key for the 750200 template, with "Safety area"
        // or "PK area" as the second argument. An id that is not listed leaves the previous text
        // in place.
        switch (CurMap)
        {
            case 101:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600006), "Safety area");
                break;
            case 201:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600007), "PK area");
                break;
            case 401:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600008), "Safety area");
                break;
            case 501:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600009), "PK area");
                break;
            case 601:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600010), "PK area");
                break;
            case 701:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600011), "PK area");
                break;
            case 801:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600047), "PK area");
                break;
            case 901:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600119), "PK area");
                break;
            case 1001:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600216), "PK area");
                break;
            case 1101:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600291), "PK area");
                break;
            case 1201:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600314), "PK area");
                break;
            case 1301:
                Label.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750200), UnitySingleton<DataManager>.Instance.GetString(600319), "PK area");
                break;
            default:
                break;
        }
    }
    public override void Show()
    {
        base.Show();
        InitCompent();
        // The VIP line is rebuilt on every Show from PlayerManager's current count, so it reflects
        // uses spent since the window was last open.
        ShowVipTransmit(UnitySingleton<PlayerManager>.Instance.VipTranTimes);
    }

    public void ShowVipTransmit(int num)//Vip瞬移
    {
        string temp = string.Empty;
        string tip = string.Empty;
        int vip = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel;
        int vipTransmit = 0;
        // Players at VIP level 0 see 0/0, and the privilege table is not queried for them.
        if (vip == 0)
        {
            temp = "0/0";
        }
        else
        {
            // Privilege 8 for the current VIP level gives the shown maximum. For example, num 2
            // with a value of 5 shows 2/5.
            vipTransmit = (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(vip, 8);
            temp = num + "/" + vipTransmit;
        }
        tip = UnitySingleton<DataManager>.Instance.GetString(700263);
        VipLabel.text = string.Format(tip, temp);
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

    private void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_VipTransmit":
                {
                    // With no uses left, only a tip shows and the dialog stays open.
                    if (UnitySingleton<PlayerManager>.Instance.VipTranTimes == 0)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, DataManager.Instance.GetString(710452));
                        return;
                    }
       
                    ReqUseFlyMessage req = new ReqUseFlyMessage();
                    req.mapId = CurMap;
                    // costType 1 marks the VIP-use request. The cost button's confirm path sends 3
                    // for the same map.
                    req.costType = 1;
                    // The message is serialized with its own msgID and sent over the game
                    // connection. The windows close right after, without waiting for a reply.
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqUseFlyMessage>(req, (int)req.msgID));

                    Hide();
                    UnitySingleton<UIManager>.Instance.HideAll();
                }
                break;
            case "Btn_CostTransmit":
                {
                    string strTips = UnitySingleton<DataManager>.Instance.GetString(710387);
                    // Opens a confirm box keyed 710387 with this window as receiver. Its OK comes
                    // back through OnMessageBox with that key.
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 710387, strTips, this);
                }
                break;
            case "Btn_FindWay":
                {
                    // Path-finding starts only when the target differs from the current map, and
                    // the dialog and all windows close either way.
                    if (CurMap != SceneManager.Instance.CurMapID)
                    {
                        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindMap((uint)CurMap);
                    }
                    Hide();
                    UnitySingleton<UIManager>.Instance.HideAll();
                }
                break;
            case "Btn_Hide":
                Hide();
                break;
            case "Btn_close":
                Hide();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Only OK on the box keyed 710387 acts. Other buttons and keys do nothing and leave the dialog
    /// open.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                {
                    switch (index)
                    {
                        case 710387:
                            {
                                ReqUseFlyMessage req = new ReqUseFlyMessage();
                                req.mapId = CurMap;
                                req.costType = 3;
                                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqUseFlyMessage>(req, (int)req.msgID));
                                Hide();
                                UnitySingleton<UIManager>.Instance.HideAll();
                            }
                            break;
                        default:
                            break;
                    }
                }
                break;
        }
    }
}
