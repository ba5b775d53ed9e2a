/*
 * Holds the player's own family state: funds, experience, contribution, leader, limits, buff,
 * notice and counters, plus the prayer, card-draw, building and money-tree sub-objects from the
 * game protocol. The constructor and cleardate set the same fields to zero, empty or fresh
 * objects. Both end by calling CreateTradeCard, so tradeDrawCard starts with five blank cards
 * either way.
 */
using System;
using System.Collections.Generic;
using com.game.proto;

/// <summary>
/// 家族自己的信息
/// </summary>
public class MytradeInformation
{
    public long money;
    public long exp;
    public long contribute;
    public long leaderid;
    public int level;
    public int maxCount;
    public int maxCredit;
    public int rank;
    public long unFamilyID;
    public String szLeaderName;
    public String familyName;
    public bool isJoinWar;
    public int guildjob;

    public TradePray tradePray;
    public TradeDrawCard tradeDrawCard;
    public List<TradeBuilding> tradeBuilding;
    public TradeMoneyTree tradeMoneyTree;

    public bool isgetbuff;
    public int buffid;
    public int bufflevel;
    public string notice;
    public int moneycount;
    public int stonecount;

    public long Contributegold;
    public long Contributestone;
    public MytradeInformation()
    {
        Contributegold = 0;
        Contributestone = 0;
        money = 0;
        exp = 0;
        contribute = 0;
        leaderid = 0;
        unFamilyID = 0;
        level = 0;
        maxCount = 0;
        rank = 0;
        isgetbuff = false;
        buffid = 0;
        bufflevel = 0;
        notice = string.Empty;
        moneycount = 0;
        isJoinWar = false;
        stonecount = 0;
        tradePray = new TradePray();
        tradeDrawCard = new TradeDrawCard();
        tradeBuilding = new List<TradeBuilding>();
        tradeMoneyTree = new TradeMoneyTree();
        CreateTradeCard();
    }

    /// <summary>
    /// Resets the object in place for reuse. tradeBuilding is cleared rather than replaced, so any
    /// code holding that list sees it emptied. maxCredit, guildjob, szLeaderName and familyName are
    /// not assigned here and keep their previous values.
    /// </summary>
    public void cleardate()
    {
        Contributegold = 0;
        Contributestone = 0;
        money = 0;
        exp = 0;
        contribute = 0;
        leaderid = 0;
        unFamilyID = 0;
        level = 0;
        maxCount = 0;
        rank = 0;
        isgetbuff = false;
        buffid = 0;
        bufflevel = 0;
        notice = string.Empty;
        moneycount = 0;
        isJoinWar = false;
        stonecount = 0;
        tradePray = new TradePray();
        tradeDrawCard = new TradeDrawCard();
        tradeBuilding.Clear();
        tradeMoneyTree = new TradeMoneyTree();
        CreateTradeCard();
    }

    /// <summary>
    /// Replaces tradeDrawCard with a new one whose cooling time and stone count are zero. Its
    /// CardList gets five cards numbered by position from 1 to 5 (i = 0 gives CardPos 1, i = 4
    /// gives CardPos 5), each with count and index 0.
    /// </summary>
    public void CreateTradeCard()
    {
        TradeDrawCard t = new TradeDrawCard();
        t.CoolingTime = 0;
        t.StoneNum = 0;
        for (int i = 0; i < 5; ++i)
        {
            Card c = new Card();
            c.CardPos = i + 1;
            c.Cardnum = 0;
            c.CardIndex = 0;
            t.CardList.Add(c);

        }
        tradeDrawCard = t;
    }
}
