/// <summary>
/// Occupations by name, in the occupation numbers 1..5. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum OccupationName
{
    OCCUPATIONQIANGSHI = 1,
    OCCUPATIONWUSHI,
    OCCUPATIONJUNMENG,
    OCCUPATIONYOUXIA,
    OCCUPATIONGONGJINGSHOU,
}
