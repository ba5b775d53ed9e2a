/// <summary>
/// Kinds of NPC monsters, in the monster table's q_NpcType numbers: the map list and the server
/// role type read 2 as a monster, 3 as a function NPC (m_MonsterType EEMTYPE_FUNCTION) and 6 as a
/// gathering NPC (EEMTYPE_GATHERNPC), the kinds Player.CheckTraget fights, talks to or gathers.
/// </summary>
public enum MONSTERNPCTYPE
{
    NTYPE_NPC_PROTECT = 2,
    NTYPE_NPC_NORMAL = 3,
    NTYPE_NPC_COLLECT = 6,
}
