/// <summary>
/// HUD anchors: CENTER 0, the four corners 1 to 4, and TALK 5.
/// </summary>
public enum ShowHUDType
{
    CENTER,
    TOPLEFT,
    TOPRIGHT,
    BOTTOMLEFT,
    BOTTOMRIGHT,
    TALK
}
