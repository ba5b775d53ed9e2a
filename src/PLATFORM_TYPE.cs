/// <summary>
/// Platforms, with one member at 1 and no name for 0.
/// </summary>
public enum PLATFORM_TYPE
{
    PLATFORM_TYPE_APPLE = 1
}
