/// <summary>
/// Function ids (DataManager.FunctionCanUse) of the main-screen buttons: inlay is the forge inlay
/// id 4 (UI_Forging); skill, guild (trade), pet and wanted as in E_OPEN_FUNCTION. The rest are not pinned by
/// the client code.
/// </summary>
public static class FunctionON
{
    public const int FID_INLAY = 4;
    public const int FID_SKILL = 6;
    public const int FID_TRADE = 8;
    public const int FID_PET = 9;
    public const int FID_WANTED = 10;
    public const int FID_DRUG = 11;
    public const int FID_AUCTION = 12;
    public const int FID_KING_BROAD = 13;
}
