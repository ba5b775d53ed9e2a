/// <summary>
/// Tip kind for UIManager.ShowTip: the plain floating tip, kind 0.
/// </summary>
public static class TipLevel
{
    public const int Tip = 0;
}
