/// <summary>
/// Server monster types that never turn to a target (ServerMonsterType numbers: defense tower 9).
/// MN_XINENMUSHI is not pinned by the client code.
/// </summary>
public enum MON_SName
{
    MN_DEFENSETOWER = 9,
    MN_XINENMUSHI = 13,
}
