/// <summary>
/// Strengthening routes numbered from NONE at 0 to REWARD at 11.
/// </summary>
internal enum STRONGWAY
{
    NONE,
    FINDWAY,
    ZONE,
    ROLE,
    DUANZAO,
    SHANGHANG,
    SKILL,
    MOUNT,
    PAYACT,
    MARKET,
    ACTIVITY,
    REWARD
}
