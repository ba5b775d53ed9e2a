/*
 * Caches trade session state: members keyed by id, the item list and its id index, war areas,
 * items awaiting audit, received invitations and the player's own MytradeInformation. ClearTrade
 * empties these collections and installs a fresh MytradeInformation; ClaerPlayerData calls it
 * during a player reset. TradeWarAreaList is filled by the area methods in the main DataManager
 * file, and ClearTrade leaves it untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{

#region 交易信息
    /////////所有交易人的信息
    public Dictionary<long, TradeMemberInfo> MyTradeMenber = new Dictionary<long, TradeMemberInfo>();

    //当前交易品物品列表
    public List<TradeInfo> tradeInfoList = new List<TradeInfo>();
    ////
    //交易品的索引
    public Dictionary<long, TradeInfo> tradeListIndex = new Dictionary<long, TradeInfo>();

    /// <summary>
    /// The uint argument widens to the long key of tradeListIndex. A missing id gives null rather
    /// than an exception.
    /// </summary>
    public TradeInfo GetTradeInfo(uint tradeID)
    {
        if (tradeListIndex.ContainsKey(tradeID))
        {
            return tradeListIndex[tradeID];
        }
        return null;
    }
    public Dictionary<long, TradeWarArea> TradeWarAreaList = new Dictionary<long, TradeWarArea>();
    ///////待审核的交易品列表
    public List<AuditTradePlayer> auditTrade = new List<AuditTradePlayer>();


    //玩家收到的邀请
    public List<InviteInformation> waitInviteInfos = new List<InviteInformation>();

    public MytradeInformation MyTradeInfo = new MytradeInformation(); // 还没进入职业前 玩家统一的交易信息


    /// <summary>
    /// 检查玩家是否在交易中
    /// true 在交易中
    /// </summary>
    /// <returns></returns>
    public bool checkTrade(long id)
    {
        // True only when id equals the main player's current myTrade.tradeID, so it can only
        // report on the local player's own trade.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID == id) // 在交易中
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// 清空交易系统缓存
    /// </summary>
    public void ClearTrade()
    {
        MyTradeMenber.Clear();
        tradeInfoList.Clear();
        tradeListIndex.Clear();
        auditTrade.Clear();
        waitInviteInfos.Clear();
        this.MyTradeInfo = null;
        this.MyTradeInfo = new MytradeInformation();
    }

#endregion
}
