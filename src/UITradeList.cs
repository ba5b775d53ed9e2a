/*
 * Shows the guild list five entries per page from DataManager.tradeInfoList. Beside it are up to
 * two recommended entries taken from beyond the first five, and a create dialog that validates the
 * name before sending. Clicking a list row or a recommended slot sends either a join request or a
 * cancel-application request, depending on that slot's apply flag. Show resets the panel and
 * records its mode. UpdateTradeList, which does nothing until Show has run, draws the
 * recommendations and page 1.
 */
using UnityEngine;
using com.game.proto;

/// <summary>
/// Holds a type number and a show flag, both set only through the constructor.
/// </summary>
public class PushItem
{
    public int pType;
    public bool pShow;
    public PushItem(int type,bool show)
    {
        pType = type;
        pShow = show;
    }
}

/// <summary>
/// 界面只有三个部件
/// Title：无
/// 创建卡片
/// 公会列表
/// </summary>
public class UITradeList : UIController
{
    #region 数据
    bool bInit = false;
    private bool IsShow = false;
    private UIDragControl pageDrag;
    private GameObject objCreat;
    private UIInput inputTradeName;
    private UILabel TradeName;
    private GameObject ObjItem;
    private UIGrid Grid;
    private UILabel Lab_Content;
    //固定点
    private UILabel labMoney;
    private UILabel labCamp;
    private GameObject sprCampBlue;
    private GameObject sprCampRed;
    private UILabel labCampDis;
    //当前显示公会列表
    uint curShowTID = 0;
    //公会列表固定显示点
    private UILabel labName;
    private UILabel labBoss;
    private UILabel labLv;
    private UILabel labNums;
    private UILabel labNotice;
    private UILabel labRank;
    private UILabel labMyTradeRank;
    private UILabel labBtn1;
    private GameObject objGoIn;
    private UILabel RecommendTips;


    /// <summary>
    /// Bound in InitCompnent to the children Item_Trade1 through Item_Trade5; a row's name suffix
    /// minus one is its index here.
    /// </summary>
    private Item_TradeList[] ItemTrades = new Item_TradeList[5];
    private Item_TradeList Item_Trade1 = new Item_TradeList();
    private Item_TradeList Item_Trade2 = new Item_TradeList();

    private UILabel PageLabel;
    /// <summary>
    /// A value of 0 means no page is drawn. showPage returns early when asked for the current page,
    /// so UpdateTradeList resets this to 0 to force a redraw.
    /// </summary>
    private int CurPage = 0;

    /// <summary>
    /// Holds Show's argument. A value of 1 makes Btn_01 open the create dialog, and 0 lets Btn_GoIn
    /// and Btn_GoBack open the info view.
    /// </summary>
    private int wShow = 0;

    #endregion

    private void InitCompnent()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;

        pageDrag = transform.Find("TradeListPanel").GetComponent<UIDragControl>();
        objCreat = transform.FindChild("CreateTrade").gameObject;
        inputTradeName = objCreat.transform.FindChild("Input_TradeName").GetComponent<UIInput>();
        TradeName = objCreat.transform.FindChild("Input_TradeName/Label").GetComponent<UILabel>();
        Lab_Content = objCreat.transform.FindChild("Fream/Lab_Content").GetComponent<UILabel>();
        labBtn1 = transform.Find("Btn_01/Label").GetComponent<UILabel>();
        labMyTradeRank = transform.FindChild("Label_MyTradeRank").GetComponent<UILabel>();
        Grid = pageDrag.transform.FindChild("Grid").GetComponent<UIGrid>();
        for (int i = 1; i <= 5; ++i)
        {
            ItemTrades[i-1] = transform.FindChild("TradeListPanel/Grid/Item_Trade"+i).GetComponent<Item_TradeList>();
        }

        Item_Trade1 = transform.FindChild("Recommend/ItemTrade1").GetComponent<Item_TradeList>();
        Item_Trade2 = transform.FindChild("Recommend/ItemTrade2").GetComponent<Item_TradeList>();
        RecommendTips = transform.FindChild("Recommend/Label").GetComponent<UILabel>();

        PageLabel = transform.FindChild("Title/Page").GetComponent<UILabel>();
    }

    /// <summary>
    /// 按钮回回调
    /// </summary>
    /// <param name="name"></param>
    /// <param name="envent"></param>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Names "ItemTrade1" and "ItemTrade2" are the recommended slots. "Item_Trade" names do not
        // start with "ItemTrade", so these two prefix checks never match the same button.
        if (name.StartsWith("ItemTrade") && envent == EUIEvent.OnClick)
        {
            int showid = int.Parse(name.Replace("ItemTrade", string.Empty));
            Item_TradeList mitem = new Item_TradeList();

            if (showid == 1)
            {
                mitem = Item_Trade1;
            }
            else if (showid == 2)
            {
                mitem = Item_Trade2;
            }
            
            if(mitem == null)
            {
                return;
            }
            if (mitem.GetIsApply())
            {
                ReqGuildRemoveJoinMessage Msg = new ReqGuildRemoveJoinMessage();
                Msg.guildId = mitem.GetTradeID();
                Helper.LogError("发送消除申请:" + Msg.msgID);
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
            }
            else
            {
                ReqGuildJoinMessage Msg = new ReqGuildJoinMessage();
                Msg.guildId = mitem.GetTradeID();
                Helper.LogError("发送申请入会:" + Msg.msgID);
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
            }

        }

        // A list row's suffix picks its slot; for example, "Item_Trade3" maps to ItemTrades[2]. A
        // row with id 0 holds no entry and is ignored. The return keeps row clicks out of the
        // switch below.
        if (name.StartsWith("Item_Trade") && envent == EUIEvent.OnClick)
        {
            int showid = int.Parse(name.Replace("Item_Trade", string.Empty));

            long id = ItemTrades[showid-1].GetTradeID();

            if (id == 0)
            {
                return;
            }

            if (ItemTrades[showid - 1].GetIsApply())
            {
                ReqGuildRemoveJoinMessage Msg = new ReqGuildRemoveJoinMessage();
                Msg.guildId = id;
                Helper.LogError("发送消除申请:" + Msg.msgID);
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
            }
            else
            {
                ReqGuildJoinMessage Msg = new ReqGuildJoinMessage();
                Msg.guildId = id;
                Helper.LogError("发送申请入会:" + Msg.msgID);
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
            }
            return;
        }

        switch (name)
        {
            case "Btn_CancelCreate":
                objCreat.SetActive(false);
                break;
            case "Btn_Create":
                SendCreateTrade();
                break;
                //查看公会信息
            case "Btn_01":
                if (wShow == 1)
                {
                    objCreat.SetActive(true);
                    // The dialog text comes from the localized string whose id is stored in
                    // GuildInfoList[1].Yyid.
                    Lab_Content.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.GuildInfoList[1].Yyid);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTradeInType(UIManager.TradeShowType.UITRADEINFOR);
                }
                break;

            case "Btn_GoIn":
            case "Btn_GoBack"://查看公会列表
                if (wShow == 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowTradeInType(UIManager.TradeShowType.UITRADEINFOR);
                }
                break;

            case "checkleft":
                showPage(CurPage-1);
                break;
            case "checkright":
                showPage(CurPage+1);
                break;

        }
    }

    /// <summary>
    /// 发送创立公会请求
    /// </summary>
    void SendCreateTrade()
    {
        // The checks run in this order: byte count over 16 under CONST.MyEncoding, empty name,
        // then special characters or filtered words. Each failure shows its own tip and sends
        // nothing.
        if (CONST.MyEncoding.GetByteCount(inputTradeName.value) > 16)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700051);
            return;
        }
        if (string.IsNullOrEmpty(inputTradeName.value))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700052);
            return;
        }
        string strReg = string.Empty;
        if (MySingleton<Helper>.Instance.CheckStrSpecial(inputTradeName.value) || MySingleton<Helper>.Instance.CheckWords(inputTradeName.value, out strReg))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700303);
            return;
        }
        ReqGuildCreateMessage Msg = new ReqGuildCreateMessage();
        Msg.Name = inputTradeName.value;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
    }
    /// <summary>
    /// Closes the dialog and hides the whole panel; UITrade calls this once creation succeeds.
    /// </summary>
    public void CloseCreate()
    {
        if (!IsShow)
        {
            return;
        }
        objCreat.SetActive(false);
        Hide();
    }

    public void OpenCreate(TradeCreateNeed creatM)
    {
        if (!IsShow)
        {
            return;
        }
        objCreat.SetActive(true);
        TradeName.text = string.Empty;
        inputTradeName.value = string.Empty;
    }
    #region 显示/隐藏
    /// <summary>
    /// 显示
    /// </summary>
    public void Show(int showT)
    {
        // A repeated call while shown returns at once, so wShow and the reset fields keep their
        // values.
        if (IsShow)
        {
            return;
        }
        wShow = showT;
        InitCompnent();
        Item_Trade1.gameObject.SetActive(false);
        Item_Trade2.gameObject.SetActive(false);
        IsShow = true;
        base.gameObject.SetActive(true);
        labMyTradeRank.text = string.Empty;
        labBtn1.text = UnitySingleton<DataManager>.Instance.GetString(710204);
        PageLabel.text = "0/0";
        TradeName.text = string.Empty;
        inputTradeName.value = string.Empty;
        CloseAllItem();
    }

    public void UpdateTradeList()//更新公会信息
    {
        if (!IsShow)
        {
            return;
        }

        CurPage = 0;
        showRecommend();
        showPage(1);
    }

    private void showPage(int startNum)
    {
        int totalNum = UnitySingleton<DataManager>.Instance.tradeInfoList.Count;
        int page = 0;
        int yu;
        int zheng;

        // The page count is a ceiling division by 5 with a minimum of 1. For example, 12 entries
        // give 2 with remainder 2, so 3 pages, and 0 entries give 1.
        if(totalNum <= 5)
        {
            page = 1;
        }
        else
        {
            zheng = totalNum / 5;
            yu = totalNum % 5;
            if(yu == 0)
            {
                page = zheng;
            }
            else
            {
                page = zheng + 1;
            }
        }

        if (startNum < 1)
        {
            startNum = 1;
        }
        // After clamping, a request equal to CurPage returns. For example, pressing right on the
        // last of 3 pages asks for 4, which clamps to 3 and is skipped.
        if (startNum > page)
        {
            startNum = page;
        }
        if (startNum == CurPage)
        {
            return;
        }
        CurPage = startNum;

        CloseAllItem();
        PageLabel.text = CurPage.ToString() + "/" + page;

        // On page 3 of 12 entries, indices 10 and 11 fill rows 0 and 1. The loop then breaks and
        // the other rows stay closed from CloseAllItem.
        int startIndex = (startNum - 1) * 5;
        int endIndex = startNum * 5;

        for (int i = 0; i < 5; ++i)
        {
            if (startIndex < endIndex && startIndex < UnitySingleton<DataManager>.Instance.tradeInfoList.Count)
            {
                ItemTrades[i].gameObject.SetActive(true);
                ItemTrades[i].SetData(UnitySingleton<DataManager>.Instance.tradeInfoList[startIndex]);
                startIndex++;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Page requests from outside pass through the same clamping and redraw check as the arrow
    /// buttons.
    /// </summary>
    public override void OnUpdatePage(int index)
    {
        showPage(index);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        if (!IsShow)
        {
            return;
        }
        CloseAllItem();
        IsShow = false;
        objCreat.SetActive(false);
        base.gameObject.SetActive(false);
    }

    void CloseAllItem()
    {
        for(int i = 0;i < ItemTrades.Length;++i)
        {
            ItemTrades[i].gameObject.SetActive(false);
        }
    }
    #endregion


    #region 刷新显示
    /// <summary>
    /// Every list row with a matching id is updated, but only the first recommended slot that
    /// matches.
    /// </summary>
    public void ChangeListState(long id,bool isapply)
    {
        if (Item_Trade1.GetTradeID() == id)
        {
            Item_Trade1.isapply = isapply;
            Item_Trade1.updatashowlabel();
        }
        else if (Item_Trade2.GetTradeID() == id)
        {
            Item_Trade2.isapply = isapply;
            Item_Trade2.updatashowlabel();
        }


        for (int i = 0; i < ItemTrades.Length; ++i)
        {
            if (ItemTrades[i].GetTradeID() == id)
            {
                ItemTrades[i].isapply = isapply;
                ItemTrades[i].updatashowlabel();
            }
        }
    }


    /// <summary>
    /// 显示推荐公会
    /// </summary>
    public void showRecommend()
    {
        // Scans only entries from index 5 onward, which page 1 does not show. It takes the first
        // two whose number is below maxnumber, filling Item_Trade1 while its id reads 0 and then
        // Item_Trade2. For example, if entry 5 is full and entries 6 and 8 have room, the slots
        // get 6 and 8.
        int totalNum = UnitySingleton<DataManager>.Instance.tradeInfoList.Count;

        int showC = 0;

        Item_Trade1.gameObject.SetActive(false);
        Item_Trade1.Clear();
        Item_Trade2.gameObject.SetActive(false);
        Item_Trade2.Clear();
        RecommendTips.text = string.Empty;

        if (totalNum > 5)
        {
            for (int i = 5; i < totalNum; ++i)
            {
                if (showC == 2)
                {
                    break;
                }
                if (UnitySingleton<DataManager>.Instance.tradeInfoList[i].number < UnitySingleton<DataManager>.Instance.tradeInfoList[i].maxnumber)
                {
                    if (Item_Trade1.GetTradeID() == 0)
                    {
                        Item_Trade1.SetData(UnitySingleton<DataManager>.Instance.tradeInfoList[i]);
                        Item_Trade1.gameObject.SetActive(true);
                        showC++;
                    }
                    else if (Item_Trade2.GetTradeID() == 0)
                    {
                        Item_Trade2.SetData(UnitySingleton<DataManager>.Instance.tradeInfoList[i]);
                        Item_Trade2.gameObject.SetActive(true);
                        showC++;
                    }
                }
            }
        }
        // With five or fewer entries the scan is skipped and showC stays 0, so the tip is always
        // shown. With six or more it is hidden even if no slot was filled.
        if (totalNum < 6)
        {
            if (showC == 0)
            {
                RecommendTips.text = UnitySingleton<DataManager>.Instance.GetString(710308);
                RecommendTips.gameObject.SetActive(true);
            }

        }
        else
        {
            RecommendTips.gameObject.SetActive(false);
        }
    }
    #endregion
}
