/*
 * Lists the main player's TradeJoinWarList entries eleven per page, using a pool of cloned rows
 * under a grid. Tapping a row sends a member request for that guild id. The reply fills an
 * eleven-slot table through ShowOtherFighter. Update counts DataManager.DisTime down once per
 * second and refreshes the time label. Show resets the paging, recomputes maxpage and rebuilds the
 * rows through IndataList. Hide uses fields bound in InitCompnent, so it needs Show to have run.
 */
using System.Collections.Generic;
using UnityEngine;
using com.game.proto;

/*
 * 入会战界面
 */
 
public class UITradeJoinWarList : UIWindow
{
    //---------------物体---------//
    Transform tradeitem;/* 模版物体 */

    UILabel      Page;   /* 页码 */
    UILabel      ShowTime;

    /// <summary>
    /// Eleven slots, matching the page size and the children player0 through player10.
    /// </summary>
    Transform[] fighter= new Transform[11];
    UIGrid grid;

    //----------------列表----------------//
    List<Transform> TradeList           = new List<Transform>();
    List<TradeMemberInfo> fighterlist = new List<TradeMemberInfo>();


    //----------------变量----------------//
    bool bInit = false;

    int listcount    = 0;           /* 列表个数 */
    long curtradeid  = 0;           /* 选定的公会id */

    Player mplayer;

    /// <summary>
    /// Counts down frame time; each time it reaches zero, one second is taken off DisTime and it
    /// resets to 1.
    /// </summary>
    float cooltime = 1f;



    //--------------------------------
    int curpage       = 0;          /* 当前页 */
    int maxpage       = 0;          /* 最大页 */

    private Transform figtertable;
    private Transform Btn_JoinWar;

    private Transform fighttable;

    /// <summary>
    /// Stops the countdown in Update once DisTime reaches zero; Show clears it again.
    /// </summary>
    bool istimeend=false;

    /// <summary>
    /// 初始化部件
    /// </summary>
    void InitCompnent()
    {
        if (bInit)
        {
            return;
        }
        
        bInit = true;

        // The template row is hidden and serves only as the source for clones in IndataList.
        tradeitem = transform.FindChild("TradeListPanel/Item_Trade");
        tradeitem.gameObject.SetActive(false);

        Page = transform.FindChild("Title/Page").GetComponent<UILabel>();
        ShowTime = transform.FindChild("Title/ShowTime").GetComponent<UILabel>();
        grid = transform.FindChild("TradeListPanel/Grid").GetComponent<UIGrid>();
        figtertable = transform.FindChild("fighttable");
        Btn_JoinWar = transform.FindChild("Btn_JoinWar");

        // Both this field and figtertable point to the same "fighttable" child. ShowOtherFighter
        // activating one and Show or Hide deactivating the other act on one object.
        fighttable = transform.FindChild("fighttable");

        for (int i = 0; i < 11; i++)
        {
            fighter[i] = transform.FindChild("fighttable/table/player"+i);
        }

        figtertable.gameObject.SetActive(false);
    }

    public override void Show()
    {
        base.Show();
        curpage = 0;
        curtradeid = 0;
        InitCompnent();
        ShowIsJoinWar();
        ShowTime.text = string.Empty;
        mplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (mplayer != null)
        {
            listcount = mplayer.TradeJoinWarList.Count;
            // Ceiling division by 11. For example, 23 entries give 23/11 = 2 with remainder 1, so
            // maxpage is 3, and 0 entries give 0. If there is no main player, listcount and
            // maxpage keep their old values.
            maxpage = listcount / 11;
            if (listcount % 11 > 0)
            {
                maxpage++;
            }
        }

        istimeend = false;

        figtertable.gameObject.SetActive(false);

        IndataList();
    }
    #region 公会战界面信息填写
        /// <summary>
        /// 显示敌方阵容
        /// </summary>
        /// <param name="ralations"></param>
        public void ShowOtherFighter(ResGuildBattleMemberMessage ralations)
        {
            // All eleven slots are written. Slots past the member count are blanked so a previous
            // guild's lineup does not linger, and members beyond eleven are not shown.
            int length = fighter.Length;
            int count = ralations.MemberList.Count;

            for (int i = 0; i < length; i++)
            {
                if (i < count)
                {
                    fighter[i].FindChild("name").GetComponent<UILabel>().text = ralations.MemberList[i].name;
                    fighter[i].FindChild("level").GetComponent<UILabel>().text = ralations.MemberList[i].level.ToString();
                    fighter[i].FindChild("fight").GetComponent<UILabel>().text = ralations.MemberList[i].fight.ToString();
                }
                else
                {
                    fighter[i].FindChild("name").GetComponent<UILabel>().text = string.Empty;
                    fighter[i].FindChild("level").GetComponent<UILabel>().text = string.Empty;
                    fighter[i].FindChild("fight").GetComponent<UILabel>().text = string.Empty;
                }
            }

            fighttable.gameObject.SetActive(true);

            grid.repositionNow = true;
        }
        /// <summary>
        /// 是否报名成功
        /// </summary>
        public void ShowIsJoinWar()
        {
        }
    #endregion



        public override void Hide()
        {
            curpage = 0;
            curtradeid = 0;
            figtertable.gameObject.SetActive(false);
            base.Hide();
        }


        /// <summary>
        /// 初始化列表
        /// </summary>
    public void IndataList()
    {
        // On first use the grid has fewer than 11 children, so 11 inactive rows are cloned. Later
        // calls find 11 or more and reuse the existing children, deactivating each. TradeList is
        // rebuilt either way, then page 1 is drawn.
        TradeList.Clear();
        int count = grid.transform.childCount;
        if (count < 11)
        {
            for (int i = 0; i < 11; i++)
            {
                GameObject item = GameObject.Instantiate(tradeitem.gameObject) as GameObject;
                item.transform.parent = grid.transform;
                item.transform.localPosition = new Vector3(0f, 0f, 0f);
                item.transform.localScale = Vector3.one;

                // The "tradeinformation" prefix is what the GameObject click handler matches to
                // detect a row tap.
                item.transform.name = "tradeinformation" + i;
                TradeList.Add(item.transform);
                item.SetActive(false);
            }
        }
        else
        {
            count = grid.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                TradeList.Add(grid.transform.GetChild(i));
                grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        showtime();

        ShowPage(1);

        curpage = 1;
    }
    /// <summary>
    /// 隐藏列表
    /// </summary>
    void HideTradeList()
    {
        int count = TradeList.Count;
        for (int i = 0; i < count; i++)
        {
            TradeList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示页数设置信息页数
    /// </summary>
    void ShowPage(int index)
    {
        int tradeindex = 0;
        // Pages are 1-based: page 2 covers entries 11 to 21 and fills rows 0 to 10. Rows past the
        // end are not touched, so callers hide the rows first.
        for (int i = (index - 1) * 11; i < index * 11; i++)//显示的数量
        {
            if (listcount > i)//显示数量大于列表
            {
                TradeList[tradeindex].gameObject.SetActive(true);
                TradeWarItem item = TradeList[tradeindex].GetComponent<TradeWarItem>();
                if (item != null)
                {
                    item.SetData(mplayer.TradeJoinWarList[i]);
                }
                tradeindex++;
            }
        }

        //显示页数
        if (listcount == 0)
        {
            // With an empty list maxpage is 0, so the label reads "0/0".
            Page.text = "0/" + maxpage;
        }
        else
        {
            Page.text = index + "/" + maxpage;
        }

        grid.repositionNow = true;
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="envent"></param>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            //翻页事件
            case "checkleft":
                // Moving past the first or last page clamps curpage and skips the redraw; only a
                // real page change hides the rows and draws the new page.
                curpage--;
                if (curpage < 1)
                {
                    curpage = 1;
                }
                else
                {
                    HideTradeList();
                    ShowPage(curpage);
                }
                break;
            //翻页事件
            case "checkright":
                curpage++;
                if (curpage > maxpage)
                {
                    curpage = maxpage;
                }
                else
                {
                    HideTradeList();
                    ShowPage(curpage);
                }
                break;
            case "Btn_CloseMenu":
                //关闭阵容查看
                figtertable.gameObject.SetActive(false);
                break;
            //报名入会战
            case "Btn_JoinWar":
#region 公会战报名
                // The enrolment request is sent with no fields set here.
                ReqGuildBattleEnrollMessage Qpropota = new ReqGuildBattleEnrollMessage();
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Qpropota, Qpropota.msgID));
             #endregion
                break;
        }
    }



    /// <summary>
    /// 按键
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="envent"></param>
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (obj.name.StartsWith("tradeinformation"))
        {
            TradeWarItem trade = obj.transform.GetComponent<TradeWarItem>();
            if (trade != null)
            {
                // A row whose id is 0 is selected but sends no request.
                curtradeid = trade.id;

                if (curtradeid != 0)//发送请求阵容
                {
                    //发送请求公会阵容
                    ReqGuildBattleMemberMessage Msg = new ReqGuildBattleMemberMessage();
                    Msg.guildID = curtradeid;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
                }
            }
        }
    }

    /// <summary>
    /// 显示跑马灯时间
    /// </summary>
    void showtime()
    {
        // A DisTime of zero or less blanks the label; otherwise it shows the localized prefix and
        // the formatted remaining time.
        if (UnitySingleton<DataManager>.Instance.DisTime <= 0)
        {
            ShowTime.text = string.Empty;
        }
        else
        {
            ShowTime.text = UnitySingleton<DataManager>.Instance.GetString(710565) + " " + MySingleton<Helper>.Instance.CheckCoolTime(UnitySingleton<DataManager>.Instance.DisTime);
        }
    }


    /// <summary>
    /// 时间计算
    /// </summary>
    void Update()
    {
        // DisTime lives in DataManager, so each decrement here is shared with any other reader of
        // that value.
        if (!istimeend)
        {
            if (UnitySingleton<DataManager>.Instance.DisTime <= 0)
            {
                ShowTime.text = string.Empty;
                istimeend = true;
            }
            else
            {
                cooltime -= Time.deltaTime;
                if (cooltime <= 0 && ShowTime != null)
                {
                    cooltime = 1f;
                    UnitySingleton<DataManager>.Instance.DisTime--;
                    ShowTime.text = UnitySingleton<DataManager>.Instance.GetString(710565) + " " + MySingleton<Helper>.Instance.CheckCoolTime(UnitySingleton<DataManager>.Instance.DisTime);
                }
            }
        }
    }

}
