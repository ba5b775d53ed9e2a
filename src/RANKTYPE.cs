/// <summary>
/// Ranking boards numbered from RANK_NULL at 0 to RANK_TOWER at 6.
/// </summary>
public enum RANKTYPE
{
    RANK_NULL,
    RANK_LEVEL,
    RANK_MONEY,
    RANK_FIGHTPOWER,
    RANK_FAMILY,
    RANK_ARENA,
    RANK_TOWER
}
