/// <summary>
/// Server message groups: the message id divided by 1000 (CmdInfo.Cmd), that NetManager.OnMessage
/// switches on to pick a module handler. Each value is the common prefix of the Protos_* ids of the
/// messages that handler deserializes.
/// </summary>
public enum eNetMsg
{
    MsgLogin = 100,             // Protos_Login 100xxx: name check, character select, heartbeat
    Msgrole_basedat = 111,      // Protos_Data 111xxx: role attributes
    MsgrolemoveEvent = 115,     // Protos_Move
    Msgtask = 123,              // Protos_Task
    Msgzone = 128,              // Protos_Zone
    MsgBattle = 129,            // Protos_Battle
    MsgOutSideBoss = 130,       // Protos_OutSideBoss
    MsgAuction = 131,           // Protos_Auction
    Msgroleselect = 200,        // Protos_Login 200xxx: token login, rename
    Msgpackage = 255,           // Protos_Data 255xxx: bag and store
    Msgskill = 300,             // Protos_Fight
    MsgCrossServer = 330,       // Protos_CrossServer
    Msgcontest = 420,           // Protos_Arena
    MsgRecharge = 440,          // Protos_Agents
    Msgequip = 660,             // Protos_Equipment 660xxx
    Msgmount = 666,             // Protos_Equipment 666xxx
    Msgreward = 777,            // Protos_Welfare
    MsgRoleTalk = 800,          // Protos_Chat 800xxx: chat, relations, team
    Msgrole_task_shopex = 801,  // Protos_Shop
    Msgguild = 812,             // Protos_Chat 812xxx: guild
    Msgmail = 820,              // Protos_Mail
    MsgProtoTitle = 830,        // Protos_Title
    MsgVip = 840,               // Protos_VIP
    MsgMeditation = 845,        // Protos_Meditation
    MsgCityconWar = 847,        // Protos_CityWar
    MsgRechargeAction = 881,    // Protos_Business
    MsgPeakLevel = 883,         // Protos_PeakLevel
    Msgrank = 900               // Protos_Rank
}
