/// <summary>
/// Flying states: IDLE is 0, the default value, and FOLLOW is 1.
/// </summary>
public enum FlySate
{
    IDLE,
    FOLLOW
}
