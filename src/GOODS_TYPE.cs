/// <summary>
/// GT_USELESS is zero; GT_MAXTYPE is 4 and bounds the real types.
/// </summary>
internal enum GOODS_TYPE
{
    GT_USELESS,
    GT_CONSUMABLE,	// 消耗 1
    GT_EQUIPMENT,	// 装备 2
    GT_MATERIAL,	// 材料 3
    GT_MAXTYPE,		// 最大类型 4
    GOODS_TYPE_EQUIP = GT_EQUIPMENT
}
