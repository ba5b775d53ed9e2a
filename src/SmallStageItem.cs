/*
 * Slot widget that shows one Goods as an icon, a quality frame and an amount. Init must run before
 * setdata or Cleardata, because it binds the three child widgets they write to.
 */
using UnityEngine;

public class SmallStageItem : MonoBehaviour
{
    private UISprite itemcoin;
    private UISprite itemQS;
    private UILabel itemnum;
    public Goods GoodsItem;
    public GoodsData goodsData;
    private int number = 0;

    public void Init()
    {
       itemcoin = transform.FindChild("Frame").GetComponent<UISprite>();
       itemQS = transform.FindChild("level2").GetComponent<UISprite>();
       itemnum= transform.FindChild("num").GetComponent<UILabel>();
    }

    public void setdata(Goods good)
    {
        GoodsItem = good;
        // If the lookup finds nothing, GoodsItem and number still update but the widgets keep
        // their previous display.
        goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(good.goodindex);
        number = GoodsItem.Amount;
        if (goodsData != null)
        {
            itemcoin.spriteName = goodsData.IconName;
            itemQS.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsData.Quality);
            this.itemQS.gameObject.SetActive(true);
            itemnum.text = number.ToString();
        }
    }

    public void Cleardata()
    {
        // Resets to the empty placeholder sprite, hides the quality frame and drops both goods
        // references.
        itemcoin.spriteName = "ZB_empty";
        itemQS.gameObject.SetActive(false);
        itemnum.text = string.Empty;
        GoodsItem = null;
        goodsData = null;
    }
}
