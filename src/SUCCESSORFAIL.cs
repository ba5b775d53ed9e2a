/// <summary>
/// Status of an equip/unequip answer. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum SUCCESSORFAIL
{
    EquipSuccess = 1,
    UnEquipSuccess,
}
