/// <summary>
/// Team member change kinds numbered 1 to 4.
/// </summary>
public enum TEAMCHANGETYPE
{
    CHANGE_HP = 1,
    CHANGE_DIE,
    CHANGE_Line,
    CHANGE_AWAY
}
