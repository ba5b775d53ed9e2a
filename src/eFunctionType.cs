/// <summary>
/// Function ids (DataManager.FunctionCanUseNoTip) of the character window. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum eFunctionType
{
    LEVELUP = 14,
    TYPE_LEVEL_LIMIT_BREAK,
}
