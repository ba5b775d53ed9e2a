/// <summary>
/// Ways an item leaves use: Drop 0, Use 1, EquipMent 2.
/// </summary>
public enum GoodUseType
{
    Drop,
    Use,
    EquipMent
}
