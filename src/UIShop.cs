/*
 * Builds the shop window. UIShop turns a shop data message into a list of ShopGoods and fills a
 * fixed pool of Shop_Item rows cloned from a template, paging through the list with a drag
 * control. Each Shop_Item draws one goods entry with its price, payment goods and remaining count,
 * and routes a buy click either to a direct buy request or to UIManager.BuyInShop. A second panel
 * holds up to SellMaxNum goods for sale, keeps a running total in the money label's text and sends
 * one sale request for all filled slots. UISkillPanel looks up a child UISkill on first use and
 * forwards show, hide and refresh calls to it.
 */
using System.Collections.Generic;
using UnityEngine;
using proto = com.game.proto;

/// <summary>
/// One pooled row of the shop grid. UIShop rebinds it to different ShopGoods through InitData as
/// the player pages, so every field it sets can still hold a value from the goods it showed before.
/// </summary>
public class Shop_Item : UIWindow
{
    private UILabel NameLabel;          //商品名称
    private UILabel LevelLabel;         //要求等级，级别
    private UILabel PriceLabel;         //钱数量
    private UISprite GoodsIcon;         //商品的Icon图
    private UISprite LevelIcon;         //商品等级，级别表
    private UILabel GoodsLabel;         //玩家可购买的商品数量
    private UISprite PriceIcon;
    private UIToggle Check;             //选中状态
    public ShopGoods ShowGoods;         //显示的商品数据
    private GoodsData goodsdata;
    private bool bInit = false;
    private int CurShopType;
    private UILabel NumLable;           //数量
    /// <summary>
    /// Remaining purchase count for this row. A negative value blanks the count label. BtnBuy
    /// accepts a value above zero or exactly -1, and InitData disables the buy button for -2.
    /// </summary>
    private int CurNum;
    private UISprite topicon;

    private GameObject Btn_buy = null;       //按钮
    private UISprite Btn_buy_bg = null;
    private UILabel PreGradeTip;        //提示，如购买该商品需要先购买前一级别商品

    /// <summary>
    /// Caches the child widgets on first call only. The prefab must have children with exactly
    /// these names.
    /// </summary>
    private void InitCompent()
    {
        if (bInit) return;
        bInit = true;
        Check = transform.GetComponent<UIToggle>();
        NameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
        LevelLabel = transform.FindChild("LevelLabel").GetComponent<UILabel>();
        PriceLabel = transform.FindChild("MoneyLabel").GetComponent<UILabel>();
        GoodsIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        LevelIcon = transform.FindChild("level").GetComponent<UISprite>();
        PriceIcon = transform.FindChild("moneyIcon").GetComponent<UISprite>();
        NumLable = transform.FindChild("numlable").GetComponent<UILabel>();
        topicon = transform.FindChild("TopIcon").GetComponent<UISprite>();
        GoodsLabel = transform.FindChild("GoodsLabel").GetComponent<UILabel>();
        PreGradeTip = transform.FindChild("PreGradeTip").GetComponent<UILabel>();
        Btn_buy = transform.FindChild("Btn_buy").gameObject;
        Btn_buy_bg = Btn_buy.transform.FindChild("bg").GetComponent<UISprite>();
    }

    /// <summary>
    /// The top icon is hidden here and shown again only in the non-negative CostNum branch of
    /// InitData or in ShowAbleToBuyGoodsNumber.
    /// </summary>
    public override void Show()
    {
        InitCompent();
        topicon.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    public void SetBCheck(bool bCheck)
    {
        if (Check != null)
        {
            Check.value = bCheck;
        }
    }

    /// <summary>
    /// Binds the row to a goods entry and redraws it. It looks up table data by shopgoods.index,
    /// then sets the name, price icon, payment label, quality icon, count, buy button state and tip
    /// text. It finishes through ShowGoodsNumLable so that CurNum and the count label agree.
    /// </summary>
    public void InitData(ShopGoods shopgoods, int ShopType)
    {
        CurShopType = ShopType;
        ShowGoods = shopgoods;
        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(shopgoods.index);
        if (goodsdata == null)
            return;   //如果表格数据错误，只：显示该行的空数据，不影响其他项的操作
        Show();
        Check.value = false;
        // The quality color prefix is closed by NGUI's "[-]" tag, so only the name takes the
        // color.
        NameLabel.text = UnitySingleton<DataManager>.Instance.GetNameColor(goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName) + "[-]";
        if (goodsdata.LevelLimit != 0)
        {
            LevelLabel.gameObject.SetActive(false);
            // With a limit of 30 this gives the looked-up string followed by ":30".
            LevelLabel.text = UnitySingleton<DataManager>.Instance.GetString(710019)+":"+ goodsdata.LevelLimit.ToString();
        }
        else
        {
            LevelLabel.gameObject.SetActive(false);
        }

        // Maps the currency type to a price sprite. A type that matches no branch keeps the sprite
        // from the goods this row showed before.
        if (ShowGoods.moneytype == proto.MoneyType.Diamonds)
        {
            PriceIcon.spriteName = "ZB_diamond";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.Gold)
        {
            PriceIcon.spriteName = "ZB_gold";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.Contribute)
        {
            PriceIcon.spriteName = "Icon_901";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.Exploit)
        {
            PriceIcon.spriteName = "Icon_900";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.Essence1)
        {
            PriceIcon.spriteName = "ZB_jinghua";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.TowerIntegral)
        {
            PriceIcon.spriteName = "ZB_point";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.HonorValue)
        {
            PriceIcon.spriteName = "Icon_902";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.LuckyStar)
        {
            PriceIcon.spriteName = "Star";
        }
        else if (ShowGoods.moneytype == proto.MoneyType.MagicStone)
        {
            PriceIcon.spriteName = "Goods_00139";
        }

        PriceLabel.text = shopgoods.dwPrice.ToString();
        // Builds "colored name[-]*count". A payment count of 3 ends the label with "*3". If the
        // payment goods is not found in the table, the label keeps its previous text.
        if (ShowGoods.GoodsPayMent != null)
        {
            GoodsData payGood = UnitySingleton<GoodsManager>.Instance.GetGoods(ShowGoods.GoodsPayMent.goodsModelID);
            if (payGood != null)
            {
                string strpaygoodname = UnitySingleton<DataManager>.Instance.GetNameColor(payGood.Quality) + UnitySingleton<DataManager>.Instance.GetString(payGood.TextName) + "[-]*" + ShowGoods.GoodsPayMent.count.ToString();
                GoodsLabel.text = strpaygoodname;
            }
        }
        else
        {
            GoodsLabel.text = string.Empty;
        }

        GoodsIcon.spriteName = goodsdata.IconName;
        if (goodsdata.Quality <= 0) //品质不大于0，级别表隐藏
        {
            LevelIcon.gameObject.SetActive(false);
        }
        else
        {
            LevelIcon.gameObject.SetActive(true);
            LevelIcon.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
        }

        // CurNum is taken from CostNum before the branches below read it.
        CurNum = ShowGoods.CostNum;
        // Negative counts blank the label. Only -2 grays the button, turns the tip red and turns
        // off the BoxCollider, so the click never reaches OnUIEvent. Other negative values leave
        // the button usable.
        if (ShowGoods.CostNum < 0)
        {
            NumLable.text = string.Empty;
            Helper.LogError("name " + goodsdata.GoodsName);
            if (ShowGoods.CostNum == -2)//军团商店使用，超过了军团商店允许购买的版本条件
            {
                Btn_buy_bg.spriteName = "SK__button5hb";
                PreGradeTip.color = Color.red;
                Btn_buy.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                Btn_buy_bg.spriteName = "ZB_button5";
                PreGradeTip.color = Color.green;
                Btn_buy.GetComponent<BoxCollider>().enabled = true;
            }
        }
        else
        {
            Btn_buy_bg.spriteName = "ZB_button5";
            PreGradeTip.color = Color.green;
            Btn_buy.GetComponent<BoxCollider>().enabled = true;
            NumLable.text = ShowGoods.CostNum.ToString();
            // A count above zero uses the "ZB_hot2" sprite and zero uses "ZB_hot3".
            if (CurNum > 0)
            {
                topicon.spriteName = "ZB_hot2";
            }
            else if (CurNum == 0)
            {
                topicon.spriteName = "ZB_hot3";
            }
            topicon.gameObject.SetActive(true);
        }

        // A non-zero showIndex is a string id for the tip text. Zero hides the tip.
        if (ShowGoods.showIndex != 0)
        {
            PreGradeTip.gameObject.SetActive(true);
            PreGradeTip.text = UnitySingleton<DataManager>.Instance.GetString(ShowGoods.showIndex);
        }
        else
        {
            PreGradeTip.gameObject.SetActive(false);
        }
        // Show has already set bInit by this point, so this call cannot return early.
        ShowGoodsNumLable(CurNum);
    }

    /// <summary>
    /// Redraws the count from ShowGoods.CostNum, but picks the top icon from CurNum. The two can
    /// differ after ShowGoodsNumLable has changed CurNum alone. Rows without goods data or with a
    /// negative count are left as they are.
    /// </summary>
    public void ShowAbleToBuyGoodsNumber()
    {
        if (goodsdata != null)
        {
            if (ShowGoods.CostNum >= 0)
            {
                NumLable.text = ShowGoods.CostNum.ToString();

                if (CurNum > 0)
                {
                    topicon.spriteName = "ZB_hot2";
                }
                else if (CurNum == 0)
                {
                    topicon.spriteName = "ZB_hot3";
                }
                topicon.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Tints the goods icon gray or white.
    /// </summary>
    private void ShowGoodsIconColor(bool bgray)
    {
        if (bgray)
        {
            GoodsIcon.color = Color.gray;
        }
        else
        {
            GoodsIcon.color = Color.white;
        }
    }

    /// <summary>
    /// Updates the count after a purchase, as called from UIShop.ChangeGoodsByBuy. It does nothing
    /// before the first InitCompent. It does not change whether the top icon is shown, so a row
    /// that was hidden for a negative count stays hidden.
    /// </summary>
    public void ShowGoodsNumLable(int num)
    {
        if (!bInit)
            return;
        if (num < 0)
        {
            NumLable.text = string.Empty;
        }
        else
        {
            NumLable.text = num.ToString();
        }
        CurNum = num;
        if (CurNum > 0)
        {
            topicon.spriteName = "ZB_hot2";
        }
        else if (CurNum == 0)
        {
            topicon.spriteName = "ZB_hot3";
        }
    }

    /// <summary>
    /// UIShop.ChangeItemListNum reads this to copy the row's count back into its goods list.
    /// </summary>
    public int CurGoodsNum()
    {
        return CurNum;
    }

    /// <summary>
    /// Any click first checks this row's toggle. "Icon" opens a goods tip that carries the current
    /// count, and "Btn_buy" goes on to BtnBuy.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    if (Check != null)
                    {
                        Check.value = true;
                    }
                    if (name.Equals("Icon"))
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(ShowGoods, ShowType.SHOW_SHOP, CurShopType, false, CurNum);
                    }
                    else if (name.Equals("Btn_buy"))
                    {
                        BtnBuy();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Both branches accept CurNum above zero or exactly -1, and otherwise show tip string 700143.
    /// Goods of type 2 send a ReqShopBuyMessage for a single unit straight to the server. All other
    /// goods go to UIManager.BuyInShop with the current count.
    /// </summary>
    private void BtnBuy()
    {
        if (goodsdata.Type == 2) //装备商品求购
        {
            if (CurNum > 0 || CurNum == -1)
            {
                proto.ReqShopBuyMessage req = new proto.ReqShopBuyMessage();
                req.shopType = CurShopType;
                // The server is given posindex, the entry's shopID from the message, and not the
                // table index.
                req.shopID = ShowGoods.posindex;
                req.shopCount = 1;
                req.cost = ShowGoods.moneytype;
                // npcID is left unset when the goods carry no NPC id.
                if (ShowGoods.npcid != 0)
                {
                    req.npcID = ShowGoods.npcid;
                }
                // The request is serialized with its own msgID before it is sent on the game
                // connection.
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<proto.ReqShopBuyMessage>(req, (int)req.msgID));
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700143));
            }
        }
        else
        {
            if (CurNum > 0 || CurNum == -1)
            {
                UnitySingleton<UIManager>.Instance.BuyInShop(ShowGoods, CurShopType, CurNum);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700143));
            }
        }
    }

    /// <summary>
    /// An OK press is handled, but no action is taken.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                {
                }
                break;
        }
    }
}

/// <summary>
/// Plain holder for one sell slot. Sellgoods is null while the slot is empty.
/// </summary>
public class SellItem
{
    public Goods Sellgoods;
    public UISprite goodsIcon;          //销售物品的Icon图
    public UISprite goodsLevel;         //销售物品级别，品质，用品质图片显示
    public UISprite goodsLevel1;         //销售物品类型，装备显示的是部位
    public UILabel NumLabel;            //数量
}

/// <summary>
/// Shop window with a buy panel (CurPanel 1) and a sell panel (CurPanel 2). InitCompent must run
/// before any panel is shown. Open and InitCompent call it, and HideSell checks bInit.
/// </summary>
public class UIShop : UIWindow
{
    /// <summary>
    /// ItemList is the visible row pool, MaxItemNum long when every clone has a Shop_Item.
    /// GoodsList holds every entry from the last Open and is paged through that pool.
    /// </summary>
    private List<Shop_Item> ItemList = new List<Shop_Item>();
    private List<ShopGoods> GoodsList = new List<ShopGoods>();
    /// <summary>
    /// The left menu type recorded by InitSell, so that Check_Buy can restore the same menu. Show
    /// resets it to 0, which means "use the current type".
    /// </summary>
    private int beforetype = 0;         //记录寄售界面退出信息
    private List<SellItem> SellList = new List<SellItem>();
    private int SellMaxNum = 16;
    private GameObject ShopPanel;
    private GameObject SellPanel;
    private int MaxItemNum = 16;
    /// <summary>
    /// InitCompent overwrites this with MaxItemNum / 4, which is 16 / 4 = 4.
    /// </summary>
    private int PageItemNum = 4;
    private UIDragControl DragControl;          //拖动控制组件
    private UIGrid Grid;
    private Vector3 GridPos;                    //表格坐标
    private UIToggle ShopCheck;

    private int CurPanel = 1;                    //(1)当前:购买界面，(2)寄售界面

    private int CurShopType;

    private UILabel SellMoneyLabel;                 //可获得的钱 
    private UISprite MoneyIcon;
    private GameObject Check_Sell;

    /// <summary>
    /// Clears beforetype so a menu type saved in an earlier session is not reused.
    /// </summary>
    public override void Show()
    {
        base.Show();
        beforetype = 0;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Does nothing until InitCompent has run, because Check_Sell is still unset.
    /// </summary>
    public void HideSell(bool bShow)
    {
        if (bInit)
        {
            Check_Sell.gameObject.SetActive(bShow);
        }
    }

    /// <summary>
    /// Rebuilds GoodsList from a server message and redraws the buy panel. Each entry keeps its
    /// shop id, table index, remaining count and showIndex. The message's NPC id is copied into
    /// every entry.
    /// </summary>
    public void Open(proto.ResShopDataMessage msg)
    {
        InitCompent();                  //资源不确定时，才能显示
        // Clearing first keeps goods from a previous shop out of the new list.
        GoodsList.Clear();
        CurShopType = msg.shopType;
        ShowTitle();
        for (int index = 0; index < msg.goodsList.Count; index++)
        {
            ShopGoods goods = new ShopGoods();
            goods.posindex = msg.goodsList[index].shopID;
            goods.index = msg.goodsList[index].shopIndex;
            // Only the first payment entry and the first goods payment are read. An entry with no
            // payment keeps the default price and currency of a new ShopGoods.
            if (msg.goodsList[index].payment.Count > 0)
            {
                goods.moneytype = msg.goodsList[index].payment[0].cost;
                goods.dwPrice = (uint)msg.goodsList[index].payment[0].costValue;
                if (msg.goodsList[index].goods.Count > 0)
                {                   
                     goods.GoodsPayMent = msg.goodsList[index].goods[0];
                    
                }
                else
                {
                    goods.GoodsPayMent = null;
                }
            }

            goods.CostNum = msg.goodsList[index].costNumber;
            goods.npcid = msg.npcID;//中转站服务NPC的ID
            goods.showIndex = msg.goodsList[index].showIndex;
            GoodsList.Add(goods);
        }
        // Selects the buy tab before the rows are redrawn.
        ShopCheck.value = true;
        InitData();
    }

    /// <summary>
    /// RelayNPC shops use title string 710296, and every other shop type uses 710357.
    /// </summary>
    void ShowTitle()
    {
        switch (CurShopType)
        {
            case (int)proto.ShopType.RelayNPC:
                title.text = UnitySingleton<DataManager>.Instance.GetString(710296);
                break;
            default:
                title.text = UnitySingleton<DataManager>.Instance.GetString(710357);
                break;
        }
    }

    /// <summary>
    /// Switches to the buy panel and binds rows 0..n-1 to the first goods, where n is the smaller
    /// of the two list sizes. Unused rows are hidden only when the goods are fewer. With 20 goods
    /// and 16 rows, rows 0-15 show goods 0-15, and goods 16-19 are reached through OnUpdatePage.
    /// </summary>
    void InitData()
    {
        CurPanel = 1;
        SellPanel.SetActive(false);
        ShopPanel.SetActive(true);
        if (GoodsList.Count <= ItemList.Count)
        {
            for (int i = 0; i < GoodsList.Count; i++)
            {
                ItemList[i].gameObject.SetActive(true);
                ItemList[i].InitData(GoodsList[i], CurShopType);
                ItemList[i].SetBCheck(false);
            }
            for (int i = GoodsList.Count; i < ItemList.Count; i++)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                ItemList[i].gameObject.SetActive(true);
                ItemList[i].InitData(GoodsList[i], CurShopType);
                ItemList[i].SetBCheck(false);
            }
        }

        // Tells the drag control the total count and the page size so it can report page offsets
        // back through OnUpdatePage.
        DragControl.Init(GoodsList.Count, PageItemNum, 0);
        // The SpringPosition is added on first use and then animates the grid back to the position
        // saved in InitCompent.
        if (Grid.transform.GetComponent<SpringPosition>() == null)
        {
            Grid.transform.gameObject.AddComponent<SpringPosition>();
        }
        Grid.transform.GetComponent<SpringPosition>().target = GridPos;
        Grid.repositionNow = true;
    }

    /// <summary>
    /// index is an offset into GoodsList, and row i shows GoodsList[i + index]. With 18 goods and
    /// index 4, rows 0-13 show goods 4-17 and rows 14-15 are hidden.
    /// </summary>
    public override void OnUpdatePage(int index)
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            if ((i + index) < GoodsList.Count)
            {
                ItemList[i].gameObject.SetActive(true);
                ItemList[i].InitData(GoodsList[i + index], CurShopType);
                ItemList[i].SetBCheck(false);
            }
            else
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        DragControl.ReSetItem();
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

    /// <summary>
    /// Row names carry their pool index. Shop rows use a two-digit suffix from InitCompent, so
    /// "Shop_Item03" parses to 3. Sell slots use a plain number, so "Sell_Item12" parses to 12.
    /// Clicking a filled sell slot takes its goods back out.
    /// </summary>
    private void _OnClick(string name)
    {
        int index;
        if (name.IndexOf("Shop_Item") != -1)
        {
            index = int.Parse(name.Replace("Shop_Item", string.Empty));
            ItemList[index].SetBCheck(true);
        }
        else if (name.IndexOf("Sell_Item") != -1)
        {
            index = int.Parse(name.Replace("Sell_Item", string.Empty));
            if (SellList[index].Sellgoods != null)
            {
                DeleteSellGoods(index);
            }
        }
        else
        {
            switch (name)
            {
                case "Check_Buy":
                    {
                        // Runs only when leaving the sell panel. It restores the left menu saved
                        // by InitSell, or uses the current one if none was saved. Types not listed
                        // fall back to UISHOP.
                        if (CurPanel != 1)
                        {
                            int type = 0;
                            if (beforetype != 0)
                            {
                                type = beforetype;
                            }
                            else
                            {
                                type = UnitySingleton<UIManager>.Instance.GetUIPapkage().GetCurType();
                            }
                            if (type == (int)MenuLeftType.GuildShop)
                            {
                                UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.GuildShop);
                            }
                            else if (type == (int)MenuLeftType.UIEssence)
                            {
                                UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.UIEssence);
                            }
                            else if (type == (int)MenuLeftType.ExploitShop)
                            {
                                UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.ExploitShop);
                            }
                            else if (type == (int)MenuLeftType.UIIntegralShop)
                            {
                                UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.UIIntegralShop);
                            }
							else if (type == (int)MenuLeftType.Honor)
							{
								UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.Honor);
							}
                            else if (type == (int)MenuLeftType.LuckyStar)
                            {
                                UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.LuckyStar);
                            }
                            else
                            {
                                UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.UISHOP);
                            }
                            // Copies each row's latest count into GoodsList before InitData
                            // redraws the rows from it. Without this, counts received since Open
                            // would be lost.
                            ChangeItemListNum();
                            InitData();
                        }
                    }
                    break;
                case "Check_Sell":
                    {
                        if (CurPanel != 2)
                        {
                            InitSell();
                        }
                    }
                    break;
                case "Btn_Sell":
                    {
                        BtnSell();
                    }
                    break;
                // The window is hidden first, then the screen to return to is chosen from the shop
                // type: character for GambleShop, trade for Trade, and otherwise the main UI is
                // closed.
                case "Btn_Return":
                    {
                        Hide();
                        if (CurShopType == (int)proto.ShopType.GambleShop)
                        {
                            UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UICHARACTER);
                        }
                        else if (CurShopType == (int)proto.ShopType.Trade)
                        {
                            UnitySingleton<UIManager>.Instance.ShowTrade();
                        }
                        else
                        {
                            UnitySingleton<UIManager>.Instance.CloseUIMain();
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Sends one sale request listing the id and amount of every filled slot. Nothing is sent when
    /// all slots are empty. The slots are not cleared here, because SellClear does that.
    /// </summary>
    private void BtnSell()
    {
        proto.ReqShopSaleMessage req = new proto.ReqShopSaleMessage();
        req.shopType = CurShopType;
        int havecellnum = 0;
        for (int i = 0; i < SellList.Count; i++)
        {
            if (SellList[i].Sellgoods != null)
            {
                proto.SaleGoods msg = new proto.SaleGoods();
                msg.shopID = SellList[i].Sellgoods.ID;
                msg.shopCount = SellList[i].Sellgoods.Amount;
                req.goodsList.Add(msg);
                havecellnum++;
            }
        }
        if (havecellnum != 0)
        {
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<proto.ReqShopSaleMessage>(req, (int)req.msgID));
        }
    }

    /// <summary>
    /// Switches to the sell panel and empties every slot and the total.
    /// </summary>
    private void InitSell()
    {
        CurPanel = 2;
        ShopPanel.SetActive(false);
        SellPanel.SetActive(true);
        // The current menu type must be read before ShowInType switches it to UISELL, or Check_Buy
        // would restore the sell menu.
        beforetype = UnitySingleton<UIManager>.Instance.GetUIPapkage().GetCurType();
        UnitySingleton<UIManager>.Instance.GetUIPapkage().ShowInType(MenuLeftType.UISELL);      //按钮变为出售

        for (int i = 0; i < SellList.Count; i++)
        {
            ClearSellItem(i);
        }
        SellMoneyLabel.text = string.Empty;
    }

    public override void Hide()
    {
        base.Hide();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// An index past the last slot is ignored.
    /// </summary>
    private void ClearSellItem(int index)
    {
        if (index >= SellList.Count)
            return;
        SellList[index].Sellgoods = null;
        SellList[index].goodsIcon.gameObject.SetActive(false);
        SellList[index].goodsLevel.gameObject.SetActive(false);
        SellList[index].goodsLevel1.gameObject.SetActive(false);
        SellList[index].NumLabel.text = string.Empty;
    }

    //添加售卖的物品
    public bool AddSellGoods(Goods goods)
    {
        for (int i = 0; i < SellList.Count; i++)
        {
            if (SellList[i].Sellgoods == null)
            {
                SellList[i].Sellgoods = goods;
                GoodsData goodsdata = goods.GoodsBaseInfo;
                if (goodsdata != null)
                {
                    SellList[i].goodsIcon.gameObject.SetActive(true);
                    SellList[i].goodsIcon.spriteName = goodsdata.IconName;
                    // A quality of zero or less hides the quality icon. Otherwise the icon name
                    // comes from GoodsManager.
                    if (goodsdata.Quality <= 0)
                    {
                        SellList[i].goodsLevel.gameObject.SetActive(false);
                    }
                    else
                    {
                        SellList[i].goodsLevel.gameObject.SetActive(true);
                        if (goodsdata.Quality > 0)
                        {
                            SellList[i].goodsLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
                            SellList[i].goodsLevel.gameObject.SetActive(true);
                        }
                        else
                        {
                            SellList[i].goodsLevel.gameObject.SetActive(false);
                        }
                    }
                    //类型:6表示装备
                    if (goodsdata.UseType == 6)
                    {
                        SellList[i].goodsLevel1.gameObject.SetActive(true);
                        // The type sprite name joins "Icon_00" with 34 plus the goods level, so
                        // level 2 gives "Icon_0036".
                        SellList[i].goodsLevel1.spriteName = "Icon_00" + (34 + goodsdata.GoodLevel);
                        SellList[i].goodsLevel1.MakePixelPerfect();   //保持原始大小比例
                    }
                    else
                    {
                        SellList[i].goodsLevel1.gameObject.SetActive(false);
                    }

                    // An amount of 1 leaves the number label blank.
                    if (goods.Amount != 1)
                    {
                        SellList[i].NumLabel.text = goods.Amount.ToString();
                    }
                    else
                    {
                        SellList[i].NumLabel.text = string.Empty;
                    }

                    // The running total lives only in the label text, and an empty text stands for
                    // no total. With "150" showing, adding 2 goods priced 30 gives "210".
                    if (SellMoneyLabel.text != string.Empty)
                    {
                        SellMoneyLabel.text = (int.Parse(SellMoneyLabel.text) + goods.Amount * goodsdata.Price).ToString();
                    }
                    else
                    {
                        SellMoneyLabel.text = (goods.Amount * goodsdata.Price).ToString();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;   //贩卖界面已满，不能再放到里面
    }

    /// <summary>
    /// Subtracts the slot's value from the total when base info exists and a total is showing. It
    /// asks the package window to drop the goods by ID and then empties the slot. The slot must
    /// hold goods, which _OnClick checks.
    /// </summary>
    private void DeleteSellGoods(int index)
    {
        GoodsData goodsdata = SellList[index].Sellgoods.GoodsBaseInfo;
        if (goodsdata != null)
        {
            if (SellMoneyLabel.text != string.Empty)
            {
                SellMoneyLabel.text = (int.Parse(SellMoneyLabel.text) - SellList[index].Sellgoods.Amount * goodsdata.Price).ToString();
            }
        }

        UnitySingleton<UIManager>.Instance.GetUIPapkage().DeleteSellGoods(SellList[index].Sellgoods.ID);
        ClearSellItem(index);
    }

    /// <summary>
    /// Recomputes the total from scratch over all filled slots, starting from "0". Unlike
    /// AddSellGoods, it writes the amount even when it is 1.
    /// </summary>
    public void UpDateGoodsNum(long goodsid, int num)
    {
        SellMoneyLabel.text = "0";
        for (int i = 0; i < SellList.Count; i++)
        {
            if (SellList[i].Sellgoods != null)
            {
                SellList[i].NumLabel.text = SellList[i].Sellgoods.Amount.ToString();
                GoodsData goodsdata = SellList[i].Sellgoods.GoodsBaseInfo;
                if (goodsdata != null)
                {
                    SellMoneyLabel.text = (int.Parse(SellMoneyLabel.text) + SellList[i].Sellgoods.Amount * goodsdata.Price).ToString();
                }
            }
        }
    }

    public void RefreshGoodsNum(uint goodsindex, int num)
    {
    }

    /// <summary>
    /// For each row index up to the smaller list size, it copies the row's count into GoodsList
    /// only when both refer to the same table index. After paging, rows hold goods from an offset,
    /// so most indices will not match and those entries are left alone.
    /// </summary>
    private void ChangeItemListNum()
    {
        if (GoodsList.Count <= ItemList.Count)
        {
            for (int i = 0; i < GoodsList.Count; i++)
            {
                if (ItemList[i].ShowGoods != null && GoodsList[i] != null && (ItemList[i].ShowGoods.index == GoodsList[i].index))
                {
                    if (GoodsList[i].CostNum != ItemList[i].CurGoodsNum())
                    {
                        GoodsList[i].CostNum = ItemList[i].CurGoodsNum();
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                if (ItemList[i].ShowGoods != null && GoodsList[i] != null && (ItemList[i].ShowGoods.index == GoodsList[i].index))
                {
                    if (GoodsList[i].CostNum != ItemList[i].CurGoodsNum())
                    {
                        GoodsList[i].CostNum = ItemList[i].CurGoodsNum();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Empties every slot and the total, then clears the package window's sell list as well.
    /// </summary>
    public void SellClear()
    {
        for (int i = 0; i < SellList.Count; i++)
        {
            ClearSellItem(i);
        }
        SellMoneyLabel.text = string.Empty;
        UnitySingleton<UIManager>.Instance.GetUIPapkage().ClearSellList();
    }

    //商品商店数量消息
    public void ChangeGoodsByBuy(List<proto.ShopGoodsData> goodlist)
    {
        int infocount = goodlist.Count;
        int itemcount = ItemList.Count;

        for (int i = 0; i < infocount; i++)
        {
            for (int k = 0; k < GoodsList.Count; k++)
            {
                if (GoodsList[k] != null && GoodsList[k].index == goodlist[i].shopIndex)
                {
                    GoodsList[k].CostNum = goodlist[i].costNumber;
                }
            }
            for (int j = 0; j < itemcount; j++)
            {
                if (ItemList[j].ShowGoods != null && ItemList[j].ShowGoods.index == goodlist[i].shopIndex)
                {
                    ItemList[j].ShowGoodsNumLable(goodlist[i].costNumber);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Identifies this window as UIBUY to the UI system.
    /// </summary>
    public override EUIType GetUIType()
    {
        return EUIType.UIBUY;
    }

    private UILabel title;

    /// <summary>
    /// Finds both panels, hides the sell panel and clones the row template MaxItemNum times under
    /// the grid. Only clones that carry a Shop_Item join ItemList. It then binds SellMaxNum sell
    /// slots found by the path "SellList/Sell_Item" plus the index, so the prefab must contain
    /// slots 0 to 15.
    /// </summary>
    private void InitCompent()
    {
        if (bInit) return;
        bInit = true;   //放到一开始，防止卡死
        ShopPanel = transform.FindChild("ShopPanel").gameObject;
        SellPanel = transform.FindChild("SellPanel").gameObject;
        SellPanel.gameObject.SetActive(false);
        DragControl = ShopPanel.transform.FindChild("GoodsPanel").GetComponent<UIDragControl>();
        Grid = DragControl.transform.FindChild("Grid").GetComponent<UIGrid>();
        PageItemNum = MaxItemNum / 4;
        ShopCheck = transform.FindChild("Check_Buy").GetComponent<UIToggle>();

        ItemObj = Grid.transform.FindChild("Shop_Item").gameObject;
        // The template stays inactive and only its clones are used as rows.
        ItemObj.SetActive(false);
        for (int i = 0; i < MaxItemNum; i++)
        {
            GameObject item = GameObject.Instantiate(ItemObj) as GameObject;
            // The two-digit suffix is what _OnClick strips and parses back to a row index.
            item.name = "Shop_Item" + Helper.IntToString(i, 2);
            item.transform.parent = Grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            Shop_Item shopitem = item.GetComponent<Shop_Item>();
            if (shopitem != null)
            {
                ItemList.Add(shopitem);
            }
        }

        for (int i = 0; i < SellMaxNum; i++)
        {
            var obj = SellPanel.transform.Find("SellList/Sell_Item" + i.ToString()).gameObject;
            SellItem item = new SellItem();
            item.Sellgoods = null;
            item.goodsIcon = obj.transform.FindChild("Icon").GetComponent<UISprite>();
            item.goodsLevel = obj.transform.FindChild("level").GetComponent<UISprite>();
            item.goodsLevel1 = obj.transform.FindChild("level1").GetComponent<UISprite>();
            item.NumLabel = obj.transform.FindChild("NumLabel").GetComponent<UILabel>();
            SellList.Add(item);
        }

        SellMoneyLabel = SellPanel.transform.FindChild("MoneyLabel").GetComponent<UILabel>();
        MoneyIcon = SellPanel.transform.FindChild("moneyIcon").GetComponent<UISprite>();

        Check_Sell = transform.FindChild("Check_Sell").gameObject;

        // The grid's starting position is saved so that InitData can spring the grid back to the
        // first page.
        GridPos = Grid.transform.localPosition;
        title = this.transform.FindChild("Title/Label").GetComponent<UILabel>();
    }

    private GameObject ItemObj;
    private bool bInit = false;
}

/// <summary>
/// Thin window around a child UISkill. IsShow records whether the panel was last shown or hidden.
/// </summary>
public class UISkillPanel : UIWindow
{
    private UISkill uiSkill;
    private bool bInit = false;
    public bool IsShow = false;

    public UISkillPanel()
    {
    }

    /// <summary>
    /// Finds the child UISkill on first use only.
    /// </summary>
    void InitCompnent()
    {
        if (bInit) return;
        bInit = true;
        uiSkill = transform.FindChild("UISkill").GetComponent<UISkill>();
    }

    /// <summary>
    /// Default view: the child is shown before the window's own Show.
    /// </summary>
    public override void Show()
    {
        IsShow = true;
        InitCompnent();
        uiSkill.Show();
        base.Show();
    }

    //显示技能
    public void ShowSkillByType(int Type)
    {
        IsShow = true;
        InitCompnent();
        uiSkill.Show(Type);
        base.Show();
    }

    /// <summary>
    /// Switches on the widget name alone, so any event from "Btn_Skill" returns the child to its
    /// default view.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_Skill":
                {
                    uiSkill.Show();
                }
                break;
        }
    }

    //刷新技能
    public void UpdateSkillShow(int sID)
    {
        uiSkill.UpdateSkillShow(sID);
    }
    //刷新所有技能装备状态
    public void UpdateAllSkillEquip()
    {
        uiSkill.UpdateAllSkillEquipState();
    }

    /// <summary>
    /// Hides the child before the window and clears IsShow.
    /// </summary>
    public override void Hide()
    {
        IsShow = false;
        uiSkill.Hide();
        base.Hide();
    }
}
