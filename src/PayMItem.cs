/*
 * Fills one shop entry from a Chargemoney record. LoadDate runs Init once to cache the widgets,
 * then stores the record's ID, commodity string, type and money in public fields. It then picks
 * one of two layouts: a gift layout when the first reward group has rewards, otherwise a diamond
 * layout with an icon chosen by price and a first-purchase marker.
 */
using System.Text;
using UnityEngine;

public class PayMItem : UIController {
    private UILabel showlabel1;
    private UILabel showlabel2;
    private UILabel valuelabel;
    private UILabel monthlyLabel;
	private UILabel costRMB;
    private UISprite Icon;
    private UISprite Icon_bg1;
	private UISprite fristbuy;
	public int type = 0;
	private UISprite IconDiamond0;
	private UISprite IconDiamond1;
	public int hid = 0;
    public int money = 0;
	/// <summary>
	/// Makes Init's lookups run once, even though LoadDate calls Init on every load.
	/// </summary>
	private bool isinit = false; 
 	//用于判断领取礼包的字符串
	public string purchasename = string.Empty;
	void Start () {

	}

	void Update () {

	}

	
	void Init()
	{
		if (isinit == false)
		{
			showlabel1 = transform.FindChild("showlabel1").GetComponent<UILabel>();
			showlabel2 = transform.FindChild("showlabel2").GetComponent<UILabel>();
			valuelabel = transform.FindChild("valuelabel").GetComponent<UILabel>();
			monthlyLabel = transform.FindChild("Label_monthly").GetComponent<UILabel>();
			costRMB = transform.FindChild("CostShow/label").GetComponent<UILabel>();
			fristbuy = transform.FindChild("paytimes/frist").GetComponent<UISprite>();
			Icon = transform.FindChild("Icon").GetComponent<UISprite>();
			Icon_bg1 = transform.FindChild("Icon_bg1").GetComponent<UISprite>();
			isinit = true;
		}
	}
	/// <summary>
	/// Set from appcommodity on each load that passes the empty-reward check; getMiGuValue returns
	/// it.
	/// </summary>
	private string migu_value = string.Empty;
	public string getMiGuValue()
	{
		return migu_value;
	}
	public void LoadDate(Chargemoney item)
	{
		Init ();
		hid = item.ID;
        purchasename = item.appcommodity;
        // An empty reward list returns after hid and purchasename are updated but before the
        // widgets are reset, so the entry keeps its earlier text.
        if (item.ShowNormalRewardList.Count == 0)
        {
            return;
        }
		fristbuy.gameObject.SetActive (false);
		showlabel1.text = string.Empty;
		showlabel2.text = string.Empty;
		valuelabel.text = string.Empty;
		monthlyLabel.text = string.Empty;
        migu_value = item.appcommodity;
        GoodsData goods = new GoodsData();
        type = item.type;
        money = item.money;
        #region 礼包
        if (item.ShowNormalRewardList[0].Count > 0)
        {
            //礼包奖励
            goods = UnitySingleton<GoodsManager>.Instance.GetGoods(item.ShowNormalRewardList[0][0].rewardModelId);
            if (goods != null)
            {
            	valuelabel.text = string.Empty;
				// money is read in hundredths: 6800 gives 68, which is above 50, so the 750201 and
				// 750202 strings are used; 5000 or less uses the 700508 and 700511 strings.
				if((item.money * 0.01) > 50)
				{
					monthlyLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(750201),item.qDiamond.ToString());
					showlabel2.text =UnitySingleton<DataManager>.Instance.GetString(750202);
				}
				else
				{
					monthlyLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700508),item.qDiamond.ToString());
					showlabel2.text =UnitySingleton<DataManager>.Instance.GetString(700511);
				}
            }
            // The icon and price are set even when the goods lookup returns null.
            Icon.spriteName = "Goods_00010";
			double num = item.money * 0.01;
			// 600 shows as $6; any decimal part is formatted by double.ToString.
			costRMB.text = "$" + num.ToString();
			showlabel1.text = UnitySingleton<DataManager>.Instance.GetString(700509);
        }
        #endregion
        #region 钻石
        else 
        {
            //钻石
            if (item.money <= 900)
            {
                // Price bands are up to 900, 901 to 2000, and above 2000, each with its own icon.
                Icon.spriteName = "Goods_00034";
            }
            else if (item.money > 900 && item.money <= 2000)
            {
                Icon.spriteName = "Goods_00033";
            }
            else if (item.money > 2000)
            {
                Icon.spriteName = "Goods_00047";
            }
            valuelabel.text = item.qDiamond.ToString();
			double num = item.money * 0.01;
			costRMB.text = "$" + num.ToString();
			// UseTimes 0 counts as a first purchase and shows the badge and background; a negative
			// value matches neither branch and leaves them as an earlier load set them.
			if (item.UseTimes == 0)
				{
                    Icon_bg1.gameObject.SetActive(true);
					showlabel2.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700512),item.qDiamond);
				fristbuy.gameObject.SetActive(true);
				showlabel1.text = UnitySingleton<DataManager>.Instance.GetString(700510);
				
			}
			else if(item.UseTimes >0 )
			{
					showlabel1.text = string.Empty;
					showlabel2.text = string.Empty;
                    Icon_bg1.gameObject.SetActive(false);
				fristbuy.gameObject.SetActive(false);
			}

        }

        #endregion

	}
}
