/*
 * Drives the top HUD window: a head panel for the currently selected monster or player (icon,
 * level, HP, name, up to ten buff icons), a player action menu opened from that head, an arena
 * timer and countdown, and a sliding bar of function buttons. Awake caches every child widget by
 * path, so the prefab layout must match those paths before any other method runs. Show and Hide
 * toggle IsShow, which gates UpdateHp, while Update drives the arena timer each frame. Clicks
 * arrive through OnUIEvent and are dispatched by widget name in Onclick, and the arena-exit
 * confirmation comes back through OnMessageBox.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game;
using com.game.proto;
public class UITopInfo : UIWindow
{
    /// <summary>
    /// Set by Show and cleared by Hide; UpdateHp does nothing while it is false.
    /// </summary>
    private bool IsShow = false;
    /// <summary>
    /// Filled in Awake with the slots Buff0 to Buff9; its count caps how many buff icons
    /// UpdateBuffCount can light.
    /// </summary>
    private List<UIFill> uiBuffList = new List<UIFill>();
    UISprite uiHead;
    UISlider uiHP;
    UILabel lab_netDelayTime;
    UILabel uiLv;
    UILabel hpLabel;
    UILabel uiName;

    GameObject AreanObj;
    UILabel AreanTimeLabel;
    UILabel AreanCountLabel;

    GameObject objHeadUI;
    GameObject objChoseUI;
    GameObject objInviteTrade;

    TweenPosition FountionTP;

    GameObject GuildTipPic;

    /// <summary>
    /// Both ends of the function bar tween share x -60 and z 997 and differ only in y, so the bar
    /// slides 160 units vertically between y 120 and y -40.
    /// </summary>
    Vector3 StartV3 = new Vector3(-60f, 120f, 997f);
    Vector3 EndV3 = new Vector3(-60f, -40f, 997f);

    Transform Btn_RoleInfo;
    Transform Btn_SkillInfo;
    Transform Btn_QuestInfo;
    Transform Btn_SocalInfo;
    Transform Btn_AssociationInfo;
    Transform Btn_StrengthenInfo;
    Transform Btn_PetInfo;
    GameObject Btn_Wanted;
    Transform Btn_Shop;
    /// <summary>
    /// Seconds left until the next arena label refresh; UpDareAreanTime subtracts frame time from
    /// it and resets it to 1.
    /// </summary>
    private float Uptime = 1;
    /// <summary>
    /// Pre-fight countdown shown in the arena; it steps 3, 2, 1, 0 once per refresh and goes back
    /// to 3 when the fight begins.
    /// </summary>
    private float CountDown = 3;

    private void Awake()
    {
        IsShow = false;
        // Every lookup below uses a fixed child path, so renaming or moving a child in the prefab
        // makes its lookup fail here.
        objHeadUI = transform.FindChild("NpcHeadUI").gameObject;
        objHeadUI.SetActive(false);
        uiHead = transform.Find("NpcHeadUI/Head").GetComponent<UISprite>();
        uiHP = transform.Find("NpcHeadUI/Hp").GetComponent<UISlider>();
        uiLv = transform.Find("NpcHeadUI/Lv").GetComponent<UILabel>();
        hpLabel = transform.FindChild("NpcHeadUI/HpLabel").GetComponent<UILabel>();
        lab_netDelayTime = transform.FindChild("Label_NetDelay").GetComponent<UILabel>();
        lab_netDelayTime.gameObject.SetActive(true);
        // The network delay label is forced visible and moved to a fixed local position, whatever
        // the prefab sets.
        lab_netDelayTime.transform.localPosition = new Vector3(0, -60, 900);
        uiName = transform.Find("NpcHeadUI/Name").GetComponent<UILabel>();

        AreanObj = transform.FindChild("AreanTime").gameObject;
        AreanTimeLabel = AreanObj.transform.FindChild("TimeLabel").GetComponent<UILabel>();
        AreanCountLabel = AreanObj.transform.FindChild("CountLabel").GetComponent<UILabel>();

        // Exactly ten slots are expected, named Buff0 through Buff9 under NpcHeadUI/BuffList.
        for (int i = 0; i < 10; i++)
        {
            uiBuffList.Add(transform.Find("NpcHeadUI/BuffList/Buff" + i).GetComponent<UIFill>());
        }

        objChoseUI = transform.FindChild("Player_ChoiseMenu").gameObject;
        objChoseUI.SetActive(false);

        objInviteTrade = objChoseUI.transform.FindChild("Btn_InviteTrade").gameObject;

        FountionTP = transform.FindChild("FountionBtnList").GetComponent<TweenPosition>();
        // The bar starts at StartV3, matching the initial false of bShowMenBtn, so the first
        // ShowMainBtn(true) tweens it to EndV3.
        FountionTP.transform.localPosition = StartV3;


        GuildTipPic = transform.transform.FindChild("FountionBtnList/Btn_AssociationInfo/Red").gameObject;
        Btn_RoleInfo = transform.FindChild("FountionBtnList/Btn_RoleInfo");
        Btn_SkillInfo = transform.FindChild("FountionBtnList/Btn_SkillInfo");
        Btn_QuestInfo = transform.FindChild("FountionBtnList/Btn_QuestInfo");
        Btn_SocalInfo = transform.FindChild("FountionBtnList/Btn_SocalInfo");
        Btn_AssociationInfo = transform.FindChild("FountionBtnList/Btn_AssociationInfo");
        Btn_StrengthenInfo = transform.FindChild("FountionBtnList/Btn_StrengthenInfo");
        Btn_Wanted = transform.FindChild("FountionBtnList/Btn_Wanted").gameObject;
        Btn_PetInfo = transform.FindChild("FountionBtnList/Btn_PetInfo");
        Btn_Shop = transform.FindChild("FountionBtnList/Btn_Shop");
    }
    public void ShowColosseum()
    {
        transform.FindChild("Label_NetDelay").gameObject.SetActive(true);
    }
    public void ShowNormal()
    {
        // The net delay label is turned on in both modes; only ShowNormal also sets the arena
        // panel to match the current scene type.
        transform.FindChild("Label_NetDelay").gameObject.SetActive(true);
        //在竞技场打开
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
        {
            AreanObj.SetActive(true);
        }
        else
        {
            AreanObj.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the head panel from UIManager.SelectObject. It returns early in the expression and
    /// level-arena scenes, leaving the panel as it was. Level and HP fraction are read from the
    /// selection as a Role before its type is checked.
    /// </summary>
    public void ShowSelectHeadInfo()
    {
        //表情活动组队头顶不显示
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_EXPRESS || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
        {
            return;
        }
        int nLevel = 0;
        float hpPercent = 1f;
        string iconName = string.Empty;
        nLevel = ((Role)UnitySingleton<UIManager>.Instance.SelectObject).byLevel;
        hpPercent = (float)((Role)UnitySingleton<UIManager>.Instance.SelectObject).curHpBarValue();
        hpLabel.text = string.Empty;
        // Icons and labels depend on the selection type; for types other than monster and player
        // the icon stays empty and the HP bar and level keep their previous values, though the
        // panel is still shown below.
        switch (UnitySingleton<UIManager>.Instance.SelectObject.Type)
        {
            case BaseObject.OBJECT_TYPE.NTYPE_MONSTER:
                // Non-combat monster kinds get Target_4 or Target_5 and an empty HP text; only
                // ordinary monsters take their icon from the ClientType grade and show an HP
                // value.
                MONSTERTYPE MonsterType = (MONSTERTYPE)((Monster)UnitySingleton<UIManager>.Instance.SelectObject).m_MonsterType;
                switch (MonsterType)
                {
                    case MONSTERTYPE.EEMTYPE_CARRIAGE:
                        iconName = "Target_4";
                        break;
                    case MONSTERTYPE.EEMTYPE_ENVOBJECT:
                    case MONSTERTYPE.Other:
                        iconName = "Target_4";
                        break;
                    case MONSTERTYPE.EEMTYPE_FUNCTION:
                        iconName = "Target_4";
                        break;
                    case MONSTERTYPE.EEMTYPE_GATHERNPC:
                        iconName = "Target_5";
                        break;
                    case MONSTERTYPE.EEMTYPE_TradeWarArea:
                        iconName = "Target_5";
                        break;
                    case MONSTERTYPE.EEMTYPE_STATUE:
                        iconName = "Target_4";
                        break;
                    case MONSTERTYPE.NEMTYPE_MONSERT:
                        {
                            MonsterBase Info = ((Monster)UnitySingleton<UIManager>.Instance.SelectObject).Baseinfo;
                            // Grade maps common to Target_1, elite to Target_2 and boss to
                            // Target_3; any other grade falls back to Target_1.
                            switch ((ClientMonsterType)Info.ClientType)
                            {
                                case ClientMonsterType.MONSTER_TYPE_COMMON:
                                    iconName = "Target_1";
                                    break;
                                case ClientMonsterType.MONSTER_TYPE_ELITE:
                                    iconName = "Target_2";
                                    break;
                                case ClientMonsterType.MONSTER_TYPE_BOSS:
                                    iconName = "Target_3";
                                    break;
                                default:
                                    iconName = "Target_1";
                                    break;
                            }
                            hpLabel.text = ((Role)UnitySingleton<UIManager>.Instance.SelectObject).CurHpValue();
                            break;
                        }
                }
                uiHP.value = hpPercent;
                // The level number is shown for ordinary monsters in any scene and for every
                // monster kind in the world-tree scene; all other cases show "N". For example, a
                // gather NPC shows "N" except in that scene.
                if (MonsterType == MONSTERTYPE.NEMTYPE_MONSERT || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_WORLDTREE)
                { //动态怪物显示等级
                    uiLv.text = nLevel.ToString();
                }
                else
                {
                    uiLv.text = "N";
                }
                uiHead.spriteName = iconName;
                break;
            case BaseObject.OBJECT_TYPE.NTYPE_PLAYER:
                uiHP.value = hpPercent;
                // Player heads use an icon looked up from the occupation instead of one of the
                // Target sprites.
                iconName = MySingleton<Helper>.Instance.GetHeadIconByOcc(((Player)UnitySingleton<UIManager>.Instance.SelectObject).byOccupation);
                uiLv.text = nLevel.ToString();
                hpLabel.text = ((Role)UnitySingleton<UIManager>.Instance.SelectObject).CurHPMaxHpValue();
                break;
            default:
                break;
        }
        // The panel is made visible and the name and buffs refreshed after the switch, so every
        // selection type that passes the scene check ends up with a visible panel.
        objHeadUI.SetActive(true);
        uiHead.spriteName = iconName;
        uiName.text = UnitySingleton<UIManager>.Instance.SelectObject.DisName;
        UpdateBuffCount();
    }

    /// <summary>
    /// Closing the head panel also closes the player menu that is opened from it.
    /// </summary>
    public void HideHeadInfo()
    {
        objHeadUI.SetActive(false);
        objChoseUI.SetActive(false);

    }

    /// <summary>
    /// Refreshes only the HP bar and text, not icon, level or buffs, and only while the window is
    /// shown.
    /// </summary>
    public void UpdateHp()
    {
        if (!IsShow)
        {
            return;
        }

        
        Role role = (Role)UnitySingleton<UIManager>.Instance.SelectObject;
        if (role == null)
        {
            Helper.LogError("ROLE为空");
            return;
        }

        float hpPercent = (float)role.curHpBarValue();
        uiHP.value = hpPercent;

        //HP换成 HP显示 %变数值

        if (role.Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
        {
            // Players get the text from CurHPMaxHpValue and monsters the text from CurHpValue, the
            // same split ShowSelectHeadInfo uses; other types get only the bar update.
            hpLabel.text = role.CurHPMaxHpValue();
        }
        else if (role.Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
        {
            hpLabel.text = role.CurHpValue();
        }
    }
    public override void Show()
    {
        IsShow = true;
        base.Show();
        // After the base show, buffs are refreshed for the current selection so icons from an
        // earlier selection are replaced.
        UpdateBuffCount();
    }

    public override void Hide()
    {
        IsShow = false;
        // Besides clearing IsShow, hiding closes the head panel and the player menu.
        HideHeadInfo();
    }
    private void Update()
    {
        // Runs every frame; the arena timer logic decides for itself whether the current scene
        // needs it.
        UpdatePing();
        UpDareAreanTime();
    }

    void UpdatePing()
    {
    }

    /// <summary>
    /// Hides all ten slots, then lights one per effect up to the count BuffManager reports.
    /// Effects beyond the last slot are not shown.
    /// </summary>
    public void UpdateBuffCount()
    {
        // Without a selection the slots keep their last state, since the loop that hides them is
        // not reached.
        if (UnitySingleton<UIManager>.Instance.SelectObject == null)
        {
            return;
        }

        if (UnitySingleton<UIManager>.Instance.SelectObject.Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER
            || UnitySingleton<UIManager>.Instance.SelectObject.Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
        {
            // Only monsters and players are counted; other selection types also leave the slots as
            // they were.
            long roleId = ((Role)UnitySingleton<UIManager>.Instance.SelectObject).ID;
            // The reported count and the dictionary size are separate values; the loop stops at
            // whichever of the count, the slot number or the dictionary ends first. Example: count
            // 3 with five entries lights slots 0 to 2; count 12 with twelve entries lights all
            // ten.
            int count = UnitySingleton<BuffManager>.Instance.GetBuffCountByRoleID(roleId);
            int index = 0;

            int pointLenth = uiBuffList.Count;
            for (int i = 0; i < pointLenth; i++)
            {
                uiBuffList[i].SetActive(false);
            }

            // Slots are filled in the dictionary's enumeration order.
            foreach (BasicBuff basicBuff in UnitySingleton<BuffManager>.Instance.GetBuffDicByRoleID(roleId).Values)
            {
                if (index >= count || index >= pointLenth)
                {
                    break;
                }

                uiBuffList[index].SetActive(true);
                uiBuffList[index].SetIcon(basicBuff.Icon);
                index++;
            }
        }
    }



    /// <summary>
    /// Only clicks are acted on; every other event type is ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                Onclick(name);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Dispatches by widget name. Most menu actions close the player menu afterwards; those refused
    /// with a tip return early and leave it open.
    /// </summary>
    private void Onclick(string name)
    {
        switch (name)
        {
            case "Close":
                objChoseUI.SetActive(false);
                break;
            case "Btn_AddFrend":
                {
                    // Adding a friend is refused cross-server and in the balance-war and trade-war
                    // scenes, all with the same tip string 710652.
                    if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                        return;
                    }

                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));//战场中无法进行此操作！
                        return;
                    }

                    // The relation request is keyed by the name currently shown in the head panel,
                    // not by an ID.
                    UnitySingleton<NetManager>.Instance.AddRelation(uiName.text, E_NRELATION_TYPE.NRELATION_FRIEND);
                    objChoseUI.SetActive(false);
                    break;
                }
            case "Btn_Chat":
                objChoseUI.SetActive(false);
                // Private chat is opened with OrgName rather than the displayed DisName.
                UnitySingleton<UIManager>.Instance.ShowPrivateChat(UnitySingleton<UIManager>.Instance.SelectObject.OrgName);
                break;
            case "Btn_Group":
                {
                    if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                        return;
                    }

                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));//战场中无法进行此操作！
                        return;
                    }
                    else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CAMPBATTLE)
                    {
                        // In the camp-battle scene only the tip 700230 is shown and no team
                        // request is sent, but the menu still closes below.
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700230));
                    }
                    else
                    {
                        if (!UnitySingleton<GameApp>.Instance.isCrossServerNow)
                            UnitySingleton<NetManager>.Instance.SendReqAddTeam(UnitySingleton<UIManager>.Instance.SelectObject.ID);
                    }
 
                    objChoseUI.SetActive(false);
                    break;
                }
            case "Btn_QuestInfo":
                {
                    // Sends a role-info query for the selected object's ID with the HAVETEAM info
                    // type.
                    UnitySingleton<NetManager>.Instance.CheckRoleInfo(UnitySingleton<UIManager>.Instance.SelectObject.ID, (int)ERoleInfoType.ROLE_INFO_TYPE_HAVETEAM);
                    objChoseUI.SetActive(false);
                    break;
                }
            case "Head":
                {
                    // The menu opens only when a player is selected; clicking a monster head does
                    // nothing.
                    if (UnitySingleton<UIManager>.Instance.SelectObject.Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
                    {
                        objChoseUI.SetActive(true);

                        // The trade-invite button is shown only when the main player's IsTradeBoss
                        // returns true.
                        objInviteTrade.SetActive(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().IsTradeBoss());
                    }


                    break;
                }
            case "Btn_Foe":
                {
                    if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                        return;
                    }

                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));//战场中无法进行此操作！
                        return;
                    }

                    // Same guards as adding a friend; only the relation type differs.
                    UnitySingleton<NetManager>.Instance.AddRelation(uiName.text, E_NRELATION_TYPE.NRELATION_ENEMY);
                    objChoseUI.SetActive(false);
                    break;
                }
            case "Btn_RequestInTeam":
                {
                    // Only tips are shown here: 700230 in the camp-battle scene, otherwise 700231
                    // when teamLeaderID is non-zero; in every case the menu closes.
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CAMPBATTLE)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700230));
                    }
                    else
                    {
                        if (UnitySingleton<DataManager>.Instance.teamLeaderID != 0)
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700231));
                        }
                    }
                    objChoseUI.SetActive(false);
                    break;
                }
            case "Btn_InviteTrade":
                {
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));//战场中无法进行此操作！
                        return;
                    }

                    // An empty displayed name sends nothing; otherwise a ReqGuildInviteMessage
                    // carrying that name is serialized under its msgID and sent on the game
                    // connection. The menu stays open on this path.
                    if (!uiName.text.Equals(string.Empty))
                    {
                        ReqGuildInviteMessage msg = new ReqGuildInviteMessage();
                        msg.playerName = uiName.text;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqGuildInviteMessage>(msg, (int)msg.msgID));
                    }
                    break;
                }
            case "Btn_LevelArean":
                {
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
                    {
                        // Opens a confirmation with id 700489 and this window as handler, so the
                        // answer comes back to OnMessageBox under the same id.
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 700489, this);
                    }
                    break;
                }
            default:
                break;
        }

    }

    public override void OnMessageBox(int index, EBtnType btnType)
    {
        // index is the id passed to CreateTip; only 700489 is handled.
        switch (index)
        {
            case 700489:
                {
                    //退出竞技场
                    if (btnType == EBtnType.OK)
                    {
                        // The arena-leave request is sent only on OK; any other button does
                        // nothing.
                        ReqAreanOutMessage msg = new ReqAreanOutMessage();
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Works only in the level-arena scene and does its work about once per second. Trace before
    /// the fight: successive refreshes show 3, 2, 1, 0; on the next one CountDown is -1, so the
    /// label is cleared, isBeginFight is set and CountDown goes back to 3.
    /// </summary>
    void UpDareAreanTime()
    {
        //竞技场刷新时间
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
        {
            Uptime -= Time.deltaTime;
            if (Uptime <= 0)
            {
                Uptime = 1f;
                // The remaining zone time is written only while positive, so the label keeps its
                // last text once it reaches zero.
                if (UnitySingleton<UIManager>.Instance.ZoneLifeTime > 0)
                {
                    AreanTimeLabel.text = MySingleton<Helper>.Instance.SetLastTimeShow((int)UnitySingleton<UIManager>.Instance.ZoneLifeTime, (int)Helper.TIME_FORMAT.TYPE_TIME_DATE);

                }
                if (!UnitySingleton<SceneManager>.Instance.isBeginFight)
                {
                    if (CountDown >= 0)
                    {
                        AreanCountLabel.text = CountDown.ToString();
                        // Uptime was just reset to 1, so this subtracts exactly 1 per refresh.
                        CountDown -= Uptime;
                    }
                    else
                    {
                        AreanCountLabel.text = string.Empty;
                        UnitySingleton<SceneManager>.Instance.isBeginFight = true;
                        CountDown = 3;
                    }
                }
            }
        }
    }

    // 显示帮派面板红点
    public void ShowGuildTipPic()
    {
        // The red dot under the guild button follows CheckShowPushTip for the guild push type.
        if (GuildTipPic != null)
        {
            if(UnitySingleton<DataManager>.Instance.CheckShowPushTip((int)ePushType.typeGuild))
            {
 		  GuildTipPic.SetActive(true);
            }
          else
            {
 		  GuildTipPic.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Holds the last state passed to ShowMainBtn, so a repeated call with the same value returns
    /// without restarting the tween.
    /// </summary>
    bool bShowMenBtn = false;
    /// <summary>
    /// Showing slides the bar from StartV3 to EndV3 with no delay and hides the head panel and
    /// menu; hiding slides it back, and with bdelay it first snaps to EndV3 and waits 2 seconds. On
    /// hide the head panel returns only when something is selected. Both directions call
    /// HadeTheLoseBtn.
    /// </summary>
    public void ShowMainBtn(bool _bShow, bool bdelay)
    {
        if (bShowMenBtn == _bShow)
        {
            return;
        }
        if (_bShow)
        {
            FountionTP.ResetToBeginning();
            FountionTP.from = StartV3;
            FountionTP.to = EndV3;
            FountionTP.delay = 0f;
            FountionTP.enabled = true;

            objHeadUI.SetActive(false);
            objChoseUI.SetActive(false);
            UnitySingleton<UIManager>.Instance.HadeTheLoseBtn();
        }
        else
        {
            UnitySingleton<UIManager>.Instance.HadeTheLoseBtn();
            FountionTP.ResetToBeginning();
            FountionTP.from = EndV3;
            FountionTP.to = StartV3;
            if (bdelay)
            {
                FountionTP.transform.localPosition = EndV3;
                FountionTP.delay = 2f;
            }
            FountionTP.enabled = true;


            if (UnitySingleton<UIManager>.Instance.SelectObject != null)
            {
                objHeadUI.SetActive(true);
            }

        }


        bShowMenBtn = _bShow;
    }

    //开关功能栏确认是否开放功能
    public void CheckMenu()
    {
        // Each function button is shown or hidden by FunctionCanUseNoTip for its open-function id;
        // buttons not listed here keep their prefab state.
        Btn_Wanted.SetActive(UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip((int)E_OPEN_FUNCTION.ROLE_WANTED));
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip((int)E_OPEN_FUNCTION.ROLE_PET))//宠物
        {
            Btn_PetInfo.gameObject.SetActive(true);
        }
        else
        {
            Btn_PetInfo.gameObject.SetActive(false);
        }

        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip((int)E_OPEN_FUNCTION.ROLE_STRENGTHENING))//强化
        {
            Btn_StrengthenInfo.gameObject.SetActive(true);
        }
        else
        {
            Btn_StrengthenInfo.gameObject.SetActive(false);
        }
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip((int)E_OPEN_FUNCTION.ROLE_SKILL))//技能
        {
            Btn_SkillInfo.gameObject.SetActive(true);
        }
        else
        {
            Btn_SkillInfo.gameObject.SetActive(false);
        }
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip((int)E_OPEN_FUNCTION.ROLE_GUILD))//帮派
        {
            Btn_AssociationInfo.gameObject.SetActive(true);
        }
        else
        {
            Btn_AssociationInfo.gameObject.SetActive(false);
        }


    }
}
internal class MenuObject
{
    private Transform tran;
    private int uselevel;
}
