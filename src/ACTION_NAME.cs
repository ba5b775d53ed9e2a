/// <summary>
/// Role states by action, passed to Role.ChangeState as ints, so each equals its RoleState:
/// gathering is the gauge state (3), the mount jump the mounted state (8), standing the peace state (1).
/// </summary>
public enum ACTION_NAME
{
    ACT_STAND = 1,
    ACT_SHOU = 3,
    ACT_JUMP = 8,
}
