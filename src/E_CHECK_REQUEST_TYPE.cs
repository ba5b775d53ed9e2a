/// <summary>
/// Kind of role info asked with NetManager.CheckRoleInfo: the role itself, 0.
/// </summary>
public enum E_CHECK_REQUEST_TYPE
{
    E_CHECK_REQUEST_ROLE = 0,
}
