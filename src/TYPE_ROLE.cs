/// <summary>
/// Role kinds for RoleManager.Death: 1 player, 2 monster.
/// </summary>
public static class TYPE_ROLE
{
    public const int TYPE_PLAYER = 1;
    public const int TYPE_MONSTER = 2;
}
