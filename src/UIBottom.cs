/*
 * Runs the bottom HUD window: a table of notification buttons for trade invites, foe additions,
 * friend invites, team invites, team requests and guild join requests; the chat and show panel;
 * the top-level/experience bar under the parent's TopLeft anchor; the trade-war bar; and a popup
 * suggesting better equipment. init must run before most methods, because InitCompnent caches
 * every child reference once. Button clicks arrive in OnUIEvent, and many open a confirm tip whose
 * id comes back in OnMessageBox. That handler sends the network reply, removes the head of the
 * matching DataManager queue and refreshes the button, so queued requests are answered one at a
 * time. Equipment suggestions are collected per slot by CheckEquimentWeared, shown one at a time
 * by SetEquimentShow, and stepped through by ShowNextCheckeQuipment after each wear request or
 * close.
 */
using UnityEngine;
using com.game;
using com.game.proto;

public class UIBottom : UIWindow
{
    /// <summary>
    /// The suggestion currently shown in the popup. It starts as an empty instance, is replaced by
    /// SetEquimentShow, and becomes null once its slot has been handled.
    /// </summary>
    ChangeEquipment curshowequimentgood = new ChangeEquipment(); 
    GameObject objChat;//聊天
    GameObject btnEndArea;//竞技场结算
    GameObject objShowPanel;//显示框体  

    GameObject objInvite;//交易
    GameObject TopLeft;
    UITable tabButtom;//按钮列表  

    GameObject objFoeAdd;
    UILabel labFoeNum;

    GameObject objTeam;
    UILabel labTeamNum;

    GameObject objJoinTeam;//组队申请按钮
    UILabel labJoinTeamNum;

    GameObject objJoinTread;
    UILabel labeJoinTreadNum;

    GameObject ObjFriendInvate;
    UILabel Friendinvatenum;
    GameObject Btn_Treasure; //宝藏
    UIProceeds uiProceeds;//进度投影
    UISlider barEXP;
    Transform Btn_QuestItem;
    TradeWarBar uiTradeWarBar;
    UILabel TopLvLabel;

    UISprite Toplvsprite;

    Transform ChangeEquiment;
    UISprite goodicon;
    UISprite goodlevel;
    UILabel goodname;
    UILabel goodfight;

    long curid;

    /// <summary>
    /// Indexed by equipment slot, with 14 entries. CheckEquimentWeared writes only slots 1 to 13,
    /// and each slot holds at most one best candidate.
    /// </summary>
    ChangeEquipment[] ChangeEquipmentList; // 在背包的装备和身上的做对比。

    /// <summary>
    /// Makes the child lookups in InitCompnent happen only once, however many times init is called.
    /// </summary>
    bool bInit;
    /// <summary>
    /// Showing the window hides the show panel and chat, as in the arena layout. ShowNormal brings
    /// them back.
    /// </summary>
    public override void Show()
    {
        ShowColosseum();
    }
    /// <summary>
    /// InitCompnent must come first, because ShowTopLevel uses the level label, sprite and slider
    /// that it caches.
    /// </summary>
    public void init()
    {
        InitCompnent();
        ShowTopLevel();
    }

    void InitCompnent()
    {
        if (!bInit)
        {
            bInit = true;
            objChat = transform.FindChild("BottomMain/Chat").gameObject;
            objShowPanel = transform.FindChild("ShowPanel").gameObject;
            tabButtom = transform.FindChild("BottomMain/TableBottom").GetComponent<UITable>();
            objInvite = tabButtom.transform.FindChild("btn_tradeInvite").gameObject;

            objFoeAdd = tabButtom.transform.FindChild("btn_FoeAdd").gameObject;

            ObjFriendInvate = tabButtom.transform.FindChild("btn_FrendInvite").gameObject;
            objTeam = tabButtom.transform.FindChild("btn_TeamInvite").gameObject;
            objJoinTeam = tabButtom.transform.FindChild("btn_TeamRequest").gameObject;
            labJoinTeamNum = objJoinTeam.transform.FindChild("Label_Num").GetComponent<UILabel>();

            objJoinTread = tabButtom.transform.FindChild("btn_TreadRequest").gameObject;
            labeJoinTreadNum = objJoinTread.transform.FindChild("Label_Num").GetComponent<UILabel>();

            // The TopLeft anchor and the experience slider are looked up through the parent, so
            // this window must sit beside an "Anchor(TopLeft)" object.
            TopLeft = transform.parent.transform.FindChild("Anchor(TopLeft)").gameObject;

            labTeamNum = objTeam.transform.FindChild("Label_Num").GetComponent<UILabel>();

            Friendinvatenum = ObjFriendInvate.transform.FindChild("Label_Num").GetComponent<UILabel>();

            labFoeNum = objFoeAdd.transform.FindChild("Label_Num").GetComponent<UILabel>();
            uiProceeds = transform.FindChild("UIProceeds").GetComponent<UIProceeds>(); 
           
            ChangeEquiment = transform.FindChild("ChangeEquiment");
            ChangeEquiment.gameObject.SetActive(false);
            goodicon = ChangeEquiment.FindChild("goods/good").GetComponent<UISprite>();
            goodlevel = ChangeEquiment.FindChild("goods/level").GetComponent<UISprite>();
            goodname = ChangeEquiment.FindChild("name").GetComponent<UILabel>();
            goodfight = ChangeEquiment.FindChild("fight").GetComponent<UILabel>();

            TopLvLabel = transform.parent.FindChild("Anchor(TopLeft)/Slider_Exp/TopLvLabel").GetComponent<UILabel>();
            Toplvsprite = transform.parent.FindChild("Anchor(TopLeft)/Slider_Exp/Foreground").GetComponent<UISprite>();

            // SetExpBar may already have found the slider before init ran, so it is only looked up
            // if still missing.
            if (barEXP == null)
            { 
                barEXP = transform.parent.FindChild("Anchor(TopLeft)/Slider_Exp").GetComponent<UISlider>();
            }
            
            // Creating a new array here, inside the one-time block, means suggestions survive
            // later init calls.
            ChangeEquipmentList = new ChangeEquipment[14];

            uiTradeWarBar = transform.FindChild("TradeWarBar").GetComponent<TradeWarBar>();
            Btn_QuestItem = transform.FindChild("Btn_QuestItem");
        }
        // This only turns the trade invite button on; hiding it is left to showInviteTip.
        if (UnitySingleton<DataManager>.Instance.waitInviteInfos.Count > 0)
        {
            objInvite.SetActive(true);
        }
        if (UnitySingleton<DataManager>.Instance.teamInvite.Count > 0)
        {
            objTeam.SetActive(true);
            // A count appears only when more than one invite is waiting. One invite shows a blank
            // label and three show "3".
            if (UnitySingleton<DataManager>.Instance.teamInvite.Count > 1)
            {
                labTeamNum.text = UnitySingleton<DataManager>.Instance.teamInvite.Count.ToString();
            }
            else
            {
                labTeamNum.text = string.Empty;
            }
        }      
        ShowFriendInvite();
        ShowTeamQuest();
        ShowTradeWarBar();
        // Lays the table out at once and also sets repositionNow so it lays out again, covering
        // buttons toggled above in the same call.
        tabButtom.Reposition();
        tabButtom.repositionNow = true;
       
    }
    public void ShowTopLevel()
    {
        // The top-level display is used only when FunctionCanUseNoTip(58) allows it. Otherwise the
        // bar falls back to the plain experience look.
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(58))
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= 70)
            {
                  // At level 70 or above, the bar's foreground sprite becomes "Hp". Below that,
                  // this branch leaves the sprite unchanged.
                  Toplvsprite.spriteName = "Hp";
            }
            
            Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
            // PeakednessexpList is indexed by the current top level, so the label and bar update
            // only when an entry for that level exists. For TopLevel 3, Count must be at least 4.
            if (UnitySingleton<DataManager>.Instance.TopExpManager.PeakednessexpList.Count > player.TopLevel)
            {
                long MaxValue = UnitySingleton<DataManager>.Instance.TopExpManager.PeakednessexpList[player.TopLevel].number;
                TopLvLabel.text = UnitySingleton<DataManager>.Instance.GetString(710541) + player.TopLevel + "(" + player.TopLevelValue + "/" + MaxValue + ")";
                // The fill is the progress within the current top level. With TopLevelValue 250
                // and MaxValue 1000, the value is 0.25 and the label ends in "3(250/1000)" after
                // the string-table prefix.
                barEXP.value = (player.TopLevelValue * 1.0f) / MaxValue;
            }
        }
        else
        {
            Toplvsprite.spriteName = "Exp";
            TopLvLabel.text = string.Empty;
        }
    }
    /// <summary>
    /// Puts the bar back into its plain experience look with no label, the same as the disabled
    /// branch of ShowTopLevel.
    /// </summary>
    public void ShowExpBar()
    {
        Toplvsprite.spriteName = "Exp";
        TopLvLabel.text = string.Empty;
    }
    /// <summary>
    /// Looks the child up on first use, so this works even before init.
    /// </summary>
    public Transform Get_QuestItem()
    {
        if (Btn_QuestItem == null)
        {
            Btn_QuestItem = transform.FindChild("Btn_QuestItem");
        }

        return Btn_QuestItem;
    }
    /// <summary>
    /// Finds the slider lazily so experience can be set before init has run.
    /// </summary>
    public void SetExpBar(float  val)
    {
        if (barEXP == null)
        {
            barEXP = transform.parent.FindChild("Anchor(TopLeft)/Slider_Exp").GetComponent<UISlider>();
        }
        barEXP.value = val;

    }

    public void showInviteTip(bool show)
    {  
        objInvite.SetActive(show);
        // The Num label always gets the current queue length, even when the button is being
        // hidden.
        objInvite.transform.FindChild("Num").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.waitInviteInfos.Count.ToString();
        tabButtom.repositionNow = true;
    }

    /// <summary>
    /// The team invite, team request, guild request and friend invite methods all follow one
    /// pattern. Hide the button and return when the queue is empty; otherwise show it and print the
    /// count only when it is above one.
    /// </summary>
    public void showTeamInvite()
    {
        if (UnitySingleton<DataManager>.Instance.teamInvite.Count > 0)
        {
            objTeam.SetActive(true);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
        }
        else
        {
            objTeam.SetActive(false);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
            return;
        }
        if (UnitySingleton<DataManager>.Instance.teamInvite.Count > 1)
        {
            labTeamNum.text = UnitySingleton<DataManager>.Instance.teamInvite.Count.ToString();
        }
        else
        {
            labTeamNum.text = string.Empty;
        } 
    }
    public void ShowTeamQuest()
    {
        if (UnitySingleton<DataManager>.Instance.teamquest.Count > 0)
        {
            objJoinTeam.SetActive(true);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
        }
        else
        {
            objJoinTeam.SetActive(false);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
            return;
        }
        if (UnitySingleton<DataManager>.Instance.teamquest.Count > 1)
        {
            labJoinTeamNum.text = UnitySingleton<DataManager>.Instance.teamquest.Count.ToString();
        }
        else
        {
            labJoinTeamNum.text = string.Empty;
        }
    }
    public void ShowTreadQuest()
    {
        if (UnitySingleton<DataManager>.Instance.auditTrade.Count > 0)
        {
            objJoinTread.SetActive(true);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
        }
        else
        {
            objJoinTread.SetActive(false);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
            return;
        }

        if (UnitySingleton<DataManager>.Instance.auditTrade.Count > 1)
        {
            labeJoinTreadNum.text = UnitySingleton<DataManager>.Instance.auditTrade.Count.ToString();
        }
        else
        {
            labeJoinTreadNum.text = string.Empty;
        }
    }

    public void ShowFriendInvite()
    {        
       // In the public arena the friend invite button is hidden without a table reposition,
       // whatever the queue holds.
       if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC)
        {
            ObjFriendInvate.SetActive (false);
            return;
        }
        if (UnitySingleton<DataManager>.Instance.FriendInvite.Count > 0)
        {
            ObjFriendInvate.SetActive(true);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
        }
        else
        {
            ObjFriendInvate.SetActive(false);
            tabButtom.Reposition();
            tabButtom.repositionNow = true;
            return;
        }
        if (UnitySingleton<DataManager>.Instance.FriendInvite.Count > 1)
        {
            Friendinvatenum.text = UnitySingleton<DataManager>.Instance.FriendInvite.Count.ToString();
        }
        else
        {
            Friendinvatenum.text = string.Empty;
        }
    }

    public void ShowColosseum()
    {
        objShowPanel.SetActive(false);
        objChat.SetActive(false);
    }

    public void ShowNormal()//普通主场景,面板,和聊天要显示  
    {
        gameObject.SetActive(true);
        objShowPanel.SetActive(true);
        objChat.SetActive(true);
    }

    /// <summary>
    /// "Btn_Equipment" and "Btn_CloseCheck" are checked separately from the switch. Every other
    /// button name goes through the switch, and unknown names do nothing.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (name == "Btn_Equipment")
        {
            SendWearEquimen();
        }

        if (name == "Btn_CloseCheck")
        {
            ShowNextCheckeQuipment();
        }

        switch (name)
        {
            case "btn_FoeAdd": _showFoeAdd(); break;
            case "btn_TeamRequest":
                if (UnitySingleton<DataManager>.Instance.teamquest.Count > 0)
                {
                    // The tip names the first queued requester and uses 700240 as its id, so the
                    // answer comes back in the matching OnMessageBox branch.
                    string str = UnitySingleton<DataManager>.Instance.GetString(700240, UnitySingleton<DataManager>.Instance.teamquest[0].playerName);
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700240, str, this);
                }
                else
                {
                    // A click on an empty queue just hides the stale button.
                    objJoinTeam.SetActive(false);
                    tabButtom.Reposition();
                    tabButtom.repositionNow = true;
                }

                break;
            case "btn_TreadRequest":
                if (UnitySingleton<DataManager>.Instance.auditTrade.Count > 0)
                {
                    string str = UnitySingleton<DataManager>.Instance.GetString(700241, UnitySingleton<DataManager>.Instance.auditTrade[0].szApplyerName);
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700241, str, this);
                }
                break;
            case "btn_demon": break;
            case "btn_tradeInvite":
                UnitySingleton<UIManager>.Instance.showTradeInviteTip();
                break;
            case "Btn_Package":
                // The character menu is blocked in both arena scene types, and a tip is shown
                // instead.
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC
                    || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700005));
                    return;
                }
                UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UICHARACTER); break;
        }
    }
    /// <summary>
    /// Unlike the other buttons, this one shows the count even when it is 1.
    /// </summary>
    public void showFoeAdd()
    {
        if (UnitySingleton<DataManager>.Instance.FoeAddList.Count > 0)
        {
            objFoeAdd.SetActive(true);
            labFoeNum.text = UnitySingleton<DataManager>.Instance.FoeAddList.Count.ToString();
        }
        else
        {
            objFoeAdd.SetActive(false);
        }

        tabButtom.Reposition();
        tabButtom.repositionNow = true;
    }

    public void ReSetBottomBtn()
    {
        tabButtom.repositionNow = true;
    }

    /// <summary>
    /// Reads FoeAddList[0], so the queue must not be empty. showFoeAdd hides the button when it is,
    /// and OnMessageBox checks Count first. The tip uses id 120.
    /// </summary>
    void _showFoeAdd()
    {
        string msg = UnitySingleton<DataManager>.Instance.GetString(700242, UnitySingleton<DataManager>.Instance.FoeAddList[0]);
        UnitySingleton<UIManager>.Instance.CreateTip(false, 120, msg, this);
    }
    /// <summary>
    /// Dispatches on the tip id: 120 for foe additions, 700240 for team requests, 700241 for guild
    /// join requests and 720373 for equipment swap confirmation.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        if (index == 120)
        {
            if (btnType == EBtnType.OK)
            {
                UnitySingleton<NetManager>.Instance.AddRelation(UnitySingleton<DataManager>.Instance.FoeAddList[0], E_NRELATION_TYPE.NRELATION_ENEMY);
            }
            // The head entry is removed whichever button was pressed. The next entry's tip then
            // opens at once, so the queue is walked one entry per answer.
            UnitySingleton<DataManager>.Instance.FoeAddList.RemoveAt(0);
            showFoeAdd();
            if (UnitySingleton<DataManager>.Instance.FoeAddList.Count > 0)
            {
                _showFoeAdd();
            }
        }

        if (index == 700240)
        {
            if (btnType == EBtnType.OK)
            {
                if (UnitySingleton<DataManager>.Instance.teamquest.Count > 0)
                {
                    // The second argument is 1 for accepting and 0 for refusing the first queued
                    // team request.
                    UnitySingleton<NetManager>.Instance.SendReqInTeam(UnitySingleton<DataManager>.Instance.teamquest[0].playerID, 1);
                }
            }
            else if (btnType == EBtnType.Cancel)
            {
                if (UnitySingleton<DataManager>.Instance.teamquest.Count > 0)
                    UnitySingleton<NetManager>.Instance.SendReqInTeam(UnitySingleton<DataManager>.Instance.teamquest[0].playerID, 0);
            }

            // The head is removed whatever the button was, including any other button type that
            // sends nothing.
            if (UnitySingleton<DataManager>.Instance.teamquest.Count > 0)
                UnitySingleton<DataManager>.Instance.teamquest.RemoveAt(0);
            ShowTeamQuest();
        }

        if (index == 700241)
        {
            // The head guild applicant is answered as Item_TradeAudit does: OK agrees, Cancel refuses.
            if (UnitySingleton<DataManager>.Instance.auditTrade.Count > 0 && (btnType == EBtnType.OK || btnType == EBtnType.Cancel))
            {
                ReqGuildReplyJoinMessage msg = new ReqGuildReplyJoinMessage();
                msg.playerId = UnitySingleton<DataManager>.Instance.auditTrade[0].playerid;
                msg.Agreed = btnType == EBtnType.OK;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, msg.msgID));
                // TradeJoinCount goes down only when a reply was actually sent.
                UnitySingleton<DataManager>.Instance.TradeJoinCount--;
            }
            if (UnitySingleton<DataManager>.Instance.auditTrade.Count > 0)
                UnitySingleton<DataManager>.Instance.auditTrade.RemoveAt(0);
            ShowTreadQuest();
        }

        if (index == 720373) // 穿装备 换装备
        {
            if (btnType == EBtnType.OK)
            {
                 // Only OK sends the wear request. Cancel leaves the suggestion on screen.
                 ReqWearEquiment();
            }
            else if (btnType == EBtnType.Cancel)
            {
               
            }
        }
    }
    public void ShowProceeds(string str)
    {
        if (uiProceeds != null)
        {           
            uiProceeds.SetInfo(str);
        }
    }
    public void FountionBtnBShow()
    {
    }
    public void FountionShowEnd()
    {
    }

    /// <summary>
    /// Empties every slot and hides the popup. curshowequimentgood keeps its last value.
    /// </summary>
    public void ClearCheckEquiment()
    {
        for (int i = 0; i < ChangeEquipmentList.Length; i++)
        {
            ChangeEquipmentList[i] = null;
        }

        ChangeEquiment.gameObject.SetActive(false);
    }

    /// <summary>
    /// For a backpack item, the slot comes from the item config's EquipType. An item becomes that
    /// slot's candidate only if the player can use it and the slot is between 1 and 13. If the slot
    /// is empty, any usable item qualifies; if it is filled, the item must beat the worn item's
    /// attack value. Between candidates the higher value wins. For example, with 100 worn, 150 is
    /// stored, 130 is ignored and 180 replaces it.
    /// </summary>
    public void CheckEquimentWeared(Goods obj)
    {
        GoodsData config = UnitySingleton<GoodsManager>.Instance.GetGoods(obj.goodindex);
        ChangeEquipment ce = new ChangeEquipment();
        // With no config, pos stays 0 and nothing is recorded or shown.
        int pos = 0;
        int fight = 0;

        if (config != null)
        {
            fight = obj.GetAttackValue();
            pos = config.EquipType;
            Goods equipment = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(pos);

            if (equipment == null)
            {
                if (iscanchange(config) && pos > 0 && pos < 14)
                {
                    if (ChangeEquipmentList[pos] == null)
                    {
                        ce.fight = fight;
                        ce.id = obj.ID;
                        ce.name = UnitySingleton<DataManager>.Instance.GetString(config.TextName);
                        ce.icon = config.IconName;
                        ce.level = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(config.Quality);
                        ce.GraphicsID = obj.GraphicsID;
                        ce.Quality = config.Quality;
                        ce.PackegPos = obj.PackegPos;
                        ce.pos = pos;

                        ChangeEquipmentList[pos] = ce;
                    }
                    else
                    {
                        if (fight > ChangeEquipmentList[pos].fight)
                        {
                            // The existing entry is updated in place. If it is the object held in
                            // curshowequimentgood, the shown suggestion changes with it.
                            ChangeEquipmentList[pos].fight = fight;
                            ChangeEquipmentList[pos].name = UnitySingleton<DataManager>.Instance.GetString(config.TextName);
                            ChangeEquipmentList[pos].icon = config.IconName;
                            ChangeEquipmentList[pos].id = obj.ID;
                            ChangeEquipmentList[pos].level = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(config.Quality);
                            ChangeEquipmentList[pos].Quality = config.Quality;
                            ChangeEquipmentList[pos].GraphicsID = obj.GraphicsID;
                            ChangeEquipmentList[pos].PackegPos = obj.PackegPos;
                            ChangeEquipmentList[pos].pos = pos;
                        }
                    }
                }
            }
            else
            {
                if (iscanchange(config) && pos > 0 && pos < 14 && fight > equipment.GetAttackValue())
                {
                    if (ChangeEquipmentList[pos] == null)
                    {
                        ce.GraphicsID = obj.GraphicsID;
                        ce.PackegPos = obj.PackegPos;
                        ce.id = obj.ID;
                        ce.fight = fight;
                        ce.name = UnitySingleton<DataManager>.Instance.GetString(config.TextName);
                        ce.icon = config.IconName;
                        ce.level = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(config.Quality);
                        ce.Quality = config.Quality;
                        ce.pos = pos;

                        ChangeEquipmentList[pos] = ce;

                    }
                    else
                    {
                        if (fight > ChangeEquipmentList[pos].fight)
                        {
                            ChangeEquipmentList[pos].fight = fight;
                            ChangeEquipmentList[pos].name = UnitySingleton<DataManager>.Instance.GetString(config.TextName);
                            ChangeEquipmentList[pos].icon = config.IconName;
                            ChangeEquipmentList[pos].id = obj.ID;
                            ChangeEquipmentList[pos].level = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(config.Quality);
                            ChangeEquipmentList[pos].Quality = config.Quality;
                            ChangeEquipmentList[pos].GraphicsID = obj.GraphicsID;
                            ChangeEquipmentList[pos].PackegPos = obj.PackegPos;
                            ChangeEquipmentList[pos].pos = pos;
                        }
                    }
                }
            }

            // Shows the slot's current best candidate, which may be an earlier item if this one
            // lost the comparison.
            if (ChangeEquipmentList[pos] != null)
            {
                SetEquimentShow(ChangeEquipmentList[pos]);
            }
        }
    }

    /// <summary>
    /// An OccLimit of 0 allows any occupation; otherwise it must equal the player's. The player's
    /// level must also be at least LevelLimit, so level 30 passes a limit of 30.
    /// </summary>
    bool iscanchange(GoodsData obj)
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation == obj.OccLimit || obj.OccLimit == 0)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= obj.LevelLimit)
            {
                return true;
            }
        }

        return false;
    }
    void SetEquimentShow(ChangeEquipment obj)
    {
        if (obj != null)
        {
            // In the level arena, every pending suggestion is thrown away and no popup appears.
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
            {
                for (int i = 0; i < ChangeEquipmentList.Length; i++)
                {
                    ChangeEquipmentList[i] = null;
                }
                return;
            }
            goodicon.spriteName = obj.icon;
            goodlevel.spriteName = obj.level;
            // The name is wrapped in the quality colour prefix and closed with "[-]", so the
            // colour ends after the name.
            goodname.text = UnitySingleton<DataManager>.Instance.GetNameColor(obj.Quality) + obj.name+"[-]";
            goodfight.text = UnitySingleton<DataManager>.Instance.GetString(700162) + " +"+obj.fight;
            ChangeEquiment.gameObject.SetActive(true);
            // Whatever is shown here is what ReqWearEquiment will send.
            curshowequimentgood = obj;
        }
    }

    void ReqWearEquiment()
    {
        // Sends a use request for one item from the backpack grid recorded in the suggestion, then
        // moves to the next pending slot.
        com.game.proto.ReqUseGoodBackpackMessage ReqUse = new com.game.proto.ReqUseGoodBackpackMessage();
        ReqUse.UseType = 2;
        ReqUse.gID = curshowequimentgood.id;
        ReqUse.modeID = curshowequimentgood.GraphicsID;
        ReqUse.count = 1;
        ReqUse.gridId = curshowequimentgood.PackegPos;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(ReqUse, (int)ReqUse.msgID));

        ShowNextCheckeQuipment();
    }
    void SendWearEquimen()
    {
        if (curshowequimentgood == null)
        {
            return;
        }

        // The config is looked up by the suggestion's GraphicsID, not by its item id.
        GoodsData config = UnitySingleton<GoodsManager>.Instance.GetGoods(curshowequimentgood.GraphicsID);
        // For items with UseType 10, when the player's GraphicsID is not 0, the player confirms
        // through tip 720373 first; OK there reaches ReqWearEquiment.
        if (config.UseType == 10 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GraphicsID != 0)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(false, 720373, UnitySingleton<DataManager>.Instance.GetString(720373), this);
        }
        else
        {
            ReqWearEquiment();
        }
    }

    void ShowNextCheckeQuipment()
    {
        // This reads curshowequimentgood only while a suggestion is current; after one slot is
        // handled it is set to null, and a later call just moves on to the remaining slots.
        if (curshowequimentgood != null && ChangeEquipmentList[curshowequimentgood.pos] != null)
        {
            ChangeEquipmentList[curshowequimentgood.pos] = null;
            curshowequimentgood = null;
        }

        // Slots are scanned from the lowest index, so with slots 3 and 7 pending, slot 3 is shown
        // next. When none remain, the popup hides.
        for (int i = 0; i < ChangeEquipmentList.Length; i++)
        {
            if (ChangeEquipmentList[i] != null)
            {
                SetEquimentShow(ChangeEquipmentList[i]);
                return;
            }
        }

        ChangeEquiment.gameObject.SetActive(false);
    }

    public void ShowTradeWarBar()
    {
        // In both trade-war scene types the bar is shown and the player's name colour is refreshed
        // with code 8. In any other scene the bar is hidden and deactivated.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR 
            || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
        {
            if (uiTradeWarBar != null)
            {
                uiTradeWarBar.ShowInfor();
            }
            Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
            if (player != null)
            {
                player.UpdateNameColor(string.Empty, 8);
            }
        }
        else
        {
            if (uiTradeWarBar != null)
            {
                uiTradeWarBar.Hide();
                uiTradeWarBar.gameObject.SetActive(false);
            }
        }
    }

    public TradeWarBar GetTradeWarBar()
    {
        // Returns the bar only while its window is showing, and null otherwise.
        if (uiTradeWarBar != null && uiTradeWarBar.showWindow)
        {
            return uiTradeWarBar;
        }

        return null;
    }
}

/// <summary>
/// Holds one equipment suggestion. pos is the slot index, id is the item id, PackegPos is the
/// backpack grid, and GraphicsID is the key used for the config lookup. The constructor and Clear
/// reset the same fields and leave Quality as it is; a new instance has it at 0.
/// </summary>
public class ChangeEquipment
{
    public ChangeEquipment()
    {
        name = string.Empty;
        icon = string.Empty;
        level = string.Empty;
        fight = 0;
        pos = 0;
        id = 0;
        PackegPos = 0;
        GraphicsID = 0;
    }

    public void Clear()
    {
        name = string.Empty;
        icon = string.Empty;
        level = string.Empty;
        fight = 0;
        pos = 0;
        id = 0;
        PackegPos = 0;
        GraphicsID = 0;
    }

    public string name;
    public string icon;
    public string level;
    public int fight;
    public int pos;
    public byte Quality;
    public int GraphicsID;
    public long id;
    public int PackegPos;
}
