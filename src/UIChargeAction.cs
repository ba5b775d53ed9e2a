/*
 * Drives a tabbed activity window. Show binds the child transforms once, then ShowLeft builds the
 * left-hand list from DataManager.Instance.ChargemoneyTable, filtering rows by type, player level
 * and open/close dates, and names each entry Activeitem plus its type. A click on an entry goes
 * through _OnClick to OpenPanel, which closes the panel recorded in curtype and opens the
 * sub-panel for the clicked type. The first-pay type is drawn here by ShowFristPanel, which fills
 * fixed reward slots and sets the claim button from the row's isGetReward; other types are handed
 * to child components. Hide returns list entries to activeitemlist so the next ShowLeft reuses
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game;
using proto = com.game.proto;

public class UIChargeAction : UIWindow
{
    /// <summary>
    /// Guards InitCompent so the FindChild lookups run once per window instance; every method that
    /// touches the cached transforms relies on Show having run first.
    /// </summary>
    private bool bInit = false;

    /// <summary>
    /// Pool of hidden list entries that Hide collects from the grid; ShowLeft takes entries from
    /// the front and only clones new ones when the pool is empty.
    /// </summary>
    private List<Transform> activeitemlist = new List<Transform>();
    /// <summary>
    /// eActionType value of the right-hand panel currently shown, stored as int; OpenPanel closes
    /// the panel it names before opening the next one.
    /// </summary>
    private int curtype = 0;
    /// <summary>
    /// ID of the first-pay row last read by ShowFristPanel, sent with SendGetAward when the button
    /// is in the claimable state.
    /// </summary>
    int fristpayID = 0;
    private Transform activeitem;
    private UIGrid grid;
    //首充
    private Transform FristPanel;
    /// <summary>
    /// Eight reward slots in the first-pay panel; setreward writes into them in order and drops any
    /// index beyond the array.
    /// </summary>
    private Transform[] fristpayreward = new Transform[8];
    /// <summary>
    /// Mirrors isGetReward of the first-pay row: 0 makes the button request VIP info, 2 makes it
    /// claim the award, and 1 leaves the click doing nothing; it stays -1 until ShowFristPanel sets
    /// it.
    /// </summary>
    private int isgetfristpay = -1;
    private bool isloadfrisntpanel = false;
    private UILabel spName;
    private Transform WeponModel;
    private UITexture top0;
    private UITexture top2;
    private UITexture top3;
    private UILabel Btn_FristPayLabel;
    /// <summary>
    /// Set by LoadUIEffect so the effect loads once per Show; Show resets it to false.
    /// </summary>
    private bool iseffect = false;
    private UISprite Btn_FristPaySprite;
    //其他类型
    private UIDayPayAction uiDayPayAction;
    private GrowUpFund uiGrowUpFund;
    private GroupBuy uiGroupBuy;
    private DayGift uiDayGift;
    private Festival uiFestival;
    private UILuckyDraw uiLuckyDraw;
    private FristPayXM uiFristPayXM;
    private GrowUpFundXM uiGrowUpFundXM;
	private GameObject Second;
	private FiveStartsGoodCompent _FiveStartsGoodCompent;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitCompent()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;
        // Paths are fixed relative to this window; if a child is missing, FindChild returns null
        // and the GetComponent call that follows throws.
        grid = transform.FindChild("Left/ActivePanel/Grid").GetComponent<UIGrid>();
        activeitem = transform.FindChild("Left/ActivePanel/ActiveItem");
        FristPanel = transform.FindChild("Right/Frist");
        // The first-pay panel starts hidden; OpenPanel or ShowFristPanel makes it visible.
        FristPanel.gameObject.SetActive(false);
        top0 = FristPanel.FindChild("TopTexture/top0").GetComponent<UITexture>();
        top2 = FristPanel.FindChild("TopTexture/top2").GetComponent<UITexture>();
        top3 = FristPanel.FindChild("TopTexture/top3").GetComponent<UITexture>();
        WeponModel = FristPanel.FindChild("Rewardlist/SPreward/wPos");
        spName = FristPanel.FindChild("Rewardlist/SPreward/namelabel").GetComponent<UILabel>();
        // Slots are looked up as FristPayItem0 through FristPayItem7; setreward later renames them
        // after the goods index so the click handler can show tips.
        for (int i = 0; i < fristpayreward.Length; i++)
        {
            fristpayreward[i] = FristPanel.FindChild("Rewardlist/List/FristPayItem" + i);
        }
        uiDayPayAction = transform.FindChild("Right/DayPayAction").GetComponent<UIDayPayAction>();
        uiDayPayAction.gameObject.SetActive(false);
        Btn_FristPayLabel = transform.FindChild("Right/Frist/Btn_FristPay/namelabel").GetComponent<UILabel>();
        Btn_FristPaySprite = transform.FindChild("Right/Frist/Btn_FristPay/bg").GetComponent<UISprite>();
		Second = transform.FindChild("Right/Second").gameObject;
		_FiveStartsGoodCompent = Second.GetComponent<FiveStartsGoodCompent>();
        uiGrowUpFund = transform.FindChild("Right/GrowUpFund").GetComponent<GrowUpFund>();
        uiGrowUpFund.gameObject.SetActive(false);
        uiGroupBuy = transform.FindChild("Right/GroupBuy").GetComponent<GroupBuy>();
        uiGroupBuy.gameObject.SetActive(false);
        uiDayGift = transform.FindChild("Right/DayGift").GetComponent<DayGift>();
        uiDayGift.gameObject.SetActive(false);
        uiFestival = transform.FindChild("Right/Festival").GetComponent<Festival>();
        uiFestival.gameObject.SetActive(false);
        uiFristPayXM = transform.FindChild("Right/FristXM").GetComponent<FristPayXM>();
        uiGrowUpFundXM = transform.FindChild("Right/GrowUpFundXM").GetComponent<GrowUpFundXM>();

        uiLuckyDraw = transform.FindChild("Right/LuckyDraw").GetComponent<UILuckyDraw>();
        // If the prefab lacks a UILuckyDraw component, one is added at runtime before the panel is
        // hidden.
        if (uiLuckyDraw == null)
        {
            transform.FindChild("Right/LuckyDraw").gameObject.AddComponent<UILuckyDraw>();
            uiLuckyDraw = transform.FindChild("Right/LuckyDraw").GetComponent<UILuckyDraw>();
        }
        uiLuckyDraw.gameObject.SetActive(false);

    }

    /// <summary>
    /// Shows the window with the first-pay panel selected; Show rebuilds the left list before
    /// OpenPanel runs.
    /// </summary>
    public void Open()
    {
        Show();
        curtype = (int)eActionType.FristPay;
        OpenPanel((int)eActionType.FristPay);
       
    }

    /// <summary>
    /// Shows the window with the lucky-draw panel selected, in the same order as Open.
    /// </summary>
    public void OpenLucky()
    {
        Show();
        curtype = (int)eActionType.LuckDraw;
        OpenPanel((int)eActionType.LuckDraw);
        
    }

    /// <summary>
    /// Order matters: base.Show runs first, then InitCompent so the cached fields exist before
    /// ShowLeft uses grid and activeitem, and last the group-buy data is prepared for that panel.
    /// </summary>
    public override void Show()
    {
        base.Show();
        InitCompent();
        iseffect = false;
        ShowLeft();
        DeserializeGroupBuyActiveDate();
    }

    /// <summary>
    /// Deactivates every grid child and refills activeitemlist with them so the next ShowLeft
    /// reuses them instead of cloning. It then closes the open panel and destroys any weapon model
    /// loaded under WeponModel.
    /// </summary>
    public override void Hide()
    {
        activeitemlist.Clear();
        int count = grid.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
            activeitemlist.Add(grid.transform.GetChild(i));
        }
        ClosePanel(curtype);
        count = WeponModel.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject.Destroy(WeponModel.GetChild(i).gameObject);
        }
        // Destroy only completes later in the frame, while DetachChildren unparents at once, so
        // WeponModel.childCount reads 0 and ShowFristPanel loads the model again next time.
        WeponModel.DetachChildren();
        base.Hide();

    }

    /// <summary>
    /// Only click events are handled; other event kinds do nothing.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    void _OnClick(string name)
    {
        int id = -1;
        // List entries are named Activeitem followed by at least two digits of type, so
        // Substring(10) yields the type; e.g. Activeitem05 parses to 5 and opens that panel.
        if (name.StartsWith("Activeitem") && int.TryParse(name.Substring(10), out id))
        {
            OpenPanel(id);
            Helper.LogError(id);
        }
        // Slots renamed by setreward carry the goods index after the 12-character prefix; e.g.
        // FristPayItem1234 looks up goods 1234 for a tip. Cleared slots are named PayItem and
        // match neither prefix check.
        if (name.StartsWith("FristPayItem") && int.TryParse(name.Substring(12), out id))
        {
            GoodsData god = GoodsManager.Instance.GetGoods(id);
            if (god != null)
            {
                UIManager.Instance.ShowGoodsTips(god, ShowType.SHOW_OTHER);
            }
        }
        // Named buttons are checked after the prefix tests; a name that matches nothing falls
        // through with no action.
        switch (name)
        {
            case "Btn_Close":
                Hide();
                break;
            case "Btn_FristPay":        
                if (isgetfristpay == 0)
                {
                    NetManager.Instance.SendReqVIPInfoMessage(true);
                }
                else if (isgetfristpay == 2)
                {
                    NetManager.Instance.SendGetAward(fristpayID);
                }
                break;
            case "Btn_GoPay":
                NetManager.Instance.SendReqVIPInfoMessage(true);
                Hide();
                break;
			// Acts only when the configuration holds an RUrl: it reads its Internetid, calls
			// GetGoods on the five-stars component and then opens the address with
			// Application.OpenURL.
			case "Btn_Component":
				if (GameApp.Instance.Gameconfigure.RUrl!=null)
				{
					internetid = GameApp.Instance.Gameconfigure.RUrl.Internetid;
					Helper.LogError(internetid);
					_FiveStartsGoodCompent.GetGoods();
					Application.OpenURL(internetid);
				}	
                break;
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIChargeActionPanel;
    }
    /// <summary>
    /// Sort comparison that orders list entries by ascending type.
    /// </summary>
    public int ComperID(Chargemoney a,Chargemoney b)
    {
        return a.type > b.type ? 1 : -1;
    }
    
    /// <summary>
    /// Builds the left list. For each ChargemoneyTable group it picks one row to show, sorts the
    /// picked rows by type, and assigns each row to a pooled or newly cloned entry under the grid.
    /// </summary>
    void ShowLeft()
    {
        int count = DataManager.Instance.ChargemoneyTable.Count;
        List<Chargemoney> list = new List<Chargemoney>();
        for (int i = 0; i < count; i++)
        {
            // For each group, si ends as the last row examined, unless a break leaves the loop
            // early on a row that is already open.
            Chargemoney si = new Chargemoney();
            foreach (int index in DataManager.Instance.ChargemoneyTable[i].Keys)
            {
                si = DataManager.Instance.ChargemoneyTable[i][index];
                // These types never get a list entry; their rows are nulled out.
                if (si.type == (int)eActionType.RePayXM || si.type == (int)eActionType.RePay || si.type == (int)eActionType.GrowUpFundXM )
                {
                    si = null;
                }
                else  if (si.type == (int)eActionType.Level) //等级奖励 有手动领取
                {
                    // Level rows stay visible while the player has not passed their Lv; once
                    // passed, they stay only if isGetReward is 1. E.g. player level 30 against Lv
                    // 20 hides the row unless its reward state is 1.
                    int level = PlayerManager.Instance.GetMainPlayer().byLevel;
                    if ( level> DataManager.Instance.ChargemoneyTable[i][index].Lv && DataManager.Instance.ChargemoneyTable[i][index].isGetReward != 1)
                    {
                        si = null;
                    }
                    else
                    {
                        si = DataManager.Instance.ChargemoneyTable[i][index];
                    }
                }
                else
                {
                    // With qShowWhenTimeOver 0, the row is dropped once IsOnDate holds for the
                    // last window's CloseTime, and otherwise kept only if IsOnDate holds for the
                    // first OpenTime. With any other value, only the first OpenTime is checked. A
                    // row with no windows keeps si unchanged.
                    int qcount = si.OpenCloseTimeTotal.Count;			
                    if (si.qShowWhenTimeOver == 0)
                    {
                        if (qcount > 0)
                        {
                            if (Helper.Instance.IsOnDate(si.OpenCloseTimeTotal[qcount - 1].CloseTime))
                            {
                                si = null;
                            }
                            else
                            {
                                if (Helper.Instance.IsOnDate(si.OpenCloseTimeTotal[0].OpenTime))
                                {
                                    // Leaving the foreach keeps this row as the group's choice and
                                    // skips the group's remaining rows.
                                    break;					
                                }
                                else
                                {
                                    si = null;
                                }
                            }
                        }
                    }
                    else if (qcount > 0)
                    {
                        if (Helper.Instance.IsOnDate(si.OpenCloseTimeTotal[0].OpenTime))
                        {
                            break;
                        }
                        else
                        {
                            si = null;
                        }
                    }				
                }
            }
            // Rows with ID 0 are skipped, as well as nulled ones.
            if (si != null && si.ID != 0)
            {
                list.Add(si);
            }
        }
        list.Sort(ComperID);
        count = list.Count;
        for (int i = 0; i < count; i++)
        {
            if (list[i] != null && list[i].ID != 0)
            {
                if (activeitemlist.Count > 0)
                {
                    activeitemlist[0].gameObject.SetActive(true);
                    activeitemlist[0].FindChild("namelabel").GetComponent<UILabel>().text = list[i].qName;
                    // Names encode the type for _OnClick. Types below 10 get a leading zero so
                    // Substring(10) still parses, e.g. type 3 becomes Activeitem03. Type 20 is
                    // named Activeitem01, so a click on it opens type 1. Larger types are appended
                    // as they are, e.g. Activeitem12.
                    if (list[i].type < 10)
                    {
                        activeitemlist[0].name = "Activeitem0" + list[i].type;
                    }
                    else if (list[i].type == 20)
                    {
                        activeitemlist[0].name = "Activeitem01";
                    }
                    else
                    {
                        activeitemlist[0].name = "Activeitem" + list[i].type;
                    }
                    // Removing the used entry leaves activeitemlist[0] pointing at the next free
                    // one.
                    activeitemlist.RemoveAt(0);
                }
                else
                {
                    // The pool is empty, so the template entry is cloned and parented under the
                    // grid with unit scale and zero position so UIGrid can lay it out.
                    GameObject com = GameObject.Instantiate(activeitem.gameObject) as GameObject;
                    com.transform.parent = grid.transform;
                    com.transform.localScale = Vector3.one;
                    com.transform.localPosition = Vector3.zero;
                    com.SetActive(true);
                    com.transform.FindChild("namelabel").GetComponent<UILabel>().text = list[i].qName;
                    if (list[i].type < 10)
                    {
                        com.name = "Activeitem0" + list[i].type;
                    }
                    else if (list[i].type == 20)
                    {
                        com.name = "Activeitem01";
                    }
                    else
                    {
                        com.name = "Activeitem" + list[i].type;
                    }

                }
            }
        }
        // Asks UIGrid to lay out the entries again on its next update.
        grid.repositionNow = true;
        count = grid.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            // Selects the toggle of the first entry named Activeitem01; only that first match is
            // set.
            if (grid.transform.GetChild(i).name.Equals("Activeitem01"))
            {
                grid.transform.GetChild(i).GetComponent<UIToggle>().value = true;
                break;
            }
        }
        // If the grid has a SpringPosition, it is given a new target and enabled so the grid moves
        // there.
        SpringPosition sp = grid.transform.transform.GetComponent<SpringPosition>();
        if (sp != null)
        {
            sp.target = new Vector3(-30f, 219f, 0f);
            sp.enabled = true;
        }
    }

    /// <summary>
    /// Treats first-pay as the XM variant when the table has a 20th group (index 19) holding at
    /// least one row; e.g. a table of 19 groups gives false. OpenPanel and ClosePanel both call
    /// this, so they pick the same first-pay panel while the table is unchanged.
    /// </summary>
    bool checkfristpayXM()
    {
        if (DataManager.Instance.ChargemoneyTable.Count >= 20 && DataManager.Instance.ChargemoneyTable[19].Count >0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Closes the panel that curtype names, then opens the panel for index and records it as
    /// curtype. A type not listed here opens nothing and leaves curtype unchanged.
    /// </summary>
    void OpenPanel(int index)
    {
        ClosePanel(curtype);
        switch ((eActionType)index)
        {
            case eActionType.FristPay:
                curtype = index;
                if (checkfristpayXM())
                {
                    uiFristPayXM.Open((int)eActionType.FristPayXM);
                }
                else
                {
                    ShowFristPanel();
                    FristPanel.gameObject.SetActive(true);
                }
                break;
			case eActionType.FiveStarsGoods:
				curtype = index;
				_FiveStartsGoodCompent.OpenFiveStarsGoodsPanel(curtype);
				break;
            case eActionType.PayEveryday:
            case eActionType.PayTotal:
            case eActionType.CostEveryday:
            case eActionType.CostTotal:
            case eActionType.Level:
            case eActionType.Login:
            case eActionType.ContinuityBuy:
            case eActionType.ContinuityCost:
            case eActionType.NewHorseDayPay:
            case eActionType.NewhorseAddUpPay:
            case eActionType.NewHorsePayByPay:
            case eActionType.EveryDayAlchemy:
            case eActionType.PropsConsume:
            case eActionType.VipOfTiemLimit:

                curtype = index;
                uiDayPayAction.Open(curtype);                      
                break;
            case eActionType.GrowUp:
                curtype = index;
                uiGrowUpFund.open(curtype);
                break;
            case eActionType.GroupBuy:
            case eActionType.GroupPay:
                curtype = index;
                uiGroupBuy.open(curtype);
                break;
            case eActionType.RePay:
            case eActionType.ReCost:
            case eActionType.NewHorseLoopPay:
                curtype = index;
                uiDayGift.open(curtype);
                break;
            case eActionType.Festival:
                curtype = index;
                uiFestival.Show();
                break;
            case eActionType.LuckDraw:
                curtype = index;
                uiLuckyDraw.Show();
                break;
            case eActionType.GrowUpFundXM:
                curtype = index;
                uiGrowUpFundXM.open(curtype,1);
                break;
        }
    }

    /// <summary>
    /// Hides the sub-panel for index; the case groups match OpenPanel, so each panel is closed by
    /// the same component that opened it.
    /// </summary>
    void ClosePanel(int index)
    {
        switch ((eActionType)index)
        {
            case eActionType.FristPay:
                if (checkfristpayXM())
                {
                    uiFristPayXM.Hide();
                }
                else
                {
                    FristPanel.gameObject.SetActive(false);
                }
                break;
            case eActionType.PayEveryday:
            case eActionType.PayTotal:
            case eActionType.CostEveryday:
            case eActionType.CostTotal:
            case eActionType.Level:
            case eActionType.Login:
            case eActionType.ContinuityBuy:
            case eActionType.ContinuityCost:
            case eActionType.NewHorseDayPay:
            case eActionType.NewhorseAddUpPay:
            case eActionType.NewHorsePayByPay:
            case eActionType.EveryDayAlchemy:
            case eActionType.PropsConsume:
            case eActionType.VipOfTiemLimit: 
                uiDayPayAction.Close(); 
                break;
			case eActionType.FiveStarsGoods:
				_FiveStartsGoodCompent.Hide();
				break;
            case eActionType.GrowUp:
                uiGrowUpFund.Hide();
                break;
            case eActionType.GroupBuy:
            case eActionType.GroupPay:
                uiGroupBuy.Hide();
                break;
            case eActionType.RePay:
            case eActionType.ReCost:
            case eActionType.NewHorseLoopPay:
                curtype = index;
                uiDayGift.Hide();
                break;
            case eActionType.Festival:
                curtype = index;
                uiFestival.Hide();
                break;
            case eActionType.LuckDraw:
                curtype = index;
                uiLuckyDraw.Hide();
                break;
            case eActionType.GrowUpFundXM:
                curtype = index;
                uiGrowUpFundXM.Hide();
                break;
        }
    }
  /// <summary>
  /// Loads the newui_sdwc effect under WeponModel once per Show, at a position chosen by occupation
  /// 1, 2, 3 or any other value.
  /// </summary>
  private void LoadUIEffect(int occ)
    {
		if(!iseffect){
			iseffect=true;
        Vector3 v = new Vector3(0, 0, 0);
        if (occ == 1)
        {
            v = new Vector3(24.98f, 53.09f, 48.5f);
        }
        else if (occ == 2)
        {
            v = new Vector3(27.08f, 30.25f, 41.6f);
        }
        else if (occ == 3)
        {
            v = new Vector3(38.03f, 63.01f, 71.9f);
        }
        else
        {
            v = new Vector3(4.5f, 0f, 71.9f);
        }
        StartCoroutine(Helper.Instance.LoadUIEffectByPos("newui_sdwc", WeponModel, v,true));
      }
    }
    /// <summary>
    /// Redraws the first-pay panel from the ChargemoneyTable group at index curtype - 1. Common
    /// rewards from ShowNormalRewardList[0] fill slots from 0, the occupation's own list continues
    /// after them, the special reward sets the name and model, and isGetReward sets the button.
    /// </summary>
    public void ShowFristPanel()
    {
        curtype = (int)eActionType.FristPay;
        FristPanel.gameObject.SetActive(true);
        int mparm = PlayerManager.Instance.GetMainPlayer().byOccupation;
        // All slots are reset before filling, so slots left over from an earlier draw stay hidden.
        ClearReward();
        // Textures are loaded only when not yet set, so repeated calls don't start the loads
        // again.
        if (top0.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Chongzhi02", top0));
        }
        if (top2.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Chongzhi01", top2));
        }
        if (top3.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("Chongzhi06", top3));
        }
        // curtype - 1 must be a valid group index; otherwise the panel shows with its slots
        // cleared and nothing else changes.
        if (curtype > 0 && curtype <= DataManager.Instance.ChargemoneyTable.Count)
        {
            // Only the first row of the group is used; the break at the end of the body leaves the
            // loop after it.
            foreach (int index in DataManager.Instance.ChargemoneyTable[curtype - 1].Keys)
            {
                fristpayID = DataManager.Instance.ChargemoneyTable[curtype - 1][index].ID;
                // List 0 holds the rewards common to every occupation; e.g. with 3 common items,
                // slots 0 to 2 are filled and rewardindex starts the occupation items at 3.
                int count = DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowNormalRewardList[0].Count;
                int rewardindex = 0;
                for (int i = 0; i < count; i++)//只显示通用奖励
                {
                    setreward(rewardindex, DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowNormalRewardList[0][i]);
                    rewardindex++;
                }
                if (mparm == 3)
                {
                    WeponModel.transform.localPosition = new Vector3(-35.8f, -64.5f, -50f);
                }
                else if (mparm == 2)
                {
                    WeponModel.transform.localPosition = new Vector3(-16.3f, -35.6f, -50f);
                }
                else if (mparm == 1)
                {
                    WeponModel.transform.localPosition = new Vector3(-23.9f, -43.1f, -50f);
                }
                else
                {
                    WeponModel.transform.localPosition = new Vector3(-23.9f, -43.1f, -50f);
                }
                LoadUIEffect(mparm);
                // An occupation without its own reward list adds nothing.
                if (mparm < DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowNormalRewardList.Count)
                {
                    count = DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowNormalRewardList[mparm].Count;
                }
                else
                {
                    count = 0;
                }
                for (int i = 0; i < count; i++)//只显示职业奖励
                {
                    setreward(rewardindex, DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowNormalRewardList[mparm][i]);
                    rewardindex++;
                }
                count = DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowSpecialRewardList.Count;
                // mparm must be above 0 and within ShowSpecialRewardList, and that entry must not
                // be empty; its first reward supplies the name and the model.
                if (mparm < count && mparm > 0 && DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowSpecialRewardList[mparm].Count > 0)
                {
                    int rewardID = DataManager.Instance.ChargemoneyTable[curtype - 1][index].ShowSpecialRewardList[mparm][0].rewardModelId;
                    GoodsData god = GoodsManager.Instance.GetGoods(rewardID);
                    if (god != null)
                    {
                        spName.text = DataManager.Instance.GetString(god.TextName);
                        // Skips the load while a model is still attached, so reopening does not
                        // stack copies; Hide detaches and destroys the model.
                        if (WeponModel.childCount == 0)
                        {
                            StartCoroutine(EquipAssetsManager.Instance.ShowWeponModel(WeponModel, god.Modelid, new Vector3(-50f, 83.1f, 0f)));
                        }
                    }
                }
                // Button state: 0 and 2 use the same sprite with different labels, and 1 uses the
                // other sprite. Any other value leaves isgetfristpay and the button as they were.
                int getr = DataManager.Instance.ChargemoneyTable[curtype - 1][index].isGetReward;
                if (getr == 0)
                {
                    isgetfristpay = 0;
                    Btn_FristPaySprite.spriteName = "SK__button5";
                    Btn_FristPayLabel.text = DataManager.Instance.GetString((int)TextNumber.VIPUpBillGet);
                }
                else if (getr == 1)
                {
                    isgetfristpay = 1;
                    Btn_FristPaySprite.spriteName = "SK__button5hb";
                    Btn_FristPayLabel.text = DataManager.Instance.GetString((int)TextNumber.VIPUpBillShouQu);
                }
                else if (getr == 2)
                {
                    isgetfristpay = 2;
                    Btn_FristPaySprite.spriteName = "SK__button5";
                    Btn_FristPayLabel.text = DataManager.Instance.GetString((int)TextNumber.VIPUpBillLingQu);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Fills slot index from the reward's goods; unknown goods, or an index of 8 or more, leave the
    /// slot untouched and hidden.
    /// </summary>
    void setreward(int index, RewardData god)
    {
        GoodsData laba = GoodsManager.Instance.GetGoods(god.rewardModelId);
        if (laba != null && index < fristpayreward.Length)
        {
            fristpayreward[index].FindChild("bg_lv").GetComponent<UISprite>().spriteName = GoodsManager.Instance.GetLevelIconName(laba.Quality);
            // Renaming to FristPayItem plus GoodIndex lets _OnClick find the goods for a tip.
            fristpayreward[index].name = "FristPayItem" + laba.GoodIndex;
            fristpayreward[index].FindChild("good").GetComponent<UISprite>().spriteName = laba.IconName;
            fristpayreward[index].FindChild("namelabel").GetComponent<UILabel>().text = god.rewardNum.ToString();
            fristpayreward[index].FindChild("bg_lv").gameObject.SetActive(true);
            fristpayreward[index].FindChild("good").gameObject.SetActive(true);
            fristpayreward[index].FindChild("namelabel").gameObject.SetActive(true);
            
        }
    }
    /// <summary>
    /// Hides every slot's parts and renames it PayItem so a click on it matches no handler.
    /// </summary>
    void ClearReward()
    {
        for (int i = 0; i < fristpayreward.Length; i++)
        {
            fristpayreward[i].name = "PayItem";
            fristpayreward[i].FindChild("bg_lv").gameObject.SetActive(false);
            fristpayreward[i].FindChild("good").gameObject.SetActive(false);
            fristpayreward[i].FindChild("namelabel").gameObject.SetActive(false);
        }
    }

    public void HideFristPanel()
    {
        FristPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Routes a changed Chargemoney row to the sub-panel that owns its type. First-pay redraws only
    /// while that panel is both current and visible; types not listed are ignored.
    /// </summary>
    public void UpDataAction(Chargemoney item)
    {
        if (item == null) return;

        switch ((eActionType)item.type)
        {
            case eActionType.FristPay:
                if (curtype == (int)eActionType.FristPay && FristPanel.gameObject.activeSelf)
                {
                    ShowFristPanel();
                }
                break;
            case eActionType.PayEveryday:
            case eActionType.PayTotal:
            case eActionType.CostEveryday:
            case eActionType.CostTotal:
            case eActionType.Level:
            case eActionType.Login:
            case eActionType.ContinuityBuy:
            case eActionType.ContinuityCost:
            case eActionType.NewHorseDayPay:
            case eActionType.NewhorseAddUpPay:
            case eActionType.NewHorsePayByPay:
            case eActionType.EveryDayAlchemy:
            case eActionType.PropsConsume:
            case eActionType.VipOfTiemLimit:
                uiDayPayAction.UpDataAction(item);
                break;
            case eActionType.GrowUp:
                uiGrowUpFund.UpDataRewardList(item);
                break;
            case eActionType.RePay:
            case eActionType.ReCost:
            case eActionType.NewHorseLoopPay:
                uiDayGift.UpdateInfor(item);
                break;
            case eActionType.FristPayXM:
            case eActionType.RePayXM:
                uiFristPayXM.UpdteXM(item);
                break;
            case eActionType.GrowUpFundXM:
                uiGrowUpFundXM.UpDataRewardList(item);
                break;
        }
    }
    /// <summary>
    /// Forwards the call only while the lucky-draw panel reports showWindow.
    /// </summary>
    public void ChangeLuckyStar()
    {
        if (uiLuckyDraw != null && uiLuckyDraw.showWindow == true)
        {
            uiLuckyDraw.ChangeLuckyStar();
        } 
    }
    public void ShowmyLuckyRewards(com.game.proto.ResLuckturnTableMessage ti)
    {
        if (uiLuckyDraw != null && uiLuckyDraw.showWindow == true)
        {
            uiLuckyDraw.ShowmyLuckyRewards(ti);
        }
    }
    public void ShowworldLuckyRewards()
    {
        if (uiLuckyDraw != null && uiLuckyDraw.showWindow == true)
        {
            uiLuckyDraw.ShowworldLuckyRewards();
        }
    }
    /// <summary>
    /// Fills derived reward data for group-buy and group-pay rows whose RewardItemList is still
    /// empty, so repeated Show calls parse each row once. Group-buy rows also get truePrice parsed
    /// from Price.
    /// </summary>
    public void DeserializeGroupBuyActiveDate()
    {
        int count = DataManager.Instance.gPurchaseGroupBuy.Count;
         for (int i = 0; i < count; i++)
        {
            if (DataManager.Instance.gPurchaseGroupBuy[i].RewardItemList.Count == 0)
            {
                DataManager.Instance.gPurchaseGroupBuy[i].RewardItemList = Helper.Instance.StringToIntRewardByLv(DataManager.Instance.gPurchaseGroupBuy[i].Headcount);
                DataManager.Instance.gPurchaseGroupBuy[i].truePrice = Helper.Instance.GetRewardDataFromeString(DataManager.Instance.gPurchaseGroupBuy[i].Price);
            }
        }
        count = DataManager.Instance.gPurchaseGroupPay.Count;
        for (int i = 0; i < count; i++)
        {
            if (DataManager.Instance.gPurchaseGroupPay[i].RewardItemList.Count == 0)
            {
                DataManager.Instance.gPurchaseGroupPay[i].RewardItemList = Helper.Instance.StringToIntRewardByLv(DataManager.Instance.gPurchaseGroupPay[i].Headcount);
            }
        }
        }
    /// <summary>
    /// Passes team-buy data on only while the group-buy panel is showing.
    /// </summary>
    public void updatagroupbuy(com.game.proto.TeamBuyInfo temp)
    {
        if (uiGroupBuy != null && uiGroupBuy.showWindow == true)
        {
            uiGroupBuy.UpdateGourp(temp);
        }  
    }
	/// <summary>
	/// Set from the configured RUrl just before Btn_Component opens it.
	/// </summary>
	private string internetid;
}
