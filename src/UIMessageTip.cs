/*
 * Shows a modal message box and routes its button clicks to a caller, the server and session
 * handling. An IntData overload, or ShowTradeInvide or ShowTeamInvide for queued guild and team
 * invites, fills in the text. It also chooses either the single close button or the OK and Cancel
 * pair, and SetBox can attach a script id and box type. A click hides the box, tells UIManager to
 * drop the tip, notifies the optional UIController, sends any invite answer or alert reply, and
 * then does per-code follow-up. FunctionType and ScriptID are reset only by the invite methods and
 * the reply helpers, never by IntData.
 */
using System;
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;

public class UIMessageTip : UIWindow
{
    /// <summary>
    /// Chooses the button captions in ShowBtnTip. -1 also makes SendMsg return early. Only the
    /// six-argument IntData, SetBox and the invite methods change it, so the other overloads keep
    /// the last value.
    /// </summary>
    private int Boxtype = -1;
    public UIController uiRoot;
    private GameObject btnOK;
    private GameObject btnClose;
    private GameObject btnCancel;

    private bool bInit;
    private SpritLabel labTip;
    /// <summary>
    /// Message code. It is the string id looked up for the default text, and the key for the
    /// per-code handling on click and in DestroyThis.
    /// </summary>
    private int tipType;
    private bool bResServer; //是否需要向服务器发送回复
    private List<string> myFuncValues;

    private UILabel labLeft, labRight, titlename;
    /// <summary>
    /// 1 marks a shown guild invite and 2 a team invite. The reply helpers set it back to 0 once
    /// they answer.
    /// </summary>
    private int FunctionType;
    /// <summary>
    /// Guild id and inviter id of the shown guild invite, sent back by SendInviteOK.
    /// </summary>
    private long tradeID;
    private long inviteID;
    /// <summary>
    /// When this is non-zero, any button click calls SendMsg.
    /// </summary>
    private int ScriptID;

    public UIMessageTip()
    {
    }

    /// <summary>
    /// Looks up the buttons, the tip text and the captions only once. The fields stay null until
    /// this runs, so the data entry points call it first.
    /// </summary>
    private void InitCompnet()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;
        Transform ts = this.transform;
        btnCancel = ts.FindChild("btn_Cancel").gameObject;
        btnClose = ts.FindChild("btn_Close").gameObject;
        btnOK = ts.FindChild("btn_OK").gameObject;

        labTip = ts.FindChild("SpritLabel").GetComponent<SpritLabel>();
        labRight = ts.Find("btn_Cancel/Label").GetComponent<UILabel>();
        labLeft = ts.Find("btn_OK/Label").GetComponent<UILabel>();
        titlename = ts.FindChild("Frame_Tips/Lable").GetComponent<UILabel>();
    }

    /// <summary>
    /// Only clicks are handled, and the clicked child's name picks the branch. The box is hidden
    /// and removed from UIManager before any per-button work runs.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (envent == EUIEvent.OnClick)
        {
            DestroyThis();
            switch (name)
            {
                // Cancel calls SendMsg with 0, refuses a guild invite, answers a team invite with
                // 0, and asks NetManager to test the reconnect for the two listed codes.
                case "btn_Cancel":
                    if (uiRoot != null)
                    {
                        uiRoot.OnMessageBox(tipType, EBtnType.Cancel);
                    }

                    if (ScriptID != 0)
                    {
                        SendMsg(0);
                    }

                    if (FunctionType == 1)
                    {
                        SendInviteOK(false);
                    }

                    if (FunctionType == 2)
                    {
                        SendTeamInviteOK(0); //发送回应
                    }

                    if (tipType == 700438 || tipType == 830010) //这个是重连界面的
                    {
                        UnitySingleton<NetManager>.Instance.ReConnetTest();
                    }

                    break;
                // OK accepts a guild invite and answers a team invite with 1. When bResServer is
                // set, it sends the server a positive alert reply carrying myFuncValues.
                case "btn_OK":
                    if (uiRoot != null)
                    {
                        uiRoot.OnMessageBox(tipType, EBtnType.OK);
                    }

                    if (ScriptID != 0)
                    {
                        SendMsg(1);
                    }

                    if (FunctionType == 1)
                    {
                        SendInviteOK(true);
                    }

                    if (FunctionType == 2)
                    {
                        SendTeamInviteOK(1); //发送回应
                    }

                    if (bResServer) //额外给服务器发送OK
                    {
                        UnitySingleton<NetManager>.Instance.SendReqAlert(true, tipType, myFuncValues);
                    }

                    // Runs after the replies above, so they are sent before code -999999 quits the
                    // application.
                    Dispose();

                    if (tipType == 700438) //自动重连成功回调
                    {
                        UnitySingleton<GameApp>.Instance.ReConnetClearData();
                    }

                    break;
                // Close is the single-button case. Like OK it calls SendMsg with 1, but its alert
                // reply is negative, and some codes then log out or clear NetManager's isopen
                // flag.
                case "btn_Close":
                    if (uiRoot != null)
                    {
                        uiRoot.OnMessageBox(tipType, EBtnType.Close);
                    }

                    if (ScriptID != 0)
                    {
                        SendMsg(1);
                    }

                    //服务器响应
                    if (bResServer)
                    {
                        UnitySingleton<NetManager>.Instance.SendReqAlert(false, tipType, myFuncValues);
                    }

                    switch (tipType)
                    {
                        case 700270:
                        case 333333:
                        case 830010: //取消自动重连
                            UnitySingleton<AllSDKManager>.Instance.LoginOut();
                            break;
                        case 700272:
                            if (UnitySingleton<UIManager>.Instance.IsLoginUI)
                            {
                                UnitySingleton<AllSDKManager>.Instance.LoginOut();
                            }

                            break;
                        case 830139:
                            UnitySingleton<NetManager>.Instance.isopen = false;
                            break;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Clears the bShowNetError flag that the four-argument _IntData sets for these codes. It calls
    /// base.Hide rather than this class's Hide, so a click neither clears the tip list nor resets
    /// the title.
    /// </summary>
    private void DestroyThis()
    {
        if (tipType == 700270 || tipType == 700438)
        {
            UnitySingleton<UIManager>.Instance.bShowNetError = false;
        }

        base.Hide();
        UnitySingleton<UIManager>.Instance.DelTip();
    }

    private void Dispose()
    {
        switch (tipType)
        {
            case -999999:
                Application.Quit();
                break;
        }
    }

    /// <summary>
    /// Shared setup for the overloads that show the string whose id is type. bTip true gives a
    /// single close button, false gives the OK and Cancel pair. The reply state is reset so that a
    /// previous box's alert settings do not carry over.
    /// </summary>
    private void _IntData(bool bTip, int type, int showType, UIController root)
    {
        InitCompnet();
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        uiRoot = root;
        bResServer = false;
        myFuncValues = null;

        if (bTip)
        {
            btnOK.SetActive(false);
            btnCancel.SetActive(false);
            btnClose.SetActive(true);
        }
        else
        {
            btnOK.SetActive(true);
            btnCancel.SetActive(true);
            btnClose.SetActive(false);
        }

        tipType = type;
        // Only this variant raises the network-error flag. The string variant leaves it unchanged.
        if (tipType == 700270 || tipType == 700438)
        {
            UnitySingleton<UIManager>.Instance.bShowNetError = true;
        }

        SetTips();
        ShowBtnTip();
    }


    /// <summary>
    /// Sets the left (OK) and right (Cancel) captions from Boxtype. Box type 13 changes only the
    /// right caption, so the left keeps its previous text. The 0 set by the invite methods falls to
    /// the default.
    /// </summary>
    private void ShowBtnTip()
    {
        switch (Boxtype)
        {
            case 99:
                labLeft.text = UnitySingleton<DataManager>.Instance.GetString(700236); //打开
                labRight.text = UnitySingleton<DataManager>.Instance.GetString(700237); //忽略
                break;
            case 100:
                labLeft.text = UnitySingleton<DataManager>.Instance.GetString(710074); //免费领取
                labRight.text = UnitySingleton<DataManager>.Instance.GetString(710184); //取消
                break;
            case 13:
                labRight.text = UnitySingleton<DataManager>.Instance.GetString(700235);
                break;
            case 1:
            case 2:
                labLeft.text = UnitySingleton<DataManager>.Instance.GetString(710054); //OK
                labRight.text = UnitySingleton<DataManager>.Instance.GetString(710184); //取消
                break;
            default:
                labLeft.text = UnitySingleton<DataManager>.Instance.GetString(710054); //OK
                labRight.text = UnitySingleton<DataManager>.Instance.GetString(710184);//取消
                break;
        }
    }

    /// <summary>
    /// Same as the other _IntData, but it shows str as given instead of looking the text up by
    /// type.
    /// </summary>
    private void _IntData(bool bTip, int type, int showType, string str, UIController root)
    {
        InitCompnet();
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        uiRoot = root;
        bResServer = false;
        myFuncValues = null;

        if (bTip)
        {
            btnOK.SetActive(false);
            btnCancel.SetActive(false);
            btnClose.SetActive(true);
        }
        else
        {
            btnOK.SetActive(true);
            btnCancel.SetActive(true);
            btnClose.SetActive(false);
        }

        tipType = type;
        SetTips(str);
        ShowBtnTip();
    }

    public void IntData(bool bTip, int type, UIController root)
    {
        uiRoot = null;
        _IntData(bTip, type, 0, root);
    }

    /// <summary>
    /// Boxtype is chosen here from the code. The reply fields are assigned after _IntData because
    /// _IntData resets them.
    /// </summary>
    public void IntData(bool bTip, int type, string str, UIController root, List<string> funcValues, bool bresServer)
    {
        uiRoot = null;
        if (type == 95533)
        {
            Boxtype = 99; //神秘盲盒
        }
        else if (type == 700233)
        {
            Boxtype = 100; //免费领取
        }
        else
        {
            Boxtype = -1; //不在
        }

        _IntData(bTip, type, 0, str, root);
        bResServer = bresServer;
        myFuncValues = funcValues;
    }

    /// <summary>
    /// Overloads without a root leave uiRoot null, so clicks notify no controller.
    /// </summary>
    public void IntData(bool bTip, int type)
    {
        uiRoot = null;
        _IntData(bTip, type, 0, null);
    }

    public void IntData(bool bTip, int type, string str)
    {
        uiRoot = null;
        _IntData(bTip, type, 0, str, null);
    }

    //公会邀请战队的时候
    public void ShowTradeInvide()
    {
        // Shows the first queued guild invite. With an empty queue it tells UIManager to turn the
        // trade invite off and returns without activating the object. The queue is cleared only
        // when an invite is accepted. A refusal leaves the queue as it is.
        InitCompnet();
        titlename.text = UnitySingleton<DataManager>.Instance.GetString(710370);
        FunctionType = 1;
        tipType = 0;
        ScriptID = 0;
        Boxtype = 0;
        btnOK.SetActive(true);
        btnCancel.SetActive(true);
        btnClose.SetActive(false);
        if (UnitySingleton<DataManager>.Instance.waitInviteInfos.Count < 1)
        {
            UnitySingleton<UIManager>.Instance.ShowTradeInvite(false);
            return;
        }

        gameObject.SetActive(true);
        _SetData(UnitySingleton<DataManager>.Instance.waitInviteInfos[0]);
        UnitySingleton<UIManager>.Instance.ClearOneTip();
        ShowBtnTip();
    }

    public void ShowTeamInvide()
    {
        InitCompnet();
        FunctionType = 2;
        tipType = 0;
        ScriptID = 0;
        btnOK.SetActive(true);
        btnCancel.SetActive(true);
        btnClose.SetActive(false);
        Boxtype = 0;
        if (UnitySingleton<DataManager>.Instance.teamInvite.Count < 1)
        {
            return;
        }

        gameObject.SetActive(true);
        _SetData(UnitySingleton<DataManager>.Instance.teamInvite[0]);
        ShowBtnTip();
    }

    /// <summary>
    /// The values stay in effect for the next click unless another entry point overwrites them. A
    /// later six-argument IntData replaces Boxtype but leaves ScriptID.
    /// </summary>
    public void SetBox(int scriptid, int boxtype)
    {
        ScriptID = scriptid;
        Boxtype = boxtype;
    }

    private void SetTips(string str)
    {
        labTip.SetText(str);
    }

    private void SetTips()
    {
        labTip.SetText(UnitySingleton<DataManager>.Instance.GetString(tipType));
    }

    private void SendMsg(int rvalue)
    {
        if (Boxtype == -1)
        {
            return;
        }

        ScriptID = 0;
    }

    /// <summary>
    /// Sends the answer with the stored guild and inviter ids, serialized under the message's own
    /// id. Acceptance empties the guild invite queue.
    /// </summary>
    private void SendInviteOK(bool type)
    {
        FunctionType = 0;
        ReqGuildInviteAnswerMessage ri = new ReqGuildInviteAnswerMessage();
        ri.answer = type;
        ri.guildid = tradeID;
        ri.inviterID = inviteID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(ri, (int)ri.msgID));
        if (type == true)
        {
            UnitySingleton<DataManager>.Instance.waitInviteInfos.Clear();
            UnitySingleton<UIManager>.Instance.ShowTradeInvite(false);
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Drops the answered invite from the front of the team queue and refreshes UIManager. It then
    /// shows the next invite in this same box, and deactivates the box only when the queue is
    /// empty.
    /// </summary>
    private void SendTeamInviteOK(byte type)
    {
        FunctionType = 0;
        if (UnitySingleton<DataManager>.Instance.teamInvite.Count > 0)
        {
            UnitySingleton<DataManager>.Instance.teamInvite.RemoveAt(0);
        }

        UnitySingleton<UIManager>.Instance.showTeamInvite();
        if (UnitySingleton<DataManager>.Instance.teamInvite.Count > 0)
        {
            _SetData(UnitySingleton<DataManager>.Instance.teamInvite[0]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills template 710314 by plain text replacement of $1$ to $4$ with the guild name, rank,
    /// level and inviter name. A placeholder that is absent from the template is skipped.
    /// </summary>
    private void _SetData(InviteInformation info)
    {
        tradeID = info.familyid;
        inviteID = info.inviterid;
        string invitestr = UnitySingleton<DataManager>.Instance.GetString(710314);
        invitestr = invitestr.Replace("$1$", info.familyname);
        invitestr = invitestr.Replace("$2$", info.familyRank.ToString());
        invitestr = invitestr.Replace("$3$", info.familyLevel.ToString());
        invitestr = invitestr.Replace("$4$", info.invitername.ToString());
        labTip.SetText(invitestr);
    }

    /// <summary>
    /// Team invites fill only $1$, with the requester's name. tradeID keeps its earlier value.
    /// </summary>
    private void _SetData(Team_Invite info)
    {
        inviteID = info.dwReqUserID;
        string invitestr = UnitySingleton<DataManager>.Instance.GetString(700238);
        invitestr = invitestr.Replace("$1$", info.szName);
        labTip.SetText(invitestr);
    }

    /// <summary>
    /// Clears UIManager's tip list and restores the title text, which ShowTradeInvide replaces.
    /// </summary>
    public override void Hide()
    {
        UnitySingleton<UIManager>.Instance.clearTipList();
        titlename.text = UnitySingleton<DataManager>.Instance.GetString(710087);
        if (null == this || gameObject == null)
        {
            return;
        }

        base.Hide();
    }

    public override void Show()
    {
        base.Show();
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIMessageTip;
    }
}
