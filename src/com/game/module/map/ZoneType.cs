namespace com.game.module.map
{
    /// <summary>
    /// Zone kinds of the zone table (ZoneInfo.ZoneType). Not pinned by the client code.
    /// </summary>
    public static class ZoneType
    {
        public const int ZONE_MAINCITY = 1;
    }
}
