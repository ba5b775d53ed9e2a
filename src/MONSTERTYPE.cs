/// <summary>
/// Entity kinds numbered from 1; TYPE_MONSTER and TYPE_NPC are second names for 2 and 3, so
/// switching on both names of one value will not compile.
/// </summary>
public enum MONSTERTYPE
{
    EEMTYPE_PLAYER = 1,
    NEMTYPE_MONSERT,
    EEMTYPE_FUNCTION,
    EEMTYPE_PET,
    EEMTYPE_CARRIAGE,
    EEMTYPE_GATHERNPC,
    EEMTYPE_ENVOBJECT,
    EEMTYPE_ZHONGLI,
    Other,
    EEMTYPE_STATUE,
    EEMTYPE_TradeWarArea,
    TYPE_MONSTER = NEMTYPE_MONSERT,
    TYPE_NPC = EEMTYPE_FUNCTION
}
