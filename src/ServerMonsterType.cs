/// <summary>
/// Server monster types. All values are explicit, so declaration order does not matter: 10 down to
/// 1 come first, then 11, 12 and 13.
/// </summary>
public enum ServerMonsterType
{
    MONSTER_TYPE_TOWERATTACK = 10,
    MONSTER_TYPE_TOWERDEFENSE = 9,
    MONSTER_TYPE_NEUTARL = 8,
    MONSTER_TYPE_KING_ARCHER = 7,
    MONSTER_TYPE_BROADSWORD = 6,
    MONSTER_TYPE_NECRO = 5,
    MONSTER_TYPE_MAPMONSTER = 4,
    MONSTER_TYPE_BOSS = 3,
    MONSTER_TYPE_ELITE = 2,
    MONSTER_TYPE_COMMON = 1,
    MONSTER_TOWER_PK_GROUP_A = 11,
    MONSTER_TOWER_PK_GROUP_B = 12,
    MONSTER_TYPE_DEAD = 13,
}
