/*
 * Hosts three child panels: a manager panel, a list panel and a join-war list. It binds them
 * lazily through InitCompent and routes server replies and UI requests to whichever one is
 * relevant. Show checks the main player's myTrade.tradeID: zero opens the list and requests it,
 * and any other value requests base info instead. IsShow, set by Show or ShowTrade and cleared by
 * Hide, gates the callbacks that swap between list and manager. Most forwarding methods use
 * TradeManager directly, so one of Show, ShowTrade, GetTradeManage or GetTradeList must run first.
 */
using UnityEngine;
using com.game;
using com.game.proto;

public class UITrade : UIWindow
{
    /// <summary>
    /// Set on the first InitCompent call so the child lookups and the initial deactivation happen
    /// only once.
    /// </summary>
    bool bInit = false;
    /// <summary>
    /// While false, OutOfTrade, ShowTradeActive and NewInTrade do nothing.
    /// </summary>
    private bool IsShow = false;
    public UITradeManage TradeManager;
    public UITradeList TradeListPanel;
    public UITradeJoinWarList TradeJoinWarList;
    #region tarde
    void Awake()
    {

    }
    void Start()
    {
    }


    /// <summary>
    /// Forwards only while the manager panel reports itself shown; otherwise the id is dropped.
    /// </summary>
    public void ChangeJoinWarFighter(long id)
    {
        if (TradeManager.IsShow)
        {
            TradeManager.ChangeJoinWarFighter(id);
        }
    }
    /// <summary>
    /// Runs InitCompent first so callers can reach the panel before this window has ever been
    /// shown.
    /// </summary>
    public UITradeManage GetTradeManage()
    {
        InitCompent();
        return TradeManager;
    }
    public void UpdateTradeDeedForGod()
    {
        TradeManager.UpdateTradeDeedForGod();
    }
    public UITradeList GetTradeList()
    {
        InitCompent();
        return TradeListPanel;
    }
    /// <summary>
    /// Finds the children named TradeManager, TradeList and TradeJoinWarManager and starts the
    /// first two inactive; the join-war list is deactivated in Show instead.
    /// </summary>
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        //添加组建
        TradeManager = transform.FindChild("TradeManager").GetComponent<UITradeManage>();
        TradeListPanel = transform.FindChild("TradeList").GetComponent<UITradeList>();
        TradeJoinWarList = transform.FindChild("TradeJoinWarManager").GetComponent<UITradeJoinWarList>();
        TradeManager.gameObject.SetActive(false);
        TradeListPanel.gameObject.SetActive(false);
    }
    public void OpenCreate(TradeCreateNeed creatM)
    {
        TradeListPanel.OpenCreate(creatM);
    }
    public void CreateTradeSuccess()
    {
        TradeListPanel.CloseCreate();
    }
    public override void Show()
    {
        base.Show();
        InitCompent();
        IsShow = true;
        TradeJoinWarList.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        // A tradeID of 0 means the player has none. The list opens on page 1 and the request for
        // the list is sent. Otherwise only the base-info request is sent and no panel is activated
        // here.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID == 0)
        {
            TradeListPanel.Show(1);
            // Cleared before the request so entries from an earlier list are not paged while the
            // reply is pending.
            UnitySingleton<DataManager>.Instance.tradeInfoList.Clear();

            ReqGuildListMessage Msg = new ReqGuildListMessage();
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
        }
        else
        {
            TestLog.LogError("发送请求公会信息");
            ReqGuildBaseInfoMessage Msg = new ReqGuildBaseInfoMessage();
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(Msg, Msg.msgID));
        }
    }
    /// <summary>
    /// Does not set IsShow, so the IsShow-gated callbacks stay ignored when the window was opened
    /// this way.
    /// </summary>
    public void showTradeJoinWar()
    {
        base.Show();
        InitCompent();
        base.gameObject.SetActive(true);
        TradeJoinWarList.Show();
    }
    /// <summary>
    /// Both this and ShowIsJoinWar pass the reply on only while the join-war window is open.
    /// </summary>
    public void ShowOtherFighter(ResGuildBattleMemberMessage ralations)
    {
        if (TradeJoinWarList.showWindow)//发送敌人阵容信息
        {
            TradeJoinWarList.ShowOtherFighter(ralations);
        }
    }
    public void ShowIsJoinWar()
    {
        if (TradeJoinWarList.showWindow)//发送自己报名是否成功
        {
            TradeJoinWarList.ShowIsJoinWar();
        }
    }
    /// <summary>
    /// Swaps from the manager back to list page 1 and empties the cached list; no new list request
    /// is sent here.
    /// </summary>
    public void OutOfTrade()
    {
        if (IsShow)
        {
            TradeManager.Hide();
            TradeListPanel.Show(1);
            UnitySingleton<DataManager>.Instance.tradeInfoList.Clear();
        }
    }
    public void ShowTradeActive()
    {
        if (IsShow)
        {
            TradeManager.ShowTradeUIByType(2);
        }
    }
    public void NewInTrade()
    {
        if (IsShow)
        {
            TradeListPanel.Hide();
            TradeManager.Show();
        }
    }

    /// <summary>
    /// Any type other than 0 only initializes and marks the window shown.
    /// </summary>
    public void ShowTrade(int type)
    {
        InitCompent();
        IsShow = true;
        if (type == 0)
        {
            TradeListPanel.Hide();
            TradeManager.Show();
        }
    }

    public override void Hide()
    {
        base.Hide();
        // InitCompent runs before the children are touched, so Hide works even if Show never ran.
        InitCompent();
        IsShow = false;
        if (TradeJoinWarList.showWindow)
        {
            TradeJoinWarList.Hide();
        }
        TradeManager.Hide();
        TradeListPanel.Hide();
        base.gameObject.SetActive(false);
    }
    #region Tree
    public void ShowMoneyTree(ResGuildMoneyTreeMessage i)
    {
        if (TradeManager.IsShow)
        {
            TradeManager.GetRewardFromTree(i);
        }
    }
    #endregion

    #region Building

    public void S2LDrawCard(ResGuildDrawCardMessage pos)
    {
        TradeManager.S2LDrawCard(pos);
    }

    /// <summary>
    /// The building index is reset to 0 before each ShowBuilding call.
    /// </summary>
    public void ShowBuilding(int type)
    {
        TradeManager.CurBuildingIndex = 0;
        TradeManager.ShowBuilding(type);
    }

    #endregion


    public void TradePrayChange(ResGuildPrayMessage change)
    {
        TradeManager.TradePrayChange(change);
    }


    public void GetBuff()
    {
        TradeManager.GetBuff();
    }

    #region Quest
    public void ShowQuest()
    {
        TradeManager.showQuest();
    }

    #endregion


    /// <summary>
    /// Returns the join-war list only while its window is open, and null in every other case,
    /// including before InitCompent.
    /// </summary>
    public UITradeJoinWarList GetTradeJoinWarList()
    {
        if(TradeJoinWarList == null)
        {
            return null;
        }
        if(TradeJoinWarList.showWindow)
        {
            return TradeJoinWarList;
        }
        return null;
    }
    #endregion

}
