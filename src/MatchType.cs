/// <summary>
/// Match states under the names the chat and zone windows use, as DataManager.MATCHTYPE values
/// (DataManager.MatchType holds one): no match, and a team queued for a zone.
/// </summary>
public static class MatchType
{
    public const DataManager.MATCHTYPE MatchType_None = DataManager.MATCHTYPE.NONE;
    public const DataManager.MATCHTYPE MT_TEAM = DataManager.MATCHTYPE.ZONE;
}
