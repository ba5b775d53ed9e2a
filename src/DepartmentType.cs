/// <summary>
/// Guild post of a player who is no guild member: 0, below the FAMILYJOB posts 1..4.
/// </summary>
public enum DepartmentType
{
    GDT_OTHER = 0,
}
