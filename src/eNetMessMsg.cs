/// <summary>
/// Sub-ids of server messages: the last three digits of the message id (CmdInfo.Param), that the
/// per-module handlers of NetManager switch on. Each value is the id of the Protos_* message that
/// its case deserializes, modulo 1000. Members are grouped by the handler (and eNetMsg group)
/// that uses them; one value may stand for different messages in different groups.
/// </summary>
public enum eNetMessMsg
{
    // OnRecharge (MsgRecharge, 440xxx)
    MsgMessageApp = 101,
    MsgCardTypeAckGooGlePlay = 103,
    MsgCardTypeAckMyCard = 104,
    MsgOkADate = 105,

    // MessMeditation (MsgMeditation, 845xxx)
    MsgReqMeditation = 101,
    MsgOkMeditation = 102,
    MsgExecute = 103,
    MsgProtocol = 104,

    // OnVip (MsgVip, 840xxx)
    MsgLogout = 103, // also OnLoginBaseRoleData: ResEnterMap 111103
    MsgAmount = 104,
    MsgCharge = 105,
    MsgPort = 106,
    MsgMoney = 102,

    // OnWarMsg (MsgBattle, 129xxx)
    MsgCall = 103,
    MsgBlockSpeak = 107,
    MsgParameter = 108,
    MsgTest = 109,
    MsgQuit = 110,
    Msgtradewar = 111,
    Msgfairyland = 112,

    // OnProtoTitle (MsgProtoTitle, 830xxx)
    MsgReqAddAll = 101,
    MsgPackageLook = 102,
    MsgOkGetItem = 103,
    MsgLockAll = 104,
    MsgUseAll = 105,
    MsgNpc = 107,
    MsgOkNotOpen = 108,

    // OnContinuedReward (Msgreward, 777xxx)
    MsgReqResource = 106,
    MsgResourceinfo = 108,
    MsgOkDraw = 104,
    MsgCanot = 102,
    MsgProcess = 110,

    // OnGameSkillInfo (Msgskill, 300xxx)
    MsgDictionary = 102,
    MsgProperty = 101,
    MsgGenius = 104,
    MsgFinish = 103,
    MsgOrd = 105,
    MsgBoss = 106,
    MsgQuestion = 107,
    MsgGetName = 108,
    MsgFast = 109,
    MsgUnagree = 110,
    MsgGetGroup = 111,
    MsgLeave = 112,
    MsgMates = 113,
    MsgLog = 114,
    MsgUnfriend = 115,
    MsgAdd = 117,
    MsgClone = 118,
    MsgTest1 = 119,
    MsgOkGACatch = 120,
    MsgSkillList = 121,

    // OnLoginBaseRoleData (Msgrole_basedat, 111xxx)
    MsgMember = 101,
    MsgLocationPlayer = 102,
    MsgDataValidation = 104,
    MsgContainer = 105,
    HpMax = 106,
    MpMax = 107,
    HpMaxMonster = 115,
    MpMaxMonster = 116,
    HpMonster = 117,
    MpMonster = 118,
    MsgUnit = 110,
    MsgSend = 119,
    MsgOldTime = 112,
    MsgMainLevel = 113,
    HpChange = 108,
    MpChange = 109,
    MsgListA = 114,
    MsgTotal = 124,
    MsgState = 127,
    Msgvat = 128,
    MsgGetlist = 123,
    MsgRoleChange = 120,
    MsgFast1 = 121,
    MsgFast2 = 122,
    MsgDescription1 = 125,
    MsgDescription2 = 126,
    MsgDescription3 = 129,
    MsgDescription4 = 130,
    MsgDescription5 = 131,
    MsgDescription6 = 132,

    // OnGameZoneMessInfo (Msgzone, 128xxx)
    MsgHall = 201,
    MsgGroup = 202,
    MsgDartsPlace = 203,
    MsgThingsPlay = 205,
    ZoneReward = 207,
    LayerReward = 210,
    MsgTime = 211,
    MsgBody = 212,
    LayerPoint = 213,
    BlockTemplate = 214,
    ZoneMap = 215,
    MsgGMLevel = 216,
    MsgKeyReward = 218,
    MsgKeyRobot = 221,
    MsgVipBonus = 222,
    MsgPartyBonus = 231,
    MsgBalpTransmit = 261,
    MsgBArpNum = 262,
    MsgTest2 = 263,
    MsgTest3 = 264,
    MsgTest4 = 265,
    MsgTest5 = 266,
    MsgTest6 = 267,
    MsgTest8 = 269,
    MsgTest9 = 270,
    Msgmonthlogin = 177
}
