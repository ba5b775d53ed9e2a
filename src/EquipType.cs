/// <summary>
/// Goods use types (GoodsData.UseType) of pets and summons. Not pinned by the client code.
/// </summary>
public enum EquipType
{
    PET = 11,
    PETCALL = 12,
    GROWTH = 13,
    CALLSOLDIER = 14,
}
