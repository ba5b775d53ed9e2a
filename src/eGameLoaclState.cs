/// <summary>
/// Where the login scene goes once the role list has arrived (UIManager.EnterGame, i.e.
/// UILoginController.ShowByType).
/// </summary>
public enum eGameLoaclState
{
    /// <summary>
    /// Role-select screen.
    /// </summary>
    BaseInfoState = 2,
    /// <summary>
    /// Enter the game with the selected role at once (sends ReqSelectPlayer), as after creating it.
    /// </summary>
    EnterGame = 6,
}
