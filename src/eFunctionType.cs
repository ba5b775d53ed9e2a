/// <summary>
/// Function ids (DataManager.FunctionCanUseNoTip) of the character window: the level-cap break tab is the peak level,
/// the id UIBottom and UIMeditation check (58). The titles tab's id is not pinned by the client code: 16, an id no other
/// caller uses.
/// </summary>
public enum eFunctionType
{
    LEVELUP = 16,
    TYPE_LEVEL_LIMIT_BREAK = 58,
}
