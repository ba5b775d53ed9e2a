/*
 * Lets the player choose how many units of one auction entry to buy, then confirm the purchase.
 * Open fills the icon, quality frame, name, unit price and stock from a Goods entry and starts at
 * one unit. The add, cut and Max buttons and finishchange keep curnumber between 1 and the stock,
 * and redraw the total as unit price times amount. Btn_Ok shows the BuyAuctionSure confirmation
 * with that total; Btn_Buy sends the entry id and amount through NetManager and hides the panel.
 * Show must run before any field is touched, because Init looks the widgets up only once.
 */
using com.game.proto;
using UnityEngine;

/// <summary>
/// 竞价购买物品
/// </summary>
public class BuyAuctionPanel : UIWindow
{
    /// <summary>
    /// 是否初始化完成
    /// </summary>
    bool isInit = false;
    /// <summary>
    /// 物品图标
    /// </summary>
    private UISprite goodiocn;

    /// <summary>
    /// Sprite named from the goods quality through GetLevelIconName.
    /// </summary>
    private UISprite goodqs;

    /// <summary>
    /// 物品名称
    /// </summary>
    private UILabel goodname;

    /// <summary>
    /// Amount field; every button and finishchange keep its text equal to curnumber.
    /// </summary>
    private UIInput goodnumber;
    /// <summary>
    /// 单价
    /// </summary>
    private UILabel price;

    /// <summary>
    /// 总价
    /// </summary>
    private UILabel totalprice;

    /// <summary>
    ///确认界面
    /// </summary>
    private Transform BuyAuctionSure;

    /// <summary>
    /// 说明
    /// </summary>
    private UILabel Desc;

    /// <summary>
    /// 拍卖id
    /// </summary>
    long aid;

    /// <summary>
    /// 当前购买数量
    /// </summary>
    int curnumber = 0;

    /// <summary>
    /// 总库存
    /// </summary>
    int maxnumber = 0;

    /// <summary>
    /// 当前购买份数价格
    /// </summary>
    int curprice = 0;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        if (!isInit)
        {
            isInit = true;

            goodiocn = transform.FindChild("good/GoodsIcon").GetComponent<UISprite>();
            goodqs = transform.FindChild("good/level").GetComponent<UISprite>();

            goodname = transform.FindChild("good/name").GetComponent<UILabel>();
            price = transform.FindChild("price/pricelabel").GetComponent<UILabel>();
            totalprice = transform.FindChild("totalprice/pricelabel").GetComponent<UILabel>();
            goodnumber = transform.FindChild("Input").GetComponent<UIInput>();
            BuyAuctionSure = transform.FindChild("BuyAuctionSure");
            Desc = transform.FindChild("BuyAuctionSure/desc").GetComponent<UILabel>();
            // The confirmation starts hidden, and Show hides it again on each opening, so a
            // reopened panel starts on the amount step.
            BuyAuctionSure.gameObject.SetActive(false);
        }

    }

    public override void Show()
    {
        base.Show();
        Init();
        BuyAuctionSure.gameObject.SetActive(false);
        // Cleared here and filled again by Btn_Ok.
        Desc.text = string.Empty;
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// 打开竞价购买界面
    /// </summary>
    public void Open(Goods good)
    {
        Show();

        GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(good.goodindex);
        // If the item has no goods data, the icon and name keep their previous values.
        if (data != null)
        {
            goodiocn.spriteName = data.IconName;
            goodqs.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
            goodname.text = data.GoodsName;
        }
        price.text = good.goodAuction.itemPrice.ToString();
        // With one unit, the total equals the unit price; a price of 30 shows 30.
        totalprice.text = (good.goodAuction.itemPrice * 1).ToString();
        // The stock of the entry is the upper limit for the amount.
        maxnumber = good.goodAuction.itemCount;
        curnumber = 1;
        curprice = good.goodAuction.itemPrice;
        // This ID is the auction id that Btn_Buy later sends.
        aid = good.ID;
        goodnumber.value = "1";
    }

    void Start()
    {
    }

    void Update()
    {
    }

    #region UI Methods
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Only click events are passed on; other event types are ignored.
        switch (envent)
        {
            case EUIEvent.OnClick:
                Onclick(name);
                break;
        }
    }

    private void Onclick(string name)
    {
        switch (name)
        {
            case "Btn_cut":
                // The lower bound is 1, so with an amount of 1 this click does nothing.
                if (curnumber > 1)
                {
                    curnumber--;
                    goodnumber.value = curnumber.ToString();
                    totalprice.text = (curprice * curnumber).ToString();
                }
                break;
            case "Btn_add":
                // With price 30, stock 4 and amount 3, add gives 4 and a total of 120; a further
                // add is ignored.
                if (curnumber < maxnumber)
                {
                    curnumber++;
                    goodnumber.value = curnumber.ToString();
                    totalprice.text = (curprice * curnumber).ToString();
                }
                break;
            case "Btn_Cancel":
                Hide();
                break;
            // Jumps straight to the full stock; with price 30 and stock 4 the total shows 120.
            case "Btn_Max":// max
                curnumber = maxnumber;
                goodnumber.value = maxnumber.ToString();
                totalprice.text = (curprice * curnumber).ToString();
                break;
            case "Btn_Ok": //next
                // The confirmation text inserts the total label as it stands, so it matches the
                // amount at the moment of the click.
                Desc.text= string.Format(UnitySingleton<DataManager>.Instance.GetString(710615),totalprice.text);
                BuyAuctionSure.gameObject.SetActive(true);
                break;
            case "Btn_Buy":
                // The amount is clamped to 1..stock once more before the request; both branches
                // then send the same request and hide the panel.
                if (curnumber < 1)
                {
                    curnumber = 1;
                }
                if (curnumber > maxnumber)
                {
                    curnumber = maxnumber;
                    UnitySingleton<NetManager>.Instance.OnReqBuyAuctionMessage(aid, curnumber);
                    Hide();
                }
                else
                {
                    UnitySingleton<NetManager>.Instance.OnReqBuyAuctionMessage(aid, curnumber);
                    Hide();
                }
                break;
            // Only closes the confirmation; the chosen amount is kept.
            case "Btn_BuyCanel":
                BuyAuctionSure.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Called when the amount field is committed. A number above stock is clamped to stock and one
    /// below 1 is raised to 1; text that is not a number resets the amount to 1. With price 30 and
    /// "5" typed the total becomes 150.
    /// </summary>
    public void finishchange()
    {
        int num = 0;
        if (int.TryParse(goodnumber.value, out num))
        {
            if (num > maxnumber)
            {
                num = maxnumber;
            }
            if (num < 1)
            {
                num = 1;
            }

            goodnumber.value = num.ToString();
            curnumber = num;
            totalprice.text = (curprice * curnumber).ToString();
        }
        else
        {
            goodnumber.value = "1";
            curnumber = 1;
            totalprice.text = (curprice * curnumber).ToString();
        }
    }
    #endregion
}
