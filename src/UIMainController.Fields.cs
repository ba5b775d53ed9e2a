using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The part of the main HUD controller that holds its widget references and state (found in
/// InitCompnent or loaded on first use) and the window entry points UIManager calls.
/// </summary>
public partial class UIMainController : UIController
{
    #region 界面引用与状态
    string AttackValuestr;
    UILabel AutoFightLabel;
    UITexture AutoStateLabel;
    GameObject Bagicon;
    TweenAlpha BarrageTA;
    Transform Boradcast;
    TweenPosition BottomMain_Anima;
    Transform BottomRight;
    GameObject Btn_Currency;
    UISprite Btn_Dir_bg;
    Transform Btn_JoinCityWar;
    Transform Btn_JoinTradeWar;
    GameObject Btn_KingBroad;
    GameObject Btn_Leaveroom;
    GameObject Btn_LevelLimit;
    Transform Btn_LevelReward;
    Transform Btn_Mount;
    UISprite Btn_MountBg;
    GameObject Btn_Pre;
    GameObject Btn_ToStrong;
    UISlider CDBar;
    Transform Center;
    UILabel ChangeFightValue;
    GameObject ChooseCampBtn;
    GameObject ChooseEffectObj;
    float Combattime;
    int CurAttackValue;
    UILabel CurFightValue;
    UILabel CurModelLabel;
    UICountDown CutDownLabel;
    UISprite DirContrlBtn;
    Transform DrugBtn;
    UISprite DrugIcon;
    UILabel DrugNum;
    Transform FightValueChange;
    Color FirstColor;
    GetEquiment GetEquimentPanecl;
    GameObject HadeBtn;
    GameObject HadeParBtn;
    GameObject HadeShowSkillBtn;
    GameObject HeadUI;
    bool IsShowHadeBtn;
    GameObject ItemAbleToHade;
    TweenPosition ItemAbleToHade_Anima;
    GameObject MailBg;
    UILabel MailNumLabel;
    GameObject MainBtn;
    GameObject MapUI;
    GameObject MaskSkillPanel;
    float MaxCDTime;
    GameObject MiniFlag;
    UIMining MiningPanel;
    Vector3 MovDir;
    float NeedCDTime;
    TweenScale NoticeScale;
    UITexture NoticeSprite;
    int OldAttackValue;
    int OldFight;
    GameObject Packagetips;
    UISprite PlaneBg;
    GameObject Prestige;
    GameObject QusetChoseBtn;
    GameObject RestBtnGroup;
    TweenPosition RestBtnGroup_Aima;
    GameObject RightButtonGroup;
    TweenPosition RightButtonGroup_Anima;
    TweenPosition RightPlaneAnima;
    SpinWithMouse RoleSpin;
    GameObject ShowButton;
    UISprite ShowChoseModel;
    GameObject ShowHadeRightMidBtn;
    GameObject ShowPanel;
    GameObject SkillPanel;
    TweenAlpha SkillPanel_Anima;
    UIPanel SkillPanel_Skill;
    GameObject Slider_Exp;
    Transform Switch3dCam;
    Transform TranPlane;
    GameObject UIBarrage;
    GameObject UIOther;
    GameObject UI_TeamZoneDeatObj;
    GameObject _BtnMountCollection;
    MountCollection _MountCollection;
    UITradeManage _TradeManager;
    UIHumanQuanlityHouse _UIHumanQuanlityHouse;
    int _addNum;
    AchieveTip achieveTip;
    int addvalue;
    UILabel attAdd;
    UILabel attNum;
    Transform attTran;
    bool bAttackt;
    bool bCD;
    bool bInit;
    bool bMovTouch;
    bool bShowAttackChange;
    bool bShowAutoState;
    bool bfirstOneKey;
    UILabel brragelabel;
    bool bshowpackagetips;
    GameObject btnAutoFinght;
    GameObject btnEndStartMovie;
    GameObject btn_MediataionPush;
    BuffListUI buffListUI;
    ComboShow comboShow;
    float cooltime;
    UICountDown countDownTop;
    int curfightchange;
    Transform fightadd;
    Transform flagdown;
    Transform flagup;
    int index;
    bool isDoneOne;
    bool isDoneTwo;
    bool isfightup;
    bool isshowActivityQuest;
    Dictionary<int, int> itemSkillIndex;
    UILabel labBoradcast;
    UILabel labWorldTip;
    MenuLeftType leftType;
    UILotteryCard lotteryCard;
    int maxNum;
    int minNum;
    Transform movRoot;
    Vector3 movStartCenter;
    Vector3 movStartPos;
    Transform movTran;
    Vector3 movTranCenter;
    GameObject objBottomLeft;
    GameObject objBottomRight;
    GameObject objQusetTip;
    GameObject objRight;
    float packagetime;
    PingUI pingUI;
    float showFightValueTime;
    ShowHitTip showHitTip;
    HUDText showPropChange;
    bool showfightchange;
    UICharacter showpreplane;
    Item_Skill[] skillItems;
    TweenRotation skillPanelTewwnRo;
    GameObject skillPushSpr;
    HUDText sysBase;
    float tempTime;
    TweenPosition tp;
    TweenScale ts;
    UIActivityQuest uIActivityQuest;
    UIActivity uiActivity;
    UIAlchemy uiAlchemy;
    UIAutoFight uiAutofight;
    UIBStrong uiBStrong;
    GameObject uiBg;
    UIBlackScreen uiBlackScreen;
    UI_BossHurtRank uiBossHurtRank;
    UIBottom uiBottom;
    UIBrushTower uiBrushTower;
    UIBuy uiBuy;
    BuyAuctionPanel uiBuyAuctionPanel;
    UIBuyBuff uiBuyBuff;
    UICallBackAction uiCallBackAction;
    UIChargeAction uiChargeAction;
    UIChat uiChat;
    UICheckInfo uiCheckInfo;
    UIChoisePK uiChosePk;
    UI_CityWarHurtRank uiCityWarHurtRank;
    CityWarMessageTip uiCityWarMessageTip;
    UIContest uiContest;
    UIConstestEnding uiContestEnding;
    UIDayAction uiDayAction;
    DeathTip uiDeathTip;
    UIFindTeam uiFindTeam;
    UIGoodsTips uiGoodsTips;
    UIGuide uiGuide;
    UIGuideSp uiGuideSp;
    UIGuildBossCall uiGuildBossCall;
    UIKingBroad uiKingBroad;
    UILeft uiLeft;
    LevelRewardPanel uiLevelRewardPanel;
    UIMail uiMail;
    UIMainMenu uiMainMenu;
    UIMall uiMall;
    UIMap uiMap;
    UIMapProgress uiMapProgress;
    UIMapTip uiMaptip;
    UIMeditation uiMeditation;
    UIMeditationTip uiMeditationTip;
    GameObject uiMenu;
    UIMount uiMount;
    UINewFunction uiNewFunction;
    UINotice uiNotice;
    UINPCTalk uiNpcTalk;
    UI_OutSideBoss uiOutSideBoss;
    UIMyProgressBar uiProgressbar;
    UIRankList uiRankList;
    UIRefTimeTip uiRefTimeTip;
    UIRoll uiRoll;
    UIRoomInfo uiRoomInfo;
    UIRoundTeam uiRoundTeam;
    UISmallStage uiSmallStage;
    UISystemSetting uiSysSetting;
    UITopInfo uiTop;
    UITopLeft uiTopLeft;
    UITopRight uiTopRight;
    UITopTip uiTopSysBase;
    UITowerReword uiTowerReword;
    TradeWarBroad uiTradeWarBroad;
    UIMapTransmit uiUIMapTransmit;
    UIVipAndRecharge uiVipAdnRecharage;
    UIWanted uiWanted;
    UIWar uiWar;
    UIWarRankInfo uiWarRankInfo;
    UIWelfare uiWelfare;
    UIWorship uiWorship;
    UIZone uiZone;
    UIZoneQueuing uiZoneQueuing;
    UIZoneReward uiZoneReward;
    UIZoneStrategy uiZoneStrategy;
    UI_ZoneSweep uiZoneSweep;
    UI_ChangeLine ui_ChangeLine;
    UICharacter uicharacter;
    UIDrugList uidruglist;
    float waveTime;

    /// <summary>
    /// Seconds the fight-value change panel stays up.
    /// </summary>
    const float FightTimeStand = 3f;
    /// <summary>
    /// Acceleration on any axis above this counts as a shake of the device.
    /// </summary>
    float acceleration = 2f;
    /// <summary>
    /// Radius in screen units around the joystick centre where a touch takes the stick (scaled
    /// by the screen scale once in InitCompnent).
    /// </summary>
    float movWidth = 150f;
    /// <summary>
    /// Hot key slot holding the quick potion's goods id.
    /// </summary>
    const int DrugHotKey = 18;

    /// <summary>
    /// Goods id of the potion on the quick-potion button (0 = none).
    /// </summary>
    int CurDrugIndex
    {
        get { return UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[DrugHotKey]; }
    }

    UIMiningResidue uiMiningResidue;
    TweenScale levelRewardScale;
    bool bMenBtnShow = false;
    bool bSkillHide = false;
    bool bRightPlaneHide = false;
    bool bLayoutInit = false;
    Vector3 rightGroupPos;
    Vector3 rightPlanePos;
    Vector3 itemAbleToHadePos;
    Vector3 hadeBtnPos;
    float questTipTime = 0f;
    float worldTipTime = 0f;
    List<string> broadcastList = new List<string>();
    const float BroadcastSpeed = 100f;
    const float BroadcastStartX = 400f;
    #endregion

    #region 场景初始化
    /// <summary>
    /// Called by UIManager after InitCompnent on every map entry: lays the HUD out for the scene,
    /// fills the skill bar and refreshes the war buttons.
    /// </summary>
    public void InitMainScene()
    {
        uiBottom.init();
        // The chat window sets itself up once, so the HUD's mini chat (UIChat.UpdateMiniChat) shows
        // lines before the window is first opened.
        uiChat.Init();
        uiTopLeft.Show();
        uiTopRight.Init();
        uiTopRight.Show();
        uiLeft.Show();
        InitScnenUI();
        // The skill bar shows the role's hot keys (the server sends them and the learned skills
        // before the map).
        SetSkill();
        if (ChooseEffectObj == null)
        {
            StartCoroutine(LoadChooseEffect());
        }
        ShowWarStart();
        ShowJoinCityWarButton();
    }
    #endregion

    #region 提示
    /// <summary>
    /// Shows str the way type (a TIPS_TYPE value) asks for: floating tip, system banner, scrolling
    /// broadcast, chat line, world notice or property change.
    /// </summary>
    public void ShowTip(int type, string str)
    {
        if (string.IsNullOrEmpty(str))
            return;
        switch ((TIPS_TYPE)type)
        {
            case TIPS_TYPE.ENOTICE_SYSTEM:
            case TIPS_TYPE.ENOTICE_REFTIME:
                uiTopSysBase.ShowTip(str);
                break;
            case TIPS_TYPE.ENOTICE_TVCAST:
            case TIPS_TYPE.ENOTICE_BOARDCAST:
                broadcastList.Add(str);
                break;
            case TIPS_TYPE.ENOTICE_TALKBOX:
            case TIPS_TYPE.ENOTICE_TEAM:
                AddChatMes(str);
                break;
            case TIPS_TYPE.ENOTICE_BOTTOM:
                {
                    ChatInfo info = new ChatInfo();
                    info.strData = str;
                    info.type = ECHATTYPE.CHAT_BOTTOM;
                    uiChat.AddChat(info);
                }
                break;
            case TIPS_TYPE.ENOTICE_GROUP:
                labWorldTip.text = str;
                labWorldTip.gameObject.SetActive(true);
                worldTipTime = 5f;
                break;
            case TIPS_TYPE.PUSH:
                ShowPushTipAtChat(str, null);
                break;
            case TIPS_TYPE.ENOTICE_SYSSUCESS:
                sysBase.Add(str, Color.green, 1f);
                break;
            case TIPS_TYPE.ENOTICE_SHOWPROPCHANGE:
                showPropChange.Add(str, Color.green, 1f);
                break;
            default:
                sysBase.Add(str, Color.yellow, 1f);
                break;
        }
    }

    /// <summary>
    /// Puts a system line into the chat; a push notice makes the line clickable.
    /// </summary>
    public void ShowPushTipAtChat(string str, com.game.proto.NoticePush noticePush)
    {
        ChatInfo info = new ChatInfo();
        info.strData = str;
        info.type = ECHATTYPE.CHAT_SYSTEM;
        info.noticePush = noticePush;
        uiChat.AddChat(info);
    }

    /// <summary>
    /// Shows the picture named str (for example "levelup_2") at pos and pops it in.
    /// </summary>
    public void ShowNotice(string str, Vector3 pos)
    {
        NoticeSprite.transform.localPosition = pos;
        NoticeSprite.gameObject.SetActive(true);
        StartCoroutine(Helper.SetTexture(str, NoticeSprite));
        NoticeScale.ResetToBeginning();
        NoticeScale.enabled = true;
        CancelInvoke("HideNotice");
        Invoke("HideNotice", 2f);
    }

    void HideNotice()
    {
        NoticeSprite.gameObject.SetActive(false);
    }

    public void ShowRefTimeTip(string str, long time)
    {
        uiRefTimeTip.Show(str, time);
    }

    public void HideRefTimeTip()
    {
        uiRefTimeTip.Hide();
    }

    /// <summary>
    /// Scrolls the current broadcast from right to left; when it has left the bar the next queued
    /// one starts, and the bar closes when none is left.
    /// </summary>
    void updataBroadMove()
    {
        if (!Boradcast.gameObject.activeSelf)
        {
            if (broadcastList.Count == 0)
                return;
            labBoradcast.text = broadcastList[0];
            broadcastList.RemoveAt(0);
            labBoradcast.transform.localPosition = new Vector3(BroadcastStartX, 0f, 0f);
            Boradcast.gameObject.SetActive(true);
            return;
        }
        Vector3 pos = labBoradcast.transform.localPosition;
        pos.x -= BroadcastSpeed * Time.fixedDeltaTime;
        labBoradcast.transform.localPosition = pos;
        if (pos.x < -BroadcastStartX - labBoradcast.width)
        {
            Boradcast.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the world notice when its time is up.
    /// </summary>
    void updataWorldShow()
    {
        if (worldTipTime <= 0f)
            return;
        worldTipTime -= Time.fixedDeltaTime;
        if (worldTipTime <= 0f)
        {
            labWorldTip.gameObject.SetActive(false);
        }
    }
    #endregion

    #region 任务提示
    public void ShowQusetAccept()
    {
        ShowQuestTip("QuestAccept");
    }

    public void ShowQusetComplete()
    {
        ShowQuestTip("QuestComplete");
    }

    public void ShowQuestTargetReach()
    {
        ShowQuestTip("QuestTargetReach");
    }

    /// <summary>
    /// Shows the quest state picture spriteName in the middle of the screen for 2 seconds.
    /// </summary>
    void ShowQuestTip(string spriteName)
    {
        UISprite spr = objQusetTip.GetComponent<UISprite>();
        if (spr != null)
        {
            spr.spriteName = spriteName;
        }
        objQusetTip.SetActive(true);
        questTipTime = 2f;
    }

    void DelQuestTip()
    {
        if (questTipTime <= 0f)
            return;
        questTipTime -= Time.fixedDeltaTime;
        if (questTipTime <= 0f)
        {
            objQusetTip.SetActive(false);
        }
    }
    #endregion

    #region 窗口
    public UIChat GetUIChat()
    {
        return uiChat;
    }

    public ECHATTYPE GetCurChatType()
    {
        return uiChat.GetCurChatType();
    }

    public UICharacter GetUICharacter()
    {
        return uicharacter;
    }

    public MainMenuType getCurOpenUI()
    {
        return uiMainMenu.GetCurShowUI();
    }

    public void UpdeateModelShow()
    {
        uiMainMenu.UpdeateModelShow();
    }

    public void SetPlayerHide(bool bhide)
    {
        uiTopRight.SetPlayerHide(bhide);
    }

    public TradeWarBroad GetTradeWarBroad()
    {
        return uiTradeWarBroad;
    }

    public void ShowAuction()
    {
        uiMainMenu.ShowAuction();
    }

    public void ShowAuctionSell()
    {
        uiMainMenu.ShowAuctionSell();
    }

    public UIAuction GetUIAuction()
    {
        return uiMainMenu.GetUIAuction();
    }

    public UIAuctionSell GetUIAuctionSell()
    {
        return uiMainMenu.GetUIAuctionSell();
    }

    public void ShowBuyAuctionPanel(Goods good)
    {
        uiBuyAuctionPanel.Open(good);
    }

    public void ShowWanted(int currentPage, int totalPage, int joinNum, List<com.game.proto.BountyInfo> bountyInfoList)
    {
        if (!uiWanted.showWindow)
        {
            uiWanted.Show();
        }
        uiWanted.SetData(currentPage, totalPage, joinNum, bountyInfoList);
    }

    public void SetWantedPanelInputPerson(string name)
    {
        uiWanted.SetInputName(name);
    }

    public void SetWantedPanelInputMoney(int money, int moneyType)
    {
        uiWanted.SetInputMoney(money, moneyType);
    }

    public void HideFoeMoneyPanel()
    {
        uiWanted.HideFoeMoneyPanel();
    }

    public void ShowLevelRewardPanel()
    {
        uiLevelRewardPanel.Show();
    }

    public void HideLevelRewardPanel()
    {
        if (uiLevelRewardPanel.showWindow)
        {
            uiLevelRewardPanel.Hide();
        }
    }

    /// <summary>
    /// Refreshes the level reward window if it is open.
    /// </summary>
    public void ReShowLevelRewardPanel()
    {
        if (uiLevelRewardPanel.showWindow)
        {
            uiLevelRewardPanel.Show();
        }
    }

    public void ShowLotteryCard()
    {
        lotteryCard.Show();
    }

    public void HideLotteryCard()
    {
        if (lotteryCard.showWindow)
        {
            lotteryCard.Hide();
        }
    }

    public void ShowRollUI()
    {
        uiRoll.Show();
    }

    public void HideRollUI()
    {
        uiRoll.Hide();
    }

    public void SetRollActive(long goodid)
    {
        uiRoll.SetRollActive(goodid);
    }

    public void ShowDeathTip(int sID, int showTime, string killerName, bool showBack, bool showName, int costGem, int costStone)
    {
        uiDeathTip.Show(sID, showTime, killerName, showBack, showName, costGem, costStone);
    }

    /// <summary>
    /// The death window for a death inside a dungeon.
    /// </summary>
    public void ShowDeath()
    {
        uiDeathTip.Show();
    }

    public void CloseDeath()
    {
        if (uiDeathTip.showWindow)
        {
            uiDeathTip.Hide();
        }
    }

    public void ShowMiningPanel(int activityType)
    {
        MiningPanel.ActivityType = activityType;
        MiningPanel.Show();
    }

    /// <summary>
    /// The mining scene's remaining-count panel, loaded under Center on first use.
    /// </summary>
    public UIMiningResidue GetMiningResidue()
    {
        if (uiMiningResidue == null)
        {
            uiMiningResidue = AssetManager.Instance.LoadUIPrefab<UIMiningResidue>("NewUI/Anchor(Center)/UIMiningResidue", Center);
        }
        return uiMiningResidue;
    }

    /// <summary>
    /// Opens the prestige page of the character window with the server's standings.
    /// </summary>
    public void ShowPresPanel(List<com.game.proto.ReputationInfo> reputationList)
    {
        uicharacter.ShowPrePlanel(reputationList);
    }

    public void ClosePresitige()
    {
        PresgiteManager pres = Prestige.GetComponent<PresgiteManager>();
        if (pres != null && pres.showWindow)
        {
            pres.Hide();
        }
    }

    public void ShowTradePrayPanelUI()
    {
        _TradeManager.ShowTradePrayPanelUI();
    }

    public void ShowGodDeed()
    {
        _TradeManager.ShowGodDeed();
    }

    /// <summary>
    /// Stores the guild building level the guild window computes its costs from.
    /// </summary>
    public void SendBuildLv(int lv)
    {
        _TradeManager.GuildBuildingLv = lv;
    }

    public void ShowDoneCount(int usecount, string playername, int Goodsid, int goodsCount)
    {
        _UIHumanQuanlityHouse.ShowDoneCount(usecount, playername, Goodsid, goodsCount);
    }

    public void ShowMaxDoneCount(int UseCount)
    {
        _UIHumanQuanlityHouse.ShowMaxDoneCount(UseCount);
    }

    public void ShowGetCoinUI()
    {
        uiActivity.ShowGetCoinUI();
    }

    public void HadeDayActivityUI()
    {
        uiActivity.HadeDayActivityUI();
    }

    public bool GetUIRideIsOpen()
    {
        return uiMount != null && uiMount.showWindow;
    }

    public void CloseGuide()
    {
        if (uiGuide != null)
        {
            uiGuide.CloseGuide();
        }
    }

    public void ClearGuideIndex()
    {
        if (uiGuide != null)
        {
            uiGuide.ClearGuideIndex();
        }
    }
    #endregion

    #region 主界面按钮
    /// <summary>
    /// Shows or hides the drag switch under the player head.
    /// </summary>
    public void MenBtnShow(bool boo)
    {
        bMenBtnShow = boo;
        uiTopLeft.ShowMenBtn(boo);
    }

    public bool GetMenBtnState()
    {
        return bMenBtnShow;
    }

    public void ShowSkillPush(bool boo)
    {
        skillPushSpr.SetActive(boo);
    }

    public void ShowLevelFiger()
    {
        uiTopRight.SetLevelRoomFigerShow();
    }

    /// <summary>
    /// The join button of the trade war shows while the war runs, outside the war scene. Nothing
    /// runs before InitCompnent has found the button.
    /// </summary>
    public void ShowWarStart()
    {
        if (!bInit)
            return;
        Btn_JoinTradeWar.gameObject.SetActive(UnitySingleton<DataManager>.Instance.TradeWarSign
            && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_TRADEWAR);
    }

    /// <summary>
    /// The join button of the city war shows while the city war runs, outside the war scene.
    /// </summary>
    public void ShowJoinCityWarButton()
    {
        if (!bInit)
            return;
        Btn_JoinCityWar.gameObject.SetActive(UnitySingleton<DataManager>.Instance.CityWarSign
            && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_CityWAR);
    }

    /// <summary>
    /// Hides the lose button of the territory war board, if it has one.
    /// </summary>
    public void HadeTheLoseBtn()
    {
        Transform lose = uiTradeWarBroad.transform.FindChild("Btn_Lose");
        if (lose != null)
        {
            lose.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The skip button of the boss movie, which lives under the top-right anchor.
    /// </summary>
    public GameObject CreatSkipBtn()
    {
        if (btnEndStartMovie == null)
        {
            Transform btn = uiTopRight.transform.FindChild("Btn_SkipBossMovie");
            if (btn != null)
            {
                btnEndStartMovie = btn.gameObject;
            }
        }
        return btnEndStartMovie;
    }

    /// <summary>
    /// The mount button shows the icon of the current mount.
    /// </summary>
    public void SetMountIcon()
    {
        foreach (MountItem item in UnitySingleton<DataManager>.Instance.MountDateXML.Values)
        {
            if (item.ID == UnitySingleton<DataManager>.Instance.CurMountList.ID)
            {
                Btn_MountBg.spriteName = item.Icon;
                break;
            }
        }
    }

    /// <summary>
    /// While riding the mount button is greyed; pressing it again gets off.
    /// </summary>
    public void ToOnHorseL()
    {
        Btn_MountBg.color = Color.grey;
    }

    public void ToDownHorseL()
    {
        Btn_MountBg.color = Color.white;
    }

    /// <summary>
    /// Sets up the level reward button's pulse (a looping scale tween, off until asked for).
    /// </summary>
    void settweenscale()
    {
        levelRewardScale = Btn_LevelReward.GetComponent<TweenScale>();
        if (levelRewardScale != null)
        {
            levelRewardScale.from = Vector3.one;
            levelRewardScale.to = new Vector3(1.2f, 1.2f, 1f);
            levelRewardScale.style = UITweener.Style.PingPong;
            levelRewardScale.enabled = false;
        }
    }

    public void IsPlayBtn_LevelRewardAnima(bool isplay)
    {
        if (levelRewardScale == null)
            return;
        if (isplay)
        {
            levelRewardScale.ResetToBeginning();
            levelRewardScale.enabled = true;
        }
        else
        {
            levelRewardScale.enabled = false;
            Btn_LevelReward.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Shows or hides the level reward button; isscale makes it pulse.
    /// </summary>
    public void ShowLevelReward(bool bo, bool isscale)
    {
        Btn_LevelReward.gameObject.SetActive(bo);
        IsPlayBtn_LevelRewardAnima(bo && isscale);
    }
    #endregion

    #region 主界面布局
    /// <summary>
    /// Records the start positions of the sliding HUD parts the first time a layout is applied.
    /// </summary>
    void InitLayout()
    {
        if (bLayoutInit)
            return;
        bLayoutInit = true;
        rightGroupPos = RightButtonGroup.transform.localPosition;
        rightPlanePos = RightPlaneAnima.transform.localPosition;
        itemAbleToHadePos = ItemAbleToHade.transform.localPosition;
        hadeBtnPos = HadeBtn.transform.localPosition;
    }

    static void MoveTween(TweenPosition tween, Vector3 from, Vector3 to)
    {
        tween.from = from;
        tween.to = to;
        tween.ResetToBeginning();
        tween.enabled = true;
    }

    /// <summary>
    /// Brings the right-hand panels back to their normal state; run on every InitCompnent.
    /// </summary>
    void ShowMidlePlanel()
    {
        InitLayout();
        RightButtonGroup.transform.localPosition = rightGroupPos;
        RightPlaneAnima.transform.localPosition = rightPlanePos;
        ItemAbleToHade.transform.localPosition = itemAbleToHadePos;
        bRightPlaneHide = false;
        bSkillHide = false;
        ShowButton.SetActive(false);
        HadeBtn.SetActive(true);
        MaskSkillPanel.SetActive(true);
    }

    /// <summary>
    /// "HadeBtn": slides the top-right button group off screen and shows the button that brings it
    /// back.
    /// </summary>
    void OnHadeRithtBtnClick()
    {
        InitLayout();
        MoveTween(RightButtonGroup_Anima, rightGroupPos, rightGroupPos + new Vector3(400f, 0f, 0f));
        HadeBtn.SetActive(false);
        ShowButton.SetActive(true);
    }

    /// <summary>
    /// "ShowRightBtn": slides the top-right button group back.
    /// </summary>
    void OnShowRightBtnClick()
    {
        InitLayout();
        MoveTween(RightButtonGroup_Anima, rightGroupPos + new Vector3(400f, 0f, 0f), rightGroupPos);
        HadeBtn.SetActive(true);
        ShowButton.SetActive(false);
    }

    /// <summary>
    /// "HadeParBtn": slides the bottom-right button plane out or back in.
    /// </summary>
    void OnRightAnimaInBtnClick()
    {
        InitLayout();
        Vector3 outPos = rightPlanePos + new Vector3(300f, 0f, 0f);
        if (bRightPlaneHide)
            MoveTween(RightPlaneAnima, outPos, rightPlanePos);
        else
            MoveTween(RightPlaneAnima, rightPlanePos, outPos);
        bRightPlaneHide = !bRightPlaneHide;
    }

    /// <summary>
    /// "HadeShowSkillBtn": slides the extra skill slots out or back in and fades them.
    /// </summary>
    void IsShowHadeSkillBtn()
    {
        InitLayout();
        Vector3 outPos = itemAbleToHadePos + new Vector3(300f, 0f, 0f);
        if (bSkillHide)
        {
            MoveTween(ItemAbleToHade_Anima, outPos, itemAbleToHadePos);
            SkillPanel_Anima.from = 0f;
            SkillPanel_Anima.to = 1f;
        }
        else
        {
            MoveTween(ItemAbleToHade_Anima, itemAbleToHadePos, outPos);
            SkillPanel_Anima.from = 1f;
            SkillPanel_Anima.to = 0f;
        }
        SkillPanel_Anima.ResetToBeginning();
        SkillPanel_Anima.enabled = true;
        bSkillHide = !bSkillHide;
    }

    /// <summary>
    /// A drag over the skill corner shows or hides the extra skill slots.
    /// </summary>
    public void SkillPanelDrag()
    {
        IsShowHadeSkillBtn();
    }

    /// <summary>
    /// Normal map layout: the hide button in place, the right plane with its background and
    /// hide button.
    /// </summary>
    public void PlayerInSimpleScenseBtnPositon()
    {
        InitLayout();
        HadeBtn.transform.localPosition = hadeBtnPos;
        PlaneBg.gameObject.SetActive(true);
        HadeParBtn.SetActive(true);
    }

    public void PlayerInSocialScenseBtnPosition()
    {
        PlayerInSimpleScenseBtnPositon();
    }

    /// <summary>
    /// Dungeon layout: no right plane background or hide button.
    /// </summary>
    public void PlayerToCopyScenseBtnPosition()
    {
        InitLayout();
        HadeBtn.transform.localPosition = hadeBtnPos;
        PlaneBg.gameObject.SetActive(false);
        HadeParBtn.SetActive(false);
    }

    /// <summary>
    /// Level arena layout: map, menu and hide buttons go away.
    /// </summary>
    public void PlayerInColiseumUIShow()
    {
        MapUI.SetActive(false);
        MainBtn.SetActive(false);
        MiniFlag.SetActive(false);
        HadeBtn.SetActive(false);
        PlaneBg.gameObject.SetActive(false);
        HadeParBtn.SetActive(false);
    }

    /// <summary>
    /// Fight scenes keep the bottom-right plane in view.
    /// </summary>
    public void ShowMidPanelInFightScense()
    {
        InitLayout();
        RightPlaneAnima.transform.localPosition = rightPlanePos;
        bRightPlaneHide = false;
        ShowButton.SetActive(false);
    }

    /// <summary>
    /// The 3D camera switcher button shows only on maps that allow the 3D camera.
    /// </summary>
    public void Switch3DCam(bool cc)
    {
        if (!bInit)
            return;
        Switch3dCam.gameObject.SetActive(cc);
    }
    #endregion
}
