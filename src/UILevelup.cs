/*
 * Shows the model transformations available to the main player's occupation and lets the player
 * browse them and choose one. InitInfo loads the occupation's JobItem list and starts on the entry
 * matching the current model, or on the first entry when none matches. The left and right buttons
 * step CurIndex by JobIndex, ShowModel redraws the character and texts, and SetCurInfo records the
 * shown entry's model in CurModelID. The check button sends that model to the server, after a
 * confirmation tip when the player's GraphicsID is nonzero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using com.game.proto;

/// <summary>
/// 转型
/// </summary>
public class UILevelup : UIWindow
{
    UILabel CurTitleLabel; //称号
    UILabel CurAttributeLabel; //属性
    UILabel CurDescLabel;  //描述

    GameObject PlayerPos; //玩家位置
    GameObject Bg1Obj;//属性背景
    GameObject HelpObj;//帮助

    bool bInit = false;

    List<JobItem> ItemList = new List<JobItem>();
    /// <summary>
    /// Holds a JobIndex, not a list position; ShowModel looks entries up by JobIndex and keeps it
    /// between 1 and the list count.
    /// </summary>
    int CurIndex = 0; //当前转型索引

    /// <summary>
    /// Model of the entry on display, written by SetCurInfo and sent by sendChangeModel.
    /// </summary>
    int CurModelID = 0; //当前模型ID

    UITexture m_BackTexture;
    UITexture m_Bgtitle;

    void InitUI()
    {
        if (bInit == false)
        {
            bInit = true;
            CurTitleLabel = transform.FindChild("TitleLabel").GetComponent<UILabel>();
            CurAttributeLabel = transform.FindChild("DescLabel").GetComponent<UILabel>();
            HelpObj = transform.FindChild("HelpDesc").gameObject;
            PlayerPos = transform.FindChild("Player/Role").gameObject;
            CurDescLabel = transform.FindChild("CurDescLabel").GetComponent<UILabel>();
            Bg1Obj = transform.FindChild("Frame/Bg1").gameObject;
            m_BackTexture = transform.FindChild("Frame/bg4").GetComponent<UITexture>();
            m_Bgtitle = transform.FindChild("Frame/bgtitle").GetComponent<UITexture>();
        }

        // Runs on every Show, not only the first, so texts and selection left from an earlier
        // opening are cleared.
        CurTitleLabel.text = CurAttributeLabel.text = string.Empty;
        CurIndex = 0;
        CurModelID = 0;
    }

	public override void Show()
	{
        InitUI();

        InitInfo();
        // The role anchor is set to spin while the window is open; Hide removes it.
        UIManager.Instance.SetUIRoleSpin(UIRoleSpinType.HeightSpin, PlayerPos.transform);
		base.Show();
        // Each background texture is loaded by coroutine only while it is unset, so a loaded
        // texture is kept across openings.
        if (m_BackTexture.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Back", m_BackTexture));
        }
        if (m_Bgtitle.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Vip_flag", m_Bgtitle));
        }
	}

    void InitInfo()
    {
        CurIndex = 0;
        if (ItemList.Count != 0)
        {
            ItemList.Clear();
        }
        ItemList = UnitySingleton<DataManager>.Instance.GetMyOccJobItem(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation);
        int ModelID = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ModelID;

        for (int i = 0; i < ItemList.Count;i++ )
        {
            if (ItemList[i].ModelID == ModelID)
            {
                CurIndex = ItemList[i].JobIndex;
                GameApp.Instance.StartCoroutine(UIManager.Instance.ShowUICharacter(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation, ItemList[i].ModelID, PlayerPos, (long)ItemList[i].WpenID));
                SetCurInfo(ItemList[i]);
                break;
            }
        }

        // Fallback when no entry set a nonzero index from the player's current model, so a
        // non-empty list never opens without a selection.
        if (CurIndex == 0 && ItemList.Count != 0)
        {
            CurIndex = ItemList[0].JobIndex;
            GameApp.Instance.StartCoroutine(UIManager.Instance.ShowUICharacter(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation, ItemList[0].ModelID, PlayerPos, (long)ItemList[0].WpenID));
            SetCurInfo(ItemList[0]);
        }
    }

    void ShowModel()
    {
        // Stepping left past the first entry sets CurIndex back to 1 and returns without
        // redrawing, leaving the entry shown before the step on screen.
        if (CurIndex == 0)
        {
            CurIndex = 1;
            return;
        }

        // Stepping right past the end clamps to the count: with 4 entries, pressing right on 4
        // gives 5, which becomes 4 again, and nothing is redrawn.
        if (CurIndex > ItemList.Count)
        {
            CurIndex = ItemList.Count;
            return;
        }

        if (ItemList.Count != 0)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                if (ItemList[i].JobIndex == CurIndex)
                {
                    GameApp.Instance.StartCoroutine(UIManager.Instance.ShowUICharacter(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation, ItemList[i].ModelID, PlayerPos, (long)ItemList[i].WpenID));
                    SetCurInfo(ItemList[i]);
                    break;
                }
            }
        }
    }

    public override void OnMessageBox(int index, EBtnType btnType)
    {
        base.OnMessageBox(index, btnType);

        switch (btnType)
        {
            case EBtnType.OK:
                // 720373 is the tip index that _OnClick passes to CreateTip, so OK on that tip
                // completes the change.
                if (index == 720373)
                {
                    sendChangeModel();
                }
                break;
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
        
    }

    void _OnClick(string BtnName)
    {
        switch (BtnName)
        {
            case "Btn_Left":
                CurIndex--;
                ShowModel();
                break;
            case "Btn_Right":
                CurIndex++;
                ShowModel();
                break;
            case "Btn_Check":
                // Nothing is sent when the shown model is already the player's model.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ModelID != CurModelID)
                {
                    // With a nonzero GraphicsID the player must confirm first, and the OK answer
                    // arrives in OnMessageBox.
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GraphicsID != 0)
                    {
                        UIManager.Instance.CreateTip(false, 720373, UnitySingleton<DataManager>.Instance.GetString(720373), this);
                    }
                    else
                    {
                        sendChangeModel();
                    }
                }
                break;
            case "Btn_CloseHelp"://关闭帮助
                HelpObj.SetActive(false);
                break;
            case "Btn_Help"://打开帮助
                HelpObj.SetActive(true);
                break;
        }
    }

    void sendChangeModel()
    {
        ReqChangeMainModelMessage senevent = new ReqChangeMainModelMessage();
        senevent.modelId = CurModelID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(senevent, (int)senevent.msgID));
        // The sound plays as soon as the request is sent, without waiting for a reply.
        SoundManager.Instance.PlaySoundForce("zaoxingtihuan", false);
    }

    void SetCurInfo(JobItem Info)
    {
        CurTitleLabel.text = UnitySingleton<DataManager>.Instance.GetString(Info.TitleNameID); //称号描述
         
        //属性描述
        string attime = string.Empty;
        for (int i = 0; i < Info.AttribeList.Count; i++ )
        {
            attime += Info.AttribeList[i].GetString();
        }

        CurAttributeLabel.text = attime;

        // The attribute background is hidden when the entry lists no attributes.
        if (string.IsNullOrEmpty(attime))
        {
            Bg1Obj.SetActive(false);
        }
        else
        {
            Bg1Obj.SetActive(true);
        }

        PlayerPos.transform.localRotation = new Quaternion(0, 0, 0, 0); //重新设置主角朝向
        CurModelID = Info.ModelID; //当前模型ID
        CurDescLabel.text = UnitySingleton<DataManager>.Instance.GetString(Info.DecStrID); //描述文字
    }

    public override void Hide()
    {
        // Resets the selection and clears the spin target set in Show.
        CurIndex = 0;
        base.Hide();
        UIManager.Instance.SetUIRoleSpin(UIRoleSpinType.None, null);
    }
}
