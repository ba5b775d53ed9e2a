/// <summary>
/// What happened to a goods item, for UIManager.ChangeGoods; the numbers are the cases of
/// UIPackage.ChangeGoods (1 refreshes the item's cell, 2 removes it, 3 adds it).
/// </summary>
public enum GOODS_UI_STATE
{
    AMOUNT = 1,
    REMOVE,
    ADD,
}
