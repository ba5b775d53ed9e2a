/// <summary>
/// Kinds of NPC monsters. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum MONSTERNPCTYPE
{
    NTYPE_NPC_NORMAL = 1,
    NTYPE_NPC_PROTECT,
    NTYPE_NPC_COLLECT,
}
