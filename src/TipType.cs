/// <summary>
/// Tip kinds for UIManager.ShowTip in TIPS_TYPE numbers: stip the plain tip (0), TIP_SYSTEM the system notice (1).
/// </summary>
public static class TipType
{
    public const int stip = 0;
    public const int TIP_SYSTEM = 1;
}
