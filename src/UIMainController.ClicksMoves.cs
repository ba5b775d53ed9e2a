using UnityEngine;
using System.Collections.Generic;
using com.game.proto;


public partial class UIMainController : UIController
{   
    /// <summary>
    /// Routes a clicked widget, identified only by its name string, to its action; names not listed
    /// fall through and do nothing. Most feature buttons share one guard pair before their own
    /// check. While the game is in a cross-server state, or the current scene is a trade war or
    /// city war room, they show tip string 710652 and return at once. The guard is copied into each
    /// case, so a new feature button needs its own copy.
    /// </summary>
    void onclick(string name)
    {
        switch (name)
        {
            case "HeadUI":
                // In the two arena scene types the head panel does not open and tip string 700005
                // is shown instead. Elsewhere the menu buttons are hidden before the head push UI
                // is set.
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC || 
                    UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA) {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700005));
                    Helper.LogError("if");
                }
                else {
                    MenBtnShow(false);
                    SetHeadPushUI();
                }

                break;
            case "Btn_RoleInfo":
                UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UICHARACTER);

                break;
            // Opens the same character menu as Btn_RoleInfo.
            case "Btn_FullPackge":
                 UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UICHARACTER);
                break;
            case "Btn_SkillInfo":
                // Does nothing when the skill function is not unlocked, and shows no tip.
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_SKILL) == true)
                {
                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UISKILL);
                }
                break;
            case "Btn_SocalInfo":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                // This case opens no menu itself. It sends a relation list request with argument 0
                // and sets UIManager.bOpenSocial.
                UnitySingleton<NetManager>.Instance.SendReqRelationList(0);
                UnitySingleton<UIManager>.Instance.bOpenSocial = true;
                break;
            case "Btn_AssociationInfo":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                // The trade menu opens only after both guards pass and the trade function is
                // unlocked.
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_TRADE) == true)
                {
                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UITRADE);
                }
                break;
            case "Btn_StrengthenInfo":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_INLAY) == true)
                {
                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UIINLAY);
                }
                break;
            case "Btn_QuestInfo":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                  // Unlike the other guarded buttons, the quest menu has no FunctionCanUse check
                  // and opens once the two guards pass.
                  UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UIQUEST);
                break;
            case "Btn_PetInfo":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_PET) == true)
                {

                    // The mount UI needs three things: the pet function unlocked, a scene other
                    // than ROOM_WAR_SCENE, and a current mount list ID above 0. With an ID of 0 or
                    // less nothing happens and no tip is shown. In the war scene tip string 710631
                    // is shown instead.
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_WAR_SCENE)
                    {
                        if (UnitySingleton<DataManager>.Instance.CurMountList.ID > 0)
                        {
                            UnitySingleton<UIManager>.Instance.ShowUIMount();
                        }
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710631));
                    }
                }
                break;
            case "Btn_Wanted":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_WANTED) == true)
                {
                    // This case opens no panel itself; it sends a bounty request with argument 0.
                    UnitySingleton<NetManager>.Instance.SendReqBountyMessage(0);
                }
                break;
            case "Btn_UIAuction":              
               if(UnitySingleton<GameApp>.Instance.isCrossServerNow)
               {
                   UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                   return;
               }
               if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
               {
                   UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                   return;
               }
               if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_AUCTION) == true)
               {
                   UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.Auction);
               }

                break;
            case "Btn_KingBroad":
               if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
               {
                   UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                   return;
               }
               if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
               {
                   UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                   return;
               }
               if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_KING_BROAD) == true)
               {
                   {
                       // Builds an empty king broadcast request, serializes it under its own
                       // msgID, and sends it over the game connection.
                       ReqAskKingBroadMessage rMsg = new ReqAskKingBroadMessage();
                       UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(rMsg, (int)rMsg.msgID));
                   }
               }
                break;
            case "BuffList":
                // The buff list opens only when the main player has at least one buff.
                // GetMainPlayer is dereferenced without a check.
                int buffcount = UnitySingleton<BuffManager>.Instance.GetBuffCountByRoleID(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID);
                if (buffcount > 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowBuffListUI();
                }
                break;
            case "Btn_ChangeTarget":
                UnitySingleton<UIManager>.Instance.SwichTarget();
                break;
            case "Btn_Drug1":
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)FunctionON.FID_DRUG) == true)
                {
                    // The drug list opens when no drug is selected (CurDrugIndex 0) or the player
                    // no longer holds goods with the selected drug's name. Otherwise one unit is
                    // used, but only while the cooldown flag bCD is clear. For example, with
                    // CurDrugIndex 5, the drug held and bCD true, the click is ignored until
                    // CutDOwn clears bCD.
                    if (CurDrugIndex == 0 || (CurDrugIndex != 0 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(UnitySingleton<GoodsManager>.Instance.GetGoods(CurDrugIndex).GoodsName) == null))
                    {
                        uidruglist.ShowUIDrugList();
                    }
                    else if (!bCD && CurDrugIndex != 0)
                    {

                        // Repeats the lookup by goods name; if the item is gone by now, the list
                        // is shown instead.
                        Goods goods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(UnitySingleton<GoodsManager>.Instance.GetGoods(CurDrugIndex).GoodsName);
                        if (goods != null)
                        {
                            // The drug is never used in the level arena; tip string 700227 is
                            // shown there.
                            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
                            {
                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700227));
                            }
                            else
                            {
                                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UseGoods(goods, 1, true);
                            }

                        }
                        else
                        {
                            uidruglist.ShowUIDrugList();
                        }
                    }
                }
                break;
            case "Btn_ShowChoseModel":
                // The PK mode chooser is blocked in the world tree scene and tip string 700228 is
                // shown there.
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_WORLDTREE)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700228));
                }
                else
                {
                    ShowChosePK();
                }
                break;
            case "Btn_Chat":
                uiChat.Show();
                break;
            case "btn_TeamInvite":
                UnitySingleton<UIManager>.Instance.showTeamInviteTip();
                break;
            case "Btn_AutoFight":
                // Turning auto fight off is always allowed. Turning it on is refused silently in
                // the level arena before isBeginFight is set. That early return also skips
                // SetBtnAutoFightLabel, so the label keeps its old state.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoFight)
                {
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetAutoFight(false);
                }
                else
                {
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA && !UnitySingleton<SceneManager>.Instance.isBeginFight)
                    {
                        return;
                    }
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetAutoFight(true);
                }
                SetBtnAutoFightLabel();
                break;
            case "Btn_001":
                // Only the cross-server guard applies here, not the war scene guard. After it, the
                // same shop request is sent as in ShowShoppingMall.
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                ReqShopDataMessage rMsgShop = new ReqShopDataMessage();
                rMsgShop.shopType = com.game.proto.ShopType.Shop;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(rMsgShop, (int)rMsgShop.msgID));
                break;
            case "Btn_003":
                ShowBStrong();
                break;
            case "Btn_SkipBossMovie":
                // Stops the boss movie only when the main player's object carries a BossMoive
                // component.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().gameObject.GetComponent<BossMoive>() != null)
                {
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().gameObject.GetComponent<BossMoive>().StopBossMoive();
                }
                break;
            case "Btn_TradeWarStart"://通商战
                {
                    // The braces scope rmsgTrade so the next case can reuse the name.
                    ReqEnterGuildBattleMessage rmsgTrade = new ReqEnterGuildBattleMessage();
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(rmsgTrade, (int)rmsgTrade.msgID));
                }
                break;
            case "Btn_CityWarStart"://城战
                {
                    ReqCityWarStartMessage rmsgTrade = new ReqCityWarStartMessage();
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(rmsgTrade, (int)rmsgTrade.msgID));
                }
                break;
            case "Btn_006"://冲级有礼
                UnitySingleton<UIManager>.Instance.ShowLevelRewardPanel();
                break;
            case "Btn_Switcher":
                // Toggles camera movement and stores the new value in bSaveCamMove. When it is
                // turned off, the field of view is reset through the main player's
                // CameraController. When it is turned on, bCamMoveSlerp is set and SceneManager's
                // slerp coroutine is started on this controller, so it stops if this component is
                // disabled. The player's rotation is then reset with ReSetRound.
                UnitySingleton<SceneManager>.Instance.bCamMove = !UnitySingleton<SceneManager>.Instance.bCamMove;
                UnitySingleton<SceneManager>.Instance.bSaveCamMove = UnitySingleton<SceneManager>.Instance.bCamMove;
                if (!UnitySingleton<SceneManager>.Instance.bCamMove)
                {
                    CameraController cc = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.GetComponent<CameraController>();
                    cc.SetFieldOfView();
                }
                else
                {
                    UnitySingleton<SceneManager>.Instance.bCamMoveSlerp = true;
                    StartCoroutine(UnitySingleton<SceneManager>.Instance.CDbCamMoveSlerp());
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ReSetRound();
                }
                break;
            case "Btn_Mount":
                
                // When GraphicsID is non-zero, a confirmation with id 720374 is raised with this
                // controller as the handler. OnMessageBox then calls MountAsk on OK. With no
                // graphics ID the mount request is sent directly.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GraphicsID != 0)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 720374, UnitySingleton<DataManager>.Instance.GetString(720374), this);
                    return;
                }
                UnitySingleton<NetManager>.Instance.MountAsk();
                break;
            case "Btn_ChosePlayer":
                UnitySingleton<UIManager>.Instance.FindNearerPlayer();
                break;
            case "CloseMovie":
                  // Closing the start movie hides the barrage, clears PlayStartMovie and restores
                  // the UI. The auto-fight hotkey is set both locally and on the server before
                  // OnEnterScene replays the stored enter-game message.
                  UIBarrage.SetActive(false);
                  UnitySingleton<GameApp>.Instance.PlayStartMovie = false;
                  ShieldUI(true);
                  BCloseHit(true);
                   //关闭电影后，默认开启自动战斗热键
                   UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[(int)JoyStickType.joyStickType_AutoFight] = 1;
                    UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey((int)JoyStickType.joyStickType_AutoFight, 1);

                   UnitySingleton<NetManager>.Instance.OnEnterScene(UnitySingleton<GameApp>.Instance.EnterGameMsg);

                break;
            case "HadeParBtn":
                OnRightAnimaInBtnClick();
                break;
            case "HadeBtn":
                OnHadeRithtBtnClick();
                // IsShowHadeBtn records which of the hide and show buttons was pressed last.
                IsShowHadeBtn = true;
                break;
            case "ShowRightBtn":
                OnShowRightBtnClick();
                IsShowHadeBtn = false;
                break;
            case "HadeShowSkillBtn":
                IsShowHadeSkillBtn();
                break;

        }
    }

    public void ShowShoppingMall()//出售/购买/商城
    {
        // Sends the same shop request as Btn_001, behind only the cross-server guard.
        if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
            return;
        }
        ReqShopDataMessage rMsg = new ReqShopDataMessage();
                        rMsg.shopType = com.game.proto.ShopType.Shop;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(rMsg, (int)rMsg.msgID));
    }

    public void ShowWelfare()
    {
        // This and most other welfare wrappers dereference uiWelfare without a null check.
        uiWelfare.Show();
    }

    public void HideWelfare()
    {
        uiWelfare.Hide();
    }
    //福利/成就界面
    public void ShowAchieveMentUI(int type)
    {
        uiWelfare.ShowAchieveMentUI(type);
    }
    public void UpdateTittleUI(com.game.proto.TitleInfo titleInfo)
    {
        // Title updates reach the welfare panel only while it exists and its window is showing;
        // otherwise they are dropped.
        if(uiWelfare!=null &&uiWelfare.showWindow)
            uiWelfare.UpdateTittleUI(titleInfo);
    }
    public void UpdateAchItemData(int id)
    {
        uiWelfare.UpdateAchItemData(id);
    }

    public void ShowSevenDay()
    {
        uiWelfare.ShowSevenDay();
    }
    public void UpdateSevenDayItem(OnlineTime onlineTime)
    {
        uiWelfare.UpdateSevenDayItem(onlineTime);
    }

    public void ShowThirtyDay()
    {
        uiWelfare.ShowThirtyDay();
    }
    public void UpdateThirtyDayItem(OnlineTime onlineTime)
    {
        uiWelfare.UpdateThirtyDayItem(onlineTime);
    }
    public void ShowOnlineReward(int dayOnlineTime)
    {
        uiWelfare.ShowOnlineReward(dayOnlineTime);
    }

    public void UpdateOnlineItem(OnlineTime onlineTime)
    {
        uiWelfare.UpdateOnlineItem(onlineTime);
    }
    public void SetWelfarePush()
    {
        // Push markers are refreshed only in the main scene and only while the welfare window is
        // showing.
        if(uiWelfare!=null&&UnitySingleton<UIManager>.Instance.IsMainScene&&uiWelfare.showWindow)
             uiWelfare.SetWelfarePush();
    }
    public void SetAchTipPush(List<int> achLeftPush)
    {
        if(uiWelfare != null&&UnitySingleton<UIManager>.Instance.IsMainScene&&uiWelfare.showWindow)
            uiWelfare.SetAchTipPush(achLeftPush);
    }
    //虚拟副本信息
    public void ShowZoneByQuest()
    {
        // While a match type is active, the queuing panel opens instead of the zone panel.
        if (UnitySingleton<DataManager>.Instance.MatchType != MatchType.MatchType_None) {
            uiZoneQueuing.Show();
        }else
            uiZone.Show();
    }

    public void CheckZone(int id)
    {
        // Only this zone wrapper checks uiZone for null; the power, buy-power and sweep wrappers
        // below do not.
        if (uiZone != null)
        {
            uiZone.CheckZone(id);
        }

    }

    public void UpdatePowerAtZone()
    {
        uiZone.UpdatePower();
    }

    public void ShowBuyPowerpanelAtZone()
    {
        uiZone.ShowBuyPowerPanel();
    }
    public void ShowSweepEffectAtZone(int zoneModelID, List<RewardGoods> rewardList, int need)
    {
        uiZone.ShowSweepEffect(zoneModelID, rewardList, need);
    }

    /// <summary>
    /// index is the string id that was passed when the box was created; only the OK button acts on
    /// it. For id 700264 the invite at the head of FriendInvite is accepted as a friend relation.
    /// </summary>
    public override void OnMessageBox(int index,EBtnType btnType)
    {
        if(btnType==EBtnType.OK)
        {
            switch(index)
            {
                case 700264://好友邀请
                    UnitySingleton<NetManager>.Instance.AddRelation(UnitySingleton<DataManager>.Instance.FriendInvite[0], E_NRELATION_TYPE.NRELATION_FRIEND);
                    break;
                case 700229://吃药返回城镇
                    {
                        // Id 700229 sends an empty back-to-city request.
                        ReqBackCityMessage rMsg = new ReqBackCityMessage();
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(rMsg, (int)rMsg.msgID));
                    }
                    break;
                case 720374://启用坐骑
                     UnitySingleton<NetManager>.Instance.MountAsk();
                     break;
            default:
                break;
            }
        }

        // For a friend invite box the head of the queue is removed on any button, OK or not, and
        // the next invite is shown. The accept above reads FriendInvite[0] before this removal, so
        // the order must stay.
        if(index==700264)
        {
            UnitySingleton<DataManager>.Instance.FriendInvite.RemoveAt(0);
            ShowFriendInvite();
        }
    }
    public void SetShowPkState(float ftime)
    {
        // Starts the combat timer; CutDOwn counts Combattime down each fixed step. For example, 5
        // seconds at a fixedDeltaTime of 0.02 lasts 250 steps, after which bAttackt and the main
        // player's bAttackState are cleared.
        bAttackt = true;
        Combattime = ftime;
    }

    private void ShowPsState(bool bshow)
    {
        if (uiTopLeft != null)
        {
            uiTopLeft.ShowPKState(bshow);
        }
    }

    public void ChangePKState(byte state)
    {
        PKState pkinfo = null;
        // The entry is matched against the main player's bAttackModel, not against the state
        // argument. If several entries match, the last one wins.
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.pc.pkInfo.Count; ++i)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAttackModel == UnitySingleton<DataManager>.Instance.pc.pkInfo[i].State)
            {
                pkinfo = UnitySingleton<DataManager>.Instance.pc.pkInfo[i];
            }
        }
        if (pkinfo != null)
        {
            // The icon is set from the matched entry whatever the state. The four switch cases
            // build the same label: the sign string, the name string and a closing "[-]". A state
            // outside those four leaves the label unchanged.
            string str = UnitySingleton<DataManager>.Instance.GetString(pkinfo.Name);
            ShowChoseModel.spriteName = pkinfo.Icon;
            switch ((PkStateType)state)
            {
                case PkStateType.PKMODEL_PEACEMODE:
                {
                     CurModelLabel.text = UnitySingleton<DataManager>.Instance.GetString(pkinfo.SignID) + str + "[-]";
                }
                break;
                case PkStateType.PKMODEL_TEAMMODE:
                {
                    CurModelLabel.text = UnitySingleton<DataManager>.Instance.GetString(pkinfo.SignID) + str + "[-]";
                }
                break;
                case PkStateType.PKMODEL_ALLTHEMODE:
                {
                    CurModelLabel.text = UnitySingleton<DataManager>.Instance.GetString(pkinfo.SignID) + str + "[-]";
                }
                break;
                case PkStateType.PKMODEL_GUILDMODE:
                {
                    CurModelLabel.text = UnitySingleton<DataManager>.Instance.GetString(pkinfo.SignID) + str + "[-]";
                }
                break;
            }
        }
    }

    public void ShowUIMain()
    {
         if(uiMainMenu!=null)
         {
             uiMainMenu.Show();
         }
    }

    public void ShowUIMain(MainMenuType curshow)
    {
        if (uiMainMenu != null)
        {
            // The overload that takes a menu type opens the main menu on that type instead of the
            // default view.
            uiMainMenu.showmianonlick(curshow);
        }
    }

    public void CloseUIMain()
    {
        // uiMainMenu is dereferenced without a null check. Goods tips are hidden whether or not
        // the menu was showing.
        if (uiMainMenu.showWindow)
        {
            uiMainMenu.Hide();
        }
        HideGoodsTips();
    }
    void FixedUpdate()
    {
        // Nothing runs until bInit is set. The joystick is read first each physics step, then the
        // timers and the other per-step updates.
        if (!bInit)
            return;
        TouchMove();
        CutDOwn(); 
        FixedUpdateChange();
        updataBroadMove();
        updataWorldShow();
        DelQuestTip();
        updatafightvalue();
    } 

    public void ShowCutDown(float timelast, int strid)
    {
        if (CutDownLabel != null)
        {
            // Skipped when the countdown label is absent.
            CutDownLabel.InitData(timelast,strid);
        }
    }

    private void CutDOwn()//冷却时间计算
    {
        if (bCD == true)
        {
            // The three timers below are independent and count down by fixedDeltaTime, because
            // this runs from FixedUpdate. The bar shows the remaining fraction: NeedCDTime 1.5
            // with MaxCDTime 3 gives 0.5. When time runs out only bCD is cleared, and the bar
            // value is left as it was.
            NeedCDTime -= Time.fixedDeltaTime;
            if (NeedCDTime > 0)
            {
                CDBar.value = NeedCDTime / MaxCDTime;
            }
            else
            {
                bCD = false;
            }
        }
        if (bAttackt)
        {
            Combattime -= Time.fixedDeltaTime;
            if (Combattime <= 0)
            {
                bAttackt = false; 
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAttackState = false;
            }
        }
        // Once packagetime reaches zero, ShowPackageTips(false) is called on each step for as long
        // as bshowpackagetips stays set. This method does not clear the flag itself.
        if (bshowpackagetips)
        {
            packagetime -= Time.fixedDeltaTime;
            if (packagetime <= 0)
            {
                ShowPackageTips(false);
            }
        }
    }
    
    public Vector3 GetMovDir()
    {
        // Direction on the ground plane: screen x maps to world x and screen y to world z, with no
        // normalisation.
        return MovDir;
    }

    private void SetMovPos(Vector2 TouchPos)//移动按钮位置 UE
    {
        // The knob moves along the touch direction but at most 65 units from the pad centre. A
        // touch 100 units right of the centre gives a distance of 100, clamped to 65, so the knob
        // sits at (65, 0, 0).
        Vector3 dir = new Vector3(TouchPos.x - movTranCenter.x, TouchPos.y - movTranCenter.y, 0);
        Vector3 pos = new Vector3(TouchPos.x, TouchPos.y, 0);
        float distance = Vector3.Distance(pos, movTranCenter);
        if (distance > 65)
        {
            distance = 65;
        }
        movTran.localPosition = dir.normalized * distance;
    }

    private void ReMovPos()//移动按钮位置回位 UE
    {
        // Returns early when the pad is already at rest, which avoids rewriting transforms on
        // every step without touches.
        if (movTranCenter == movStartCenter && movTran.localPosition == Vector3.zero)
        {
            return;
        }
        movTranCenter = movStartCenter;
        movTran.localPosition = Vector3.zero;
        movRoot.localPosition = movStartPos;
        MovDir = Vector3.zero;
    }

    private void TouchMove()//移动按钮是否激活
    {
        // The joystick is read only in the main scene.
        if (!UnitySingleton<UIManager>.Instance.IsMainScene)
        {
            return;
        }
        int tcount = Input.touchCount;

	    // With no touches the direction is cleared and the pad snaps back.
	    if(tcount==0)
        {
            MovDir = Vector3.zero;
            ReMovPos();
        }
	    else
	    {
		    for(int i=0;i<tcount;i++)
		    {
			    Touch tt = Input.GetTouch(i);
			    
			    
			    Vector2 TouchPos = new Vector2(tt.position.x,tt.position.y);
			    // Only touches in the left 40% of the screen are considered.
			    if(TouchPos.x<Screen.width*0.4f)
			    {
				    if(tt.phase==TouchPhase.Began)
				    {
                        // A new touch farther than movWidth from the pad centre clears bMovTouch
                        // and is skipped. A new touch within that radius leaves bMovTouch
                        // unchanged.
                        float distance = Vector3.Distance(new Vector3(TouchPos.x, TouchPos.y, 0), movTranCenter);
                        if (distance > movWidth)
                        {
                            bMovTouch = false;
                            UnitySingleton<SceneManager>.Instance.bTouchMoveButton = false;
                            continue;
                        }
				    }
				    else if(tt.phase==TouchPhase.Ended || tt.phase==TouchPhase.Canceled)
				    {
					    // Any left-zone touch that ends or is cancelled resets the pad and clears
					    // the flag, even if it is not the touch driving the pad.
					    ReMovPos();
						bMovTouch = false;
                        UnitySingleton<SceneManager>.Instance.bTouchMoveButton = false;
				    }
				    if(bMovTouch)
				    {
                        // This method only clears bMovTouch, never sets it. While it is true the
                        // touch sets MovDir and the knob: centre (250, 150) and touch (300, 200)
                        // give MovDir (50, 0, 50).
                        MovDir = new Vector3(TouchPos.x-movTranCenter.x,0,TouchPos.y-movTranCenter.y);
					    SetMovPos(TouchPos);
				    }
			    }
		    }
	    }
    }

    public void ShowBossHurtRank()
    {
        // The boss hurt rank wrappers do not check uiBossHurtRank for null.
        uiBossHurtRank.Show();
    }

    public void HideBossHurtRank()
    {
        uiBossHurtRank.Hide();
    }
    public void ShowUpdateWorldBossHurtRank(List<WorldBossHurt> worldBossHurtList)
    {
        uiBossHurtRank.UpdateWorldBossHurtRank(worldBossHurtList);
    }

    public void ShowNpcTalk(QuestNewTalkBox talkInfo,Vector3 pos)
    {
        // Every NPC talk entry also hides goods tips so they do not overlap the dialog.
        uiNpcTalk.ShowFirst(talkInfo,pos);
        HideGoodsTips();
    }

    public void ShowNpcTalk(ResNpcServicesMessage talkInfo,Vector3 pos)
    {
        uiNpcTalk.ShowFirst(talkInfo,pos);
        HideGoodsTips();
    }

    public void ShowScriptTalk(QuestNewTalkBox talkInfo)
    {
        // Script talk has no world position, so Vector3.zero is passed.
        uiNpcTalk.ShowFirst(talkInfo, Vector3.zero);
        HideGoodsTips();
    }

    public void ShowTalkDetail(QuestDetail detail)
    {
        // Shows the second, detail stage of the dialog.
        uiNpcTalk.ShowSecond(detail);
        HideGoodsTips();
    }

    public void UpdateHpBar()
    {
        // Only uiTopLeft is checked for null, but uiMainMenu is also updated inside the same
        // guard.
        if (uiTopLeft != null)
        {
            uiTopLeft.UpdateHpBar();
            uiMainMenu.UpdateHpBar();
        }
    }

    public void UpdateGoldAndGem()
    {
        if (uiTopLeft != null)
        {
            // Skipped without uiTopLeft.
            uiTopLeft.UpdateGoldAndGem();
        }
    }

    public void ShowFlyGoodsEffect()
    {
        if (uiTopLeft != null)
        {
            uiTopLeft.ShowFlyGoodsEffect();
        }
    }

    public void UpdateHeadTeamLeader()
    {
        if (uiTopLeft != null)
        {
            uiTopLeft.UpdateTeamState();
        }
    }

    public void UpdateMpBar()
    {
        if (uiTopLeft != null)
        {
            // Like the HP bar, the main menu is updated under the uiTopLeft check alone.
            uiTopLeft.UpdateMpBar();
            uiMainMenu.UpdateMpBar();
        }

    }

    public void ChangeLevel(int curvalue)
    {
        if (uiTopLeft != null)
        {
            uiTopLeft.ChangeLevel(curvalue);
        }

    }

    public void ShowSelectHead()
    {
        if (uiTop != null)
        {
            // The top panel is shown before its selected-head info is filled in.
            uiTop.Show();
            uiTop.ShowSelectHeadInfo();
        }
    }

    public void HideSelectHead()
    {
        if (uiTop != null)
        {
            uiTop.Hide();
        }
    }

    public void UpdataTopBar()
    {
        if (uiTop != null)
        {
            uiTop.UpdateHp();
        }
    }

    public void ShowQuestTrack()
    {
        // The quest track wrappers below skip silently when uiLeft is absent.
        if (uiLeft != null)
        {
            uiLeft.ShowQuestTrack();
        }
    }

	public void FoceShowQuestTrack()
    {
        if (uiLeft != null)
        {
            uiLeft.FoceShowQuest();
        }
    }

	public void QuestTrackUpdate(int qID, int gID)
    {
        if (uiLeft != null)
        {
            // Forwards the quest and goal ids unchanged.
            uiLeft.QuestTrackUpdate(qID,gID);
        }
    }

    public void QuestTrackAdd(Quest quest)
    {
        if (uiLeft != null)
        {
            uiLeft.QuestTrackAdd(quest);
        }
    }

    public void RepositionTabTrack()
    {
        if (uiLeft != null)
        {
            uiLeft.RepositionTabTrack();
        }
    }

    public void QuestTrackDel(int qID, int gID)
    {
        if (uiLeft != null)
        {
            // Removes the tracked goal for the given quest and goal ids.
            uiLeft.QuestTrackDel(qID,gID);
        }
    }
}
