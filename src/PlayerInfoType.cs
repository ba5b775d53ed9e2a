/// <summary>
/// Name styles of HUDHead.UpdateNameColor. The numbers callers pass pin them: 3 plain player, 8 the
/// guild/balance war camps, 9 the out-of-war look, 10 city war, 11 leaving city war.
/// </summary>
public enum PlayerInfoType
{
    PLAYERINFOTYPE_PLAYER = 3,
    PLAYERINFOTYPE_MONSTER,
    PLAYERINFOTYPE_NPC,
    PLAYERINFOTYPE_OTHERPLAYER,
    PLAYERINFOTYPE_OTHERPLAYER_CAMPB,
    PLAYERINFOTYPE_TEAM_LEAGUE,
    PLAYERINFOTYPE_NOCOLORNAME,
    PLAYERINFOTYPE_WHITECOLOR_CITY_OWNER,
    PLAYERINFOTYPE_YELLOW_OTHERPLAYER,
}
