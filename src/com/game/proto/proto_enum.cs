/*
 * Declares protobuf-net enum contracts. The small value sets are ActivitiesType, EquipmentUpType,
 * MoneyType, Proto_GuildAilas, Protos_BagType and Protos_ChangeType; the other enums are tables of
 * six-digit message codes, one per feature. Every contract Name repeats its type name, and every
 * ProtoEnum repeats its member's name and constant. In the code tables the leading digits are
 * shared within an enum. In most entries a Req code has 2 in the hundreds digit and a Res code has
 * 1, and most pairs share the last two digits, as ReqRecharge 440201 and ResRecharge 440101 do.
 * Declaration order often differs from numeric order.
 */
using ProtoBuf;

namespace com.game.proto
{
    /// <summary>
    /// Starts at 1 and has no 0 member, so default(ActivitiesType), which is 0, matches no name
    /// here.
    /// </summary>
    [ProtoContract(Name = "ActivitiesType")]
    public enum ActivitiesType
    {
        /// <summary>
        /// Editing a constant in this file without the Value of its ProtoEnum would leave one
        /// member with two different numbers, so change both together.
        /// </summary>
        [ProtoEnum(Name = "MuchMoney", Value = 1)]
        MuchMoney = 1,
        [ProtoEnum(Name = "MuchExp", Value = 2)]
        MuchExp = 2,
    }

    /// <summary>
    /// IsFalied takes 0, so an EquipmentUpType left at its default reads as IsFalied and not as any
    /// of the values from 1 up.
    /// </summary>
    [ProtoContract(Name = "EquipmentUpType")]
    public enum EquipmentUpType
    {
        [ProtoEnum(Name = "IsFalied", Value = 0)]
        IsFalied = 0,
        [ProtoEnum(Name = "StrengthenUp", Value = 1)]
        StrengthenUp = 1,
        [ProtoEnum(Name = "RefineUp", Value = 2)]
        RefineUp = 2,
        [ProtoEnum(Name = "InlayStone", Value = 3)]
        InlayStone = 3,
        [ProtoEnum(Name = "RefineSucess", Value = 4)]
        RefineSucess = 4,
        [ProtoEnum(Name = "StarUpSucess", Value = 5)]
        StarUpSucess = 5,
        [ProtoEnum(Name = "PickUpSucess", Value = 6)]
        PickUpSucess = 6,
        [ProtoEnum(Name = "MakeupSucess", Value = 7)]
        MakeupSucess = 7,
        /// <summary>
        /// InheritanceSucess and InheritanceFailed take the adjacent values 8 and 9, which are the
        /// two highest in this enum.
        /// </summary>
        [ProtoEnum(Name = "InheritanceSucess", Value = 8)]
        InheritanceSucess = 8,
        [ProtoEnum(Name = "InheritanceFailed", Value = 9)]
        InheritanceFailed = 9,
    }

    /// <summary>
    /// Value 10, the gap between TowerIntegral and HonorValue, is Copper.
    /// </summary>
    [ProtoContract(Name = "MoneyType")]
    public enum MoneyType
    {
        /// <summary>
        /// Values run from 1 to 13 with no gaps and no 0 member, so default(MoneyType) matches none
        /// of them.
        /// </summary>
        [ProtoEnum(Name = "Diamonds", Value = 1)]
        Diamonds = 1,
        [ProtoEnum(Name = "Gold", Value = 2)]
        Gold = 2,
        [ProtoEnum(Name = "BindDiamonds", Value = 3)]
        BindDiamonds = 3,
        [ProtoEnum(Name = "BindGold", Value = 4)]
        BindGold = 4,
        [ProtoEnum(Name = "Contribute", Value = 5)]
        Contribute = 5,
        [ProtoEnum(Name = "Exploit", Value = 6)]
        Exploit = 6,
        [ProtoEnum(Name = "Essence1", Value = 7)]
        Essence1 = 7,
        [ProtoEnum(Name = "Goods", Value = 8)]
        Goods = 8,
        [ProtoEnum(Name = "TowerIntegral", Value = 9)]
        TowerIntegral = 9,
        [ProtoEnum(Name = "Copper", Value = 10)]
        Copper = 10,
        [ProtoEnum(Name = "HonorValue", Value = 11)]
        HonorValue = 11,
        [ProtoEnum(Name = "LuckyStar", Value = 12)]
        LuckyStar = 12,
        [ProtoEnum(Name = "MagicStone", Value = 13)]
        MagicStone = 13,
    }

    /// <summary>
    /// Values 1 to 4 follow declaration order; with no 0 member, an unset Proto_GuildAilas holds an
    /// unnamed value.
    /// </summary>
    [ProtoContract(Name = "Proto_GuildAilas")]
    public enum Proto_GuildAilas
    {
        [ProtoEnum(Name = "BangZhu", Value = 1)]
        BangZhu = 1,
        [ProtoEnum(Name = "viceBangZhu", Value = 2)]
        viceBangZhu = 2,
        [ProtoEnum(Name = "EliteMember", Value = 3)]
        EliteMember = 3,
        [ProtoEnum(Name = "Member", Value = 4)]
        Member = 4,
    }

    /// <summary>
    /// Every value begins with 440, and all five Res codes are their Req code minus 100, e.g.
    /// ReqCdkReward 440202 and ResCdkReward 440102.
    /// </summary>
    [ProtoContract(Name = "Protos_Agents")]
    public enum Protos_Agents
    {
        /// <summary>
        /// When written as a protobuf varint, 440201 takes three bytes, because it lies between
        /// 2^14 (16384) and 2^21 (2097152); every six-digit code in this file sizes the same way.
        /// </summary>
        [ProtoEnum(Name = "ReqRecharge", Value = 440201)]
        ReqRecharge = 440201,
        [ProtoEnum(Name = "ResRecharge", Value = 440101)]
        ResRecharge = 440101,
        [ProtoEnum(Name = "ReqCdkReward", Value = 440202)]
        ReqCdkReward = 440202,
        [ProtoEnum(Name = "ResCdkReward", Value = 440102)]
        ResCdkReward = 440102,
        [ProtoEnum(Name = "ReqRechargeGooglePay", Value = 440203)]
        ReqRechargeGooglePay = 440203,
        [ProtoEnum(Name = "ResRechargeGooglePay", Value = 440103)]
        ResRechargeGooglePay = 440103,
        [ProtoEnum(Name = "ReqRechargeMyCard", Value = 440204)]
        ReqRechargeMyCard = 440204,
        [ProtoEnum(Name = "ResRechargeMyCard", Value = 440104)]
        ResRechargeMyCard = 440104,
        [ProtoEnum(Name = "ReqRechargeIOS", Value = 440205)]
        ReqRechargeIOS = 440205,
        [ProtoEnum(Name = "ResRechargeIOS", Value = 440105)]
        ResRechargeIOS = 440105,
    }

    /// <summary>
    /// All values start with 420, with 2 in the hundreds digit for Req and 1 for Res. Only indexes
    /// 01, 02 and 06 have both a Req and a Res; 03 has only ResAreanEnd, and 04 and 05 have only
    /// Req entries.
    /// </summary>
    [ProtoContract(Name = "Protos_Arena")]
    public enum Protos_Arena
    {
        [ProtoEnum(Name = "ReqArenaPK", Value = 420201)]
        ReqArenaPK = 420201,
        [ProtoEnum(Name = "ResArenaPK", Value = 420101)]
        ResArenaPK = 420101,
        [ProtoEnum(Name = "ReqArenaInfo", Value = 420202)]
        ReqArenaInfo = 420202,
        /// <summary>
        /// Pairs with ReqArenaInfo by value (420202 - 100 = 420102), though the two names are
        /// spelled differently.
        /// </summary>
        [ProtoEnum(Name = "ResAreanInfo", Value = 420102)]
        ResAreanInfo = 420102,
        [ProtoEnum(Name = "ResAreanEnd", Value = 420103)]
        ResAreanEnd = 420103,
        [ProtoEnum(Name = "ReqAreanGoOn", Value = 420204)]
        ReqAreanGoOn = 420204,
        [ProtoEnum(Name = "ReqAreanOut", Value = 420205)]
        ReqAreanOut = 420205,
        [ProtoEnum(Name = "ReqBuyAreanTimes", Value = 420206)]
        ReqBuyAreanTimes = 420206,
        [ProtoEnum(Name = "ResBuyAreanTimes", Value = 420106)]
        ResBuyAreanTimes = 420106,
    }

    /// <summary>
    /// Six complete pairs: Req codes 131201–131206 and Res codes 131101–131106, with each Res code
    /// 100 below its Req code.
    /// </summary>
    [ProtoContract(Name = "Protos_Auction")]
    public enum Protos_Auction
    {
        [ProtoEnum(Name = "ReqPubAuction", Value = 131201)]
        ReqPubAuction = 131201,
        [ProtoEnum(Name = "ResPubAuction", Value = 131101)]
        ResPubAuction = 131101,
        [ProtoEnum(Name = "ReqCancelAuction", Value = 131202)]
        ReqCancelAuction = 131202,
        [ProtoEnum(Name = "ResCancelAuction", Value = 131102)]
        ResCancelAuction = 131102,
        [ProtoEnum(Name = "ReqAuctions", Value = 131203)]
        ReqAuctions = 131203,
        [ProtoEnum(Name = "ResAuctions", Value = 131103)]
        ResAuctions = 131103,
        [ProtoEnum(Name = "ReqMyAuctions", Value = 131204)]
        ReqMyAuctions = 131204,
        [ProtoEnum(Name = "ResMyAuctions", Value = 131104)]
        ResMyAuctions = 131104,
        [ProtoEnum(Name = "ReqMyAuctionHistorys", Value = 131205)]
        ReqMyAuctionHistorys = 131205,
        [ProtoEnum(Name = "ResMyAuctionHistorys", Value = 131105)]
        ResMyAuctionHistorys = 131105,
        /// <summary>
        /// The last pair, 131206 and 131106, closes a run with no gaps in either direction.
        /// </summary>
        [ProtoEnum(Name = "ReqBuyAuction", Value = 131206)]
        ReqBuyAuction = 131206,
        [ProtoEnum(Name = "ResBuyAuction", Value = 131106)]
        ResBuyAuction = 131106,
    }

    /// <summary>
    /// bag holds 0, so an unset Protos_BagType reads as bag; store, templebag and remotestore
    /// follow as 1 to 3.
    /// </summary>
    [ProtoContract(Name = "Protos_BagType")]
    public enum Protos_BagType
    {
        [ProtoEnum(Name = "bag", Value = 0)]
        bag = 0,
        [ProtoEnum(Name = "store", Value = 1)]
        store = 1,
        [ProtoEnum(Name = "templebag", Value = 2)]
        templebag = 2,
        [ProtoEnum(Name = "remotestore", Value = 3)]
        remotestore = 3,
    }

    /// <summary>
    /// All values start with 129 and keep 2 in the hundreds digit for Req and 1 for Res. Index 04
    /// is unused, and the last two digits alone do not link pairs here: at 07, ReqOutFairyLand
    /// 129207 sits beside ResBattleRankInfo 129107.
    /// </summary>
    [ProtoContract(Name = "Protos_Battle")]
    public enum Protos_Battle
    {
        [ProtoEnum(Name = "ReqBattleSignup", Value = 129201)]
        ReqBattleSignup = 129201,
        [ProtoEnum(Name = "ResBattleSignup", Value = 129101)]
        ResBattleSignup = 129101,
        [ProtoEnum(Name = "ReqBattleCancelSignup", Value = 129202)]
        ReqBattleCancelSignup = 129202,
        [ProtoEnum(Name = "ResBattleCancelSignup", Value = 129102)]
        ResBattleCancelSignup = 129102,
        /// <summary>
        /// The index jumps from 02 to 05, so no member uses 129204 or 129104.
        /// </summary>
        [ProtoEnum(Name = "ReqEnterBattle", Value = 129205)]
        ReqEnterBattle = 129205,
        [ProtoEnum(Name = "ResEnterBattle", Value = 129105)]
        ResEnterBattle = 129105,
        [ProtoEnum(Name = "ReqOutBattle", Value = 129206)]
        ReqOutBattle = 129206,
        [ProtoEnum(Name = "ResBattleTimer", Value = 129103)]
        ResBattleTimer = 129103,
        [ProtoEnum(Name = "ResBattleRankInfo", Value = 129107)]
        ResBattleRankInfo = 129107,
        [ProtoEnum(Name = "ResBattleChangeInfo", Value = 129108)]
        ResBattleChangeInfo = 129108,
        [ProtoEnum(Name = "ResBattleEndInfo", Value = 129109)]
        ResBattleEndInfo = 129109,
        [ProtoEnum(Name = "ResKilledInfo", Value = 129110)]
        ResKilledInfo = 129110,
        /// <summary>
        /// ReqBattleTradeInfo 129211 and ResBattleTradeInfo 129111 form the only matching pair
        /// after index 05.
        /// </summary>
        [ProtoEnum(Name = "ReqBattleTradeInfo", Value = 129211)]
        ReqBattleTradeInfo = 129211,
        [ProtoEnum(Name = "ResBattleTradeInfo", Value = 129111)]
        ResBattleTradeInfo = 129111,
        /// <summary>
        /// ReqEnterFairyLand 129212 shares index 12 with ResFairyLandCurrentNum 129112, which has a
        /// different name.
        /// </summary>
        [ProtoEnum(Name = "ReqEnterFairyLand", Value = 129212)]
        ReqEnterFairyLand = 129212,
        /// <summary>
        /// Declared after 129212, yet its value is 129207, so numeric order does not follow
        /// declaration order here.
        /// </summary>
        [ProtoEnum(Name = "ReqOutFairyLand", Value = 129207)]
        ReqOutFairyLand = 129207,
        [ProtoEnum(Name = "ResFairyLandCurrentNum", Value = 129112)]
        ResFairyLandCurrentNum = 129112,
    }

    /// <summary>
    /// All values start with 881, with 2 in the hundreds digit for Req and 1 for Res. ReqTeamBuy
    /// (881204) and ResTeamBuying (881105) sit at different indexes, so pairing by the last two
    /// digits does not link them.
    /// </summary>
    [ProtoContract(Name = "Protos_Business")]
    public enum Protos_Business
    {
        [ProtoEnum(Name = "ReqGetBusinessInfos", Value = 881201)]
        ReqGetBusinessInfos = 881201,
        [ProtoEnum(Name = "ResGetBusinessInfos", Value = 881101)]
        ResGetBusinessInfos = 881101,
        /// <summary>
        /// ResUpdateBusinessInfo 881102 has no Req at 881202; no member uses that value.
        /// </summary>
        [ProtoEnum(Name = "ResUpdateBusinessInfo", Value = 881102)]
        ResUpdateBusinessInfo = 881102,
        [ProtoEnum(Name = "ReqGetAward", Value = 881203)]
        ReqGetAward = 881203,
        [ProtoEnum(Name = "ResGetAward", Value = 881103)]
        ResGetAward = 881103,
        [ProtoEnum(Name = "ReqTeamBuy", Value = 881204)]
        ReqTeamBuy = 881204,
        [ProtoEnum(Name = "ResTeamBuying", Value = 881105)]
        ResTeamBuying = 881105,
        [ProtoEnum(Name = "ReqGetOriginalBusiness", Value = 881206)]
        ReqGetOriginalBusiness = 881206,
        [ProtoEnum(Name = "ResGetOriginalBusiness", Value = 881106)]
        ResGetOriginalBusiness = 881106,
        /// <summary>
        /// ReqFestival 881207 has no Res entry, and index 08 is skipped, so no member has 881208 or
        /// 881108.
        /// </summary>
        [ProtoEnum(Name = "ReqFestival", Value = 881207)]
        ReqFestival = 881207,
        [ProtoEnum(Name = "ReqLuckturnTable", Value = 881209)]
        ReqLuckturnTable = 881209,
        [ProtoEnum(Name = "ResLuckturnTable", Value = 881109)]
        ResLuckturnTable = 881109,
        /// <summary>
        /// ResLuckturnTableAll 881110 has no Req at 881210, and its value is the highest Res code
        /// in the enum.
        /// </summary>
        [ProtoEnum(Name = "ResLuckturnTableAll", Value = 881110)]
        ResLuckturnTableAll = 881110,
    }

    /// <summary>
    /// Values 1 to 4 with no 0 member, so an unset field of this type holds 0, which none of these
    /// names.
    /// </summary>
    [ProtoContract(Name = "Protos_ChangeType")]
    public enum Protos_ChangeType
    {
        [ProtoEnum(Name = "CHANGE_HP", Value = 1)]
        CHANGE_HP = 1,
        [ProtoEnum(Name = "CHANGE_DIE", Value = 2)]
        CHANGE_DIE = 2,
        [ProtoEnum(Name = "CHANGE_Line", Value = 3)]
        CHANGE_Line = 3,
        [ProtoEnum(Name = "CHANGE_AWAY", Value = 4)]
        CHANGE_AWAY = 4,
    }

    /// <summary>
    /// Holds codes under two prefixes: 800 for the entries from ResPersonalNotice through
    /// ResGetTeamZoneInfos, and 812 for every entry from ReqGuildInfo on. The leading digits
    /// therefore do not pick out a single enum here.
    /// </summary>
    [ProtoContract(Name = "Protos_Chat")]
    public enum Protos_Chat
    {
        /// <summary>
        /// ResPersonalNotice 800201 and ResMonsterTalk 800202 carry 2 in the hundreds digit, as Req
        /// codes do, so that digit alone does not tell Req from Res in this enum.
        /// </summary>
        [ProtoEnum(Name = "ResPersonalNotice", Value = 800201)]
        ResPersonalNotice = 800201,
        [ProtoEnum(Name = "ResMonsterTalk", Value = 800202)]
        ResMonsterTalk = 800202,
        [ProtoEnum(Name = "ReqChat", Value = 800208)]
        ReqChat = 800208,
        [ProtoEnum(Name = "ResChat", Value = 800108)]
        ResChat = 800108,
        /// <summary>
        /// ReqAddRelation 800209 and ReqDelRelation 800210 are declared before their Res entries,
        /// 800109 and 800110; each pair still differs by 100.
        /// </summary>
        [ProtoEnum(Name = "ReqAddRelation", Value = 800209)]
        ReqAddRelation = 800209,
        [ProtoEnum(Name = "ReqDelRelation", Value = 800210)]
        ReqDelRelation = 800210,
        [ProtoEnum(Name = "ResAddRelation", Value = 800109)]
        ResAddRelation = 800109,
        [ProtoEnum(Name = "ResDelRelation", Value = 800110)]
        ResDelRelation = 800110,
        [ProtoEnum(Name = "ResUpdateRelation", Value = 800111)]
        ResUpdateRelation = 800111,
        [ProtoEnum(Name = "ReqRelationList", Value = 800212)]
        ReqRelationList = 800212,
        [ProtoEnum(Name = "ResRelationList", Value = 800112)]
        ResRelationList = 800112,
        /// <summary>
        /// ResRelation 800113 has no Req entry, and no member uses 800213.
        /// </summary>
        [ProtoEnum(Name = "ResRelation", Value = 800113)]
        ResRelation = 800113,
        [ProtoEnum(Name = "ReqAddTeamRelation", Value = 800221)]
        ReqAddTeamRelation = 800221,
        [ProtoEnum(Name = "ResAddTeamRelation", Value = 800121)]
        ResAddTeamRelation = 800121,
        [ProtoEnum(Name = "ReqQuitPlayerTeam", Value = 800222)]
        ReqQuitPlayerTeam = 800222,
        [ProtoEnum(Name = "ResQuitPlayerTeam", Value = 800122)]
        ResQuitPlayerTeam = 800122,
        [ProtoEnum(Name = "ReqQuitTeamRelation", Value = 800223)]
        ReqQuitTeamRelation = 800223,
        [ProtoEnum(Name = "ResQuitTeamRelation", Value = 800123)]
        ResQuitTeamRelation = 800123,
        [ProtoEnum(Name = "ReqTeamLeaderSwitch", Value = 800224)]
        ReqTeamLeaderSwitch = 800224,
        [ProtoEnum(Name = "ResTeamLeaderSwitch", Value = 800124)]
        ResTeamLeaderSwitch = 800124,
        /// <summary>
        /// ReqInTeamAffirm 800225 has no Res entry, and no member uses 800125.
        /// </summary>
        [ProtoEnum(Name = "ReqInTeamAffirm", Value = 800225)]
        ReqInTeamAffirm = 800225,
        [ProtoEnum(Name = "ResRemoveTeam", Value = 800126)]
        ResRemoveTeam = 800126,
        [ProtoEnum(Name = "ReqRemoveTeam", Value = 800226)]
        ReqRemoveTeam = 800226,
        /// <summary>
        /// ReqRoundPlayerTeamInfo is 800227 but ResRoundPlayerTeamInfo is 800128, so this pair does
        /// not share its last two digits; 800127 belongs to ResPlayerinfoChange.
        /// </summary>
        [ProtoEnum(Name = "ReqRoundPlayerTeamInfo", Value = 800227)]
        ReqRoundPlayerTeamInfo = 800227,
        [ProtoEnum(Name = "ResRoundPlayerTeamInfo", Value = 800128)]
        ResRoundPlayerTeamInfo = 800128,
        [ProtoEnum(Name = "ResPlayerinfoChange", Value = 800127)]
        ResPlayerinfoChange = 800127,
        [ProtoEnum(Name = "ResMapPlayerTeamInfo", Value = 800129)]
        ResMapPlayerTeamInfo = 800129,
        [ProtoEnum(Name = "ReqCreateTeam", Value = 800230)]
        ReqCreateTeam = 800230,
        [ProtoEnum(Name = "ResCreateTeam", Value = 800130)]
        ResCreateTeam = 800130,
        /// <summary>
        /// ReqGetTeamZoneInfos 800231 and ResGetTeamZoneInfos 800131 are the highest codes under
        /// the 800 prefix.
        /// </summary>
        [ProtoEnum(Name = "ReqGetTeamZoneInfos", Value = 800231)]
        ReqGetTeamZoneInfos = 800231,
        [ProtoEnum(Name = "ResGetTeamZoneInfos", Value = 800131)]
        ResGetTeamZoneInfos = 800131,
        /// <summary>
        /// Every entry from here on uses the 812 prefix, starting with 812201 and 812101 for this
        /// pair.
        /// </summary>
        [ProtoEnum(Name = "ReqGuildInfo", Value = 812201)]
        ReqGuildInfo = 812201,
        [ProtoEnum(Name = "ResGuildInfo", Value = 812101)]
        ResGuildInfo = 812101,
        [ProtoEnum(Name = "ReqGuildCreate", Value = 812202)]
        ReqGuildCreate = 812202,
        [ProtoEnum(Name = "ResGuildCreate", Value = 812102)]
        ResGuildCreate = 812102,
        [ProtoEnum(Name = "ReqGuildBaseInfo", Value = 812203)]
        ReqGuildBaseInfo = 812203,
        [ProtoEnum(Name = "ResGuildBaseInfo", Value = 812103)]
        ResGuildBaseInfo = 812103,
        /// <summary>
        /// ResGuildMemberInfo 812104 has no Req at 812204; no member uses that value.
        /// </summary>
        [ProtoEnum(Name = "ResGuildMemberInfo", Value = 812104)]
        ResGuildMemberInfo = 812104,
        [ProtoEnum(Name = "ReqGuildList", Value = 812205)]
        ReqGuildList = 812205,
        [ProtoEnum(Name = "ResGuildList", Value = 812105)]
        ResGuildList = 812105,
        [ProtoEnum(Name = "ReqGuildJoin", Value = 812206)]
        ReqGuildJoin = 812206,
        [ProtoEnum(Name = "ResGuildJoin", Value = 812106)]
        ResGuildJoin = 812106,
        [ProtoEnum(Name = "ReqGuildJoinList", Value = 812207)]
        ReqGuildJoinList = 812207,
        [ProtoEnum(Name = "ResGuildJoinList", Value = 812107)]
        ResGuildJoinList = 812107,
        [ProtoEnum(Name = "ReqGuildRemoveJoin", Value = 812208)]
        ReqGuildRemoveJoin = 812208,
        [ProtoEnum(Name = "ResGuildRemoveJoin", Value = 812108)]
        ResGuildRemoveJoin = 812108,
        [ProtoEnum(Name = "ReqReplyJoinGuild", Value = 812209)]
        ReqReplyJoinGuild = 812209,
        [ProtoEnum(Name = "ResReplyJoinGuild", Value = 812109)]
        ResReplyJoinGuild = 812109,
        [ProtoEnum(Name = "ReqGuildInvite", Value = 812210)]
        ReqGuildInvite = 812210,
        [ProtoEnum(Name = "ResGuildInvite", Value = 812110)]
        ResGuildInvite = 812110,
        [ProtoEnum(Name = "ReqGuildLeave", Value = 812211)]
        ReqGuildLeave = 812211,
        [ProtoEnum(Name = "ResGuildLeave", Value = 812111)]
        ResGuildLeave = 812111,
        [ProtoEnum(Name = "ReqGuildKickMember", Value = 812212)]
        ReqGuildKickMember = 812212,
        [ProtoEnum(Name = "ResGuildKickMember", Value = 812112)]
        ResGuildKickMember = 812112,
        [ProtoEnum(Name = "ReqGuildRemove", Value = 812213)]
        ReqGuildRemove = 812213,
        [ProtoEnum(Name = "ResGuildRemove", Value = 812113)]
        ResGuildRemove = 812113,
        [ProtoEnum(Name = "ReqGuildJobUpdate", Value = 812214)]
        ReqGuildJobUpdate = 812214,
        [ProtoEnum(Name = "ResGuildJobUpdate", Value = 812114)]
        ResGuildJobUpdate = 812114,
        [ProtoEnum(Name = "ReqGuildInviteAnswer", Value = 812215)]
        ReqGuildInviteAnswer = 812215,
        [ProtoEnum(Name = "ResGuildInviteAnswer", Value = 812115)]
        ResGuildInviteAnswer = 812115,
        /// <summary>
        /// Like most guild entries, ReqGuildContribute 812216 and ResGuildContribute 812116 differ
        /// by exactly 100.
        /// </summary>
        [ProtoEnum(Name = "ReqGuildContribute", Value = 812216)]
        ReqGuildContribute = 812216,
        [ProtoEnum(Name = "ResGuildContribute", Value = 812116)]
        ResGuildContribute = 812116,
        [ProtoEnum(Name = "ReqGuildLevelUp", Value = 812217)]
        ReqGuildLevelUp = 812217,
        [ProtoEnum(Name = "ResGuildLevelUp", Value = 812117)]
        ResGuildLevelUp = 812117,
        [ProtoEnum(Name = "ReqGuildBuild", Value = 812218)]
        ReqGuildBuild = 812218,
        [ProtoEnum(Name = "ResGuildBuild", Value = 812118)]
        ResGuildBuild = 812118,
        [ProtoEnum(Name = "ReqGuildMoneyTree", Value = 812219)]
        ReqGuildMoneyTree = 812219,
        [ProtoEnum(Name = "ResGuildMoneyTree", Value = 812119)]
        ResGuildMoneyTree = 812119,
        [ProtoEnum(Name = "ReqGuildDrawCard", Value = 812220)]
        ReqGuildDrawCard = 812220,
        [ProtoEnum(Name = "ResGuildDrawCard", Value = 812120)]
        ResGuildDrawCard = 812120,
        [ProtoEnum(Name = "ReqGuildPray", Value = 812221)]
        ReqGuildPray = 812221,
        [ProtoEnum(Name = "ResGuildPray", Value = 812121)]
        ResGuildPray = 812121,
        [ProtoEnum(Name = "ReqGuildBuff", Value = 812222)]
        ReqGuildBuff = 812222,
        [ProtoEnum(Name = "ResGuildBuff", Value = 812122)]
        ResGuildBuff = 812122,
        [ProtoEnum(Name = "ReqGuildNotice", Value = 812223)]
        ReqGuildNotice = 812223,
        [ProtoEnum(Name = "ResGuildNotice", Value = 812123)]
        ResGuildNotice = 812123,
        [ProtoEnum(Name = "ReqAskJoinGuildCount", Value = 812224)]
        ReqAskJoinGuildCount = 812224,
        [ProtoEnum(Name = "ResAskJoinGuildCount", Value = 812124)]
        ResAskJoinGuildCount = 812124,
        [ProtoEnum(Name = "ReqSetGuildBattleMember", Value = 812225)]
        ReqSetGuildBattleMember = 812225,
        [ProtoEnum(Name = "ResSetGuildBattleMember", Value = 812125)]
        ResSetGuildBattleMember = 812125,
        [ProtoEnum(Name = "ReqGuildBattleEnroll", Value = 812226)]
        ReqGuildBattleEnroll = 812226,
        [ProtoEnum(Name = "ResGuildBattleEnroll", Value = 812126)]
        ResGuildBattleEnroll = 812126,
        /// <summary>
        /// ResGuildBattleEnrollSucess takes 812127 and has no Req at 812227, which no member uses.
        /// </summary>
        [ProtoEnum(Name = "ResGuildBattleEnrollSucess", Value = 812127)]
        ResGuildBattleEnrollSucess = 812127,
        /// <summary>
        /// ReqEnterGuildBattle 812228 has no Res entry, and 812128 is unused.
        /// </summary>
        [ProtoEnum(Name = "ReqEnterGuildBattle", Value = 812228)]
        ReqEnterGuildBattle = 812228,
        [ProtoEnum(Name = "ReqGuildBattleMember", Value = 812229)]
        ReqGuildBattleMember = 812229,
        [ProtoEnum(Name = "ResGuildBattleMember", Value = 812129)]
        ResGuildBattleMember = 812129,
        [ProtoEnum(Name = "ReqGuildBattleVictory", Value = 812230)]
        ReqGuildBattleVictory = 812230,
        [ProtoEnum(Name = "ResGuildBattleVictory", Value = 812130)]
        ResGuildBattleVictory = 812130,
        /// <summary>
        /// ResGuildBattleVictoryRet 812131, ResGuildBattleEnd 812132 and ResGuildBattleStart 812133
        /// have no Req codes; 812231 to 812233 are unused.
        /// </summary>
        [ProtoEnum(Name = "ResGuildBattleVictoryRet", Value = 812131)]
        ResGuildBattleVictoryRet = 812131,
        [ProtoEnum(Name = "ResGuildBattleEnd", Value = 812132)]
        ResGuildBattleEnd = 812132,
        [ProtoEnum(Name = "ResGuildBattleStart", Value = 812133)]
        ResGuildBattleStart = 812133,
        [ProtoEnum(Name = "ReqGuildBattleAskTips", Value = 812234)]
        ReqGuildBattleAskTips = 812234,
        [ProtoEnum(Name = "ResGuildBattleAskTips", Value = 812134)]
        ResGuildBattleAskTips = 812134,
        /// <summary>
        /// ReqAlert 812235 and ResAlert 812135 keep the usual gap of 100 between Req and Res.
        /// </summary>
        [ProtoEnum(Name = "ReqAlert", Value = 812235)]
        ReqAlert = 812235,
        [ProtoEnum(Name = "ResAlert", Value = 812135)]
        ResAlert = 812135,
        [ProtoEnum(Name = "ReqWelfareTsLevel", Value = 812236)]
        ReqWelfareTsLevel = 812236,
        [ProtoEnum(Name = "ResWelfareTsLevel", Value = 812136)]
        ResWelfareTsLevel = 812136,
        /// <summary>
        /// ResGuildBattleChangeInfo is 812237, with 2 in the hundreds digit as Req codes have, and
        /// no member uses 812137.
        /// </summary>
        [ProtoEnum(Name = "ResGuildBattleChangeInfo", Value = 812237)]
        ResGuildBattleChangeInfo = 812237,
        /// <summary>
        /// ReqGuildCharacterHouseCount 812238 has no Res entry, and 812138 is unused.
        /// </summary>
        [ProtoEnum(Name = "ReqGuildCharacterHouseCount", Value = 812238)]
        ReqGuildCharacterHouseCount = 812238,
        /// <summary>
        /// ReqGuildCharacterHouse 812239 is the largest value in this enum, and it pairs with
        /// ResGuildCharacterHouse 812139.
        /// </summary>
        [ProtoEnum(Name = "ReqGuildCharacterHouse", Value = 812239)]
        ReqGuildCharacterHouse = 812239,
        [ProtoEnum(Name = "ResGuildCharacterHouse", Value = 812139)]
        ResGuildCharacterHouse = 812139,
    }
}
