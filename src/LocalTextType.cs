/// <summary>
/// Tip kind for UIManager.ShowTip used by the PK choice window: the system notice (1).
/// </summary>
public static class LocalTextType
{
    public const int SystemNotice = 1;
}
