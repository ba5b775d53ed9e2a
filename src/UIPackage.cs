/*
 * Drives the player's bag window. It keeps a pool of 100 item boxes spread over five 20-slot pages
 * and fills them from the main player's bag or equipped items, according to a numeric list mode
 * held in CurType. ShowInType maps the menu the window is opened beside to a mode. Show then binds
 * the widgets once, builds the box pool once, filters goods in SetShowGoods and lays them out in
 * ShowPage. Later bag changes arrive through ChangeGoods and patch ShowGoods and the boxes in
 * place rather than rebuilding them. Box clicks open tips, feed the sell, resolve or auction
 * panels, or start slot-unlock requests whose confirmations return through OnMessageBox.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game.proto;
using System;
using com.game;

/// <summary>
/// Derives from UIWindow; Show, Hide, OnUIEvent and OnMessageBox override its hooks, so the base
/// window routes clicks and dialog answers here.
/// </summary>
public class UIPackage : UIWindow
{

    /// <summary>
    /// Five pages of 20 slots give the 100 boxes that every loop over GoodsItem assumes; the
    /// checkbox names built in InItCompent only match page counts below ten.
    /// </summary>
    private const int MaxPageNum = 5;

    /// <summary>
    /// Static, so shared by every instance. SetShowGoods writes ceil(count/20) for filtered modes
    /// (23 goods give 2, none give 0) and MaxPageNum for whole-bag and shop modes; modes 2, 3, 4
    /// and 25 leave the previous value.
    /// </summary>
    private static int CurMaxPageNum = MaxPageNum;

    Transform PackageBox;

    UIGrid PackageGrid;

    /// <summary>
    /// Gates Update's page-indicator sync; InShowDataPackage sets it and Hide clears it.
    /// </summary>
    bool ShowCurPage = false;

    Item_PackageBox Box_PackageItem;

    /// <summary>
    /// Grid resting position for the first page; ShowPage offsets it by MoveValue times the page
    /// index, and Hide snaps the grid back here.
    /// </summary>
    Vector3 PackageGridLoginPos = new Vector3(-99f, 48f, 0f);

    /// <summary>
    /// Horizontal distance per page; Show resets it to 450 and InShowDataPackage copies it into
    /// each box's UIDragItem so dragging and paging use the same width.
    /// </summary>
    float MoveValue = 450f;

    UIMainMenu uiMainMenu;

    /// <summary>
    /// GameApp.ServerTime at the last clear-up request; Update divides the elapsed difference by
    /// 1000 to count down the ten-second cooldown.
    /// </summary>
    long ClearupTime = 0;

    bool bClearUpCD = false;

    UILabel ClearUpLabel;
    UISprite ClearBg;

    bool IsGuildShop;

    UISprite Sprite_GoldIocn;

    UILabel BindGemLabel;

    /// <summary>
    /// Set to 1 by Show and Hide and left alone by ShowPage, so CheckGridTime's slot arithmetic
    /// works on page-1 offsets; the page on screen is PlayerManager.CurPage instead.
    /// </summary>
    int CurPage = 1;

    /// <summary>
    /// List mode code read by SetShowGoods, ShowPage, AddGoods, ShowShopNumber and the click
    /// handlers; ShowInType sets it from the menu type, and the toggle buttons switch it between
    /// the equipped list (7) and bag filters.
    /// </summary>
    int CurType = 1;

    UILabel Label_Gem;

    UILabel Label_Gold;

    UILabel Label_Num;

    GameObject objNumShow;

    UILabel Lable_Feat;

    UILabel Lable_Trade;

    GameObject GoldObj;

    GameObject GemObj;

    GameObject BindGemObj;

    GameObject objBaseP;
    GameObject FeatObj;

    GameObject TradeObj;

    /// <summary>
    /// Goods of the current mode, rebuilt by SetShowGoods and patched by AddGoods, DeleteGoods,
    /// ExchangeGoods and AddEquipment; box clicks find their goods here by ID.
    /// </summary>
    List<Goods> ShowGoods = new List<Goods>();

    /// <summary>
    /// Boxes indexed by logical slot: page p, row r, column c is slot 20*p + 5*r + c.
    /// InDataGoodsItem fills every entry, and every loop over it walks all 100.
    /// </summary>
    Item_PackageBox[] GoodsItem = new Item_PackageBox[100];
    /// <summary>
    /// Boxes in the order they were instantiated under the grid; InDataGoodsItem reorders them into
    /// GoodsItem.
    /// </summary>
    List<Item_PackageBox> GoodsItemList = new List<Item_PackageBox>();

    /// <summary>
    /// -1 after a click on an empty slot, otherwise the last clicked box index.
    /// </summary>
    int CurPackageBoxIndex = 0;

    /// <summary>
    /// One indicator per page, found as Position_CurPage/01_Checkbox up to 05_Checkbox.
    /// </summary>
    Transform[] PageCheck = new Transform[MaxPageNum];

    GameObject UnLockTips;

    GameObject CheckEffect;

    /// <summary>
    /// Menu last passed to ShowInType; picks the sub-filter for mode 7, is reused by the
    /// Btn_ShowPackage and Btn_MagicStone clicks, and gates SetStrenghCheck. Hide resets it to
    /// UINULL.
    /// </summary>
    public MenuLeftType showType = MenuLeftType.UINULL;

    /// <summary>
    /// Running slot counter across the five InDataGoodsItem calls; it also becomes the numeric
    /// suffix of each box name that ClickGoods parses back into an index.
    /// </summary>
    int namenumber = 0;

    public bool isShow = false;

    GameObject BtnLeft;

    GameObject BtnRight;

    /// <summary>
    /// Box index waiting on the sell confirmation dialog; OnMessageBox reads it when that dialog
    /// (index -1) is accepted.
    /// </summary>
    int sellindex = -1;
    /// <summary>
    /// IDs of goods already handed to the sell panel; CheckSell, ClearSellList and DeleteSellGoods
    /// keep box sell marks in line with it, and SetShowGoods empties it.
    /// </summary>
    List<long> SellList = new List<long>();

    string strS = string.Empty;

    /// <summary>
    /// Goods ID recorded by SetStrenghCheck(long); 0 means none, and SetShowGoods resets it to 0.
    /// </summary>
    long CurStrenghShow = 0;

    GameObject CheckTyep;
    UIToggle CheckEquip;
    UIToggle CheckShowPackage;
    UIToggle MagicBtn;
    UILabel MagicLable;

    /// <summary>
    /// Contribution value as text, refreshed from DataManager.MyTradeMenber by bShowTrade and
    /// UpTradeData and written to Lable_Trade by several methods.
    /// </summary>
    string sContribute = "0";
    /// <summary>
    /// Last page index applied to the indicator by Update; -1 forces the next Update to apply the
    /// current page again.
    /// </summary>
    int pPoint = -1;
    /// <summary>
    /// Public entry that only binds widgets and refreshes labels, without building or filling
    /// boxes; FindDrug relies on it before filtering.
    /// </summary>
    public void Init()
    {
        InItCompent();
    }
    SpringPosition gridobj;
    /// <summary>
    /// Set by the Btn_ShowPackage click just before ShowInType and cleared by InItCompent, which
    /// Show runs; so it selects the bag filter over the equipped list for that single ShowInType
    /// call only.
    /// </summary>
    private bool bClick = false;
    /// <summary>
    /// Records that InItCompent's child lookups have run; CancelCheck returns early until then.
    /// </summary>
    private bool bInit;
    /// <summary>
    /// On the first call it finds every child widget by path and caches it, so these paths must
    /// match the window's hierarchy. Every call then refreshes capacity, currency, exploit and
    /// contribution labels from the main player and hides the unlock tip.
    /// </summary>
    void InItCompent()
    {
        bClick = false;
        if (!bInit)
        {
            bInit = true;
            uiMainMenu = transform.parent.GetComponent<UIMainMenu>();
            Sprite_GoldIocn = transform.FindChild("Item_Gold/Icon_Gold").GetComponent<UISprite>();
            Label_Gem = transform.FindChild("Item_Gem/Label_Gem").GetComponent<UILabel>();
            Label_Gold = transform.FindChild("Item_Gold/Label_Gold").GetComponent<UILabel>();
            GoldObj = transform.FindChild("Item_Gold").gameObject;
            GemObj = transform.FindChild("Item_Gem").gameObject;
            BindGemObj = transform.FindChild("Item_BindGem").gameObject;
            BindGemLabel = BindGemObj.transform.FindChild("Label_Gem").GetComponent<UILabel>();
            FeatObj = transform.FindChild("Item_Feat").gameObject;
            TradeObj = transform.FindChild("Item_Trade").gameObject;
            Lable_Feat = FeatObj.transform.FindChild("Label_Feat").GetComponent<UILabel>();
            Lable_Trade = TradeObj.transform.FindChild("Label_Trade").GetComponent<UILabel>();

            objNumShow = transform.FindChild("Package_Content").gameObject;
            Label_Num = transform.FindChild("Package_Content/Label_Capacity").GetComponent<UILabel>();

            objBaseP = transform.FindChild("Equip_P").gameObject;

            CheckTyep = transform.FindChild("CheckType").gameObject;
            CheckEquip = CheckTyep.transform.FindChild("Btn_ShowEquip").GetComponent<UIToggle>();
            CheckShowPackage = CheckTyep.transform.FindChild("Btn_ShowPackage").GetComponent<UIToggle>();
            MagicBtn = CheckTyep.transform.FindChild("Btn_MagicStone").GetComponent<UIToggle>();
            MagicLable = MagicBtn.transform.FindChild("Label").GetComponent<UILabel>();
            UnLockTips = transform.FindChild("PackageBox/UnLockTipsPanel/UnLockTips").gameObject;
            // Capacity text is bag goods count over MaxPackegItem, for example 37/40.
            Label_Num.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count + "/" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem.ToString();
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
            Label_Gem.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();

            Lable_Feat.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit.ToString();
            Lable_Trade.text = sContribute;
            for (int i = 0; i < MaxPageNum; i++)
            {
                // A single leading zero is prefixed, giving 01_Checkbox to 05_Checkbox.
                string str = "0" + (i + 1).ToString() + "_Checkbox";
                PageCheck[i] = transform.FindChild("Position_CurPage/" + str);
            }

            BtnLeft = transform.FindChild("Btn_Page_Left").gameObject;
            BtnRight = transform.FindChild("Btn_Page_Right").gameObject;

            ClearUpLabel = objBaseP.transform.FindChild("Btn_ClearUp/Label").GetComponent<UILabel>();
            ClearBg = objBaseP.transform.FindChild("Btn_ClearUp/bg").GetComponent<UISprite>();
            // Suffix appended to the clear-up countdown number in Update.
            strS = UnitySingleton<DataManager>.Instance.GetString(700204);

            bClick = false;
            PackageBox = transform.FindChild("PackageBox");
            PackageGrid = PackageBox.FindChild("PackageGrid").GetComponent<UIGrid>();
            Box_PackageItem = PackageBox.FindChild("Box_PackageItem").GetComponent<Item_PackageBox>();
            gridobj = PackageGrid.GetComponent<SpringPosition>();
        }
        // Refreshed on every call, not just the first, so each Show picks up current currency
        // values.
        Label_Num.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count + "/" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem.ToString();
        Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
        Label_Gem.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
        BindGemLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem.ToString();

        Lable_Feat.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit.ToString();
        Lable_Trade.text = sContribute;
        // InItPackage decides later whether the unlock tip appears again.
        UnLockTips.SetActive(false);
    }
    void SetBtnPos(bool bstorage)
    {
    }

    public void CancelCheck()
    {
        if (!bInit) return;
    }

    /// <summary>
    /// Switches the currency strip: false shows gold, gem and bound gem; true shows only exploit.
    /// Both branches hide the trade counter.
    /// </summary>
    public void bShowFeat(bool b)
    {
        if (!b)
        {
            GoldObj.SetActive(true);
            GemObj.SetActive(true);
            BindGemObj.SetActive(true);
            FeatObj.SetActive(false);
          
            TradeObj.SetActive(false);
        }
        else
        {
            GoldObj.SetActive(false);
            GemObj.SetActive(false);
            BindGemObj.SetActive(false);
            FeatObj.SetActive(true);
           
            TradeObj.SetActive(false);
        }
    }

    /// <summary>
    /// Like bShowFeat but for the trade counter, and it also tells UIManager to show or hide its
    /// sell UI. The true branch refreshes sContribute, but the label text is written later by
    /// InItCompent, ShowInType or UpTradeData.
    /// </summary>
    public void bShowTrade(bool b)
    {
        if (!b)
        {
            GoldObj.SetActive(true);
            GemObj.SetActive(true);
            BindGemObj.SetActive(true);
            FeatObj.SetActive(false);
            TradeObj.SetActive(false);
            UnitySingleton<UIManager>.Instance.HideSell(true);
        }
        else
        {
            // MyTradeMenber is keyed by user ID; without an entry for the main user the previous
            // sContribute stays.
            if(UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainUserID()))
            {
                sContribute = UnitySingleton<DataManager>.Instance.MyTradeMenber[UnitySingleton<PlayerManager>.Instance.GetMainUserID()].uFamilyContribute.ToString();
            }
            GoldObj.SetActive(false);
            GemObj.SetActive(false);
            BindGemObj.SetActive(false);
            FeatObj.SetActive(false);
            TradeObj.SetActive(true);
            UnitySingleton<UIManager>.Instance.HideSell(false);
        }
    }

    public void ChangeFeat()
    {
        Lable_Feat.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit.ToString();
    }

    /// <summary>
    /// Rebuilds ShowGoods for CurType from the main player's bag, or from equipped items in mode 7.
    /// It also empties SellList and CurStrenghShow, so any mode switch drops pending sell picks.
    /// Whole-bag and shop modes copy the bag and sort it; filtered modes test GoodsData fields,
    /// most skipping goods with no GoodsBaseInfo, and only modes 2, 3 and 10 sort their result.
    /// </summary>
    void SetShowGoods()
    {
        ShowGoods.Clear();
        CurStrenghShow = 0;
        SellList.Clear();
        switch (CurType)
        {
            case 1:
                // Copying into a new list lets later sorting and patching of ShowGoods leave
                // PackegGoods untouched; ComperPackegPos orders by bag position.
                ShowGoods = new List<Goods>(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.ToArray());
                ShowGoods.Sort(ComperPackegPos);
                CurMaxPageNum = MaxPageNum;

                break;
            case 2:
                // Modes 2, 3 and 4 keep goods whose GoodsData.Type is 2, 3 and 1 respectively;
                // mode 4 keeps bag order and does not touch CurMaxPageNum.
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    if (tempgoods != null)
                    {
                        if (tempgoods.Type == 2)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                }
                ShowGoods.Sort(ComperPackegPos);
                break;
            case 3:
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {

                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;

                    if (tempgoods != null)
                    {
                        if (tempgoods.Type == 3)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                }
                ShowGoods.Sort(ComperPackegPos);
                break;
            case 4:
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {

                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;

                    if (tempgoods != null)
                    {
                        if (tempgoods.Type == 1)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                }
                break;
            case 5:
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {

                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;

                    if (tempgoods != null)
                    {
                        // Strengthen bag filter: Canstrengthen 1, excluding UseType 8 and
                        // EquipType 13.
                        if (tempgoods.Canstrengthen == 1 && tempgoods.UseType != 8 && tempgoods.EquipType != 13)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                }

                // Page count rounds up: 41 matches give ceil(41/20) = 3.
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 6:
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    if (tempgoods != null)
                    {
                        // Make bag filter: Type 2 goods with bMake 1, excluding EquipType 13.
                        if (tempgoods.Type == 2 && tempgoods.bMake == 1 && tempgoods.EquipType != 13)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 7:
                // Mode 7 lists equipped items, not the bag. The outer test drops UseType 8 and
                // EquipType 13, then showType chooses the extra rule; menus absent from the inner
                // switch add nothing.
                foreach (Goods g in UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerEquipment.Values)
                {
                    GoodsData tempgoods = g.GoodsBaseInfo;
                    if (tempgoods != null && tempgoods.UseType != 8 && tempgoods.EquipType != 13)
                    {
                        switch (showType)
                        {
                            case MenuLeftType.UIMAKE:
                                if (tempgoods != null && tempgoods.bMake == 1)
                                {
                                    ShowGoods.Add(g);
                                }
                                break;
                            case MenuLeftType.UITransmit:
                                if (tempgoods != null && tempgoods.UseType != 8 && tempgoods.EquipType != 11)
                                {
                                    // The transmit menu applies its own left/right level rule and
                                    // adds the goods itself.
                                    SetTransmitGoodsByEquiment(g);
                                }
                                break;
                            case MenuLeftType.UILORDER:
                                if (tempgoods != null && tempgoods.bLorder == 1)
                                {
                                    ShowGoods.Add(g);
                                }
                                break;
                            case MenuLeftType.UISTRENGHTHEN:
                                if (tempgoods.Canstrengthen == 1)
                                {
                                    ShowGoods.Add(g);
                                }
                                break;
                            case MenuLeftType.UIREFINE:
                                if (tempgoods != null && tempgoods.Quality > 1 && tempgoods.UseType != 8 && tempgoods.EquipType != 11)
                                {
                                    ShowGoods.Add(g);
                                }
                                break;
                            case MenuLeftType.UIINALY:
                                if (tempgoods.bNotInlay == 0)
                                {
                                    ShowGoods.Add(g);
                                }
                                break;
                        }
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 8:
                //装备精炼
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    // Refine bag filter: Type 2 above quality 1, excluding UseType 8 and
                    // EquipTypes 11 and 13.
                    if (tempgoods != null && tempgoods.Type == 2 && tempgoods.Quality > 1 && tempgoods.UseType != 8 && tempgoods.EquipType != 13 && tempgoods.EquipType != 11)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }

                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;

            case 11:
                //镶嵌
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    // Only goods whose inlay-hole add-on passes HasAddoninfo with 3 are
                    // candidates, and bNotInlay must be 0.
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].HasAddoninfo(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3))
                    {
                        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo.bNotInlay == 0)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 9:
                //商店消费
                ShowGoods = new List<Goods>(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.ToArray());
                // Shop modes order by the goods' base GoodIndex rather than bag position, though
                // ShowPage still places them by PackegPos.
                ShowGoods.Sort(ComperIndex);
                CurMaxPageNum = MaxPageNum;
                break;
            case 17:
            case 18:
            case 20:
            case 23:
            case 26: //荣誉商店
            case 27: //福星商店
            case 28:
                ShowGoods = new List<Goods>(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.ToArray());
                ShowGoods.Sort(ComperIndex);
                CurMaxPageNum = MaxPageNum;
                break;
            case 10:
                //出售
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    // Only goods whose sell-limit add-on value is 0 may be offered for sale.
                    if (tempgoods != null && tempgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_SELL_LIMIT) == 0)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                ShowGoods.Sort(ComperIndex);
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 12:
                //炼化
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    // Modes 12 and 14 share the UseType 6 and Type 3 test; mode 12 also excludes
                    // EquipType 13.
                    if (tempgoods != null && tempgoods.UseType == 6 && tempgoods.Type == 3 && tempgoods.EquipType != 13)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 13:
                //合成
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    if (tempgoods != null && tempgoods.BCompose == 1)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 14:
                //转化
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    if (tempgoods != null && tempgoods.UseType == 6 && tempgoods.Type == 3)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 24:
                //石头镶嵌显示
                {
                    // A StoneAddLv of 0 lists every UseType 6 goods; any other value keeps only
                    // goods of exactly that level.
                    int nLv = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StoneAddLv;
                    for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                    {
                        GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                        if (tempgoods != null && tempgoods.UseType == 6)
                        {
                            if (nLv == 0 || tempgoods.GoodLevel == nLv)
                            {
                                ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                            }
                        }
                    }
                    CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                }
                break;
            case 15:
                //转珠显示
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    if (tempgoods != null && tempgoods.Type == 3 && tempgoods.UseType == 11 && tempgoods.EquipType != 13)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 16:
                //军令
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    if (tempgoods != null && tempgoods.Type == 2 && tempgoods.bLorder == 1 && tempgoods.EquipType != 13)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 21:
                //分解
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData goodsdata = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    if (goodsdata != null && goodsdata.Resolve == 1)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 22:
                //传承
                SetTransmitGoods();
                CurMaxPageNum = Mathf.CeilToInt((float)ShowGoods.Count / 20);
                break;
            case 25:
                //拍卖出售
                for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
                {
                    GoodsData tempgoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
                    // Auction listing takes unbound goods whose lasthastime is 0; this case leaves
                    // CurMaxPageNum unchanged.
                    if (tempgoods != null && !UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].bBind && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].lasthastime == 0)
                    {
                        ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Mode 7 helper for the transmit menu that decides whether one equipped item is offered to the
    /// UITransmit panel. With no transmit panel open it accepts any UseType 1 item above quality 1.
    /// With one open it requires the panel's curtype as EquipType, skips goods already placed on
    /// either side, and compares the item's upgrade level with the level of the filled side.
    /// </summary>
    void SetTransmitGoodsByEquiment(Goods good)
    {
        int checkid = -1;
        UITransmit tran;
        int level = 0;
        bool bLeft = true;

        if (UnitySingleton<UIManager>.Instance.GetUIForgin() != null && (tran = UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit) != null)
        {
            checkid = tran.curtype;
            if (good.ID == tran.leftgoodid || good.ID == tran.rightgoodid)
            {
                return;
            }
            else if (tran.leftgoodid == 0 && tran.rightgoodid != 0)
            {
                // Left empty and right filled: the level must exceed rightRlv, so with rightRlv 5
                // a level-6 item qualifies and a level-5 item does not.
                level = tran.rightRlv;
                bLeft = false;
            }
            else
            {
                // Otherwise, including both sides empty, the level must not exceed leftSlv:
                // leftSlv 5 accepts levels 0 to 5.
                level = tran.leftSlv;
            }
        }
        GoodsData goodinfo = good.GoodsBaseInfo;

        // Upgrade level taken through GetAddMin on EGAP_UPGRADE_LEVEL with 11.
        int goodLevel = good.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);
        if (checkid == -1)
        {
            if (goodinfo != null && goodinfo.UseType == 1 && goodinfo.Quality > 1)
            {
                ShowGoods.Add(good);
            }
        }
        else
        {

            // The item's EquipType has to match the slot type chosen in the transmit panel.
            if (goodinfo != null && goodinfo.UseType == 1 && checkid == goodinfo.EquipType)
            {
                if (bLeft)
                {
                    if(goodLevel<=level&&goodinfo.Quality>1)
                    {
                        ShowGoods.Add(good);
                    }
                }
                else
                {
                    if(goodLevel>level && goodinfo.Quality>1)
                    {
                        ShowGoods.Add(good);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mode 22 counterpart of SetTransmitGoodsByEquiment that scans the bag with the same
    /// left/right level rules, skipping goods already on either side.
    /// </summary>
    void SetTransmitGoods()
    {
        int checkid = -1;
        UITransmit tran = new UITransmit();
        int level = 0;
        bool bLeft = true;

        if (UnitySingleton<UIManager>.Instance.GetUIForgin() != null && UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit != null)
        {
            tran = UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit;
            checkid = tran.curtype;
            if (tran.leftgoodid == 0 && tran.rightgoodid != 0)
            {
                level = tran.rightRlv;
                bLeft = false;
            }
            else
            {
                level = tran.leftSlv;
            }
        }

        for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count; i++)
        {
            GoodsData goodinfo = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GoodsBaseInfo;
            int goodLevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);
            if (tran != null && (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].ID == tran.leftgoodid || UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i].ID == tran.rightgoodid))
            {
                continue;
            }
            if (checkid == -1)
            {
                if (goodinfo != null && goodinfo.UseType == 1 && goodinfo.Quality > 1)
                {
                    ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                }
            }
            else
            {

                if (goodinfo != null && goodinfo.UseType == 1 && checkid == goodinfo.EquipType)
                {
                    if (bLeft)
                    {
                        if (goodLevel <= level && goodinfo.Quality > 1)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                    else
                    {
                        if (goodLevel > level && goodinfo.Quality > 1)
                        {
                            ShowGoods.Add(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods[i]);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Marks page i by checkmark alpha: all indicators go to 0, then the chosen one to 1; i must be
    /// a valid PageCheck index.
    /// </summary>
    void PageCheckShow(int i)
    {
        for (int k = 0; k < PageCheck.Length; k++)
        {
            PageCheck[k].FindChild("Checkmark").GetComponent<UISprite>().alpha = 0;
        }
        PageCheck[i].FindChild("Checkmark").GetComponent<UISprite>().alpha = 1;
    }

    /// <summary>
    /// Entry point for opening the bag beside another menu. It resets the toggles, records the menu
    /// in UIManager and showType, and maps it to CurType; menus with an equip/bag toggle use mode 7
    /// unless bClick is set, and menus missing from the switch keep the previous CurType. It then
    /// hides the capacity counter for filter and shop modes and calls Show before ShowShopNumber,
    /// because Show's InItCompent writes gold into the label ShowShopNumber reuses for shop
    /// currencies.
    /// </summary>
    public void ShowInType(MenuLeftType type)
    {
        objBaseP.SetActive(true);
        CheckEquip.value = true;
        MagicBtn.gameObject.SetActive(false);
        CheckEquip.gameObject.SetActive(true);
        CheckShowPackage.gameObject.SetActive(true);
        CheckTyep.SetActive(false);
        UnitySingleton<UIManager>.Instance.SetLeftType(type);
        showType = type;
        if (type != MenuLeftType.UISTORAGE)
        {
            SetBtnPos(false);
        }
        else
        {
            SetBtnPos(true);
        }
        switch (type)
        {
            case MenuLeftType.UINULL:
                break;
            case MenuLeftType.UICHARACTER:
                CurType = 1;
                break;
            case MenuLeftType.UIAuctionSellPanel:
                CurType = 25;
                objBaseP.gameObject.SetActive(false);
                break;
            case MenuLeftType.UISTRENGHTHEN:
                objBaseP.SetActive(false);
                CheckTyep.SetActive(true);
                MagicBtn.gameObject.SetActive(true);
                CheckEquip.value = true;
                MagicLable.text = UnitySingleton<DataManager>.Instance.GetString(710244);
                if (!bClick)
                {
                    CurType = 7;
                }
                else
                {
                    CurType = 5;
                }

                break;
            case MenuLeftType.UITransmit:
                if (!bClick)
                {
                    CurType = 7;
                }
                else
                {
                    CurType = 22;
                }
                objBaseP.SetActive(false);
                CheckTyep.SetActive(true);
                CheckEquip.value = true;
                break;
            case MenuLeftType.UIMAKE:
                if (!bClick)
                {
                    CurType = 7;
                }
                else
                {
                    CurType = 6;
                }
                objBaseP.SetActive(false);
                CheckTyep.SetActive(true);
                CheckEquip.value = true;
                break;
            case MenuLeftType.UIREFINE:
                if (!bClick)
                {
                    CurType = 7;
                }
                else
                {
                    CurType = 8;
                }

                objBaseP.SetActive(false);
                CheckTyep.SetActive(true);
                CheckEquip.value = true;
                break;
            case MenuLeftType.UISHOP:

                IsGuildShop = false;
                objBaseP.SetActive(false);
                CurType = 9;
                break;
            case MenuLeftType.GuildShop:
                IsGuildShop = true;
                objBaseP.SetActive(false);
                CurType = 17;
                break;
            case MenuLeftType.UIEssence:
                objBaseP.SetActive(false);
                CurType = 18;
                break;
            case MenuLeftType.UIIntegralShop:
                objBaseP.SetActive(false);
                CurType = 23;
                break;
            case MenuLeftType.UIReslove:
                objBaseP.SetActive(false);
                CurType = 21;
                break;
            case MenuLeftType.ExploitShop:
                objBaseP.SetActive(false);
                CurType = 20;
                break;
            case MenuLeftType.UISELL:
                objBaseP.SetActive(false);
                CurType = 10;
                break;
            case MenuLeftType.UISTORAGE:
                CurType = 1;
                break;
            case MenuLeftType.UIINALY:

                if (!bClick)
                {
                    CurType = 7;
                }
                else
                {
                    CurType = 11;
                }

                CheckTyep.SetActive(true);
                MagicBtn.gameObject.SetActive(true);
                CheckEquip.value = true;
                MagicLable.text = UnitySingleton<DataManager>.Instance.GetString(710005);
                objBaseP.SetActive(false);
                break;
            case MenuLeftType.UICOMPOSE:
                CurType = 13;
                objBaseP.SetActive(false);
                CheckTyep.SetActive(false);

                break;
            case MenuLeftType.UITRANSFORM:
                CurType = 14;
                objBaseP.SetActive(false);
                CheckTyep.SetActive(false);
                break;
            case MenuLeftType.UIStoneAdd:
                CurType = 24;
                MagicBtn.gameObject.SetActive(false);
                CheckEquip.gameObject.SetActive(false);
                CheckShowPackage.gameObject.SetActive(false);
                objBaseP.SetActive(false);
                CheckTyep.SetActive(false);
                break;
            case MenuLeftType.UILORDER:
                if (!bClick)
                {
                    CurType = 7;
                }
                else
                {
                    CurType = 16;
                }
                objBaseP.SetActive(false);
                CheckTyep.SetActive(true);
                CheckEquip.value = true;
                break;
                
            case MenuLeftType.Honor: //荣誉商店
                CurType = 26;
                objBaseP.SetActive(false);
                break;
            case MenuLeftType.LuckyStar:  //福星商店
                CurType = 27;
                objBaseP.SetActive(false);
                break;
            case MenuLeftType.MagicStone:  //随机符印商店
                CurType = 28;
                objBaseP.SetActive(false);
                break;
        }

        // Modes absent from this list, such as 1, 9, 24 and 25, keep the capacity counter visible.
        switch (CurType)
        {
            case 5:
            case 6:
            case 7:
            case 8:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 26:      //荣誉商店
            case 27:      //福星商店
            case 28:
                objNumShow.SetActive(false);
                break;
            default:
                objNumShow.SetActive(true);
                break;
        }

        Show();
        ShowShopNumber();

        Lable_Feat.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit.ToString();
        Lable_Trade.text = sContribute;
    }

    /// <summary>
    /// Reuses the gold icon and label for the currency of the current shop mode (17, 18, 20, 23,
    /// 26, 27 or 28) and falls back to gold otherwise; gem and bound gem are refreshed in every
    /// case.
    /// </summary>
    public void ShowShopNumber()
    {
        if (CurType == 17)
        {
            Sprite_GoldIocn.spriteName = "Icon_901";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.mytradevalue.ToString();
        }
        else if(CurType == 18)
        {
            Sprite_GoldIocn.spriteName = "ZB_jinghua";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pEssence.ToString();
        }
        else if(CurType == 20)
        {
            Sprite_GoldIocn.spriteName = "Icon_900";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit.ToString();   
        }
        else if(CurType == 23)
        {
            Sprite_GoldIocn.spriteName = "ZB_point";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TowerIntegral.ToString();
        }
        else if(CurType == 26)
        {
            Sprite_GoldIocn.spriteName = "Icon_902";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pHonor.ToString();
        }
        else if (CurType == 27)
        {
            Sprite_GoldIocn.spriteName = "Star";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pLuckyStar.ToString();
        }
        else if (CurType == 28)
        {
            Sprite_GoldIocn.spriteName = "Goods_00139";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MagicStone.ToString();
        }
        else
        {
            Sprite_GoldIocn.spriteName = "ZB_gold";
            Label_Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
        }
        Label_Gem.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
        BindGemLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem.ToString();

        Label_Gold.gameObject.SetActive(true);
        Label_Gem.gameObject.SetActive(true);
    }

    /// <summary>
    /// Forces whole-bag mode and rebuilds the display.
    /// </summary>
    public void UpDateInfo()
    {
        CurType = 1;
        Show();
    }

    /// <summary>
    /// Equipped-list view used by the Btn_ShowEquip toggle; it skips Show, so widgets and the box
    /// pool must already exist.
    /// </summary>
    void ShowEquipment()
    {
        CurType = 7;
        SetShowGoods();
        ShowPage(1);
    }

    /// <summary>
    /// Order matters: InItCompent binds widgets, InShowDataPackage makes sure the 100 boxes exist,
    /// SetShowGoods filters, and ShowPage fills boxes, so ShowPage must not run before the pool is
    /// built. PlayerManager.MaxPage becomes 4, the last zero-based page.
    /// </summary>
    public override void Show()
    {
        base.Show();
        MoveValue = 450;
        isShow = true;
        UnitySingleton<PlayerManager>.Instance.MaxPage = MaxPageNum - 1;
        pPoint = -1;
        InItCompent();
        CurPage = 1;

        InShowDataPackage();
        SetShowGoods();
        ShowPage(1);
        gameObject.SetActive(true);
        if (CheckEffect == null)
        {
            // The effect is loaded once, on UIManager's coroutine runner; until LoadEffect
            // finishes, CheckEffect stays null.
            UnitySingleton<UIManager>.Instance.StartCoroutine(LoadEffect());
        }
        else
        {
            CheckEffect.SetActive(false);
        }


    }

    /// <summary>
    /// Resets toggles and paging, and puts the grid back on page 1 both directly and through
    /// SpringPosition's target so a running spring does not pull it away again.
    /// </summary>
    public override void Hide()
    {
        CheckEquip.value = true;
        CheckShowPackage.value = false;
        MagicBtn.value = false;
        ShowCurPage = false;
        isShow = false;
        CurPage = 1;
        pPoint = -1;
        UnitySingleton<PlayerManager>.Instance.CurPage = 0;
        PackageGrid.transform.localPosition = PackageGridLoginPos;
        if (PackageGrid.GetComponent<SpringPosition>() != null)
        {
            PackageGrid.GetComponent<SpringPosition>().target = PackageGridLoginPos;
        }
        ChoosePageCheck(0);

        showType = MenuLeftType.UINULL;
        base.Hide();
    }

    /// <summary>
    /// Highlights page id by hiding its Background and showing every other page's; Hide passes 0.
    /// </summary>
    void ChoosePageCheck(int id)
    {
        int m=PageCheck.Length;
        for (int k = 0; k < m; k++)
        {
            if (k == id)
            {
                PageCheck[k].FindChild("Background").gameObject.SetActive(false);
            }
            else
            {
                PageCheck[k].FindChild("Background").gameObject.SetActive(true);
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                Onclick(name);
                break;
        }
    }

    /// <summary>
    /// Box clicks are recognised by the name prefix and routed to ClickGoods; everything else
    /// matches exact button names.
    /// </summary>
    private void Onclick(string name)
    {
        if (name.IndexOf("Box_PackageItem") != -1)
        {
            ClickGoods(name);
            return;
        }
        ReqShopDataMessage shopReq;
        ReqBackpackListMessage req;
        ReqClearUpBackpackMessage upReq;
        switch (name)
        {
            case "Btn_FastShop":
                // Shop and storage shortcuts are refused with a tip while cross-server;
                // FunctionCanUse decides whether the feature is open.
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(7))
                {
                    shopReq = new ReqShopDataMessage();
                    shopReq.shopType = com.game.proto.ShopType.MyShop;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(shopReq, (int)shopReq.msgID));
                }
                break;
            case "Btn_FastStorage":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(8))
                {
                    req = new ReqBackpackListMessage();
                    req.bagType = 3;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, (int)req.msgID));
                }
                break;
            case "Btn_ClearUp":
                // The cooldown flag and start time are set locally right after sending; Update
                // counts down and clears them after ten seconds.
                if (!bClearUpCD)
                {
                    upReq = new ReqClearUpBackpackMessage();
                    upReq.bagType = 0;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(upReq, (int)upReq.msgID));
                    UnitySingleton<SoundManager>.Instance.PlaySoundForce("beibao_zhengli");
                    bClearUpCD = true;
                    ClearupTime = UnitySingleton<GameApp>.Instance.ServerTime;
                }
                break;
            case "Btn_ShowEquip":
                if (CurType != 7)
                {
                    ShowEquipment();
                    CheckEquip.value = true;
                }
                break;
            case "Btn_ShowPackage":
                // Switching to the bag happens only from the equipped list or modes 8, 12 and 15;
                // bClick makes ShowInType choose the bag filter.
                if (CurType == 7 || CurType == 12 || CurType == 15 || CurType == 8)
                {
                    bClick = true;
                    ShowInType(showType);
                    CheckShowPackage.value = true;
                }
                break;
            case "Btn_MagicStone":
                // Only the inlay and strengthen menus have an alternate mode (12 and 15); Show
                // rebuilds without going through ShowInType, so showType is kept.
                MagicBtn.value = true;
                if (showType == MenuLeftType.UIINALY)
                {
                    if (CurType != 12)
                    {
                        CurType = 12;
                        Show();
                    }
                }
                else
                {
                    if (showType == MenuLeftType.UISTRENGHTHEN)
                    {
                        if (CurType != 15)
                        {
                            CurType = 15;
                            Show();
                        }
                    }
                }
                break;
            case "Btn_smallstage":
                if (uiMainMenu != null)
                {
                    uiMainMenu.Hide();
                }
                UnitySingleton<NetManager>.Instance.SendSmallStageAsk();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns names like Page_02 into 2 and shows that page.
    /// </summary>
    void ClickPage(string name)
    {
        name = name.Replace("Page_0", string.Empty);
        ShowPage(int.Parse(name));
    }

    /// <summary>
    /// Records gID only while the strengthen menu is shown and only when it is nonzero.
    /// </summary>
    public void SetStrenghCheck(long gID)
    {
        if (showType != MenuLeftType.UISTRENGHTHEN)
        {
            return;
        }
        if (gID == 0)
        {
            return;
        }
        CurStrenghShow = gID;
    }

    public void SetStrenghCheck()
    {
        if (CurStrenghShow == 0)
        {
            return;
        }
    }
    /// <summary>
    /// Box name Box_PackageItem27 gives index 27. CheckGridTime runs first, so a click on a locked
    /// slot can start an unlock even though the box is empty and the method then returns. In sell
    /// mode (10), quality 4 or more needs confirmation through OnMessageBox with index -1; lower
    /// quality goes onto the sell list at once.
    /// </summary>
    void ClickGoods(string name)
    {
        sellindex = -1;
        name = name.Replace("Box_PackageItem", string.Empty);
        int index = int.Parse(name);

        CheckGridTime(index);

        // A goodsid of 0 marks an empty box.
        if (GoodsItem[index].goodsid == 0)
        {
            CurPackageBoxIndex = -1;
            return;
        }

        if (CurType != 10)
        {
            // The selection effect is reparented onto the clicked box at its center.
            CheckEffect.transform.parent = GoodsItem[index].transform;
            CheckEffect.transform.localPosition = new Vector3(0, 0, 0);
            CheckEffect.SetActive(true);
        }
        if (CurPackageBoxIndex == -1)
        {
            CurPackageBoxIndex = index;
        }
        else if (CurPackageBoxIndex == index)
        {
        }
        else
        {
            CurPackageBoxIndex = index;
        }

        if (CurType == 10)
        {
            sellindex = index;
            // Quality 4 and above asks first; dialog index -1 ties the answer back to sellindex.
            if (GoodsItem[index].goodsItem.GoodsBaseInfo.Quality >= 4)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(false, -1, string.Format(UnitySingleton<DataManager>.Instance.GetString(710514), GoodsItem[index].goodsItem.DisName), this);
                return;
            }
            AddSellGoods(index);
            CheckEffect.SetActive(false);
        }

        // The goods are found in ShowGoods by ID to decide the follow-up: resolve panel in mode
        // 21, auction tips in 25, ordinary package tips otherwise; sell mode does nothing more
        // here.
        for (int i = 0; i < ShowGoods.Count; i++)
        {
            if (ShowGoods[i].ID == GoodsItem[index].goodsid)
            {
                if (CurType != 10)
                {
                    if (CurType == 21)
                    {
                        var resl = UnitySingleton<UIManager>.Instance.GetReslove();
                        if (resl != null && ShowGoods[i] != null)
                        {
                            // CheckEmpty above 0 means the resolve panel has free room; goods with
                            // inlays are refused with a tip.
                            if (resl.CheckEmpty() > 0 )
                            {
                                if(ShowGoods[i].HaveInlay())
                                {
                                     UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700177));
                                     return;
                                }
                                resl.PutInReslove(ShowGoods[i]);
                            }
                            else
                            {
                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710423));
                            }
                        }
                    }
                    else if (CurType == 25)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(ShowGoods[i], ShowType.SHOW_AuctionSell);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(ShowGoods[i], ShowType.SHOW_PACKAGE);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Acts only in whole-bag mode. Slot = index + (CurPage-1)*20, and a slot at or past
    /// MaxPackegItem is locked. The first locked slot either reports the running unlock timer with
    /// its gem price or starts a timed unlock; later slots offer a paid unlock quoting checknum -
    /// max + 1 slots.
    /// </summary>
    void CheckGridTime(int index)
    {
        if (CurType == 1)
        {
            if (index + (CurPage - 1) * 20 + 1 > UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem)
            {
                if (index + (CurPage - 1) * 20 == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem)
                {
                    // The timer counts as running when the stored end time, in seconds, is after
                    // ServerTime/1000.
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime > 0
                        && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime > UnitySingleton<GameApp>.Instance.ServerTime / 1000)
                    {
                        // The bounds check keeps the lookup inside packetgrids.girds.
                        if (index + (CurPage - 1) * 20 < UnitySingleton<DataManager>.Instance.GridsConfing.packetgrids.girds.Count&&index + (CurPage - 1) * 20 >=0)
                        {
                            string gemstr = UnitySingleton<DataManager>.Instance.GridsConfing.packetgrids.girds[index + (CurPage - 1) * 20].gem.ToString();
                            // Dialog index 1 sends the OK to the ExpandType 2 unlock of the first
                            // locked slot in OnMessageBox.
                            UnitySingleton<UIManager>.Instance.CreateTip(false, 1, UnitySingleton<DataManager>.Instance.GetString(700260, gemstr), this);
                        }
                        return;
                    }
                    else
                    {
                        // No timer running: ask the server to start unlocking the first locked
                        // slot with ExpandType 1.
                        ReqUnlockBoxMessage req = new ReqUnlockBoxMessage();
                        req.ExpandType = 1;
                        req.bagType = 0;
                        req.ExpandPosIndex = (byte)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(req, (int)req.msgID));
                        return;
                    }
                }
                int maxnum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem;
                int checknum = (CurPage - 1) * 20 + index;
                int cost = UnitySingleton<DataManager>.Instance.GetCost(1, maxnum, checknum);
                int sel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem;
                // With MaxPackegItem 40 and a click on slot 42, checknumber is 3 and the dialog
                // index is 42.
                int checknumber = checknum - maxnum + 1;
                string strins = string.Format(UnitySingleton<DataManager>.Instance.GetString(710343), checknumber.ToString(), cost.ToString());
                // Needs strictly more gems than cost; equal gems get the shortfall tip.
                if (sel > cost)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, checknum, strins, this);
                }
                else
                {
                    strins = string.Format(UnitySingleton<DataManager>.Instance.GetString(710389), checknumber.ToString(), cost.ToString());
                    UnitySingleton<UIManager>.Instance.ShowTip(0, strins);
                }
            }
        }
    }

    /// <summary>
    /// Dialog callbacks: index 1 is the timed-slot unlock, an index above 1 is the paid unlock of
    /// that slot, and -1 is the high-quality sell confirmation. Cancel on -1 only closes the
    /// selection effect.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                if (index == 1)
                {
                    ReqUnlockBoxMessage req = new ReqUnlockBoxMessage();
                    req.ExpandType = 2;
                    req.bagType = 0;
                    req.ExpandPosIndex = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(req, (int)req.msgID));
                }
                else if (index > 1)
                {
                    if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                        return;
                    }
                    ReqUnlockBoxMessage req = new ReqUnlockBoxMessage();
                    req.ExpandType = 2;
                    req.bagType = 0;
                    req.ExpandPosIndex = index;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(req, (int)req.msgID));
                }
                else if (index == -1 && sellindex != -1)
                {
                    // Runs only when a sell click set sellindex before the dialog opened.
                    UnitySingleton<UIManager>.Instance.CloseCheckEffect();
                    AddSellGoods(sellindex);
                }
                break;
            case EBtnType.Cancel:
                if (index == -1)
                {
                    UnitySingleton<UIManager>.Instance.CloseCheckEffect();
                }
                break;
        }

    }

    /// <summary>
    /// Incremental update hook, ignored while hidden since Show rebuilds from the bag anyway. Type
    /// 1 replaces, 2 removes, 3 adds a bag item and 4 adds an equipped item.
    /// </summary>
    public void ChangeGoods(Goods goods, int type)
    {
        if (!isShow)
        {
            return;
        }
        switch (type)
        {
            case 1:
                ExchangeGoods(goods);
                break;
            case 2:
                DeleteGoods(goods);
                break;
            case 3:
                AddGoods(goods);
                break;
            case 4:
                AddEquipment(goods);
                break;
        }
    }

    /// <summary>
    /// Replaces the box data and the ShowGoods entry with the same ID; in sell mode UIManager also
    /// receives the new amount.
    /// </summary>
    void ExchangeGoods(Goods goods)
    {
        bool bEx = false;
        for (int i = 0; i < 100; i++)
        {
            if (goods.ID.Equals(GoodsItem[i].goodsid))
            {
                GoodsItem[i].SetData(goods);
                bEx = true;
                break;
            }
        }
        for (int i = 0; i < ShowGoods.Count; i++)
        {
            if (ShowGoods[i].ID.Equals(goods.ID))
            {
                ShowGoods[i] = null;
                ShowGoods[i] = goods;
                break;
            }
        }
        if (CurType == 10)
        {
            UnitySingleton<UIManager>.Instance.UpDateGoodsNum(goods.ID, goods.Amount);
        }
    }

    /// <summary>
    /// Only the equipped list (mode 7) takes the item, placing it in the first empty box.
    /// </summary>
    void AddEquipment(Goods goods)
    {
        if (CurType == 7)
        {
            ShowGoods.Add(goods);
            for (int i = 0; i < 100; i++)
            {
                if (GoodsItem[i].goodsid == 0)
                {
                    GoodsItem[i].SetData(goods);
                    break;
                }
            }
        }
    }

    public void UpShowData()
    {
        if (!isShow)
        {
            return;
        }
        ShowShopNumber();
    }

     /// <summary>
     /// Refreshes sContribute from the main user's trade member entry and writes it, only while
     /// shown.
     /// </summary>
     public void UpTradeData()
    {
        if (!isShow)
        {
            return;
        }
        if(UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainUserID()))
        {
            sContribute = UnitySingleton<DataManager>.Instance.MyTradeMenber[UnitySingleton<PlayerManager>.Instance.GetMainUserID()].uFamilyContribute.ToString();
        }
        Lable_Trade.text = sContribute;
    }

    private void FixUpdate()
    {
    }

    /// <summary>
    /// Each frame it syncs the page indicator to PlayerManager.CurPage when that changes, ticks
    /// cooldown and unlock timers on boxes, and counts down the clear-up button.
    /// </summary>
    void Update()
    {
        // PlayerManager.CurPage has to be a valid indicator index and the window shown.
        if (UnitySingleton<PlayerManager>.Instance.CurPage < PageCheck.Length && ShowCurPage)
        {

            if (PageCheck[UnitySingleton<PlayerManager>.Instance.CurPage] != null )
            {
                if (pPoint != UnitySingleton<PlayerManager>.Instance.CurPage)
                {
                    pPoint = UnitySingleton<PlayerManager>.Instance.CurPage;
                    ChoosePageCheck(UnitySingleton<PlayerManager>.Instance.CurPage);
                }
            }
        }

        for (int i = 0; i < 100; i++)
        {
            // Only boxes with an active cooldown or unlock timer are ticked.
            if (GoodsItem[i].bCD || GoodsItem[i].bGridTime)
            {
                GoodsItem[i].UpCD();
            }
        }
        if (bClearUpCD)
        {
            // Seconds since clear-up, truncated: 3.5 s gives 3, so the label shows 7 followed by
            // strS in red.
            int tempCD  = (int)((UnitySingleton<GameApp>.Instance.ServerTime - ClearupTime)/1000);
            if (10 - tempCD > 0)
            {
                ClearUpLabel.text = "[ff0000]"+(10 - tempCD) + strS+"[-]";
                
            }
            else
            {
                // At ten seconds the button is usable again and its label restored.
                bClearUpCD = false;
                ClearUpLabel.text = UnitySingleton<DataManager>.Instance.GetString(710073);
                
            }
        }
    }

    /// <summary>
    /// Called when the sell panel drops an item: forgets its ID and clears the sell mark on
    /// matching boxes.
    /// </summary>
    public void DeleteSellGoods(long goodsid)
    {
        if (SellList.Contains(goodsid))
        {
            SellList.Remove(goodsid);
        }
        for (int i = 0; i < 100; i++)
        {
            if (GoodsItem[i].goodsid == goodsid)
            {
                GoodsItem[i].SetSell(false);
            }
        }
    }

    /// <summary>
    /// Ignores empty boxes and IDs already in SellList; the ID is recorded and the box marked only
    /// when UIManager.AddSellGoods accepts the goods.
    /// </summary>
    void AddSellGoods(int index)
    {
        if (GoodsItem[index].goodsid != 0)
        {
            for (int i = 0; i < SellList.Count; i++)
            {
                if (SellList[i] == GoodsItem[index].goodsid)
                {
                    return;
                }
            }
            for (int i = 0; i < ShowGoods.Count; i++)
            {
                if (ShowGoods[i].ID == GoodsItem[index].goodsid)
                {
                    bool b = UnitySingleton<UIManager>.Instance.AddSellGoods(ShowGoods[i]);
                    if (b)
                    {
                        SellList.Add(ShowGoods[i].ID);
                        GoodsItem[index].SetSell(true);
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Fills UIManager.ShowDrugGoods with UseType 3 goods the player's level allows, excluding
    /// GoodIndex 50001. It filters whatever SetShowGoods produces for the current CurType, and that
    /// call also empties SellList.
    /// </summary>
    public void FindDrug()
    {
        UnitySingleton<UIManager>.Instance.ShowDrugGoods.Clear();
        Init();
        SetShowGoods();
        for (int i = 0; i < ShowGoods.Count; i++)
        {
            GoodsData goodsdata = ShowGoods[i].GoodsBaseInfo;
            if (goodsdata != null && goodsdata.UseType == 3 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= goodsdata.LevelLimit && goodsdata.GoodIndex != 50001)
            {
                UnitySingleton<UIManager>.Instance.ShowDrugGoods.Add(ShowGoods[i]);
            }
        }
    }

    public int GetCurType()
    {
        return CurType;
    }

    /// <summary>
    /// Waits for the AssetManager download coroutine, then instantiates the effect under this
    /// window at zero offset with unit scale, hides it, and unloads the bundle.
    /// </summary>
    IEnumerator LoadEffect()
    {

        yield return UnitySingleton<UIManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("Newui_beibao", AssetType.Effect));
        CheckEffect = (Instantiate(UnitySingleton<AssetManager>.Instance.GetResource("Newui_beibao", AssetType.Effect))) as GameObject;
        CheckEffect.transform.parent = transform;
        CheckEffect.transform.localPosition = new Vector3(0, 0, 0);
        CheckEffect.transform.localScale = Vector3.one;
        if (CheckEffect != null)
        {
            CheckEffect.SetActive(false);
        }
        UnitySingleton<AssetManager>.Instance.Unload("Newui_beibao", AssetType.Effect);
    }

    public void CloseCheckEffect()
    {
        if (CheckEffect != null)
        {
            CheckEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the box pool on first use: if the grid already has more than one child, only the
    /// indicator is reset. Otherwise 100 copies of the template are parented to the grid with drag
    /// support, InDataGoodsItem maps them into page order, and the grid is asked to reposition.
    /// </summary>
    void InShowDataPackage()
    {
        ShowCurPage = true;
        ChoosePageCheck(0);
        int itemnumber = PackageGrid.transform.childCount;
        if (itemnumber > 1)
        {
            return;
        }
        GoodsItemList.Clear();

        namenumber = 0;

        for (int i = 0; i < 100; i++)
        {
            Item_PackageBox go = Instantiate(Box_PackageItem);
            // Boxes go under the grid, not under the template's own parent.
            go.transform.parent = PackageGrid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.gameObject.SetActive(true);
            go.transform.FindChild("Streng").gameObject.SetActive(false);
            UIDragItem tempitem = go.GetComponent<UIDragItem>();
            if (tempitem != null)
            {
                // Drag items get the grid as spring target and the page width, with type 1 as
                // passed here.
                tempitem.SetSpring(PackageGrid.transform);
                tempitem.MoveValue = MoveValue;
                tempitem.type = 1;
            }
            GoodsItemList.Add(go);
        }
        

        // Five calls map pages 0 to 4, starting at columns 0, 5, 10, 15 and 20.
        for (int i = 0; i < 5; i++)
        {
            InDataGoodsItem(i * 5);
        }
        PackageGrid.repositionNow = true;
    }

    /// <summary>
    /// Maps one page's 20 boxes from creation order to logical slots: row i, column j takes child
    /// 25*i + j + pagenum. For pagenum 5, logical slot 27 (row 1, column 2) takes child 32. In
    /// creation order, each run of 25 children thus holds one row of all five pages, five boxes per
    /// page.
    /// </summary>
    void InDataGoodsItem(int pagenum)
    {
        int index = 0;

        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                index = 25 * i + j + pagenum;
                if(GoodsItemList.Count<index)
                { continue; }
                GoodsItem[namenumber] = GoodsItemList[index];
                GoodsItem[namenumber].transform.name = "Box_PackageItem" + namenumber;

                namenumber++;
            }
        }
    }

    /// <summary>
    /// Refreshes the first box showing this goods ID.
    /// </summary>
    public void UpItemGoods(Goods goods)
    {
        for (int i = 0; i < 100;i++ )
        {
            if (GoodsItem[i].goodsid == goods.ID)
            {
                GoodsItem[i].SetData(goods);
                break;
            }
        }
    }

    /// <summary>
    /// Clears sell marks on boxes for every ID in SellList, then empties it.
    /// </summary>
    public void ClearSellList()
    {
        for (int i = 0; i < SellList.Count; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                if (GoodsItem[j].goodsid == SellList[i])
                {
                    GoodsItem[j].SetSell(false);
                    break;
                }
            }
        }
        SellList.Clear();
    }

    /// <summary>
    /// Starts cooldowns: type 1 matches boxes by the goods OrgName, any other type parses IDType as
    /// an integer and lets each box decide. It stops at the first null box, so nothing happens
    /// before the pool exists.
    /// </summary>
    public void AddCDTime(int Cdtype, string IDType, long usetime)
    {
        if (Cdtype == 1)
        {
            for (int i = 0; i < 100; i++)
            {
                if (GoodsItem[i] == null)
                {
                    return;
                }
                if (GoodsItem[i].goodsItem != null && GoodsItem[i].goodsItem.OrgName.Equals(IDType))
                {
                    GoodsItem[i].SetCoolTimeByID(usetime);
                }
            }

        }
        else
        {
            for (int i = 0; i < 100; i++)
            {
                if (GoodsItem[i] == null)
                {
                    return;
                }
                GoodsItem[i].SetCoolTimeByType(usetime, int.Parse(IDType));
            }
        }
    }

    /// <summary>
    /// Resets all 100 boxes and paints Pack_locked on slots from MaxPackegItem up. Then it shows
    /// either a countdown on the first locked slot while an unlock timer runs, or the unlock tip on
    /// it, visible in mode 1 only.
    /// </summary>
    public void InItPackage()
    {
        UnLockTips.SetActive(false);
        int maxpackage = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem;
        int i;
        for (i = 0; i < maxpackage; i++)
        {
            if (i < 100)
            {
                GoodsItem[i].InitCompnet();
            }
        }
        int lockpackage = 100 - maxpackage;
        if (lockpackage > 0)
        {
            for (int j = maxpackage; j < 100; j++)
            {
                GoodsItem[j].InitCompnet();
                GoodsItem[j].SetIcon("Pack_locked");
            }
        }

        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime > UnitySingleton<GameApp>.Instance.ServerTime / 1000)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime != 0)
            {
                // Remaining seconds = end time minus ServerTime/1000; the total comes from the
                // grid config entry for that slot, or 0 when the config has none.
                int remaintime = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime - (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000);
                int time = 0;
                if (maxpackage < UnitySingleton<DataManager>.Instance.GridsConfing.packetgrids.girds.Count)
                {
                    time = UnitySingleton<DataManager>.Instance.GridsConfing.packetgrids.girds[maxpackage].time;
                }
                GoodsItem[maxpackage].SetGridTime(remaintime, time);
            }
            UnLockTips.SetActive(false);
        }
        else if (maxpackage < 100)
        {
            // The tip is reparented onto the first locked box so it sits and moves with that box.
            UnLockTips.transform.parent = GoodsItem[maxpackage].transform;
            UnLockTips.transform.localPosition = new Vector3(0, 0, 0);
            if (CurType == 1)
            {
                UnLockTips.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows a 1-based page: stores page-1 in PlayerManager.CurPage, moves the grid to LoginPos +
    /// MoveValue*(page-1) on x, resets boxes, then places goods. Page 2 gives x = -99 + 450 = 351.
    /// Position modes use each goods' PackegPos as its slot; other modes fill slots from 0 upward
    /// in list order.
    /// </summary>
    public void ShowPage(int page)
    {
        UnitySingleton<UIManager>.Instance.CancelPublicChoose();
        UnitySingleton<PlayerManager>.Instance.CurPage = page - 1;
        

        // Grid and spring target are set together so SpringPosition does not animate back toward
        // an earlier page.
        PackageGrid.transform.localPosition = (PackageGridLoginPos + new Vector3(MoveValue * UnitySingleton<PlayerManager>.Instance.CurPage, 0, 0));
        if (gridobj != null)
        {
            gridobj.target = (PackageGridLoginPos + new Vector3(MoveValue * UnitySingleton<PlayerManager>.Instance.CurPage, 0, 0));
        }

        int num = ShowGoods.Count;
        // InItPackage clears every box first, so nothing from a previous mode remains.
        InItPackage();

        // Modes placed by bag position; mode 23 is not in this list, so here it fills slots in
        // list order.
        if (CurType == 1 || CurType == 9 || CurType == 10 || CurType == 17 || CurType == 18 || CurType == 19 || CurType == 20 || CurType == 26 || CurType == 27 || CurType == 28)
        {
            int index = 0;
            for (int i = 0; i < ShowGoods.Count; i++)
            {
                index = ShowGoods[i].PackegPos;
                // Positions of 100 or more have no box and are skipped.
                if (index < 100)
                {
                    GoodsItem[index].SetData(ShowGoods[i]);
                }
            }
            CheckSell();
            return;
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                if (i < 100)
                {
                    GoodsItem[i].SetData(ShowGoods[i]);
                }
            }
        }

        if (showType == MenuLeftType.UISTRENGHTHEN )
        {
            SetStrenghCheck();
        }
        CheckSell();
    }

    /// <summary>
    /// Sets each box's sell mark exactly when its goods ID is in SellList; with an empty list every
    /// mark clears.
    /// </summary>
    public void CheckSell()
    {
        for (int i = 0; i < 100; i++)
        {
            if (SellList.Count == 0)
            {
                GoodsItem[i].SetSell(false);
            }
            else
            {
                bool bOk = false;
                for (int j = 0; j < SellList.Count; j++)
                {
                    if (GoodsItem[i].goodsid == SellList[j])
                    {
                        bOk = true;
                        GoodsItem[i].SetSell(true);
                        break;
                    }
                }
                if (!bOk)
                {
                    GoodsItem[i].SetSell(false);
                }
            }

        }
    }

    /// <summary>
    /// Adds a new bag item in place rather than rebuilding. Position modes drop it into its
    /// PackegPos slot, and shop modes also move the spring toward the item's page. Filter modes
    /// apply a rule of their own and take the first empty box. Any other mode leaves the display as
    /// is; the capacity label refreshes in all cases.
    /// </summary>
    void AddGoods(Goods goods)
    {
        GoodsData goodsdata = goods.GoodsBaseInfo;
        if (goodsdata == null)
        {
            return;
        }
        switch (CurType)
        {
            case 1:
                ShowGoods.Add(goods);
                if (CurType == 1)
                {
                    ShowGoods.Sort(ComperPackegPos);
                }
                if (goods.PackegPos < 100)
                {
                    GoodsItem[goods.PackegPos].SetData(goods);
                }
                break;
            case 9:
            case 17:
            case 18:
            case 19:
            case 20:
            case 23:
            case 26:
            case 27:
            case 28:
                ShowGoods.Add(goods);
                if (CurType == 1)
                {
                    ShowGoods.Sort(ComperPackegPos);
                }
                if (goods.PackegPos < 100)
                {
                    GoodsItem[goods.PackegPos].SetData(goods);
                }
                // 20 slots per page, so PackegPos 45 gives page index 2.
                int pagenumber = goods.PackegPos / 20;
                UnitySingleton<PlayerManager>.Instance.CurPage = pagenumber;
                if (PackageGrid.transform.GetComponent<SpringPosition>() != null)
                {
                    PackageGrid.transform.GetComponent<SpringPosition>().target = PackageGridLoginPos - new Vector3(MoveValue * UnitySingleton<PlayerManager>.Instance.CurPage, 0, 0);
                    PackageGrid.transform.GetComponent<SpringPosition>().enabled = true;
                }
                break;
            case 5:
                if (goodsdata.Type != 2)
                {
                    return;
                }
                ShowGoods.Add(goods);
                for (int j = 0; j < 100; j++)
                {
                    if (GoodsItem[j].goodsid == 0)
                    {
                        GoodsItem[j].SetData(goods);
                        break;
                    }
                }
                break;
            case 6:
            case 16:
                if (goodsdata.LevelLimit < 10)
                {
                    return;
                }
                ShowGoods.Add(goods);
                for (int j = 0; j < 100; j++)
                {
                    if (GoodsItem[j].goodsid == 0)
                    {
                        GoodsItem[j].SetData(goods);
                        break;
                    }
                }
                break;
            case 12:
            case 14:
                if (goodsdata.UseType == 6)
                {
                    ShowGoods.Add(goods);
                    for (int j = 0; j < 100; j++)
                    {
                        if (GoodsItem[j].goodsid == 0)
                        {
                            GoodsItem[j].SetData(goods);
                            break;
                        }
                    }
                }
                break;
            case 13:
                if (goodsdata.BCompose == 1)
                {
                    ShowGoods.Add(goods);
                    for (int j = 0; j < 100; j++)
                    {
                        if (GoodsItem[j].goodsid == 0)
                        {
                            GoodsItem[j].SetData(goods);
                            break;
                        }
                    }
                }
                break;
            case 21:
                if (goodsdata.Resolve == 1)
                {
                    ShowGoods.Add(goods);
                    for (int j = 0; j < 100; j++)
                    {
                        if (GoodsItem[j].goodsid == 0)
                        {
                            GoodsItem[j].SetData(goods);
                            break;
                        }
                    }
                }
                break;
        }
        goodsdata = null;
        Label_Num.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count + "/" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem.ToString();
    }

    /// <summary>
    /// Clears the box, hides the selection effect if it sits on that box, and removes the goods
    /// from ShowGoods; sell mode then rebuilds through Show. Above level 6, removing an item whose
    /// OrgName contains the substring shared by the listed names shows a tip when GetGoods finds
    /// none of those nine names.
    /// </summary>
    void DeleteGoods(Goods goods)
    {
        for (int i = 0; i < 100; i++)
        {
            if (goods.ID.Equals(GoodsItem[i].goodsid))
            {
                GoodsItem[i].InitCompnet();
                if (CheckEffect.transform.parent == GoodsItem[i].transform)
                {
                    CheckEffect.gameObject.SetActive(false);
                }
                break;
            }
        }
        for (int i = 0; i < ShowGoods.Count; i++)
        {
            if (ShowGoods[i].ID.Equals(goods.ID))
            {
                ShowGoods.RemoveAt(i);
                break;
            }
        }
        if (CurType == 10)
        {
            Show();
        }
        Label_Num.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count + "/" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem.ToString();
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel > 6 &&
            goods.OrgName.IndexOf("治疗药水") != -1 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("中级治疗药水") == null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("次级治疗药水") == null
            && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("初级治疗药水") == null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("高级治疗药水") == null
            && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("优质治疗药水") == null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("强效治疗药水") == null
            && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("特效治疗药水") == null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("超级治疗药水") == null
            && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("神效治疗药水") == null)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700203));
        }
    }

    /// <summary>
    /// Type 1 reacts to an unlock: clears boxes from the old MaxPackegItem up to maxpos, moves the
    /// unlock tip to slot maxpos, and builds the capacity label from maxpos. Any other type starts
    /// the countdown on slot maxpos from nUnlockRemainTime.
    /// </summary>
    public void UpBoxLock(int type, int maxpos)
    {
        UnLockTips.SetActive(false);
        if (type == 1)
        {
            int maxpackage = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem;
            // GoodsItem entries are null only before the pool is built, in which case this returns
            // early.
            for (int k = maxpackage; k < maxpos; k++ )
            {
                if (GoodsItem[k] == null)
                {
                    return;
                }
                GoodsItem[k].ClearInfo();
            }
            if (maxpos < 100)
            {
                UnLockTips.transform.parent = GoodsItem[maxpos].transform;
                UnLockTips.transform.localPosition = new Vector3(0, 0, 0);
                UnLockTips.SetActive(true);
            }

            Label_Num.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegGoods.Count + "/" + maxpos.ToString();
        }
        else
        {
            int remain= UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime - (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000);
            if (maxpos < 100)
            {
                GoodsItem[maxpos].SetGridTime(remain);
            }
        }

    }

    /// <summary>
    /// Greys or restores the icon of the first box holding the ID.
    /// </summary>
    public void GrayShow(long id, bool bo)
    {
        for (int i = 0; i < 100; i++)
        {
            if (id == GoodsItem[i].goodsid)
            {
                if (GoodsItem[i].sprIcon != null)
                {
                    if (bo)
                    {
                        GoodsItem[i].sprIcon.color = Color.grey;
                    }
                    else
                    {
                        GoodsItem[i].sprIcon.color = Color.white;
                    }
                }

                break;
            }
        }
    }

    /// <summary>
    /// Returns the index of the box holding the ID, or 0 when none does, which reads the same as a
    /// match in slot 0.
    /// </summary>
    public int GetGoodsPos(long goodsid)
    {
        for (int i = 0; i < GoodsItem.Length; i++)
        {
            if (GoodsItem[i].goodsid == goodsid)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Sort comparer by GoodsBaseInfo.GoodIndex, ascending. It never returns 0, so equal indices
    /// still compare as unequal, and null goods or base info log an error and compare as larger.
    /// </summary>
    private int ComperIndex(Goods a, Goods b)
    {
        if (a == null || b == null)
        {
            Helper.LogError("a或b为空");
            return 1;
        }
        if (a.GoodsBaseInfo == null || b.GoodsBaseInfo == null)
        {
            Helper.LogError("a或b的GoodsBaseInfo为空");
            return 1;
        }
        int _a = a.GoodsBaseInfo.GoodIndex;
        int _b = b.GoodsBaseInfo.GoodIndex;
        return _a >= _b ? 1 : -1;
    }

    /// <summary>
    /// Ascending by PackegPos; like ComperIndex it never reports equality.
    /// </summary>
    private int ComperPackegPos(Goods a, Goods b)
    {
        return (a.PackegPos) >= (b.PackegPos) ? 1 : -1;
    }
}
