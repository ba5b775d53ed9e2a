/// <summary>
/// Chat and relation sub-ids (CmdInfo.Param) of the MsgRoleTalk group (Protos_Chat 800xxx),
/// switched on by NetManager.OnRoleTalkMsg.
/// </summary>
public enum SocialCmd
{
    ResChatMessage = 108,          // ResChat 800108
    ResAddMyRelation = 109,        // ResAddRelation 800109
    ResDeleteRelation = 110,       // ResDelRelation 800110
    ResUpdateRelation = 111,       // ResUpdateRelation 800111
    ResRelationList = 112,         // ResRelationList 800112
    ResNoticeByChatMessage = 201   // ResPersonalNotice 800201
}
