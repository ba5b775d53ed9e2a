/// <summary>
/// Role state a fresh movie actor starts in (Role.ChangeState): standing at peace, RoleState 1.
/// </summary>
public static class EntityState
{
    public const int Idle = 1;
}
