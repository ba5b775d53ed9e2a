/// <summary>
/// Player property updates numbered 0 to 21. The order is not symmetric: PropPhyMinAtk is 5 and
/// PropPhyMaxAtk 6, but PropEleMaxAtk is 7 before PropEleMinAtk at 8.
/// </summary>
public enum PlayerUpdatePropType
{
    PropCurHp,
    PropCurMp,
    PropCurEp,
    PropMaxHp,
    PropMaxMp,
    PropPhyMinAtk,
    PropPhyMaxAtk,
    PropEleMaxAtk,
    PropEleMinAtk,
    PropBattleArmor,
    PropResist,
    PropHitValue,
    PropDodgeValue,
    PropCtValue,
    PropTenValue,
    PropPhyPen,
    PropElePen,
    PropPhyReduce,
    PropEleReduce,
    PropPhyRebound,
    PropEleRebound,
    PropCtPowerValue
}
