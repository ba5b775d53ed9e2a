/// <summary>
/// Ids a window can pass to the UIWindow constructor (only the top-right HUD anchor does).
/// </summary>
public enum UIWindowID
{
    TOPRIGHT
}
