/// <summary>
/// Function id (DataManager.FunctionCanUse) of the activity quests. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum EFunctionID
{
    FunctionID_Task = 7,
}
