/// <summary>
/// Pages of the login window (UIManager.ShowLoginUIByType). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum UILoginorRegistType
{
    eUILoginorRegistType_Register = 1,
}
