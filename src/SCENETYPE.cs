/// <summary>
/// Gaps at 16 to 21 and 28 to 30 are unused.
/// </summary>
public enum SCENETYPE
{
    EMPTY,
    ROOM_USAGE_ONEPLAYE,
    ROOM_WORLD_BOSS,
    ROOM_GUILD_BOSS,
    ROOM_USAGE_LEVELARENA,
    ROOM_GOLDMORE_ZONE,
    ROOM_EXPMORE_ZONE,
    ROOM_WAR_SCENE,
    ROOM_BLOODSTONE,
    ROOM_USAGE_TRADEWAR,
    ROOM_TEAM_ZONE,
    ROOM_BOSS_FAMILY,
    ROOM_USAGE_MINING,
    ROOM_USAGE_BalanceWAR,
    ROOM_USAGE_CityWAR,
    ROOM_USAGE_FAMILYREGION,
    ROOM_USAGE_EXPRESS = 22,
    ROOM_USAGE_WHIRLWIND,
    ROOM_USAGE_LEADERWAR,
    ROOM_USAGE_ARENAPUBLIC,
    ROOM_USAGE_GODCEMETERY,
    ROOM_USAGE_DOTA,
    /// <summary>
    /// CAMPBATTLE is 32 and WORLDTREE 31, so member order does not match value order.
    /// </summary>
    ROOM_USAGE_CAMPBATTLE = 32,
    ROOM_USAGE_WORLDTREE = 31,
    /// <summary>
    /// The open world (no room) is type 0 under all three names: the code treats it as normal (quest
    /// track), invalid (no room: the full map opens) and hunting (the field: map banner, PK button,
    /// activity buttons). The foreign map takes a free value of the unused 16..21.
    /// </summary>
    ROOM_USAGE_NORMAL = EMPTY,
    ROOM_USAGE_INVALID = EMPTY,
    ROOM_USAGE_HUNTING = EMPTY,
    MAP_WAIGUO = 17
}
