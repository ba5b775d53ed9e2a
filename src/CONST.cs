/*
 * Holds compile-time values in two classes. CONST gathers size limits, a text encoding, bit flags,
 * quest states, chat types, bone and UI hierarchy paths and reference screen sizes. CMD lists
 * numeric message codes in blocks, most opening with a code that names an area (for example
 * UnionSystem 812) and followed by sub-codes that restart near 101. Nothing here has logic, and C#
 * copies const values into the code that reads them, so changing one means rebuilding every user.
 */
using System.Text;
using UnityEngine;


/// <summary>
/// Every member is const or static, so an instance would carry no state of its own.
/// </summary>
public class CONST
{

    //////////////////////////////////////////////////////////////////////////
    //ÍøÂçÍ¨Ñ¶Í·²¿
    //////////////////////////////////////////////////////////////////////////
    public const int N_SOCKET_MIN_PORTNUM = 7000;
    /// <summary>
    /// PORTRANGE is 7999 − 7000 = 999, the distance between the endpoints; counting both ends the
    /// range holds 1000 ports, and an offset of 0 to 999 added to 7000 reaches at most 7999.
    /// </summary>
    public const int N_SOCKET_MAX_PORTNUM = 7999;
    public const int N_SOCKET_PORTRANGE = (N_SOCKET_MAX_PORTNUM - N_SOCKET_MIN_PORTNUM);

    /// <summary>
    /// Declared static readonly rather than const because const cannot hold an object such as an
    /// Encoding. UTF-8 stores ASCII in one byte and other characters in two to four.
    /// </summary>
    public static readonly Encoding MyEncoding = Encoding.UTF8;

    /// <summary>
    /// These are mutable static longs, not const, so any code can reassign them at run time.
    /// 0x800000 is the single bit 23 (8388608) and 0x100000 is bit 20 (1048576), so they can be
    /// combined with | and tested with &amp; without overlapping.
    /// </summary>
    public static long iCollection = 0x800000;
    public static long iMountState = 0x100000;

    /**////ÒÆ¶¯ËÙ¶Èµ¥Î»±ÈÂÊ 0.25m/per / 6.25²½£¯Ãë
    public const float SPEED_BASE = 4200f;

    /// <summary>
    /// As int constants these limits can serve as array lengths, case labels and attribute
    /// arguments.
    /// </summary>
    public const int MAX_ACCNAMESIZE = 48;  //ÕÊ»§ÃûµÄ×Ö·û´®×î´óÖµ
    public const int MAX_PASSWORD = 16;   //ÕÊºÅÃÜÂë
    public const int MAX_NAMESIZE = 32; //½ÇÉ«Ãû×Ö×î´ó×Ö·û´®¸öÊý,28¸ö×Ö·ûÎªÔö¼ÓÖÐÎÄ³¤¶È,·Ç½«¸Ä³É32ÄæÎª16¸öºº×Ö,Ã»³¤¶È,2Î»0Î²,ÄÜ·ñÖÐÓ¢»ìºÏ,²»ÖªµÀ
    public const int MAX_CHARINFO = 3;     //ÕÊºÅ×î¶à¿ÉÒÔ´´½¨½ÇÉ«¸öÊý

    public const int MAX_IP_LENGTH = 16;

    /// <summary>
    /// This constant and MaX_StoragePAGENUM keep the mixed-case MaX prefix, so a search for MAX_
    /// misses them.
    /// </summary>
    public const int MaX_PACKAGEPAGENUM = 20;

    /// <summary>
    /// 100 is exactly four times MAX_PackageArrange's 25.
    /// </summary>
    public const int MAX_Package = 100;
    public const int MAX_PackageArrange = 25;

    public const int MaX_StoragePAGENUM = 16;

    public const int MAX_MAIL_TEXTSIZE = 256;
    public const int MAX_NUMPASSWORD = 32;

    public const int MAX_QUESTNAMESIZE = 64;

    //Quest ½ðë»ñÑé
    public const int NPCQUEST_STATE_FINISH = 0x0001;
    /// <summary>
    /// FINISH, ACCEPT and FAILED are distinct bits (1, 2, 4), but RUNNING is 0. Testing state &amp;
    /// RUNNING is therefore always 0, so RUNNING can only be detected by comparing the whole value
    /// for equality.
    /// </summary>
    public const int NPCQUEST_STATE_RUNNING = 0x0000;
    public const int NPCQUEST_STATE_ACCEPT = 0x0002;
    public const int NPCQUEST_STATE_FAILED = 0x0004;

    // chat type
    public const int TTP_COMMON = 1;
    /// <summary>
    /// The chat types run consecutively from 1 to 5; no type is assigned 0.
    /// </summary>
    public const int TTP_ACCEPT_QUEST = 2;
    public const int TTP_FINISH_QUEST = 3;
    public const int TTP_DETAIL_QUEST = 4;
    public const int TTP_DISBAND_QUEST = 5;

    /////////////////LM///////////////////////////

    public static readonly Vector3 SHOW_POS = new Vector3(0f, -37f, 1f); //LMÄ£ÐÍÉãÏñ»úÎ»ÖÃ

    //±ø
    //********************************
    //¸¸°ó¶¨µãÃû
    public const string LEFT_WEAPON_BIND = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2/Bip001_Neck/Bip001_L_Clavicle/Bip001_L_UpperArm/Bip001_L_Forearm/Bip001_L_Hand/texiao002";
    /// <summary>
    /// Mirrors LEFT_WEAPON_BIND with R_ in place of L_ and ends at texiao001 instead of texiao002.
    /// Each path is a slash-separated chain of child names starting at Bip001.
    /// </summary>
    public const string RIGHT_WEAPON_BIND = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2/Bip001_Neck/Bip001_R_Clavicle/Bip001_R_UpperArm/Bip001_R_Forearm/Bip001_R_Hand/texiao001";
    /// <summary>
    /// Only two levels deep, unlike the arm paths; NORMAL_SHIELD_KOU below differs only in ending
    /// at Bip001_Prop2.
    /// </summary>
    public const string NORMAL_WEAPON_KOU = "Bip001/Bip001_Prop1";               //ÆÕÍ¨×°±¸ {ÑüÐ÷-ÑüÒ¶} ¶àÊÇÆÕÍ¨ÑüÐ÷Ä£ÐÍµÄlm»òmcÄ£ÐÍ(±ÈÈç ÍâÌ× ÍÜ¼× ¼·ÉÀ)
    /// <summary>
    /// The LM, QS and WS shoulder paths are the same string, ending at Bip001_Spine2.
    /// </summary>
    public const string LM_NORMAL_BindShoulder = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2"; //¹ÚÊºÑ¼×ì¼ç°ó¶¨Ãû
    public const string QS_NORMAL_BindShoulder = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2"; //ÇàÉÀ×ì¼ç°ó¶¨Ãû
    public const string WS_NORMAL_BindShoulder = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2"; //ÎþÉÀ×ì¼ç°ó¶¨Ãû
    /// <summary>
    /// Unlike its neighbours, ZS skips Bip001_Spine2 and ends at a Bip001_Neck placed directly
    /// under Bip001_Spine1, while SM continues through Spine2 to Neck.
    /// </summary>
    public const string ZS_NORMAL_BindShoulder = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck";   //×¯ÉÀ×ì¼ç°ó¶¨Ãû
    public const string SM_NORMAL_BindShoulder = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2/Bip001_Neck";   //ÊÞÃÉ×ì¼ç°ó¶¨Ãû
    public const string NORMAL_SHIELD_KOU = "Bip001/Bip001_Prop2";               //ÆÕÍ¨×°±¸ {¶Ü} ¶àÊÇÆÕÍ¨ÑüÐ÷Ä£ÐÍµÄlm»òmcÄ£ÐÍ(±ÈÈç ÍâÌ× ÍÜ¼× ¼·ÉÀ)
    /// <summary>
    /// The left path leaves the standard chain after Bip001_Spine1 for Bone001 to Bone003, while
    /// the right path below ends at Bip001_HeadNub under the head.
    /// </summary>
    public const string DOG_HEAD_LEFT = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bone001/Bone002/Bone003";                    //¹·Ä£ÐÍÄÖµ­°ó¶¨ÎïÖØÎÊ
    public const string DOG_HEAD_RIGHT = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_Head/Bip001_HeadNub";                    //¹·Ä£ÐÍÄÖµ­°ó¶¨ÎïÖØÎÊ
    /// <summary>
    /// Adds Bip001_Neck1 between Bip001_Neck and Bip001_Head, a joint the other head paths lack.
    /// </summary>
    public const string LONG_HEAD = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_Neck1/Bip001_Head";
    /// <summary>
    /// Matches the arm chain of the weapon paths except that Neck sits under Spine1 with no Spine2,
    /// and the chain ends at the first finger joint.
    /// </summary>
    public const string ZHONGQUAN_LEFTHAND = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_L_Clavicle/Bip001_L_UpperArm/Bip001_L_Forearm/Bip001_L_Hand/Bip001_L_Finger0";
    public const string ZHONGQUAN_RIGHTHAND = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_R_Clavicle/Bip001_R_UpperArm/Bip001_R_Forearm/Bip001_R_Hand/Bip001_R_Finger0";
    /// <summary>
    /// A single child name with no Bip001 prefix, unlike the other bind paths.
    /// </summary>
    public const string WING_BIND = "Down";
    //********************************

    public const string PACKAGE_POS = "UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem";

    //±ù Ë«¾«Ç¹È¦
    public const string BINGSHUANGJUQUAN_HEAD = "Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_Head/Bip001_Ponytail1";

    /// <summary>
    /// Declared as byte, so 0–255 is the only range these three values can hold.
    /// </summary>
    public const byte MAX_HEAD = 3;

    public const byte DEFAULT_MALE_HEAD = 0;
    public const byte DEFAULT_FEMALE_HEAD = 100;

    //·Ö±æÂÊ(ÄÚÆ¬·Ö´óÐ¡)µÄÖ§³Ö
    /**///¶À¼ÒÐÞ¸Ä¿É¸ù¾ÝÐèÇóÐÞ¸Ä
    public const int SCREEN_W_4x3 = 1024;
    /// <summary>
    /// 1024 × 768 divided by 256 gives 4 × 3.
    /// </summary>
    public const int SCREEN_H_4x3 = 768;

    /// <summary>
    /// 1200 × 800 divided by 400 gives 3 × 2; the height 800 is shared with the 16x10 pair.
    /// </summary>
    public const int SCREEN_W_3x2 = 1200;
    public const int SCREEN_H_3x2 = 800;

    /// <summary>
    /// 1280 × 800 divided by 80 gives 16 × 10; the width 1280 is shared with the 16x9 pair.
    /// </summary>
    public const int SCREEN_W_16x10 = 1280;
    public const int SCREEN_H_16x10 = 800;

    /**///¶À¼ÒÐÞ¸Ä¼ÓÈë16:9µÄ·Ö±æÂÊ
    public const int SCREEN_W_16x9 = 1280;
    /// <summary>
    /// 1280 × 720 divided by 80 gives 16 × 9.
    /// </summary>
    public const int SCREEN_H_16x9 = 720;
}

/// <summary>
/// Many numbers repeat across blocks (107, for example, appears in the logon, skill, role-data and
/// movement blocks), so a sub-code alone does not name one message. A single switch listing
/// constants from several blocks would fail to compile on the repeated case labels.
/// </summary>
public class CMD
{
    /// <summary>
    /// Three different names share the value 0, while the client and zip variants take 1 and 2.
    /// </summary>
    public const byte CMD_NULL = 0;
    public const byte PARA_NULL = 0;
    public const byte SERVER_PARA_NULL = 0;
    public const byte CLIENT_PARA_NULL = 1;
    public const byte ZIP_CMD_PACK_PARA_NULL = 2;

    public const byte LOGON_USERCMD = 100;
    public const byte LOGIN_TOKEN = 200;
    /// <summary>
    /// Declared int because 300 is above 255, the largest value a byte holds; the two constants
    /// above fit in byte.
    /// </summary>
    public const int GAME_SKILL = 300;

    /// <summary>
    /// In this block the two Req codes sit at 205 and 206, while the other codes fall between 102
    /// and 121.
    /// </summary>
    public const byte LOGON_MSGS2C_RGNENTER = 107;
    public const byte LOGON_CreateCharacterFailed = 102;
    public const byte LOGON_ResCheckNameSelectUser = 109;
    public const byte LOGON_ResHeartBeat = 110;
    public const byte LOGON_ReqCheckNameSelectUser = 205;
    public const byte LOGON_ReqCreateSelectUser = 206;
    public const byte LOGIN_RESTOKENLOGIN = 103;
    public const byte ResNeedRename = 106;
    public const byte ResRename = 107;
    public const byte GameTimeTimerUser = 111;
    public const byte ResDeletePlayer = 112;
    public const byte ResHeartbeatUUID = 118;
    public const byte ResBounty = 120;
    public const byte ResPubBounty = 121;

    /// <summary>
    /// Skill requests use 201 and 202 and replies 101 to 119; ResLearnSkill 102 sits exactly 100
    /// below ReqLearnSkill 202.
    /// </summary>
    public const byte ReqUseSkill = 201;
    public const byte ReqLearnSkill = 202;
    public const byte ResBeginSkill = 101;
    public const byte ResLearnSkill = 102;
    public const byte ResSkillHurt = 103;
    public const byte ResSkillAtkDead = 104;
    public const byte ResSkillEnd = 105;
    public const byte ResEffectChange = 106;
    public const byte ResBeginSkillFail = 107;
    public const byte ResMonsterDie = 108;
    public const byte ResPlayerDie = 109;
    public const byte ResPlayerRelive = 110;
    public const byte ResStopGather = 111;
    public const byte ResProgressBar = 112;
    public const byte ResAddBuff = 113;
    public const byte ResChangeBuff = 114;
    public const byte ResRemoveBuff = 115;
    public const byte ResActionDisruption = 117;
    public const byte ResChangePKState = 118;
    public const byte ResChangeModel = 119;

    /// <summary>
    /// Apart from Base_RoleData, the codes here run from 101 to 132 with only 119 unused.
    /// </summary>
    public const byte Base_RoleData = 111;
    public const byte RoleBaseInfo = 101;
    public const byte RoleEquipent = 102;
    public const byte EnterMap = 103;
    public const byte AddRole = 104;
    public const byte PlayerFightAttribute = 105;
    public const byte PlayerMaxHpChange = 106;
    public const byte PlayerMaxMpChange = 107;
    public const byte PlayerCurrentHPChange = 108;
    public const byte PlayerCurrentMpChange = 109;
    public const byte PlayerLearnedSkill = 110;
    public const byte PlayerHotkey = 111;
    public const byte PlayerLevelUp = 112;
    public const byte PlayerExpchange = 113;
    public const byte ChangeMoney = 114;
    public const byte MonsterHpChange = 115;
    public const byte MonsterMPChange = 116;
    public const byte MonsterMaxHpChange = 117;
    public const byte MonsterMaxMpChange = 118;
    public const byte PlayerHotkeyOne = 120;
    public const byte ResPlayerSpeedChange = 121;
    public const byte ResMonsterSpeedChange = 122;
    public const byte ResPlayerPowerChange = 123;
    public const byte ResPlayerExperienceChange = 124;
    public const byte ResArenaSkill = 125;
    public const byte ResPlayerEssenceChange = 126;
    public const byte PlayerExperienceChange = 127;
    public const byte PlayerTowerintChange = 128;
    public const byte ResPlayerEquimentLighting = 129;
    public const byte ResPlayerHonorValueChange = 130;
    public const byte ResPlayerLuckyStarChange = 131;
    public const byte ResPlayerMagicStoneChange = 132;

    /// <summary>
    /// In the zone block each listed request has a reply exactly 100 higher: ReqZoneInfo 101 pairs
    /// with ResZoneInfo 201 and ReqSelectAward 110 with ResSelectAward 210. The later replies from
    /// 211 to 270 have no request here, and ResBloodStoneTimers 177 falls outside that run.
    /// </summary>
    public const int ZoneMessage = 128;
    public const int ReqZoneInfo = 101;
    public const int ResZoneInfo = 201;
    public const int ReqZoneSignup = 102;
    public const int ResZoneSignup = 202;
    public const int ReqZoneCancelSignup = 103;
    public const int ResZoneCancelSignup = 203;
    public const int ReqEnterZone = 105;
    public const int ResEnterZone = 205;
    public const int ReqOutZone = 106;
    public const int ResOutZone = 206;
    public const int ReqSelectAward = 110;
    public const int ResSelectAward = 210;
    public const int ResZoneTimer = 211;
    public const int ResZoneTimeLife = 212;
    public const int ResCanEnterZone = 213;
    public const int ResShowZoneReward = 214;
    public const int ResZoneLottery = 215;
    public const int ResZoneLotteryClose = 216;
    public const int ResZoneActivities = 217;
    public const int ResActivitiesCount = 218;
    public const int ResWorldBossHurtRank = 221;
    public const int ResShowBossList = 222;
    public const int ResActivitiesTimeMessage = 231;
    public const int ResCheckSweepZone = 261;
    public const int ResSweepZone = 262;
    public const int ResZoneStars = 263;
    public const int ResActiveCallBackInfo = 264;
    public const int ResActiveCallBack = 265;
    public const int ResSweepZoneTower = 266;
    public const int ResSweepTowerInfo = 267;
    public const int ResUpTowerNum = 269;
    public const int ResTowerEndReword = 270;
    public const int ResBloodStoneTimers = 177;

    /// <summary>
    /// The area codes ZoneMessage 128, WarMessage 129, OutSideBoss 130 and AuctionClient 131 are
    /// consecutive. The sub-codes 200–202 here repeat numbers the zone block also uses.
    /// </summary>
    public const int OutSideBoss = 130;
    public const int ResOutSideBossAllRefush = 200;
    public const int ResOutSideBossKilled = 201;
    public const int ResOutSideBossRefush = 202;

    /// <summary>
    /// In the movement block the request ReqChangeDir 212 is 100 above its reply ResChangeDir 112,
    /// the reverse of the zone block's pattern.
    /// </summary>
    public const byte RoleMove = 115;
    public const byte RoleShapeMove = 201;
    public const byte RoleStopMove = 202;
    public const byte RoleTouchMove = 203;
    public const byte RoleBlockDown = 204;
    public const byte RoleShapeTeleport = 205;
    public const byte RoleFaceMove = 206;
    public const byte MonsterMove = 207;
    public const byte ResChangeMap = 208;
    public const byte ResChangeMapFailed = 105;
    public const byte ResChangePosition = 106;
    public const byte ReqChangeDir = 212;
    public const byte ResChangeDir = 112;
    public const byte ResMapLines = 113;
    public const byte ResMapLinesError = 114;
    public const byte ResSyncPosY = 119;

    /// <summary>
    /// The sub-codes here mix byte and int declarations. A byte converts to int implicitly, so all
    /// of them compare directly against an int value.
    /// </summary>
    public const int RoleTalk = 800;
    public const byte RoleChat = 101;
    public const byte MonsterTalk = 202;
    public const byte ChatError = 199;
    public const byte TipsError = 198;
    public const byte PersionNotice = 201;
    public const int ChatResChat = 108;
    public const int ResAddRelation = 109;
    public const int ResDelRelation = 110;
    public const int ResUpdateRelation = 111;
    public const int ResRelationList = 112;
    public const int ResAddTeamRelation = 121;
    public const int ResQuitPlayerTeam = 122;
    public const int ResQuitTeamRelation = 123;
    public const int ResRemoveTeam = 126;
    public const int ResPlayerinfoChange = 127;
    public const int ResRoundPlayerTeamInfo = 128;
    public const int ResMapPlayerTeamInfo = 129;
    public const int ResCreateTeam = 130;
    public const int ResGetTeamZoneInfos = 131;

    /// <summary>
    /// 255 is the largest byte value, but it is declared int like the other area codes. The
    /// sub-codes run from 101 to 131, leaving 107, 116, 125 and 129 unused.
    /// </summary>
    public const int BackpackAndStore = 255;
    public const int BackpackList = 101;
    public const int AddBackpack = 102;
    public const int PlayerUseGood = 103;
    public const int EquipmentGood = 104;
    public const int RemoveBackpack = 105;
    public const int AmountChanged = 106;
    public const int UnlockBox = 108;
    public const int UnlockBoxSuccess = 109;
    public const int OtherChangeEquipment = 110;
    public const int ResOtherPlayerData = 111;
    public const int ResPlayerStateChange = 112;
    public const int ResDiyerModel = 113;
    public const int ResChangeMainModel = 114;
    public const int ResMonsterStateChange = 115;
    public const int ResBuyPowerMessage = 117;
    public const int ResCanBuyPowerNumMessage = 118;
    public const int ResUpdataRoundPlayerTradeMessage = 119;
    public const int ResChangeNpcInfo = 120;
    public const int ResPlayerWorshipInfo = 121;
    public const int ResWorshipUpInfo = 122;
    public const int ResRoundMonsterOwner = 123;
    public const int ResShowGoods = 124;
    public const int ResPlayerItemIllusion = 126;
    public const int ResPlayerRetItemIllusion = 127;
    public const int ResBandStateChange = 128;
    public const int ResPushRolls = 130;
    public const int ResRoll = 131;

    /// <summary>
    /// The guild sub-codes span 101 to 139, with 115, 128, 137 and 138 unassigned.
    /// </summary>
    public const int UnionSystem = 812;
    public const int ResMyGuildInfo = 101;
    public const int ResCreateGuild = 102;
    public const int ResGuildBaseInfo = 103;
    public const int ResGuildMemberInfo = 104;
    public const int ResGuildList = 105;
    public const int ResGuildJoin = 106;
    public const int ResGuildJoinList = 107;
    public const int ResRemoveJoinGuild = 108;
    public const int ResReplyJoinGuild = 109;
    public const int ResInviteGuild = 110;
    public const int ResLeaveGuild = 111;
    public const int ResKickMember = 112;
    public const int ResGuildRemove = 113;
    public const int ResGuildJobUpdate = 114;
    public const int ResGuildContribute = 116;
    public const int ResGuildLevelUp = 117;
    public const int ResGuildBuild = 118;
    public const int ResGuildMoneyTree = 119;
    public const int ResGuildDrawCard = 120;
    public const int ResGuildPray = 121;
    public const int ResGuildBuff = 122;
    public const int ResGuildNotice = 123;
    public const int ResAskJoinGuildCount = 124;
    public const int ResSetGuildBattleMember = 125;
    public const int ResGuildBattleEnroll = 126;
    public const int ResGuildBattleEnrollSucess = 127;
    public const int ResGuildBattleMember = 129;
    public const int ResGuildBattleVictory = 130;
    public const int ResGuildBattleVictoryRet = 131;
    public const int ResGuildBattleEnd = 132;
    public const int ResGuildBattleStart = 133;
    public const int ResGuildBattleAskTips = 134;
    public const int ResAlert = 135;
    public const int ResWelfareTsLevel = 136;
    public const int HumanQuanlityHousereplay = 139;

    /// <summary>
    /// The sub-codes come in clusters: 101–103, 111–114 and 121.
    /// </summary>
    public const int EquipmnetUpdata = 660;
    public const int ResStrengthenUpInfo = 101;
    public const int ResStrengthenUp = 102;
    public const int ResInheritance = 103;
    public const int ResObjInRefine = 111;
    public const int ResObjRefine = 112;
    public const int ResRefineMakeSure = 113;
    public const int ResRefinelevelUp = 114;
    public const int ResPunchHole = 121;

    /// <summary>
    /// Although it is named like a reply, this value opens a block whose sub-codes run from 118 to
    /// 124, with 119 unused.
    /// </summary>
    public const int ResMailMessage = 820;
    public const int ResRecordSendMail = 118;
    public const int ResRecoedDeleteMail = 120;
    public const int ResRemoveMaillGoods = 121;
    public const int ResUpdateMail = 122;
    public const int ResMailList = 123;
    public const int ResAddMail = 124;

    /// <summary>
    /// The title sub-codes run from 101 to 108, with 106 unused.
    /// </summary>
    public const int ProtoTitle = 830;
    public const int ResTitles = 101;
    public const int ResShowOrHideTitle = 102;
    public const int ResAchs = 103;
    public const int ResAchChange = 104;
    public const int ResDyns = 105;
    public const int ResDynAward = 107;
    public const int OnResRemoveTitle = 108;

    /// <summary>
    /// This block's sub-codes start at 100 rather than 101.
    /// </summary>
    public const int TaskClass = 123;
    public const int ResOnNpcTaskList = 100;
    public const int ResOpenTalkBox = 101;
    public const int ResTaskFinsh = 102;
    public const int ResMainTaskChange = 103;
    public const int ResMainTaskAccept = 104;
    public const int ResNpcServices = 105;
    public const int ResTaskCanAccept = 106;
    public const int ResTaskGiveUp = 107;
    public const int ResDailyTasksRefresh = 108;
    public const int ResReputationInfo = 109;

    /// <summary>
    /// The shop uses 101 to 103 and then jumps to 110 for ShopRes.
    /// </summary>
    public const int ShopClass = 801;
    public const int ShopDatalist = 101;
    public const int ShopBuy = 102;
    public const int ShopSale = 103;
    public const int ShopRes = 110;

    public const int RankMessage = 900;
    public const int ResRankInfo = 101;

    /// <summary>
    /// The arena block holds only 102, 103 and 106.
    /// </summary>
    public const int ContestMessage = 420;
    public const int ResAreanInfo = 102;
    public const int ResAreanEnd = 103;
    public const int ResBuyAreanTimes = 106;

    public const int MountMessage = 666;
    public const int ResMountListInfo = 101;
    public const int ResMountInfo = 102;
    /// <summary>
    /// ReqMountQH 103 sits inside an unbroken 101–110 run of replies, so requests and replies share
    /// one number space in this block.
    /// </summary>
    public const int ReqMountQH = 103;
    public const int ResRideMount = 104;
    public const int ResRideMountStatus = 105;
    public const int ResAppHorse = 106;
    public const int ResAppHorseInfo = 107;
    public const int ResStarUpFailed = 108;
    public const int ResCollectHorse = 109;
    public const int ResCollectHorseSucess = 110;

    /// <summary>
    /// These codes are declared out of numeric order and are all even: 106, 108, 104, 102 and 110.
    /// </summary>
    public const int ContinuedReward = 777;
    public const int ResContinuousWelfare = 106;
    public const int ResGetWelfare = 108;
    public const int ResAddupWelfare = 104;
    public const int ResOnlineWelfare = 102;
    public const int ResInitWelfare = 110;

    public const int VipAndReward = 840;
    public const int ResRechargeEnd = 102;
    public const int ResVipUpLevel = 103;
    public const int ResVipInfo = 104;
    public const int ResReward = 105;
    public const int ResViptransmit = 106;

    /// <summary>
    /// ResBattleTimer 103 is declared after ResEnterBattle 105; the block uses 101 to 112, with 104
    /// and 106 unused.
    /// </summary>
    public const int WarMessage = 129;
    public const int ResBattleSignup = 101;
    public const int ResBattleCancelSignup = 102;
    public const int ResEnterBattle = 105;
    public const int ResBattleTimer = 103;
    public const int ResBattleRankInfo = 107;
    public const int ResBattleChangeInfo = 108;
    public const int ResBattleEndInfo = 109;
    public const int ResKilledInfo = 110;
    public const int ResBattleTradeInfo = 111;
    public const int ResFairyLandCurrentNum = 112;

    public const int Meditation = 845;
    public const int ResStartMeditation = 101;
    public const int ResStopMeditation = 102;
    public const int ResGetMeditationRaward = 103;
    public const int ResMeditationTimers = 104;

    /// <summary>
    /// The recharge replies use 101 and 103 to 105, leaving 102 unused.
    /// </summary>
    public const int MyRecharge = 440;
    public const int ResRecharge = 101;
    public const int ResRechargeGooglePay = 103;
    public const int ResRechargeMyCard = 104;
    public const int ResRechargeIOS = 105;

    /// <summary>
    /// This block uses 101–103, 105, 106, 109 and 110.
    /// </summary>
    public const int MyRechargeAction = 881;
    public const int ResGetBusinessInfos = 101;
    public const int ResUpdateBusinessInfo = 102;
    public const int ResGetAward = 103;
    public const int ResTeamBuying = 105;
    public const int ResGetOriginalBusiness = 106;
    public const int ResLuckturnTable = 109;
    public const int ResWorldLuckturnTable = 110;

    /// <summary>
    /// This block has a single sub-code.
    /// </summary>
    public const int PeakLevel = 883;
    public const int ResPeakLevelInfos = 101;

    public const int AuctionClient = 131;
    public const int ResPubAuction = 101;
    public const int ResCancelAuction = 102;
    public const int ResAuctions = 103;
    public const int ResMyAuctions = 104;
    public const int ResMyAuctionHistorys = 105;
    public const int ResBuyAuction = 106;

    /// <summary>
    /// The cross-server sub-codes are 102 to 105 and 107; only 102 carries the OnRes prefix.
    /// </summary>
    public const int CrossServer = 330;
    public const int OnResCrossServer = 102;
    public const int ResQuitCrossServer = 103;
    public const int ResBackNormalServerLogin = 104;
    public const int ResEnterPublicServer = 105;
    public const int ResCrossServerLogin = 107;

    /// <summary>
    /// This block runs from 101 to 108 without gaps, and every name carries the OnRes prefix.
    /// </summary>
    public const int CityWar = 847;
    public const int OnResAskKingBroad = 101;
    public const int OnResSetposition = 102;
    public const int OnResEggsAndRose = 103;
    public const int OnResSignup = 104;
    public const int OnResCityWarList = 105;
    public const int OnResCityWarRankList = 106;
    public const int OnResCityWarOver = 107;
    public const int OnResCityWarStart = 108;
}
