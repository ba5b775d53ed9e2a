/*
 * Shop window that turns a server shop message into goods, sorts them into tabs and fills UI
 * cells. Open converts the message into AllMallGoods, sets the secret-shop flag and calls Show,
 * which builds the widgets once through InitCompent and picks a tab with SetType. SetType copies
 * the matching goods into ShowMallGoods, and InitData turns on that tab's panel and fills its
 * cells. The regular and secret tabs share a fixed pool of 30 cloned cells, while the fashion tab
 * grows its own list and shows the player model. Update counts the secret-shop timer down once per
 * second.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#endregion

public class UIMall : UIWindow
{
    #region enum

    /// <summary>
    /// Tabs are compared as integers with each goods entry's type field, so the declaration order
    /// fixes the numbers: nom is 0, MALL_UP 1, through MALL_BIND 6.
    /// </summary>
    enum goodtype
    {
        nom,
        MALL_UP,    //荣耀界面
        MALL_HELP,  //帮助界面
        MALL_VIP,   //VIP界面
        MALL_FASHION,   //时装界面
        MALL_Sercet,    //神秘商店
        MALL_BIND,      //绑钻商店
    }

    #endregion


    #region private

    /// <summary>
    /// Current tab as an int; it stays -1 until the first SetType.
    /// </summary>
    private int CurShowType = -1;
    private UIGrid Grid;
    /// <summary>
    /// Grid position taken once at init; InitData springs the grid back to it whenever a tab is
    /// filled.
    /// </summary>
    private Vector3 GridStartV3;
    private SpringPosition GridSp;
    private UILabel GemLabel;
    private UIToggle StratCheck;

    /// <summary>
    /// Makes InitCompent do its lookups and cell cloning only once; UpdateMoney also checks it
    /// because the labels are null until then.
    /// </summary>
    private bool bInit = false;

    //当前选中的物品格子index
    private int CurChosePosIndex = -1;
    /// <summary>
    /// Index into ItemList of the checked cell, while CurChosePosIndex holds that goods' posindex
    /// (its shop ID); -1 in both means nothing is chosen.
    /// </summary>
    private int CurChoseItemIndex = -1;

    private int MaxItemNum;
    private int PageItemNum;
    private GameObject checktitle;
    private GameObject ItemObj;

    /// <summary>
    /// Every goods entry from the last Open message; ShowMallGoods holds the current tab's subset,
    /// and Hide clears both.
    /// </summary>
    private List<MallGoods> AllMallGoods = new List<MallGoods>();
    private List<MallGoods> ShowMallGoods = new List<MallGoods>();
    private List<MallItem> ItemList = new List<MallItem>();

    private GameObject FashionObj;
    private GameObject FashionItemObj;
    private GameObject MainObj;
    private GameObject FrameObj;

    private UIGrid FashGrid;
    private Vector3 FashStart;
    private SpringPosition FashSP;
    private GameObject bgFrameObj;

    /// <summary>
    /// Fashion cells are cloned only when a tab has more goods than cells; they are hidden, never
    /// destroyed, and reused on later visits.
    /// </summary>
    private List<MallItem> FashItemList = new List<MallItem>();
    private GameObject RoleObj;
    private UITexture FashionTexture;
    private Transform sercerttitle;
    private UILabel sercertlabel;
    private UILabel sercertTime;
    /// <summary>
    /// Set by Open from shopType 9; Show uses it to open the secret tab instead of the help tab.
    /// </summary>
    private bool isSercet = false;
    private GameObject BindObj;
    private UILabel BindLabel;
    private UITexture m_DecorateTexture;
    private long showtime;

    #endregion

    #region 功能函数

    private void InitCompent()
    {
        // Later calls only reset the help toggle and skip all lookups and cloning.
        if (bInit == true)
        {
            StratCheck.value = true;

           
            return;
        }

        bInit = true;

        // Lookups use fixed child paths in the prefab; if a child is renamed, Find returns null
        // and the chained GetComponent throws.
        Grid = transform.Find("MallPanel/Grid").GetComponent<UIGrid>();
        GridStartV3 = Grid.transform.localPosition;
        GemLabel = transform.FindChild("goldlabel").GetComponent<UILabel>();

        checktitle = transform.FindChild("checktitle").gameObject;
        StratCheck = transform.FindChild("checktitle/CheckHelp").GetComponent<UIToggle>();
        StratCheck.value = true;

        ItemObj = Grid.transform.FindChild("MallItem").gameObject;
        // The template stays hidden under the grid, so Show's childCount still counts it.
        ItemObj.SetActive(false);

        bgFrameObj = transform.FindChild("bg_frame").gameObject;

        // Thirty cells are cloned once and reused by every non-fashion tab; a clone without a
        // MallItem component is parented to the grid but not added to the pool.
        for (int i = 0; i < 30; i++)
        {
            GameObject obj = GameObject.Instantiate(ItemObj) as GameObject;
            obj.name = "MallItem" + Helper.IntToString(i, 2);
            obj.transform.parent = Grid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            MallItem item = obj.GetComponent<MallItem>();
            if (item != null)
            {
                ItemList.Add(item);
            }
        }

        RoleObj = transform.FindChild("UIFashion/Role").gameObject;
        MainObj = transform.FindChild("MallPanel").gameObject;
        FrameObj = transform.FindChild("Decorate").gameObject;

        FashionObj = transform.FindChild("UIFashion").gameObject;
        FashionTexture = FashionObj.transform.FindChild("bg").GetComponent<UITexture>();

        FashGrid = FashionObj.transform.FindChild("FashionPanel/Grid").GetComponent<UIGrid>();
        FashionItemObj = FashGrid.transform.FindChild("FashionItem").gameObject;
        FashStart = FashGrid.transform.localPosition;

        sercerttitle = transform.FindChild("SercetPanel/SercetTitle");
        sercertTime = transform.FindChild("SercetPanel/DescTime").GetComponent<UILabel>();
        sercertTime.transform.localPosition = new Vector3(220, -170, -20);
        sercertlabel = transform.FindChild("SercetPanel/Desclabel").GetComponent<UILabel>();

        BindObj = transform.FindChild("BindGem").gameObject;
        BindLabel = BindObj.transform.FindChild("goldlabel").GetComponent<UILabel>();


        m_DecorateTexture = FrameObj.transform.FindChild("Textuer").GetComponent<UITexture>();
    }

    private void SetType(goodtype type)
    {
        // The selection is cleared first because the old indices point into the previous tab's
        // cells.
        CurChoseItemIndex = -1;
        CurChosePosIndex = -1;

        CurShowType = (int)type;

        ShowMallGoods.Clear();
        // Goods whose type equals the tab value are kept, in server order.
        for (int i = 0; i < AllMallGoods.Count; i++)
        {
            if (AllMallGoods[i].type == (int)type)
            {
                ShowMallGoods.Add(AllMallGoods[i]);
            }
        }
        InitData();
    }

    private void InitData()
    {
        // The four regular tabs share one layout: pooled grid and frames shown, fashion panel
        // hidden, bind-gem counter shown.
        if (CurShowType == (int)goodtype.MALL_HELP || CurShowType == (int)goodtype.MALL_UP || CurShowType == (int)goodtype.MALL_VIP
            || CurShowType == (int)goodtype.MALL_BIND)
        {
            MainObj.SetActive(true);
            bgFrameObj.SetActive(true);
            FrameObj.SetActive(true);
            FashionObj.SetActive(false);
            BindObj.SetActive(true);

            // With up to 30 goods, cells are filled in order and the rest of the pool is hidden;
            // for example, 12 goods fill cells 0-11 and hide cells 12-29.
            if (ShowMallGoods.Count <= ItemList.Count)
            {
                for (int i = 0; i < ShowMallGoods.Count; i++)
                {
                    ItemList[i].gameObject.SetActive(true);
                    ItemList[i].InitData(ShowMallGoods[i]);
                    ItemList[i].SetCheck(false);
                }
                for (int i = ShowMallGoods.Count; i < ItemList.Count; i++)
                {
                    ItemList[i].gameObject.SetActive(false);
                }
            }
            else
            {
                // With more goods than cells, only the first ItemList.Count goods appear; for
                // example, with 35 goods all 30 cells are filled and the last 5 goods are not
                // shown.
                for (int i = 0; i < ItemList.Count; i++)
                {
                    ItemList[i].gameObject.SetActive(true);
                    ItemList[i].InitData(ShowMallGoods[i]);
                    ItemList[i].SetCheck(false);
                }
            }

            // repositionNow makes the grid lay out its active cells again. The SpringPosition is
            // fetched or added once, cached in GridSp, and pulls the grid back to its start.
            Grid.repositionNow = true;
            if (GridSp == null) GridSp = Grid.gameObject.GetComponent<SpringPosition>();
            if (GridSp == null) GridSp = Grid.gameObject.AddComponent<SpringPosition>();
            GridSp.target = GridStartV3;
            GridSp.enabled = true;

        }
        else if (CurShowType == (int)goodtype.MALL_Sercet)
        {
            // The main grid and frames are shown, and the fashion and bind-currency panels hidden.
            MainObj.SetActive(true);
            bgFrameObj.SetActive(true);
            FrameObj.SetActive(true);
            FashionObj.SetActive(false);
            BindObj.SetActive(false);
            // The secret tab fills the same 30-cell pool by the same rules as the regular tabs.
            if (ShowMallGoods.Count <= ItemList.Count)
            {
                for (int i = 0; i < ShowMallGoods.Count; i++)
                {
                    ItemList[i].gameObject.SetActive(true);
                    ItemList[i].InitData(ShowMallGoods[i]);
                    ItemList[i].SetCheck(false);
                }
                for (int i = ShowMallGoods.Count; i < ItemList.Count; i++)
                {
                    ItemList[i].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < ItemList.Count; i++)
                {
                    ItemList[i].gameObject.SetActive(true);
                    ItemList[i].InitData(ShowMallGoods[i]);
                    ItemList[i].SetCheck(false);
                }
            }

            Grid.repositionNow = true;
            if (GridSp == null) GridSp = Grid.gameObject.GetComponent<SpringPosition>();
            if (GridSp == null) GridSp = Grid.gameObject.AddComponent<SpringPosition>();
            GridSp.target = GridStartV3;
            GridSp.enabled = true;
        }
        else if (CurShowType == (int)goodtype.MALL_FASHION)
        {
            MainObj.SetActive(false);
            FrameObj.SetActive(false);
            bgFrameObj.SetActive(false);
            FashionObj.SetActive(true);
            BindObj.SetActive(true);

            // When the goods outnumber the fashion cells, existing cells are refreshed and a cell
            // is cloned for each index past the end. For example, with 3 cells and 5 goods,
            // indices 0-2 are reused and 3-4 are cloned.
            if (ShowMallGoods.Count > FashItemList.Count)
            {
                for (int i = 0; i < ShowMallGoods.Count; i++)
                {
                    if (i + 1 > FashItemList.Count)
                    {
                        GameObject obj = GameObject.Instantiate(FashionItemObj) as GameObject;
                        obj.name = "MallItem" + Helper.IntToString(i, 2);
                        obj.transform.parent = FashGrid.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        MallItem item = obj.GetComponent<MallItem>();
                        if (item != null)
                        {
                            item.gameObject.SetActive(true);
                            item.InitData(ShowMallGoods[i]);
                            FashItemList.Add(item);
                        }
                    }
                    else
                    {
                        FashItemList[i].gameObject.SetActive(true);
                        FashItemList[i].InitData(ShowMallGoods[i]);
                        FashItemList[i].SetCheck(false);
                    }
                }
            }
            else
            {
                // Here every needed cell already exists, so the cells beyond the goods count are
                // only hidden.
                for (int i = 0; i < ShowMallGoods.Count; i++)
                {
                    FashItemList[i].gameObject.SetActive(true);
                    FashItemList[i].InitData(ShowMallGoods[i]);
                    FashItemList[i].SetCheck(false);

                }
                for (int i = ShowMallGoods.Count; i < FashItemList.Count; i++)
                {
                    FashItemList[i].gameObject.SetActive(false);
                }
            }
            FashGrid.repositionNow = true;
            if (FashSP == null) FashSP = FashGrid.gameObject.GetComponent<SpringPosition>();
            if (FashSP == null) FashSP = FashGrid.gameObject.AddComponent<SpringPosition>();
            FashSP.target = FashStart;
            FashSP.enabled = true;

            // ShowChacterModel returns early when this model is already displayed, so switching
            // back to the fashion tab does not reload it.
            ShowChacterModel(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ModelID);
            // The background texture loads by coroutine only while mainTexture is still null, so
            // only the first visit loads it.
            if (FashionTexture.mainTexture == null)
            {
                StartCoroutine(Helper.SetTexture("Back2", FashionTexture));
            }
        }
    }

    /// <summary>
    /// One display descriptor is reused; ShowChacterModel overwrites its occupation and model ID
    /// before each load.
    /// </summary>
    PlayerDisplay pd = new PlayerDisplay();

    public override void Show()
    {
        InitCompent();
        // childCount includes the hidden template. With only the template and 30 clones,
        // MaxItemNum is 31 and PageItemNum is 31 / 4 = 7 by integer division.
        MaxItemNum = Grid.transform.childCount;
        PageItemNum = MaxItemNum / 4;

        GemLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
        BindLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem.ToString();


        // A secret shop opens on its own tab; any other shop starts on the help tab, whatever tab
        // was open before.
        if (isSercet == true)
        {
            SetType(goodtype.MALL_Sercet);
        }
        else
        {
            SetType(goodtype.MALL_HELP);
        }
        base.Show();

        // The decorate texture is requested only while it is unset, so it loads once.
        if (m_DecorateTexture.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Xinshou", m_DecorateTexture));
        }
    }

    public override void Hide()
    {
        // Resets the help toggle and the selection and drops all goods, so goods appear again only
        // after the next Open. CurShowType is kept, but Show always calls SetType.
        StratCheck.value = true;
        CurChoseItemIndex = -1;
        CurChosePosIndex = -1;
        AllMallGoods.Clear();
        ShowMallGoods.Clear();
        base.Hide();
    }

    /// <summary>
    /// Show must run before the secret-shop widgets are switched, because on the first open
    /// InitCompent is what looks up checktitle and the timer labels.
    /// </summary>
    public void Open(com.game.proto.ResShopDataMessage msg)
    {
        AllMallGoods.Clear();
        ShowMallGoods.Clear();

        for (int i = 0; i < msg.goodsList.Count; i++)
        {
            MallGoods mgood = new MallGoods();
            mgood.posindex = msg.goodsList[i].shopID;
            mgood.index = (uint)msg.goodsList[i].shopIndex;
            // Goods with no payment entry become free Copper goods; otherwise only the first
            // payment option is used.
            if (msg.goodsList[i].payment.Count == 0)
            {
                mgood.pricetype = com.game.proto.MoneyType.Copper;
                mgood.oldprice = 0;
                mgood.newprice = 0;
            }
            else
            {
                mgood.pricetype = msg.goodsList[i].payment[0].cost;
                mgood.oldprice = (uint)msg.goodsList[i].payment[0].oldCostValue;
                mgood.newprice = (uint)msg.goodsList[i].payment[0].costValue;
            }

            // shopType 9 is the secret shop; the flag is copied onto every goods entry.
            if (msg.shopType == 9)
            {
                mgood.isSerect = true;
            }
            else
            {
                mgood.isSerect = false;
            }

            mgood.curnum = msg.goodsList[i].costNumber;
            mgood.type = msg.goodsList[i].type;
            mgood.hotflag = msg.goodsList[i].hotflag;
            mgood.npcid = msg.npcID;
            mgood.buyviplv = msg.goodsList[i].buyVipLevel;
            mgood.buylv = msg.goodsList[i].buyLevel;
            mgood.lasttime = msg.goodsList[i].goodsTimer;
            if (mgood.index == 13027)
            {
               Helper.LogError("mgood.lasttime:::" + mgood.lasttime);
            }

            AllMallGoods.Add(mgood);
        }

        if (msg.shopType == 9)//神秘
        {
            isSercet = true;
        }
        else
        {
            isSercet = false;
        }


        Show();
        if (msg.shopType == 9)//神秘
        {
            checktitle.SetActive(false);
            // Secret shops start the countdown from msg.Timelimit, which Update treats as
            // milliseconds; other shops set it to 0, and Update then does nothing.
            lasttime = msg.Timelimit;
            sercertTime.gameObject.SetActive(true);
            sercertlabel.gameObject.SetActive(true);
            sercerttitle.gameObject.SetActive(true);

        }
        else
        {
            lasttime = 0;
            checktitle.SetActive(true);
            sercertTime.gameObject.SetActive(false);
            sercertlabel.gameObject.SetActive(false);
            sercerttitle.gameObject.SetActive(false);

        }

    }

    public void UpDateMallItem(List<com.game.proto.ShopGoodsData> goodlist)
    {
        // For each updated goods, the pooled cells are scanned for the first one whose
        // CheckSetDate accepts the shop ID, and that cell's count is reset. Goods with no matching
        // cell are skipped, and fashion cells are not searched.
        int size = goodlist.Count;
        int size1 = ItemList.Count;
        for (int i = 0; i < size; ++i)
        {
            for (int j = 0; j < size1; ++j)
            {
                if (ItemList[j].CheckSetDate(goodlist[i].shopID))
                {
                    ItemList[j].ReSetDate(goodlist[i].costNumber);
                    break;
                }
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Only clicks are handled; every other event is ignored.
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            default:
                break;
        }

    }

    private void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_Close":
                {
                    Hide();
                    break;
                }
            case "CheckUp":
                {
                    // Each tab rebuilds only when it changes, so clicking the active tab keeps the
                    // current selection.
                    if (CurShowType != (int)goodtype.MALL_UP) SetType(goodtype.MALL_UP);
                    break;
                }
            case "CheckHelp":
                {
                    if (CurShowType != (int)goodtype.MALL_HELP) SetType(goodtype.MALL_HELP);
                    break;
                }
            case "CheckVIP":
                {
                    if (CurShowType != (int)goodtype.MALL_VIP) SetType(goodtype.MALL_VIP);
                    break;
                }
            case "CheckFashion":
                {
                    if (CurShowType != (int)goodtype.MALL_FASHION) SetType(goodtype.MALL_FASHION);
                    break;
                }
            case "CheckBind":
                {
                    if (CurShowType != (int)goodtype.MALL_BIND) SetType(goodtype.MALL_BIND);
                    break;
                }
            case "Btn_Rec":
                {
                    UnitySingleton<NetManager>.Instance.SendReqVIPInfoMessage(true);
                    Hide();
                    break;
                }
            case "Btn_Return":
                {
                    ShowChacterModel(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ModelID);
                    break;
                }
            default:
                break;
        }
    }

    //设置当前选中的物品格子
    public void SetChoseIndex(int index, int Itemindex)
    {
        // The previous cell is unchecked only when something was chosen and a different cell is
        // picked. For example, with cell 3 chosen, choosing cell 5 unchecks ItemList[3].
        if (CurChosePosIndex != -1 && CurChoseItemIndex != Itemindex && CurChoseItemIndex != -1)
        {
            ItemList[CurChoseItemIndex].SetCheck(false);
        }
        this.CurChosePosIndex = index; 
        this.CurChoseItemIndex = Itemindex;
    }

    public byte GetChoseIndex()
    {
        // Narrowing to byte turns -1 (nothing chosen) into 255, and shop IDs above 255 wrap.
        return (byte)CurChosePosIndex;
    }

    public MallGoods GetChoseGoods()
    {
        // Returns null when nothing is chosen or when none of the current tab's goods has that
        // shop ID.
        if (CurChosePosIndex != -1)
        {
            for (int i = 0; i < ShowMallGoods.Count; i++)
            {
                if (ShowMallGoods[i].posindex == CurChosePosIndex)
                {
                    return ShowMallGoods[i];
                }
            }
        }
        return null;
    }

    public void UpdateMoney()
    {
        // Skipped before the first Show, while the labels have not been looked up yet.
        if (bInit)
        {
            GemLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
            BindLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem.ToString();
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIMall;
    }

    #endregion

    #region 功能函数

    /// <summary>
    /// Last model ID passed to ShowChacterModel; it starts at 0.
    /// </summary>
    private int CurShowModelID = 0;

    public void ShowChacterModel(int modelid)
    {
        if (modelid == CurShowModelID)
        {
            return;
        }
        CurShowModelID = modelid;
        // Occupation is narrowed to a byte. The coroutine gets the player's current equipment, the
        // descriptor and RoleObj.
        pd.Occupation = (byte)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        pd.ModelId = modelid;
        StartCoroutine(UnitySingleton<UIManager>.Instance.ShowUICharacter(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetCurEquip(), pd, RoleObj));
    }

    #endregion
    private float cooltime = 1f;
    long lasttime;
    void Update()
    {

        // cooltime falls every frame, even with no countdown running, so the first tick of a new
        // countdown can come on the very next frame.
        cooltime -= Time.deltaTime;
        // Example: lasttime 5500 shows 4500 / 1000 = 4 after the first tick. After six ticks
        // lasttime is -500, and the countdown stops.
        if (lasttime > 0)
        {
            if (sercertTime != null)
            {
                if (cooltime <= 0f)
                {
                    cooltime = 1f;
                    lasttime -= 1000;
                    sercertTime.text = MySingleton<Helper>.Instance.CheckCoolTime((int)(lasttime / 1000));
                }
            }
        }
    }

}
