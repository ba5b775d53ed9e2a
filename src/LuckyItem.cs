/*
 * Shows one goods slot. Init caches the icon, quality frame, check frame and count label, which
 * setdata, Cleardata and the check methods then change, so Init must run first.
 */
using UnityEngine;

public class LuckyItem : MonoBehaviour
{
	public int index = -1;
	private GoodsData good = null;
    private int number = 0;
    UISprite itemcoin = null;
	UISprite itemQS = null;
	UISprite bgcheck = null;
    UILabel itemnum = null;
 

    public void Init()
    {
		itemcoin = transform.FindChild("good").GetComponent<UISprite>();
		itemQS = transform.FindChild("bg_lv").GetComponent<UISprite>();
		bgcheck = transform.FindChild("bg_check").GetComponent<UISprite>();
		itemnum = transform.FindChild("namelabel").GetComponent<UILabel>();
    }

    /// <summary>
    /// An unknown id is only logged; index and the widgets keep their previous values, while number
    /// still takes num.
    /// </summary>
    public void setdata(int id, int num)
    {
		good = UnitySingleton<GoodsManager>.Instance.GetGoods(id);
        number = num;
		if (good != null)
        {
            index = good.GoodIndex;
			itemcoin.spriteName = good.IconName;
			itemQS.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(good.Quality);
			itemnum.text = num.ToString();
        }
        else
        {
            Helper.LogError.Invoke("没得这个东西::" + id);
        }
    }

    /// <summary>
    /// Clearing hides the quality frame and leaves index and number unchanged.
    /// </summary>
    public void Cleardata()
    {
		itemcoin.spriteName = "ZB_empty";
		itemQS.gameObject.SetActive(false);
        itemnum.text = string.Empty;
    }


    public void setbgcheck(bool isshow)
    {
		bgcheck.gameObject.SetActive(isshow);
    }
    public void Defalutbgcheck()
    {
		bgcheck.spriteName = "Goods_green";
    }
}
