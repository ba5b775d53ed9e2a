/*
 * Renders one shop entry in the mall list and handles its clicks. InitData binds a MallGoods
 * record, looks up its GoodsData and fills the name, prices, discount, stock count, badge, quality
 * icon and try-on button. OnUIEvent then uses that bound record to show tips, to buy through
 * UIManager after the stock and VIP checks, or to preview a fashion model. ReSetDate, CheckSetDate
 * and the getters let the owning list find an entry by position, update its stock or read its
 * record, so InitData must run before any of them.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using com.game.proto;

public class MallItem : UIWindow
{
    /// <summary>
    /// Child widgets cached once by InitConmpent; they stay null until the first InitData call.
    /// </summary>
    private UILabel Namelabel = null;

    private UILabel OldPricelabel = null;
    private UILabel Newpricelabel = null;

    private UISprite OldPriceIcon = null;
    private UISprite NewPriceIcon = null;

    private UISprite GoodsIcon = null;
    private UISprite LevelIcon = null;

    private UISprite HotIcon = null;

    private UILabel CurNumber = null;

    private GameObject OldObj = null;

    /// <summary>
    /// Set after the first component lookup, so later InitData calls skip the FindChild work.
    /// </summary>
    private bool bInit = false;
    /// <summary>
    /// Null both before binding and when GoodsManager has no entry for the index; the buy branch
    /// then shows a confirm tip instead of buying.
    /// </summary>
    private GoodsData goodsdata = null;
    private MallGoods _mallgoods = null;

    private UIToggle Check;
    private GameObject bnt_Try = null;

    private UILabel OffPrice = null;

    /// <summary>
    /// Copied from the bound MallGoods; buyviplv is the minimum VIP level that the Btn_Buy branch
    /// compares against.
    /// </summary>
    public int buylv = 0;
    public int buyviplv = 0;

    /// <summary>
    /// Clears goodsdata on every call, so InitData must look the goods up again right after calling
    /// this.
    /// </summary>
    private void InitConmpent()
    {        
        goodsdata = null;

        if (bInit)
            return;

        // buylv, buyviplv and the hidden try button are reset only on this first pass; later calls
        // reach the early return before them.
        bInit = true;

        Namelabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
        


        OldObj = transform.FindChild("Old").gameObject;

        OldPriceIcon = OldObj.transform.FindChild("MoneyIcon").GetComponent<UISprite>();
        OldPricelabel = OldObj.transform.FindChild("OldMobey").GetComponent<UILabel>();

        NewPriceIcon = transform.Find("New/MoneyIcon").GetComponent<UISprite>();
        Newpricelabel = transform.Find("New/NewMobey").GetComponent<UILabel>();

        GoodsIcon = transform.FindChild("GoodsIcon").GetComponent<UISprite>();
        LevelIcon = transform.FindChild("Level").GetComponent<UISprite>();

        HotIcon = transform.FindChild("Hot").GetComponent<UISprite>();

        CurNumber = transform.FindChild("curnumber").GetComponent<UILabel>();        

        Check = transform.GetComponent<UIToggle>();

        bnt_Try = transform.FindChild("Btn_Try").gameObject;
        OffPrice = transform.FindChild("OffPrice").GetComponent<UILabel>();
        bnt_Try.SetActive(false);

        buylv = 0;
        buyviplv = 0;

    }

    /// <summary>
    /// Only clicks are handled; the widget name picks the action, and _mallgoods must already be
    /// bound or the branches will dereference null.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    if (name.Equals("GoodsIcon"))
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsdata, ShowType.SHOW_MALL,_mallgoods.lasttime);
                        // The row index comes from the GameObject name minus "MallItem", for
                        // example "MallItem3" gives 3; int.Parse throws if anything non-numeric is
                        // left.
                        string id = transform.name.Replace("MallItem", string.Empty);
                        UnitySingleton<UIManager>.Instance.SetChoseIndex(_mallgoods.posindex, int.Parse(id));
                    }
                    else if (name.Equals("Btn_Buy"))
                    {
                        // A curnum of 0 blocks the purchase, while -1 (the MallGoods default)
                        // passes this check and the count is never checked again.
                        if (_mallgoods.curnum == 0)
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710536));
                            return;
                        }

                        // Buying needs a VIP level at or above buyviplv; with the default 0, every
                        // player passes.
                        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel >= buyviplv)
                        {
                            if (goodsdata != null)
                            {
                                UnitySingleton<UIManager>.Instance.BuyInMall(_mallgoods);
                            }
                            else
                            {
                                // With no GoodsData found, the new price is put into a confirm tip
                                // with this window as its handler.
                                string checkStr = UnitySingleton<DataManager>.Instance.GetString(700254, _mallgoods.newprice.ToString());
                                UnitySingleton<UIManager>.Instance.CreateTip(false, 700254, checkStr, this);
                            }
                        }
                        else
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(0, string.Format(UnitySingleton<DataManager>.Instance.GetString(710518), buyviplv.ToString()));
                        }
                    }
                    else if (name.Equals("Btn_Try"))
                    {
                        if (goodsdata != null)
                        {
                            // Uses the male model id of the goods.
                            UnitySingleton<UIManager>.Instance.ShowFashionModel(goodsdata.ModelidMale);
                        }

                    }
                }
                break;
        };
    }


    /// <summary>
    /// Activates the entry first, then binds and caches. When the goods lookup fails, the visible
    /// widgets keep whatever an earlier binding set.
    /// </summary>
    public void InitData( MallGoods mallgoods)
    { 
        gameObject.SetActive(true);

        _mallgoods = mallgoods;

        InitConmpent();

        // Hidden up front; only the discount branch below shows it again.
        OffPrice.gameObject.SetActive(false);

        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods((int)mallgoods.index);

        if (goodsdata != null)
        {
            Namelabel.text = UnitySingleton<DataManager>.Instance.GetNameColor(goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName) + "[-]";
            
            // Price types other than the three listed leave both currency icons unchanged.
            if (mallgoods.pricetype == MoneyType.Diamonds)
            {
                OldPriceIcon.spriteName = NewPriceIcon.spriteName = "ZB_diamond";               
            }
            else if (mallgoods.pricetype == MoneyType.Gold)
            {
                OldPriceIcon.spriteName = NewPriceIcon.spriteName = "ZB_gold";
            }
            else if (mallgoods.pricetype == MoneyType.BindDiamonds)
            {
                OldPriceIcon.spriteName = NewPriceIcon.spriteName = "ZB_diamond2";
            }

            OldPricelabel.text =  mallgoods.oldprice.ToString();
            Newpricelabel.text = mallgoods.newprice.ToString();

             
            // A discount shows only for a positive old price that differs from the new one. An old
            // price of 0 would otherwise divide by zero below.
            if(mallgoods.oldprice>0 && mallgoods.oldprice!=mallgoods.newprice)
            {
                //折扣信息 老价格-新价格/老价格
                OldObj.SetActive(true);
                // The math runs in float, so the unsigned prices are never subtracted as uint. For
                // example, old 200 and new 150 give 0.25, and old 200 and new 133 give 0.335.
                float prect= ((float)mallgoods.oldprice - ((float)mallgoods.newprice*1))/(float)mallgoods.oldprice;
                // The cast truncates, so 0.335 becomes "(33%…)" and 0.25 becomes "(25%…)".
                OffPrice.text ="("+((int)(prect*100))+"%"+UnitySingleton<DataManager>.Instance.GetString(710578)+")";
                OffPrice.gameObject.SetActive(true);
            }
            else
            {
                OldObj.SetActive(false);
            }

            // -1 means no stock limit, so the count label is hidden. Any other value, including 0,
            // is shown.
            if (mallgoods.curnum == -1)
                CurNumber.gameObject.SetActive(false);
            else           
            {
                CurNumber.text = mallgoods.curnum.ToString();
                CurNumber.gameObject.SetActive(true);
            }

            HotIcon.gameObject.SetActive(true);

			// A stock of 0 takes priority over hotflag. Otherwise only hotflag values 1, 2 and 4
			// show a badge, and any other value hides it.
			if (mallgoods.curnum == 0)
			{
				HotIcon.spriteName = "ZB_hot3";
			}
			else if (mallgoods.hotflag == 1)
			{
				HotIcon.spriteName = "ZB_hot";
			}
			else if (mallgoods.hotflag == 2)
			{
				HotIcon.spriteName = "ZB_hot4";
			}
			else if (mallgoods.hotflag == 4)
			{
				HotIcon.spriteName = "ZB_hot2";
			}
			else
			{
				HotIcon.gameObject.SetActive(false);
			}

            GoodsIcon.spriteName = goodsdata.IconName;
            LevelIcon.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
            LevelIcon.gameObject.SetActive(true);
            buylv = mallgoods.buylv;
            buyviplv = mallgoods.buyviplv;
            // Only fashion goods get the try-on button, which leads to the model preview in
            // OnUIEvent.
            if (mallgoods.type==(int)GoodsClassID.EGoodsClass_Fashion)
            {
                
                bnt_Try.SetActive(true);

               
            }
            else
            {
                bnt_Try.SetActive(false);
            }
        }
    }
    public void SetCheck(bool bcheck)
    {      
        Check.value = bcheck;
    }

    /// <summary>
    /// Matches by posindex, not by goods index; it returns false when nothing is bound.
    /// </summary>
    public bool CheckSetDate(int id)
    {
        if (_mallgoods != null && _mallgoods.posindex == id)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Limited-stock entries only. Only curnum and the label change, while the hot badge keeps its
    /// previous sprite until InitData runs again.
    /// </summary>
    public void ReSetDate(int num)
    {
        if (_mallgoods != null)
        {
            if (_mallgoods.curnum != -1)
            {
                _mallgoods.curnum = num;
                CurNumber.text = num.ToString();
            }
        }
    }

    /// <summary>
    /// Returns 0 when nothing is bound, so callers cannot tell this apart from a real goods index
    /// of 0.
    /// </summary>
    public int GetGoodsIndex()
    {
        if (_mallgoods != null)
        {
            return (int)_mallgoods.index;
        }        
        
        return 0;
    }

    /// <summary>
    /// Returns the bound instance itself, so changes made by callers are seen by this entry.
    /// </summary>
    public MallGoods GetmallGoods()
    {
        if (_mallgoods != null)
        {
            return _mallgoods;
        }

        return null;
    }

    public override void OnMessageBox(int index, EBtnType btnType)
    {
    }

}



/// <summary>
/// Data for one shop entry. posindex identifies the entry in its list, index is the goods id given
/// to GoodsManager, and curnum -1 means unlimited stock.
/// </summary>
public class MallGoods
{
    public int posindex;
    public uint index;
    public int type;
    public int hotflag;
    public MoneyType pricetype;
    public uint oldprice;
    public uint newprice;
    public int curnum=-1;
    public long npcid;
    public int buylv;
    public int buyviplv;
    public int lasttime;
    public bool isSerect;
}
