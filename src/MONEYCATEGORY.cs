/// <summary>
/// Recharge-activity categories (q_type). At least PAYTYPE_COUNT (20) category tables are made.
/// The group buy category is not pinned by the client code.
/// </summary>
public enum MONEYCATEGORY
{
    PAYTYPE_JIANRUCANYU = 19,
    PAYTYPE_COUNT = 20,
}
