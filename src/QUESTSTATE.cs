/// <summary>
/// Quest states under the names the gathering check uses, as EQuestState values (Quest.mQuestState).
/// </summary>
public static class QUESTSTATE
{
    public const EQuestState QuestState_Going = EQuestState.QUEST_STATE_DOING;
}
