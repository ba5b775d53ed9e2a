/// <summary>
/// Transfer targets: WORLD 0, ZONE 1, BLOOD 2.
/// </summary>
public enum TRANSMITTYPE
{
    WORLD,
    ZONE,
    BLOOD
}
