/// <summary>
/// Screen numbers of the login scene, as UIManager.ShowLoginUIByType and
/// UILoginController.ShowByType take them.
/// </summary>
public class UIWindowType
{
    /// <summary>
    /// The create-role screen, where the new character is named.
    /// </summary>
    public const int UI_CHARACTERNAME = 3;
}
