/// <summary>
/// Push-tip systems (DataManager.SetPushData/CheckShowPushTip). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public static class PushTipUIType
{
    public const int GUILD = 1;
}
