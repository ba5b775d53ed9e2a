/// <summary>
/// Spin modes of the role preview (UIManager.SetUIRoleSpin): 0 none.
/// </summary>
public static class UIRoleSpinType
{
    public const int None = 0;
    public const int HeightSpin = 1;
}
