/*
 * Runs a quantity dialog that buys one item from a shop or the mall and sends the purchase
 * request. A ShowBuy overload opens the dialog, fills in the name, icons and price, and records
 * which goods object and shop type the order uses. The shop overload sets type 3 and the mall
 * overload sets type 2, and Update uses that type to pick the price for the total. Update reads
 * the input field every frame into Curnum and keeps it within 1..MaxNum. The add, cut and max
 * buttons only rewrite the field. OK builds a ReqShopBuyMessage whose fields depend on ShopType,
 * then closes the window.
 */
using com.game.proto;
using UnityEngine;

/// <summary>
/// 购买界面
/// </summary>
public class UIBuy : UIWindow
{
    private UIInput InNum;

    private long npcid;
    private GoodsData goodsdata;
    private MallGoods buyMallGoods;
    private ShopGoods buyShopGoods;
    /// <summary>
    /// Set by ShowBuy and read by BtnOk to choose how the request is filled; it is Regular until a
    /// ShowBuy runs.
    /// </summary>
    private int ShopType = (int)com.game.proto.ShopType.Regular;

    /// <summary>
    /// Quantity cap: 99 unless ShowBuy passes a stock count other than -1.
    /// </summary>
    private int MaxNum;

    /// <summary>
    /// Quantity sent in the buy request. Update parses it from the input field.
    /// </summary>
    private int Curnum;

    /// <summary>
    /// 2 after the mall ShowBuy and 3 after the shop ShowBuy. Update uses it to choose newprice or
    /// dwPrice. With any other value, including 0 before either call, the total label is left
    /// alone.
    /// </summary>
    private int type;

    private UILabel TotleLabel;

    private UILabel pricelabel;

    private UILabel NameLabel;

    private UISprite GoodsIcon;

    private UISprite GoodsLevel;

    private UISprite LevelIcon;

    private UISprite priceIcon;

    private UISprite totlepriceIcon;

    private bool bInit;

    /// <summary>
    /// Child lookups happen only once. Every call resets the quantity to 1 and the cap to 99, which
    /// is why ShowBuy calls Show before it sets MaxNum.
    /// </summary>
    private void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            TotleLabel = transform.FindChild("AllCostNum").GetComponent<UILabel>();

            pricelabel = transform.FindChild("CostNum").GetComponent<UILabel>();

            NameLabel = transform.FindChild("GoodsName").GetComponent<UILabel>();

            GoodsIcon = transform.FindChild("GoodsIcon").GetComponent<UISprite>();

            GoodsLevel = transform.FindChild("GoodsLevel").GetComponent<UISprite>();

            LevelIcon = transform.FindChild("LevelIcon").GetComponent<UISprite>();

            InNum = transform.FindChild("InputNum").GetComponent<UIInput>();

            priceIcon = transform.FindChild("MoneyIcon").GetComponent<UISprite>();

            totlepriceIcon = transform.FindChild("MoneyIcon1").GetComponent<UISprite>();
        }
        InNum.value = "1";
        MaxNum = 99;
        Curnum = 1;
    }

    /// <summary>
    /// With no goods data, nothing is updated and the previous item's display stays.
    /// </summary>
    void SetInfo()
    {
        if (goodsdata != null)
        {
            // "[-]" is NGUI's end-of-color marker, closing the color that the prefix from
            // GetNameColor opens.
            NameLabel.text = UnitySingleton<DataManager>.Instance.GetNameColor(goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName) + "[-]";

            GoodsIcon.spriteName = goodsdata.IconName;
            // The quality sprite is shown only above white quality; white and lower hide it.
            if (goodsdata.Quality > (int)EQuality.EQ_White)
            {
                GoodsLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
                GoodsLevel.gameObject.SetActive(true);
            }
            else
            {
                GoodsLevel.gameObject.SetActive(false);
            }

            if (goodsdata.UseType == (int)EGoodsUseType.Skill || goodsdata.UseType == (int)EGoodsUseType.Rune ||
                goodsdata.UseType == (int)EGoodsUseType.SkillCard || goodsdata.UseType == (int)EGoodsUseType.HunguFind)
            {
                // Only the four listed use types get a level icon. For example, GoodLevel 1 builds
                // "Icon_0035".
                LevelIcon.spriteName = "Icon_00" + (34 + goodsdata.GoodLevel);
                LevelIcon.MakePixelPerfect();
                LevelIcon.gameObject.SetActive(true);
            }
            else
            {
                LevelIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// InitCompent runs before base.Show, so the input is already reset when the window appears.
    /// </summary>
    public override void Show()
    {
        InitCompent();
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        }
    }

    private void _OnClick(string name)
    {
        switch (name)
        {
            // Add and cut only rewrite the text, and Update parses it on the next frame. For
            // example, Curnum 3 becomes "4", but only while below MaxNum.
            case "Btn_Add":
                {
                    if (Curnum < MaxNum)
                    {
                        InNum.value = (Curnum + 1).ToString();
                    }
                }
                break;
            case "Btn_Cut":
                {
                    if (Curnum > 1)
                    {
                        InNum.value = (Curnum - 1).ToString();
                    }
                }
                break;
            case "Btn_Close":
                {
                    Hide();
                }
                break;
            case "Btn_OK":
                {
                    BtnOk();
                }
                break;
            // Writes 99 even when MaxNum is lower. Update then parses 99, finds it above MaxNum,
            // and rewrites the field to MaxNum (for example 5).
            case "Btn_Max":
                {
                    InNum.value = "99";
                    Curnum = 99;
                }
                break;
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIBUY;
    }

    /// <summary>
    /// Polls the input every frame. An empty field is skipped, so Curnum keeps its last value.
    /// </summary>
    private void Update()
    {
        if (InNum.value != string.Empty)
        {
            if (int.TryParse(InNum.value, out Curnum))
            {
                // Out-of-range input, including 0 or a negative number, is replaced by MaxNum
                // rather than 1. For example, typing 0 with MaxNum 20 gives 20 on the next frame.
                if (Curnum > MaxNum || Curnum <= 0)
                {
                    InNum.value = MaxNum.ToString();
                }
                if (type == 2)
                {
                    // Total is unit price times quantity, for example 30 × 4 = 120.
                    TotleLabel.text = (buyMallGoods.newprice * Curnum).ToString();
                }
                else if (type == 3)
                {
                    TotleLabel.text = (buyShopGoods.dwPrice * Curnum).ToString();
                }
            }
            else
            {
                // Text that is not a whole number is replaced by MaxNum.
                InNum.value = MaxNum.ToString();
            }
        }
    }


    /// <summary>
    /// 显示购买界面(商城指物品)
    /// </summary>
    /// <param name="shopgoods"></param>
    public void ShowBuy(ShopGoods shopgoods, int shoptype, int CurNum)
    {
        // Show runs first, because InitCompent would otherwise overwrite the MaxNum set below.
        Show();
        type = 3;
        buyShopGoods = shopgoods;
        ShopType = shoptype;
        // -1 falls back to the default cap of 99; any other value becomes the cap.
        if (CurNum == -1)
        {
            MaxNum = 99;
        }
        else
        {
            MaxNum = CurNum;
        }
        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(shopgoods.index);

        SetInfo();

        // Picks one sprite for both the unit and total price icons. A money type not listed keeps
        // the sprite names that were set before.
        if (shopgoods.moneytype == MoneyType.Diamonds)
        {
            priceIcon.spriteName = "ZB_diamond";
            totlepriceIcon.spriteName = "ZB_diamond";
        }
        else if (shopgoods.moneytype == MoneyType.Gold)
        {
            priceIcon.spriteName = "ZB_gold";
            totlepriceIcon.spriteName = "ZB_gold";
        }
        else if (shopgoods.moneytype == MoneyType.Contribute)
        {
            // Contribute and Exploit share the same sprite.
            priceIcon.spriteName = "Icon_901";
            totlepriceIcon.spriteName = "Icon_901";
        }
        else if (shopgoods.moneytype == MoneyType.Exploit)
        {
            priceIcon.spriteName = "Icon_901";
            totlepriceIcon.spriteName = "Icon_901";
        }
        else if (shopgoods.moneytype == MoneyType.Essence1)
        {
            priceIcon.spriteName = "ZB_jinghua";
            totlepriceIcon.spriteName = "ZB_jinghua";
        }
        else if (shopgoods.moneytype == MoneyType.TowerIntegral)
        {
            priceIcon.spriteName = "ZB_point";
            totlepriceIcon.spriteName = "ZB_point";
        }
        else if (shopgoods.moneytype == MoneyType.BindDiamonds)
        {
            priceIcon.spriteName = "ZB_diamond2";
            totlepriceIcon.spriteName = "ZB_diamond2";
        }
        // The quantity is reset after SetInfo, so both labels start at the unit price for one
        // item.
        InNum.value = "1";
        Curnum = 1;
        TotleLabel.text = pricelabel.text = shopgoods.dwPrice.ToString();
    }

    /// <summary>
    /// 显示购买界面(商城指物品)
    /// </summary>
    /// <param name="mallgoods"></param>
    public void ShowBuy(MallGoods mallgoods)
    {
        // Show runs first so the cap set below is not reset by InitCompent.
        Show();
        type = 2;
        // Always Retail, so BtnOk takes the mall branch and reads buyMallGoods.
        ShopType = (int)com.game.proto.ShopType.Retail;
        buyMallGoods = mallgoods;
        if (mallgoods.curnum == -1)
        {
            MaxNum = 99;
        }
        else
        {
            MaxNum = mallgoods.curnum;
        }
        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods((int)mallgoods.index);
        SetInfo();
        if (mallgoods.pricetype == MoneyType.Diamonds)
        {
            priceIcon.spriteName = "ZB_diamond";
            totlepriceIcon.spriteName = "ZB_diamond";
        }
        else if (mallgoods.pricetype == MoneyType.Gold)
        {
            priceIcon.spriteName = "ZB_gold";
            totlepriceIcon.spriteName = "ZB_gold";
        }
        else if (mallgoods.pricetype == MoneyType.BindDiamonds)
        {
            priceIcon.spriteName = "ZB_diamond2";
            totlepriceIcon.spriteName = "ZB_diamond2";
        }
        InNum.value = "1";
        Curnum = 1;
        // Only the unit price is set here; Update fills the total from newprice times Curnum.
        pricelabel.text = mallgoods.newprice.ToString();
    }

    /// <summary>
    /// Only the listed ShopType values send a request. Any other value sends nothing, and the
    /// window hides either way.
    /// </summary>
    void BtnOk()
    {
        if (ShopType == (int)com.game.proto.ShopType.Retail)
        {
            ReqShopBuyMessage mallmessage = new ReqShopBuyMessage();
            // A secret item switches the request to the SecretMall shop type; otherwise the Retail
            // type is sent.
            if (buyMallGoods.isSerect)
            {
                mallmessage.shopType = (int)com.game.proto.ShopType.SecretMall;
            }
            else
            {
                mallmessage.shopType = ShopType;
            }
            mallmessage.npcID = 0;
            mallmessage.shopID = buyMallGoods.posindex;
            mallmessage.npcID = buyMallGoods.npcid;
            mallmessage.shopCount = Curnum;
            mallmessage.cost = buyMallGoods.pricetype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(mallmessage, (int)mallmessage.msgID));
        }
        else if (ShopType == (int)com.game.proto.ShopType.Guild || ShopType == (int)com.game.proto.ShopType.Regular)
        {
            // Guild and Regular send the goods' npcid. Every later branch sends npcID 0 and
            // otherwise fills the same fields.
            ReqShopBuyMessage msg = new ReqShopBuyMessage();
            msg.shopType = ShopType;
            msg.npcID = buyShopGoods.npcid;
            msg.shopID = buyShopGoods.posindex;
            msg.shopCount = Curnum;
            msg.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID));
        }
        else if (ShopType == (int)com.game.proto.ShopType.Mystery)
        {
            ReqShopBuyMessage msg = new ReqShopBuyMessage();
            msg.shopType = ShopType;
            msg.npcID = 0;
            msg.shopID = buyShopGoods.posindex;
            msg.shopCount = Curnum;
            msg.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID));
        }
        else if (ShopType == (int)com.game.proto.ShopType.Jungle)
        {
            ReqShopBuyMessage msg = new ReqShopBuyMessage();
            msg.shopType = ShopType;
            msg.npcID = 0;
            msg.shopID = buyShopGoods.posindex;
            msg.shopCount = Curnum;
            msg.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID));
        }
        else if (ShopType == (int)com.game.proto.ShopType.Arena)
        {
            ReqShopBuyMessage msg = new ReqShopBuyMessage();
            msg.shopType = ShopType;
            msg.npcID = 0;
            msg.shopID = buyShopGoods.posindex;
            msg.shopCount = Curnum;
            msg.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID));
        }
        else if (ShopType == (int)com.game.proto.ShopType.Integral)
        {
            ReqShopBuyMessage msg = new ReqShopBuyMessage();
            msg.shopType = ShopType;
            msg.npcID = 0;
            msg.shopID = buyShopGoods.posindex;
            msg.shopCount = Curnum;
            msg.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID));
        }
        else if (ShopType == (int)com.game.proto.ShopType.Demons)
        {
            ReqShopBuyMessage msg = new ReqShopBuyMessage();
            msg.shopType = ShopType;
            msg.npcID = 0;
            msg.shopID = buyShopGoods.posindex;
            msg.shopCount = Curnum;
            msg.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID));
        }
        else if (ShopType == 12 || ShopType == (int)com.game.proto.ShopType.Essence || ShopType == (int)com.game.proto.ShopType.HonorValueShop)
        {
            // 12 is compared as a raw number beside two named types, and all three build the same
            // request.
            ReqShopBuyMessage msg = new ReqShopBuyMessage();
            msg.shopType = ShopType;
            msg.npcID = 0;
            msg.shopID = buyShopGoods.posindex;
            msg.shopCount = Curnum;
            msg.cost = buyShopGoods.moneytype;
            UnitySingleton<NetManager>.Instance.GetGameNet().
            Send(ProtobufSerializer.Instance.
            ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID));
        }
        Hide();
    }

    /// <summary>
    /// OK sends a buy for buyShopGoods with ShopType, quantity and cost but no npcID. Any button
    /// closes the window.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                ReqShopBuyMessage msg = new ReqShopBuyMessage();
                msg.shopType = ShopType;
                msg.shopID = buyShopGoods.posindex;
                msg.shopCount = Curnum;
                msg.cost = buyShopGoods.moneytype;
                UnitySingleton<NetManager>.Instance.GetGameNet().
                Send(ProtobufSerializer.Instance.
                ProtobufSerToBytes<ReqShopBuyMessage>(msg, (int)msg.msgID)); break;
            case EBtnType.Cancel: break;
        }
        Hide();
    }
}
