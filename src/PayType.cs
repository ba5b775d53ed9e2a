/// <summary>
/// Cost kinds. Each formula kind is its base kind plus 100; for example EXP 1 pairs with
/// EXP_FORMULA 101, and EXPLOIT 10 with 110.
/// </summary>
public enum PayType
{
    PAY_TYPE_EXP = 1,
    PAY_TYPE_GOLD,
    PAY_TYPE_LILIAN,
    PAY_TYPE_PRESTIGE,
    PAY_TYPE_STONE,
    PAY_TYPE_EXPLOIT = 10,
    PAY_TYPE_EXP_FORMULA = 101,
    PAY_TYPE_GOLD_FORMULA,
    PAY_TYPE_LILIAN_FORMULA,
    PAY_TYPE_PRESTIGE_FORMULA,
    PAY_TYPE_STONE_FORMULA,
    PAY_TYPE_EXPLOIT_FORMULA = 110
}
