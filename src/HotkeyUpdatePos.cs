/// <summary>
/// Hotkey slot of the auto-used potion (its goods id, read by SetDrug).
/// </summary>
public enum HotkeyUpdatePos
{
    AutoSkill = 18,
}
