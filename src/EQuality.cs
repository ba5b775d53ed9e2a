/// <summary>
/// Goods quality; white, the lowest, is 1 (qualities above it get a colour).
/// </summary>
public enum EQuality
{
    EQ_White = 1,
}
