/*
 * Browses auction listings by category, with paging, column sorting and keyword search, and opens
 * the sell and history views. Show builds the left category tree once from
 * DataManager.AuctionTypeDate, selects the first category and sends a ReqAuctionsMessage. The
 * reply reaches LoadAuctionGood, which rebuilds goodlist, fills the ten listing rows and stores
 * the current and total page. Clicks on categories, sub-categories, column titles, paging and
 * search change the request state held in bigType, smallType, curordex, curordexflage and isCheck,
 * and each sends a new request. BuyAuctionGood lowers a bought entry's stock and redraws its row,
 * while ShowHistory forwards log data to the AuctionHistorys panel.
 */
using com.game.proto;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 拍卖
/// </summary>
public class UIAuction : UIWindow
{

    /// <summary>
    /// Sort column sent as sortType: 0 until a title is clicked, then that title's index plus one.
    /// </summary>
    private int curordex = 0;

    /// <summary>
    /// 右边窗口
    /// </summary>
    private Transform Right;

    /// <summary>
    /// 整体窗口
    /// </summary>
    private UIPackage uiPackage;

    /// <summary>
    /// 大类父亲
    /// </summary>
    private GameObject titleitem;

    /// <summary>
    /// 小类f父亲item
    /// </summary>
    private GameObject checkitem;

    /// <summary>
    /// 类型
    /// </summary>
    private UITable uitable;

    /// <summary>
    /// 物品容器
    /// </summary>
    private UIGrid grid;

    /// <summary>
    /// Listings of the current page, rebuilt on every reply; grid row i shows entry i.
    /// </summary>
    public List<Goods> goodlist = new List<Goods>();

    /// <summary>
    /// 是否初始化
    /// </summary>
    bool isinit = false;

    /// <summary>
    /// 小类
    /// </summary>
    int smallType;

    /// <summary>
    /// 物品
    /// </summary>
    private Transform gooditem;

    /// <summary>
    /// 物品记录界面
    /// </summary>
    private AuctionHistorys Historys;

    /// <summary>
    /// 当前页
    /// </summary>
    private int curpage;

    /// <summary>
    /// 最大页
    /// </summary>
    private int maxpage;

    /// <summary>
    /// 当前页码
    /// </summary>
    private UILabel pageshow;

    /// <summary>
    /// 排序情况
    /// </summary>
    private bool[] Orderlist = new bool[5];

    /// <summary>
    /// Arrow sprite for each title, rotated 180 degrees while that title's flag is false.
    /// </summary>
    private UISprite[] OrderSpritelist = new UISprite[5];

    /// <summary>
    /// Sent as orderby with every request; it holds the flag of the last title clicked, or true
    /// after a reset.
    /// </summary>
    private bool curordexflage = true;

    /// <summary>
    /// 美刀
    /// </summary>
    private UILabel Gem;

    /// <summary>
    /// 是否搜索
    /// </summary>
    bool isCheck = false;

    /// <summary>
    /// Local position the right panel springs back to after each page is shown.
    /// </summary>
    Vector3 orpos = new Vector3(135, 0.1f, 0);

    /// <summary>
    /// 检索输入
    /// </summary>
    private UIInput checkinput;
    /// <summary>
    /// Big category sent as itemType1; ShowLeft sets it back to 20 each time.
    /// </summary>
    int bigType = 20;

    public UIAuction()
    {
    }

    private void InitCompent()
    {
        if (!isinit)
        {
            isinit = true;
            // Show calls this before ShowLeft, which reads uitable and titleitem, so this order
            // must hold.
            uiPackage = UnitySingleton<UIManager>.Instance.GetUIPapkage();

            titleitem = transform.FindChild("Item").gameObject;
            titleitem.SetActive(false);

            checkitem = transform.FindChild("check").gameObject;
            checkitem.SetActive(false);

            uitable = transform.FindChild("Left/Grid").GetComponent<UITable>();

            gooditem = transform.FindChild("AuctionItem");
            grid = transform.FindChild("Right/Grid").GetComponent<UIGrid>();
            pageshow = transform.FindChild("Buttons/number").GetComponent<UILabel>();

            // All five titles start with flag true and the arrow unrotated.
            for (int i = 0; i < Orderlist.Length; i++)
            {
                Orderlist[i] = true;
                OrderSpritelist[i] = transform.FindChild("Title/title" + i + "/order").GetComponent<UISprite>();
                OrderSpritelist[i].transform.localRotation = Quaternion.Euler(0, 0, 0);
            }

            Right = transform.FindChild("Right");

            // The history panel is looked up as a sibling under this window's parent, not as a
            // child.
            Historys = transform.parent.FindChild("AuctionHistorys").GetComponent<AuctionHistorys>();

            checkinput = transform.FindChild("Buttons/Input_Name").GetComponent<UIInput>();
            Gem = transform.FindChild("Buttons/Gem").GetComponent<UILabel>();
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public override void Show()
    {
        base.Show();
        // Each Show adds changemoney and each Hide removes it; the two must stay paired, or the
        // handler runs once for every extra subscription.
        NetManager.MymoneyUpData += changemoney;
        goodlist.Clear();
        InitCompent();
        ShowLeft();
        Historys.gameObject.SetActive(false);
        UnitySingleton<NetManager>.Instance.ReqMyAuctionsMessage();

        // A text from DataManager followed by the player's pGem inside an NGUI colour tag closed
        // by [-].
        Gem.text = UnitySingleton<DataManager>.Instance.GetString(710438) + "  [00b4ff]" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem + "[-]";

    }


    public override void Hide()
    {
        NetManager.MymoneyUpData -= changemoney;
        // "clear" matches no category name, so every expanded category gets folded.
        HideLeft("clear");//关闭所有的标签显示
        goodlist.Clear();
        Historys.gameObject.SetActive(false);
        base.Hide();
    }

    public void Close()
    {
        this.Hide();
    }

    public void Open()
    {
        this.Show();
    }

    void changemoney()
    {
        Gem.text = UnitySingleton<DataManager>.Instance.GetString(710438) + "  [00b4ff]" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem + "[-]";
    }

    /// <summary>
    /// 加载左侧大类小类
    /// </summary>
    public void ShowLeft()
    {
        int childcount = uitable.transform.childCount;
        curpage = 1;
        // The tree is built only while the table has fewer than two children, so later Show calls
        // reuse it.
        if (childcount < 2)
        {
            foreach (int i in UnitySingleton<DataManager>.Instance.AuctionTypeDate.Keys)
            {
                GameObject bt = GameObject.Instantiate(titleitem) as GameObject;
                bt.transform.parent = uitable.transform;
                bt.transform.localScale = new Vector3(1, 1, 1);
                bt.transform.localPosition = Vector3.zero;
                bt.transform.FindChild("Label_Name").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.AuctionTypeDate[i][0].BigTypeName;
                // Two-digit names: key 5 gives Item05, which OnUIEvent reads back as 5 from the
                // text after "Item".
                if (i < 10)
                {
                    bt.name = "Item0" + i;
                }
                else
                {
                    bt.name = "Item" + i;
                }

                int num = UnitySingleton<DataManager>.Instance.AuctionTypeDate[i].Count;
                int curnum = 0;
                // Category key 20 gets no sub-category rows.
                if (i != 20)
                {
                    for (int j = 0; j < num; j++)
                    {
                        GameObject go = GameObject.Instantiate(checkitem) as GameObject;
                        go.transform.parent = bt.transform.FindChild("Tween");
                        go.transform.localScale = new Vector3(1, 1, 1);
                        // Sub-category rows stack downward 40 units apart, so the third sits at y
                        // -80.
                        go.transform.localPosition = new Vector3(0, -40 * curnum, 0);
                        go.transform.FindChild("Label_Name").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.AuctionTypeDate[i][j].SmallTypeName;
                        // Same padding as above: small type 3 gives small03, which is parsed back
                        // as 3.
                        if (UnitySingleton<DataManager>.Instance.AuctionTypeDate[i][j].SmallType < 10)
                        {
                            go.transform.name = "small0" + UnitySingleton<DataManager>.Instance.AuctionTypeDate[i][j].SmallType;
                        }
                        else
                        {
                            go.transform.name = "small" + UnitySingleton<DataManager>.Instance.AuctionTypeDate[i][j].SmallType;
                        }
                        go.SetActive(true);
                        curnum++;
                    }
                }
                bt.SetActive(true);
            }
        }

        // The first table child is selected and the request state is reset to category 20,
        // sub-category 1, default sort and page 1 before the first request.
        uitable.transform.GetChild(0).GetComponent<UIToggle>().value = true;
        bigType = 20;
        smallType = 1;
        curordex = 0;
        curordexflage = true;
        uitable.repositionNow = true;
        ShowCheckTips(bigType);
        SendAuctionGoodsOnSell(curpage, curordex, curordexflage);
    }

    /// <summary>
    /// 请求物品
    /// </summary>
    public void SendAuctionGoodsOnSell(int page, int sorttype, bool orderby)
    {
        ReqAuctionsMessage msg = new ReqAuctionsMessage();
        msg.itemType1 = bigType;
        msg.itemType2 = smallType;
        msg.sortType = sorttype;
        msg.page = page;
        // Ten rows per page, matching the ten rows LoadAuctionGood creates.
        msg.pageShow = 10;
        msg.orderby = orderby;//是否从小到大排序 从小到大：0 从大到小 1

        // A search applies only while isCheck is set and the input has text; it then replaces the
        // sub-category with 1 and sends the text as the keyword.
        if (isCheck && !string.IsNullOrEmpty(checkinput.value))
        {
            msg.itemType2 = 1;
            msg.keyword = checkinput.value;
        }

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqAuctionsMessage>(msg, (int)msg.msgID));
        // The wait indicator stays up until LoadAuctionGood turns it off.
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
    }

    #region UI Methods
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        // Listing rows are named with lowercase item plus an index, unlike the category rows named
        // Item; the comparison is case sensitive.
        if (obj.name.StartsWith("item"))
        {

            UIAuctionGoodItem item = obj.transform.GetComponent<UIAuctionGoodItem>();
            if (item != null)
            {
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(item.auctiongood, ShowType.SHOW_Auction);
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (name.StartsWith("Item"))
        {
            // "Item07" yields "07" and bigType 7; if parsing fails, TryParse leaves bigType at 0
            // and no request is sent.
            string str = name.Substring(4);
            // Other expanded categories are folded before the new one loads.
            HideLeft(name);
            if (int.TryParse(str, out bigType))
            {
                smallType = 1;
                curpage = 1;//current page
                curordex = 0;
                curordexflage = true;
                isCheck = false;
                SendAuctionGoodsOnSell(curpage, curordex, curordexflage);
                ShowCheckTips(bigType);
            }
        }
        else if (name.StartsWith("small"))
        {
            string str1 = name.Substring(5);
            // Picking a sub-category keeps bigType, starts at page 1 with the default sort, clears
            // search mode and resets every title arrow.
            if (int.TryParse(str1, out smallType))
            {
                curpage = 1;//current page
                curordex = 0;
                curordexflage = true;
                isCheck = false;
                SendAuctionGoodsOnSell(curpage, curordex, curordexflage);
                ReSetAllOrder();
            }
        }
        else if (name.StartsWith("title"))
        {
            int num = -1;
            string str2 = name.Substring(5);
            if (int.TryParse(str2, out num))
            {
                // Each click flips that title's flag; clicking title2 once from the start sends
                // sortType 3 with orderby false and turns its arrow 180 degrees.
                Orderlist[num] = !Orderlist[num];
                //当前排序
                curordex = num + 1;
                curordexflage = Orderlist[num];
                if (curordexflage == true)
                {
                    OrderSpritelist[num].transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    OrderSpritelist[num].transform.localRotation = Quaternion.Euler(0, 0, 180);
                }
                // The current page is kept when the sort changes.
                SendAuctionGoodsOnSell(curpage, curordex, curordexflage);
            }

        }
        // The switch runs after the prefix checks; names handled above match none of its cases.
        switch (name)
        {
            case "Btn_Sell":
                // The browser closes before the sell window opens, and the package menu then
                // switches to the sell panel when uiPackage exists.
                Close();
                UnitySingleton<UIManager>.Instance.ShowAuctionSell();
                if (uiPackage != null)
                {
                    uiPackage.ShowInType(MenuLeftType.UIAuctionSellPanel);
                }
                break;
            case "Btn_Note":
                UnitySingleton<NetManager>.Instance.ReqMyAuctionHistorys();
                break;
            case "Btn_Left":
                // curpage changes only when a reply arrives in LoadAuctionGood, so these buttons
                // request the neighbouring page without moving it themselves; Left does nothing on
                // page 1, Right nothing on the last page.
                if (curpage != 1)
                {
                    SendAuctionGoodsOnSell(curpage - 1, curordex, curordexflage);
                }
                break;
            case "Btn_Right":
                if (curpage != maxpage)
                {
                    SendAuctionGoodsOnSell(curpage + 1, curordex, curordexflage);
                }
                break;
            case "Btn_CloseHistory":
                Historys.gameObject.SetActive(false);
                break;
            case "Btn_Sereach":
                // Search keeps the current page and sort; an empty input sends nothing.
                if (!string.IsNullOrEmpty(checkinput.value))
                {
                    isCheck = true;
                    SendAuctionGoodsOnSell(curpage, curordex, curordexflage);
                }
                break;
        }
    }
    #endregion

    /// <summary>
    /// Updatas the table.
    /// </summary>
    public void UpDataTable()
    {
        // Selects the first sub-category of every expanded category, then lays the table out again
        // after a short delay.
        DefaultLeft();

        StartCoroutine(RepositionNow());
    }

    public IEnumerator RepositionNow()
    {
        // Waits 0.01 seconds before asking the table to reposition.
        yield return new WaitForSeconds(0.01f);
        if (uitable != null)
        {
            uitable.repositionNow = true;
        }
    }

    public void HideLeft(string qname)
    {
        int childcount = uitable.transform.childCount;

        //hide folder
        for (int i = 0; i < childcount; i++)
        {
            // Every category other than qname whose Tween child is active gets CGOnClick called on
            // its UIPlayTween.
            if (!uitable.transform.GetChild(i).name.Equals(qname))
            {
                if (uitable.transform.GetChild(i).FindChild("Tween").gameObject.activeSelf)
                {
                    uitable.transform.GetChild(i).GetComponent<UIPlayTween>().CGOnClick();
                }
            }
        }
    }

    public void DefaultLeft()
    {
        int childcount = uitable.transform.childCount;
        for (int i = 0; i < childcount; i++)
        {
            Transform t = uitable.transform.GetChild(i).FindChild("Tween");
            // Only expanded categories with at least one sub-category row are touched.
            if (t.gameObject.activeSelf && t.childCount > 0)
            {
                t.GetChild(0).GetComponent<UIToggle>().value = true;
            }
        }
    }

    #region 展示物品
    /// <summary>
    /// 加载物品信息
    /// </summary>
    public void LoadAuctionGood(ResAuctionsMessage msg)
    {
        // goodlist is rebuilt from the reply before any row is drawn.
        AuctionDataList(msg);
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        // len is read before the rows are made, so on the first reply the hiding loop runs zero
        // times; the new rows are already created inactive.
        int len = grid.transform.childCount;
        if (len == 0)
        {
            for (int i = 0; i < 10; i++)
            {
                GameObject go = GameObject.Instantiate(gooditem.gameObject) as GameObject;
                go.transform.parent = grid.transform;
                go.transform.localScale = new Vector3(1, 1, 1);
                go.transform.localPosition = Vector3.zero;
                go.name = "item" + i;
                go.SetActive(false);
            }

        }
        for (int i = 0; i < len; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        // The page and total page come from the reply and drive the paging buttons.
        curpage = msg.page;
        maxpage = msg.pageTotal;

        pageshow.text = msg.page + "/" + msg.pageTotal;
        //loadGood
        ShowAuction();
    }

    /// <summary>
    /// 购买物品加载
    /// </summary>
    public void BuyAuctionGood(long aid, int number)
    {
        int len = goodlist.Count;
        int grigsize = grid.transform.childCount;
        for (int i = 0; i < len; i++)
        {
            if (goodlist[i].goodAuction.id == aid)
            {
                // Stock drops by the amount bought and stops at 0; buying 3 when 2 are left shows
                // 0.
                goodlist[i].goodAuction.itemCount -= number;
                if (goodlist[i].goodAuction.itemCount < 0)
                {
                    goodlist[i].goodAuction.itemCount = 0;
                }
            }
        }

        for (int i = 0; i < grigsize; i++)
        {
            UIAuctionGoodItem gitem = grid.transform.GetChild(i).GetComponent<UIAuctionGoodItem>();
            if (gitem != null)
            {
                // With aid 0 the loop stops at the first row that has a UIAuctionGoodItem, so no
                // row is redrawn.
                if (aid == 0)//all
                {
                    break;
                }
                // Only the row at the same index as the bought entry, and holding the same aid, is
                // redrawn.
                if (i < len && gitem.aid == aid && goodlist[i].goodAuction.id == aid)
                {
                    gitem.SetData(goodlist[i]);
                    gitem.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 加载列表
    /// </summary>
    private void AuctionDataList(com.game.proto.ResAuctionsMessage msg)
    {
        goodlist.Clear();
        int listlen = msg.entrys.Count;
        for (int i = 0; i < listlen; i++)
        {
            Goods good = new Goods();
            // Goods built from a listing get PackegPos -1.
            good.PackegPos = -1;

            good.SetBaseInfo(msg.entrys[i].itemEntry);//物品基本信息

            good.goodAuction = new GoodsAutcion();

            good.goodAuction.id = msg.entrys[i].id;
            good.goodAuction.itemCount = msg.entrys[i].itemCount;//当前数量
            good.goodAuction.itemPrice = msg.entrys[i].itemPrice;//单个价格
            good.goodAuction.expireTime = msg.entrys[i].expireTime;//剩余多久的时间记录
            good.goodAuction.owner = msg.entrys[i].owner; //拥有者

            goodlist.Add(good);
        }
    }

    /// <summary>
    /// 展示物品
    /// </summary>
    private void ShowAuction()
    {
        int num = goodlist.Count;
        int jobsize = grid.transform.childCount;
        for (int i = 0; i < num; i++)
        {
            // Entries beyond the number of grid rows are not shown.
            if (i < jobsize)
            {
                UIAuctionGoodItem gitem = grid.transform.GetChild(i).GetComponent<UIAuctionGoodItem>();
                if (gitem != null)
                {
                    gitem.SetData(goodlist[i]);
                    gitem.gameObject.SetActive(true);
                }
            }
        }
        grid.repositionNow = true;

        // When the right panel has a SpringPanel, it is enabled toward orpos so the list returns
        // to its start position.
        SpringPanel sp = Right.GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.target = orpos;
            sp.enabled = true;
        }
    }

    /// <summary>
    /// 将标签重置
    /// </summary>
    private void ReSetAllOrder()
    {
        // Sets every title flag back to true and every arrow to no rotation; the sort values sent
        // are reset separately by the caller.
        for (int i = 0; i < Orderlist.Length; i++)
        {
            Orderlist[i] = true;
        }

        for (int i = 0; i < OrderSpritelist.Length; i++)
        {
            OrderSpritelist[i].transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    #endregion

    #region 记录
    /// <summary>
    /// 加载记录
    /// </summary>
    public void ShowHistory(ResMyAuctionHistorysMessage msg)
    {
        // Hands the reply to the history panel, whose ShowHistory makes itself visible.
        if (Historys != null)
        {
            Historys.ShowHistory(msg);
        }
    }
    #endregion

    /// <summary>
    /// 显示搜索框提示
    /// </summary>
    private void ShowCheckTips(int big)
    {
        if (UnitySingleton<DataManager>.Instance.AuctionTypeDate.ContainsKey(big))
        {
            // Placeholder text is the big category name plus a hint string; it is shown as the
            // input's default text and the value is emptied, so it is not sent as a keyword.
            string str = UnitySingleton<DataManager>.Instance.AuctionTypeDate[big][0].BigTypeName + UnitySingleton<DataManager>.Instance.GetString(710624);
            // Search mode is cleared whenever the category changes through here.
            isCheck = false;
            checkinput.defaultText = str;
            checkinput.value = "";
        }
    }

}
