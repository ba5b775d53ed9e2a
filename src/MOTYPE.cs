/// <summary>
/// Map object types (MonsterAttribute.type): goods lying on the map. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum MOTYPE
{
    MOTYPE_GOODS = 1,
}
