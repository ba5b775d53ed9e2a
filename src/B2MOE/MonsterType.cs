namespace B2MOE
{
    /// <summary>
    /// Monster kinds (Monster.m_MonsterType): an ordinary monster is MONSTERTYPE.NEMTYPE_MONSERT (2).
    /// </summary>
    public enum MonsterType
    {
        OrdinaryMonster = 2,
    }
}
