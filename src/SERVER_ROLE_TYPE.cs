/// <summary>
/// Role types for RoleManager.DeletRole: 1 player, 2 monster, 3 NPC, ROLE_End the dropped goods
/// (500, the type RoleManager deletes and looks up drops by).
/// </summary>
public enum SERVER_ROLE_TYPE
{
    ROLE_Player = 1,
    ROLE_Monster,
    ROLE_NPC,
    ROLE_End = 500,
}
