/*
 * One consignment slot that switches between an empty label and an "on sell" group. ShowData
 * records the goods id and auction id and fills the group; DownGood resets id to 0 and shows the
 * empty label, and that zero id is what UIAuctionSell treats as a free slot. A Btn_Down click
 * sends a cancel request carrying both ids. ShowData and DownGood both call Init first, so either
 * can be the first call on a fresh slot.
 */
using UnityEngine;

public class UIAuctionSellItem : UIController
{
    
    private bool isinit;

    private Transform OnSell;
    private UILabel EmptyLabel;

    private UISprite goodsp;
    private UISprite goodqs;
    private UILabel number;
    private UILabel goodname;
    private UILabel price;
    private UILabel totalprice;

    private Transform stone1;
    private Transform stone2;

    public long aid;

    public long id;


	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Init()
    {
        if (!isinit)
        {
            isinit = true;
            OnSell = transform.FindChild("OnSell");
            EmptyLabel = transform.FindChild("EmptyLabel").GetComponent<UILabel>();
            // The empty-slot text is set once here, not on each DownGood.
            EmptyLabel.text = UnitySingleton<DataManager>.Instance.GetString(710614);
            goodsp = OnSell.FindChild("good/Icon").GetComponent<UISprite>();
            goodqs = OnSell.FindChild("good/level").GetComponent<UISprite>();
            number = OnSell.FindChild("good/NumLabel").GetComponent<UILabel>();
            goodname = OnSell.FindChild("desc/Label_Name").GetComponent<UILabel>();
            price = OnSell.FindChild("desc/Label_PriceSingle").GetComponent<UILabel>();
            totalprice = OnSell.FindChild("desc/Label_PriceTotal").GetComponent<UILabel>();

            stone1 = OnSell.FindChild("desc/stone1");
            stone2 = OnSell.FindChild("desc/stone2");

            // A fresh slot starts free (id 0) with no auction id.
            id = 0;
            aid = 0;
        }
    }
    public void ShowData(Goods good)
    {
        Init();
        id = good.ID;
        // aid stays set after DownGood; only id is cleared there.
        aid = good.goodAuction.id;
        OnSell.gameObject.SetActive(true);
        EmptyLabel.gameObject.SetActive(false);
        //进行数据设置,显示物品的详细
        GoodsData _gd = UnitySingleton<GoodsManager>.Instance.GetGoods(good.goodindex);
        if (_gd != null)
        {
            goodsp.spriteName = _gd.IconName;
            goodqs.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(_gd.Quality);
            goodname.text = UnitySingleton<DataManager>.Instance.GetString(_gd.TextName);
            number.text = good.goodAuction.itemCount.ToString();
            // Each price label gets a prefix text, two spaces and the number; the total is unit
            // price times count.
            price.text = UnitySingleton<DataManager>.Instance.GetString(710607)+"  "+ good.goodAuction.itemPrice.ToString();//物品寄售的金额
            totalprice.text = UnitySingleton<DataManager>.Instance.GetString(710608) + "  " + (good.goodAuction.itemPrice * good.goodAuction.itemCount).ToString(); 

            // Runs after the text assignments above, so the helper receives the finished label
            // text for each price and its stone transform.
            MySingleton<Helper>.Instance.DicSetIconByUIlabel(price, stone1);
            MySingleton<Helper>.Instance.DicSetIconByUIlabel(totalprice, stone2);
        }
    }
    public void DownGood()
    {
        Init();
        id = 0;
        // Hides the listing but leaves its icon and label values in place until the next ShowData
        // overwrites them.
        OnSell.gameObject.SetActive(false);
        EmptyLabel.gameObject.SetActive(true);
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                Onclick(name);
                break;
            default:
                break;
        }
    }
    private void Onclick(string name)
    {
        switch (name)
        {
            case "Btn_Down":
                // Sends the stored aid and id; on a cleared slot id is 0 while aid may still hold
                // the last auction id.
                UnitySingleton<NetManager>.Instance.OnReqCancelAuctionMessage(aid, id);
                break;
            default:
                break;
        }
    }
}
