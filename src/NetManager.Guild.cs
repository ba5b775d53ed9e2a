/*
 * Keeps the client's guild and guild-war state in step with the server. Private handlers take a
 * CmdInfo and turn its body into a com.game.proto response with ProtobufSerializer. They copy its
 * fields into DataManager (MyTradeInfo, the MyTradeMenber table keyed by player id, tradeInfoList
 * with tradeListIndex, TradeWarSign) and onto Player objects, then ask UIManager or an open
 * UITrade panel to refresh. Public send methods build a request, serialize it under its own msgID
 * and send it through GetGameNet. OnCreateSuccess and OnGuildData rebuild the same guild snapshot
 * and member table, and send their follow-up requests only after that state is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using ProtoBuf;
using com.game;

using System.Runtime.InteropServices;


public partial class NetManager : UnitySingleton<NetManager>,IManager
{

    #region 联盟战
    /// <summary>
    /// 战争结束
    /// </summary>
    /// <param name="cmd"></param>
    private void OnResGuildBattleEnd(CmdInfo cmd)
    {
        // Clears TradeWarSign and refreshes the war tips, then resets the main player's war
        // marker. The result message is read only in the trade or balance war scenes.
        Helper.LogError("公会战结束");
        //由繁荣战斗状态切换上来
        UnitySingleton<DataManager>.Instance.TradeWarSign = false;
        // Called after the flag changes, the same order used in OnGuildBattleStart and in the
        // rejected branch of OnGuildBattleEnrollSucess.
        UnitySingleton<UIManager>.Instance.ShowWarStartTips();
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        // With no main player only the marker reset is skipped; the scene check below still runs.
        if (player != null)
        {
            player.WarType = 0;
            player.UpdateNameColor("", 9);
        }

        // The body is deserialized only inside these two scene types. In any other scene the
        // result is not read and area data is kept.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
        {
            com.game.proto.ResGuildBattleEndMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildBattleEndMessage>(cmd.body);
            TradeWarBroad broad = UnitySingleton<UIManager>.Instance.GetTradeWarBroad();
            if (broad != null)
            {
                Helper.LogError("公会战结局 ：" + message.ret);
                // message.ret is passed through unchanged; TradeWarBroad.ShowTheEnd decides how it
                // is shown.
                broad.ShowTheEnd(message.ret);
            }
            // Area data is cleared in either war scene, whether or not the broad is open.
            UnitySingleton<DataManager>.Instance.ClearAreaData();
        }
    }

    /// <summary>
    /// Sets TradeWarSign and refreshes the tips without reading the message body.
    /// </summary>
    private void OnGuildBattleStart(CmdInfo cmd)
    {
        //由准备状态切换上来
        UnitySingleton<DataManager>.Instance.TradeWarSign = true;
        UnitySingleton<UIManager>.Instance.ShowWarStartTips();
    }

    /// <summary>
    /// The server's number is stored in TradeJoinCount before the UI effect is triggered.
    /// </summary>
    private void JoinGuildCount(CmdInfo cmd)
    {
        com.game.proto.ResAskJoinGuildCountMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResAskJoinGuildCountMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.TradeJoinCount = message.number;
   
        UnitySingleton<UIManager>.Instance.JoinGuildCountEffect();
    }

    /// <summary>
    /// Asks the server to change a member's fighter flag. OnSetGuildBattleMember applies the reply,
    /// treating type 1 as setting the flag and any other value as clearing it.
    /// </summary>
    public void SendFighter(long id, int type)
    {
        com.game.proto.ReqSetGuildBattleMemberMessage message = new com.game.proto.ReqSetGuildBattleMemberMessage();
        message.memberID = id;
        message.type = type;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqSetGuildBattleMemberMessage>(message, (int)message.msgID));
    }

    /// <summary>
    /// 申请占领
    /// </summary>
    /// <param name="id"></param>
    public void AskTradeWarOcc(long id)
    {
        // Only victoryID is filled in. The msgID of the message itself is passed to the serializer
        // as the wire id.
        com.game.proto.ReqGuildBattleVictoryMessage message = new com.game.proto.ReqGuildBattleVictoryMessage();
        message.victoryID = id;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqGuildBattleVictoryMessage>(message, (int)message.msgID));
    }

    /// <summary>
    /// Applies the server's confirmation to MyTradeMenber. Replies for a member id missing from the
    /// table are dropped, with no tip and no UI change.
    /// </summary>
    private void OnSetGuildBattleMember(CmdInfo cmd)
    {
        com.game.proto.ResSetGuildBattleMemberMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResSetGuildBattleMemberMessage>(cmd.body);
        if (UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(message.memberID))
        {
            string str = string.Empty;
            // type 1 sets isfighter and shows a tip. Any other value clears it, shows a different
            // tip and, if the trade panel is open, has it update that member via
            // ChangeJoinWarFighter.
            if (message.type == 1)
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber[message.memberID].isfighter = true;
                // The member's szCharName fills the placeholder of the text returned by GetString.
                str = string.Format(UnitySingleton<DataManager>.Instance.GetString(710571),UnitySingleton<DataManager>.Instance.MyTradeMenber[message.memberID].szCharName);
                UnitySingleton<UIManager>.Instance.ShowTip(0, str);
            }
            else
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber[message.memberID].isfighter = false;
                str = string.Format(UnitySingleton<DataManager>.Instance.GetString(710572),UnitySingleton<DataManager>.Instance.MyTradeMenber[message.memberID].szCharName);
                UnitySingleton<UIManager>.Instance.ShowTip(0, str);
                UITrade trade = UnitySingleton<UIManager>.Instance.GetUITrade();
                if (trade != null)
                {
                    trade.ChangeJoinWarFighter(message.memberID);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the main player's list of enrolled guilds from the message, sorts it by rank and
    /// shows it in the trade panel.
    /// </summary>
    private void OnSetGuildBattleList(CmdInfo cmd)
    {
        com.game.proto.ResGuildBattleEnrollMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildBattleEnrollMessage>(cmd.body);
        // The cast binds before the division, so LastTime becomes an int first and is then divided
        // by 1000 with integer division: 90500 gives 90.
        UnitySingleton<DataManager>.Instance.DisTime = (int)message.LastTime / 1000;
        Helper.LogError("开始时间:" + UnitySingleton<DataManager>.Instance.DisTime.ToString());
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        // Without a main player the list is neither rebuilt nor shown, although DisTime has
        // already been updated.
        if (player != null)
        {
            player.TradeJoinWarList.Clear();
            int count = message.GuildList.Count;
            for (int i = 0; i < count; i++)
            {
                // A new GuildBattleInfo is built for each entry with the seven listed fields
                // assigned, so the stored list holds objects of its own, not the message's
                // entries.
                com.game.proto.GuildBattleInfo info = new com.game.proto.GuildBattleInfo();
                info.guildID = message.GuildList[i].guildID;
                info.guildName = message.GuildList[i].guildName;
                info.leaderName = message.GuildList[i].leaderName;
                info.level = message.GuildList[i].level;
                info.rank = message.GuildList[i].rank;
                info.battleIntegral = message.GuildList[i].battleIntegral;
                info.fight = message.GuildList[i].fight;
                player.TradeJoinWarList.Add(info);
            }

            // _SortMember orders the list by ascending rank.
            player.TradeJoinWarList.Sort(_SortMember);
            UITrade trade = UnitySingleton<UIManager>.Instance.GetUITrade();
            // An existing list widget is refreshed in place; otherwise the TradeJoinWar menu is
            // opened. Nothing is shown while the trade panel is closed.
            if (trade != null)
            {
                if (trade.GetTradeJoinWarList() != null)
                {
                    trade.GetTradeJoinWarList().Show();
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.TradeJoinWar);
                }
            }
        }
    }

    /// <summary>
    /// Comparison for List.Sort that puts the lower rank first: ranks 3 against 5 return -1, and 5
    /// against 3 return 1.
    /// </summary>
    private int _SortMember(com.game.proto.GuildBattleInfo mA, com.game.proto.GuildBattleInfo mB)
    {
        if (mA.rank >= mB.rank)
        {
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// The result is applied only while the trade panel is open. If it is closed, the message is
    /// read but no flag changes.
    /// </summary>
    private void OnGuildBattleEnrollSucess(CmdInfo cmd)
    {
        com.game.proto.ResGuildBattleEnrollSucessMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildBattleEnrollSucessMessage>(cmd.body);
        UITrade trade = UnitySingleton<UIManager>.Instance.GetUITrade();
        if (trade != null)
        {
            // retype 1 takes the accepted path: tip, isJoinWar set, panel updated. Any other value
            // clears isJoinWar and TradeWarSign and refreshes the war tips.
            if (message.retype == 1)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710573));
                UnitySingleton<DataManager>.Instance.MyTradeInfo.isJoinWar = true;
                trade.ShowIsJoinWar();
            }
            else
            {
                UnitySingleton<DataManager>.Instance.MyTradeInfo.isJoinWar = false;
                UnitySingleton<DataManager>.Instance.TradeWarSign = false;
                //切换状态
                UnitySingleton<UIManager>.Instance.ShowWarStartTips();
            }
        }
    }

    /// <summary>
    /// The whole message goes to UITrade.ShowOtherFighter when the panel exists; nothing is stored
    /// here.
    /// </summary>
    private void OnResGuildBattleMember(CmdInfo cmd)
    {
        com.game.proto.ResGuildBattleMemberMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildBattleMemberMessage>(cmd.body);
        UITrade trade = UnitySingleton<UIManager>.Instance.GetUITrade();
        if (trade != null)
        {
            trade.ShowOtherFighter(message);
        }
    }
    #endregion

    #region 公会

    /// <summary>
    /// Sends an empty ReqGuildInfoMessage. The ResGuildInfoMessage that OnMyTrade reads carries the
    /// guild id and related info.
    /// </summary>
    public void SendMyGuildInfo()
    {
        com.game.proto.ReqGuildInfoMessage message = new com.game.proto.ReqGuildInfoMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqGuildInfoMessage>(message, (int)message.msgID));
    }

    private void OnMyTrade(CmdInfo cmd)
    {
        // GetMainPlayer is used directly, so a main player must exist when this arrives. Social
        // info is stored first, then the handler branches on guildId.
        com.game.proto.ResGuildInfoMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildInfoMessage>(cmd.body);
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetSocialInfo(message);
        // A nonzero guildId requests guild quests, may request the join list and updates the push
        // flags. Zero calls SendGuildTips instead. Both branches redraw the head display.
        if (message.guildId != 0)
        {
            SendAakTradeQuest();
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ShowTradeHead();
            byte job = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob;
            // Guild job values 1 and 2 also request the pending join list; other values skip that
            // request.
            if (job == 2 || job == 1)
            {
                com.game.proto.ReqGuildJoinListMessage guildJoinListMsg = new com.game.proto.ReqGuildJoinListMessage();
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqGuildJoinListMessage>(guildJoinListMsg, (int)guildJoinListMsg.msgID));
            }
            UnitySingleton<DataManager>.Instance.SetPushData(1, 1, false);
            // Push flag (1, 2) follows askjioncount: above zero sets it, zero clears it. The guild
            // tip picture and head push UI refresh in both branches.
            if (message.askjioncount > 0)
            {
                UnitySingleton<DataManager>.Instance.SetPushData(1, 2, true);
                UnitySingleton<UIManager>.Instance.SetGuildTipPic();
                UnitySingleton<UIManager>.Instance.SetHeadPushUI();
            }
            else
            {
                UnitySingleton<DataManager>.Instance.SetPushData(1, 2, false);
                UnitySingleton<UIManager>.Instance.SetGuildTipPic();
                UnitySingleton<UIManager>.Instance.SetHeadPushUI();
            }
        }
        else
        {
            SendGuildTips();
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ShowTradeHead();
        }
    }

    private void OnUpdataRoundPlayerTradeMessage(CmdInfo cmd)
    {
        com.game.proto.ResUpdataRoundPlayerTradeMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResUpdataRoundPlayerTradeMessage>(cmd.body);
        // Updates the guild tags of listed players. Entries whose player is not loaded or has no
        // myTrade are skipped.
        int count = message.infolist.Count;
        for (int i = 0; i < count; i++)
        {
            Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(message.infolist[i].playerid);
            if (player == null)
            {
                continue;
            }

            if (player.myTrade == null)
            {
                continue;
            }
            if (player != null)
            {
                player.myTrade.tradeID = message.infolist[i].info.guildid;
                // The job is narrowed to byte, keeping only its low 8 bits.
                player.myTrade.szFamilyJob = (byte)message.infolist[i].info.job;
                player.myTrade.familylevel = message.infolist[i].info.level;
                player.myTrade.szFamilyName = message.infolist[i].info.name;
                player.myTrade.szFamilyAlias = message.infolist[i].info.alias;
                player.ShowTradeHead();
            }
            // MonsterManager.RoundPlayer also holds a guildinfo per player id. It is set to the
            // message's info object only when the player is a key there.
            if (UnitySingleton<MonsterManager>.Instance.RoundPlayer.ContainsKey(player.ID))
                UnitySingleton<MonsterManager>.Instance.RoundPlayer[player.ID].guildinfo = message.infolist[i].info;
        }
    }

    /// <summary>
    /// Maintains tradeInfoList and its id index tradeListIndex according to joinType, then sorts
    /// the list and may refresh the guild list view.
    /// </summary>
    private void OnTradeInfoList(CmdInfo cmd)
    {
        TradeInfo info;
        com.game.proto.ResGuildListMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildListMessage>(cmd.body);
        int count = message.guildList.Count;
        // joinType 3 clears the list and adds every guild, indexing each by familyid.
        if (message.joinType == 3)
        {
            UnitySingleton<DataManager>.Instance.tradeInfoList.Clear();
            for (int i = 0; i < count; i++)
            {
                info = new TradeInfo();
                info.familyid = message.guildList[i].guildID;
                info.familylevel = message.guildList[i].level;
                info.familyName = message.guildList[i].guildName;
                info.number = message.guildList[i].playerCount;
                info.IsApplay = message.guildList[i].isApplay;
                info.WarScore = message.guildList[i].battleIntegral;
                info.rank = message.guildList[i].rank;

                // maxnumber comes from the GuildInfoList table at the guild's level. A level
                // missing from the table leaves this code setting no maxnumber.
                if (UnitySingleton<DataManager>.Instance.GuildInfoList.ContainsKey(info.familylevel))
                {
                    info.maxnumber = UnitySingleton<DataManager>.Instance.GuildInfoList[info.familylevel].Maxmember;
                }
                UnitySingleton<DataManager>.Instance.tradeInfoList.Add(info);
                UnitySingleton<DataManager>.Instance.tradeListIndex[info.familyid] = info;
            }
        }
        else if (message.joinType == 2)
        {
            // joinType 2 removes each listed guild: the first entry with a matching familyid
            // leaves both the list and the index, and ids not present are ignored. Other joinType
            // values change nothing but still reach the sort below.
            for (int i = 0; i < count; i++)
            {
                // Only familyid of this temporary TradeInfo is used, as the key to look up.
                info = new TradeInfo();
                info.familyid = message.guildList[i].guildID;
                int countB = UnitySingleton<DataManager>.Instance.tradeInfoList.Count;
                for (int j = 0; j < countB; j++)
                {
                    if (UnitySingleton<DataManager>.Instance.tradeInfoList[j].familyid == info.familyid)
                    {
                        UnitySingleton<DataManager>.Instance.tradeInfoList.RemoveAt(j);
                        UnitySingleton<DataManager>.Instance.tradeListIndex.Remove(info.familyid);
                        break;
                    }
                }
            }
        }
        // Sorted by ascending rank after any change.
        UnitySingleton<DataManager>.Instance.tradeInfoList.Sort(CompareTradeByRank);
        // The guild list view is refreshed only while the player's own guild id is 0.
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID == 0)
        {
            UnitySingleton<UIManager>.Instance.UpdateTradeList();
        }
    }

    /// <summary>
    /// Same ordering as _SortMember for TradeInfo: rank 2 comes before rank 7.
    /// </summary>
    private int CompareTradeByRank(TradeInfo tA, TradeInfo tB)
    { 
        if (tA.rank >= tB.rank)
        {
            return 1;
        }
        return -1;
    }

    private void OnCreateSuccess(CmdInfo cmd)
    {
        TradeMemberInfo tm;
        // Fills MyTradeInfo from the creation reply, rebuilds the member table, then sends
        // follow-up requests and refreshes the UI. Unlike OnGuildData it forces isJoinWar to false
        // and does not read moneyValue, goldValue, contributeMax or lastLogoutTime.
        com.game.proto.ResGuildCreateMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildCreateMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID = message.baseInfo.guildID;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.familyName = message.baseInfo.guildName;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.level = message.baseInfo.level;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.exp = message.baseInfo.exp;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute = message.baseInfo.Contribute;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.szLeaderName = message.baseInfo.leaderName;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.rank = message.baseInfo.rank;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.isgetbuff = message.baseInfo.isBuff;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.notice = "";
        UnitySingleton<DataManager>.Instance.MyTradeInfo.notice = "";
        UnitySingleton<DataManager>.Instance.MyTradeInfo.isJoinWar = false;
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (player.myTrade != null)
        {
            player.myTrade.mytradevalue = message.baseInfo.Contribute;
        }
        // buff holds two integers joined by '_': "12_3" gives buffid 12 and bufflevel 3. Any other
        // number of parts keeps the old values, and int.Parse throws if a part is not an integer.
        string[] buffArr = message.baseInfo.buff.Split('_');
        if (buffArr.Length == 2)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.buffid = int.Parse(buffArr[0]);
            UnitySingleton<DataManager>.Instance.MyTradeInfo.bufflevel = int.Parse(buffArr[1]);
        }
        int num;
        // Buildings are replaced only when the message has at least one; an empty list keeps the
        // previous buildings.
        if (message.baseInfo.Building.Count != 0)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Clear();
            num = message.baseInfo.Building.Count;
            for (int i = 0; i < num; i++)
            {
                UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Add(message.baseInfo.Building[i]);
            }
        }
        if (message.baseInfo.Pray != null)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray = message.baseInfo.Pray;
        }

        if (message.baseInfo.DrawCard != null)
        {
            // Cards are written only into slots that already exist locally. With 5 incoming and 3
            // local, only the first 3 are overwritten, and the local list length does not change.
            for (int i = 0; i < message.baseInfo.DrawCard.CardList.Count; i++)
            {
                if (i < UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList.Count)
                {
                    UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList[i] = message.baseInfo.DrawCard.CardList[i];
                }
            }
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CoolingTime = message.baseInfo.DrawCard.CoolingTime;
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.StoneNum = message.baseInfo.DrawCard.StoneNum;
        }
        if (message.baseInfo.Moneytree != null)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree = message.baseInfo.Moneytree;
        }
        // maxCount and maxCredit come from GuildInfoList at the guild's level and stay as they
        // were if that level has no entry.
        if (UnitySingleton<DataManager>.Instance.GuildInfoList.ContainsKey(UnitySingleton<DataManager>.Instance.MyTradeInfo.level))
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.maxCount = UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Maxmember;
            UnitySingleton<DataManager>.Instance.MyTradeInfo.maxCredit = UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Maxguildmoney;
        }
        UnitySingleton<DataManager>.Instance.MyTradeInfo.notice = message.baseInfo.guildNotice;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.moneycount = message.baseInfo.moneyCount;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.stonecount = message.baseInfo.goldCount;
        UnitySingleton<UIManager>.Instance.CreateTradeSuccess();
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyName = UnitySingleton<DataManager>.Instance.MyTradeInfo.familyName;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID = UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID;
            UnitySingleton<UIManager>.Instance.ShowNewTrade();
        }
        UnitySingleton<UIManager>.Instance.ShowTradeUpdate();

        // The main user id is read once to find the player's own entry in the loop.
        long playerID = UnitySingleton<PlayerManager>.Instance.GetMainUserID();
        // The table is rebuilt from scratch, so members missing from this message are dropped.
        UnitySingleton<DataManager>.Instance.MyTradeMenber.Clear();

        int memberCount = message.memberList.Count;
        for (int i = 0; i < memberCount; i++)
        {
            tm = new TradeMemberInfo();
            // charid is set to the guild id for every member, as in SetMyTradeInfoMember and
            // OnGuildData.
            tm.charid = message.baseInfo.guildID;
            tm.playerid = message.memberList[i].playerId;
            tm.level = message.memberList[i].level;
            tm.szCharName = message.memberList[i].name;
            tm.nRank = message.memberList[i].rank;
            tm.nFightPower = message.memberList[i].fight;
            tm.uFamilyContribute = message.memberList[i].contribute;
            tm.Contributegold = message.memberList[i].contributegold;
            tm.Contributestone = message.memberList[i].contributestone;
            tm.Occupation = (byte)message.memberList[i].job;
            tm.byJob = (byte)message.memberList[i].guildJob;
            tm.isfighter = message.memberList[i].isjoinguildwar;
            tm.byOnline = message.memberList[i].online;
            tm.placeid = message.memberList[i].place;
            // Players loaded in the scene also get the member record through UpdateMyTrade.
            if (UnitySingleton<PlayerManager>.Instance.GetPlayer(message.memberList[i].playerId) != null)
            {
                UnitySingleton<PlayerManager>.Instance.GetPlayer(message.memberList[i].playerId).UpdateMyTrade(tm);
            }

            // The table was just cleared, so an existing key can only come from a repeated id in
            // this message; the later entry replaces the earlier one.
            if (!UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(message.memberList[i].playerId))
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber.Add(message.memberList[i].playerId, tm);
            }
            else
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber[message.memberList[i].playerId] = tm;
            }

            // For the player's own entry, MyTradeInfo.contribute is overwritten with the member's
            // contribute, replacing the base value set above. The player's guild job and guild
            // name are also set.
            if (playerID == message.memberList[i].playerId)
            {
                UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute = message.memberList[i].contribute;
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob = (byte)message.memberList[i].guildJob;
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyName = message.baseInfo.guildName;
            }
        }

        // Follow-up requests go out only after MyTradeInfo and MyTradeMenber are filled.
        UnitySingleton<UIManager>.Instance.SendAskList();
        SendAakTradeQuest();
        UnitySingleton<DataManager>.Instance.SetPushData(1, 1, false);
        UnitySingleton<UIManager>.Instance.SetGuildTipPic();
        UnitySingleton<UIManager>.Instance.SetHeadPushUI();
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ShowTradeHead();
    }

    public void SetMyTradeInfoMember(List<com.game.proto.GuildMemberBaseData> glist, long tid)
    {
        // Merges members into MyTradeMenber without clearing it: new ids are added and existing
        // ids replaced, with tid as each charid. contributemax and LaseOutTime are not copied, and
        // no loaded Player is updated.
        int count = glist.Count;
        for (int i = 0; i < count; i++)
        {
            TradeMemberInfo member = new TradeMemberInfo();

            member.charid = tid;
            member.playerid = glist[i].playerId;
            member.level = glist[i].level;
            member.szCharName = glist[i].name;
            member.nRank = glist[i].rank;
            member.nFightPower = glist[i].fight;
            member.uFamilyContribute = glist[i].contribute;
            member.Contributegold = glist[i].contributegold;
            member.Contributestone = glist[i].contributestone;
            member.Occupation = (byte)glist[i].job;
            member.byJob = (byte)glist[i].guildJob;
            member.isfighter = glist[i].isjoinguildwar;
            member.byOnline = glist[i].online;
            member.placeid = glist[i].place;

            if (!UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(glist[i].playerId))
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber.Add(glist[i].playerId, member);
            }
            else
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber[glist[i].playerId] = member;
            }
        }
    }

    private void OnGuildData(CmdInfo cmd)
    {
        TestLog.LogError("收到了服务器发送的公会信息");
        // Full guild snapshot, following the same steps as OnCreateSuccess. It also reads
        // moneyValue, goldValue, the join-war flag, contributeMax and lastLogoutTime. The TestLog
        // lines mark each stage.
        com.game.proto.ResGuildBaseInfoMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildBaseInfoMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID = message.baseInfo.guildID;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.familyName = message.baseInfo.guildName;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.level = message.baseInfo.level;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.exp = message.baseInfo.exp;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute = message.baseInfo.Contribute;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.szLeaderName = message.baseInfo.leaderName;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.rank = message.baseInfo.rank;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.isgetbuff = message.baseInfo.isBuff;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.notice = message.baseInfo.guildNotice;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.money = message.baseInfo.moneyValue;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.Contributestone = message.baseInfo.goldValue;
        if (message.baseInfo.Building.Count != 0)
        {
            // The level of the first building is sent to the UI before the building list itself is
            // replaced below.
            int buildLv = message.baseInfo.Building[0].BuildingCurLv;
            UnitySingleton<UIManager>.Instance.SendBuildLv(buildLv);
        }
        TestLog.LogError("是否在参加工会战");
        // joinTradeWar 1 sets isJoinWar; any other value clears it.
        if (message.baseInfo.joinTradeWar == 1)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.isJoinWar = true;
        }
        else
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.isJoinWar = false;
        }
        TestLog.LogError("公会BUFF");
        // Same id_level parsing as in OnCreateSuccess: exactly two parts, or the buff stays
        // unchanged.
        string[] buffArr = message.baseInfo.buff.Split('_');
        if (buffArr.Length == 2)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.buffid = int.Parse(buffArr[0]);
            UnitySingleton<DataManager>.Instance.MyTradeInfo.bufflevel = int.Parse(buffArr[1]);
        }
        TestLog.LogError("公会建筑信息");
        //公会建筑信息
        int buildingCout;
        if (message.baseInfo.Building.Count != 0)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Clear();
            buildingCout = message.baseInfo.Building.Count;
            for (int i = 0; i < buildingCout; i++)
            {
                UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Add(message.baseInfo.Building[i]);
            }
        }
        TestLog.LogError("祈福数据");
        //祈福数据
        if (message.baseInfo.Pray != null)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradePray = message.baseInfo.Pray;
        }
        TestLog.LogError("抽奖数据");
        //抽奖数据    
        if (message.baseInfo.DrawCard != null)
        {
            // Only existing local card slots are overwritten, as in OnCreateSuccess.
            for (int i = 0; i < message.baseInfo.DrawCard.CardList.Count; i++)
            {
                if (i < UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList.Count)
                {
                    UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CardList[i] = message.baseInfo.DrawCard.CardList[i];
                }
            }
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.CoolingTime = message.baseInfo.DrawCard.CoolingTime;
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeDrawCard.StoneNum = message.baseInfo.DrawCard.StoneNum;
        }
        TestLog.LogError("摇钱树数据");
        //摇钱树数据
        if (message.baseInfo.Moneytree != null)
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree = message.baseInfo.Moneytree;
        }
        TestLog.LogError("帮会等级");
        if (UnitySingleton<DataManager>.Instance.GuildInfoList.ContainsKey(UnitySingleton<DataManager>.Instance.MyTradeInfo.level))
        {
            UnitySingleton<DataManager>.Instance.MyTradeInfo.maxCount = UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Maxmember;
            UnitySingleton<DataManager>.Instance.MyTradeInfo.maxCredit = UnitySingleton<DataManager>.Instance.GuildInfoList[UnitySingleton<DataManager>.Instance.MyTradeInfo.level].Maxguildmoney;
        }

        UnitySingleton<DataManager>.Instance.MyTradeInfo.notice = message.baseInfo.guildNotice;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.moneycount = message.baseInfo.moneyCount;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.stonecount = message.baseInfo.goldCount;
        TestLog.LogError("帮会职务相关");
        long playerID = UnitySingleton<PlayerManager>.Instance.GetMainUserID();
        // Cleared and rebuilt, so a repeated player id keeps its last entry and members missing
        // from the message are dropped.
        UnitySingleton<DataManager>.Instance.MyTradeMenber.Clear();
        int cout = message.memberList.Count;
        for (int i = 0; i < cout; i++)
        {
            TradeMemberInfo tm = new TradeMemberInfo();
            tm.charid = message.baseInfo.guildID;
            tm.playerid = message.memberList[i].playerId;
            tm.level = message.memberList[i].level;
            tm.szCharName = message.memberList[i].name;
            tm.nRank = message.memberList[i].rank;
            tm.nFightPower = message.memberList[i].fight;
            tm.uFamilyContribute = message.memberList[i].contribute;
            tm.contributemax = message.memberList[i].contributeMax;
            tm.Contributegold = message.memberList[i].contributegold;
            tm.Contributestone = message.memberList[i].contributestone;
            tm.Occupation = (byte)message.memberList[i].job;
            tm.byJob = (byte)message.memberList[i].guildJob;
            tm.byOnline = message.memberList[i].online;
            tm.placeid = message.memberList[i].place;
            tm.isfighter = message.memberList[i].isjoinguildwar;
            tm.LaseOutTime = message.memberList[i].lastLogoutTime;

            if (UnitySingleton<PlayerManager>.Instance.GetPlayer(message.memberList[i].playerId) != null)
            {
                UnitySingleton<PlayerManager>.Instance.GetPlayer(message.memberList[i].playerId).UpdateMyTrade(tm);
            }

            if (!UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(message.memberList[i].playerId))
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber.Add(message.memberList[i].playerId, tm);
            }
            else
            {
                UnitySingleton<DataManager>.Instance.MyTradeMenber[message.memberList[i].playerId] = tm;
            }

            // Only contribute and the guild job are taken from the player's own entry. The guild
            // name is copied from MyTradeInfo.familyName after the loop.
            if (playerID == message.memberList[i].playerId)
            {
                UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute = message.memberList[i].contribute;
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob = (byte)message.memberList[i].guildJob;
            }
        }
        TestLog.LogError("成员相关");
        // Copies the guild name and id onto the main player's myTrade, then shows the new-guild
        // UI.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyName = UnitySingleton<DataManager>.Instance.MyTradeInfo.familyName;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID = UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID;
            UnitySingleton<UIManager>.Instance.ShowNewTrade();
        }
        TestLog.LogError("更新界面显示");
        UnitySingleton<UIManager>.Instance.ShowTradeUpdate();
        TestLog.LogError("请求AS列表");
        // As in OnCreateSuccess, the ask list and quest requests are sent after the snapshot is
        // stored.
        UnitySingleton<UIManager>.Instance.SendAskList();
        TestLog.LogError("请求公会任务");
        SendAakTradeQuest();
        TestLog.LogError("显示头顶信息");
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ShowTradeHead();
    }

    private void OnGuildNotice(CmdInfo cmd)
    {
        // Replaces only the notice text and refreshes its display; other guild fields are left as
        // they are.
        com.game.proto.ResGuildNoticeMessage message = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResGuildNoticeMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.MyTradeInfo.notice = message.notice;
        UnitySingleton<UIManager>.Instance.ShowTradeNotice();
    }
    #endregion
}
