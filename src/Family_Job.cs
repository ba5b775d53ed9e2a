/// <summary>
/// Guild posts as in FAMILYJOB: leader 1, vice leader 2, elite member 3.
/// </summary>
public enum Family_Job
{
    Family_Job_Leader = 1,
    Family_Job_VP = 2,
    Family_Job_NiceMan = 3,
}
