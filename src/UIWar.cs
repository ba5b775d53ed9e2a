/*
 * Lists battle entries from DataManager's WarInfo.WarList, filtered by mode (ModelType) and by
 * normal or cross-server (Dresstype). For the selected entry it shows the name, the description
 * and up to five rewards, and it sends a request to join. Show binds child widgets once, sets tab
 * visibility from config flags and calls ShowType, which reuses or clones WarItem rows and selects
 * the first one. Clicks are routed by button name: rows are named "WarItem" plus their index so
 * the index maps back into WarList, and Btn_Join goes to SendQuest for normal battles or to
 * CrossServerButton for cross-server ones. Outside code pushes CrosServerState in through
 * SetCrossState, and Hide resets the tracked state so the next Show rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.proto;

public class UIWar : UIWindow
{
    UILabel NameLabel;
    UILabel TimeLabel;
    GameObject Obj;
    UIToggle CheckType1;
    UIToggle CheckType2;
    UIToggle CheckType3;
    UIToggle title1;
    UIToggle title2;
    UILabel JoinSate;
    UIGrid Grid;

    /// <summary>
    /// Five reward slots bound to children GoodsItem0 to GoodsItem4; SetWarShow fills and clears
    /// them by these fixed indices.
    /// </summary>
    private RewareGoodsItem[] ItemList = new RewareGoodsItem[5];
    
    /// <summary>
    /// Row pool that grows but never shrinks. Rows past the current count are hidden rather than
    /// destroyed, and a row's index here matches the number in its GameObject name.
    /// </summary>
    List<WarItem> WarList = new List<WarItem>();

    /// <summary>
    /// Cross-server state 0, 1 or 2, set through SetCrossState; each value selects a different join
    /// label and a different Btn_Join action in CrossServerButton.
    /// </summary>
    int CrosServerState = 0;
    bool bInit = false;
    private int CurBattleType = 1;//1表示正常 2表示跨服

    /// <summary>
    /// Mode currently shown, as passed to ShowType and compared against ModelType; it is 0 after
    /// Hide, so the next ShowType is never skipped.
    /// </summary>
    int CurType;
    /// <summary>
    /// Index into WarList of the selected row; SendQuest and CrossServerButton read the entry
    /// through it.
    /// </summary>
    int CurCheckIndex = 0;

    /// <summary>
    /// Server time divided by 1000 at the last join request; SendQuest uses it to throttle
    /// requests.
    /// </summary>
    int SendTime = 0;
    /// <summary>
    /// Looks up child widgets only on the first call and does nothing on later calls, so Show can
    /// call it every time.
    /// </summary>
    void InitCompent()
    {
        if(!bInit)
        {
            bInit = true;

            NameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
            TimeLabel = transform.FindChild("TimeLabel").GetComponent<UILabel>();

            for (int i = 0; i < 5; i++)
            {
                ItemList[i] = new RewareGoodsItem();
                ItemList[i].Init(transform.FindChild("GoodsItem" + i.ToString()));
            }

            Grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
            // The template row stays inactive under the grid and is only cloned by ShowType.
            Obj = Grid.transform.FindChild("WarItem").gameObject;
            Obj.SetActive(false);


            CheckType1 = transform.FindChild("Btn_Arder").GetComponent<UIToggle>();
            CheckType2 = transform.FindChild("Btn_Season").GetComponent<UIToggle>();
            CheckType3 = transform.FindChild("Btn_Rank").GetComponent<UIToggle>();

            title1 = transform.FindChild("title/Btn_t1").GetComponent<UIToggle>();
            title2 = transform.FindChild("title/Btn_t2").GetComponent<UIToggle>();
               
            JoinSate = transform.FindChild("Btn_Join/Label").GetComponent<UILabel>();
        }
    }

    public override void Show()
    {
        base.Show();
        InitCompent();

        // The cross-server tab is visible only when this flag is set; the same flag gates
        // CrossServerButton in _OnClick.
        if (UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.crossServerWarKEYOff)
        {
            title2.gameObject.SetActive(true);
        }
        else
        {
            title2.gameObject.SetActive(false);
        }
        if(!UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.balanceWarKEYOff)
        {
            CheckType2.gameObject.SetActive(false);
        }
        else
        {
            CheckType2.gameObject.SetActive(true);
        }
        // Resets to normal battles before ShowType, so the window always opens on mode 1, normal.
        CurBattleType = 1;
        ShowType(1,CurBattleType);
        title1.value = true;
    }

    public override void Hide()
    {
        CurType = 0;
        CrosServerState = 0;
        CurCheckIndex = 0;
        CurBattleType = 1;
        // title1 is still null if Hide runs before the first Show, hence the check.
        if (title1 != null)
        {
            title1.value = false;
        }
        base.Hide();
    }

    /// <summary>
    /// Returns early when the same mode and battle type are already shown. Otherwise it keeps
    /// entries matching both values and, among consecutive matches with the same GroupID, shows
    /// only the first, so matching GroupIDs 5, 5, 7 give two rows. Rows are filled from the pool in
    /// order, clones are added when the pool runs out, and leftover rows are hidden. ShowType does
    /// not set CurBattleType; callers do.
    /// </summary>
    void ShowType(int type,int state)
    {
        if(CurType == type && CurBattleType == state)
            return;

        // Mode 2 checks Btn_Rank and mode 3 checks Btn_Season, so the toggle field numbers do not
        // follow the mode numbers.
        switch (type)
        {
            case 1:
                CheckType1.value = true;
                break;
            case 2:
                CheckType3.value = true;
                break;
            case 3:
                CheckType2.value = true;
                break;
        }
        
        CurType = type;

        int showindex = 0;
        int oldgroup = 0;

        for (int i = 0; i < UnitySingleton<DataManager>.Instance.WarInfo.WarList.Count; i++)
        {
            if ((UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].ModelType == type) && (UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].Dresstype == state))
            {
                // Only the previously kept entry's group is compared, so a group split by other
                // entries produces more than one row.
                if (oldgroup != UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].GroupID)
                {
                    oldgroup = UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].GroupID;
                }
                else
                {
                    continue;
                }

                showindex++;
                if (showindex <= WarList.Count)
                {
                    WarList[showindex - 1].SetInfo(UnitySingleton<DataManager>.Instance.WarInfo.WarList[i]);
                    WarList[showindex - 1].SetShow(true);
                }
                else
                {
                    // The clone is named WarItem plus its pool index so _OnClick can parse its
                    // position in WarList.
                    GameObject gamebj = UnityEngine.GameObject.Instantiate(Obj) as GameObject;
                    gamebj.name = "WarItem" + (showindex - 1).ToString();
                    gamebj.transform.parent = Grid.transform;
                    gamebj.transform.localPosition = Vector3.zero;
                    gamebj.transform.localScale = Vector3.one;
                    gamebj.SetActive(true);

                    WarItem item = new WarItem();

                    item.Init(gamebj);
                    item.SetCheck(false);
                    item.SetInfo(UnitySingleton<DataManager>.Instance.WarInfo.WarList[i]);

                    WarList.Add(item);
                }

                // The first kept entry becomes the selection and fills the detail panel.
                if (showindex == 1)
                {
                    CurCheckIndex = 0;
                    SetWarShow(UnitySingleton<DataManager>.Instance.WarInfo.WarList[i]);
                    WarList[0].SetCheck(true);
                }
            }
        }

        // Hides pooled rows beyond this mode's count; with zero matches every row is hidden and
        // the detail panel keeps its previous contents.
        for (int i = showindex; i < WarList.Count; i++) 
        {
            WarList[i].SetShow(false);
        }
        // Asks the grid to lay out its active children again after rows were shown, hidden or
        // added.
        Grid.repositionNow = true;
    }

    /// <summary>
    /// Rewards depend on the main player's occupation. Only the first five are shown and slots past
    /// the list length are cleared, so three rewards fill slots 0 to 2 and clear 3 and 4.
    /// </summary>
    void SetWarShow(WarInfoItem info)
    {
        NameLabel.text = UnitySingleton<DataManager>.Instance.GetString(info.NameID);
        TimeLabel.text = UnitySingleton<DataManager>.Instance.GetString(info.DescID);
        List<RewardData> datalist = info.GetRewardInfo(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation);

        for (int i = 0; i < datalist.Count; i++) 
        {   
            if (i < 5)
            {
                ItemList[i].SetInfo(datalist[i].rewardModelId, datalist[i].rewardNum);
            }
        }

        if (datalist.Count < 5)
        {
            for (int i = datalist.Count; i < 5; i++)
            {
                ItemList[i].Clear();
            }
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIWAR;
    }

    public override void OnUIEvent(string name, EUIEvent envent) // 按钮响应事件
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            default:
                break;
        }
    }

    private void _OnClick(string BtnName)
    {
        // For row clicks, the numeric suffix of the name is the row index; clicking the row
        // already selected does nothing.
        if (BtnName.StartsWith("WarItem"))
        {
            int index = 0;
            if (int.TryParse(BtnName.Replace("WarItem", string.Empty), out index))
            {
                if (CurCheckIndex == index)
                {
                    return;
                }

                CurCheckIndex = index;
                
                // The index comes from the button name, so this relies on the naming set in
                // ShowType.
                SetWarShow(WarList[CurCheckIndex].Info);

            }
        }
        else if (BtnName.StartsWith("GoodsItem"))
        {
            int index = 0;

            // The numeric suffix maps straight to a reward slot in ItemList.
            if (int.TryParse(BtnName.Replace("GoodsItem", string.Empty), out index))
            {
                ItemList[index].ShowGoodsInfo();
            }
        }
        else
        {
            switch (BtnName)
            {
                
                case "Btn_t1":
                    // ShowType compares against the old CurBattleType in its skip check, so
                    // CurBattleType must be updated after the call; updating it first would make
                    // switching battle type look like no change. Switching battle type always
                    // returns to mode 1.
                    ShowType(1,1);
                    CurBattleType = 1;
                    break;
                case "Btn_t2":
                    ShowType(1, 2);
                    CurBattleType = 2;
                    showcrossserverlabel();
                    break;
                case "Btn_Close":
                    Hide();
                    break;
                 case "Btn_Join":
                    // Normal battles go to SendQuest. Cross-server joins reach CrossServerButton
                    // only when the cross-server flag is set; otherwise a tip is shown.
                    if (CurBattleType == 1)
                    {
                        SendQuest();
                    }
                    else
                    {
                        if (UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.crossServerWarKEYOff)
                        {
                            CrossServerButton();
                        }
                        else
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710654));
                        }
                    }
                    break;
                 case "Btn_Arder":
                    // In cross-server mode the join label reflects CrosServerState; otherwise it
                    // is the fixed join text.
                    if (CurBattleType == 2)
                    {
                         showcrossserverlabel();
                    }
                    else
                    {
                        JoinSate.text = UnitySingleton<DataManager>.Instance.GetString(700369);
                    }
                    if(CurType != 1)
                    {  
                        ShowType(1,CurBattleType);
                    }
                     
                     break;
                case "Btn_Rank":
                     // Rank mode cannot be opened in cross-server mode; a tip is shown instead of
                     // switching.
                     if (CurBattleType == 2)
                     {
                         UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700044));
                     }
                     else
                     {
                         if (CurType != 2)
                         {
                             ShowType(2,CurBattleType);
                         }
                         JoinSate.text = UnitySingleton<DataManager>.Instance.GetString(700369);
                     }
                     break;
                case "Btn_Season":
                     // Season mode needs the same config flag that hides CheckType2 in Show.
                     if (UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.balanceWarKEYOff)
                     {
                         if (CurBattleType == 2)
                         {
                             UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700044));
                         }
                         else
                         {
                             if (CurType != 3)
                             {
                                 ShowType(3, CurBattleType);
                             }
                             JoinSate.text = UnitySingleton<DataManager>.Instance.GetString(700369);
                         }
                     }
                     else
                     {
                         UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710653));
                     }
                     break;
            }
        }
    }

    /// <summary>
    /// Runs its checks in order: season mode disabled by config, entry closed (BOpen 0), then a
    /// throttle on server time divided by 1000. A request is sent only when more than 2 has passed
    /// since SendTime, so after a send at 100 it is accepted at 103 but refused at 102. The battle
    /// model id comes from GetRoomID.
    /// </summary>
    void SendQuest()
    {
        if ((WarList[CurCheckIndex].Info.ModelType == 3) && (!UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.balanceWarKEYOff))
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710653));
            return;
        }
        if (WarList[CurCheckIndex].Info.BOpen == 0) 
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700044));
            return;
        }

        if (UnitySingleton<GameApp>.Instance.ServerTime / 1000 - SendTime > 2)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState == RoleState.STATE_FIGHT && CurBattleType == 2)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710637));
                return;
            }
            // The timestamp is recorded before sending, so the cooldown starts even if the send
            // does not go through.
            SendTime = (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000);
            ReqEnterBattleMessage data = new ReqEnterBattleMessage();
            data.battleModelid = GetRoomID(WarList[CurCheckIndex].Info);
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(data, (int)data.msgID));
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700374));
        }
    }

    /// <summary>
    /// Scans the whole list for the first entry in the same GroupID whose level range contains the
    /// main player's level and whose ModelType equals CurType, and returns its RoomeID; Dresstype
    /// is not checked. If nothing matches, it falls back to the selected entry's own RoomeID. For
    /// example, if a group has ranges 1–30 and 31–60, a level 40 player gets the second entry's
    /// room.
    /// </summary>
    int GetRoomID(WarInfoItem info)
    {
        int group = info.GroupID;

        for (int i = 0; i < UnitySingleton<DataManager>.Instance.WarInfo.WarList.Count; i++)
        {
             if (UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].GroupID == group)
             {
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].MinLevel &&
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel <= UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].MaxLevel &&
                    UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].ModelType == CurType)
                {
                    return UnitySingleton<DataManager>.Instance.WarInfo.WarList[i].RoomeID;
                }
             }
        }

        return info.RoomeID;
    }

    /// <summary>
    /// Passes this window to CreateTip; the button result comes back through OnMessageBox.
    /// </summary>
    public void CorssFightWindow()
    {
        string str = UnitySingleton<DataManager>.Instance.GetString(710651);
        UnitySingleton<UIManager>.Instance.CreateTip(false, 710651, str, this);
    }

    /// <summary>
    /// OK connects the public socket; any other button does nothing.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                UnitySingleton<NetManager>.Instance.ConnetPublicSocket();
                break;
        }
    }

    /// <summary>
    /// State values other than 0, 1 and 2 leave the label unchanged.
    /// </summary>
    private void showcrossserverlabel()
    {
       switch (CrosServerState)
        {
            case 0:
                 JoinSate.text = UnitySingleton<DataManager>.Instance.GetString(700369);
                 break;
            case 1:
                 JoinSate.text = UnitySingleton<DataManager>.Instance.GetString(710640);
                 break;
            case 2:
                 JoinSate.text = UnitySingleton<DataManager>.Instance.GetString(710641);
                 break;
        }
    }

    /// <summary>
    /// In state 0, a request is sent only if CharEuipID[10] of the current equipment is non-zero;
    /// otherwise a tip is created. State 1 only shows a tip. State 2 stores the current mode in
    /// DataManager.CurWarType and then opens the confirmation box.
    /// </summary>
    private void CrossServerButton()
    { 
        //检查类型是否开启
        if ((WarList[CurCheckIndex].Info.ModelType == 3) && (!UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.balanceWarKEYOff))
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710653));
            return;
        }

        if (CrosServerState == 0)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetCurEquip().CharEuipID[10] != 0)
            {
                UnitySingleton<NetManager>.Instance.ReqCrossServer(CurType,"0");
            }
            else
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700057);
            }
        }
        else if (CrosServerState == 1)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710642));
        }
        else if (CrosServerState == 2)
        {
            UnitySingleton<DataManager>.Instance.CurWarType = CurType;
            CorssFightWindow();
        }

    }

    /// <summary>
    /// Lets outside code push the cross-server state. The join label is refreshed at once, even
    /// while the normal battle tab is shown.
    /// </summary>
    public void SetCrossState(int type)
    {
        CrosServerState = type;
        showcrossserverlabel();
    }
}
