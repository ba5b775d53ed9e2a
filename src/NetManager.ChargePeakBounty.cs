/*
 * Handles server messages and builds client requests for recharge activities, group buying, world
 * lucky-draw results, peak level, bounties, alerts and auction listing; every request is
 * serialized with its own msgID and sent through GetGameNet. Incoming handlers deserialize
 * cmd.body, write the results into shared singletons (DataManager lists and tables, the main
 * Player, PayCodeManager), and then refresh a window only when it exists and is showing. Activity
 * data moves in two steps: ChargemoneyOralTable holds every configured entry per bucket, and
 * SetChargemoneyTable or LoadGroupBuyTable rebuild ChargemoneyTable from it. OnReqGetAward later
 * looks entries up in that rebuilt table, so the rebuild must run before award refreshes.
 */
using UnityEngine;

using System;
using com.game;
using com.game.proto;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;


/// <summary>
/// 网络协议交互类
/// </summary>
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    #region network game    

    #region 活动充值
    /// <summary>
    /// Appends the broadcast lucky-draw rewards to DataManager.myworldluckgoodslist and keeps only
    /// the newest ten, then redraws the charge-action window if it is visible.
    /// </summary>
    void OnWorldLuckturnTable(CmdInfo cmd)
    {
        ResLuckturnTableAllMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResLuckturnTableAllMessage>(cmd.body);
        int n = 0;
        int dt = 0;
        LuckyRewards lrd;
        GoodsData gd;
        for (n = 0; n < msg.goodsInfos1.Count; n++)
        {
            lrd = new LuckyRewards();
            // Goods the local GoodsManager cannot resolve are skipped, so the list only holds
            // entries with a known GoodsData.
            gd = UnitySingleton<GoodsManager>.Instance.GetGoods(msg.goodsInfos1[n].goodsmodelid);
            if (gd != null)
            {
                Helper.LogError("入库抽奖物品：：" + gd.GoodsName);
            }
            // Entries whose GoodIndex is 34197 are logged above but never added. Every added
            // reward carries the single player name and id from the message.
            if (gd != null && gd.GoodIndex != 34197)
            {

                lrd.igood = gd;

                lrd.number = msg.goodsInfos1[n].goodscount;
                lrd.iname = msg.playername;
                lrd.iplayid = msg.playerid;
                UnitySingleton<DataManager>.Instance.myworldluckgoodslist.Add(lrd);

            }
        }
        // Oldest entries sit at index 0, so removing the surplus from the front keeps the newest
        // ten; e.g. 8 stored plus 5 added gives 13, dt = 3, and the first three are dropped. When
        // the count is ten or less, dt is zero or negative and nothing is removed.
        dt = UnitySingleton<DataManager>.Instance.myworldluckgoodslist.Count - 10;
        if (dt > 0)
        {
            for (n = 0; n < dt; n++)
            {
                UnitySingleton<DataManager>.Instance.myworldluckgoodslist.RemoveAt(0);
            }
        }
        Helper.LogError("收到全服抽奖数据:" + msg.goodsInfos1.Count.ToString());

        // The window is only redrawn when open; otherwise the stored list is simply read the next
        // time it is shown.
        UIChargeAction ua = UnitySingleton<UIManager>.Instance.GetUIChargeAction();
        if (ua != null && ua.showWindow)
        {
            ua.ShowworldLuckyRewards();
        }

    }
    /// <summary>
    /// 拼团信息
    /// </summary>
    /// <param name="cmd"></param>
    void OnResTeamBuyingInfo(CmdInfo cmd)
    {
        // Updates the progress counters of matching group-buy offers. Each info is looked up by
        // bID first in gPurchaseGroupBuy, then, if not found there, in gPurchaseGroupPay; infos
        // that match neither list are ignored.
        ResTeamBuyingMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResTeamBuyingMessage>(cmd.body);
        int n = msg.infos.Count;

        UIChargeAction ua = UnitySingleton<UIManager>.Instance.GetUIChargeAction();
        for (int i = 0; i < n; i++)
        {
            bool isret = false;
            int d = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy.Count;
            for (int di = 0; di < d; di++)
            {
                if (UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[di].Id == msg.infos[i].bID)
                {
                    isret = true;
                    // totalTimes is always overwritten from zCount. curTimes changes only when
                    // playerID is non-zero, so a message without a player keeps the stored
                    // personal count.
                    UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[di].totalTimes = (int)msg.infos[i].zCount;
                    if (msg.infos[i].playerID != 0)
                    {
                        UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[di].curTimes = (int)msg.infos[i].bCount;
                    }
                    break;
                }
            }

            if (!isret)
            {
                d = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay.Count;
                for (int di = 0; di < d; di++)
                {
                    if (UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[di].Id == msg.infos[i].bID)
                    {
                        UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[di].totalTimes = (int)msg.infos[i].zCount;
                        if (msg.infos[i].playerID != 0)
                        {
                            UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[di].curTimes = (int)msg.infos[i].bCount;
                        }
                        break;
                    }
                }
            }
        }

        // Only a single-entry message refreshes the open window, with that one info; batches of
        // any other size update data only.
        if (n == 1 && ua != null && ua.showWindow)
        {
            ua.updatagroupbuy(msg.infos[0]);
        }
    }

    /// <summary>
    /// Requests the recharge-activity data; the reply is handled by OnGetBusinessInfos.
    /// </summary>
    public void SendDataChargemoneyActionAsk()
    {
        ReqGetBusinessInfosMessage msg = new ReqGetBusinessInfosMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqGetBusinessInfosMessage>(msg, (int)msg.msgID));

    }
    /// <summary>
    /// Claims the reward of activity actionid; param1 stays unset here, while the overload below
    /// also fills it with lv.
    /// </summary>
    public void SendGetAward(int actionid)
    {
        ReqGetAwardMessage msg = new ReqGetAwardMessage();
        msg.hID = actionid;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqGetAwardMessage>(msg, (int)msg.msgID));
    }
    public void SendGetAward(int actionid,int lv)
    {
        ReqGetAwardMessage msg = new ReqGetAwardMessage();
        msg.hID = actionid;
        msg.param1 = lv;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqGetAwardMessage>(msg, (int)msg.msgID));
    }
    /// <summary>
    /// Replaces the main player's recharge-activity state with a full snapshot: the list is cleared
    /// before SetDataChargemoneyActionList fills it. Nothing is stored when there is no main player
    /// yet.
    /// </summary>
    void OnGetBusinessInfos(CmdInfo cmd)
    {
        ResGetBusinessInfosMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResGetBusinessInfosMessage>(cmd.body);

        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (player != null)
        {
            player.monthDays = msg.monthDays;
            player.ChargemoneyActionList.Clear();
            player.SetDataChargemoneyActionList(msg.CumulativeInfos, msg.hInfos);
        }

    }
    /// <summary>
    /// Sends the VIP info request and shows the server-wait indicator. showpay is only ever set to
    /// true here, never reset, so a later call with false leaves an earlier true in place.
    /// </summary>
    public void SendReqVIPInfoMessage(bool ispay)
    {
        ReqVIPInfoMessage msg = new ReqVIPInfoMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqVIPInfoMessage>(msg, (int)msg.msgID));
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
        if (ispay)
        {
            showpay = true;
        }
    }
    /// <summary>
    /// Applies a partial update: unlike OnGetBusinessInfos the action list is not cleared first, so
    /// the new entries are merged by SetDataChargemoneyActionList. Each updated hID is then passed
    /// to OnReqGetAward to redraw any open activity or pay window.
    /// </summary>
    void OnResUpdateBusinessInfo(CmdInfo cmd)
    {
        ResUpdateBusinessInfoMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResUpdateBusinessInfoMessage>(cmd.body);

        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (player != null)
        {
            player.monthDays = msg.monthDays;
            player.SetDataChargemoneyActionList(msg.CumulativeInfos, msg.hInfos);

            for (int i = 0; i < msg.hInfos.Count; i++)
            {
                OnReqGetAward(msg.hInfos[i].hID);
            }


        }
    }
    //充值
    void OnResRechargeEnd(CmdInfo cmd)
    {
        // Stores the new recharge total as the main player's Curvipvalue and redraws the VIP
        // window if it is showing. GetMainPlayer and GetUIVipAndRecharge are dereferenced without
        // a check.
        ResRechargeEndMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRechargeEndMessage>(cmd.body);
        UIVipAndRecharge ua = UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge();
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Curvipvalue = msg.rechargeRecord;
        if (ua.showWindow)
        {
            ua.UpDataVipShow();
        }

    }
    /// <summary>
    /// Finds the ChargemoneyTable entry whose ID equals hid and pushes it to whichever of the
    /// charge-action and VIP/recharge windows is showing.
    /// </summary>
    void OnReqGetAward(int hid)
    {
        UIVipAndRecharge ua = UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge();
        UIChargeAction ck = UnitySingleton<UIManager>.Instance.GetUIChargeAction();

        int n = UnitySingleton<DataManager>.Instance.ChargemoneyTable.Count;
        Chargemoney cgy = new Chargemoney();
        for (int i = 0; i < n; i++)
        {
            // The break only leaves the inner key loop; the outer loop stops once cgy.ID is
            // non-zero. If no bucket matches, cgy stays the freshly constructed Chargemoney.
            foreach (int key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].Keys)
            {
                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[i][key].ID == hid)
                {
                    cgy = UnitySingleton<DataManager>.Instance.ChargemoneyTable[i][key];
                    break;
                }
            }
            if (cgy.ID != 0)
            {
                break;
            }
        }
        // Both windows must exist before either is refreshed, even if only one of them is showing.
        if (cgy == null || ck == null || ua == null)
        {
            return;
        }
        if (ck.showWindow)
        {
            ck.UpDataAction(cgy);
        }
        if (ua.showWindow)
        {
            ua.UpDataPayShow(cgy);
        }
    }
    /// <summary>
    /// Prepares activity data and rebuilds the filtered table. The first call deserializes and
    /// clears rewards for every entry in ChargemoneyOralTable and sets isDeserializeActiveDates.
    /// Later calls only clear rewards on the entries already in ChargemoneyTable. Both paths end in
    /// SetChargemoneyTable.
    /// </summary>
    void DeserializeActiveDate()
    {
        int n = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable.Count;
        if (!UnitySingleton<DataManager>.Instance.isDeserializeActiveDates)
        {
            UnitySingleton<DataManager>.Instance.isDeserializeActiveDates = true;
            for (int i = 0; i < n; i++)
            {
                foreach (int key in UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i].Keys)
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].Deserialize();
                    UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].ClearReward();
                    if (i == 11)
                    {

                        // Entries in bucket 11 have their ID logged while being deserialized.
                        Helper.LogError(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].ID);
                    }
                }
            }
            SetChargemoneyTable();
        }
        else
        {
            // Uses the oral table's bucket count n to index ChargemoneyTable, so both need at
            // least n buckets.
            for (int i = 0; i < n; i++)
            {
                foreach (int key in UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].Keys)
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyTable[i][key].ClearReward();
                }
            }
            SetChargemoneyTable();
        }
    }

    /// <summary>
    /// 加载拼团功能未过期的活动
    /// </summary>
    void LoadGroupBuyTable()
    {
        // Rebuilds ChargemoneyTable from ChargemoneyOralTable using only the visibility rule,
        // without the patch, zone or server filters that SetChargemoneyTable applies. ServerID is
        // overwritten with the character's createzoneid as a side effect.
        UnitySingleton<NetManager>.Instance.ServerID = UnitySingleton<PlayerManager>.Instance.GetBaseInfo().createzoneid;
        int n = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable.Count;
        int ZoneID = UnitySingleton<NetManager>.Instance.ZoneID;
        int ZoneServerID = UnitySingleton<NetManager>.Instance.ServerUseID;
        int ServerID = UnitySingleton<NetManager>.Instance.ServerID;
        Helper.LogError(" 渠道: " + ZoneID.ToString() + " 区服: " + ZoneServerID.ToString() + " 服务器: " + ServerID.ToString());
        for (int i = 0; i < n; i++)
        {
            // Every bucket is cleared first, so entries that fail the rule below disappear from
            // the table.
            UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].Clear();
        }

        for (int i = 0; i < n; i++)
        {
            List<Chargemoney> LChargemoneylist = new List<Chargemoney>();
            foreach (int key in UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i].Keys)
            {
                // With qShowWhenTimeOver == 0 an entry is kept only while its last open/close
                // window has not closed: a -1 year, month or day means open-ended and keeps it,
                // otherwise the close time must still lie ahead (GetUTCTimeDis > 0). An entry with
                // no windows at all is dropped. Any non-zero qShowWhenTimeOver keeps the entry
                // regardless of time.
                if (UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].qShowWhenTimeOver == 0)
                {
                    int n2 = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].OpenCloseTimeTotal.Count;
                    if (n2 > 0)
                    {
                        ActivityTimer at = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].OpenCloseTimeTotal[n2 - 1].CloseTime;
                        if (at.Year == -1 || at.Month == -1 || at.Day == -1)
                        {
                            LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                        }
                        else
                        {
                            DateTime dt = new DateTime(at.Year, at.Month, at.Day, at.Hour, at.Min, 0);
                            if (Helper.GetUTCTimeDis(dt) > 0)
                            {
                                LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                            }
                        }
                    }
                }
                else
                {
                    LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                }
            }

            // Entries are keyed by ID; if two carry the same ID the later one in the list replaces
            // the earlier.
            for (int j = 0; j < LChargemoneylist.Count; j++)
            {
                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].ContainsKey(LChargemoneylist[j].ID))
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyTable[i][LChargemoneylist[j].ID] = LChargemoneylist[j];
                }
                else
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].Add(LChargemoneylist[j].ID, LChargemoneylist[j]);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds each bucket of ChargemoneyTable by narrowing ChargemoneyOralTable in three stages:
    /// PatchID against ZoneID, then ZoneID against ServerUseID, then ServerID against createzoneid.
    /// Each stage uses the same rule: keep the exact matches if there are any, otherwise fall back
    /// to the entries marked 0.
    /// </summary>
    void SetChargemoneyTable()
    {
        // ServerID is set from the character's creation zone before it is read below, so the
        // server filter always uses that value.
        UnitySingleton<NetManager>.Instance.ServerID = UnitySingleton<PlayerManager>.Instance.GetBaseInfo().createzoneid;
        int n = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable.Count;        
        int ZoneID = UnitySingleton<NetManager>.Instance.ZoneID;
        int ZoneServerID = UnitySingleton<NetManager>.Instance.ServerUseID;
        int ServerID = UnitySingleton<NetManager>.Instance.ServerID;
        Helper.LogError(" 渠道: " + ZoneID.ToString() + " 区服: " + ZoneServerID.ToString() + " 服务器: " + ServerID.ToString());
        bool isret = false;
        for (int i = 0; i < n; i++)
        {
            UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].Clear();
        }

        for (int i = 0; i < n; i++)
        {
            List<Chargemoney> LChargemoneylist = new List<Chargemoney>();
            isret = false;
            // First pass: entries whose PatchID equals ZoneID, subject to the same visibility rule
            // as LoadGroupBuyTable. isret records whether any of them survived.
            foreach (int key in UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i].Keys)
            {
                if (ZoneID == UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].PatchID)
                {
                    if (UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].qShowWhenTimeOver == 0)
                    {
                        int n2 = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].OpenCloseTimeTotal.Count;
                        if (n2 > 0)
                        {
                            ActivityTimer at = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].OpenCloseTimeTotal[n2 - 1].CloseTime;
                            if (at.Year == -1 || at.Month == -1 || at.Day == -1)
                            {
                                LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                                isret = true;
                            }
                            else
                            {
                                DateTime dt = new DateTime(at.Year, at.Month, at.Day, at.Hour, at.Min, 0);
                                if (Helper.GetUTCTimeDis(dt) > 0)
                                {
                                    LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                                    isret = true;
                                }
                            }
                        }


                    }
                    else
                    {
                        LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                        isret = true;
                    }
                }                    
             
            }
            // Fallback pass, run only when no patch-specific entry is visible: PatchID 0 entries
            // under the same visibility rule. The isret set inside this pass is reset before it is
            // read again.
            if (!isret)
            {
                foreach (int key in UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i].Keys)
                {
                    if (UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].PatchID == 0)
                    {
                        if (UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].qShowWhenTimeOver == 0)
                        {

                          int n2 = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].OpenCloseTimeTotal.Count;
                            if (n2 > 0)
                            {
                                ActivityTimer at = UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key].OpenCloseTimeTotal[n2 - 1].CloseTime;
                                if (at.Year == -1 || at.Month == -1 || at.Day == -1)
                                {
                                    LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                                    isret = true;
                                }
                                else
                                {
                                    DateTime dt = new DateTime(at.Year, at.Month, at.Day, at.Hour, at.Min, 0);
                                    if (Helper.GetUTCTimeDis(dt) > 0)
                                    {
                                        LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            LChargemoneylist.Add(UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[i][key]);
                        }

                    }
                }
            }
            //---------------------
            isret = false;
            // Zone stage; for example, with ServerUseID 5 and list ZoneIDs {0, 5, 7}, only the 5
            // entry stays. With ZoneIDs {0, 7}, only the 0 entry stays.
            for (int k = 0; k < LChargemoneylist.Count; k++)
            {
                if (ZoneServerID == LChargemoneylist[k].ZoneID)
                {
                    isret = true;
                    break;
                }
            }
            if (isret)
            {                
                // k is advanced only when the current item is kept, because RemoveAt shifts the
                // next item into slot k.
                for (int k = 0; k < LChargemoneylist.Count; )
                {
                    if (ZoneServerID != LChargemoneylist[k].ZoneID)
                    {
                        LChargemoneylist.RemoveAt(k);
                    }
                    else
                    {
                        k++;
                    }

                }
               
            }
            else
            {
                for (int k = 0; k < LChargemoneylist.Count; )
                {
                    if (LChargemoneylist[k].ZoneID != 0)
                    {
                        LChargemoneylist.RemoveAt(k);
                    }
                    else
                    {
                        k++;
                    }
                }
            }
            //--------------add  serverid  server ----------------
            isret = false;
            // Server stage, the same keep-exact-or-keep-zero rule applied to each entry's ServerID
            // against the ServerID set at the top.
            for (int k = 0; k < LChargemoneylist.Count; k++)
            {
                if (ServerID == LChargemoneylist[k].ServerID)
                {
                    isret = true;
                    break;
                }
            }
            if (isret)
            {
                for (int k = 0; k < LChargemoneylist.Count; )
                {
                    if (ServerID != LChargemoneylist[k].ServerID)
                    {
                        LChargemoneylist.RemoveAt(k);
                    }
                    else
                    {
                        k++;
                    }

                }

            }
            else
            {
                for (int k = 0; k < LChargemoneylist.Count; )
                {
                    if (LChargemoneylist[k].ServerID != 0)
                    {
                        LChargemoneylist.RemoveAt(k);
                    }
                    else
                    {
                        k++;
                    }
                }
            }
            //------------------

            for (int j = 0; j < LChargemoneylist.Count; j++)
            {
                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].ContainsKey(LChargemoneylist[j].ID))
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyTable[i][LChargemoneylist[j].ID] = LChargemoneylist[j];
                }
                else
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyTable[i].Add(LChargemoneylist[j].ID, LChargemoneylist[j]);
                }
            }
        }
    }
    /// <summary>
    /// Requests general activity info; unlike most senders here it calls GetGameNet on this
    /// instance directly.
    /// </summary>
    public void SendReqActivityInfoMessage()
    {
        ReqActivityInfoMessage msg = new ReqActivityInfoMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqActivityInfoMessage>(msg, (int)msg.msgID));
    }
    //转区请求
    public void SendResTransfeToZone(int zonemodelid)
    {
        ReqTransfeToZoneMessage msg = new ReqTransfeToZoneMessage();
        msg.ZoneModelID = zonemodelid;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqTransfeToZoneMessage>(msg, (int)msg.msgID));
    }

    public void SendReqOutBloodStoneMessage()
    {
        ReqOutBloodStoneMessage msg = new ReqOutBloodStoneMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqOutBloodStoneMessage>(msg, (int)msg.msgID));
    }
    void OnResBloodStoneTimersMessage(CmdInfo cmd)
    {

    }

    /// <summary>
    /// 拥有者修改
    /// </summary>
    /// <param name="cmd"></param>
    void OnResRoundMonsterOwnerMessage(CmdInfo cmd)
    {
        ResRoundMonsterOwnerMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRoundMonsterOwnerMessage>(cmd.body);
        long mid = msg.id;
        long pid = msg.ownerID;
        Player owner = UnitySingleton<PlayerManager>.Instance.GetPlayer(pid);
        Monster m = UnitySingleton<MonsterManager>.Instance.GetMonster(mid);
        if (m != null && owner != null)
        {
            m.SetMonsterOwner(msg.ownerName, pid);
        }
    }

    /// <summary>
    /// Sends a CDK code as entered.
    /// </summary>
    public void SendCdkReward(string cdk)
    {
        ReqCdkRewardMessage msg = new ReqCdkRewardMessage();
        msg.cdk = cdk;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqCdkRewardMessage>(msg, (int)msg.msgID));
    }

    void OnResCdkRewardMessage(CmdInfo cmd)
    {
        ResCdkRewardMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCdkRewardMessage>(cmd.body);
    }

    /// <summary>
    /// Passes the Google Pay results returned by the server to PayCodeManager.DeleteCode.
    /// </summary>
    void OnResRechargeGooglePay(CmdInfo cmd)
    {
        ResRechargeGooglePayMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRechargeGooglePayMessage>(cmd.body);
        PayCodeManager.Instance.DeleteCode(msg.googlePayResults);
    }

    /// <summary>
    /// Same as the Google Pay handler, for MyCard payment results.
    /// </summary>
    void OnResRechargeMyCard(CmdInfo cmd)
    {
        ResRechargeMyCardMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRechargeMyCardMessage>(cmd.body);
        PayCodeManager.Instance.DeleteCode(msg.myCardPayResults);
    }
    /// <summary>
    /// Routes peak-level messages by cmd.Param. Only 101 is handled; any other value is ignored.
    /// </summary>
    void OnPeakLevel(CmdInfo cmd)
    {
        int n = cmd.Param;
        switch (n)
        {
            case 101:
                OnResPeakLevelInfos(cmd);
                break;
        }
    }
    /// <summary>
    /// Copies peak level, points and experience onto the main player, resets or applies
    /// per-property point bits, and refreshes the peak-level window according to userType.
    /// </summary>
    void OnResPeakLevelInfos(CmdInfo cmd)
    {
        ResPeakLevelInfosMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPeakLevelInfosMessage>(cmd.body);
        Player play = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (play != null)
        {
            play.TopLevel = msg.pLevel;
            play.TopLvPoint = msg.pCount;
            play.TopLevelValue = msg.pExp;
            play.UpTopLevel();

            int n = msg.propertyInfos.Count;
            // userType 2 shows a level-reward tip before the property bits are applied.
            if (msg.userType == 2)
            {
                showlevelrewardtip();
            }
            // For userType 1 and 3 every stored bit is zeroed first, so the message becomes the
            // full set. For 2 and 4 the received bits are applied over the existing ones.
            if (msg.userType == 1 || msg.userType == 3)
            {
                clearTopLevelPoint();
            }
            for (int i = 0; i < n; i++)
            {
                InitDataTopLvPoint(msg.propertyInfos[i]);
            }
            UILevelLimit topui = UnitySingleton<UIManager>.Instance.GetLevelLimit();
            if (topui != null && topui.showWindow)
            {
                // Window refresh by type: 2 redraws the right side; 3 resets the left side, then
                // redraws the right; 4 updates the left side once per received property, then the
                // right. Types 1 and others leave the open window as it is.
                if (msg.userType == 2)
                {
                    topui.ShowRightData();
                }
                else if (msg.userType == 3)
                {
                    topui.SetLeft();
                    topui.ShowRightData();
                }
                else if (msg.userType == 4)
                {
                    for (int i = 0; i < n; i++)
                    {
                        topui.SetLeft(msg.propertyInfos[i]);
                    }
                    topui.ShowRightData();
                }
            }
            // Types 1 and 2 also open the top-level view, whether or not the window above was
            // showing.
            if (msg.userType == 1 || msg.userType == 2)
            {
                UnitySingleton<UIManager>.Instance.ShowTopLevel();
            }
        }
    }
    /// <summary>
    /// Sets slot 4 to 0 in every row of PeakedAbiltyList[0] for the main player's occupation. Rows
    /// shorter than five values are skipped, and nothing changes if the occupation has no rows.
    /// </summary>
    void clearTopLevelPoint()
    {
        int n = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        PeakedAbiltyItem item = UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0];
        if (item.PropertyList.ContainsKey(n))
        {
            int n1 = item.PropertyList[n].Count;
            for (int i = 0; i < n1; i++)
            {
                if (item.PropertyList[n][i].Count >= 5)
                {
                    item.PropertyList[n][i][4] = 0;
                }
            }
        }
    }
    /// <summary>
    /// Finds rows for the main player's occupation whose slot 0 equals infor.pType and writes
    /// infor.pBit into slot 4. Every matching row is updated, and rows shorter than five values are
    /// skipped.
    /// </summary>
    void InitDataTopLvPoint(PropertyInfo infor)
    {
        int n = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        PeakedAbiltyItem item = UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0];
        if (item.PropertyList.ContainsKey(n))
        {
            int n1 = item.PropertyList[n].Count;
            for (int i = 0; i < n1; i++)
            {
                if (item.PropertyList[n][i].Count >= 5)
                {
                    if (item.PropertyList[n][i][0] == infor.pType)
                    {
                        item.PropertyList[n][i][4] = infor.pBit;
                    }
                }
            }
          
        }

    }
    /// <summary>
    /// Requests peak-level data; the reply arrives through OnPeakLevel with Param 101.
    /// </summary>
    void SendTopLvevlAsk()
    {
        ReqPeakLevelInfosMessage msg = new ReqPeakLevelInfosMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqPeakLevelInfosMessage>(msg, (int)msg.msgID));
    }
    #endregion
    #region//除妖系统

    /// <summary>
    /// Requests one page of the bounty list; the page number is sent unchanged.
    /// </summary>
    public void SendReqBountyMessage(int page)
    {
        ReqBountyMessage msg = new ReqBountyMessage();
        msg.currentPage = page;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqBountyMessage>(msg, (int)msg.msgID));
    }

    /// <summary>
    /// Passes paging data, the finished count and the bounty list straight to the wanted window.
    /// </summary>
    void OnResBountyMessage(CmdInfo cmd)
    {
        ResBountyMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResBountyMessage>(cmd.body);
        List<BountyInfo> bountyInfos = msg.bountyInfos;
        UnitySingleton<UIManager>.Instance.ShowWanted(msg.currentPage, msg.totalPage, msg.finCount, bountyInfos);
    }

    /// <summary>
    /// Sends a new bounty with reward type, reward amount and target player name; the result comes
    /// back in OnResPubBountyMessage.
    /// </summary>
    public void SendReqPubBountyMessage(int arwardType, int rewardNum, string playerName)
    {
        ReqPubBountyMessage msg = new ReqPubBountyMessage();

        msg.awardType = arwardType;
        msg.awardCount = rewardNum;
        msg.targetPlayerName = playerName;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqPubBountyMessage>(msg, (int)msg.msgID));
    }

    void OnResPubBountyMessage(CmdInfo cmd)
    {
        ResPubBountyMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPubBountyMessage>(cmd.body);
        // res 0 means the bounty was posted, and the returned list redraws the wanted window.
        // Codes 1 to 7 each show their own localized message, and any other non-zero code shows
        // the general message under 720327.
        int res = msg.res;
        if (res == 0)
        {
            List<BountyInfo> bountyInfos = msg.bountyInfos;
            UnitySingleton<UIManager>.Instance.ShowWanted(msg.currentPage, msg.totalPage, msg.finCount, bountyInfos);
        }
        else
        {
            switch (res)
            {
                case 1:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK,
                        UnitySingleton<DataManager>.Instance.GetString(720321));
                    break;
                case 2:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, 
                        UnitySingleton<DataManager>.Instance.GetString(720322));
                    break;
                case 3:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, 
                        UnitySingleton<DataManager>.Instance.GetString(720323));
                    break;
                case 4:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, 
                        UnitySingleton<DataManager>.Instance.GetString(720324));
                    break;
                case 5:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, 
                        UnitySingleton<DataManager>.Instance.GetString(720325));
                    break;
                case 6:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, 
                        UnitySingleton<DataManager>.Instance.GetString(720326));
                    break;
                case 7:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK,
                        UnitySingleton<DataManager>.Instance.GetString(720332));
                    break;
                default:
                    UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, 
                        UnitySingleton<DataManager>.Instance.GetString(720327));
                    break;
            }
        }
    }

    #endregion


    /// <summary>
    /// Shows a server-pushed tip. A positive index selects a localized string formatted with
    /// msg.values; otherwise the raw content text is shown.
    /// </summary>
    void OnResAlertMessage(CmdInfo cmd)
    {
        ResAlertMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResAlertMessage>(cmd.body);
        string value = msg.content;
        if (msg.index > 0)
        {
            value = UnitySingleton<DataManager>.Instance.GetString(msg.index, msg.values);
        }
        UnitySingleton<UIManager>.Instance.CreateTip(false, msg.alertType, value, msg.reqvalues, true);
    }

    /// <summary>
    /// Sends the player's answer to an alert. The given values are appended to the message's own
    /// list.
    /// </summary>
    public void SendReqAlert(bool ret, int retType, List<string> resValues)
    {
        ReqAlertMessage msg = new ReqAlertMessage();
        msg.ret = ret;
        msg.retType = retType;
        msg.values.AddRange(resValues);
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqAlertMessage>(msg, (int)msg.msgID));
    }


    /// <summary>
    /// Routes auction messages by cmd.Param to the handler for each sub-command; unlisted values
    /// are ignored.
    /// </summary>
    public void OnAuction(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case 101://拍卖上架
                OnResPubAuctionMessage(cmd);
                break;
            case 103://拍卖信息
                OnResResAuctionsMessage(cmd);
                break;
            case 104://我的拍卖信息
                OnResMyAuctionsMessage(cmd);
                break;

            case 102://拍卖物下架
                OnResCancelAuctionMessage(cmd);
                break;
            case 106://拍卖物购买
                OnResBuyAuctionMessage(cmd);
                break;
            case 105://我的拍卖历史
                OnResMyAuctionHistorysMessage(cmd);
                break;
        }
    }

    /// <summary>
    /// Requests to list an owned item at the given price; the result is handled by
    /// OnResPubAuctionMessage.
    /// </summary>
    public void SendAuctionGoodsOnSell(long itemId, int price)
    {
        ReqPubAuctionMessage msg = new ReqPubAuctionMessage();
        msg.itemId = itemId;
        msg.price = price;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqPubAuctionMessage>(msg, (int)msg.msgID));
    }

    /// <summary>
    /// On success, builds a Goods from the returned auction entry, adds it to the main player's
    /// auction goods and, if the sell window exists, to that window.
    /// </summary>
    void OnResPubAuctionMessage(CmdInfo cmd)
    {
        ResPubAuctionMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResPubAuctionMessage>(cmd.body);
        if (msg.result == (int)OnSellResult.SellSuccess)//上架成功
        {
            UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, UnitySingleton<DataManager>.Instance.GetString(710628));
            UIAuctionSell m_AuctionSell = UnitySingleton<UIManager>.Instance.GetUIAuctionSell();
            Goods goods = new Goods();
            // PackegPos -1 keeps the listed item out of any inventory slot; its auction fields are
            // copied from AuctionEntry.
            goods.PackegPos = -1;
            goods.SetBaseInfo(msg.AuctionEntry.itemEntry);
            goods.goodAuction = new GoodsAutcion();
            goods.goodAuction.id = msg.AuctionEntry.id;
            goods.goodAuction.itemCount = msg.AuctionEntry.itemCount;
            goods.goodAuction.itemPrice = msg.AuctionEntry.itemPrice;
            goods.goodAuction.expireTime = msg.AuctionEntry.expireTime;
            goods.goodAuction.owner = msg.AuctionEntry.owner;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AddAuctionGood(goods);
            if (m_AuctionSell != null)
            {
                m_AuctionSell.AddAuctionItem(goods);
            }
        }
        // Only NoGold and OnSellFull show a tip here. Success falls to default, since its tip was
        // already shown above, and any other result shows nothing.
        switch (msg.result)
        {
            case (int)OnSellResult.NoGold://金币不足
                UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, UnitySingleton<DataManager>.Instance.GetString(710630));
                break;
            case (int)OnSellResult.OnSellFull://上架数量已满
                UnitySingleton<UIManager>.Instance.ShowTip(DataManager.MsgBoxType.MBT_OK, UnitySingleton<DataManager>.Instance.GetString(710629));
                break;
            default:
                break;
        }


    }

    #endregion


}
