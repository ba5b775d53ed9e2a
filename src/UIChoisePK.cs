/*
 * A window for choosing a PK state and jumping to other feature windows, driven entirely by button
 * names. OnUIEvent passes only click events to _OnClick, which checks the button name against each
 * case in turn. A "Btn_Choise<N>" button becomes a PK state; ChangePK sends that state to the
 * server only when it differs from the main player's current attack model. Most navigation buttons
 * first ask DataManager.FunctionCanUse and hide this window only when that check passes. Show runs
 * InitCompent, which only sets its one-time flag.
 */
using UnityEngine;
using com.game;
using com.game.proto;

public class UIChoisePK : UIWindow
{
    private UILabel label_powerValue;
    private bool bInit = false;
    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
    }
    public override void Show()
    {
        InitCompent();
        base.Show();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnUIClick:
                {
                    // Every event type other than a click falls through to the default case and is
                    // ignored.
                    _OnClick(name);
                }
                break;
            default:
                break;
        }
    }


    private void _OnClick(string name)
    {
        if (name.StartsWith("Btn_Choise"))
        {
            // The number after the prefix is the state: "Btn_Choise2" gives 2, which is cast to
            // PkStateType. A suffix that is not an integer makes int.Parse throw.
            int t_pkType = int.Parse(name.Replace("Btn_Choise", string.Empty));
            ChangePK((PkStateType)t_pkType);
        }
        if (name.Equals("Btn_Close"))
        {
            // The UIManager flag is cleared before hiding so that it matches the window being
            // closed.
            UnitySingleton<UIManager>.Instance.IsChoisePKStateUI = false;
            this.Hide();
        }
        //升级宝石
        if (name.Equals("Btn_LVUp"))
        {
            GetEquiment window = UnitySingleton<UIManager>.Instance.GetEquimentObj();
            if (window != null)
            { 
                window.Show();
                this.Hide();
            }
        }
        //升级精炼
        if (name.Equals("Btn_qiang"))
        {
            // If FunctionCanUse returns false, nothing happens and this window stays open.
            if(UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
            {
                UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UIGRADE);
                this.Hide();
            }
        }
        //升级镶嵌
        if (name.Equals("Btn_xq"))
        {
            if(UnitySingleton<DataManager>.Instance.FunctionCanUse(4))
            {
                UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIINLAY);
                this.Hide();
            }
        }
        if (name.Equals("Btn_skillUp"))
        {
            if(UnitySingleton<DataManager>.Instance.FunctionCanUse(29))
            {
                UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UISKILL);
                this.Hide();
            }
        }
        if (name.Equals("Btn_petUp"))
        {
            // This button, like Btn_ttUp, only shows a system notice and leaves the window open.
            UnitySingleton<UIManager>.Instance.ShowTip(LocalTextType.SystemNotice, UnitySingleton<DataManager>.Instance.GetString(720148));
        }
        if (name.Equals("Btn_cj"))
        {
            // The welfare request is sent first, and the window hides without waiting for a reply.
            UnitySingleton<NetManager>.Instance.SendReqOnlineWelfareMessage();
            this.Hide();
        }
        if(name.Equals("Btn_ttUp"))
        {
            UnitySingleton<UIManager>.Instance.ShowTip(LocalTextType.SystemNotice, UnitySingleton<DataManager>.Instance.GetString(720148));
        }
        if (name.Equals("Btn_zqUp"))
        {
            if(UnitySingleton<DataManager>.Instance.FunctionCanUse(1))
            { 
                UnitySingleton<UIManager>.Instance.ShowUIMount();
                this.Hide();
            }
        }
    }

    private void ChangePK(PkStateType type)
    {
        Player mainplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        // The attack model is stored as a byte, so the enum is cast to byte before comparing.
        // Choosing the state already in use sends nothing.
        if (mainplayer.bAttackModel != (byte)type)
        {
            ReqChangePKStateMessage message = new ReqChangePKStateMessage();
            message.pkState = (int)type;
            // The message is serialized together with its own msgID and sent on the game
            // connection.
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(message, (int)message.msgID));
        }
        // The window hides whether or not a request was sent.
        this.Hide();

    }

    public override void Hide()
    {
        base.Hide();
    }
}
