/// <summary>
/// Field boss sub-ids (CmdInfo.Param) of the MsgOutSideBoss group (Protos_OutSideBoss 130xxx),
/// switched on by NetManager.OutSideBossMessage.
/// </summary>
public enum SERVER_OUTSIDEBOSS_MESSAGE
{
    RES_OUTSIDEBOSS_ALL_REFUSH_MESSAGE = 200, // ResOutSideBossAllRefush 130200
    RES_OUTSIDEBOSS_KILLED_MESSAGE = 201,     // ResOutSideBossKilled 130201
    RES_OUTSIDEBOSS_REFUSH_MESSAGE = 202      // ResOutSideBossRefush 130202
}
