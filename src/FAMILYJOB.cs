/// <summary>
/// Family ranks numbered 1 to 4, with FAMILYJOB_MAXNUM taking the next value, 5.
/// </summary>
public enum FAMILYJOB
{
    FAMILYJOB_SHAIKH = 1,
    FAMILYJOB_ADJUTAN,
    FAMILYJOB_MASS,
    FAMILYJOB_MMASS,
    FAMILYJOB_MAXNUM
}
