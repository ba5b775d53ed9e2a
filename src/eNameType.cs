/// <summary>
/// Name styles asked for by cause, in PlayerInfoType numbers: PK mode uses the player style (3),
/// the trade camp the war camp style (8).
/// </summary>
public enum eNameType
{
    PKValue = 3,
    TradeCampType = 8,
}
