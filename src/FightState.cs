/// <summary>
/// Role state an auto-fighting robot is put in (Role.ChangeState): the fight state, RoleState 2.
/// </summary>
public static class FightState
{
    public const int AutoFight = 2;
}
