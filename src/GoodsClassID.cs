/// <summary>
/// Mall goods classes: the mall tab (MallGoods.type) of a goods entry, as MallItem compares it;
/// fashion is UIMall's fashion tab (goodtype MALL_FASHION, 4).
/// </summary>
public enum GoodsClassID
{
    EGoodsClass_Fashion = 4,
}
