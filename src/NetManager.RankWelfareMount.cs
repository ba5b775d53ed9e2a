/*
 * Handles server replies and builds client requests for mail, rankings, the arena, personal
 * notices, titles, achievements, welfare rewards and mounts. Most handlers deserialize cmd.body
 * into their protobuf type through ProtobufSerializer, then push the result into the DataManager,
 * PlayerManager, PushTimerManager or UIManager singletons. The Send and Req methods go the other
 * way: they fill a request and pass its bytes, tagged with the request's msgID, to
 * GetGameNet().Send. The rank, arena and mount groups have dispatchers that pick a handler by
 * cmd.Param. Several handlers change data only when the matching UI panel exists, so a reply that
 * arrives while that panel is absent is dropped.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using UnityEngine;
using com.game;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 网络通信
/// 长连接 预处理 处理接受的消息
/// GetGameNet().Send();
/// </summary>
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
	private void OnUpDateMail(CmdInfo cmd)
	{
		// Applies a single mail change pushed by the server to both the open mail window and the
		// stored mail data.
		com.game.proto.ResUpdateMailMessage resUpdateMailMessage =ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResUpdateMailMessage>(cmd.body);
        TestLog.Log("刷新邮件 mailid " + resUpdateMailMessage.mailID);
        // The mail window is optional; when it is absent only the stored data below is updated,
        // and the window is expected to read it when it opens.
        if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
        {
            UnitySingleton<UIManager>.Instance.GetMailUI().UpDateMail(resUpdateMailMessage);
        }

        UnitySingleton<DataManager>.Instance.UpMailInfo(resUpdateMailMessage);
        // Called after UpMailInfo, so the menu push check runs against mail data that already
        // includes this change.
        UnitySingleton<UIManager>.Instance.CheckUIMenuPush();
    }

    private void OnResultSendMail(CmdInfo cmd)
    {
        // Handles the reply to sending a mail.
        com.game.proto.ResRecordSendMailMessage resRecordSendMailMessage = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResRecordSendMailMessage>(cmd.body);
        // The compose form is cleared only on success; on failure it is left alone, so the player
        // keeps what they wrote.
        if(resRecordSendMailMessage.sendResult)
        {
            if (UnitySingleton<UIManager>.Instance.GetMailUI() != null)
            {
                UnitySingleton<UIManager>.Instance.GetMailUI().ClearWrite();
            }
        }
    }
	
	#region 排行榜，
	private void OnRankMessage(CmdInfo cmd)
	{
		// Only Param 101 is routed; any other rank sub-command is read and ignored.
		int q_Param = cmd.Param;
        switch (q_Param)
		{
		case 101:
			RankInfoMseeage(cmd);
			break;
		
		}
	}
	
	//获得成员信息
	private void RankInfoMseeage(CmdInfo cmd)
	{
		// Picks the rank list from the reply by RankType and hands it to the matching setter on
		// the rank window. Every case needs the rank window to exist; if it is closed, the list is
		// dropped. A RankType outside the six listed values falls through the switch and does
		// nothing.
		com.game.proto.ResRankInfoMessage objeResRank = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResRankInfoMessage>(cmd.body);
		switch((RANKTYPE)objeResRank.RankType)
		{
		case RANKTYPE.RANK_LEVEL:
			if(UnitySingleton<UIManager>.Instance.GetRankUI()!=null)
			{
				UnitySingleton<UIManager>.Instance.GetRankUI().SetLevelRank(objeResRank.q_LevelRank);
			}
			break;
		case RANKTYPE.RANK_MONEY:
			if(UnitySingleton<UIManager>.Instance.GetRankUI()!=null)
			{
				UnitySingleton<UIManager>.Instance.GetRankUI().SetMoneyRank(objeResRank.q_MoneyRank);
			}
			break;
		case RANKTYPE.RANK_FIGHTPOWER:
			if(UnitySingleton<UIManager>.Instance.GetRankUI()!=null)
			{
				UnitySingleton<UIManager>.Instance.GetRankUI().SetPowerRank(objeResRank.q_powerRank);
			}
			break;
		case RANKTYPE.RANK_FAMILY:
			if(UnitySingleton<UIManager>.Instance.GetRankUI()!=null)
			{
				UnitySingleton<UIManager>.Instance.GetRankUI().SetSociatyRank(objeResRank.q_SociatyRank);
			}
			break;
		case RANKTYPE.RANK_ARENA:
			if(UnitySingleton<UIManager>.Instance.GetRankUI()!=null)
			{
				UnitySingleton<UIManager>.Instance.GetRankUI().SetAreanRank(objeResRank.q_AreanRank);
			}
			break;
		case RANKTYPE.RANK_TOWER:
			if(UnitySingleton<UIManager>.Instance.GetRankUI()!=null)
			{
				// The tower rank is filled from the reply's q_SweepRank field.
				UnitySingleton<UIManager>.Instance.GetRankUI().SetTowerRank(objeResRank.q_SweepRank);
			}
			break;
		}
	}

	#endregion

	#region 竞技场

	/// <summary>
	/// 处理竞技场相关消息
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	private void OnContestMessage(CmdInfo cmd)
	{
        // Routes arena replies by Param: 102 fills the arena window, 103 ends a fight, 106 updates
        // the number of bought attempts. Other values are ignored.
        switch (cmd.Param)
		{
		case 102:
            OnAreanUIInfo(cmd);
			break;
		case 103:
            OnAreanEnd(cmd);
			break;
		case 106:
            OnAreanBuy(cmd);
            break;
		}
	}

	/// <summary>
	/// 显示竞技场界面
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	private void OnAreanUIInfo(CmdInfo cmd)
    {
        // Opens the arena window and fills it from the reply; nothing happens if the window cannot
        // be obtained.
        var res = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResArenaInfoMessage>(cmd.body);
        UIContest constest = UnitySingleton<UIManager>.Instance.GetConstestUI();
        if (constest != null)
        {
            // Show runs before SetContestUI, so the window is active when its contents are set.
            constest.Show();
            constest.SetContestUI(res);
        }
    }

	/// <summary>
	/// 竞技场结束
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	private void OnAreanEnd(CmdInfo cmd)
	{
        // Closes out an arena fight and shows the result panel.
        var res = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResAreanEndMessage>(cmd.body);

        UIConstestEnding conststEnd = UnitySingleton<UIManager>.Instance.GetConstestEnding();
        // The fight flag is cleared before the panel check, so the scene leaves fight state even
        // when no result panel is available.
        UnitySingleton<SceneManager>.Instance.isBeginFight = false;
        if (conststEnd != null)
        {
            conststEnd.Show();
			conststEnd.SetEndInfo(res);
        }
    }

	/// <summary>
	/// 购买次数
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	private void OnAreanBuy(CmdInfo cmd)
    {
        // Passes the attempts left and the buy count from the purchase reply to the arena window;
        // the reply is dropped if the window is absent.
        var res = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResBuyAreanTimesMessage>(cmd.body);

        UIContest constest = UnitySingleton<UIManager>.Instance.GetConstestUI();
        if (constest != null)
        {
            constest.ChangeCurFightNum(res.LastFightNum,res.buyCount);
        }
    }
	#endregion

	#region 通知消息
	private void OnPersionNotic(CmdInfo cmd)
	{
        // Shows a server notice. The text comes straight from res.content unless contentIndex is
        // positive; in that case it comes from the DataManager string table, filled with
        // res.values. res.type then picks how the text is shown.
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResPersonalNoticeMessage>(cmd.body);
        Helper.LogError.Invoke("提示消息类型:" + res.content+ "index:" + res.contentIndex);
        string content = res.content;
        if (res.contentIndex > 0)
        {
            content = UnitySingleton<DataManager>.Instance.GetString(res.contentIndex, res.values);
            // For these two indices, when the first value equals the main player's OrgName, the
            // text is wrapped in the markup tags added below so it shows in a separate color.
            if (res.contentIndex == 611036 || res.contentIndex == 611035)
            {
                if (res.values[0].Equals(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().OrgName))
                {
                    content = "[ff0000]"+ content+ "[-]";
                }
            }
        }
        Helper.LogError.Invoke("提示消息:" + content + "type:" + res.type);
        // Maps notice type to tip style: 2, 5, 31 and any unlisted type use style 0; 3 uses 8; 4
        // uses 3; 6 uses 2; 32 uses 10; 30 uses 12.
        switch (res.type)
        {
            // Type 1 is shown only while the main player is not auto-fighting; the one exception
            // is index 830352, which is shown even during auto-fight.
            case 1:
                //只有非自动战斗才有提示
                if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoFight)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, content);
                }
                else if (res.contentIndex == 830352)
                {
                    //进入战斗需要
                    UnitySingleton<UIManager>.Instance.ShowTip(0, content);
                }
                break;
            case 2:
                UnitySingleton<UIManager>.Instance.ShowTip(0, content);
                break;
            case 3:
                UnitySingleton<UIManager>.Instance.ShowTip(8, content);
                break;
            case 4:
                UnitySingleton<UIManager>.Instance.ShowTip(3, content);
                break;
            case 5:
                UnitySingleton<UIManager>.Instance.ShowTip(0, content);
                break;
            case 6:
                UnitySingleton<UIManager>.Instance.ShowTip(2, content);
                break;
            case 32:
                UnitySingleton<UIManager>.Instance.ShowTip(10, content);
                break;
            case 7:
               // Both branches create the same tip. The first also sets isopen, so for index
               // 830139 it is taken only the first time while isopen is false; later notices take
               // the else branch.
               if (!isopen && (res.contentIndex == 830139))
               {
                   isopen = true;
                   UnitySingleton<UIManager>.Instance.CreateTip(true, res.contentIndex, content);
               }
               else
               {
                   UnitySingleton<UIManager>.Instance.CreateTip(true, res.contentIndex, content);
               }
                break;
            case 8:
                UnitySingleton<UIManager>.Instance.CreateTip(true, res.contentIndex, content);
                break;
            case 10:
                // Type 10 goes to the chat push display and carries res.noticePush along with the
                // text.
                UnitySingleton<UIManager>.Instance.ShowPushTipAtChat(content, res.noticePush);
                break;
			case 30:
				UnitySingleton<UIManager>.Instance.ShowTip (12, content);
				break;
			case 31:
			default:
				UnitySingleton<UIManager>.Instance.ShowTip (0, content);
                break;
        }
    }
	#endregion

    #region 成就称号

    public void SendReqTitlesMessage()
    {
        // Requests the full title list; the reply comes back through OnResTitlesMessage.
        com.game.proto.ReqTitlesMessage req = new com.game.proto.ReqTitlesMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqTitlesMessage>(req, (int)req.msgID));
    }

    private void OnResTitlesMessage(CmdInfo cmd)
    {
        // Applies a batch of title changes. res.del decides the mode for the whole batch: either
        // every listed title is removed or every one is added or updated.
        com.game.proto.ResTitlesMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResTitlesMessage>(cmd.body);
        bool isRemove = res.del;
        for (int index = 0; index < res.titles.Count; index++)
        {
            //是否是删除称号
            if (isRemove)
            {
                // When a removed title is the one being displayed, the display id is reset to 0 so
                // nothing points at the deleted title.
                if (res.titles[index].titleid == UnitySingleton<DataManager>.Instance.CurTittleShowID)
                {
                    UnitySingleton<DataManager>.Instance.CurTittleShowID = 0; //删除称号
                }
                Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
                // The main player's head display is refreshed only when the removed title is the
                // one it currently wears.
                if (player.TittleID == res.titles[index].titleid)
                {
                    player.TittleID = 0;
                    player.UpDateHeadInfo();
                }
                UnitySingleton<DataManager>.Instance.DeleteTitleInfo(res.titles[index]);
            }
            else
            {
                // When the show flag is set, the title becomes the current display id; with
                // several shown titles in one batch, the last one wins.
                if (res.titles[index].show)
                {
                    UnitySingleton<DataManager>.Instance.CurTittleShowID = res.titles[index].titleid;
                }
                // Titles that arrive with the login sync skip the push flag and the achievement
                // popup. Other titles set BTilePush and show a popup, but only if DataManager has
                // config for that title id.
                if (!res.isSendByLogin)//返回登录 不通知
                {
                    UnitySingleton<PushTimerManager>.Instance.BTilePush = true;
                    TittleInfo tittleNInfo = UnitySingleton<DataManager>.Instance.GetTittleInfoByID(res.titles[index].titleid);
                    if (tittleNInfo != null)
                    {                        
                        UnitySingleton<UIManager>.Instance.ShowAchieveTip(tittleNInfo.Icon,UnitySingleton<DataManager>.Instance.GetString(720253),UnitySingleton<DataManager>.Instance.GetString(tittleNInfo.TittleName),false);
                    }
                }
                // Stored for both login and live updates; the popup above is the only part that
                // depends on isSendByLogin.
                UnitySingleton<DataManager>.Instance.AddOrUpdateTitleInfo(res.titles[index]);
            }
        }
    }

    public void SendReqShowOrHideTitleMessage(int tittleID)
    {
        // Asks the server to toggle a title's visibility; the outcome arrives in
        // OnResShowOrHideTitleMessage.
        com.game.proto.ReqShowOrHideTitleMessage req = new com.game.proto.ReqShowOrHideTitleMessage();
        req.titleid = tittleID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqShowOrHideTitleMessage>(req, (int)req.msgID));
        // The title push flag is cleared as soon as the request is sent, without waiting for the
        // reply.
        UnitySingleton<PushTimerManager>.Instance.BTilePush = false;
    }

    private void OnResRemoveTitleMessage(CmdInfo cmd)
    {
        // Strips a title from any player in view. Nothing changes unless that player is found and
        // still wears the named title.
        com.game.proto.ResRemoveTitleMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResRemoveTitleMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(res.playerId);
        if (player != null && player.TittleID == res.titleId)
        {
            player.TittleID = 0;
            player.UpDateHeadInfo();
        }
    }

    private void OnResShowOrHideTitleMessage(CmdInfo cmd)
    {
        // Applies a show or hide result to whichever player it names. For the main player, the
        // stored TitleInfo's show flag and the title UI are updated first. Then, for any player,
        // TittleID becomes the title id when showing or 0 when hiding, and the head display is
        // refreshed.
        com.game.proto.ResShowOrHideTitleMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResShowOrHideTitleMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(res.playerid);

        if (player != null)
        {
            if (player.ID == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
            {
                com.game.proto.TitleInfo titleInfo = UnitySingleton<DataManager>.Instance.GetTitleInfoByID(res.titleInfo.titleid);
                titleInfo.show = res.titleInfo.show;
                UnitySingleton<UIManager>.Instance.UpdateTittleUI(res.titleInfo);
            }
            if (!res.titleInfo.show)
            {
                player.TittleID = 0;
            }
            else
            {
                player.TittleID = res.titleInfo.titleid;
                // This tip is shown whenever show is true, including for players other than the
                // main player.
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720254));
            }
            player.UpDateHeadInfo();
        }
    }
    #endregion

    #region 成就

    public void SendReqAchsMessage(int type)
    {
        // Requests achievements of one type. The reply handler opens the achievement UI only when
        // the reply's achType is nonzero.
        com.game.proto.ReqAchsMessage req = new com.game.proto.ReqAchsMessage();
        req.achType = type;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqAchsMessage>(req, (int)req.msgID));
    }

    private void OnResAchsmessage(CmdInfo cmd)
    {
        // Merges every achievement in the reply into DataManager before deciding on UI. A zero
        // achType only refreshes data; a nonzero one opens the welfare screen and then the
        // achievement page for that type.
        com.game.proto.ResAchsMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResAchsMessage>(cmd.body);
        for (int index = 0; index < res.achs.Count; index++)
        {
            UnitySingleton<DataManager>.Instance.AddOrUpdateAchInfo(res.achs[index]);
        }
        if(res.achType != 0)
        {
            UnitySingleton<UIManager>.Instance.ShowWelfare();
            UnitySingleton<UIManager>.Instance.ShowAchieveMentUI(res.achType);
        }

    }

    private void OnResAchChangeMessage(CmdInfo cmd)
    {
        // Stores the changed achievement, then reacts to its state. Unfinished (finishTime not
        // positive): data only. Finished with awardTime positive: the list item is refreshed.
        // Finished with awardTime not positive: a completion tip is shown from the achievement's
        // config.
        com.game.proto.ResAchChangeMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResAchChangeMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.AddOrUpdateAchInfo(res.ach);//更新该信息
        if (res.ach.finishTime > 0) //成果完成
        {
            if (res.ach.awardTime > 0)//奖励领取了
            {
                UnitySingleton<UIManager>.Instance.UpdateAchItemData(res.ach.id);
            }
            else //奖励能领取
            {
                //更改成就完成状态
                AchievementInfo achInfo = UnitySingleton<DataManager>.Instance.GetAchievementByID(res.ach.id);
                // The last argument to ShowAchieveTip is true here and false for the title popup
                // in OnResTitlesMessage.
                UnitySingleton<UIManager>.Instance.ShowAchieveTip(achInfo.Icon, UnitySingleton<DataManager>.Instance.GetString(achInfo.Name),UnitySingleton<DataManager>.Instance.GetString(achInfo.DescID),true);

            }
        }
    }

    public void SendReqAchAwardMessage(int achType, int achID)
    {
        // Claims the reward for one achievement; both the type and the id are sent.
        com.game.proto.ReqAchAwardMessage req = new com.game.proto.ReqAchAwardMessage();
        req.achType = achType;
        req.achId = achID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqAchAwardMessage>(req, (int)req.msgID));
    }


    public void SendReqContinuousWelfare(int type)
    {
        // Requests consecutive-day welfare data for the given type; only a reply with dayType 2 is
        // acted on.
        com.game.proto.ReqContinuousWelfareMessage req = new com.game.proto.ReqContinuousWelfareMessage();
        req.typeID = type;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqContinuousWelfareMessage>(req, (int)req.msgID));
    }

    private void OnReqContinuousWelfare(CmdInfo cmd)
    {
        // For dayType 2, the seven-day reward data is replaced from onlineTime and the seven-day
        // window is shown; other day types are ignored.
        com.game.proto.ResContinuousWelfareMessage req = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResContinuousWelfareMessage>(cmd.body);
        if (req.dayType == 2)
        {
            UnitySingleton<DataManager>.Instance.UpdateNewSevenRewardData(req.onlineTime);
            UnitySingleton<UIManager>.Instance.ShowSevenDay();
        }
    }

    public void SendReqGetWelfareMessage(int type, int day)
    {
        // Claims one day's welfare reward; type selects the welfare kind and day the entry within
        // it.
        com.game.proto.ReqGetWelfareMessage req = new com.game.proto.ReqGetWelfareMessage();
        req.type = type;
        req.dayID = day;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqGetWelfareMessage>(req, (int)req.msgID));
    }

    private void OnResGetWelfareMessage(CmdInfo cmd)
    {
        // Turns a claim result into an OnlineTime entry, with state copied into dayvalue, and
        // sends it to the panel for that welfare kind: 1 online, 2 seven-day, 3 monthly. Any other
        // type is ignored.
        com.game.proto.ResGetWelfareMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResGetWelfareMessage>(cmd.body);
        if (res.type == 2)//七日领取
        {
            com.game.proto.OnlineTime info = new com.game.proto.OnlineTime();
            info.dayID = res.dayID;
            info.dayvalue = res.state;
            UnitySingleton<UIManager>.Instance.UpdateSevenDayItem(info);
        }
        else if (res.type == 3)//月福利
        {
            com.game.proto.OnlineTime info = new com.game.proto.OnlineTime();
            info.dayID = res.dayID;
            info.dayvalue = res.state;
            UnitySingleton<UIManager>.Instance.UpdateThirtyDayItem(info);
        }
        else if (res.type == 1)
        {
            com.game.proto.OnlineTime info = new com.game.proto.OnlineTime();
            info.dayID = res.dayID;
            info.dayvalue = res.state;
            UnitySingleton<UIManager>.Instance.UpdateOnlineItem(info);
        }
    }


    public void SendReqAddupWelfareMessage(int typeID)
    {
        // Requests accumulated welfare data; the reply is handled in OnResAddupWelfareMessage.
        com.game.proto.ReqAddupWelfareMessage req = new com.game.proto.ReqAddupWelfareMessage();
        req.typeID = typeID;

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqAddupWelfareMessage>(req, (int)req.msgID));
    }

    private void OnResAddupWelfareMessage(CmdInfo cmd)
    {
        // Only dayType 3 is handled: the thirty-day reward data is replaced and its window is
        // shown.
        com.game.proto.ResAddupWelfareMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResAddupWelfareMessage>(cmd.body);
        if (res.dayType == 3)
        {
            UnitySingleton<DataManager>.Instance.UpdateNewThirtyRewardData(res.onlineTime);
            UnitySingleton<UIManager>.Instance.ShowThirtyDay();
        }
    }

    public void SendReqOnlineWelfareMessage()
    {
        // The online welfare request always uses typeID 1.
        com.game.proto.ReqOnlineWelfareMessage req = new com.game.proto.ReqOnlineWelfareMessage();
        req.typeID = 1;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqOnlineWelfareMessage>(req, (int)req.msgID));
    }

    private void OnResOnlineWelfareMessage(CmdInfo cmd)
    {
        // Replaces the online reward data, records today's online time in PushTimerManager, and
        // opens the online reward window with that time.
        com.game.proto.ResOnlineWelfareMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResOnlineWelfareMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.UpdateNewOnlineRewardData(res.onlineTime);
        UnitySingleton<PushTimerManager>.Instance.OnlineTime = res.dayOnlineTime;
        UnitySingleton<UIManager>.Instance.ShowOnlineReward(res.dayOnlineTime);
    }


    private void OnResInitWelfareMessage(CmdInfo cmd)
    {
        // Loads all three welfare data sets at once (online, accumulated and consecutive) and
        // records today's online time. Unlike the single-kind replies, no window is opened.
        com.game.proto.ResInitWelfareMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResInitWelfareMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.UpdateNewOnlineRewardData(res.online.onlineTime);
        UnitySingleton<DataManager>.Instance.UpdateNewThirtyRewardData(res.addup.onlineTime);
        UnitySingleton<DataManager>.Instance.UpdateNewSevenRewardData(res.@continue.onlineTime);
        UnitySingleton<PushTimerManager>.Instance.OnlineTime = res.online.dayOnlineTime;
    }

    #endregion
	#region 坐骑
	private void OnMountMessage(CmdInfo cmd)
	{
		// Routes mount replies by Param 101 to 110; values outside that range are ignored.
		int q_Param = cmd.Param;
		switch (q_Param)
		{
		case 101:
    		OnMountListInfo(cmd);
			break;
		case 102:
            OnMountInfo(cmd);
			break;
		case 103:
            OnMountUpStar(cmd);
            break;
		case 104:
            OnRideMount(cmd);
            break;
		case 105:
			OnRideMountStatus(cmd);
			break;
		case 106:
			OnResAppHorse(cmd);
			break;
		case 107:
			OnResAppHorseInfo(cmd);
			break;
		case 108:
			OnResStarUpFailed(cmd);
			break;
		case 109:
			GetResCollectHorseMessage(cmd);
			break;
        case 110:
            retResCollectHorseSucessMessage(cmd);
            break;
		}
	}
	/// <summary>
	/// 一键强化装备升星
	/// </summary>
	/// <param name="_type1"></param>
	/// <param name="_type2"></param>
	/// <param name="_pos"></param>
	public void ReqMountQHMessage(int _type1,int _type2,int _pos,bool AutoUseStone)
	{
		// Builds a mount upgrade request. AutoUseStone is sent as useStone 1 when true and 2 when
		// false.
		com.game.proto.ReqMountQHMessage message=new com.game.proto.ReqMountQHMessage();
		message.type1=_type1;
		message.type2=_type2;
		message.pos=_pos;
        if (AutoUseStone)
            message.useStone = 1;
        else
            message.useStone = 2;

		UnitySingleton<NetManager>.Instance.GetGameNet().Send(
				ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqMountQHMessage>(message, (int)message.msgID));
	}

	private void sendmountask()
	{
		// Sends a mount info request with no fields set; the reply is handled in OnMountInfo.
		com.game.proto.ReqMountInfoMessage re=new com.game.proto.ReqMountInfoMessage();
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(
				ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqMountInfoMessage>(re, (int)re.msgID));
	}

	public void MountAsk()
	{
		// Toggles riding: UsedType 3 is sent when the main player is already in the mount state,
		// and 2 otherwise.
		com.game.proto.ReqRideMountMessage re=new com.game.proto.ReqRideMountMessage();
		if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState == RoleState.State_Mount) {
			re.UsedType=3;
		}
		else {
			re.UsedType=2;
		}
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(
				ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqRideMountMessage>(re, (int)re.msgID));
	}

	private void OnMountListInfo(CmdInfo cmd)
    {
    }

	public void SendReqCollectHorseMessage(int id)
	{
		// Asks the server to activate the mount collection set with this id.
		com.game.proto.ReqCollectHorseMessage message = new com.game.proto.ReqCollectHorseMessage();
		message.collectID = id;
		UnitySingleton<NetManager>.Instance.GetGameNet ().Send (
			ProtobufSerializer.GetInstance ().ProtobufSerToBytes<com.game.proto.ReqCollectHorseMessage> (message, (int)message.msgID));
		Helper.LogError.Invoke ("请求该id组合激活");
	}

	private void GetResCollectHorseMessage(CmdInfo cmd){
		// Merges the collection list from the reply into MountCollectList. Count is taken before
		// the loop, so only entries that existed beforehand are searched or rebuilt. Example: the
		// list holds ids 5 and 7 (Count 2) and the reply carries 7 and 9. Id 7 is matched at index
		// 1, and its states and attributes are cleared and refilled. Id 9 is appended at index 2
		// and is not rebuilt again, because the update loop stops below Count.
		com.game.proto.ResCollectHorseMessage res = ProtobufSerializer.GetInstance ().protobufDeserToObject<com.game.proto.ResCollectHorseMessage> (cmd.body);
		Helper.LogError.Invoke ("d打开坐骑收藏界面");
		int num = res.collectList.Count;
		int Count = MountCollectList.Count;
		for (int i = 0; i < num; i++) {
			// A reply entry is appended only when no existing entry has its collect id. Otherwise
			// it is matched to the existing entry by collect id instead.
			if (!MountCollectList.Take (Count).Any (c => c.q_id == res.collectList [i].collectID)) {
				MountCollectionItem mSCItem = new MountCollectionItem();
				mSCItem.q_id=res.collectList[i].collectID;
				int num1 = res.collectList [i].infos.Count;
				for (int j = 0; j < num1; j++) {
					RewardSuccess reward = new RewardSuccess();
					reward.rewardId=res.collectList [i].infos[j].horseID;
					reward.IsActive=res.collectList [i].infos[j].collect;
					mSCItem.IdAndState.Add (reward);
				}
				mSCItem.IsActivate = res.collectList [i].success;
				mSCItem.q_shuxing = res.collectList [i].shuxing;
				// The attribute string is split on semicolons and empty pieces are dropped, so
				// "a;;b;" yields the two entries "a" and "b".
				string[] proAttrs = mSCItem.q_shuxing.Split (new string[]{";"}, System.StringSplitOptions.RemoveEmptyEntries);
				for (int w = 0; w < proAttrs.Length; w++) {
					mSCItem.ActorGroup.Add (proAttrs [w]);
				}

				MountCollectList.Add (mSCItem);
			}
			// Rebuilds a matching existing entry in place. IdAndState and ActorGroup are cleared
			// before refilling, so repeated replies do not pile up duplicates.
			if(Count > 0)
			{
				for (int n = 0; n < Count; n++) {
					if (MountCollectList [n].q_id == res.collectList [i].collectID) {
						int num2 = res.collectList [i].infos.Count;
						int num3 = MountCollectList [n].IdAndState.Count;
						if (num3 != 0) {
							MountCollectList [n].IdAndState.Clear ();
						}
						for (int m = 0; m < num2; m++) {
							RewardSuccess reward = new RewardSuccess();
							reward.rewardId=res.collectList [i].infos[m].horseID;
							reward.IsActive=res.collectList [i].infos[m].collect;
							MountCollectList [n].IdAndState.Add (reward);
						}
						MountCollectList [n].IsActivate = res.collectList [i].success;
						MountCollectList [n].q_shuxing = res.collectList [i].shuxing;
						string[] proAttrs = MountCollectList [n].q_shuxing.Split (new string[]{ ";" }, System.StringSplitOptions.RemoveEmptyEntries);
						if (MountCollectList [n].ActorGroup.Count != 0) {
							MountCollectList [n].ActorGroup.Clear ();
						}
						for (int w = 0; w < proAttrs.Length; w++) {
							MountCollectList [n].ActorGroup.Add (proAttrs [w]);
						}
					}
				}
			}
		}
		// The collection window is shown only when OpenMountCollect returns true; otherwise the
		// list is updated without any UI.
		if (UnitySingleton<UIManager>.Instance.OpenMountCollect ()) {
			UnitySingleton<UIManager>.Instance.ShowMountCollectUI ();
		}
	}

    private void retResCollectHorseSucessMessage(CmdInfo cmd)
    {
		// A nonzero collection id tells the UI that this set is now activated; an id of 0 is
		// ignored.
		com.game.proto.ResCollectHorseSucessMessage message = ProtobufSerializer.GetInstance ().protobufDeserToObject<com.game.proto.ResCollectHorseSucessMessage> (cmd.body);
        int curSuitId = 0;
        curSuitId = message.collectID;
        if (curSuitId != 0)
        {
			UnitySingleton<UIManager>.Instance.GroupIsActivedWhenBtnClick(curSuitId);
        }
	}

    private void OnMountInfo(CmdInfo cmd)
	{
		// Refreshes the main player's mount. The equipment list is replaced for every reply type;
		// the rest depends on res.type.
		com.game.proto.ResMountInfoMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResMountInfoMessage>(cmd.body);
        // Clear empties the old list object before the reference is replaced, so anything still
        // holding the old list sees it empty.
        UnitySingleton<DataManager>.Instance.CurMountEquipmentList.Clear ();
        UnitySingleton<DataManager>.Instance.CurMountEquipmentList = new List<com.game.proto.MountEquipment> (res.equis.ToArray ());
        // Type 0 is the full sync: it also sets the player's HorseID, rebuilds the disguise set,
        // updates the mount icon and marks IsHaveHorse.
        if (res.type == 0)
        {
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HorseID = res.MountInfomation.ID;
			UnitySingleton<DataManager>.Instance.CurMountList.ID = res.MountInfomation.ID;
			UnitySingleton<DataManager>.Instance.CurMountList.Starlevel = res.MountInfomation.Starlevel;
			UnitySingleton<DataManager>.Instance.CurMountList.Starvalue = res.MountInfomation.Starvalue;
			UnitySingleton<DataManager>.Instance.CurMountList.qhStarlevel = res.MountInfomation.qhStarlevel;
			UnitySingleton<DataManager>.Instance.CurMountList.qhStarvalue = res.MountInfomation.qhStarvalue;
			UnitySingleton<DataManager>.Instance.CurMountList.hLevel = res.MountInfomation.hLevel;
			UnitySingleton<DataManager>.Instance.CurMountList.modelID = res.MountInfomation.modelID;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.Clear();
            for(int i = 0; i < res.appIds.Count; i++)
            {
                Helper.LogError.Invoke("res.appIds[i]:" + res.appIds[i]);
                // Appearance ids that are keys in MountDateXML are skipped. The ContainsKey check
                // keeps duplicates in appIds from making Add throw.
                if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(res.appIds[i]))
                    continue;

				if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.ContainsKey (res.appIds [i])) {
					UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.Add (res.appIds [i], res.appIds [i]);
				}

            }
            UnitySingleton<UIManager>.Instance.SetMountIcon();
			IsHaveHorse = true;
		}
        else if(res.type == 1)
        {
			UnitySingleton<DataManager>.Instance.CurMountList.ID = res.MountInfomation.ID;
			UnitySingleton<DataManager>.Instance.CurMountList.Starlevel = res.MountInfomation.Starlevel;
			UnitySingleton<DataManager>.Instance.CurMountList.Starvalue = res.MountInfomation.Starvalue;
			UnitySingleton<DataManager>.Instance.CurMountList.qhStarlevel = res.MountInfomation.qhStarlevel;
			UnitySingleton<DataManager>.Instance.CurMountList.qhStarvalue = res.MountInfomation.qhStarvalue;
			UnitySingleton<DataManager>.Instance.CurMountList.hLevel = res.MountInfomation.hLevel;
			UnitySingleton<DataManager>.Instance.CurMountList.modelID = res.MountInfomation.modelID;
            Helper.LogError.Invoke("当前的宠物:" + res.MountInfomation.ID+ " 星级:" + res.MountInfomation.Starlevel + "  星进度:" + res.MountInfomation.Starvalue);
            UnitySingleton<UIManager>.Instance.UpDataMount(res.MountInfomation.ID);
			UnitySingleton<UIManager>.Instance.MountEffect(2);
			Vector3 pos = new Vector3(0, -15, 0);
			UnitySingleton<UIManager>.Instance.ShowNotice("levelup_8", pos);
        }
	}
	private void OnMountUpStar(CmdInfo cmd)
	{
		// Applies an upgrade result, but only while the mount window exists; otherwise even the
		// stored levels stay unchanged. type1 picks the track: 1 star level, 2 qh star level, 3
		// equipment at res.pos. type2 other than 1 also continues an automatic run.
		com.game.proto.ResMountQHMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResMountQHMessage>(cmd.body);
		UIMount ui=UnitySingleton<UIManager>.Instance.GetUIMount();
        if (ui != null)
        {
			if (res.type1 == 1) {
				UnitySingleton<DataManager>.Instance.CurMountList.Starlevel = res.Starlevel;
				UnitySingleton<DataManager>.Instance.CurMountList.Starvalue = res.Starvalue;
				if (res.type2 == 1) {
					UnitySingleton<UIManager>.Instance.UpStarDataMount(UnitySingleton<DataManager>.Instance.CurMountList.ID);
					UnitySingleton<UIManager>.Instance.MountEffect(2);
				} else {
					UnitySingleton<UIManager>.Instance.UpStarDataMount(UnitySingleton<DataManager>.Instance.CurMountList.ID);
					UnitySingleton<UIManager>.Instance.UpMountskill();
					UnitySingleton<UIManager>.Instance.MountEffect(2);
				}
			} else if (res.type1 == 2) {
				UnitySingleton<DataManager>.Instance.CurMountList.qhStarlevel = res.Starlevel;
				UnitySingleton<DataManager>.Instance.CurMountList.qhStarvalue = res.Starvalue;
				if (res.type2 == 1) {
					ui.MountBoneUpData ();
				} else {
					ui.MountBoneUpData ();
					ui.SendAutoStarUp ();
				}
			}
			else if(res.type1 == 3)
			{
                // The equipment at res.pos takes res.Starlevel as hLevel and res.Starvalue as
                // Starlevel. The search stops at the first match, and if no slot matches, the UI
                // calls still run.
                for (int i = 0, n = UnitySingleton<DataManager>.Instance.CurMountEquipmentList.Count; i < n; i++)
                {
                    if (UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].pos == res.pos)
                    {
						UnitySingleton<DataManager>.Instance.CurMountEquipmentList [i].hLevel = res.Starlevel;
						UnitySingleton<DataManager>.Instance.CurMountEquipmentList [i].Starlevel = res.Starvalue;
                        break;
                    }
                }
				// For type2 other than 1, eSendAutoStarUp runs after the refresh to send the next
				// upgrade step for that slot.
				if (res.type2 == 1) {
					ui.eUpDataStar(res.pos);
				} else {
					ui.eUpDataStar(res.pos);
					ui.eSendAutoStarUp(res.pos);
				}

			}
		}
	}

	private void OnResStarUpFailed(CmdInfo cmd)
	{
		// Tells the mount window which upgrade track failed: type 1, 2 or 3 each call their own
		// handler, and other types do nothing.
		com.game.proto.ResStarUpFailedMessage _res=ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResStarUpFailedMessage>(cmd.body);
		UIMount ui=UnitySingleton<UIManager>.Instance.GetUIMount();
        if (ui != null)
        {
            if (_res.type == 1)
                ui.starupfailed();
		else if (_res.type == 2)
		{
			ui.starupfailedfromstreng();
		}
			else if(_res.type == 3)
			{
				ui.starupfailedfromequipment();
			}
        }		
	}
		
	private void OnRideMount(CmdInfo cmd)       //坐骑乘骑
	{

		// Mounts or dismounts the named player if they are in view, using the model id from the
		// reply.
		com.game.proto.ResRideMountMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResRideMountMessage>(cmd.body);

		Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(res.playerid);
        if (player != null)
        {
            RideMount(player, res.MountInfomation.modelID, false);
        }


        // Runs even when the named player was not found.
        UnitySingleton<UIManager>.Instance.ToOnHorseL ();

    }
	#endregion
}
