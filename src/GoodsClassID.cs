/// <summary>
/// Mall goods classes. Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum GoodsClassID
{
    EGoodsClass_Fashion = 1,
}
