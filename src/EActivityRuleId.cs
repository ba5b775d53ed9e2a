/// <summary>
/// Key of DataManager.ActivityDatas for the activity-quest rule. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum EActivityRuleId
{
    QUEST_RULE_ID = 1,
}
