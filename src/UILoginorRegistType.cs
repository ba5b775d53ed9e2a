/// <summary>
/// Pages of the login window (UIManager.ShowLoginUIByType): the register page is UILoginController.ShowByType's page 4.
/// </summary>
public enum UILoginorRegistType
{
    eUILoginorRegistType_Register = 4,
}
