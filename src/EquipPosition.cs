/// <summary>
/// Equip types/slots for Player.GetEquipment and GetFirstTypeGoods (EQUIPMENT_COLUMN numbers):
/// the weapon is 10, the jewel the necklace 7.
/// </summary>
public static class EquipPosition
{
    public const int WEAPON = 10;
    public const int Jewel = 7;
}
