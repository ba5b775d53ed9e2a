/// <summary>
/// Quest objective kinds numbered from 1, so 0 has no name; Quest_Talk is 1, Quest_Inlay 17 and
/// Quest_Max 18.
/// </summary>
public enum ETaskType
{
    Quest_Talk = 1,
    Quest_KillMonster,
    Quest_KillMonsterDrop,
    Quest_Collect,
    Quest_UseGood,
    Quest_Buff,
    Quest_ChangeName,
    Quest_CheckObject,
    Quest_GetObject,
    Quest_UseObject,
    Quest_LevelUpObject,
    Quest_FinishedOtherQuest,
    Quest_EnterMap,
    Quest_LevelLimit,
    Quest_Refine,
    Quest_Compose,
    Quest_Inlay,
    Quest_Max
}
