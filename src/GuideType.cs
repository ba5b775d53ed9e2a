/// <summary>
/// Guide modes: Force 1, NoneForce 2, and no member for 0.
/// </summary>
public enum GuideType
{
    Force = 1,
    NoneForce
}
