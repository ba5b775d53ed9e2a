/// <summary>
/// Upgradable functions the main player is told about (Player.UpList). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum FunFountion
{
    FF_Strengthen = 1,
    FF_Refine,
    FF_Inlay,
    FF_Title,
    FF_Skill,
    FF_Wing,
    FF_Dragon,
    FF_Demon,
}
