/// <summary>
/// Window show modes; TopLayer is 1 and OnlyThis 2, so 0 has no name.
/// </summary>
public enum EUIShowType
{
    TopLayer = 1,
    OnlyThis
}
