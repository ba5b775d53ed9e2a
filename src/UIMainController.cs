/*
 * Builds and refreshes the main in-game HUD for this controller. InitCompnent resolves every
 * widget under "Camera/Anchor/Panel/" by hierarchy path and caches the references in fields, but
 * only on its first call, guarded by bInit. On that call and every later one it hides the
 * situational buttons and shows them again based on feature unlocks, the current scene type and
 * map data. SetSceneType changes the HUD when the scene changes, and the small methods and
 * coroutines that follow pass calls on to cached panels. Those helpers rely on the fields
 * InitCompnent fills, so InitCompnent has to run before them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.IO;

public partial class UIMainController : UIController
{
    /// <summary>
    /// Sets up the HUD for the scene just entered. Scene types without a case here leave the HUD as
    /// it is.
    /// </summary>
    public void SetSceneType(SCENETYPE scene)
    {
        // The cases do different amounts of work: some only hide or show panels, one only sends a
        // network request, and others reset shared state before building the room info label.
        switch (scene)
        {
            // EMPTY and ROOM_BLOODSTONE fall through to the same branch. It hides the zone reward
            // panel and the refresh-time tip before ShowNormalUI restores the standard layout.
            case SCENETYPE.EMPTY:
            case SCENETYPE.ROOM_BLOODSTONE:
                UnitySingleton<UIManager>.Instance.HideZoneReward();
                UnitySingleton<UIManager>.Instance.HideRefTimeTip();
                ShowNormalUI();
                break;
            // These three zone types share one branch. MatchType is set back to NONE and the
            // queuing panel is closed before the room timer and info label start.
            case SCENETYPE.ROOM_USAGE_ONEPLAYE:
            case SCENETYPE.ROOM_EXPMORE_ZONE:
            case SCENETYPE.ROOM_TEAM_ZONE:
                UnitySingleton<DataManager>.Instance.MatchType = DataManager.MATCHTYPE.NONE;
                UnitySingleton<UIManager>.Instance.HideUIZoneQueuingPanel();

                UnitySingleton<UIManager>.Instance.RoomLifeTime();
                // The label is localized string 700212, a full-width colon and ZoneMonsterNum.
                // With 12 monsters the text ends in "：12".
                UnitySingleton<UIManager>.Instance.ShowRoomInfo(UnitySingleton<DataManager>.Instance.GetString(700212) + "：" + UnitySingleton<UIManager>.Instance.ZoneMonsterNum.ToString());
                break;
            // For guild boss rooms this method changes nothing on screen. It only asks the server
            // for the boss list.
            case SCENETYPE.ROOM_GUILD_BOSS:
                UnitySingleton<NetManager>.Instance.SendReqShowBossListMessage();
                break;
            case SCENETYPE.ROOM_GOLDMORE_ZONE:
                // GoldMoreZoneValue is cleared before the label is built, so the label always
                // starts at zero. This case uses an ASCII ":" rather than the full-width colon
                // above, so a new room shows string 720155 followed by ":0".
                UnitySingleton<SceneManager>.Instance.GoldMoreZoneValue = 0;
                UnitySingleton<UIManager>.Instance.RoomLifeTime();
                UnitySingleton<UIManager>.Instance.ShowRoomInfo(UnitySingleton<DataManager>.Instance.GetString(720155) + ":" + UnitySingleton<SceneManager>.Instance.GoldMoreZoneValue);
                break;
            // Mining rooms show the residue panel from GetMiningResidue and turn on the PK button.
            case SCENETYPE.ROOM_USAGE_MINING:
                GetMiningResidue().Show();
                UnitySingleton<UIManager>.Instance.SetPKButtonShow(true);
                break;
        }
    }

    /// <summary>
    /// Passes the call on to the top-right anchor's own-area display.
    /// </summary>
    private void ShowOwnArea()
    {
        uiTopRight.ShowOwnArea();
    }

    public void CloseRoomLevelFinger()
    {
        uiTopRight.closeLevelFinger();
    }

    /// <summary>
    /// Needs buffListUI, which InitCompnent assigns, so it must not be called before InitCompnent
    /// has run.
    /// </summary>
    public void ShowBuffListUI()
    {
        buffListUI.ShowBuffUI();
    }

    public void HideBuffListUI()
    {
        buffListUI.HideBuffUI();
    }

    /// <summary>
    /// Removes one buff entry by its long id through the buff list component.
    /// </summary>
    public void DelBuffByID(long id)
    {
        buffListUI.DelBuffByID(id);
    }

    /// <summary>
    /// Works in two phases. The block guarded by bInit looks up and caches widget references once.
    /// The code after it runs on every call and resets button visibility from the current game
    /// state. bInit is set before the lookups, so later calls skip the whole block. A lookup whose
    /// path is not in the hierarchy gets null back, and the next .gameObject or GetComponent call
    /// on it throws.
    /// </summary>
    public void InitCompnent()
    {
        if (!bInit)
        {
            bInit = true;
            // Every path below is relative to TranPlane or to an anchor taken from it, so the
            // anchors must be found before their children.
            TranPlane = transform.Find("Camera/Anchor/Panel/");
            objBottomRight = TranPlane.FindChild("Anchor(BottomRight)").gameObject;
            objRight = TranPlane.FindChild("Anchor(Right)").gameObject;
            uiTop = TranPlane.FindChild("Anchor(Top)").GetComponent<UITopInfo>();
            countDownTop = uiTop.transform.FindChild("UI_CountDownTop").GetComponent<UICountDown>();
            uiRefTimeTip = uiTop.transform.FindChild("UIRefTimeTip").GetComponent<UIRefTimeTip>();

            skillPushSpr = uiTop.transform.FindChild("FountionBtnList/Btn_SkillInfo/bgpush").gameObject;
            Btn_KingBroad = uiTop.transform.FindChild("FountionBtnList/Btn_KingBroad").gameObject;
            Center = TranPlane.FindChild("Anchor(Center)");
            // The prestige, currency and level-limit buttons are siblings under the character
            // panel's type checkbox group.
            Btn_Pre = Center.FindChild("UIMainMenu/UI_01Character/CheckBox_ChaType/Btn_Presite").gameObject;
            Btn_Currency = Center.FindChild("UIMainMenu/UI_01Character/CheckBox_ChaType/Btn_Currency").gameObject;
            Btn_LevelLimit = Center.FindChild("UIMainMenu/UI_01Character/CheckBox_ChaType/Btn_LevelLimit").gameObject;
            uiTradeWarBroad = Center.FindChild("TradeWarBroad").GetComponent<TradeWarBroad>();
            uiBuyAuctionPanel = Center.FindChild("BuyAuctionPanel").GetComponent<BuyAuctionPanel>();
            UI_TeamZoneDeatObj = Center.FindChild("UI_TeamZoneDeat").gameObject;

            uiMenu = Center.FindChild("UI_Menu").gameObject;
            uiTopSysBase = Center.transform.FindChild("UINormalTip").GetComponent<UITopTip>();
            objQusetTip = Center.Find("Sprit_QusetTip").gameObject;
            uiMainMenu = Center.FindChild("UIMainMenu").GetComponent<UIMainMenu>();
            // These two lookups go through uiMainMenu, so they must stay after uiMainMenu is
            // assigned.
            _UIHumanQuanlityHouse = uiMainMenu.transform.FindChild("UI_TradeUnion/TradeManager/HumanQualityHouse").GetComponent<UIHumanQuanlityHouse>();
            _TradeManager = uiMainMenu.transform.FindChild("UI_TradeUnion/TradeManager").GetComponent<UITradeManage>();

            uiLevelRewardPanel = Center.FindChild("LevelReward").GetComponent<LevelRewardPanel>();
            uiDeathTip = Center.FindChild("UI_DeathTip").GetComponent<DeathTip>();

            uiMap = Center.FindChild("UIMap").GetComponent<UIMap>();
            uiUIMapTransmit = uiMap.transform.FindChild("UI_WorldMap/minmap").GetComponent<UIMapTransmit>();
            NoticeSprite = Center.FindChild("ShowTipPanel/showtip").GetComponent<UITexture>();
            NoticeScale = Center.FindChild("ShowTipPanel/showtip").GetComponent<TweenScale>();
            lotteryCard = Center.FindChild("LotteryCard").GetComponent<UILotteryCard>();
            uiMaptip = Center.FindChild("MapTip").GetComponent<UIMapTip>();
            uiChat = Center.FindChild("UI_ChatMenu").GetComponent<UIChat>();
            showHitTip = Center.transform.FindChild("ShowHitTip").GetComponent<ShowHitTip>();
            uiZoneQueuing = Center.FindChild("UI_ZoneQueuing").GetComponent<UIZoneQueuing>();
            uiProgressbar = Center.FindChild("UI_ProgressBar").GetComponent<UIMyProgressBar>();
            uiGoodsTips = Center.FindChild("UI_GoodsTips").GetComponent<UIGoodsTips>();
            uiAutofight = Center.FindChild("UIAutoFight").GetComponent<UIAutoFight>();
            uiMall = Center.FindChild("UIMall").GetComponent<UIMall>();
            uiMount = Center.FindChild("UIMount").GetComponent<UIMount>();
            _BtnMountCollection = uiMount.transform.FindChild("Top/Btn_MountCollect").gameObject;
            _MountCollection = uiMount.transform.FindChild("MoutCollection").GetComponent<MountCollection>();
            uiKingBroad = Center.FindChild("UIKingBroad").GetComponent<UIKingBroad>();
            uiCityWarMessageTip = Center.FindChild("CityWarMessageTip").GetComponent<CityWarMessageTip>();
            uiWanted = Center.FindChild("UI_Wanted").GetComponent<UIWanted>();
            // Setsamllstage runs partway through the lookups. On the first call, fields assigned
            // further down have not been set yet when it runs.
            Setsamllstage();
            uiCheckInfo = Center.FindChild("UICheckInfo").GetComponent<UICheckInfo>();
            uiBlackScreen = Center.FindChild("UIBlackScreen").GetComponent<UIBlackScreen>();
            sysBase = Center.Find("CommonTips/sysBase").GetComponent<HUDText>();
            showPropChange = Center.Find("CommonTips/showProp").GetComponent<HUDText>();
            btn_MediataionPush = Center.Find("UI_Menu/Btn_Meditation/bg_push").gameObject;
            // Both HUDText components get the same Init argument of 100.
            sysBase.Init(100);
            showPropChange.Init(100);

            // The main menu is initialized only after all its children above have been cached.
            uiMainMenu.Init();

            labBoradcast = Center.FindChild("Broadcast/Label_Notice").GetComponent<UILabel>();
            Boradcast = Center.FindChild("Broadcast");
            // The broadcast bar starts hidden and labBoradcast keeps a reference to its label.
            Boradcast.gameObject.SetActive(false);

            labWorldTip = Center.FindChild("Label_WorldNotice").GetComponent<UILabel>();

            uiSysSetting = Center.FindChild("UISystemSetting").GetComponent<UISystemSetting>();
            uiGuide = Center.FindChild("UIGuide").GetComponent<UIGuide>();

            uicharacter = Center.FindChild("UIMainMenu/UI_01Character").GetComponent<UICharacter>();
            Prestige = Center.FindChild("UIMainMenu/UI_01Character/Prestige").gameObject;
            uiBuy = Center.FindChild("UIBuy").GetComponent<UIBuy>();
            uiBg = Center.FindChild("UIBg").gameObject;
            // The background object and, further down, the role spinner and the fight value panel
            // start inactive after their lookups.
            uiBg.SetActive(false);

            uiRoundTeam = Center.FindChild("UI_RoundTeam").GetComponent<UIRoundTeam>();
            uiWelfare = Center.FindChild("UIWelfare").GetComponent<UIWelfare>();
            uiZone = Center.FindChild("UI_Zone").GetComponent<UIZone>();
            uiZoneReward = Center.FindChild("UI_ZoneReward").GetComponent<UIZoneReward>();
            uiZoneSweep = Center.FindChild("UI_ZoneSweep").GetComponent<UI_ZoneSweep>();

            achieveTip = Center.FindChild("AchieveItemTip").GetComponent<AchieveTip>();
            uiChargeAction = Center.FindChild("UIChargeAction").GetComponent<UIChargeAction>();
            uiActivity = Center.FindChild("UI_Activity").GetComponent<UIActivity>();
            // The activity quest panel, the callback action panel and the day action panel are all
            // found under uiActivity rather than Center.
            uIActivityQuest = uiActivity.transform.FindChild("UIActivity/QuestRight").GetComponent<UIActivityQuest>();
            uiBStrong = Center.FindChild("UI_BStrong").GetComponent<UIBStrong>();

            uiAlchemy = Center.FindChild("UI_Alchemy").GetComponent<UIAlchemy>();
            uiGuildBossCall = Center.FindChild("UIGuildBossCall").GetComponent<UIGuildBossCall>();
            RoleSpin = Center.FindChild("UIRole").GetComponent<SpinWithMouse>();
            RoleSpin.gameObject.SetActive(false);
            uiNewFunction = Center.FindChild("UINewFunction").GetComponent<UINewFunction>();

            uiMeditation = Center.FindChild("UI_Meditation").GetComponent<UIMeditation>();
            uiMeditationTip = Center.FindChild("UI_MeditationTip").GetComponent<UIMeditationTip>();
            uiOutSideBoss = Center.FindChild("UI_OutSideBoss").GetComponent<UI_OutSideBoss>();
            GetEquimentPanecl = Center.FindChild("GetEquimentPanel").GetComponent<GetEquiment>();

            FightValueChange = Center.transform.FindChild("FightValue");
            // CurFightValue shows the value. ChangeFightValue, flagup and flagdown sit under "add"
            // and show the amount and direction of a change.
            CurFightValue = FightValueChange.FindChild("value").GetComponent<UILabel>();
            ChangeFightValue = FightValueChange.FindChild("add/valuechange").GetComponent<UILabel>();
            flagup = FightValueChange.FindChild("add/flagup");
            flagdown = FightValueChange.FindChild("add/flagdown");
            fightadd = FightValueChange.FindChild("add");
            FightValueChange.gameObject.SetActive(false);
            uiCallBackAction = uiActivity.transform.FindChild("UICallBackAction").GetComponent<UICallBackAction>();
            uiDayAction = uiActivity.transform.FindChild("UIDayAction").GetComponent<UIDayAction>();
            uiFindTeam = Center.FindChild("UI_FindTeam").GetComponent<UIFindTeam>();
            uiRoll = Center.FindChild("UI_Roll").GetComponent<UIRoll>();
            MiningPanel = Center.FindChild("UI_Mining").GetComponent<UIMining>();
            uiTopLeft = TranPlane.FindChild("Anchor(TopLeft)").GetComponent<UITopLeft>();
            HeadUI = uiTopLeft.transform.FindChild("HeadUI").gameObject;
            Slider_Exp = uiTopLeft.transform.FindChild("Slider_Exp").gameObject;
            ChooseCampBtn = uiTopLeft.transform.FindChild("Btn_ShowChoseModel").gameObject;
            CurModelLabel = uiTopLeft.transform.Find("Btn_ShowChoseModel/Label").GetComponent<UILabel>();
            ShowChoseModel = uiTopLeft.transform.Find("Btn_ShowChoseModel/Frame_ChoseModel").GetComponent<UISprite>();
            // The right-side fields below read uiTopRight, so it must be assigned before them.
            uiTopRight = TranPlane.FindChild("Anchor(TopRight)").GetComponent<UITopRight>();
            RestBtnGroup = uiTopRight.gameObject.transform.FindChild("RestBtnGroup").gameObject;
            Btn_ToStrong = uiTopRight.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_003").gameObject;

            RestBtnGroup_Aima = RestBtnGroup.GetComponent<TweenPosition>();
            uiRoomInfo = RestBtnGroup.transform.FindChild("UIRoomInfo").GetComponent<UIRoomInfo>();
            RightButtonGroup_Anima = uiTopRight.transform.FindChild("RightButtonGroup").GetComponent<TweenPosition>();
            Btn_LevelReward = TranPlane.FindChild("Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_006");
            // settweenscale runs before buffListUI and the right button group fields are assigned.
            settweenscale();
            buffListUI = uiTopRight.transform.FindChild("BuffList").GetComponent<BuffListUI>();
            // Resets the hide-button flag and hides ShowRightBtn, so the right button group starts
            // expanded.
            IsShowHadeBtn = false;
            ShowButton = TranPlane.FindChild("Anchor(TopRight)/ShowRightBtn").gameObject;
            ShowButton.SetActive(false);
            RightButtonGroup = TranPlane.FindChild("Anchor(TopRight)/RightButtonGroup").gameObject;
            MapUI = RightButtonGroup.transform.FindChild("MapUI").gameObject;
            MainBtn = RightButtonGroup.transform.FindChild("MainBtn").gameObject;
            Btn_Leaveroom = RightButtonGroup.transform.FindChild("Bnt_Group/Btn_010").gameObject;
            HadeBtn = RightButtonGroup.transform.FindChild("HadeBtn").gameObject;
            MiniFlag = RightButtonGroup.transform.FindChild("MiniFlag").gameObject;
            BottomRight = TranPlane.FindChild("Anchor(BottomRight)");
            Switch3dCam = BottomRight.FindChild("PlaneToRight/Btn_Switcher");
            // Gives the camera switcher's UIEventSend a reference to this controller so its events
            // are sent here.
            var evtSend = Switch3dCam.GetComponent<UIEventSend>();
            evtSend.uiController = this;
            RightPlaneAnima = BottomRight.FindChild("PlaneToRight").GetComponent<TweenPosition>();
            PlaneBg = BottomRight.transform.FindChild("PlaneToRight/PlaneBg").GetComponent<UISprite>();
            // ShowHadeRightMidBtn and HadeParBtn are found by the same path and refer to one
            // object.
            ShowHadeRightMidBtn = BottomRight.transform.FindChild("PlaneToRight/HadeParBtn").gameObject;
            HadeParBtn = BottomRight.transform.FindChild("PlaneToRight/HadeParBtn").gameObject;
            // showpreplane refers to the same UICharacter component already held in uicharacter.
            showpreplane = uicharacter.GetComponent<UICharacter>();
            uiLeft = TranPlane.FindChild("Anchor(Left)").GetComponent<UILeft>();
            uiNpcTalk = Center.transform.FindChild("UI_07TaskNPC").GetComponent<UINPCTalk>();
            uiBossHurtRank = uiLeft.transform.FindChild("UI_BossHurtRank").GetComponent<UI_BossHurtRank>();
            uiCityWarHurtRank = uiLeft.transform.FindChild("UI_CityWarHurtRank").GetComponent<UI_CityWarHurtRank>();
            comboShow = uiLeft.gameObject.transform.FindChild("ComboShow").GetComponent<ComboShow>();
            uiBottom = TranPlane.FindChild("Anchor(Bottom)").GetComponent<UIBottom>();
            Bagicon = uiBottom.transform.FindChild("Btn_Package").gameObject;
            // The chat component receives the mini chat transform from the bottom bar and so
            // depends on uiBottom being found first.
            uiChat.SetMiniChat(uiBottom.transform.Find("BottomMain/Chat"));
            BottomMain_Anima = TranPlane.FindChild("Anchor(Bottom)/BottomMain").GetComponent<TweenPosition>();
            CutDownLabel = uiBottom.transform.Find("CutDownLabel").GetComponent<UICountDown>();
            ShowPanel = uiBottom.transform.FindChild("ShowPanel").gameObject;
            attTran = uiBottom.transform.FindChild("ShowPanel/Att");
            attNum = attTran.FindChild("NumSprite").GetComponent<UILabel>();
            attAdd = attTran.FindChild("AttLab").GetComponent<UILabel>();
            tp = attTran.FindChild("AttLab").GetComponent<TweenPosition>();
            ts = attTran.FindChild("AttLab").GetComponent<TweenScale>();
            AutoStateLabel = uiBottom.transform.FindChild("ShowPanel/AutoStateLable").GetComponent<UITexture>();
            // The auto-state texture and auto-fight label are placed at fixed local positions, and
            // the label starts with empty text.
            AutoStateLabel.transform.localPosition = new Vector3(0f, 560f, 400f);

            AutoFightLabel = ShowPanel.transform.FindChild("AutoFightLabel").GetComponent<UILabel>();
            AutoFightLabel.transform.localPosition = new Vector3(0f, 500f, 0f);
            AutoFightLabel.text = string.Empty;
            //////////////攻击力的提示
            AttackValuestr = UnitySingleton<DataManager>.Instance.GetString(720122);

            Packagetips = ShowPanel.transform.FindChild("PackageTip").gameObject;
            objBottomLeft = TranPlane.FindChild("Anchor(BottomLeft)").gameObject;
            DirContrlBtn = objBottomLeft.transform.FindChild("Btn_MoveTouch/Btn_Dir").GetComponentInChildren<UISprite>();
            // Records the direction button sprite's colour as it is at first init.
            FirstColor = DirContrlBtn.color;
            movRoot = objBottomLeft.transform.FindChild("Btn_MoveTouch").transform;
            movTran = movRoot.FindChild("Btn_Dir").transform;
            Btn_Dir_bg = movTran.FindChild("Background").GetComponent<UISprite>();
            // movWidth is multiplied in place. Because this is inside the bInit block it is scaled
            // only once: 100 with a ScreenScale of 1.5 becomes 150.
            movWidth *= UnitySingleton<GameApp>.Instance.ScreenScale;
            movStartPos = movRoot.localPosition;
            // movStartPos keeps the joystick root's unscaled local position, while movTranCenter
            // scales x and y and sets z to 0. A root at (-400, -200) with scale 1.5 gives (-600,
            // -300). movStartCenter starts as a copy of it.
            movTranCenter = new Vector3(movRoot.localPosition.x * UnitySingleton<GameApp>.Instance.ScreenScale, movRoot.localPosition.y * UnitySingleton<GameApp>.Instance.ScreenScale, 0);
            movStartCenter = movTranCenter;
            pingUI = objBottomLeft.transform.FindChild("Ping").GetComponent<PingUI>();
            // Logs the ping widget's name through the error log.
            Helper.LogError("namePIng:" + pingUI.name);

            // itemSkillIndex starts empty, and the skill array has nine slots.
            itemSkillIndex = new Dictionary<int, int>();
            skillItems = new Item_Skill[9];
            // Slots 0 to 3 are the four main skill buttons.
            skillItems[0] = BottomRight.Find("Skills/Item_Skill1").GetComponent<Item_Skill>();
            skillItems[1] = BottomRight.Find("Skills/Item_Skill2").GetComponent<Item_Skill>();
            skillItems[2] = BottomRight.Find("Skills/Item_Skill3").GetComponent<Item_Skill>();
            skillItems[3] = BottomRight.Find("Skills/Item_Skill4").GetComponent<Item_Skill>();
            // Slots 4 to 8 map to the standby skills in reverse name order: slot 4 is
            // "Item_StaySkill (4)" and slot 8 is the unnumbered "Item_StaySkill".
            skillItems[4] = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade/SkillPanel/Item_StaySkill (4)").GetComponent<Item_Skill>();
            skillItems[5] = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade/SkillPanel/Item_StaySkill (3)").GetComponent<Item_Skill>();
            skillItems[6] = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade/SkillPanel/Item_StaySkill (2)").GetComponent<Item_Skill>();
            skillItems[7] = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade/SkillPanel/Item_StaySkill (1)").GetComponent<Item_Skill>();

            skillItems[8] = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade/SkillPanel/Item_StaySkill").GetComponent<Item_Skill>();
            // The standby skill panel is cached along with its alpha tween, its UIPanel, the
            // sliding container's position tween and the mask.
            SkillPanel = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade/SkillPanel").gameObject;
            SkillPanel_Anima = SkillPanel.GetComponent<TweenAlpha>();
            SkillPanel_Skill = SkillPanel.GetComponent<UIPanel>();
            ItemAbleToHade_Anima = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade").GetComponent<TweenPosition>();
            MaskSkillPanel = BottomRight.Find("Skills/MaskSkillPanel").gameObject;
            ItemAbleToHade = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade").gameObject;
            DrugBtn = BottomRight.FindChild("PlaneToRight/Btn_Drug1");
            skillPanelTewwnRo = BottomRight.transform.FindChild("Skills").GetComponent<TweenRotation>();
            DrugIcon = BottomRight.Find("PlaneToRight/Btn_Drug1/sprit_Icon").GetComponent<UISprite>();
            DrugNum = BottomRight.Find("PlaneToRight/Btn_Drug1/Lable_Num").GetComponent<UILabel>();
            // The drug button's icon, count label and cooldown slider are cached together.
            CDBar = BottomRight.Find("PlaneToRight/Btn_Drug1/CDBar").GetComponent<UISlider>();
            btnAutoFinght = BottomRight.FindChild("PlaneToRight/Btn_AutoFight").gameObject;
            Btn_JoinTradeWar = BottomRight.FindChild("Btn_TradeWarStart");
            Btn_JoinCityWar = BottomRight.FindChild("Btn_CityWarStart");
            Btn_Mount = BottomRight.FindChild("PlaneToRight/Btn_Mount");
            Btn_MountBg = Btn_Mount.FindChild("bg").GetComponent<UISprite>();
            QusetChoseBtn = BottomRight.FindChild("Btn_ChosePlayer").gameObject;

            HadeShowSkillBtn = BottomRight.Find("Skills/MaskSkillPanel/ItemAbleToHade/HadeShowSkillBtn").gameObject;
            uidruglist = objRight.transform.FindChild("UIDrugList").GetComponent<UIDrugList>();
            ui_ChangeLine = objRight.transform.FindChild("UI_ChangeLines").GetComponent<UI_ChangeLine>();
            UIOther = TranPlane.FindChild("UIOther").gameObject;
        }
        // From here on the code runs on every call. These four buttons are hidden first and only
        // the mount button can be turned back on below.
        Btn_JoinTradeWar.gameObject.SetActive(false);
        Btn_JoinCityWar.gameObject.SetActive(false);
        Btn_Mount.gameObject.SetActive(false);
        Btn_LevelReward.gameObject.SetActive(false);

        // A board with showWindow set is closed through its own Hide. Otherwise the object is just
        // deactivated.
        if (uiTradeWarBroad.showWindow)
        {
            uiTradeWarBroad.Hide();
        }
        else
        {
            uiTradeWarBroad.gameObject.SetActive(false);
        }
        // The mount button appears only when function 1 is usable, the current mount ID is above
        // zero and the scene is not one of the four war or arena types listed below.
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(1))
        {
            if (UnitySingleton<DataManager>.Instance.CurMountList.ID > 0)
            {
                if (UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_WAR_SCENE
                    && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEVELARENA
                    && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_TRADEWAR
                    && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_BalanceWAR)
                {
                    Btn_Mount.gameObject.SetActive(true);
                }
            }

        }

        // When GetCurMapInfo returns null, the chose-player button keeps whatever state it already
        // had.
        MapRegion info = UnitySingleton<SceneManager>.Instance.GetCurMapInfo();
        if (info != null)
        {
            // The button needs both the map's CanChose flag equal to 1 and function 41 to be
            // usable.
            if (info.CanChose == 1 && UnitySingleton<DataManager>.Instance.FunctionCanUse(41))
            {
                QusetChoseBtn.gameObject.SetActive(true);
            }
            else
            {
                QusetChoseBtn.gameObject.SetActive(false);
            }
        }
        CheckShieldState();
        // When function 103 is unavailable, an open contest-ending panel is closed. The null check
        // covers a panel that was never assigned.
        if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(103))
        {
            if (uiContestEnding != null && uiContestEnding.gameObject.activeSelf)
            {
                uiContestEnding.Hide();
            }
        }
        // The selected-head display, the plane background and the hide button are reset, then the
        // middle panel is shown.
        HideSelectHead();
        PlaneBg.gameObject.SetActive(false);
        HadeParBtn.gameObject.SetActive(false);
        ShowMidlePlanel();
        // Both coroutines reach their first yield while StartCoroutine is still running, so the
        // button toggles happen before InitCompnent returns.
        StartCoroutine(PresigeteFunctionManager1());
        StartCoroutine(Btn_KingBroadFunctionManager1());
    }

    /// <summary>
    /// Checks function 45 without a tip and shows or hides the prestige feature. Both branches
    /// finish before the first yield. The trailing yield only makes the hidden case end one frame
    /// later.
    /// </summary>
    public IEnumerator PresigeteFunctionManager1()
    {
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(45))
        {
            ShowPresigeteFunction();
            yield break;
        }
        HadePresigeteFunction();
        yield return 0;
    }

    /// <summary>
    /// Uses the same pattern with function 47 to set the mount collection button's active state.
    /// </summary>
    public IEnumerator MountCollection()
    {
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(47))
        {
            _BtnMountCollection.SetActive(true);
            yield break;
        }
        _BtnMountCollection.SetActive(false);
        yield return 0;
    }

    /// <summary>
    /// Uses the same pattern with function 46 for the king broadcast button.
    /// </summary>
    public IEnumerator Btn_KingBroadFunctionManager1()
    {
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(46))
        {
            Btn_KingBroad.SetActive(true);
            yield break;
        }
        Btn_KingBroad.SetActive(false);
        yield return 0;
    }

    /// <summary>
    /// This method and the two after it do nothing while _MountCollection is null, so calling them
    /// before InitCompnent is harmless.
    /// </summary>
    public void ShowMountCollectUI()
    {
        if (_MountCollection != null)
        {
            _MountCollection.Show();
        }
    }

    public void ShowTips(int id)
    {
        if (_MountCollection != null)
        {
            _MountCollection.ShowTips(id);
        }
    }

    public void GroupIsActivedWhenBtnClick(int id)
    {
        if (_MountCollection != null)
        {
            _MountCollection.GroupIsActivedWhenBtnClick(id);
        }
    }

    /// <summary>
    /// Returns true only when the mount UI's curwindow equals 5.
    /// </summary>
    public bool OpenMountCollect()
    {
        if (uiMount.curwindow == 5)
        {
            return true;
        }
        return false;
    }
}
