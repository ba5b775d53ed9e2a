/// <summary>
/// Guide steps of UINewFunction (the function index a guide opens). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum EGUIDE
{
    ROLE = 1,
    SKILL,
    FORGING,
    SKILL1_1,
    SKILL1_2,
    SKILL2_1,
    SKILL2_2,
    SKILL3_1,
    SKILL3_2,
    SKILL4_1,
    SKILL4_2,
    TALENT,
    TAROT,
    ACTION,
    SMELT,
    GEM,
    FITTING,
    PRAY,
}
