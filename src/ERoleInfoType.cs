/// <summary>
/// Kind of role info asked with NetManager.CheckRoleInfo. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum ERoleInfoType
{
    ROLE_INFO_TYPE_HAVETEAM = 1,
}
