/// <summary>
/// Body item indexes of Equipment.CharEuipID: the main weapon is EQUIPMENT_COLUMN.ECN_WEAPON (10).
/// </summary>
public enum EquipPart
{
    BODY_ITEM_MAINWEAPON_INDEX = 10,
}
