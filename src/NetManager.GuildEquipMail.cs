/*
 * Handles server responses for the guild, equipment and mail systems inside the shared NetManager.
 * Each handler turns the command body into a protobuf response with ProtobufSerializer and writes
 * the result into DataManager state such as MyTradeMenber, MyTradeInfo, auditTrade, tradeInfoList
 * and MyMailList. It updates loaded Player objects through PlayerManager and then asks UIManager
 * to redraw. EquipmnetUpdata and OnMailMessage route on cmd.Param to private handlers. Handlers
 * depend on each other's stored state: OnGuildContribute compares against member entries that
 * UpdataMemberInfo stored, and the mail handlers edit the list that OnMailList rebuilt.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using com.game.proto;
using ThreadState = System.Threading.ThreadState;

public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    /*******************************公会成员信息********************************/
    public void UpdataMemberInfo(CmdInfo cmd)
    {
        ResGuildMemberInfoMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildMemberInfoMessage>(cmd.body);

        // joinType 1 builds a TradeMemberInfo for each listed member and upserts it. joinType 2
        // removes each listed member. Any other value skips both branches, but the member UI is
        // still refreshed.
        if (mes.joinType == 1)
        {
            // Read once before the loop so each entry can be checked against the local player,
            // whose contribution is also copied into MyTradeInfo.
            long ml_id = UnitySingleton<PlayerManager>.Instance.GetMainUserID();
            int nl_num = mes.memberList.Count;
            for (int i = 0; i < nl_num; i++)
            {
                TradeMemberInfo st_TradeMember = new TradeMemberInfo();
                // charid comes from the local guild id, not from the message, so entries are
                // tagged with whatever unFamilyID holds at that moment. It is 0 after a dismiss,
                // leave or kick.
                st_TradeMember.charid = UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID;

                st_TradeMember.playerid = mes.memberList[i].playerId;
                st_TradeMember.level = mes.memberList[i].level;
                st_TradeMember.szCharName = mes.memberList[i].name;
                st_TradeMember.nRank = mes.memberList[i].rank;
                st_TradeMember.nFightPower = mes.memberList[i].fight;
                st_TradeMember.uFamilyContribute = mes.memberList[i].contribute;
                st_TradeMember.contributemax = mes.memberList[i].contributeMax;

                st_TradeMember.Contributegold = mes.memberList[i].contributegold;
                st_TradeMember.Contributestone = mes.memberList[i].contributestone;

                st_TradeMember.Occupation = (byte)mes.memberList[i].job;//job
                st_TradeMember.byJob = (byte)mes.memberList[i].guildJob;//guildjob 
                st_TradeMember.byOnline = mes.memberList[i].online;
                st_TradeMember.placeid = mes.memberList[i].place;
                st_TradeMember.LaseOutTime = mes.memberList[i].lastLogoutTime;
                // 通知玩家， 
                if (UnitySingleton<PlayerManager>.Instance.GetPlayer(mes.memberList[i].playerId) != null)
                {
                    UnitySingleton<PlayerManager>.Instance.GetPlayer(mes.memberList[i].playerId).UpdateMyTrade(st_TradeMember);
                }
                // The dictionary is keyed by playerId, so if one message lists the same id twice,
                // the later entry wins.
                if (UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(mes.memberList[i].playerId) == false)
                    UnitySingleton<DataManager>.Instance.MyTradeMenber.Add(mes.memberList[i].playerId, st_TradeMember);
                else
                    UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberList[i].playerId] = st_TradeMember;
                // Keeps the local player's guild contribution in MyTradeInfo in step with their
                // own member record.
                if (ml_id == mes.memberList[i].playerId)
                    UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute = mes.memberList[i].contribute;
                // The head icon is redrawn after MyTradeMenber has been written, so ShowTradeHead
                // reads the new entry.
                Player aa = UnitySingleton<PlayerManager>.Instance.GetPlayer(mes.memberList[i].playerId);
                if (aa != null)
                    aa.ShowTradeHead();
                aa = null;
            }
        }
        else if (mes.joinType == 2)
        {
            int nlSize = mes.memberList.Count;
            for (int i = 0; i < nlSize; i++)
            {
                long agc = mes.memberList[i].playerId;
                // Removing a member who was never stored is skipped, so the loop tolerates ids the
                // client doesn't know.
                if (UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(agc))
                    UnitySingleton<DataManager>.Instance.MyTradeMenber.Remove(agc);
                Player ss_player = UnitySingleton<PlayerManager>.Instance.GetPlayer(mes.memberList[i].playerId);
                if (ss_player != null)
                {
                    // tradeID is set to 0 before the head redraw, so the player is drawn without
                    // guild membership.
                    ss_player.myTrade.tradeID = 0;
                    ss_player.ShowTradeHead();
                }
                ss_player = null;
            }
        }
        // Runs for every joinType, including values that neither branch handles.
        UnitySingleton<UIManager>.Instance.UpdateTradeMember();
    }

    //解散公会
    public void DismissGuild(CmdInfo cmd)
    {
        // The guild-info request is sent before the local guild id is zeroed on the next line.
        SendMyGuildInfo();
        // unFamilyID 0 is the no-guild state. UpdataMemberInfo copies this value into the charid
        // of any member built later.
        UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID = 0;
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob == (int)Family_Job.Family_Job_Leader)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 710219);
            UnitySingleton<UIManager>.Instance.HideGuildUI();
        }
        else
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 710219);
            UnitySingleton<UIManager>.Instance.HideGuildUI();
        }

        // Dismissal turns the GuildInfo push flag on, while leaving and kicking turn it off.
        UnitySingleton<DataManager>.Instance.SetPushData(PushTipUIType.GUILD, PushSystemType.GuildInfo, true);

        // SetGuildTipPic and SetHeadPushUI run after SetPushData, so they read the flag just
        // written.
        UnitySingleton<UIManager>.Instance.SetGuildTipPic();
        UnitySingleton<UIManager>.Instance.SetHeadPushUI();
    }
    //离开
    public void LeaveGuild(CmdInfo cmd)
    {
        // Same sequence as DismissGuild and KickGuild apart from the tip id and the push flag
        // value.
        SendMyGuildInfo();
        UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID = 0;
        UnitySingleton<UIManager>.Instance.CreateTip(true, 710220);
        UnitySingleton<UIManager>.Instance.HideGuildUI();

        
        UnitySingleton<DataManager>.Instance.SetPushData(PushTipUIType.GUILD, PushSystemType.GuildInfo, false);
        UnitySingleton<UIManager>.Instance.SetGuildTipPic();
        UnitySingleton<UIManager>.Instance.SetHeadPushUI();
    }
    //剔除
    public void KickGuild(CmdInfo cmd)
    {
        // Matches LeaveGuild step for step; only the tip id differs.
        SendMyGuildInfo();
        UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID = 0;
        UnitySingleton<UIManager>.Instance.CreateTip(true, 710227);
        UnitySingleton<UIManager>.Instance.HideGuildUI();

        UnitySingleton<DataManager>.Instance.SetPushData(PushTipUIType.GUILD, PushSystemType.GuildInfo, false);
        UnitySingleton<UIManager>.Instance.SetGuildTipPic();
        UnitySingleton<UIManager>.Instance.SetHeadPushUI();
    }
    //更改职务
    public void ChangePos(CmdInfo cmd)
    {
        ResGuildJobUpdateMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildJobUpdateMessage>(cmd.body);
        // The stored job and the announcement tip apply only to members already in MyTradeMenber.
        // Unknown ids fall through to the main-player check and the UI call below.
        if (UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(mes.memberId))
        {
            UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].byJob = (byte)mes.guildJob;
            // Only two target jobs produce an announcement, and each formats the member's stored
            // name into its own string.
            if ((int)mes.guildJob == (int)Family_Job.Family_Job_VP)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(10, string.Format(UnitySingleton<DataManager>.Instance.GetString(710539), UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].szCharName));
            }
            if ((int)mes.guildJob == (int)Family_Job.Family_Job_NiceMan)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(10, string.Format(UnitySingleton<DataManager>.Instance.GetString(710540), UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].szCharName));
            }
        }


        // Checked separately from the dictionary, so the local player's own job on myTrade is
        // updated even when no member entry exists. OnAuditList later reads this value.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID == mes.memberId)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob = (byte)mes.guildJob;
        }

        // Called for every message, whether or not the member was found.
        UnitySingleton<UIManager>.Instance.ShowMemberJobUpdate(mes.memberId);
    }


    private void OnJoinGuild(CmdInfo cmd)
    {
        ResGuildJoinMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildJoinMessage>(cmd.body);
        //收到公会ID
        Helper.LogError("接收申请:" + mes.guildId);
        // Linear scan of the guild browse list; the first entry whose familyid matches is flagged
        // as applied and the scan stops.
        int num = UnitySingleton<DataManager>.Instance.tradeInfoList.Count;
        for (int i = 0; i < num; i++)
        {
            if (mes.guildId == UnitySingleton<DataManager>.Instance.tradeInfoList[i].familyid)
            {
                UnitySingleton<DataManager>.Instance.tradeInfoList[i].IsApplay = true;
                break;
            }

        }
        //检测公会列表
        UnitySingleton<UIManager>.Instance.TradeListApply(mes.guildId, true);
    }
    private void OnRemoveJoinGuild(CmdInfo cmd)
    {
        //收到取消申请
        ResGuildRemoveJoinMessage arj_mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildRemoveJoinMessage>(cmd.body);
        // Mirror of OnJoinGuild: clears IsApplay on the first matching guild and stops.
        int num = UnitySingleton<DataManager>.Instance.tradeInfoList.Count;
        for (int i = 0; i < num; i++)
        {

            if (arj_mes.guildId == UnitySingleton<DataManager>.Instance.tradeInfoList[i].familyid)
            {
                UnitySingleton<DataManager>.Instance.tradeInfoList[i].IsApplay = false;
                break;
            }
        }
        //检测公会列表
        UnitySingleton<UIManager>.Instance.TradeListApply(arj_mes.guildId, false);
    }
    private void OnAuditList(CmdInfo cmd)
    {
        ResGuildJoinListMessage res_joinAudit = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildJoinListMessage>(cmd.body);
        // length is shared by all three branches. The joinType 3 branch clamps it to 50, which
        // only affects that branch because a message matches just one joinType.
        int length = res_joinAudit.guildApplicantList.Count;
        int i = 0;
        //1 增加 2 审核，3刷新
        if (res_joinAudit.joinType == 3)
        {
            // A full refresh clears the stored applicants and rebuilds them. At most 50 are kept:
            // with 70 listed applicants, only the first 50 are stored, and then ShowAuditList
            // redraws once.
            UnitySingleton<DataManager>.Instance.auditTrade.Clear();
            if (length > 50)
                length = 50;
            for (i = 0; i < length; i++)
            {
                AuditTradePlayer st_TradeInfo = new AuditTradePlayer();
                st_TradeInfo.playerid = res_joinAudit.guildApplicantList[i].playerId;
                st_TradeInfo.level = res_joinAudit.guildApplicantList[i].level;
                st_TradeInfo.nFightPower = res_joinAudit.guildApplicantList[i].fight;
                st_TradeInfo.occp = res_joinAudit.guildApplicantList[i].job;
                st_TradeInfo.szApplyerName = res_joinAudit.guildApplicantList[i].name;
                UnitySingleton<DataManager>.Instance.auditTrade.Add(st_TradeInfo);
            }
            UnitySingleton<UIManager>.Instance.ShowAuditList();
        }
        // Removals match by applicant name, not playerid, and remove only the first stored entry
        // with that name for each incoming entry.
        if (res_joinAudit.joinType == 2)
        {
            for (i = 0; i < length; i++)
            {
                for (int j = 0; j < UnitySingleton<DataManager>.Instance.auditTrade.Count; j++)
                {
                    if (UnitySingleton<DataManager>.Instance.auditTrade[j].szApplyerName.Equals(res_joinAudit.guildApplicantList[i].name))
                    {
                        UnitySingleton<DataManager>.Instance.auditTrade.RemoveAt(j);
                        break;
                    }
                }
                // The UI row removal is requested for every listed name, even when no stored entry
                // matched.
                UnitySingleton<UIManager>.Instance.DelOneTradeAudit(res_joinAudit.guildApplicantList[i].name);
            }
        }
        if (res_joinAudit.joinType == 1)
        {
            // The limit is checked once against the stored count, before any add. For example,
            // with 48 stored and 5 arriving, all 5 are added and each is pushed to the UI as it is
            // added.
            if (UnitySingleton<DataManager>.Instance.auditTrade.Count < 50)
            {
                for (i = 0; i < length; i++)
                {
                    AuditTradePlayer st_TradeInfo = new AuditTradePlayer();
                    st_TradeInfo.playerid = res_joinAudit.guildApplicantList[i].playerId;
                    st_TradeInfo.level = res_joinAudit.guildApplicantList[i].level;
                    st_TradeInfo.nFightPower = res_joinAudit.guildApplicantList[i].fight;
                    st_TradeInfo.occp = res_joinAudit.guildApplicantList[i].job;
                    st_TradeInfo.szApplyerName = res_joinAudit.guildApplicantList[i].name;
                    UnitySingleton<DataManager>.Instance.auditTrade.Add(st_TradeInfo);
                    UnitySingleton<UIManager>.Instance.AddTradeAudit(st_TradeInfo);
                }
            }
        }
        // Only a local guild job of 1 or 2 updates the review push flag. Any other job leaves the
        // flag as it was.
        byte NFamilyJob = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob;
        if (NFamilyJob == 2 || NFamilyJob == 1)
        {
            // The flag follows whether any applicants remain after this message's changes, so
            // removing the last one clears the tip.
            if (UnitySingleton<DataManager>.Instance.auditTrade.Count > 0)
            {
                UnitySingleton<DataManager>.Instance.SetPushData(PushTipUIType.GUILD, PushSystemType.GuildReview, true);

                UnitySingleton<UIManager>.Instance.SetGuildTipPic();
                UnitySingleton<UIManager>.Instance.SetHeadPushUI();
            }
            else
            {
                UnitySingleton<DataManager>.Instance.SetPushData(PushTipUIType.GUILD, PushSystemType.GuildReview, false);

                UnitySingleton<UIManager>.Instance.SetGuildTipPic();
                UnitySingleton<UIManager>.Instance.SetHeadPushUI();
            }
        }
    }

    private void OnInviteToMe(CmdInfo cmd)
    {

        ResGuildInviteMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildInviteMessage>(cmd.body);

        // An invite is ignored when a pending invite from the same inviter id is already held.
        // This method only reads waitInviteInfos; the new invite goes to SetTradeInvite.
        int num = UnitySingleton<DataManager>.Instance.waitInviteInfos.Count;
        for (int i = 0; i < num; i++)
        {
            if (UnitySingleton<DataManager>.Instance.waitInviteInfos[i].inviterid == mes.inviterID)
                return;
        }
        InviteInformation st_info = new InviteInformation();
        st_info.familyid = mes.guildID;
        st_info.familyRank = mes.rank;
        st_info.inviterid = mes.inviterID;
        st_info.familyname = mes.guildName;
        st_info.invitername = mes.inviterName;
        st_info.familyLevel = mes.level;
        UnitySingleton<UIManager>.Instance.SetTradeInvite(st_info);
    }
    private void OnGuildLvUp(CmdInfo cmd)
    {
        ResGuildLevelUpMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildLevelUpMessage>(cmd.body);
        // Level and guild gold are both overwritten from the message before the level-up UI runs.
        UnitySingleton<DataManager>.Instance.MyTradeInfo.level = mes.level;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.money = mes.gold;
        UnitySingleton<UIManager>.Instance.guildlevelup();
    }
    private void OnGuildContribute(CmdInfo cmd)
    {
        ResGuildContributeMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildContributeMessage>(cmd.body);
        // Guild gold and contribution in MyTradeInfo are written for any member's contribution,
        // before the check for whether that member is the local player.
        UnitySingleton<DataManager>.Instance.MyTradeInfo.money = mes.guildgold;
        UnitySingleton<DataManager>.Instance.MyTradeInfo.contribute = mes.myContribute;
        // Passed to the UI for whichever member contributed, not only for the local player.
        long Conmax = mes.myContributeMax;
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID == mes.memberId)
        {

            Player mainPlayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
            if (mainPlayer.myTrade != null)
            {
                // The gain is measured against the last stored value. For example, stored 120 and
                // new 150 shows a hit tip of 30. A zero or negative difference shows nothing, but
                // the stored value is still replaced.
                long conAdd = mes.myContribute - mainPlayer.myTrade.mytradevalue;
                if ((conAdd) > 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowHitTip(34069, conAdd);
                }
                mainPlayer.myTrade.mytradevalue = mes.myContribute;
            }
            if (UnitySingleton<DataManager>.Instance.MyTradeMenber.ContainsKey(mes.memberId))
            {
                if (mes.myContributegoldToday > UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].Contributegold)
                {
                    UnitySingleton<DataManager>.Instance.MyTradeInfo.moneycount++;
                }
                if (mes.myContributestoneToday > UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].Contributestone)
                {
                    UnitySingleton<DataManager>.Instance.MyTradeInfo.stonecount++;
                }
                UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].uFamilyContribute = mes.myContribute;
                UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].contributemax = mes.myContributeMax;
                UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].Contributegold = mes.myContributegoldToday;
                UnitySingleton<DataManager>.Instance.MyTradeMenber[mes.memberId].Contributestone = mes.myContributestoneToday;
            }
        }


        UnitySingleton<UIManager>.Instance.updataContribute(mes.memberId, Conmax);
    }

    void ShowMoneyTree(CmdInfo cmd)
    {
        ResGuildMoneyTreeMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildMoneyTreeMessage>(cmd.body);
        // The money-tree object from the message replaces the stored one outright, then the UI
        // gets the whole message.
        UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree = mes.MoneyTree;
        Helper.LogError("浇水次数：" + UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeMoneyTree.WaterNum);
        UnitySingleton<UIManager>.Instance.ShowMoneyTree(mes);
    }

    

    void BuildUpData(CmdInfo cmd)
    {
        ResGuildBuildMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildBuildMessage>(cmd.body);
        // The new level goes to the UI before the stored building list is updated.
        int t_BuildLv = mes.Building.BuildingCurLv;
        UnitySingleton<UIManager>.Instance.SendBuildLv(t_BuildLv);
        Helper.LogError("公会建筑更新显示" + t_BuildLv);
        int j = UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding.Count;
        // Every stored building with a matching BuildingType is replaced by the message's
        // building. If none match, the list is unchanged but ShowBuilding is still called.
        for (int i = 0; i < j; i++)
        {
            if (UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i].BuildingType == mes.Building.BuildingType)
            {
                UnitySingleton<DataManager>.Instance.MyTradeInfo.tradeBuilding[i] = mes.Building;
            }
        }
        UnitySingleton<UIManager>.Instance.ShowBuilding(mes.Building.BuildingType);
    }

    void TradePrayChange(CmdInfo cmd)
    {
        ResGuildPrayMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildPrayMessage>(cmd.body);
        // Pure pass-through: nothing is stored here, and the UI receives the whole prayer message.
        UnitySingleton<UIManager>.Instance.TradePrayChange(mes);
    }

    void GetBuff(CmdInfo cmd)
    {
        // The command body is not read; the arrival of the command alone triggers the UI call.
        UnitySingleton<UIManager>.Instance.GetBuff();
    }


    void S2LDrawCard(CmdInfo cmd)
    {
        ResGuildDrawCardMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildDrawCardMessage>(cmd.body);
        // Pass-through of the draw-card result to the UI, with no stored state.
        UnitySingleton<UIManager>.Instance.S2LDrawCard(mes);
    }

    void OnWelfareTsLevel(CmdInfo cmd)
    {
        ResWelfareTsLevelMessage data = ProtobufSerializer.Instance.protobufDeserToObject<ResWelfareTsLevelMessage>(cmd.body);
        // Stored so that showlevelrewardtip can work out the reward state later without the
        // message.
        UnitySingleton<DataManager>.Instance.LevelReward = data;
        UnitySingleton<UIManager>.Instance.ReShowLevelRewardPanel();
    }

    public void showlevelrewardtip()
    {
        // Before any level-reward message arrives, the field is null and nothing is shown or
        // hidden.
        if (UnitySingleton<DataManager>.Instance.LevelReward == null)
        {
            return;
        }
        // A level of -1 hides both the reward indicator and its panel.
        if (UnitySingleton<DataManager>.Instance.LevelReward.level == -1)
        {
            UnitySingleton<UIManager>.Instance.ShowLevelReward(false, false);
            UnitySingleton<UIManager>.Instance.HideLevelRewardPanel();
            return;
        }
        // toplevel 1 compares the player's TopLevel; otherwise byLevel is used. For example, with
        // level 50 and byLevel 52, the reward is shown as claimable (true, true), while at byLevel
        // 48 it is shown as not yet reached (true, false).
        if(UnitySingleton<DataManager>.Instance.LevelReward.toplevel==1)
        {
            if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TopLevel >= UnitySingleton<DataManager>.Instance.LevelReward.level)
            {
                UnitySingleton<UIManager>.Instance.ShowLevelReward(true, true);
            }else{
                UnitySingleton<UIManager>.Instance.ShowLevelReward(true, false);
            }
        }else{
            if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= UnitySingleton<DataManager>.Instance.LevelReward.level)
            {
                UnitySingleton<UIManager>.Instance.ShowLevelReward(true, true);
            }else{
                UnitySingleton<UIManager>.Instance.ShowLevelReward(true, false);
            }
        }
    }

    public void SendLoadFinished()
    {
        // While the start movie flag is set, the StartMovie prefab is loaded and created, and the
        // method returns without sending the load-finished message.
        if (UnitySingleton<GameApp>.Instance.PlayStartMovie)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("StartMovie")) as GameObject;
            go.transform.localScale = Vector3.one;
            return;
        }
        Helper.LogError("发送loadfinished");
        ReqLoadFinishMessage mes = new ReqLoadFinishMessage();
        // The current screen size in pixels travels with the load-finished request.
        mes.width = Screen.width;
        mes.height = Screen.height;
        
        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(mes, (int)mes.msgID));
    }

    /*************************装备*******************************************/
    public void EquipmnetUpdata(CmdInfo cmd)
    {
        // cmd.Param selects the handler, and unlisted values are ignored. The same number can mean
        // something else in OnMailMessage, because each dispatcher has its own table.
        int msgId = cmd.Param;
        switch (msgId)
        {
            case 101:
                this.OnGoodsUpgrade(cmd); break;
            case 102:
                this.GoodUpdate(cmd); break;
            case 103:
                this.ResInheritanceMessage(cmd); break;
            case 121:
                UnitySingleton<UIManager>.Instance.UIMagicCubeMsg(cmd);
                break;
            case 111:
                OnSetObjRefineInfo(cmd);
                break;
            case 114:
                OnStartUpRet(cmd);
                break;
        }
    }

    private void OnGoodsUpgrade(CmdInfo cmd)
    {
        ResStrengthenUpInfoMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResStrengthenUpInfoMessage>(cmd.body);
        // The package view switches to the strengthen tab only when it exists and shows another
        // tab. With no package UI, the switch is skipped but the info is still passed on.
        if (null != UnitySingleton<UIManager>.Instance.GetUIPapkage() && UnitySingleton<UIManager>.Instance.GetUIPapkage().showType != MenuLeftType.UISTRENGHTHEN)
        {
            UnitySingleton<UIManager>.Instance.ShowPackage(MenuLeftType.UISTRENGHTHEN);
        }
        UnitySingleton<UIManager>.Instance.SetGoodUpInfo(msg);
    }

    void GoodUpdate(CmdInfo cmd)
    {
        // The sound plays before the result is read, so it plays for every result type, including
        // unhandled ones.
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_tishi", false);
        ResStrengthenUpMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResStrengthenUpMessage>(cmd.body);
        // StrengthenUp updates the item and shows a notice, while InheritanceSucess only updates
        // the item. Result types with no case do nothing after the sound.
        switch (msg.Reslut.type)
        {
            case EquipmentUpType.IsFalied:
                UnitySingleton<UIManager>.Instance.CreateNotice(msg.Reslut.type);
                break;
            case EquipmentUpType.StrengthenUp:
                this.StrengthenUpSucess(msg);
                UnitySingleton<UIManager>.Instance.CreateNotice(msg.Reslut.type);
                break;
            case EquipmentUpType.InheritanceSucess:
                this.StrengthenUpSucess(msg);
                break;
            case EquipmentUpType.RefineUp:
                this.OnRefinePre(msg);
                break;
            case EquipmentUpType.InlayStone:
                updateequiment(msg);
                break;
            case EquipmentUpType.RefineSucess:
                this.OnRefineMakeSure(msg);
                break;
        }
    }

    void ResInheritanceMessage(CmdInfo cmd)
    {
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_tishi", false);
        Helper.LogError("收到传承处理消息了！！！！！！！！！！！！！！！！！！！");
        ResInheritanceMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResInheritanceMessage>(cmd.body);
        // The transmit panel must exist on the forge UI; otherwise the result is dropped.
        if (UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit == null)
        {
            return;
        }

        UITransmit uiTransmit = UnitySingleton<UIManager>.Instance.GetUIForgin().uiTransmit;
        // The success display is shown only while the transmit window is visible.
        if (uiTransmit != null && uiTransmit.showWindow == true)
        {
            uiTransmit.ShowSucess(msg.ret);
        }
    }
    void StrengthenUpSucess(ResStrengthenUpMessage upMsg)
    {
        int index = 0;
        // GetPlayerGoods returns the item and, through index, its slot. Both are passed to
        // GoodsUpdate.
        Goods good = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(upMsg.ID, out index);
        // When GoodsUpdate returns true, the main player's displayed equipment is refreshed from
        // the item's base info.
        if(good.GoodsUpdate(upMsg, index))
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ChangeEquipmentShow(good.GoodsBaseInfo, true);
        }

        // The item view is refreshed only while the strengthen tab is the active left menu.
        if (UnitySingleton<UIManager>.Instance.GetLeftType() == MenuLeftType.UISTRENGHTHEN)
        {
            UnitySingleton<UIManager>.Instance.UpdateGoodShow(good);
        }
    }

    void updateequiment(ResStrengthenUpMessage upMsg)
    {
        int index = 0;
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("xiangqian_baoshi", false);
        Goods good = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(upMsg.ID, out index);
        // Stone attributes are cleared before GoodsUpdate runs, so any stones the item has
        // afterwards come from that call.
        good.StoneAttribute.Clear();
        if (good.GoodsUpdate(upMsg, index))
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ChangeEquipmentShow(good.GoodsBaseInfo, true);
        }
    }

    void OnSetObjRefineInfo(CmdInfo res)
    {
        ResObjInRefineMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResObjInRefineMessage>(res.body);
        // The refine panel is initialised straight from the message, with nothing stored in
        // DataManager.
        UnitySingleton<UIManager>.Instance.GetUIForgin().uiRefine.InitData(msg);
    }

    void OnRefinePre(ResStrengthenUpMessage cmd)
    {
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_tishi", false);
        // The refine preview is shown only when the refine tab is open; otherwise only the sound
        // plays.
        if (UnitySingleton<UIManager>.Instance.GetLeftType() == MenuLeftType.UIREFINE)
        {
            UnitySingleton<UIManager>.Instance.GetUIForgin().uiRefine.ShowNewProp(cmd);
        }
    }


    void OnRefineMakeSure(ResStrengthenUpMessage cmd)
    {
        int index = 0;
        Goods good = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(cmd.ID, out index);
        // Same clear-then-update pattern as updateequiment, applied to the extra refine
        // attributes.
        good.ExUpAttribute.Clear();

        if (good.GoodsUpdate(cmd, index))
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ChangeEquipmentShow(good.GoodsBaseInfo, true);
        }

        // The refine result display is updated only while the refine tab is active.
        if (UnitySingleton<UIManager>.Instance.GetLeftType() == MenuLeftType.UIREFINE)
        {
            UnitySingleton<UIManager>.Instance.GetUIForgin().uiRefine.RetShow(cmd);
        }
    }

    void OnStartUpRet(CmdInfo cmd)
    {
        // The notice and effect run only when the forge UI exists; otherwise the command is
        // dropped.
        if (UnitySingleton<UIManager>.Instance.GetUIForgin() != null)
        {
            UnitySingleton<UIManager>.Instance.GetUIForgin().CreateNotice(EquipmentUpType.StarUpSucess);
            UnitySingleton<UIManager>.Instance.GetUIForgin().uiRefine.showEffect();
        }
    }
    /*************************装备*******************************************/



    /***************************************************************
     * 邮件
     *************************************************************/
    void OnMailMessage( CmdInfo cmd)
    {
        // Routes mail commands on cmd.Param; unlisted values are ignored.
        switch (cmd.Param)
        {
            case 123:
                OnMailList(cmd);
                break;
            case 124:
                OnAddMail(cmd);
                break;
            case 120:
                OnDeletMail(cmd);
                break;
            case 121:
                OnRemoveMailGoods(cmd);
                break;
            case 122:
                OnUpDateMail(cmd);
                break;
            case 118:
                OnResultSendMail(cmd);
                break;
        }
    }

    void OnMailList(CmdInfo cmd)
    {
        ResMailListMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResMailListMessage>(cmd.body);

        // A list message replaces the whole stored mail list rather than merging into it.
        UnitySingleton<DataManager>.Instance.MyMailList.Clear();
        for (int i = 0; i < mes.mailList.Count; i++)
        {
            TestLog.Log("邮件列表 mailid " + mes.mailList[i].mailID);
            UnitySingleton<DataManager>.Instance.MyMailList.Add(mes.mailList[i]);
        }
    }

    void OnAddMail(CmdInfo cmd)
    {
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_tishi", false);
        ResAddMailMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResAddMailMessage>(cmd.body);
        
        TestLog.Log("添加邮件 mailid " + mes.addMial.mailID);


        // Duplicates are detected by mailID through bFindMail and are logged, not added. Sorting
        // and the UI refresh below still run for them.
        if (UnitySingleton<DataManager>.Instance.bFindMail(mes.addMial.mailID) == false)
        {
            UnitySingleton<DataManager>.Instance.MyMailList.Add(mes.addMial);
            // Counts only adds that actually stored a mail; it appears only in the debug log next
            // to the list length.
            testNum += 1;
            Debug.Log("总共添加的次数:" + testNum + "邮件列表长度:" + UnitySingleton<DataManager>.Instance.MyMailList.Count);
        }
        else
        {
            Helper.LogError("服务器发送了相同的邮件ID " + mes.addMial.mailID);
        }
        // The list is re-sorted after each add, so new mail keeps the list's sort order.
        UnitySingleton<DataManager>.Instance.EmailSort();

        if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
        {
            UnitySingleton<UIManager>.Instance.GetMailUI().AddMail();
        }
        UnitySingleton<UIManager>.Instance.ShowEmailNewNum();
        UnitySingleton<UIManager>.Instance.CheckUIMenuPush();
        // ChecMailNum runs only when server time has moved more than 1000 units past the last run.
        // For example, with the last run at 5000, an add at 5400 skips it, and an add at 6200 runs
        // it and stores 6200.
        if (UnitySingleton<GameApp>.Instance.ServerTime - LastAddMailTime > 1000)
        {
            LastAddMailTime = UnitySingleton<GameApp>.Instance.ServerTime;
            UnitySingleton<DataManager>.Instance.ChecMailNum();
        }
    }

    
    void OnDeletMail(CmdInfo cmd)
    {
        ResRecoedDeleteMailMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResRecoedDeleteMailMessage>(cmd.body);
        
        TestLog.Log("删除邮件 类型 " + mes.delType + "  邮件ID "+mes.msgID);
        // delType 1 removes every mail of the given mailType.
        if (mes.delType == 1)
        {
            int i = 0;
            // The index advances only when nothing is removed, because RemoveAt shifts the later
            // items down into slot i.
            while (i < UnitySingleton<DataManager>.Instance.MyMailList.Count)
            {
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailType == mes.mailType)
                {
                    UnitySingleton<DataManager>.Instance.MyMailList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
            {
                UnitySingleton<UIManager>.Instance.GetMailUI().InitMail(false, 0);
            }
        }
        else if (mes.delType == 2)
        {
            int i = 0;
            while (i < UnitySingleton<DataManager>.Instance.MyMailList.Count)
            {
                // delType 2 removes only mails of the given type whose mailState is 2, using the
                // same removal loop.
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailState == 2
                    && UnitySingleton<DataManager>.Instance.MyMailList[i].mailType == mes.mailType)
                {
                    UnitySingleton<DataManager>.Instance.MyMailList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
            {
                UnitySingleton<UIManager>.Instance.GetMailUI().InitMail(false, 0);
            }
        }
        else if (mes.delType == 3)
        {
            // delType 3 removes only the first mail with the given mailID, then stops.
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.MyMailList.Count; i++)
            {
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailID == mes.mailID)
                {
                    UnitySingleton<DataManager>.Instance.MyMailList.RemoveAt(i);
                    break;
                }
            }
            if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
            {
                // A single delete updates just that row, while the bulk deletes above rebuild the
                // mail view.
                UnitySingleton<UIManager>.Instance.GetMailUI().DeleteOne(mes.mailID);
            }
        }
        // The new-mail count is redrawn only while the mail UI exists, but the menu push check
        // runs every time.
        if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
        {
            UnitySingleton<UIManager>.Instance.ShowEmailNewNum();
        }
        UnitySingleton<UIManager>.Instance.CheckUIMenuPush();
    }


    void OnRemoveMailGoods(CmdInfo cmd)
    {
        ResRemoveMaillGoodsMessage mes = ProtobufSerializer.Instance.protobufDeserToObject<ResRemoveMaillGoodsMessage>(cmd.body);
        
        // The mail's attachment flag is cleared in the stored list before the UI row is updated.
        UnitySingleton<DataManager>.Instance.GetMail(mes.mailID).accessory = false;
        TestLog.Log("移除附件 mailid "+mes.mailID);
        if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
        {
            UnitySingleton<UIManager>.Instance.GetMailUI().RemoveGoods(mes.mailID);
        }
    }
}
