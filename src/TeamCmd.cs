/// <summary>
/// Team sub-ids (CmdInfo.Param) of the MsgRoleTalk group (Protos_Chat 800xxx), switched on by
/// NetManager.OnRoleTalkMsg.
/// </summary>
public enum TeamCmd
{
    ResAddTeamToLeader = 121,          // ResAddTeamRelation 800121
    ResQuitPlayerOutTeam = 122,        // ResQuitPlayerTeam 800122
    ResQuitTeam = 123,                 // ResQuitTeamRelation 800123
    ResRemoveTeam = 126,               // ResRemoveTeam 800126
    ResPlayerTeamInfoChange = 127,     // ResPlayerinfoChange 800127
    ResRoundPlayerTeamInfo = 128,      // ResRoundPlayerTeamInfo 800128
    ResMapPlayerTeamInfoMessage = 129, // ResMapPlayerTeamInfo 800129
    ResCreateTeam = 130,               // ResCreateTeam 800130
    ResGetTeamZoneInfos = 131          // ResGetTeamZoneInfos 800131
}
