/// <summary>
/// Quest reward types, in the order of their slots in the reward row: feats, gold, items.
/// </summary>
public enum EPAY_TYPE
{
    EPAY_FEATS = 0,
    EPAY_GOLD = 1,
    EPAY_ITEM = 2,
}
