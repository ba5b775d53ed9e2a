/// <summary>
/// Window identifiers, the type that IUIWindow.GetUIType returns. Most values are explicit and
/// leave gaps, so 6, 25, 30 and 32 have no member. A member with no value takes the previous one
/// plus one, so UIGETMONEY is 27, UIQUEST 34 and UISmallstage 69. Unknow is 0, the default of an
/// unset field.
/// </summary>
public enum EUIType
{
    Unknow,
    UIDuplicate,
    UISkyInfo,
    UIAreanResult,
    UINPCTalk,
    UIChat,
    UIDeathTip = 7,
    UIGoodsTips = 8,
    UIProgressBar,
    UITitleTip = 10,
    UIDailyTasks = 11,
    UIMessageTip = 12,
    UIContest = 13,
    UIAutoFight = 14,
    UICheckInfo = 15,
    UIEmail = 16,
    UIExpress = 17,
    UIMall = 18,
    UIMap = 19,
    UIRankList = 20,
    UIMainMenu = 21,
    UICOPYROOM = 22,
    UIVIP = 23,
    UISYSTEMSETTING = 24,
    UIActivies = 26,
    UIGETMONEY,
    UIWAR = 28,
    UICHECKTIPS = 29,
    UISOCIALINFO = 31,
    UIACTIVEANDACHIEVE = 33,
    UIQUEST,
    UISINGINANDLOG,
    UINOTICE,
    UINEWFUNCTION,
    UIDEMON,
    UIPOWERSPLIT,
    UIBUY = 40,
    UIPayMoney,
    UITREASURE,
    UIActiveQuick,
    UIFIRSTCHARGE,
    UIONLINEREWARD,
    UIRECHAEGE,
    UITEADEWAR,
    UISKILL,
    UIACTIVITY,
    UIALCHEMY,
    ZONEREWARD,
    MountUI,
    WelfareUI,
    ShopStore,
    WarEndInfo,
    UIGuideTalk,
    UIWorship = 57,
    UIBrushTower,
    UIMapProgress,
    UIChargeActionPanel,
    UILotteryPanel,
    UILevelRewardPanel = 62,
    UIMining,
    UIZoneStrategy = 64,
    UIAuctions,
    UIAuctionSells,
    UIReddMobile,
    UIKingBroad,
    UISmallstage
}
