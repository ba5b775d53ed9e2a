/*
 * Fills one auction listing row from a Goods record. SetData first runs the one-time Init lookup
 * of the child sprites and labels, then stores the goods and its auction id and copies icon,
 * quality frame, coloured name, count, level limit, unit price and total into the row. When the
 * goods index has no GoodsData entry, no widget is written and the row keeps whatever it showed
 * before.
 */
using UnityEngine;

public class UIAuctionGoodItem : UIController
{
    /// <summary>
    /// Guards Init so the child lookups run once per instance; later SetData calls reuse the cached
    /// components.
    /// </summary>
    private bool isbit;

    private UISprite goodIcon;

    private UISprite goodIconQS;

    private UILabel NumLabel;

    private UILabel Label_Name;

    private UILabel strength;

    private UILabel price;

    private UILabel totalprice;

    public Goods auctiongood;

    public long aid;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void Init()
    {
        if (!isbit)
        {
            isbit = true;
            goodIcon = transform.FindChild("good/Icon").GetComponent<UISprite>();
            goodIconQS = transform.FindChild("good/level").GetComponent<UISprite>();
            NumLabel = transform.FindChild("good/NumLabel").GetComponent<UILabel>();
            Label_Name = transform.FindChild("name/Label_Name").GetComponent<UILabel>();
            strength = transform.FindChild("strength/Label_Name").GetComponent<UILabel>();
            price = transform.FindChild("Price/Label_Name").GetComponent<UILabel>();
            totalprice = transform.FindChild("TotalPrice/Label_Name").GetComponent<UILabel>();

        }
    }
    public void SetData(Goods good)
    {
        Init();
        auctiongood = good;
        // Copied on every SetData, even when no GoodsData entry is found below.
        aid = good.goodAuction.id;
        GoodsData _gd = UnitySingleton<GoodsManager>.Instance.GetGoods(good.goodindex);
        if (_gd != null)
        {
            goodIcon.spriteName = _gd.IconName;
            goodIconQS.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(_gd.Quality);
            // The name is wrapped in the quality colour prefix and closed with "[-]", which ends
            // that colour in NGUI label markup.
            Label_Name.text = UnitySingleton<DataManager>.Instance.GetNameColor(_gd.Quality) + UnitySingleton<DataManager>.Instance.GetString(_gd.TextName) +"[-]" ;

            NumLabel.text = good.goodAuction.itemCount.ToString();
            strength.text = _gd.LevelLimit.ToString();
            price.text = good.goodAuction.itemPrice.ToString();
            // Total is unit price times count, e.g. price 25 and count 4 show 100.
            totalprice.text = (good.goodAuction.itemPrice * good.goodAuction.itemCount).ToString();
        }
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
       
    }

    private void Onclick(string name)
    {
        switch (name)
        {
            case "good":
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(auctiongood, ShowType.SHOW_Auction);
                break;
            default:
                break;
        }
    }
}
