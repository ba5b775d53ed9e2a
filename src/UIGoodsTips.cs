/*
 * Shows a tooltip window for one item, either a live inventory instance (Goods) or a static item
 * definition (GoodsData), and turns button presses on it into UI actions and server requests.
 * Callers enter through a ShowGoodsTips overload. It runs InitCompent to cache or reset the child
 * widgets, stores the item, the ShowType context and any shop fields, then calls Show. Show fills
 * the panel with InitDataFromSrever when an instance is held and with InitGoodsDataFromXml
 * otherwise, stacking the visible sections downward along StartLine; InitKey and InitPackageKey
 * then set the bottom buttons from the context and the open left-hand menu, and InitBgDynamic
 * sizes the background last. Clicks reach Onclick through OnUIEvent, and confirmation tips created
 * with this window as owner are matched in OnMessageBox by the same string id. Update counts down
 * a time-limited instance once per minute and rewrites the attack-value label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGoodsTips : UIWindow
{
    /// <summary>
    /// Number of star sliders. Strat and InlayIcon are both sized 5 and every loop over them uses
    /// the literal 5, so all three must stay equal.
    /// </summary>
    private const int MaxStrat = 5;

    /// <summary>
    /// Seconds of frame time left before Update's next one-minute tick. It is reset to 60 after
    /// each tick and whenever InitDataFromSrever starts a new countdown, so a fresh item always
    /// waits a full minute before its first change.
    /// </summary>
    private float cdtime = 60f;

    /// <summary>
    /// Five star sliders found under Startgroup by InitCompent. SetStart sets the first N of them
    /// to full and the rest to empty.
    /// </summary>
    private UISlider[] Strat = new UISlider[5];

    /// <summary>
    /// Window positions used by InitKey. The left position is used for package, quest, mall and
    /// shop contexts, and the right position for most others. SHOW_COMPER uses left shifted by 220
    /// on x, which gives (0, 0, 180).
    /// </summary>
    private Vector3 left = new Vector3(-220f, 0f, 180f);

    private Vector3 right = new Vector3(220f, 0f, 180f);

    private Vector3 start = Vector3.zero;

    /// <summary>
    /// Live item instance being shown. Non-null makes Show take InitDataFromSrever and null makes
    /// it take InitGoodsDataFromXml. The static-data overloads and Hide both set it to null, so a
    /// later static display never reuses an old instance.
    /// </summary>
    private Goods showgoods;

    /// <summary>
    /// Item held while the 720373 confirmation is open. OnMessageBox equips it on OK and then
    /// clears it, so it only lives for the length of that one dialog.
    /// </summary>
    private Goods changeModel_ShowGoods;

    /// <summary>
    /// Static definition of the shown item; for an instance it is that instance's GoodsBaseInfo.
    /// Nearly every branch in the layout and click handling reads its Type, UseType, EquipType or
    /// Quality, so it must be set before Show runs.
    /// </summary>
    private GoodsData goodsdata;

    /// <summary>
    /// Shop entry, shop type and stock passed to the ShopGoods overload. ClickInShop and the 700246
    /// purchase confirmation read them later. A stock of -1 passes the same availability test as a
    /// positive count, and any other value of zero or less is treated as sold out.
    /// </summary>
    private ShopGoods Shop_Goods;

    private int ShopType;

    private int ShopNum;

    /// <summary>
    /// Context the window was opened from. Show, InitKey, both data fillers and Onclick all switch
    /// on it. Hide resets it to SHOW_COMPER.
    /// </summary>
    private ShowType CurType;

    private GameObject table;

    private UISprite bg;

    private GameObject StartObj;

    private GameObject Bottom;

    private GameObject Top;

    private UISprite goodsIcon;

    private UISprite LevelIcon;

    private GameObject Label_bEquip;

    private UILabel Lable_AckValue;

    /// <summary>
    /// Remaining seconds of a time-limited instance, computed in InitDataFromSrever. Update lowers
    /// it by 60 once per minute while it is positive; zero or below means no countdown.
    /// </summary>
    private long TimeUseLimit;

    /// <summary>
    /// Attack value last shown. Update keeps it here so it can rebuild the countdown text without
    /// reading the item again.
    /// </summary>
    private int ackvalue;

    private UIPanel infopanel;

    /// <summary>
    /// Info panel position and clip region, recorded on the first InitCompent call. Every later
    /// call restores them, which undoes any drag-scrolling left over from the previous item.
    /// </summary>
    private Vector3 Panelstratpos;

    private Vector4 PanelV4;

    private UILabel BBindLabel;

    private UIMagcChange uiMagc;

    private UILabel MagcLabel;

    private UILabel OccLabel;

    private GameObject SaleObj;

    private UILabel LastTimeLabel;

    private GameObject StrateGroup;

    private UILabel BtnLabel1;

    private UILabel BtnLabel2;

    private UILabel BtnLabel3;

    /// <summary>
    /// Collider on the content table, rebuilt by InitBgDynamic to measure content height. Hide
    /// destroys it so that the next Show measures the new content afresh.
    /// </summary>
    private BoxCollider tableBox;

    /// <summary>
    /// False until InitCompent has looked up all child widgets. After that, InitCompent only resets
    /// the cached widgets instead of searching again.
    /// </summary>
    private bool bInit;

    private UILabel InlayLabel;

    private UIGoodsComper Comper;

    /// <summary>
    /// Set when the compare panel is showing the equipped item. InitKey then forces the window to
    /// the right position; when it is false, InitKey hides the compare panel.
    /// </summary>
    private bool bComper;

    private UIUseGoods UseGoos;

    private UIAuctionSellNumber uiAuctionSellNumber;

    /// <summary>
    /// Cooldown flag refreshed by CheckCD when the window opens. Btn1PackageClick checks it again
    /// when set, because the cooldown can run out while the window stays open.
    /// </summary>
    private bool bCD;

    private GameObject GoodsInfo;

    private GameObject BtnRemove;

    private GameObject BtnDecompose;

    private GameObject BtnShowChat;

    private GameObject BtnCutOff;

    private GameObject BtnSellAuction;

    private UISprite goodsBg;

    private Transform BaseAttributeTran;

    private Transform AddAttributeTran;

    private Transform InlayAttributeTran;

    private Transform SuitAttributeTran;

    private UILabel SuitLabel;

    private UILabel SuitTitleLabel;

    private GameObject Inlay;

    private UILabel InlayNumLabel;

    private UILabel Label_Base;

    private UILabel Label_Add;

    private UILabel Label_Name;

    private UILabel Label_type;

    private UILabel Label_levelLimit;

    private UILabel Label_Desc;

    private UILabel AddMaxLabel;

    private Transform ButtonsTran;

    private UISprite[] InlayIcon = new UISprite[5];

    private Transform StartLine;

    private UILabel LabelFrom;

    private GameObject GoodFrom;

    private GameObject GoodPrice;

    private UILabel Label_Sale;

    private GameObject Btn1;

    private GameObject Btn2;

    private GameObject Btn3;

    private GameObject MagChange;

    private UILabel MagLabel;

    /// <summary>
    /// Server time of the last chat share that was allowed. Zero means none yet, and CheckSendTime
    /// lets that case through at once.
    /// </summary>
    private long OldSendTime;

    private List<Transform> showtranlist = new List<Transform>();

    /// <summary>
    /// Remaining time of a static shop item in seconds, taken from the lasttime argument times 60.
    /// A nonzero value adds the red time text in InitGoodsDataFromXml.
    /// </summary>
    private int shoplasttime;

    /// <summary>
    /// Rebuilds the whole window for the current showgoods, goodsdata and CurType. Callers set
    /// those fields first, and InitCompent must already have run so every widget reference exists.
    /// </summary>
    public override void Show()
    {
        this.UseGoos.gameObject.SetActive(false);
        this.StrateGroup.SetActive(false);
        // An instance carries its own addons, inlays and time limit, so it takes the server-data
        // path. A bare definition takes the static path.
        if (this.showgoods != null)
        {
            this.InitDataFromSrever();
        }
        else
        {
            this.InitGoodsDataFromXml();
        }
        base.Show();
        // Puts the scrolled info panel back at its resting position before the layout pass.
        // InitBgDynamic sets the same target again afterwards.
        this.infopanel.transform.localPosition = new Vector3(0f, 76f, 0f);
        this.InitKey();
        this.CheckCD();
        // Sizing runs last so the colliders it builds measure the final set of visible sections
        // and bottom rows.
        this.InitBgDynamic();
        // Turning the panel off and on makes Unity run its disable and enable handling after the
        // new content has been laid out.
        this.infopanel.gameObject.SetActive(false);
        this.infopanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// When the window is showing, clears the item state and the measuring collider before the base
    /// hide. When it is not showing, only the base hide runs.
    /// </summary>
    public override void Hide()
    {
        if (!this.showWindow)
        {
            base.Hide();
        }
        else
        {
            this.showgoods = null;
            this.goodsdata = null;
            this.CurType = ShowType.SHOW_COMPER;
            // InitBgDynamic adds a fresh collider on the next Show, so the old one is destroyed
            // here.
            UnityEngine.Object.Destroy(this.tableBox);
            this.infopanel.transform.localPosition = new Vector3(0f, 76f, 0f);
            this.bComper = false;
            if (UnitySingleton<UIManager>.Instance.GetLeftType() == MenuLeftType.UISTRENGHTHEN)
            {
                UnitySingleton<UIManager>.Instance.SetStrenghCheck();
            }
            base.Hide();
        }
    }

    /// <summary>
    /// On the first call, looks up every child widget by hierarchy path and caches it. On later
    /// calls, resets the cached widgets that a previous item may have left visible, labelled or
    /// scrolled. Every ShowGoodsTips overload runs it before storing the new item and calling Show.
    /// </summary>
    private void InitCompent()
    {
        // Restoring the recorded position and clip region undoes scrolling from the previous item.
        // The side buttons and illusion widgets are hidden so only the new item's choices
        // reappear.
        if (this.bInit)
        {
            this.GoodsInfo.SetActive(true);
            this.infopanel.transform.localPosition = this.Panelstratpos;
            this.infopanel.baseClipRegion = this.PanelV4;
            this.infopanel.clipOffset = new Vector2(0f, 2f);
            this.LastTimeLabel.gameObject.SetActive(false);
            this.BtnDecompose.SetActive(false);
            this.BtnRemove.SetActive(false);
            this.BtnShowChat.SetActive(false);
            this.BtnSellAuction.SetActive(false);
            this.BBindLabel.text = string.Empty;
            this.MagChange.SetActive(false);
            this.uiMagc.gameObject.SetActive(false);
        }
        else
        {
            this.bInit = true;
            // Each path must exist in the prefab. Find and FindChild return null for a missing
            // child, and the chained GetComponent or gameObject access then throws.
            this.bg = base.transform.FindChild("UIGoodsInfo/bg1").GetComponent<UISprite>();
            this.Top = base.transform.FindChild("UIGoodsInfo/Top").gameObject;
            this.goodsIcon = this.Top.transform.FindChild("good/GoodsIcon").GetComponent<UISprite>();
            this.goodsBg = this.Top.transform.FindChild("good/bg").GetComponent<UISprite>();
            this.Label_levelLimit = this.Top.transform.FindChild("BaseInfo/levellimit").GetComponent<UILabel>();
            this.Label_type = this.Top.transform.FindChild("BaseInfo/type").GetComponent<UILabel>();
            this.Lable_AckValue = this.Top.transform.FindChild("BaseInfo/AttackValue").GetComponent<UILabel>();
            this.BBindLabel = this.Top.transform.FindChild("BaseInfo/BBindLabel").GetComponent<UILabel>();
            this.Label_bEquip = this.Top.transform.FindChild("bEquip").gameObject;
            this.LevelIcon = this.Top.transform.FindChild("BaseInfo/level").GetComponent<UISprite>();
            this.Label_Name = this.Top.transform.FindChild("BaseInfo/Base_Label").GetComponent<UILabel>();
            this.MagcLabel = this.Top.transform.FindChild("BaseInfo/MagcLabel").GetComponent<UILabel>();
            this.OccLabel = this.Top.transform.FindChild("BaseInfo/OccLabel").GetComponent<UILabel>();
            this.infopanel = base.transform.FindChild("UIGoodsInfo/InfoPanel").GetComponent<UIPanel>();
            // Recorded once, before any scrolling, so later calls can restore the original
            // placement and clip.
            this.Panelstratpos = this.infopanel.transform.localPosition;
            this.PanelV4 = this.infopanel.baseClipRegion;
            this.table = base.transform.Find("UIGoodsInfo/InfoPanel/Table").gameObject;
            this.StartObj = this.table.transform.FindChild("StartObj").gameObject;
            this.StartLine = this.table.transform.FindChild("StartLine");
            this.BaseAttributeTran = this.table.transform.FindChild("BaseAttributeTran");
            this.Label_Base = this.BaseAttributeTran.FindChild("BaseLabel").GetComponent<UILabel>();
            this.AddAttributeTran = this.table.transform.FindChild("AddAttributeTran");
            this.Label_Add = this.AddAttributeTran.FindChild("AddLabel").GetComponent<UILabel>();
            this.AddMaxLabel = this.AddAttributeTran.FindChild("AddMaxLabel").GetComponent<UILabel>();
            this.StrateGroup = this.AddAttributeTran.FindChild("Startgroup").gameObject;
            for (int i = 0; i < 5; i++)
            {
                // Slider names are built from the literal prefix plus an index from 0 to 4.
                this.Strat[i] = this.StrateGroup.transform.FindChild(" start" + i).GetComponent<UISlider>();
            }
            // InlayAttributeTran and Inlay point at the same child: one holds its Transform and
            // the other its GameObject.
            this.InlayAttributeTran = this.table.transform.FindChild("Inlay").transform;
            this.Inlay = this.table.transform.FindChild("Inlay").gameObject;
            for (int j = 0; j < 5; j++)
            {
                this.InlayIcon[j] = this.InlayAttributeTran.FindChild("Icon" + j).GetComponent<UISprite>();
            }
            this.InlayLabel = this.InlayAttributeTran.FindChild("propLabel").GetComponent<UILabel>();
            this.InlayNumLabel = this.InlayAttributeTran.FindChild("xiangLabel").GetComponent<UILabel>();
            this.SuitAttributeTran = this.table.transform.FindChild("SuitAttributeTran");
            this.SuitLabel = this.SuitAttributeTran.FindChild("propLabel").GetComponent<UILabel>();
            this.SuitTitleLabel = this.SuitAttributeTran.FindChild("titleLabel").GetComponent<UILabel>();
            this.Label_Desc = this.table.transform.FindChild("DescLabel").GetComponent<UILabel>();
            this.Bottom = base.transform.FindChild("UIGoodsInfo/Bottom").gameObject;
            this.ButtonsTran = this.Bottom.transform.FindChild("Buttons");
            this.Btn1 = this.Bottom.transform.FindChild("Buttons/Btn_1").gameObject;
            this.Btn2 = this.Bottom.transform.FindChild("Buttons/Btn_2").gameObject;
            this.Btn3 = this.Bottom.transform.FindChild("Buttons/Btn_3").gameObject;
            this.LabelFrom = this.Bottom.transform.FindChild("from/From").GetComponent<UILabel>();
            this.GoodFrom = this.Bottom.transform.FindChild("from").gameObject;
            // The origin row, price row and optional side buttons start hidden. The data fillers
            // and ShowGoodsTips turn on only the ones the current item needs.
            this.GoodFrom.SetActive(false);
            this.GoodPrice = this.Bottom.transform.FindChild("price").gameObject;
            this.GoodPrice.SetActive(false);
            this.BtnLabel1 = this.Btn1.transform.FindChild("Label").GetComponent<UILabel>();
            this.BtnLabel2 = this.Btn2.transform.FindChild("Label").GetComponent<UILabel>();
            this.BtnLabel3 = this.Btn3.transform.FindChild("Label").GetComponent<UILabel>();
            this.Label_Sale = this.Bottom.transform.Find("price/SaleLabel").GetComponent<UILabel>();
            this.MagChange = base.transform.FindChild("UIGoodsInfo/Btn_MagChange").gameObject;
            this.MagLabel = this.MagChange.transform.FindChild("Label").GetComponent<UILabel>();
            this.BtnRemove = base.transform.FindChild("UIGoodsInfo/Btn_Remove").gameObject;
            this.BtnDecompose = base.transform.FindChild("UIGoodsInfo/Btn_Decompose").gameObject;
            this.BtnDecompose.SetActive(false);
            this.BtnSellAuction = base.transform.FindChild("UIGoodsInfo/Btn_SellAuction").gameObject;
            this.BtnSellAuction.SetActive(false);
            this.BtnCutOff = base.transform.FindChild("UIGoodsInfo/Btn_CutOff").gameObject;
            this.BtnCutOff.SetActive(false);
            this.BtnRemove.SetActive(false);
            this.BtnShowChat = base.transform.FindChild("UIGoodsInfo/Btn_Show").gameObject;
            this.SaleObj = this.Bottom.transform.FindChild("saleinfo").gameObject;
            this.LastTimeLabel = this.Bottom.transform.Find("TimeLabel").GetComponent<UILabel>();
            this.Comper = base.transform.FindChild("UI_GoodsComper").GetComponent<UIGoodsComper>();
            this.UseGoos = base.transform.FindChild("UsePanel").GetComponent<UIUseGoods>();
            this.uiAuctionSellNumber = base.transform.FindChild("AuctionPanel").GetComponent<UIAuctionSellNumber>();
            this.GoodsInfo = base.transform.FindChild("UIGoodsInfo").gameObject;
            this.uiMagc = base.transform.FindChild("UIMagicChange").GetComponent<UIMagcChange>();
            this.uiMagc.gameObject.SetActive(false);
            this.MagChange.SetActive(false);
            this.LastTimeLabel.gameObject.SetActive(false);
            this.GoodsInfo.SetActive(true);
            this.BBindLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Places the window and sets the three bottom buttons for CurType. SHOW_Reslove,
    /// SHOW_Transmit, SHOW_AuctionSell and SHOW_Auction set no position and keep wherever the
    /// window last stood. A CurType not listed here changes nothing.
    /// </summary>
    private void InitKey()
    {
        switch (this.CurType)
        {
        case ShowType.SHOW_COMPER:
            this.Btn1.SetActive(true);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(true);
            // left plus 220 on x gives (0, 0, 180), a centred placement for the compare context.
            base.transform.localPosition = this.left + new Vector3(220f, 0f, 0f);
            break;
        case ShowType.SHOW_PACKAGE:
            this.InitPackageKey();
            base.transform.localPosition = this.left;
            break;
        case ShowType.SHOW_EQUIP:
            base.transform.localPosition = this.right;
            this.BtnLabel1.text = UnitySingleton<DataManager>.Instance.GetString(710108);
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700144);
            this.BtnLabel3.text = UnitySingleton<DataManager>.Instance.GetString(710145);
            this.Btn1.SetActive(true);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(true);
            // For equipped items, UseType 8, UseType 10, and UseType 1 with EquipType 11 keep only
            // Btn2. Any other equipped item shows all three buttons.
            if (this.goodsdata.UseType == 8)
            {
                this.Btn1.SetActive(false);
                this.Btn3.SetActive(false);
            }
            else if (this.goodsdata.UseType == 10)
            {
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700144);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(true);
                this.Btn3.SetActive(false);
            }
            else if (this.goodsdata.UseType == 1 && this.goodsdata.EquipType == 11)
            {
                this.Btn1.SetActive(false);
                this.Btn3.SetActive(false);
            }
            break;
        case ShowType.SHOW_STRENGHTHEN:
        case ShowType.SHOW_MAKE_LEFT:
        case ShowType.SHOW_REFINE:
        case ShowType.SHOW_INSERT:
        case ShowType.SHOW_TRANSFOTM:
            base.transform.localPosition = this.right;
            this.Btn2.SetActive(true);
            // Without an instance there is nothing to take out, so Btn2 is hidden. With an
            // instance, Btn2's label depends on whether UseType is 6.
            if (this.showgoods != null)
            {
                if (this.goodsdata.UseType == 6)
                {
                    this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710377);
                }
                else
                {
                    this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700189);
                }
            }
            else
            {
                this.Btn2.SetActive(false);
            }
            this.Btn1.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_QUEST:
            base.transform.localPosition = this.left;
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_MAKE_RIGHT:
            base.transform.localPosition = this.right;
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_MALL:
        case ShowType.SHOW_SHOP:
            base.transform.localPosition = this.left;
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700190);
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_OTHER:
            base.transform.localPosition = this.right;
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_STORAGE:
            base.transform.localPosition = this.right;
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700189);
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_TEMPLESTORAGE:
            base.transform.localPosition = this.right;
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700189);
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_INLAY:
            base.transform.localPosition = this.right;
            // UseType values other than 6 and 1 leave Btn2's label as the previous item set it.
            if (this.goodsdata.UseType == 6)
            {
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700191);
            }
            else if (this.goodsdata.UseType == 1)
            {
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700189);
            }
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_COMPOSE:
            base.transform.localPosition = this.right;
            this.Btn2.SetActive(true);
            if (this.showgoods != null)
            {
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700189);
            }
            else
            {
                this.Btn2.SetActive(false);
            }
            this.Btn1.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_BOTTOM:
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(false);
            this.Btn3.SetActive(false);
            // SHOW_BOTTOM uses its own fixed position instead of left or right.
            base.transform.localPosition = new Vector3(0f, 0f, 400f);
            break;
        case ShowType.SHOW_Reslove:
        case ShowType.SHOW_Transmit:
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700189);
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        case ShowType.SHOW_AuctionSell:
        case ShowType.SHOW_Auction:
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        }
        // The compare check runs after the switch, so it overrides any per-context position.
        if (this.bComper)
        {
            base.transform.localPosition = this.right;
        }
        else
        {
            this.Comper.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the bottom buttons for an item opened from the backpack. The choice depends on the open
    /// left-hand menu and, in the character menu, on the item's UseType. It requires showgoods and
    /// goodsdata to be set. UINULL and any menu or UseType not listed change nothing, so the
    /// buttons keep their previous state.
    /// </summary>
    private void InitPackageKey()
    {
        switch (UnitySingleton<UIManager>.Instance.GetLeftType())
        {
        case MenuLeftType.UINULL:
            break;
        case MenuLeftType.UICHARACTER:
            // Splitting is offered only for an unbound stack larger than one with no time limit.
            // ShowGoodsTips uses the same test to place the share button.
            if (this.showgoods.Amount > 1 && !this.showgoods.bBind && this.showgoods.lasthastime == 0L)
            {
                this.BtnCutOff.gameObject.SetActive(true);
            }
            else
            {
                this.BtnCutOff.gameObject.SetActive(false);
            }
            switch (this.goodsdata.UseType)
            {
            case 0:
            case 11:
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(false);
                this.Btn3.SetActive(false);
                break;
            case 1:
                // EquipType 11 equipment gets only Btn2. Other equipment also gets Btn3 when
                // Canstrengthen is 1, and Btn1 when Quality is above 1.
                if (this.goodsdata.EquipType == 11)
                {
                    this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710011);
                    this.Btn1.SetActive(false);
                    this.Btn2.SetActive(true);
                    this.Btn3.SetActive(false);
                }
                else
                {
                    if (this.goodsdata.Canstrengthen == 1)
                    {
                        this.BtnLabel3.text = UnitySingleton<DataManager>.Instance.GetString(710145);
                        this.Btn3.SetActive(true);
                    }
                    else
                    {
                        this.Btn3.SetActive(false);
                    }
                    if (this.goodsdata.Quality > 1)
                    {
                        this.BtnLabel1.text = UnitySingleton<DataManager>.Instance.GetString(710108);
                        this.Btn1.SetActive(true);
                    }
                    else
                    {
                        this.Btn1.SetActive(false);
                    }
                    this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710011);
                    this.Btn2.SetActive(true);
                }
                break;
            case 2:
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700192);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(true);
                this.Btn3.SetActive(false);
                // With BCompose set, UseType 2 replaces its single Btn2 with Btn1 and Btn3.
                if (this.goodsdata.BCompose == 1)
                {
                    this.BtnLabel1.text = UnitySingleton<DataManager>.Instance.GetString(700192);
                    this.BtnLabel3.text = UnitySingleton<DataManager>.Instance.GetString(710109);
                    this.Btn1.SetActive(true);
                    this.Btn2.SetActive(false);
                    this.Btn3.SetActive(true);
                }
                break;
            case 3:
                this.BtnLabel1.text = UnitySingleton<DataManager>.Instance.GetString(700192);
                this.BtnLabel3.text = UnitySingleton<DataManager>.Instance.GetString(700193);
                this.Btn1.SetActive(true);
                this.Btn2.SetActive(false);
                this.Btn3.SetActive(true);
                // With BCompose set, UseType 3 adds Btn2 to Btn1 and Btn3, so all three buttons
                // show.
                if (this.goodsdata.BCompose == 1)
                {
                    this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710109);
                    this.Btn2.SetActive(true);
                }
                break;
            case 4:
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710145);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(true);
                this.Btn3.SetActive(false);
                break;
            case 5:
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710052);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(true);
                this.Btn3.SetActive(false);
                break;
            case 6:
                this.BtnLabel1.text = UnitySingleton<DataManager>.Instance.GetString(710108);
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710109);
                this.BtnLabel3.text = UnitySingleton<DataManager>.Instance.GetString(700194);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(true);
                // Btn3 follows a global switch and is hidden when FunctionTransformOff is true.
                this.Btn3.SetActive(!GameApp.gameShows.FunctionTransformOff);
                break;
            case 7:
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710108);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(false);
                this.Btn3.SetActive(false);
                break;
            case 8:
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710011);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(true);
                this.Btn3.SetActive(false);
                break;
            case 9:
            case 12:
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(false);
                this.Btn3.SetActive(false);
                break;
            case 10:
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710011);
                this.Btn1.SetActive(false);
                this.Btn2.SetActive(true);
                this.Btn3.SetActive(false);
                break;
            }
            break;
        case MenuLeftType.UISTRENGHTHEN:
        case MenuLeftType.UIMAKE:
        case MenuLeftType.UIREFINE:
        case MenuLeftType.UICOMPOSE:
        case MenuLeftType.UITRANSFORM:
        case MenuLeftType.UISTORAGE:
        case MenuLeftType.UILORDER:
            // In each of these crafting and storage menus the item gets only Btn2.
            // Btn2PackageClick routes that click by the same left-menu value.
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700188);
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        case MenuLeftType.UISHOP:
        case MenuLeftType.GuildShop:
        case MenuLeftType.UIEssence:
        case MenuLeftType.ExploitShop:
        case MenuLeftType.UIIntegralShop:
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(false);
            this.Btn3.SetActive(false);
            break;
        // In the inlay menu, stones (UseType 6) and equipment (UseType 1) get different Btn2
        // labels. Other UseTypes keep the previous label.
        case MenuLeftType.UIINALY:
            if (this.goodsdata.UseType == 6)
            {
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710108);
            }
            else if (this.goodsdata.UseType == 1)
            {
                this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700188);
            }
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        case MenuLeftType.UIReslove:
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700188);
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        case MenuLeftType.UITransmit:
            this.BtnLabel2.text = UnitySingleton<DataManager>.Instance.GetString(710503);
            this.Btn1.SetActive(false);
            this.Btn2.SetActive(true);
            this.Btn3.SetActive(false);
            break;
        }
    }

    /// <summary>
    /// Sets bCD from the main player's cooldown for the shown instance, where any positive value
    /// counts as cooling down. With no instance, bCD keeps its previous value.
    /// </summary>
    private void CheckCD()
    {
        if (this.showgoods != null)
        {
            int goodsCD = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsCD(this.showgoods);
            if (goodsCD > 0)
            {
                this.bCD = true;
            }
            else
            {
                this.bCD = false;
            }
        }
    }

    /// <summary>
    /// Ticks the time-limit countdown once per 60 seconds of frame time instead of every frame, so
    /// the label changes in whole-minute steps. For example, TimeUseLimit 150 becomes 90 after one
    /// tick, 30 after two and -30 after three. At that point the expired text is shown, and later
    /// frames do nothing because the value is no longer positive.
    /// </summary>
    private void Update()
    {
        if (this.TimeUseLimit > 0L)
        {
            this.cdtime -= Time.deltaTime;
            if (this.cdtime < 0f)
            {
                this.cdtime = 60f;
                this.TimeUseLimit -= 60L;
                if (this.TimeUseLimit <= 0L)
                {
                    // When an attack value exists it stays in front of the red time text;
                    // otherwise only the time text is shown.
                    if (this.ackvalue > 0)
                    {
                        this.Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ":" + this.ackvalue.ToString() + "([ff0000]" + UnitySingleton<DataManager>.Instance.GetString(710562) + "[-])";
                    }
                    else
                    {
                        this.Lable_AckValue.text = "([ff0000]" + UnitySingleton<DataManager>.Instance.GetString(710562) + "[-])";
                    }
                }
                else if (this.ackvalue > 0)
                {
                    this.Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ":" + this.ackvalue.ToString() + "([ff0000]" + MySingleton<Helper>.Instance.ReBackTimeLimit(this.TimeUseLimit) + "[-])";
                }
                else
                {
                    this.Lable_AckValue.text = "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(710535) + MySingleton<Helper>.Instance.ReBackTimeLimit(this.TimeUseLimit) + "[-]";
                }
            }
        }
    }

    /// <summary>
    /// Fills the panel from a live instance. It first sets the header: icon, name, type, level and
    /// occupation limits, illusion line, equipped mark, attack value and time limit. For equipment
    /// (Type 2) it then stacks the base, refine, inlay and suit sections, and finally lays out the
    /// origin, price and button rows in Bottom. Each section is placed 10 units below StartLine,
    /// and when shown it moves StartLine below itself through Helper.DynamicPos. Both showgoods and
    /// goodsdata must be set.
    /// </summary>
    private void InitDataFromSrever()
    {
        this.TimeUseLimit = 0L;
        // StartLine is the layout cursor. It restarts at StartObj so sections from the previous
        // item do not push this one down.
        this.StartLine.localPosition = this.StartObj.transform.localPosition;
        this.BaseAttributeTran.gameObject.SetActive(false);
        this.AddAttributeTran.gameObject.SetActive(false);
        this.InlayAttributeTran.gameObject.SetActive(false);
        this.SuitAttributeTran.gameObject.SetActive(false);
        this.BtnRemove.SetActive(false);
        this.BtnDecompose.SetActive(false);
        this.BtnShowChat.SetActive(false);
        this.BtnSellAuction.SetActive(false);
        this.BtnCutOff.SetActive(false);
        this.ackvalue = 0;
        this.goodsIcon.spriteName = this.goodsdata.IconName;
        // Decompose needs equipment the player still holds, Resolve 1, and a package or equip
        // context. The SHOW_EQUIP case further down hides it again, so it stays visible only in
        // SHOW_PACKAGE.
        if (this.goodsdata.Type == 2 && this.showgoods != null && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(this.showgoods.ID) != null && this.goodsdata.Resolve == 1 && (this.CurType == ShowType.SHOW_PACKAGE || this.CurType == ShowType.SHOW_EQUIP))
        {
            this.BtnDecompose.SetActive(true);
        }
        string text = string.Empty;
        text = UnitySingleton<DataManager>.Instance.GetNameColor(this.goodsdata.Quality);
        this.goodsBg.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(this.goodsdata.Quality);
        // Only UseType 1 appends the quality suffix to the name. Both forms close the colour tag
        // with [-].
        if (this.goodsdata.UseType == 1)
        {
            this.Label_Name.text = string.Concat(new string[]
            {
                UnitySingleton<DataManager>.Instance.GetString(710020),
                ": ",
                text,
                UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName),
                UnitySingleton<DataManager>.Instance.GetNameQuailty(this.goodsdata.Quality),
                "[-]"
            });
        }
        else
        {
            this.Label_Name.text = string.Concat(new string[]
            {
                UnitySingleton<DataManager>.Instance.GetString(710020),
                ": ",
                text,
                UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName),
                "[-]"
            });
        }
        // A nonzero upgrade level is appended in green; for example, level 7 adds +7 after the
        // name.
        int addMin = this.showgoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);
        if (addMin != 0)
        {
            this.Label_Name.text += "[00ff00]+" + addMin.ToString() + "[-]";
        }
        this.Label_type.text = UnitySingleton<DataManager>.Instance.GetString(700170) + ": " + MySingleton<Helper>.Instance.ShowGoodType(this.goodsdata.EquipType);
        this.Label_type.color = Color.white;
        if (this.goodsdata.LevelLimit != 0)
        {
            text = UnitySingleton<DataManager>.Instance.GetString(700172) + ": " + this.goodsdata.LevelLimit.ToString();
            // The level requirement is red when the main player's level is below it and white
            // otherwise.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < this.goodsdata.LevelLimit)
            {
                text = "[ff0000]" + text + "[-]";
            }
            else
            {
                text = "[ffffff]" + text + "[-]";
            }
            this.Label_levelLimit.text = text;
            this.Label_levelLimit.gameObject.SetActive(true);
        }
        else
        {
            this.Label_levelLimit.gameObject.SetActive(false);
        }
        if (this.goodsdata.OccLimit != 0)
        {
            int num2 = 0;
            string text2 = UnitySingleton<DataManager>.Instance.GetString(720103) + ":";
            // Maps the occupation limit to its name string; any other value leaves num2 at 0. The
            // name is shown in red when it differs from the main player's occupation.
            switch ((EOCCUPATION)this.goodsdata.OccLimit)
            {
            case EOCCUPATION.OC_BERSERKER:
                num2 = 710126;
                break;
            case EOCCUPATION.OC_ASSASSIN:
                num2 = 710127;
                break;
            case EOCCUPATION.OC_MAGE:
                num2 = 710128;
                break;
            case EOCCUPATION.OC_SHAMAN:
                num2 = 710129;
                break;
            case EOCCUPATION.OC_MADWARRIOR:
                num2 = 710130;
                break;
            }
            if (this.goodsdata.OccLimit == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
            {
                this.OccLabel.text = text2 + UnitySingleton<DataManager>.Instance.GetString(num2);
            }
            else
            {
                this.OccLabel.text = text2 + "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(num2) + "[-]";
            }
        }
        else
        {
            this.OccLabel.text = string.Empty;
        }
        this.MagcLabel.text = string.Empty;
        // An applied illusion shows the illusion item's coloured name, but an illusion item of
        // EquipType 13 clears the line again. EquipType 10 items without an illusion show a
        // different fixed string.
        if (this.showgoods.MagcIndex != 0)
        {
            GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(this.showgoods.MagcIndex);
            if (goods != null)
            {
                string text3 = UnitySingleton<DataManager>.Instance.GetNameColor(goods.Quality) + UnitySingleton<DataManager>.Instance.GetString(goods.TextName) + "[-]";
                this.MagcLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700497), text3);
                if (goods.EquipType == 13)
                {
                    this.MagcLabel.text = string.Empty;
                }
            }
        }
        else if (this.goodsdata.EquipType == 10)
        {
            this.MagcLabel.text = UnitySingleton<DataManager>.Instance.GetString(700498);
        }
        // The equipped mark appears when the worn slot for this EquipType holds the same instance
        // ID.
        Goods equipment = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(this.goodsdata.EquipType);
        if (equipment != null)
        {
            if (equipment.ID == this.showgoods.ID)
            {
                this.Label_bEquip.SetActive(true);
            }
            else
            {
                this.Label_bEquip.SetActive(false);
            }
        }
        else
        {
            this.Label_bEquip.SetActive(false);
        }
        // EquipType 11 items are also checked against slot 12. This check can only turn the mark
        // on, never off.
        if (this.goodsdata.EquipType == 11)
        {
            Goods equipment2 = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(12);
            if (equipment2 != null && equipment2.ID == this.showgoods.ID)
            {
                this.Label_bEquip.SetActive(true);
            }
        }
        this.Lable_AckValue.text = string.Empty;
        // Only equipment reads an attack value, and a value of zero hides the line.
        if (this.goodsdata.Type == 2)
        {
            this.ackvalue = this.showgoods.GetAttackValue();
            if (this.ackvalue != 0)
            {
                this.Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ":" + this.ackvalue.ToString();
                this.Lable_AckValue.gameObject.SetActive(true);
            }
            else
            {
                this.Lable_AckValue.gameObject.SetActive(false);
            }
        }
        if (this.showgoods.lasthastime > 0L)
        {
            // lasthastime plus startgettime marks the expiry. Subtracting server time and dividing
            // by 1000 gives the seconds that Update counts down. For example, a lifetime of
            // 7,200,000 obtained 3,600,000 ago gives 3600.
            this.TimeUseLimit = (this.showgoods.lasthastime + this.showgoods.startgettime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000L;
            this.cdtime = 60f;
            if (this.TimeUseLimit > 0L)
            {
                if (this.ackvalue > 0)
                {
                    this.Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ": " + this.ackvalue.ToString() + "([ff0000]" + MySingleton<Helper>.Instance.ReBackTimeLimit(this.TimeUseLimit) + "[-])";
                }
                else
                {
                    this.Lable_AckValue.text = "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(710535) + MySingleton<Helper>.Instance.ReBackTimeLimit(this.TimeUseLimit) + "[-]";
                }
                this.Lable_AckValue.gameObject.SetActive(true);
            }
            else
            {
                // An already expired item is clamped to 0 so Update never ticks it. The label
                // shows the expired text instead of a countdown.
                this.TimeUseLimit = 0L;
                if (this.ackvalue > 0)
                {
                    this.Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ": " + this.ackvalue.ToString() + "([ff0000]" + UnitySingleton<DataManager>.Instance.GetString(710562) + "[-])";
                }
                else
                {
                    this.Lable_AckValue.text = "([ff0000]" + UnitySingleton<DataManager>.Instance.GetString(710562) + "[-])";
                }
                this.Lable_AckValue.gameObject.SetActive(true);
            }
        }
        string text4;
        // Non-equipment shows its description directly under StartLine. The attack line is hidden
        // unless a time limit is shown, because that line also carries the time text.
        if (this.goodsdata.Type != 2)
        {
            text4 = string.Empty;
            text4 = UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.DescID);
            this.Label_Desc.text = text4;
            this.Label_Desc.transform.localScale = new Vector3(1f, 1f, 1f);
            this.Label_Desc.transform.localPosition = new Vector3(this.Label_Desc.transform.localPosition.x, this.StartLine.localPosition.y - 5f, this.Label_Desc.transform.localPosition.z);
            this.Label_Desc.gameObject.SetActive(true);
            if (this.TimeUseLimit == 0L)
            {
                this.Lable_AckValue.gameObject.SetActive(false);
            }
        }
        else
        {
            this.Label_Desc.gameObject.SetActive(false);
        }
        // Items of quality 1 or lower show no level icon.
        if (this.goodsdata.Quality <= 1)
        {
            this.LevelIcon.gameObject.SetActive(false);
        }
        else
        {
            this.LevelIcon.gameObject.SetActive(true);
            this.LevelIcon.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(this.goodsdata.Quality);
        }
        // Context-specific side buttons. The package context shows Remove unless the instance has
        // the drop-disable addon. The two auction contexts relabel the same sell button with
        // different strings.
        switch (this.CurType)
        {
        case ShowType.SHOW_PACKAGE:
            if (this.showgoods.GetAddon(EGOODS_ADDON_PRO.EGAP_DROPDISABLE) == null)
            {
                this.BtnRemove.SetActive(true);
            }
            break;
        case ShowType.SHOW_EQUIP:
            this.BtnRemove.SetActive(false);
            this.BtnDecompose.SetActive(false);
            break;
        case ShowType.SHOW_STORAGE:
            this.BtnRemove.SetActive(false);
            break;
        case ShowType.SHOW_AuctionSell:
            this.BtnSellAuction.SetActive(true);
            this.BtnSellAuction.transform.FindChild("Label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710610);
            break;
        case ShowType.SHOW_Auction:
            this.BtnSellAuction.SetActive(true);
            this.BtnSellAuction.transform.FindChild("Label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710139);
            break;
        }
        if (this.goodsdata.Type == 2)
        {
            int num3 = 1;
            text = string.Empty;
            // num3 comes back as 1 when GetBaseLabel added no attribute lines, and in that case
            // the base section is hidden.
            text = this.GetBaseLabel(this.goodsdata, this.showgoods, out num3);
            if (num3 != 1)
            {
                this.Label_Base.text = text;
                this.Label_Base.color = Color.white;
                this.BaseAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                this.BaseAttributeTran.gameObject.SetActive(true);
                this.StartLine.localPosition = MySingleton<Helper>.Instance.DynamicPos(this.StartLine.localPosition, this.BaseAttributeTran);
            }
            else
            {
                this.BaseAttributeTran.gameObject.SetActive(false);
                num3 = 0;
            }
            // The refine section is skipped entirely for SHOW_MAKE_RIGHT.
            if (this.CurType != ShowType.SHOW_MAKE_RIGHT)
            {
                text = string.Empty;
                text = UnitySingleton<DataManager>.Instance.GetString(700164) + "\n";
                string val = string.Empty;
                int num4 = 0;
                using (Dictionary<int, AddonInfo>.ValueCollection.Enumerator enumerator = this.showgoods.ExUpAttribute.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        AddonInfo current = enumerator.Current;
                        // Addon type 144 carries the star count in nRandMaxVal, where 0 lights
                        // none. Every other extra addon raises num4, and num4 decides whether the
                        // refine section appears.
                        if (current.type == 144)
                        {
                            if (current.nRandMaxVal == 0)
                            {
                                this.SetStart(0);
                            }
                            else
                            {
                                this.SetStart(current.nRandMaxVal);
                            }
                            this.StrateGroup.SetActive(true);
                        }
                        else
                        {
                            num4++;
                        }
                    }
                }
                // The star group is made visible whether or not a type 144 entry was found.
                this.StrateGroup.SetActive(true);
                text = UnitySingleton<DataManager>.Instance.GetString(710251) + UnitySingleton<GoodsManager>.Instance.SetRefineShow(this.showgoods);
                val = UnitySingleton<GoodsManager>.Instance.SetRefineShowMax(this.showgoods);
                if (num4 != 0)
                {
                    this.Label_Add.text = text;
                    this.AddMaxLabel.text = val;
                    this.AddAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                    this.AddAttributeTran.gameObject.SetActive(true);
                    this.StartLine.localPosition = MySingleton<Helper>.Instance.DynamicPos(this.StartLine.localPosition, this.AddAttributeTran);
                }
                else
                {
                    this.AddAttributeTran.gameObject.SetActive(false);
                }
            }
            int num5 = 0;
            int num6 = 0;
            string text5 = string.Empty;
            // Both hole counts come from the instance's addons: num6 is the maximum number of
            // holes and num5 the number already opened.
            num6 = this.showgoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3);
            num5 = this.showgoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3);
            if (num6 != 0)
            {
                this.InlayLabel.text = string.Empty;
                // Icons default by position: opened holes show ZB_empty, unopened holes below the
                // maximum show ZB_locked, and the rest are hidden. For example, max 3 and open 1
                // give empty, locked, locked, hidden, hidden.
                for (int i = 0; i < 5; i++)
                {
                    if (i < num5)
                    {
                        this.InlayIcon[i].gameObject.SetActive(true);
                        this.InlayIcon[i].spriteName = "ZB_empty";
                    }
                    else if (i >= num5 && i < num6)
                    {
                        this.InlayIcon[i].gameObject.SetActive(true);
                        this.InlayIcon[i].spriteName = "ZB_locked";
                    }
                    else
                    {
                        this.InlayIcon[i].gameObject.SetActive(false);
                        this.InlayIcon[i].spriteName = "ZB_unabble";
                    }
                }
                int num7 = 0;
                int addon = 0;
                // The five holes are checked in order. A stone replaces the hole's icon and adds
                // its text. An empty hole within the maximum adds a red line if opened or a plain
                // line if not. Only the first hole starts the text without a leading newline.
                addon = this.showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1, 3);
                if (addon != 0)
                {
                    this.InlayIcon[0].gameObject.SetActive(true);
                    this.InlayIcon[0].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                    text5 = UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                    num7++;
                }
                else if (num6 >= 1)
                {
                    if (num5 >= 1)
                    {
                        text5 = "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]";
                    }
                    else
                    {
                        text5 = UnitySingleton<DataManager>.Instance.GetString(700167);
                    }
                }
                addon = this.showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2, 3);
                if (addon != 0)
                {
                    this.InlayIcon[1].gameObject.SetActive(true);
                    this.InlayIcon[1].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                    text5 = text5 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                    num7++;
                }
                else if (num6 >= 2)
                {
                    if (num5 >= 2)
                    {
                        text5 = text5 + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]";
                    }
                    else
                    {
                        text5 = text5 + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167);
                    }
                }
                addon = this.showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3, 3);
                if (addon != 0)
                {
                    this.InlayIcon[2].gameObject.SetActive(true);
                    this.InlayIcon[2].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                    text5 = text5 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                    num7++;
                }
                else if (num6 >= 3)
                {
                    if (num5 >= 3)
                    {
                        text5 = text5 + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]";
                    }
                    else
                    {
                        text5 = text5 + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167);
                    }
                }
                addon = this.showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4, 3);
                if (addon != 0)
                {
                    this.InlayIcon[3].gameObject.SetActive(true);
                    this.InlayIcon[3].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                    text5 = text5 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                    num7++;
                }
                else if (num6 >= 4)
                {
                    if (num5 >= 4)
                    {
                        text5 = text5 + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]";
                    }
                    else
                    {
                        text5 = text5 + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167);
                    }
                }
                addon = this.showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5, 3);
                if (addon != 0)
                {
                    this.InlayIcon[4].gameObject.SetActive(true);
                    this.InlayIcon[4].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                    text5 = text5 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                    num7++;
                }
                else if (num6 >= 5)
                {
                    if (num5 >= 5)
                    {
                        text5 = text5 + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]";
                    }
                    else
                    {
                        text5 = text5 + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167);
                    }
                }
                // The count reads filled/maximum; for example, one stone in a three-hole item
                // gives 1/3.
                string holeText = num7.ToString() + "/" + num6.ToString();
                this.InlayNumLabel.text = UnitySingleton<DataManager>.Instance.GetString(700165) + " " + string.Format(UnitySingleton<DataManager>.Instance.GetString(700168), holeText);
                this.InlayLabel.text = text5;
                // Icons 1 to 4 are restacked 27 units apart below icon 0, one row per hole line of
                // text.
                Vector3 localPosition = this.InlayIcon[0].transform.localPosition;
                for (int j = 1; j < 5; j++)
                {
                    localPosition.y -= 27f;
                    this.InlayIcon[j].transform.localPosition = localPosition;
                }
                this.InlayAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                this.InlayAttributeTran.gameObject.SetActive(true);
                this.StartLine.localPosition = MySingleton<Helper>.Instance.DynamicPos(this.StartLine.localPosition, this.InlayAttributeTran);
            }
            else
            {
                this.InlayAttributeTran.gameObject.SetActive(false);
            }
            string arg = string.Empty;
            string suitname = string.Empty;
            // The suit section is placed last and does not move StartLine.
            if (this.goodsdata.SuitId != 0)
            {
                this.SuitLabel.text = MySingleton<Helper>.Instance.ShowSuitEuipmentList(this.goodsdata, out arg, out suitname);
                this.SuitLabel.text += arg;
                this.SuitTitleLabel.text = UnitySingleton<DataManager>.Instance.GetString(710511) + ":" + suitname;
                this.SuitAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                this.SuitAttributeTran.gameObject.SetActive(true);
            }
        }
        // Bottom rows stack from Bottom's own startline marker: the origin row first, the price
        // row 10 units lower, then the buttons 20 below whichever row came last.
        Vector3 localPosition2 = this.Bottom.transform.FindChild("startline").localPosition;
        if (this.goodsdata.From != 0)
        {
            this.LabelFrom.text = UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.From);
            this.GoodFrom.gameObject.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y, 0f);
            this.GoodFrom.SetActive(true);
            localPosition2 = MySingleton<Helper>.Instance.DynamicPos(localPosition2, this.GoodFrom.gameObject.transform);
        }
        else
        {
            this.GoodFrom.gameObject.SetActive(false);
        }
        if (this.goodsdata.Price > 0)
        {
            text4 = UnitySingleton<DataManager>.Instance.GetString(710113);
            this.Label_Sale.text = this.goodsdata.Price.ToString() + text4;
            this.GoodPrice.gameObject.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y - 10f, 0f);
            this.GoodPrice.SetActive(true);
            localPosition2 = MySingleton<Helper>.Instance.DynamicPos(localPosition2, this.GoodPrice.transform);
        }
        else
        {
            this.GoodPrice.gameObject.SetActive(false);
        }
        this.ButtonsTran.gameObject.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y - 20f, 0f);
        this.ButtonsTran.gameObject.SetActive(true);
    }

    /// <summary>
    /// Static-definition counterpart of InitDataFromSrever, using the same layout steps.
    /// Attributes, holes and stones come from goodsdata. The time text comes from shoplasttime and
    /// has no countdown, and there is no equipped mark or illusion line. It does nothing when
    /// goodsdata is null.
    /// </summary>
    private void InitGoodsDataFromXml()
    {
        if (this.goodsdata != null)
        {
            this.StartLine.localPosition = this.StartObj.transform.localPosition;
            this.BaseAttributeTran.gameObject.SetActive(false);
            this.AddAttributeTran.gameObject.SetActive(false);
            this.InlayAttributeTran.gameObject.SetActive(false);
            this.SuitAttributeTran.gameObject.SetActive(false);
            this.BtnCutOff.SetActive(false);
            this.goodsIcon.spriteName = this.goodsdata.IconName;
            this.MagcLabel.text = string.Empty;
            string text = string.Empty;
            text = UnitySingleton<DataManager>.Instance.GetNameColor(this.goodsdata.Quality);
            this.goodsBg.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(this.goodsdata.Quality);
            if (this.goodsdata.UseType == 1)
            {
                this.Label_Name.text = string.Concat(new string[]
                {
                    UnitySingleton<DataManager>.Instance.GetString(710020),
                    ":",
                    text,
                    UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName),
                    UnitySingleton<DataManager>.Instance.GetNameQuailty(this.goodsdata.Quality),
                    "[-]"
                });
            }
            else
            {
                this.Label_Name.text = string.Concat(new string[]
                {
                    UnitySingleton<DataManager>.Instance.GetString(710020),
                    ":",
                    text,
                    UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName),
                    "[-]"
                });
            }
            // Non-equipment shows a fixed type string here instead of the EquipType name.
            if (this.goodsdata.Type == 2)
            {
                this.Label_type.text = UnitySingleton<DataManager>.Instance.GetString(700170) + ": " + MySingleton<Helper>.Instance.ShowGoodType(this.goodsdata.EquipType);
            }
            else
            {
                text = UnitySingleton<DataManager>.Instance.GetString(700171);
                this.Label_type.text = UnitySingleton<DataManager>.Instance.GetString(700170) + ": " + text;
            }
            this.Label_type.color = Color.white;
            if (this.goodsdata.OccLimit != 0)
            {
                int num = 0;
                string text2 = UnitySingleton<DataManager>.Instance.GetString(720103) + ":";
                switch ((EOCCUPATION)this.goodsdata.OccLimit)
                {
                case EOCCUPATION.OC_BERSERKER:
                    num = 710126;
                    break;
                case EOCCUPATION.OC_ASSASSIN:
                    num = 710127;
                    break;
                case EOCCUPATION.OC_MAGE:
                    num = 710128;
                    break;
                case EOCCUPATION.OC_SHAMAN:
                    num = 710129;
                    break;
                case EOCCUPATION.OC_MADWARRIOR:
                    num = 710130;
                    break;
                }
                // Unlike the instance path, the occupation name is never shown in red.
                this.OccLabel.text = text2 + UnitySingleton<DataManager>.Instance.GetString(num);
            }
            else
            {
                this.OccLabel.text = string.Empty;
            }
            if (this.goodsdata.LevelLimit != 0)
            {
                text = UnitySingleton<DataManager>.Instance.GetString(700172) + ": " + this.goodsdata.LevelLimit.ToString();
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < this.goodsdata.LevelLimit)
                {
                    text = "[ff0000]" + text + "[-]";
                }
                this.Label_levelLimit.color = Color.white;
                this.Label_levelLimit.text = text;
                this.Label_levelLimit.gameObject.SetActive(true);
            }
            else
            {
                this.Label_levelLimit.gameObject.SetActive(false);
            }
            this.Label_bEquip.SetActive(false);
            this.ackvalue = 0;
            this.Lable_AckValue.text = string.Empty;
            if (this.goodsdata.Type == 2)
            {
                this.ackvalue = this.goodsdata.GetAttackValue();
                if (this.ackvalue != 0)
                {
                    this.Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ":" + this.ackvalue.ToString();
                    this.Lable_AckValue.gameObject.SetActive(true);
                }
                else
                {
                    this.Lable_AckValue.gameObject.SetActive(false);
                }
            }
            // Shop time limits are shown as fixed text; nothing in this method feeds Update's
            // countdown.
            if (this.shoplasttime != 0)
            {
                if (this.ackvalue > 0)
                {
                    this.Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ":" + this.ackvalue.ToString() + "([ff0000]" + MySingleton<Helper>.Instance.ReBackTimeLimit((long)this.shoplasttime) + "[-])";
                }
                else
                {
                    this.Lable_AckValue.text = "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(710535) + MySingleton<Helper>.Instance.ReBackTimeLimit((long)this.shoplasttime) + "[-]";
                }
                this.Lable_AckValue.gameObject.SetActive(true);
            }
            // This path never fills the refine maximum label, so it is hidden.
            this.AddMaxLabel.gameObject.SetActive(false);
            if (this.goodsdata.Type != 2)
            {
                string text3 = string.Empty;
                text3 = UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.DescID);
                this.Label_Desc.text = text3;
                this.Label_Desc.transform.localScale = new Vector3(1f, 1f, 1f);
                this.Label_Desc.transform.localPosition = new Vector3(this.Label_Desc.transform.localPosition.x, this.StartLine.localPosition.y - 5f, this.Label_Desc.transform.localPosition.z);
                this.Label_Desc.gameObject.SetActive(true);
                this.BaseAttributeTran.gameObject.SetActive(false);
                this.AddAttributeTran.gameObject.SetActive(false);
                this.InlayAttributeTran.gameObject.SetActive(false);
                this.SuitAttributeTran.gameObject.SetActive(false);
                if (this.shoplasttime == 0)
                {
                    this.Lable_AckValue.gameObject.SetActive(false);
                }
            }
            else
            {
                this.Label_Desc.gameObject.SetActive(false);
            }
            if (this.goodsdata.Quality > 1)
            {
                this.LevelIcon.gameObject.SetActive(true);
                this.LevelIcon.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(this.goodsdata.Quality);
            }
            else
            {
                this.LevelIcon.gameObject.SetActive(false);
            }
            if (this.goodsdata.Type == 2)
            {
                int num2 = 1;
                text = string.Empty;
                text = UnitySingleton<DataManager>.Instance.GetString(700163);
                // Base attributes are the definition's addons with flog 1, each adding one line.
                // num2 counts from 1, so a value of 1 means none were added.
                using (Dictionary<EGOODS_ADDON_PRO, AddonInfo>.ValueCollection.Enumerator enumerator = this.goodsdata.additionIndex.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        AddonInfo current = enumerator.Current;
                        if (current.flog == 1)
                        {
                            string addionString = MySingleton<Helper>.Instance.GetAddionString(current);
                            if (!addionString.Equals(string.Empty))
                            {
                                num2++;
                                text = text + "\n" + addionString;
                            }
                        }
                    }
                }
                if (num2 != 1)
                {
                    this.Label_Base.text = text;
                    this.Label_Base.color = Color.white;
                    this.BaseAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                    this.BaseAttributeTran.gameObject.SetActive(true);
                    this.StartLine.localPosition = MySingleton<Helper>.Instance.DynamicPos(this.StartLine.localPosition, this.BaseAttributeTran);
                }
                else
                {
                    num2 = 0;
                    this.BaseAttributeTran.gameObject.SetActive(false);
                }
                int num3 = 1;
                text = string.Empty;
                text = UnitySingleton<DataManager>.Instance.GetString(700164) + "\n";
                // Additional attributes are the flog 2 addons, appended after the header line in
                // the form Helper returns them.
                using (Dictionary<EGOODS_ADDON_PRO, AddonInfo>.ValueCollection.Enumerator enumerator2 = this.goodsdata.additionIndex.Values.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        AddonInfo current2 = enumerator2.Current;
                        if (current2.flog == 2)
                        {
                            string addionString2 = MySingleton<Helper>.Instance.GetAddionString(current2);
                            if (!addionString2.Equals(string.Empty))
                            {
                                num3++;
                                text += addionString2;
                            }
                        }
                    }
                }
                if (num3 != 1)
                {
                    this.Label_Add.text = text;
                    this.AddAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                    this.AddAttributeTran.gameObject.SetActive(true);
                    this.StartLine.localPosition = MySingleton<Helper>.Instance.DynamicPos(this.StartLine.localPosition, this.AddAttributeTran);
                }
                else
                {
                    this.AddAttributeTran.gameObject.SetActive(false);
                }
                int num4 = 0;
                int num5 = 0;
                string text4 = string.Empty;
                num5 = this.goodsdata.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE);
                num4 = this.goodsdata.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE);
                if (num5 != 0)
                {
                    this.InlayAttributeTran.gameObject.SetActive(true);
                    this.InlayLabel.text = string.Empty;
                    // Every unopened position gets ZB_locked here, and the icons' active state is
                    // left as it was.
                    for (int i = 0; i < 5; i++)
                    {
                        if (i < num4)
                        {
                            this.InlayIcon[i].spriteName = "ZB_empty";
                        }
                        else if (i >= num4 && i < num5)
                        {
                            this.InlayIcon[i].spriteName = "ZB_locked";
                        }
                        else if (i >= num5)
                        {
                            this.InlayIcon[i].spriteName = "ZB_locked";
                        }
                    }
                    int num6 = 0;
                    int addon = 0;
                    addon = this.goodsdata.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1);
                    if (addon != 0)
                    {
                        this.InlayIcon[0].gameObject.SetActive(true);
                        this.InlayIcon[0].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                        text4 = UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                        num6++;
                    }
                    addon = this.goodsdata.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2);
                    if (addon != 0)
                    {
                        this.InlayIcon[1].gameObject.SetActive(true);
                        this.InlayIcon[1].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                        text4 = text4 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                        num6++;
                    }
                    addon = this.goodsdata.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3);
                    if (addon != 0)
                    {
                        this.InlayIcon[2].gameObject.SetActive(true);
                        this.InlayIcon[2].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                        text4 = text4 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                        num6++;
                    }
                    addon = this.goodsdata.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4);
                    if (addon != 0)
                    {
                        this.InlayIcon[3].gameObject.SetActive(true);
                        this.InlayIcon[3].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                        text4 = text4 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                        num6++;
                    }
                    addon = this.goodsdata.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5);
                    if (addon != 0)
                    {
                        this.InlayIcon[4].gameObject.SetActive(true);
                        this.InlayIcon[4].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addon);
                        text4 = text4 + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addon);
                        num6++;
                    }
                    string text5 = num6.ToString() + "/" + num5.ToString();
                    this.InlayNumLabel.text = UnitySingleton<DataManager>.Instance.GetString(700165) + " " + UnitySingleton<DataManager>.Instance.GetString(700168, text5);
                    // Empty-hole lines start at index num6, the number of stones found, so stones
                    // are taken to fill the first holes. For example, num5 3, num4 2 and one stone
                    // give the stone line, one red opened-hole line and one plain line.
                    for (int j = num6; j < 5; j++)
                    {
                        if (j < num4)
                        {
                            if (!text4.Equals(string.Empty))
                            {
                                text4 = text4 + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]";
                            }
                            else
                            {
                                text4 = "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]";
                            }
                        }
                        else if (j >= num4 && j < num5)
                        {
                            if (!text4.Equals(string.Empty))
                            {
                                text4 = text4 + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167);
                            }
                            else
                            {
                                text4 = UnitySingleton<DataManager>.Instance.GetString(700167);
                            }
                        }
                    }
                    this.InlayLabel.text = text4;
                    Vector3 localPosition = this.InlayIcon[0].transform.localPosition;
                    for (int k = 1; k < 5; k++)
                    {
                        localPosition.y -= 27f;
                        this.InlayIcon[k].transform.localPosition = localPosition;
                    }
                    this.InlayAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                    this.InlayAttributeTran.gameObject.SetActive(true);
                    this.StartLine.localPosition = MySingleton<Helper>.Instance.DynamicPos(this.StartLine.localPosition, this.InlayAttributeTran);
                }
                else
                {
                    this.InlayAttributeTran.gameObject.SetActive(false);
                }
            }
            string arg = string.Empty;
            string suitname = string.Empty;
            if (this.goodsdata.SuitId != 0)
            {
                this.SuitLabel.text = MySingleton<Helper>.Instance.ShowSuitEuipmentList(this.goodsdata, out arg, out suitname);
                this.SuitLabel.text += arg;
                this.SuitTitleLabel.text = UnitySingleton<DataManager>.Instance.GetString(710511) + ":" + suitname;
                this.SuitAttributeTran.localPosition = new Vector3(this.StartLine.localPosition.x, this.StartLine.localPosition.y - 10f, 0f);
                this.SuitAttributeTran.gameObject.SetActive(true);
            }
            Vector3 localPosition2 = this.Bottom.transform.FindChild("startline").localPosition;
            if (this.goodsdata.From != 0)
            {
                this.LabelFrom.text = UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.From);
                this.GoodFrom.gameObject.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y, 0f);
                this.GoodFrom.SetActive(true);
                localPosition2 = MySingleton<Helper>.Instance.DynamicPos(localPosition2, this.GoodFrom.gameObject.transform);
            }
            else
            {
                this.GoodFrom.gameObject.SetActive(false);
            }
            if (this.goodsdata.Price > 0)
            {
                text = UnitySingleton<DataManager>.Instance.GetString(710113);
                this.Label_Sale.text = this.goodsdata.Price.ToString() + text;
                this.GoodPrice.gameObject.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y - 10f, 0f);
                this.GoodPrice.SetActive(true);
                localPosition2 = MySingleton<Helper>.Instance.DynamicPos(localPosition2, this.GoodPrice.transform);
            }
            else
            {
                this.GoodPrice.gameObject.SetActive(false);
            }
            this.ButtonsTran.gameObject.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y - 20f, 0f);
            this.ButtonsTran.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows all five star sliders and fills the first stratnum of them. For example, 3 gives 1, 1,
    /// 1, 0, 0. A count above 5 fills all five because of the Length guards.
    /// </summary>
    private void SetStart(int stratnum)
    {
        for (int i = 0; i < 5; i++)
        {
            if (this.Strat.Length > i)
            {
                this.Strat[i].gameObject.SetActive(true);
            }
        }
        for (int j = 0; j < stratnum; j++)
        {
            if (this.Strat.Length > j)
            {
                this.Strat[j].value = 1f;
            }
        }
        for (int k = stratnum; k < 5; k++)
        {
            if (this.Strat.Length > k)
            {
                this.Strat[k].value = 0f;
            }
        }
    }

    /// <summary>
    /// Sizes the background and places Bottom from measured content. num starts at the Line
    /// marker's y. It drops by the content height (capped at the panel's clip height), then by 10,
    /// then by Bottom's height. The background spans from topLine down to that point, capped at
    /// 600, plus 25.
    /// </summary>
    private void InitBgDynamic()
    {
        float num = 0f;
        float y = 0f;
        Vector3 localPosition = base.transform.FindChild("UIGoodsInfo/Line").localPosition;
        num = localPosition.y;
        Vector3 localPosition2 = base.transform.FindChild("UIGoodsInfo/topLine").localPosition;
        y = localPosition2.y;
        // NGUITools.AddWidgetCollider sizes a collider to the object's widgets, so adding one is
        // how the table and Bottom heights are measured.
        this.tableBox = this.table.GetComponent<BoxCollider>();
        if (this.tableBox == null)
        {
            NGUITools.AddWidgetCollider(this.table);
            this.tableBox = this.table.GetComponent<BoxCollider>();
        }
        else
        {
            UnityEngine.Object.Destroy(this.tableBox);
            NGUITools.AddWidgetCollider(this.table);
            this.tableBox = this.table.GetComponent<BoxCollider>();
        }
        Vector3 size = this.tableBox.size;
        // Content that fits needs no scrolling, so drag-scrolling is turned off and the bottom
        // follows the content. Taller content scrolls inside the clip height, and the bottom sits
        // below the clip.
        if (size.y <= this.infopanel.baseClipRegion.w)
        {
            this.tableBox.GetComponent<UIDragScrollView>().enabled = false;
            num -= this.tableBox.size.y;
        }
        else
        {
            this.tableBox.GetComponent<UIDragScrollView>().enabled = true;
            num -= this.infopanel.baseClipRegion.w;
        }
        this.Bottom.transform.localPosition = new Vector3(this.Bottom.transform.localPosition.x, num - 10f, 0f);
        BoxCollider boxCollider = this.Bottom.transform.GetComponent<BoxCollider>();
        if (boxCollider == null)
        {
            NGUITools.AddWidgetCollider(this.Bottom);
            boxCollider = this.Bottom.GetComponent<BoxCollider>();
        }
        else
        {
            UnityEngine.Object.Destroy(boxCollider);
            NGUITools.AddWidgetCollider(this.Bottom);
            boxCollider = this.Bottom.GetComponent<BoxCollider>();
        }
        // The Bottom collider is only needed for this measurement and is destroyed right away.
        num -= boxCollider.size.y;
        UnityEngine.Object.Destroy(boxCollider);
        float num2 = y - num;
        if (num2 > 600f)
        {
            num2 = 600f;
        }
        num2 += 25f;
        this.bg.height = (int)num2;
        // A SpringPanel moves the panel toward its target, so when one is present its target is
        // set instead of the position.
        SpringPanel component = this.infopanel.transform.GetComponent<SpringPanel>();
        if (component != null)
        {
            component.target = new Vector3(0f, 76f, 0f);
        }
        else
        {
            this.infopanel.transform.localPosition = new Vector3(0f, 76f, 0f);
        }
    }

    /// <summary>
    /// Only clicks are handled; the widget name then selects the action in Onclick.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        EUIEvent eUIEvent = envent;
        if (eUIEvent == EUIEvent.OnClick)
        {
            this.Onclick(name);
        }
    }

    /// <summary>
    /// Puts the info panel back in its resting scroll state; it is used before the close check.
    /// </summary>
    private void ReSetinfopanel()
    {
        if (this.infopanel != null)
        {
            this.infopanel.clipOffset = new Vector2(0f, 0f);
            this.infopanel.transform.localPosition = new Vector3(0f, 76f, 0f);
        }
    }

    /// <summary>
    /// Dispatches on the clicked widget's name. Btn_1 and Btn_3 always go to the package handlers,
    /// while Btn_2 is routed by CurType. Every path ends with CloseCheckEffect.
    /// </summary>
    private void Onclick(string name)
    {
        switch (name)
        {
        case "Bin_Close":
            this.ReSetinfopanel();
            // The window closes only when its x scale is above 0.95. A click at a smaller scale
            // only resets the panel.
            if (base.transform.localScale.x > 0.95)
            {
                this.Hide();
            }
            break;
        case "Btn_1":
            this.Btn1PackageClick();
            break;
        case "Btn_2":
            switch (this.CurType)
            {
            case ShowType.SHOW_PACKAGE:
                this.Btn2PackageClick();
                break;
            case ShowType.SHOW_EQUIP:
                this.Btn2EquipClick();
                break;
            case ShowType.SHOW_STRENGHTHEN:
                // In the strengthen context, UseType 11 items take the separate TakeLuckStone
                // route.
                if (this.goodsdata.UseType == 11)
                {
                    UnitySingleton<UIManager>.Instance.TakeLuckStone();
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.TakeOutStrengh();
                }
                this.Hide();
                break;
            case ShowType.SHOW_REFINE:
                UnitySingleton<UIManager>.Instance.GetUIForgin().uiRefine.Reset();
                UnitySingleton<UIManager>.Instance.GetUIForgin().uiRefine.ResetStar();
                this.Hide();
                break;
            case ShowType.SHOW_MALL:
                this.ClickInMall();
                break;
            case ShowType.SHOW_SHOP:
                this.ClickInShop();
                break;
            case ShowType.SHOW_STORAGE:
                this.ClickInStroage();
                break;
            case ShowType.SHOW_INLAY:
                this.CliclInInlay();
                break;
            case ShowType.SHOW_COMPOSE:
                UnitySingleton<UIManager>.Instance.UIInlayPutOut(2);
                this.Hide();
                break;
            case ShowType.SHOW_TRANSFOTM:
                UnitySingleton<UIManager>.Instance.UIInlayPutOut(3);
                this.Hide();
                break;
            case ShowType.SHOW_Reslove:
            {
                UIReslove reslove = UnitySingleton<UIManager>.Instance.GetReslove();
                if (reslove != null)
                {
                    reslove.PutOutReslove(this.showgoods);
                }
                this.Hide();
                break;
            }
            case ShowType.SHOW_Transmit:
                if (UnitySingleton<UIManager>.Instance.GetUIForgin() != null && UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit != null)
                {
                    UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit.TakeGoodOutBox(this.showgoods);
                }
                this.Hide();
                break;
            case ShowType.SHOW_TEMPLESTORAGE:
                UnitySingleton<NetManager>.Instance.ClickInStroage(this.showgoods, PLAYER_EXTEND_ID.PEI_QUESTPACKET, 0L);
                this.Hide();
                break;
            }
            break;
        case "Btn_3":
            this.Btn3PackageClick();
            break;
        case "Btn_Decompose":
        {
            // Decomposing asks for confirmation 700176, which OnMessageBox answers. Items with
            // inlaid stones are refused with a tip.
            if (!this.showgoods.HaveInlay())
            {
                string text = UnitySingleton<DataManager>.Instance.GetNameColor(this.goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName) + "[-]";
                UnitySingleton<UIManager>.Instance.CreateTip(false, 700176, string.Format(UnitySingleton<DataManager>.Instance.GetString(700176), text), this);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700177));
            }
            break;
        }
        case "Btn_Remove":
            if (this.showgoods != null)
            {
                // Quality 3 and above asks for confirmation 700178 before dropping; lower quality
                // drops at once and hides the window.
                if (this.goodsdata.Quality >= 3)
                {
                    string text2 = UnitySingleton<DataManager>.Instance.GetNameColor(this.goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName) + "[-]";
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700178, string.Format(UnitySingleton<DataManager>.Instance.GetString(700178), text2), this);
                }
                else
                {
                    MySingleton<Helper>.Instance.ReqUseGoodBackpack(this.showgoods, GoodUseType.Drop, 1);
                    this.Hide();
                }
            }
            break;
        case "Btn_Up":
            // The forge opens only when both feature checks pass, but the window hides either way.
            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(9))
            {
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
                {
                    UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIFORGE);
                    UnitySingleton<UIManager>.Instance.GetUIForgin().ShowMake();
                }
            }
            this.Hide();
            break;
        case "Btn_Show":
            // Sharing to chat is throttled by CheckSendTime. The name is sent in brackets inside
            // the quality colour, and the window hides either way.
            if (this.showgoods != null && this.goodsdata != null && this.CheckSendTime())
            {
                string goodsName = UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName);
                goodsName = UnitySingleton<DataManager>.Instance.GetNameColor(this.goodsdata.Quality) + "[" + goodsName + "][-]";
                UnitySingleton<NetManager>.Instance.SendGoodsChat(this.showgoods.ID, this.goodsdata.GoodIndex, goodsName);
            }
            this.Hide();
            break;
        case "Btn_SellAuction":
            // AuctionSell opens the quantity panel and keeps this window open. Auction refuses the
            // player's own listing and listings with no items left before opening the buy panel.
            if (this.CurType == ShowType.SHOW_AuctionSell)
            {
                this.uiAuctionSellNumber.Open(this.showgoods, this);
            }
            else if (this.CurType == ShowType.SHOW_Auction)
            {
                if (this.showgoods.goodAuction.owner == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710616));
                }
                else if (this.showgoods.goodAuction.itemCount == 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710623));
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowBuyAuctionPanel(this.showgoods);
                }
                this.Hide();
            }
            break;
        case "Btn_MagChange":
            if (this.showgoods != null)
            {
                // Only EquipType 10 and 13 support illusion changes. An equipped item that already
                // carries an illusion asks for confirmation 700495 to remove it. Otherwise the
                // matching worn slot must be occupied before the change panel opens.
                if (this.goodsdata.EquipType == 10)
                {
                    if (this.showgoods.MagcIndex != 0 && this.CurType == ShowType.SHOW_EQUIP)
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 700495, this);
                    }
                    else if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetCurEquip().CharEuipID[10] != 0L)
                    {
                        this.uiMagc.SetDate(this.showgoods, 10);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700057);
                    }
                }
                else if (this.goodsdata.EquipType == 13)
                {
                    if (this.showgoods.MagcIndex != 0 && this.CurType == ShowType.SHOW_EQUIP)
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 700495, this);
                    }
                    else if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetCurEquip().CharEuipID[13] != 0L)
                    {
                        this.uiMagc.SetDate(this.showgoods, 13);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 744057);
                    }
                }
            }
            break;
        case "Btn_CutOff":
            this.UseGoos.ShowGoodsCut(this.showgoods);
            break;
        }
        UnitySingleton<UIManager>.Instance.CloseCheckEffect();
    }

    /// <summary>
    /// Allows a chat share at most once per 10 seconds of server time. For example, a last send at
    /// 100000 and now 104500 give num 4, so the share is refused and the tip shows 6. A first call
    /// with OldSendTime 0 always passes and records the time.
    /// </summary>
    private bool CheckSendTime()
    {
        int num = (int)(UnitySingleton<GameApp>.Instance.ServerTime - this.OldSendTime) / 1000;
        if (num >= 10 || this.OldSendTime == 0L)
        {
            this.OldSendTime = UnitySingleton<GameApp>.Instance.ServerTime;
            return true;
        }
        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700479, (10 - num).ToString()));
        return false;
    }

    /// <summary>
    /// Stones (UseType 6) ask for confirmation 710258 showing their removal cost, and OnMessageBox
    /// turns an OK into a type 3 hole request. Equipment (UseType 1) is taken out of slot 1
    /// directly.
    /// </summary>
    private void CliclInInlay()
    {
        if (this.goodsdata.UseType == 6)
        {
            string text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710258), this.goodsdata.RemoveCost.ToString());
            UnitySingleton<UIManager>.Instance.CreateTip(false, 710258, text, this);
        }
        else if (this.goodsdata.UseType == 1)
        {
            UnitySingleton<UIManager>.Instance.UIInlayPutOut(1);
            this.Hide();
        }
    }

    /// <summary>
    /// With an NPC id the item goes to that NPC's depot; otherwise it goes to the remote store. The
    /// window always hides.
    /// </summary>
    private void ClickInStroage()
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid() != 0L)
        {
            UnitySingleton<NetManager>.Instance.ClickInStroage(this.showgoods, PLAYER_EXTEND_ID.PEI_DEPOT, UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid());
        }
        else
        {
            UnitySingleton<NetManager>.Instance.ClickInStroage(this.showgoods, PLAYER_EXTEND_ID.PEI_RemoteStore, 0L);
        }
        this.Hide();
    }

    /// <summary>
    /// Equipment purchases go through confirmation 1, with price text built only for diamonds or
    /// gold; other currencies leave the text empty. Other goods are bought at once. With no
    /// selected mall entry, the window just hides.
    /// </summary>
    private void ClickInMall()
    {
        MallGoods choseGoods = UnitySingleton<UIManager>.Instance.GetChoseGoods();
        if (choseGoods == null)
        {
            this.Hide();
        }
        else if (this.goodsdata.Type == 2)
        {
            string text = string.Empty;
            if (choseGoods.pricetype == com.game.proto.MoneyType.Diamonds)
            {
                text = UnitySingleton<DataManager>.Instance.GetString(700254, choseGoods.newprice.ToString());
            }
            else if (choseGoods.pricetype == com.game.proto.MoneyType.Gold)
            {
                text = UnitySingleton<DataManager>.Instance.GetString(700255, choseGoods.newprice.ToString());
            }
            UnitySingleton<UIManager>.Instance.CreateTip(false, 1, text, this);
        }
        else
        {
            UnitySingleton<UIManager>.Instance.BuyInMall(choseGoods);
        }
    }

    /// <summary>
    /// Handles OK on confirmations this window opened, matched by their string id. Cancel and every
    /// branch end with the window hidden.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        if (btnType == EBtnType.OK)
        {
            if (index == 710257)
            {
                com.game.proto.ReqPunchHoleMessage reqPunchHoleMessage = new com.game.proto.ReqPunchHoleMessage();
                reqPunchHoleMessage.type = 2;
                reqPunchHoleMessage.ID = UnitySingleton<UIManager>.Instance.GetInlayGoodsID();
                reqPunchHoleMessage.StoneID = this.showgoods.ID;
                // GetEmptyHole's result becomes a 1-based hole number. A result of -1 gives 0, and
                // then no request is sent.
                int num2 = UnitySingleton<UIManager>.Instance.GetEmptyHole(122) + 1;
                reqPunchHoleMessage.HolePos = num2;
                if (reqPunchHoleMessage.HolePos > 0)
                {
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqPunchHoleMessage>(reqPunchHoleMessage, (int)reqPunchHoleMessage.msgID));
                }
                this.Hide();
            }
            else if (index == 710258)
            {
                com.game.proto.ReqPunchHoleMessage reqPunchHoleMessage2 = new com.game.proto.ReqPunchHoleMessage();
                reqPunchHoleMessage2.type = 3;
                reqPunchHoleMessage2.ID = UnitySingleton<UIManager>.Instance.GetInlayGoodsID();
                // Removal targets the hole index chosen in the inlay UI.
                reqPunchHoleMessage2.HolePos = UnitySingleton<UIManager>.Instance.GetInlayChoseIndex();
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqPunchHoleMessage>(reqPunchHoleMessage2, (int)reqPunchHoleMessage2.msgID));
                this.Hide();
            }
            else if (index == 700178)
            {
                MySingleton<Helper>.Instance.ReqUseGoodBackpack(this.showgoods, GoodUseType.Drop, 1);
                this.Hide();
            }
            else if (index == 700246)
            {
                // Buys one unit of the stored shop entry, paying with its money type.
                com.game.proto.ReqShopBuyMessage reqShopBuyMessage = new com.game.proto.ReqShopBuyMessage();
                reqShopBuyMessage.shopType = this.ShopType;
                reqShopBuyMessage.shopID = this.Shop_Goods.posindex;
                reqShopBuyMessage.shopCount = 1;
                reqShopBuyMessage.cost = this.Shop_Goods.moneytype;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqShopBuyMessage>(reqShopBuyMessage, (int)reqShopBuyMessage.msgID));
            }
            else if (index == 700176)
            {
                if (this.showgoods != null)
                {
                    com.game.proto.ReqEssenceMessage reqEssenceMessage = new com.game.proto.ReqEssenceMessage();
                    reqEssenceMessage.equipid.Add(this.showgoods.ID);
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqEssenceMessage>(reqEssenceMessage, (int)reqEssenceMessage.msgID));
                }
            }
            else if (index == 700495)
            {
                com.game.proto.ReqPlayerRetItemIllusionMessage reqPlayerRetItemIllusionMessage = new com.game.proto.ReqPlayerRetItemIllusionMessage();
                reqPlayerRetItemIllusionMessage.equipItem1 = this.showgoods.ID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqPlayerRetItemIllusionMessage>(reqPlayerRetItemIllusionMessage, (int)reqPlayerRetItemIllusionMessage.msgID));
            }
            else if (index == 720373)
            {
                // Equips the item held since Btn2PackageClick asked for confirmation 720373, then
                // releases it.
                MySingleton<Helper>.Instance.ReqUseGoodBackpack(this.changeModel_ShowGoods, GoodUseType.EquipMent, 1);
                this.changeModel_ShowGoods = null;
            }
            else
            {
                // Any other id ends in Hide: here when no mall entry is selected, otherwise at the
                // end.
                MallGoods choseGoods = UnitySingleton<UIManager>.Instance.GetChoseGoods();
                if (choseGoods == null)
                {
                    this.Hide();
                    return;
                }
            }
        }
        this.Hide();
    }

    /// <summary>
    /// Checks shop stock (positive or -1) before buying. Equipment bought with Exploit needs
    /// confirmation 700246, handled in OnMessageBox. Equipment in other currencies only gets the
    /// out-of-stock tip when empty. Other goods go straight to BuyInShop. The window always hides.
    /// </summary>
    private void ClickInShop()
    {
        if (this.Shop_Goods != null)
        {
            if (this.goodsdata.Type == 2)
            {
                if (this.Shop_Goods.moneytype == com.game.proto.MoneyType.Exploit)
                {
                    if (this.ShopNum > 0 || this.ShopNum == -1)
                    {
                        string text = string.Empty;
                        text = UnitySingleton<DataManager>.Instance.GetString(700246, this.Shop_Goods.dwPrice.ToString() + " " + UnitySingleton<DataManager>.Instance.GetNameColor(this.goodsdata.Quality) + UnitySingleton<DataManager>.Instance.GetString(this.goodsdata.TextName));
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 700246, text, this);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700143));
                    }
                }
                else if (!(this.ShopNum > 0 || this.ShopNum == -1))
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700143));
                }
            }
            else if (this.ShopNum > 0 || this.ShopNum == -1)
            {
                UnitySingleton<UIManager>.Instance.BuyInShop(this.Shop_Goods, this.ShopType, this.ShopNum);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700143));
            }
        }
        this.Hide();
    }

    /// <summary>
    /// Handles Btn_1 by UseType. UseTypes not listed do nothing, and 0, 4, 5 and 7 leave the window
    /// open.
    /// </summary>
    private void Btn1PackageClick()
    {
        switch (this.goodsdata.UseType)
        {
        case 0:
            break;
        case 1:
            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(4))
            {
                UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIINLAY);
                // Equipment is placed in the inlay slot only if it has at least one hole.
                if (this.showgoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3) > 0)
                {
                    UnitySingleton<UIManager>.Instance.UIInlayPutIn(this.showgoods, 1);
                }
            }
            this.Hide();
            break;
        case 2:
            this.UseGoos.ShowUse(this.showgoods);
            break;
        case 3:
            // A cached cooldown is checked once more in case it ended after the window opened.
            if (!this.bCD)
            {
                this.UseGoos.ShowUse(this.showgoods);
            }
            else
            {
                this.CheckCD();
                if (!this.bCD)
                {
                    this.UseGoos.ShowUse(this.showgoods);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(830140));
                }
            }
            break;
        case 4:
            break;
        case 5:
            break;
        case 6:
            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(4))
            {
                UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIINLAY);
            }
            this.Hide();
            break;
        case 7:
            break;
        case 10:
            // UseType 10 equips only from the package context, and only when the level limit is
            // met.
            if (this.CurType == ShowType.SHOW_PACKAGE)
            {
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= this.goodsdata.LevelLimit)
                {
                    MySingleton<Helper>.Instance.ReqUseGoodBackpack(this.showgoods, GoodUseType.EquipMent, 1);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700179));
                }
            }
            this.Hide();
            break;
        }
    }

    /// <summary>
    /// Sends an unequip request for the shown instance to the backpack position stored in
    /// DataManager.equipPos, then hides.
    /// </summary>
    private void Btn2EquipClick()
    {
        com.game.proto.ReqPlayerRemoveEquipMessage reqPlayerRemoveEquipMessage = new com.game.proto.ReqPlayerRemoveEquipMessage();
        reqPlayerRemoveEquipMessage.GoodID = this.showgoods.ID;
        reqPlayerRemoveEquipMessage.BackPackPosIndex = UnitySingleton<DataManager>.Instance.equipPos;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqPlayerRemoveEquipMessage>(reqPlayerRemoveEquipMessage, (int)reqPlayerRemoveEquipMessage.msgID));
        this.Hide();
    }

    /// <summary>
    /// Routes a backpack item's Btn_2 by the open left menu. Paths that open another panel or a
    /// confirmation return early so this window stays open; all others fall through to Hide.
    /// </summary>
    private void Btn2PackageClick()
    {
        MenuLeftType leftType = UnitySingleton<UIManager>.Instance.GetLeftType();
        switch (leftType)
        {
        case MenuLeftType.UINULL:
            break;
        case MenuLeftType.UICHARACTER:
        {
            int useType = this.goodsdata.UseType;
            switch (useType)
            {
            case 0:
                break;
            case 1:
            case 8:
            case 10:
                // Equipping checks occupation, level and gender in turn, and each failure shows
                // its own tip.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation == this.goodsdata.OccLimit || this.goodsdata.OccLimit == 0)
                {
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= this.goodsdata.LevelLimit)
                    {
                        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byGender == this.goodsdata.SexLimit || this.goodsdata.SexLimit == 0)
                        {
                            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation == this.goodsdata.OccLimit || this.goodsdata.OccLimit == 0)
                            {
                                // When the main player's GraphicsID is nonzero, a UseType 10 item
                                // asks for confirmation 720373 and is parked in
                                // changeModel_ShowGoods until the answer arrives.
                                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GraphicsID != 0 && this.showgoods.GoodsBaseInfo.UseType == 10)
                                {
                                    this.changeModel_ShowGoods = this.showgoods;
                                    UnitySingleton<UIManager>.Instance.CreateTip(false, 720373, UnitySingleton<DataManager>.Instance.GetString(720373), this);
                                }
                                else
                                {
                                    MySingleton<Helper>.Instance.ReqUseGoodBackpack(this.showgoods, GoodUseType.EquipMent, 1);
                                }
                            }
                            else
                            {
                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(830045));
                            }
                        }
                        else
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700180));
                        }
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700179));
                    }
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710632));
                }
                break;
            case 2:
            case 12:
                this.UseGoos.ShowUse(this.showgoods);
                // Returns early so the use panel shown inside this window stays visible.
                return;
            case 3:
            case 6:
            case 9:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(5))
                {
                    // Composing needs at least 4 items with the same OrgName in the player's
                    // possession.
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(this.showgoods.OrgName) >= 4)
                    {
                        UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UICOMPOSE);
                        UnitySingleton<UIManager>.Instance.UIInlayPutIn(this.showgoods, 2);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700182));
                    }
                }
                break;
            case 4:
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
                {
                    UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIGRADE);
                    com.game.proto.ReqStrengthenUpInfoMessage reqStrengthenUpInfoMessage = new com.game.proto.ReqStrengthenUpInfoMessage();
                    reqStrengthenUpInfoMessage.ID = this.showgoods.ID;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqStrengthenUpInfoMessage>(reqStrengthenUpInfoMessage, (int)reqStrengthenUpInfoMessage.msgID));
                }
                break;
            }
            break;
        }
        case MenuLeftType.UICOMPOSE:
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(this.showgoods.OrgName) >= 4)
            {
                UnitySingleton<UIManager>.Instance.UIInlayPutIn(this.showgoods, 2);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700182));
            }
            break;
        case MenuLeftType.UIReslove:
        {
            UIReslove reslove = UnitySingleton<UIManager>.Instance.GetReslove();
            if (reslove != null)
            {
                // CheckEmpty must report a free slot. Inlaid items are refused, and the window
                // stays open.
                if (reslove.CheckEmpty() > 0)
                {
                    if (this.showgoods.HaveInlay())
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700177));
                        return;
                    }
                    reslove.PutInReslove(this.showgoods);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710423));
                }
            }
            break;
        }
        case MenuLeftType.UITransmit:
        {
            UITransmit uITransmit = UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit;
            if (uITransmit != null)
            {
                uITransmit.PutGoodInBox(this.showgoods);
            }
            break;
        }
        case MenuLeftType.UITRANSFORM:
            UnitySingleton<UIManager>.Instance.UIInlayPutIn(this.showgoods, 3);
            break;
        case MenuLeftType.UIREFINE:
        {
            com.game.proto.ReqObjInRefineMessage reqObjInRefineMessage = new com.game.proto.ReqObjInRefineMessage();
            reqObjInRefineMessage.ID = this.showgoods.ID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqObjInRefineMessage>(reqObjInRefineMessage, (int)reqObjInRefineMessage.msgID));
            break;
        }
        case MenuLeftType.UISTRENGHTHEN:
            if (this.goodsdata.Type == 2)
            {
                com.game.proto.ReqStrengthenUpInfoMessage reqStrengthenUpInfoMessage2 = new com.game.proto.ReqStrengthenUpInfoMessage();
                reqStrengthenUpInfoMessage2.ID = this.showgoods.ID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqStrengthenUpInfoMessage>(reqStrengthenUpInfoMessage2, (int)reqStrengthenUpInfoMessage2.msgID));
            }
            if (this.goodsdata.UseType == 11)
            {
                if (UnitySingleton<UIManager>.Instance.GetStrengthId() != 0)
                {
                    UnitySingleton<UIManager>.Instance.PutInGoods(this.showgoods);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700183));
                }
            }
            break;
        case MenuLeftType.UISTORAGE:
        {
            com.game.proto.ReqBackpackInStoreMessage reqBackpackInStoreMessage = new com.game.proto.ReqBackpackInStoreMessage();
            // bagType 1 with the NPC id is used when an NPC id is set; otherwise bagType 3.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid() != 0L)
            {
                reqBackpackInStoreMessage.bagType = 1;
                reqBackpackInStoreMessage.npcId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid();
            }
            else
            {
                reqBackpackInStoreMessage.bagType = 3;
            }
            reqBackpackInStoreMessage.goodsId = this.showgoods.ID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqBackpackInStoreMessage>(reqBackpackInStoreMessage, (int)reqBackpackInStoreMessage.msgID));
            break;
        }
        case MenuLeftType.UIINALY:
            if (this.goodsdata.UseType == 6)
            {
                // A stone needs a chosen inlay target. A stone of the same kind already inlaid is
                // refused. Otherwise confirmation 710257 with the inlay cost is shown, and the
                // window stays open until OnMessageBox answers.
                if (UnitySingleton<UIManager>.Instance.GetInlayGoodsID() != 0L)
                {
                    GoodsData stoneData = this.showgoods.GoodsBaseInfo;
                    if (UnitySingleton<UIManager>.Instance.CheckSameStone(stoneData.GoodIndex))
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710269));
                    }
                    else
                    {
                        string text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710257), this.goodsdata.InlayCost.ToString());
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 710257, text, this);
                    }
                    return;
                }
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700183));
            }
            else if (this.goodsdata.UseType == 1)
            {
                UnitySingleton<UIManager>.Instance.UIInlayPutIn(this.showgoods, 1);
            }
            break;
        }
        this.Hide();
    }

    /// <summary>
    /// Handles Btn_3 by UseType, and the window always hides afterwards.
    /// </summary>
    private void Btn3PackageClick()
    {
        switch (this.goodsdata.UseType)
        {
        case 0:
            break;
        case 1:
            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
            {
                UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIGRADE);
                com.game.proto.ReqStrengthenUpInfoMessage reqStrengthenUpInfoMessage = new com.game.proto.ReqStrengthenUpInfoMessage();
                reqStrengthenUpInfoMessage.ID = this.showgoods.ID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqStrengthenUpInfoMessage>(reqStrengthenUpInfoMessage, (int)reqStrengthenUpInfoMessage.msgID));
            }
            break;
        case 2:
            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(5))
            {
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(this.showgoods.OrgName) >= 4)
                {
                    UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UICOMPOSE);
                    UnitySingleton<UIManager>.Instance.UIInlayPutIn(this.showgoods, 2);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700182));
                }
            }
            break;
        case 3:
            // Binds the item to hotkey 18 when that feature is enabled and the key does not
            // already hold this GoodIndex. A level below the requirement shows a tip instead.
            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(28) && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[18] != (long)(uint)this.showgoods.GoodsBaseInfo.GoodIndex)
            {
                if (this.goodsdata.LevelLimit > UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel)
                {
                    string text = UnitySingleton<DataManager>.Instance.GetString(700184);
                    UnitySingleton<UIManager>.Instance.ShowTip(0, text);
                }
                else
                {
                    com.game.proto.ReqPlayerHotkeyMessage reqPlayerHotkeyMessage = new com.game.proto.ReqPlayerHotkeyMessage();
                    reqPlayerHotkeyMessage.key = 18;
                    reqPlayerHotkeyMessage.value = this.showgoods.GoodsBaseInfo.GoodIndex;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqPlayerHotkeyMessage>(reqPlayerHotkeyMessage, (int)reqPlayerHotkeyMessage.msgID));
                }
            }
            break;
        case 4:
            break;
        case 5:
            break;
        case 6:
            break;
        case 7:
            break;
        case 10:
            break;
        }
        this.Hide();
    }

    /// <summary>
    /// Entry point for a live instance. It resets the widgets, stores the item, decides on the
    /// compare panel, sets CurType and runs Show, then places the share and illusion buttons. A
    /// null goods does nothing.
    /// </summary>
    public void ShowGoodsTips(Goods goods, ShowType type)
    {
        if (goods != null)
        {
            this.bComper = false;
            this.InitCompent();
            this.showgoods = goods;
            this.goodsdata = this.showgoods.GoodsBaseInfo;
            base.Show();
            if (this.showgoods.bBind)
            {
                this.BBindLabel.text = UnitySingleton<DataManager>.Instance.GetString(700484);
            }
            else
            {
                this.BBindLabel.text = UnitySingleton<DataManager>.Instance.GetString(700485);
            }
            // The compare contexts (COMPER, OTHER and Auction) compare any equipment with what is
            // worn in the same EquipType. Other contexts compare only equipment opened from the
            // package while the character menu is open.
            if (type != ShowType.SHOW_COMPER && type != ShowType.SHOW_OTHER && type != ShowType.SHOW_Auction)
            {
                if (type == ShowType.SHOW_PACKAGE && this.goodsdata.Type == 2 && UnitySingleton<UIManager>.Instance.GetLeftType() == MenuLeftType.UICHARACTER)
                {
                    Goods equipment = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(this.goodsdata.EquipType);
                    if (equipment != null)
                    {
                        this.Comper.ShowComper(equipment);
                        this.bComper = true;
                    }
                    else
                    {
                        this.Comper.gameObject.SetActive(false);
                    }
                }
            }
            else if (this.goodsdata.Type == 2)
            {
                Goods equipment2 = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(this.goodsdata.EquipType);
                if (equipment2 != null)
                {
                    this.Comper.ShowComper(equipment2);
                    this.bComper = true;
                }
                else
                {
                    this.Comper.gameObject.SetActive(false);
                }
            }
            if (this.goodsdata == null)
            {
                return;
            }
            // CurType must be set before Show, because InitKey and the data fill both read it.
            this.CurType = type;
            this.Show();
            if (type == ShowType.SHOW_PACKAGE || type == ShowType.SHOW_EQUIP)
            {
                // The share button's y depends on which other side buttons appear: -15 when
                // Resolve is 1, 284 when the split button shows, 88.26 otherwise, and 193 for
                // equipped items.
                if (this.goodsdata.CanShow == 1)
                {
                    if (this.goodsdata.Resolve == 1)
                    {
                        this.BtnShowChat.transform.localPosition = new Vector3(270f, -15f, 0f);
                    }
                    else if (this.showgoods.Amount > 1 && !this.showgoods.bBind && this.showgoods.lasthastime == 0L)
                    {
                        this.BtnShowChat.transform.localPosition = new Vector3(270f, 284f, 0f);
                    }
                    else
                    {
                        this.BtnShowChat.transform.localPosition = new Vector3(270f, 88.26f, 0f);
                    }
                    if (type == ShowType.SHOW_EQUIP)
                    {
                        this.BtnShowChat.transform.localPosition = new Vector3(270f, 193f, 0f);
                    }
                    this.BtnShowChat.SetActive(true);
                }
                else
                {
                    this.BtnShowChat.SetActive(false);
                }
            }
            else
            {
                this.BtnShowChat.SetActive(false);
            }
            // Illusion change is offered in the character menu for backpack items with CanMagc 1
            // whose occupation limit equals the player's occupation. The button sits 103 units
            // below the share button.
            if (type == ShowType.SHOW_PACKAGE && UnitySingleton<UIManager>.Instance.GetLeftType() == MenuLeftType.UICHARACTER && this.showgoods.GoodsBaseInfo.CanMagc == 1 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation == this.goodsdata.OccLimit)
            {
                this.MagChange.SetActive(true);
                this.MagLabel.text = UnitySingleton<DataManager>.Instance.GetString(700488);
                this.MagChange.transform.localPosition = new Vector3(270f, this.BtnShowChat.transform.localPosition.y - 103f, 0f);
            }
            else
            {
                this.MagChange.SetActive(false);
            }
            // Equipped items show the button only when an illusion is applied, with a different
            // label and x at 240.
            if (type == ShowType.SHOW_EQUIP)
            {
                if (this.showgoods.MagcIndex == 0)
                {
                    this.MagChange.SetActive(false);
                }
                else
                {
                    this.MagChange.SetActive(true);
                    this.MagLabel.text = UnitySingleton<DataManager>.Instance.GetString(700490);
                    this.MagChange.transform.localPosition = new Vector3(240f, this.BtnShowChat.transform.localPosition.y - 103f, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Entry point for a static definition with a time limit in minutes, stored as seconds; for
    /// example, 30 becomes 1800. showgoods is cleared so Show takes the static path. A null
    /// definition shows nothing further.
    /// </summary>
    public void ShowGoodsTips(GoodsData goods, ShowType type, int lasttime)
    {
        this.shoplasttime = 0;
        this.shoplasttime = lasttime * 60;
        this.showgoods = null;
        this.bComper = false;
        base.Show();
        this.InitCompent();
        this.goodsdata = goods;
        if (this.goodsdata != null)
        {
            // Only mall and shop contexts compare equipment with what is worn.
            if (type == ShowType.SHOW_MALL || type == ShowType.SHOW_SHOP)
            {
                if (this.goodsdata.Type == 2)
                {
                    Goods equipment = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(this.goodsdata.EquipType);
                    if (equipment != null)
                    {
                        this.Comper.ShowComper(equipment);
                        equipment = null;
                        this.bComper = true;
                    }
                    else
                    {
                        this.Comper.gameObject.SetActive(false);
                    }
                }
            }
            base.gameObject.SetActive(true);
            this.CurType = type;
            this.Show();
        }
    }

    /// <summary>
    /// Same as the timed overload, but with no time limit.
    /// </summary>
    public void ShowGoodsTips(GoodsData goods, ShowType type)
    {
        this.shoplasttime = 0;
        this.showgoods = null;
        this.bComper = false;
        base.Show();
        this.InitCompent();
        this.goodsdata = goods;
        if (type == ShowType.SHOW_MALL || type == ShowType.SHOW_SHOP)
        {
            if (this.goodsdata.Type == 2)
            {
                Goods equipment = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(this.goodsdata.EquipType);
                if (equipment != null)
                {
                    this.Comper.ShowComper(equipment);
                    equipment = null;
                    this.bComper = true;
                }
                else
                {
                    this.Comper.gameObject.SetActive(false);
                }
            }
        }
        base.gameObject.SetActive(true);
        this.CurType = type;
        this.Show();
    }

    /// <summary>
    /// Entry point for a shop entry. It stores the shop fields for ClickInShop and the purchase
    /// confirmation, then resolves the definition from Shop_Goods.index. An unknown index shows
    /// nothing.
    /// </summary>
    public void ShowGoodsTips(ShopGoods shopgoods, ShowType type, int shoptype, bool bshow, int num)
    {
        this.Shop_Goods = shopgoods;
        this.ShopType = shoptype;
        this.ShopNum = num;
        GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(this.Shop_Goods.index);
        if (goods != null)
        {
            this.ShowGoodsTips(goods, type);
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIGoodsTips;
    }

    /// <summary>
    /// Classifies whether the shown stone can go into the current inlay target. It returns 2 when a
    /// stone of the same StoneType is already inlaid. It returns 3 when a hole k (2 to 5) is empty,
    /// hole k-1 is filled, and the open and sealed-open counts meet that hole's conditions. It
    /// returns 1 when the filled count reaches the open count, otherwise 0. Holes are scanned in
    /// order and the first 2 or 3 found wins. With no target it returns 0.
    /// </summary>
    private int CanInlay()
    {
        int result = 0;
        if (UnitySingleton<UIManager>.Instance.GetInlayGoodsID() != 0L)
        {
            Goods playerGoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods((long)((int)UnitySingleton<UIManager>.Instance.GetInlayGoodsID()));
            GoodsData goods = null;
            if (playerGoods != null)
            {
                int addValue = playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE);
                int num = 0;
                int value = 0;
                int addValue2 = playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_SEAL_OPEN_HOLE);
                value = playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1);
                if (value != 0)
                {
                    goods = UnitySingleton<GoodsManager>.Instance.GetGoods(value);
                    if (goods.StoneType == this.goodsdata.StoneType)
                    {
                        return 2;
                    }
                    num++;
                }
                value = playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2);
                if (value != 0)
                {
                    goods = UnitySingleton<GoodsManager>.Instance.GetGoods(value);
                    if (goods.StoneType == this.goodsdata.StoneType)
                    {
                        return 2;
                    }
                    num++;
                }
                else if (addValue > addValue2 && addValue2 == 1 && addValue >= 2 && playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1) != 0)
                {
                    return 3;
                }
                value = playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3);
                if (value != 0)
                {
                    goods = UnitySingleton<GoodsManager>.Instance.GetGoods(value);
                    if (goods.StoneType == this.goodsdata.StoneType)
                    {
                        return 2;
                    }
                    num++;
                }
                else if (addValue > addValue2 && addValue2 >= 1 && addValue2 + 1 <= 3 && addValue >= 3 && playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2) != 0)
                {
                    return 3;
                }
                value = playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4);
                if (value != 0)
                {
                    goods = UnitySingleton<GoodsManager>.Instance.GetGoods(value);
                    if (goods.StoneType == this.goodsdata.StoneType)
                    {
                        return 2;
                    }
                    num++;
                }
                else if (addValue > addValue2 && addValue2 >= 1 && addValue2 + 1 <= 4 && addValue >= 4 && playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3) != 0)
                {
                    return 3;
                }
                value = playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5);
                if (value != 0)
                {
                    goods = UnitySingleton<GoodsManager>.Instance.GetGoods(value);
                    if (goods.StoneType == this.goodsdata.StoneType)
                    {
                        return 2;
                    }
                    num++;
                }
                else if (addValue > addValue2 && addValue2 >= 1 && addValue2 + 1 <= 5 && addValue >= 5 && playerGoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4) != 0)
                {
                    return 3;
                }
                // For example, three open holes holding three stones of other types give num 3 and
                // result 1; with only one stone and no sealed-open holes the result is 0.
                if (num < addValue)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Builds the base-attribute text from the definition's addons and counts its lines in num. num
    /// starts at 1, so the caller can treat 1 as empty. EGAP_NUM serves as the no-key marker: only
    /// addons for which Helper returns another key add a counted line.
    /// </summary>
    private string GetBaseLabel(GoodsData gooddata, Goods showgood, out int num)
    {
        num = 1;
        string text = string.Empty;
        string text2 = string.Empty;
        text = UnitySingleton<DataManager>.Instance.GetString(710017) + ":";
        EGOODS_ADDON_PRO key = EGOODS_ADDON_PRO.EGAP_NUM;
        using (Dictionary<EGOODS_ADDON_PRO, AddonInfo>.ValueCollection.Enumerator enumerator = gooddata.additionIndex.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                AddonInfo current = enumerator.Current;
                text2 = MySingleton<Helper>.Instance.GetAddionString(current, out key);
                if (key != EGOODS_ADDON_PRO.EGAP_NUM)
                {
                    // When showgood.HasAddoninfo(key, 11) holds, that addon's value is appended in
                    // purple with a localized prefix after the base text.
                    if (showgood.HasAddoninfo(key, 11))
                    {
                        string text3 = string.Empty;
                        text3 = Helper.Back_Addinfor(showgood.GetAddonInfo(key, 11));
                        text = string.Concat(new string[]
                        {
                            text,
                            "\n",
                            text2,
                            " [bd4fff](",
                            UnitySingleton<DataManager>.Instance.GetString(710145),
                            text3,
                            ")[-]"
                        });
                    }
                    else
                    {
                        text = text + "\n" + text2;
                    }
                    num++;
                }
                // flog 9 addons add a localized line from value1 without raising num.
                if (current.flog == 9)
                {
                    text = text + "\n" + UnitySingleton<DataManager>.Instance.GetString(current.value1);
                }
                text2 = string.Empty;
                key = EGOODS_ADDON_PRO.EGAP_NUM;
            }
        }
        return text;
    }
}
