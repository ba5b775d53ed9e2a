/*
 * Shows a paged storage of 24 slots per page across 18 pages, filled from the main player's goods.
 * The slot objects are cloned once from a hidden template and reused for every page. ShowPage maps
 * absolute storage positions to slot indices, and ShowCurPageChanged updates a single slot when a
 * good on the visible page is added or removed. Clicks arrive by GameObject name: "ssitem"+index
 * opens a goods tip, and the named buttons close, turn pages or send network requests.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using UnityEngine;

public class UISmallStage : UIWindow
{

    bool isInit = false;
    Player iplayer;
    GameObject obj;
    UITable uitable;
    UILabel pagetext;
    #region events
    /// <summary>
    /// One entry per on-screen slot, indexed 0..pagecount-1 in creation order.
    /// </summary>
    private List<SmallStageItem> itemlist=new List<SmallStageItem>();
    //页数
    int pagecount = 24;
    /// <summary>
    /// Total pages shown in the page label and used as the upper bound for the right page button.
    /// </summary>
    int Maxpage = 18;
    /// <summary>
    /// Zero-based page index; the label shows it plus one.
    /// </summary>
    int curpage = 0;
    #endregion
    #region unity method
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
    #region main level function
    /// <summary>
    /// initialize variables
    /// </summary>
    void Init()
    {
        if (!isInit)
        {
            // Hidden template for the slots; LoadData clones it.
            obj = transform.FindChild("Box_PackageItem").gameObject;
            //包裹内容
            obj.SetActive(false);
            uitable = transform.FindChild("Packagetable").GetComponent<UITable>();
            pagetext = transform.FindChild("Bottom/page/label").GetComponent<UILabel>();

            //close
            transform.FindChild("Top/Btn_Close").gameObject.GetComponent<UIEventSend>().uiController = this;
            //获取全部按钮
            transform.FindChild("Bottom/Btn_GetAll").gameObject.GetComponent<UIEventSend>().uiController = this;
            //整理按钮
            transform.FindChild("Bottom/Btn_MakeUp").gameObject.GetComponent<UIEventSend>().uiController = this;
            //返回挑战
            transform.FindChild("Bottom/Btn_Return").gameObject.GetComponent<UIEventSend>().uiController = this;
            //翻页按钮
            transform.FindChild("Bottom/page/Btn_Page_Left").gameObject.GetComponent<UIEventSend>().uiController = this;
            transform.FindChild("Bottom/page/Btn_Page_Right").gameObject.GetComponent<UIEventSend>().uiController = this;
            isInit = true;
        }
    }
    #endregion
    #region sub level function
    public override void Show()
    {
        // Each Show rebuilds slots if needed and resets the view to the first page.
        base.Show();
        Init();
        LoadData();
        ShowPage(0);
    }
    public override void Hide()
    {
        base.Hide();
    }
    #endregion
    /// <summary>
    /// Maps button names to the cases in _OnClick.
    /// </summary>
    private static Dictionary<string, int> _dicButtonName = new Dictionary<string, int>
    {
        {"Btn_Close", 0},
        {"Btn_Page_Left", 1},
        {"Btn_Page_Right", 2},
        {"Btn_GetAll", 3},
        {"Btn_MakeUp", 4},
        {"Btn_Return", 5}
    };
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }
    private void _OnClick(string sname)
    {
        // Slot names are "ssitem" followed by the slot index, so "ssitem7" opens tip data for
        // itemlist[7] if that slot holds a good.
        if (sname.StartsWith("ssitem"))
        {
            int pos = 0;
            if (Int32.TryParse(sname.Substring(6), out pos))
            {
                if (pos < itemlist.Count && itemlist[pos].GoodsItem != null)
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(itemlist[pos].GoodsItem, ShowType.SHOW_TEMPLESTORAGE);
                }
            }
        }
        int btnIndex;
        if (_dicButtonName.TryGetValue(sname, out btnIndex))
        {
            switch (btnIndex)
            {
                case 0:
                    Hide();
                    break;
                case 1:
                    // Going left from page 0 clamps back to 0 and skips the redraw.
                    curpage--;
                    if (curpage < 0)
                    {
                        curpage = 0;
                    }
                    else
                    {
                        ShowPage(curpage);
                    }
                    break;
                case 2:
                    // Going right from the last page (17) clamps back to 17 and skips the redraw.
                    curpage++;
                    if (curpage >= Maxpage)
                    {
                        curpage = Maxpage - 1;
                    }
                    else
                    {
                        ShowPage(curpage);
                    }
                    break;
                case 3:
                    UnitySingleton<NetManager>.Instance.SendSmallStageAllGetAsk();
                    break;
                case 4:
                    UnitySingleton<NetManager>.Instance.backPacklist(PLAYER_EXTEND_ID.PEI_QUESTPACKET);
                    break;
                case 5:
                    Hide();
                    UnitySingleton<UIManager>.Instance.ShowUIChargeActionLucky();
                    break;

            }
        }
    }
    /// <summary>
    /// 加载数据
    /// </summary>
    void LoadData()
    {
        // Slots are built only when the table has no children, so repeated Show calls reuse the
        // same 24 objects.
        if (uitable.transform.childCount == 0)
        {
            //data resource
            itemlist.Clear();
            for (int i = 0; i < pagecount; i++)
            {
                //get prefabs
                GameObject newObj = UnityEngine.Object.Instantiate(obj) as GameObject;
                // Adds the slot script if the template doesn't carry it, so GetComponent below
                // finds it.
                if (newObj.transform.GetComponent<SmallStageItem>() == null)
                {
                    newObj.AddComponent<SmallStageItem>();
                }
                SmallStageItem iitem = newObj.transform.GetComponent<SmallStageItem>();
                newObj.transform.GetComponent<UIEventSend>().uiController = this;
                // This name is what _OnClick parses to find the slot index.
                newObj.transform.name = "ssitem" + i;
                //set its parents and position
                newObj.transform.parent = uitable.transform;
                newObj.transform.localScale = Vector3.one;
                newObj.transform.localPosition = Vector3.zero;
                if (iitem != null) { iitem.Init(); iitem.Cleardata(); }
                newObj.SetActive(true);
                itemlist.Add(iitem);
            }
            uitable.repositionNow = true;
        }
    }
    /// <summary>
    /// 获取ui类型，划分层级
    /// </summary>
    /// <returns></returns>
    public override EUIType GetUIType()
    {
        return EUIType.UIChargeActionPanel;
    }
    /// <summary>
    /// 显示当前页更改
    /// </summary>
    public void ShowCurPageChanged(int flag, Goods good)
    {
        // PackegPos is an absolute storage position; only goods on the current page are drawn.
        // Example: page 1 covers 24..47, so position 30 maps to slot 6.
        int index = good.PackegPos;
        if (curpage * pagecount <= good.PackegPos && good.PackegPos < (curpage * pagecount + pagecount))
        {
            // flag 1 writes the good into its slot; any other value clears the slot.
            if (flag == 1)
            {
                index -= curpage * pagecount;
                if (index < itemlist.Count)
                    itemlist[index].setdata(good);
            }
            else
            {
                index -= curpage * pagecount;
                if (index < itemlist.Count)
                    itemlist[index].Cleardata();
            }
        }
    }

    /// <summary>
    /// 显示当前页
    /// </summary>
    public void ShowCurPage()
    {
        ShowPage(curpage);
    }

    /// <summary>
    /// 显示物品
    /// </summary>
    /// <param name="page"></param>
    void ShowPage(int page)
    {
        // Example: page 2 shows "3/18" and reads positions 48 to 71 into slots 0 to 23.
        int showpage = page + 1;
        curpage = page;
        pagetext.text = showpage.ToString() + "/" + Maxpage.ToString();
        iplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        // With no main player the page label still changes but the slots keep their old contents.
        if (iplayer != null)
        {
            for (int i = page * pagecount; i < (page * pagecount + pagecount); i++)
            {
                Goods good = iplayer.GetSmallGoodsFromPos(i);
                if (good != null)
                {
                    itemlist[i - (page * pagecount)].setdata(good);
                }
                else
                {

                    itemlist[i - (page * pagecount)].Cleardata();
                }
            }
        }
    }
}
