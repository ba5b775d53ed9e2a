/// <summary>
/// Tip kind for UIManager.ShowTip: the pop-up tip, the plain kind 0.
/// </summary>
public enum PopTipForm
{
    PopUP = 0,
}
