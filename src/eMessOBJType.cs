/// <summary>
/// Target kinds of a change-model message: 1 player, 2 monster (as RoleManager.Death).
/// </summary>
public enum eMessOBJType
{
    Player = 1,
    Monster = 2,
}
