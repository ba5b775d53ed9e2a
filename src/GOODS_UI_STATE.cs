/// <summary>
/// What happened to a goods item, for UIManager.ChangeGoods. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum GOODS_UI_STATE
{
    ADD = 1,
    REMOVE,
    AMOUNT,
}
