/// <summary>
/// Pages of the guild management window (UIManager.CurType). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum _EUITradeType
{
    Member = 1,
    Audit,
    Task,
    Info,
    Active,
    Log,
    Building,
    List,
    War,
    Invite,
}
