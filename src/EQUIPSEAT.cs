/// <summary>
/// Equipment seats, indexes of Equipment.CharEuipID: the weapon is EQUIPMENT_COLUMN.ECN_WEAPON (10).
/// </summary>
public enum EQUIPSEAT
{
    ES_WEAPON = 10,
}
