/// <summary>
/// Guild posts as in FAMILYJOB: master 1, vice leader 2.
/// </summary>
public enum FACTION_JOB
{
    EJ_FAMILY_MASTER = 1,
    FJ_VICE_LEADER = 2,
}
