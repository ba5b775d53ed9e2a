/// <summary>
/// Push-tip entries inside a system (DataManager.SetPushData). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public static class PushSystemType
{
    public const int GuildInfo = 1;
    public const int GuildReview = 2;
}
