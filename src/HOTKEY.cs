/// <summary>
/// Hotkey slot of the auto-fight "pick up goods" switch (the GoodsCheck toggle, slot 10).
/// </summary>
public enum HOTKEY
{
    HOTKEY_Check = 10,
}
