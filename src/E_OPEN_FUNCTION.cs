/// <summary>
/// Function ids (DataManager.FunctionCanUseNoTip) of the role menu buttons: strengthening is the
/// forge strengthen id 2 (UI_Forging). The others are not pinned by the client code.
/// </summary>
public enum E_OPEN_FUNCTION
{
    ROLE_STRENGTHENING = 2,
    ROLE_SKILL = 6,
    ROLE_GUILD = 8,
    ROLE_PET = 9,
    ROLE_WANTED = 10,
}
