/// <summary>
/// NPC types of the monster table (Baseinfo.NPCType): 2 is a monster, as MONSTERTYPE.NEMTYPE_MONSERT.
/// </summary>
public enum NPCTYPE
{
    TYPE_MONSTER = 2,
}
