/// <summary>
/// Hotkey slot of the auto-fight switch, set to 1 when the opening movie ends (StartMoviePlay uses 26).
/// </summary>
public enum JoyStickType
{
    joyStickType_AutoFight = 26,
}
