/// <summary>
/// Task sub-ids (CmdInfo.Param) of the Msgtask group (Protos_Task 123xxx), switched on by
/// NetManager.OnGameTaskInfo.
/// </summary>
public enum SERVER_GAMETASK_INFO_ID
{
    MSG_NPCTASKLIST_S = 100,          // ResTaskList 123100
    RES_TASK_FINSH_SUCESS = 102,      // ResTaskFinsh 123102
    RES_TASK_UPDATE_VARIABLE = 103,   // ResTaskChange 123103
    RES_ADD_TASK = 104,               // ResTaskAccept 123104
    RES_NPC_TALK = 105,               // ResNpcServices 123105
    RES_TASK_CANGET = 106,            // ResTaskCanAccept 123106
    RES_TASK_GIVEUP = 107,            // ResTaskGiveUp 123107
    RES_TASK_REFRESH = 108,           // ResDailyTasksRefresh 123108
    RES_REPUTATION_INFO = 109         // ResReputationInfo 123109
}
