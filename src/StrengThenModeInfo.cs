/// <summary>
/// Strengthen mode entry: mode ID, description ID, map ID.
/// </summary>
public struct StrengThenModeInfo
{
    public int modeId;
    public int descId;
    public int mapId;
}
