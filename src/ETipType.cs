/// <summary>
/// Tip kind for UIManager.ShowTip: the plain floating tip, kind 0 (TIPS_TYPE.ENOTICE_SYSBASE).
/// </summary>
public static class ETipType
{
    public const int TIP_FLOAT = 0;
}
