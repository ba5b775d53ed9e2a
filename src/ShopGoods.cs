using com.game.proto;

/// <summary>
/// One goods row of an open shop, built by UIShop from a ShopGoodsData of the shop reply: its shop
/// slot (posindex, sent back as shopID), its goods index, the price (first payment entry: money
/// kind and amount, plus the goods paid with, if any), the buy limit, the NPC the shop belongs to
/// and its display order.
/// </summary>
public class ShopGoods
{
    public int posindex { get; set; }
    public int index { get; set; }
    public MoneyType moneytype { get; set; }
    public uint dwPrice { get; set; }
    public ShopPayGoods GoodsPayMent { get; set; }
    public int CostNum { get; set; }
    public long npcid { get; set; }
    public int showIndex { get; set; }
}
