/// <summary>
/// Relation kinds numbered 1 to 6, friend through team update; 0 has no name.
/// </summary>
public enum E_NRELATION_TYPE
{
    NRELATION_FRIEND = 1,
    NRELATION_BLACK,
    NRELATION_ENEMY,
    NERLATION_TEAM,
    NERLATION_TEAMLEADERCHANGE,
    NERLATIOM_TEAMUPDATE
}
