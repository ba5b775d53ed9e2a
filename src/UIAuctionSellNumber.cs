/*
 * Price-entry dialog for putting one goods up for auction. Open stores the goods and the tips
 * window that launched it, then Show resets the input to 10, runs it through ChangeInPut and draws
 * the goods. ChangeInPut keeps pricevalue, the tax label and the total (goods amount times unit
 * price) in step with the input text. Btn_Ok checks the player's money against payTax and the
 * minimum price before closing both windows and sending the sell request.
 */
using UnityEngine;

public class UIAuctionSellNumber : UIWindow
{
    private UISprite goodsprite;

    private UISprite goodquilty;

    private UILabel goodname;

    private UIInput price;

    private UILabel totalprice;

    private UIGoodsTips goodtip;

    private Goods good;

    /// <summary>
    /// One-time guard for the child component lookups in Init.
    /// </summary>
    private bool isbit = false;

    /// <summary>
    /// The unit price that gets sent; ChangeInPut only ever stores a value from 1 to 100000, or the
    /// fallback 10.
    /// </summary>
    private int pricevalue = 10;

    private int payTax;
    private UILabel TaxUIlabel;
    private int taxrate = 100;


    void Init()
    {
        if (!isbit)
        {
            isbit = true;
            goodsprite = transform.FindChild("good/GoodsIcon").GetComponent<UISprite>();
            goodquilty = transform.FindChild("good/level").GetComponent<UISprite>();
            goodname = transform.FindChild("good/name").GetComponent<UILabel>();
            price = transform.FindChild("Input").GetComponent<UIInput>();
            totalprice = transform.FindChild("price/pricelabel").GetComponent<UILabel>();
            TaxUIlabel = transform.FindChild("tax/pricelabel").GetComponent<UILabel>();
        }
    }
     public void Open(Goods igood, UIGoodsTips uigoodtip)
    {
        // Recentres the dialog on its parent's origin before showing it.
        transform.localPosition = new Vector3(0,0,0);
        goodtip = uigoodtip;
        good = igood;
        Show();
        
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }
    public override void Show()
    {
        base.Show();
        Init();
        price.value = "10";
        // ChangeInPut runs before ShowGood; both write the tax and the total, and ShowGood's
        // values stay on screen, e.g. amount 5 shows 50.
        ChangeInPut();
        ShowGood();
        
    }
    public override void Hide()
    {
        base.Hide();
    }

    void ShowGood()
    {
        
        GoodsData _gd = UnitySingleton<GoodsManager>.Instance.GetGoods(good.goodindex);
        if (_gd != null)
        {
            goodsprite.spriteName = _gd.IconName;
            goodquilty.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(_gd.Quality);
            goodname.text = UnitySingleton<DataManager>.Instance.GetString(_gd.TextName);
            // The tax is a flat 10000 here and in every ChangeInPut branch.
            payTax = 10000;
            TaxUIlabel.text = payTax.ToString();
            totalprice.text = (good.Amount * 10).ToString();
        }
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
            case "Btn_Cancel":
                this.Hide();
                break;
            case "Btn_Ok":
                // Money must cover payTax before the price is checked; a price under 10 then shows
                // a tip and keeps the dialog open.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney >= payTax)
                {
                    if (pricevalue < 10)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(ETipType.TIP_FLOAT,
                            UnitySingleton<DataManager>.Instance.GetString(710626));
                        return;
                    }
                    // goodtip comes from Open, so the confirm path relies on the dialog having
                    // been opened through Open rather than Show alone.
                    goodtip.Hide();
                    Hide();
                    UnitySingleton<NetManager>.Instance.SendAuctionGoodsOnSell(good.ID, pricevalue);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(ETipType.TIP_FLOAT, UnitySingleton<DataManager>.Instance.GetString(710618));
                }
                break;
            default:
                break;
        }
    }

    public void ChangeInPut()
    {
        int nValue = 0;
        if (int.TryParse(price.value, out nValue))
        {
            // Accepted values are rewritten in plain form, e.g. input "007" becomes "7" with a
            // total of 7 times the amount.
            if (nValue > 0 && nValue <= 100000)
            {
                price.value = nValue.ToString();
                pricevalue = nValue;
                payTax = 10000;
                TaxUIlabel.text = payTax.ToString();
                totalprice.text = (good.Amount * nValue).ToString();
            }
            else 
            {
                // Zero, negative and too-large values all fall back to 10; only values above
                // 100000 show a tip first.
                if (nValue > 100000)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(ETipType.TIP_FLOAT, UnitySingleton<DataManager>.Instance.GetString(710625));
                }
                price.value = "10";
                pricevalue = 10;
                payTax = 10000;
                TaxUIlabel.text = payTax.ToString();
                totalprice.text = (good.Amount * 10).ToString();
            }
        }
        else
        {
            // Blank input shows a total of 0 but leaves pricevalue at its previous value, while
            // other unparsable text resets it to 10; both paths then show the same tip.
            if (string.IsNullOrEmpty(price.value))
            {
                payTax = 10000;
                TaxUIlabel.text = payTax.ToString();
                totalprice.text = (good.Amount * 0).ToString();
            }
            else
            {
                price.value = "10";
                pricevalue = 10;
                payTax = 10000;
                TaxUIlabel.text = payTax.ToString();
                totalprice.text = (good.Amount * 10).ToString();
            }
            UnitySingleton<UIManager>.Instance.ShowTip(ETipType.TIP_FLOAT, UnitySingleton<DataManager>.Instance.GetString(710633));
        }
    }
}
