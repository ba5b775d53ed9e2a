/*
 * Routes decoded server packets for the NetManager partial class and sends the matching requests.
 * OnMessage switches on a packet's Cmd to a category handler, and most category handlers switch
 * again on Param to a method that deserializes cmd.body with ProtobufSerializer. Handlers write
 * results into the shared singletons DataManager, PlayerManager and UIManager, and many of them
 * touch a panel only when UIManager returns it. Requests are built as protobuf messages,
 * serialized with their own msgID and sent over GetGameNet(), and some handlers chain into further
 * requests, such as a VIP level-up asking for transmit counts or a sweep check leading to a sweep
 * request. GetUserInfo handles the token-login reply and uses a locally stored
 * server-and-character key to choose which of up to three characters to enter with.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using com.game.proto;
using UnityEngine;
using Object = System.Object;

/// <summary>
/// 网络管理
/// </summary>
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    /// <summary>
    /// Asks the server for another player's attributes by id. Only playerID and type are set, and
    /// the name field keeps its default. ResSelectPlayerAttributeMessage, the reply type, is what
    /// CheckRoleReturnInfo decodes.
    /// </summary>
    public void CheckRoleInfo(long playerid, int type)
    {
        var mes = new ReqSelectPlayerAttributeMessage();
        mes.playerID = playerid;
        mes.type = type;
        // The request is serialized with the message's own msgID, which is the pattern every send
        // in this file follows.
        GetGameNet().Send(
            ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqSelectPlayerAttributeMessage>(mes,
                msgID: (int) mes.msgID));
    }
    /// <summary>
    /// Sends the same attribute request keyed by name instead of id. Here playerID keeps its
    /// default, and type is passed through unchanged.
    /// </summary>
    public void CheckRoleInfo(string playerName, int type)
    {
        var mes = new ReqSelectPlayerAttributeMessage();
        mes.playerName = playerName;
        mes.type = type;
        GetGameNet().Send(
            ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqSelectPlayerAttributeMessage>(mes,
                msgID: (int)mes.msgID));
    }
    /// <summary>
    /// Decodes the attribute reply into a new Player that exists only for display, filled through
    /// SetOtherPlayerData, and hands it to the info panel. This method does not add that Player to
    /// PlayerManager.
    /// </summary>
    public void CheckRoleReturnInfo(CmdInfo cmd)
    {
        var mes = ProtobufSerializer.GetInstance().protobufDeserToObject<ResSelectPlayerAttributeMessage>(cmd.body);
        var newPlayer = new Player();
        newPlayer.SetOtherPlayerData(mes);
        UnitySingleton<UIManager>.Instance.ShowCheckInfo(newPlayer);
    }


  /// <summary>
  /// Top-level router. The packet's Cmd selects a category handler, and most of those switch again
  /// on Param. A null packet is dropped. A Cmd with no case is ignored without any log, so a new
  /// message category needs a case here before any of its handlers can run.
  /// </summary>
  public  void OnMessage(CmdInfo msg)
    {
        if (msg == null) return;
        switch (msg.Cmd)
        {
            case (int) eNetMsg.MsgLogin:
            {
                OnLoginMessage(msg);
            }
                break;
            case (int) eNetMsg.Msgroleselect:
                OnLoginTOkenMes(msg);
                break;    
                case (int) eNetMsg.Msgskill:
            {
                OnGameSkillInfo(msg);
            }
                break;
        case (int)eNetMsg.Msgrole_basedat:
            OnLoginBaseRoleData(msg);
                break;      
                case (int) eNetMsg.MsgrolemoveEvent:
                OnRoleMoveMsg(msg);
                break;
                case (int) eNetMsg.Msgpackage:
            {
                OnPackegAndStoreData(msg);
            }
                break;
                case (int) eNetMsg.Msgequip:
                EquipmnetUpdata(msg);
                break;
                case (int) eNetMsg.Msgmail:
                OnMailMessage(msg);
                break;
            case (int) eNetMsg.MsgMeditation:
                MessMeditation(msg);
                break;
            case (int) eNetMsg.Msgrank:
            {
                OnRankMessage(msg);
            }
                break;
            case (int) eNetMsg.Msgtask:
                OnGameTaskInfo(msg);
                break;
            case (int) eNetMsg.Msgcontest:
            {
                OnContestMessage(msg);
            }
                break;
            case (int) eNetMsg.Msgzone:
                OnGameZoneMessInfo(msg);
                break;
            case (int) eNetMsg.MsgProtoTitle:
            {
                OnProtoTitle(msg);
            }
                break;
            case (int) eNetMsg.Msgmount:
            {
                OnMountMessage(msg);
            }
                break;
            case (int) eNetMsg.Msgreward:
                OnContinuedReward(msg);
                break;
            case (int) eNetMsg.MsgOutSideBoss:
                OutSideBossMessage(msg);
                break;
            case (int) eNetMsg.MsgVip:
                OnVip(msg);
                break;
            case (int) eNetMsg.MsgRecharge:
                OnRecharge(msg);
                break;
            case (int) eNetMsg.MsgRechargeAction:
                OnRechargeAction(msg);
                break;
            case (int) eNetMsg.MsgBattle:
                OnWarMsg(msg);
                break;
            case (int) eNetMsg.Msgguild:
                OnUnion(msg);
                break;

            case (int) eNetMsg.MsgAuction:
                OnAuction(msg);
                break;
            case (int) eNetMsg.MsgCrossServer:
                OnCrossServerData(msg);
                break;
            case (int) eNetMsg.MsgPeakLevel:
                OnPeakLevel(msg);
                break;
            case (int)eNetMsg.MsgCityconWar:
                OnCityWarData(msg);
                break;
            case (int)eNetMsg.Msgrole_task_shopex:
                OnGameShopInfo(msg);
                break;
            case (int)eNetMsg.MsgRoleTalk:
                OnRoleTalkMsg(msg);
                break;
        }
    }

    /// <summary>
    /// Handles recharge replies. Only MsgMessageApp is parsed inline. The Google Play and MyCard
    /// acknowledgements go to their own handlers, and MsgOkADate is accepted and ignored, as is any
    /// Param without a case.
    /// </summary>
    private void OnRecharge(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgMessageApp:
            {
                var mes =
                    ProtobufSerializer.Instance.protobufDeserToObject<ResRechargeMessage>(
                        cmd.body);
                // The server-wait overlay is hidden before the order string is parsed. It is
                // therefore cleared even when the string is rejected below.
                UnitySingleton<UIManager>.Instance.ShowServerWait(false);
                // Strips double quotes, braces and single quotes, then splits on commas, turning a
                // JSON-like string into key:value pieces. For example,
                // {"status":"0","orderid":"A7"} becomes status:0,orderid:A7, which gives two
                // pieces. The intermediate text is kept in the rechargeInfostr field.
                rechargeInfostr = mes.rechargeInfo.Replace("\"", string.Empty);
                rechargeInfostr = rechargeInfostr.Replace("{", string.Empty);
                rechargeInfostr = rechargeInfostr.Replace("}", string.Empty);
                rechargeInfostr = rechargeInfostr.Replace("'", string.Empty);
                var infolist = rechargeInfostr.Split(',');
                Helper.LogError.Invoke("应用服务器订单:" + mes.rechargeInfo);
                // Only two or three pieces are accepted; any other count ends the case without
                // starting a purchase. The first piece passes if it contains the character 0
                // anywhere, so both status:0 and status:10 pass.
                if (infolist.Length == 2 || infolist.Length == 3)
                {
                    if (infolist[0].IndexOf('0') != -1)
                    {
                        TestLog.LogError("Begin Buy");
                        // The second piece, with its orderid: prefix removed, is the order id
                        // handed to the SDK; for example, orderid:A7 gives A7. After this line
                        // rechargeInfostr holds just that id.
                        rechargeInfostr = infolist[1].Replace("orderid:", string.Empty);
                        UnitySingleton<AllSDKManager>.Instance.PlayerRechargeTp(rechargeInfostr);
                    }
                }
            }
                break;
            case (int) eNetMessMsg.MsgCardTypeAckGooGlePlay:
                {
                    OnResRechargeGooglePay(cmd);
                }
                break;
            case (int)eNetMessMsg.MsgCardTypeAckMyCard :
                {
                    OnResRechargeMyCard(cmd);                        
                }
                break;
            case (int) eNetMessMsg.MsgOkADate:
                break;
        }
    }

    /// <summary>
    /// Routes meditation replies by Param to the start, stop, reward and timer handlers. Any other
    /// Param is ignored.
    /// </summary>
    private void MessMeditation(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgReqMeditation:
                OnResStartMeditationMessage(cmd);
                break;
            case (int) eNetMessMsg.MsgOkMeditation:
                OnResStopMeditationMessage(cmd);
                break;
            case (int) eNetMessMsg.MsgExecute:
                OnResGetMeditationRawardMessage(cmd);
                break;
            case (int) eNetMessMsg.MsgProtocol:
                OnResMeditationTimersMessage(cmd);
                break;
        }

    }

    /// <summary>
    /// Routes VIP packets by Param. The MsgMoney case finishes a recharge through OnResRechargeEnd
    /// rather than touching VIP data here.
    /// </summary>
    private void OnVip(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgLogout:
                UpVipLevel(cmd);
                break;
            case (int) eNetMessMsg.MsgAmount:
                ShowVipInfo(cmd);
                break;
            case (int) eNetMessMsg.MsgCharge:
                UpVipBtnShow(cmd);
                break;
            case (int) eNetMessMsg.MsgPort:
                UpViptransmit(cmd);
                break;
            case (int) eNetMessMsg.MsgMoney:
            {
                OnResRechargeEnd(cmd);
            }
                break;

        }
    }  
    /// <summary>
    /// Applies a VIP level change to whichever known player the packet names, main or not, and
    /// skips an unknown id. SendVipTimes runs in both cases, so each level-up packet triggers a
    /// fresh request for the transmit count, which UpViptransmit then stores.
    /// </summary>
    private void UpVipLevel(CmdInfo cmd)
    {
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResVIPUpLevelMessage>(cmd.body);
        var player = UnitySingleton<PlayerManager>.Instance.GetPlayer(res.playerid);
        if (player != null)
        {
            player.VipLevel = res.vipLevel;
            player.UpVipLevel();
        }
        SendVipTimes();
    }

    /// <summary>
    /// Changes nothing on screen and leaves Curvipvalue untouched unless the VIP/recharge panel
    /// exists. When it does, the recharge record is stored on the main player and the panel is
    /// filled. The showpay flag selects the payment view once and is then reset, so the next info
    /// packet opens the normal view.
    /// </summary>
    private void ShowVipInfo(CmdInfo cmd)
    {
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResVIPInfoMessage>(cmd.body);


        if (UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge() != null)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Curvipvalue = res.rechargeRecord;
            if (showpay)
            {
                UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge().SetExpInfo(res);
                UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge().ShowPayMoneny();
                showpay = false;
            }
            else
            {
                UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge().SetExpInfo(res);
                UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge().Show();
            }
        }
    
        // The wait overlay is hidden on every path, including when the panel is missing.
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
    }
    /// <summary>
    /// 更新购买vip按钮
    /// </summary>
    /// <param name="cmd"></param>
    private void UpVipBtnShow(CmdInfo cmd)
    {
       // The packet body is never read. The packet only prompts the panel, if it is open, to
       // refresh its buy button.
       if(UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge()!=null)
        {          
            UnitySingleton<UIManager>.Instance.GetUIVipAndRecharge().UpBetnShow();
        }
    }
    /// <summary>
    /// 更新可传送次数
    /// </summary>
    /// <param name="cmd"></param>
    private void UpViptransmit(CmdInfo cmd)
    {
        var res =
            ProtobufSerializer.GetInstance().protobufDeserToObject<ResViptransmitMessage>(
                cmd.body);
        // Stores the count on PlayerManager without updating any UI. Whatever displays it reads
        // VipTranTimes later.
        UnitySingleton<PlayerManager>.Instance.VipTranTimes = res.times;
    }
    /// <summary>
    /// 请求vip传送次数
    /// </summary>
    public void SendVipTimes()
    {
        // The request carries no fields beyond its msgID.
        var req = new ReqViptransmitMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet()
            .Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqViptransmitMessage>(
                req, (int) req.msgID));
    }
    /// <summary>
    /// Routes battlefield packets by Param: timers, rank snapshots, incremental changes, the end
    /// report, kill notices, trade-war info and fairyland counts.
    /// </summary>
    private void OnWarMsg(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgCall:
                OnWarTime(cmd);
                break;
            case (int) eNetMessMsg.MsgBlockSpeak:
                OnBattleRankInfo(cmd);
                break;
            case (int) eNetMessMsg.MsgParameter:
                OnResBattleChangeInfo(cmd);
                break;
            case (int) eNetMessMsg.MsgTest:
                OnResBattleEndInfo(cmd);
                break;
            case (int) eNetMessMsg.MsgQuit:
                OnResKilledInfo(cmd);
                break;
            case (int) eNetMessMsg.Msgtradewar:
                OnResBattleTradeInfo(cmd);
                break;
            case (int)eNetMessMsg.Msgfairyland:
                OnResFairyLandCurrentNum(cmd);
                break;

        }
    }

    /// <summary>
    /// Requests the full trade-war state. OnBattleRankInfo calls this when a rank packet arrives
    /// with incomplete guild data.
    /// </summary>
    public void SendReqBattleTradeInfoMessage()
    {
        var mes = new ReqBattleTradeInfoMessage();
        GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqBattleTradeInfoMessage>(mes, (int)mes.msgID));
    }
    /// <summary>
    /// Handles a full trade-war snapshot. Scores, resources, and both guild names and ids overwrite
    /// the values in DataManager. WarInfoList is then rebuilt from BattleRankList and sorted, so
    /// the list reflects this packet alone.
    /// </summary>
    public void OnResBattleTradeInfo(CmdInfo cmd)
    {
        var res =
          ProtobufSerializer.Instance.protobufDeserToObject<ResBattleTradeInfoMessage>(
              cmd.body);
        UnitySingleton<DataManager>.Instance.AGroupSkillNum = res.groupAScore;
        UnitySingleton<DataManager>.Instance.BGroupSkillNum = res.groupBScore;
        UnitySingleton<DataManager>.Instance.groupAResource = res.groupAResource;
        UnitySingleton<DataManager>.Instance.groupBResource = res.groupBResource;
        UnitySingleton<DataManager>.Instance.groupAResourceMax = res.groupAResourceMax;
        UnitySingleton<DataManager>.Instance.groupBResourceMax = res.groupBResourceMax;
        UnitySingleton<DataManager>.Instance.Atradename = res.guildA.guildName;
        UnitySingleton<DataManager>.Instance.tradewar_aid = res.guildA.guildID;
        UnitySingleton<DataManager>.Instance.Btradename = res.guildB.guildName;
        UnitySingleton<DataManager>.Instance.tradewar_bid = res.guildB.guildID;


        // Clearing the list first means a player missing from this packet drops out of it.
        // OnBattleRankInfo does not clear, so entries there are added onto the existing list.
        UnitySingleton<DataManager>.Instance.WarInfoList.Clear();
        Helper.LogError.Invoke("战场人数：" + res.BattleRankList.Count);
        for (int i = 0; i < res.BattleRankList.Count; i++)
        {
            UnitySingleton<DataManager>.Instance.AddWarInfo(res.BattleRankList[i]);
        }
        UnitySingleton<DataManager>.Instance.SortWarInfoList();

        UnitySingleton<UIManager>.Instance.Showtradewarbar();

        // After the bar is shown, each player id tracked in MonsterManager.RoundPlayer that
        // PlayerManager still knows gets its name recoloured for the trade camp. Ids with no
        // Player are skipped.
        foreach (long key in UnitySingleton<MonsterManager>.Instance.RoundPlayer.Keys)
        {
            Player tplayer = UnitySingleton<PlayerManager>.Instance.GetPlayer(key);
            if (tplayer != null)
            {
                tplayer.UpdateNameColor(string.Empty, (int)eNameType.TradeCampType);
            }

        }
    }
    /// <summary>
    /// 战场时间信息
    /// </summary>
    /// <param name="cmd"></param>
    private void OnWarTime(CmdInfo cmd)
    {
        var res =
            ProtobufSerializer.GetInstance().protobufDeserToObject<ResBattleTimerMessage>(
                cmd.body);
        // The stored remaining time is 30000 less than the server's value; for example,
        // surplustime 90000 gives WarLastTime 60000. The start point is the current server time,
        // so the client counts down from a shorter span than the server reports.
        UnitySingleton<DataManager>.Instance.WarLastTime = res.surplustime - 30000;
        UnitySingleton<DataManager>.Instance.WarStartTime = UnitySingleton<GameApp>.Instance.ServerTime;
    }

    /// <summary>
    /// Handles a rank update that may carry incomplete guild data. Scores and resources are always
    /// copied. Each guild block is copied only when it is present, and a present block with an
    /// empty name or id 0 sets isNeedUpdate.
    /// </summary>
    private void OnBattleRankInfo(CmdInfo cmd)
    {

        bool isNeedUpdate = false;
        var res =
            ProtobufSerializer.GetInstance().protobufDeserToObject<ResBattleRankInfoMessage>(
                cmd.body);
        UnitySingleton<DataManager>.Instance.AGroupSkillNum = res.groupAScore;
        UnitySingleton<DataManager>.Instance.BGroupSkillNum = res.groupBScore;
        UnitySingleton<DataManager>.Instance.groupAResource = res.groupAResource;
        UnitySingleton<DataManager>.Instance.groupBResource = res.groupBResource;
        UnitySingleton<DataManager>.Instance.groupAResourceMax = res.groupAResourceMax;
        UnitySingleton<DataManager>.Instance.groupBResourceMax = res.groupBResourceMax;
        if (res.guildA != null)
        {
            UnitySingleton<DataManager>.Instance.Atradename = res.guildA.guildName;
            UnitySingleton<DataManager>.Instance.tradewar_aid = res.guildA.guildID;
            if (string.IsNullOrEmpty(res.guildA.guildName) || res.guildA.guildID == 0)
            {
                isNeedUpdate = true;
            }
            
        }
        if (res.guildB != null)
        {
            UnitySingleton<DataManager>.Instance.Btradename = res.guildB.guildName;
            UnitySingleton<DataManager>.Instance.tradewar_bid = res.guildB.guildID;
            if (string.IsNullOrEmpty(res.guildB.guildName) || res.guildB.guildID == 0)
            {
                isNeedUpdate = true;
            }
        }

        // Incomplete guild data triggers a request for ResBattleTradeInfoMessage, the type that
        // OnResBattleTradeInfo decodes. A guild block that is entirely absent does not trigger
        // this request.
        if (isNeedUpdate)
        {
            SendReqBattleTradeInfoMessage();
        }

        Helper.LogError.Invoke("战场人数：" + res.BattleRankList.Count);
        // Unlike OnResBattleTradeInfo, this handler does not clear WarInfoList. Rows are passed to
        // AddWarInfo on top of the current list, and the list is sorted again.
        for (int i = 0; i < res.BattleRankList.Count; i++)
        {
            UnitySingleton<DataManager>.Instance.AddWarInfo(res.BattleRankList[i]);
        }
        UnitySingleton<DataManager>.Instance.SortWarInfoList();

        UnitySingleton<UIManager>.Instance.Showtradewarbar();
    }
    /// <summary>
    /// 战报
    /// </summary>
    /// <param name="cmd"></param>
    private void OnResBattleEndInfo(CmdInfo cmd)
    {
        var res =
            ProtobufSerializer.GetInstance().protobufDeserToObject<ResBattleEndInfoMessage>(
                cmd.body);
        // The end report is dropped when the war-rank panel is not open. Nothing is stored in
        // DataManager.
        if (UnitySingleton<UIManager>.Instance.GetUIWarRankInfo() != null)
        {
            UnitySingleton<UIManager>.Instance.GetUIWarRankInfo().SetEndInfo(res);

        }
    }
    /// <summary>
    /// 战场数据
    /// </summary>
    /// <param name="cmd"></param>
    private void OnResBattleChangeInfo(CmdInfo cmd)
    {
        var res =
           ProtobufSerializer.GetInstance().protobufDeserToObject<ResBattleChangeInfoMessage>(
               cmd.body);
        // The change is applied to DataManager first, so it is kept even while the panel is
        // closed. If the panel is open, it then redraws from that stored data.
        UnitySingleton<DataManager>.Instance.ChangeWarInfo(res);
        if (UnitySingleton<UIManager>.Instance.GetUIWarRankInfo() != null)
        {
            UnitySingleton<UIManager>.Instance.GetUIWarRankInfo().ShowWarInfo();

        }
    }
    /// <summary>
    /// 战场击杀信息
    /// </summary>
    /// <param name="cmd"></param>
    private void OnResKilledInfo(CmdInfo cmd)
    {
        var res =
          ProtobufSerializer.GetInstance().protobufDeserToObject<ResKilledInfoMessage>(
              cmd.body);
        // Kill notices go straight to UIManager, which creates the on-screen notice. Nothing is
        // stored here.
        UnitySingleton<UIManager>.Instance.CreateWarKillInfo(res);
    }

    /// <summary>
    /// 成就消息
    /// </summary>
    /// <param name="cmd"></param>
    private void OnProtoTitle(CmdInfo cmd)
    {
        // Routes title and achievement packets by Param to their handlers. Params without a case
        // are ignored.
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgReqAddAll:
                OnResTitlesMessage(cmd);
                break;
            case (int) eNetMessMsg.MsgPackageLook:
                {
                    OnResShowOrHideTitleMessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgOkGetItem:
                {
                    OnResAchsmessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgLockAll:
                {
                    OnResAchChangeMessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgUseAll:
                {
                    OnResDynsMessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgNpc:
                {
                    OnResDynAwardMessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgOkNotOpen:
                {
                    OnResRemoveTitleMessage(cmd);
                }
                break;
        }
    }
    /// <summary>
    /// Routes welfare reward packets by Param to the continuous, get, add-up, online and init
    /// handlers. Params without a case are ignored.
    /// </summary>
    private void OnContinuedReward(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgReqResource:
                OnReqContinuousWelfare(cmd);
                break;
            case (int) eNetMessMsg.MsgResourceinfo:
                {
                    OnResGetWelfareMessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgOkDraw:
                {
                    OnResAddupWelfareMessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgCanot:
                {
                    OnResOnlineWelfareMessage(cmd);
                }
                break;
            case (int) eNetMessMsg.MsgProcess:
                {
                    OnResInitWelfareMessage(cmd);
                }
                break;
        }
    }

    /// <summary>
    /// 进入游戏请求
    /// </summary>
    /// <param name="msg"></param>
    public void GetUserInfo(byte[] msg)
    {
        // Handles the token-login reply. A fixed array of three fresh SelectUserInfo slots is
        // filled from the reply's players in order, and a fourth or later player is ignored. Slots
        // left unfilled are still visited below, but every selection and list step accepts only a
        // CharID greater than 0.
        var customData1 = new UserInfoUserCmd();
        customData1.charInfo = new SelectUserInfo[3];
        var finalTst = ProtobufSerializer.GetInstance().protobufDeserToObject<ResTokenLoginMessage>(msg);

        for (int i = 0; i < 3; i++)
        {
            var sinfo = new SelectUserInfo();
            customData1.charInfo[i] = sinfo;
        }

        for (int i = 0; i < finalTst.players.Count; i++)
        {
            if (i < 3)
            {
                customData1.SetData(finalTst.players[i], customData1.charInfo[i]);
            }
        }

        SelectUserInfo tplayerId = null;
        long maincharid = 0;
        UserList.Clear();
        // K_LASTUSERID holds the last entered character as serverId_charId, for example 5_1002.
        // Below it is split on the underscore, with the server id first.
        var localplayerId = LocalSetting.GetString("K_LASTUSERID");
        bool bhadHistoryPlayer = false;
        
            // The loading state is cleared before selection, so it happens on every path,
            // including the create-role path.
            UnitySingleton<SceneManager>.Instance.ClearLoadingState();
        // One pass does two jobs. It picks the main character at most once, since
        // bhadHistoryPlayer stops further picks, and it adds each slot with CharID > 0 to UserList
        // in slot order. With no stored key, the first valid slot wins and is saved as the new
        // key. With a key, a slot matches only when both its CharID and the chosen server's id
        // equal the stored parts.
        for (int k = 0; k < 3; k++)
        {
            if (!bhadHistoryPlayer)
            {
                if (string.IsNullOrEmpty(localplayerId))
                {
                    if (customData1.charInfo[k].CharID > 0)
                    {
                        maincharid = customData1.charInfo[k].CharID;
                        tplayerId = customData1.charInfo[k];
                        LocalSetting.SetString("K_LASTUSERID",
                            UnitySingleton<GameApp>.Instance.ChoseServerInfo.id + "_" + maincharid);
                        
                        bhadHistoryPlayer = true;
                    }
                }
                else
                {
                    var list = localplayerId.Split('_');
                    string localuserid = list[1];
                    string localserverid = list[0];
                    // For example, with stored key 5_1002, chosen server 5 and slots 1001, 1002,
                    // 0, slot 1 matches. maincharid becomes 1002 and UserList holds 1001 and 1002.
                    // On a match the key is not rewritten.
                    if (localuserid.Equals(customData1.charInfo[k].CharID.ToString()))
                    {
                        if (localserverid.Equals(UnitySingleton<GameApp>.Instance.ChoseServerInfo.id.ToString()))
                        {
                            maincharid = customData1.charInfo[k].CharID;
                            tplayerId = customData1.charInfo[k];
                 
                            bhadHistoryPlayer = true;
                        }
                    }
                }
            }
            if (customData1.charInfo[k].CharID>0)
            {
                UserList.Add(customData1.charInfo[k]);
            }
        }
        // A stored key that matched nothing, such as one from another server, falls back to the
        // first valid slot and overwrites the key. For example, key 5_1002 on server 6 with slots
        // 1001 and 1002 picks 1001 and stores 6_1001.
        if (!string.IsNullOrEmpty(localplayerId) && maincharid == 0)
        {
            for (var j = 0; j < 3; j++)
            {
                if (customData1.charInfo[j].CharID > 0)
                {
                    maincharid = customData1.charInfo[j].CharID;
                    tplayerId = customData1.charInfo[j];
                    LocalSetting.SetString("K_LASTUSERID",
                        UnitySingleton<GameApp>.Instance.ChoseServerInfo.id +
                        "_" + maincharid);               
                    break;
                }
            }
        }
        if (maincharid > 0)
        {    //第一次进入选区后去掉标记
            // For a newly created role, the empty value written here under name + K_GO + server id
            // is the same entry InitGuide reads further down.
            if (isNewRole)
            {
                LocalSetting.SetString(tplayerId.CharName + "K_GO" + UnitySingleton<GameApp>.Instance.ChoseServerInfo.id, "");
            }
            // On a reconnect, selection ends here: the selected user, scene entry and guide setup
            // are all skipped.
            if (!bReConnet)
            {
                UnitySingleton<PlayerManager>.Instance.SetSelectUserInfo(tplayerId);
                // isCreate decides the entry state passed to EnterGame: EnterGame when it is set,
                // BaseInfoState otherwise.
                if (finalTst.isCreate)
                {
                    int serverid = 1;
                    string servername = "1";
                    if (UnitySingleton<GameApp>.Instance.isCrossServerNow == true)
                    {
                    }
                    else if (UnitySingleton<GameApp>.Instance.ChoseServerInfo != null)
                    {
                        serverid = UnitySingleton<GameApp>.Instance.ChoseServerInfo.zoneid;
                        servername = UnitySingleton<GameApp>.Instance.ChoseServerInfo.zonename;
                    }

                  UnitySingleton<UIManager>.Instance.EnterGame((int) eGameLoaclState.EnterGame);
                    
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.EnterGame((int) eGameLoaclState.BaseInfoState);
                }
                UnitySingleton<DataManager>.Instance.InitGuide(LocalSetting.GetString(tplayerId.CharName + "K_GO" + UnitySingleton<GameApp>.Instance.ChoseServerInfo.id));      //第一次进入选区后去掉标记
            }
        }
        else
        {
            // No character was found, so isNewRole is set and the create-role UI opens. A later
            // call that does find a character will then reset that character's guide entry.
            isNewRole = true;
            UnitySingleton<UIManager>.Instance.CreateRole();
        }
        // isFristcomeing is cleared once at least one character exists. This method never sets it
        // back to true.
        if (UserList.Count > 0)
        {
            isFristcomeing = false;
        }
    }

        #region 游戏技能信息
    /// <summary>
    /// Routes skill, combat, death, buff, PK and bounty packets by Param. MsgOrd, MsgBoss and
    /// MsgTest1 have empty cases, so they are accepted and ignored, the same as Params without a
    /// case.
    /// </summary>
    public void OnGameSkillInfo(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgDictionary:
                OnResLearnSkill(cmd);
                break;
            case (int)eNetMessMsg.MsgProperty:
                OnSkillUsed(cmd);
                break;
            case (int) eNetMessMsg.MsgGenius:
                OnMsgSkillEnd(cmd);
                break;
            case (int) eNetMessMsg.MsgFinish:
                OnMsgSkillHurt(cmd);
                break;
            case (int) eNetMessMsg.MsgOrd:
                break;
            case (int) eNetMessMsg.MsgBoss:
                break;
            case (int) eNetMessMsg.MsgQuestion:
                OnSkillUsedFail(cmd);
                break;
            case (int) eNetMessMsg.MsgGetName:
                OnMsgMonsterDead(cmd);
                break;
            case (int) eNetMessMsg.MsgFast:
                OnMsgPlayerDead(cmd);
                break;
            case (int) eNetMessMsg.MsgUnagree:
                OnMsgRoleRelive(cmd);
                break;
            case (int) eNetMessMsg.MsgGetGroup:
                S2CStopProgressBar(cmd);
                break;
            case (int) eNetMessMsg.MsgLeave:
                S2COnProgressBar(cmd);
                break;
            case (int) eNetMessMsg.MsgMates:
                OnAddBuff(cmd);
                break;
            case (int)eNetMessMsg.MsgLog:
                OnChangeBuff(cmd);
                break;
            case (int) eNetMessMsg.MsgUnfriend:
                OnRemoveBuff(cmd);
                break;
           case (int)eNetMessMsg.MsgAdd:
                OnRoleActionDisruption(cmd);
                break;
            case (int) eNetMessMsg.MsgClone:
                OnChangePKState(cmd);
                break;
           case (int) eNetMessMsg.MsgTest1:
                break;
            case (int) eNetMessMsg.MsgOkGACatch:
                OnResBountyMessage(cmd);
                break;
            case (int) eNetMessMsg.MsgSkillList:
                OnResPubBountyMessage(cmd);
                break;
        }
    }
    



    /// <summary>
    /// Applies a model swap to the player or monster named by tragtype and tragid. Unknown ids and
    /// any other target type are ignored.
    /// </summary>
    private void OnChangeModel(CmdInfo cmd)
    {
        var msg = ProtobufSerializer.Instance.protobufDeserToObject<ResChangeModelMessage>(cmd.body);
        if (msg.tragtype == (int) eMessOBJType.Player)
        {
            var player = UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.tragid);
            if (player != null)
            {
                // A non-zero isDelete forces the model to 0, so a delete follows the same path as
                // a packet carrying model 0.
                if (msg.isDelete != 0)
                {
                    msg.modelid = 0;
                }

                // A player whose GraphicsID already equals the target returns early, so a repeated
                // packet neither reloads the model nor toggles silence. Monsters have no such
                // check.
                if (player.GraphicsID == msg.modelid)
                {
                    return;
                }

                player.GraphicsID = msg.modelid;

                // Both branches call ChangeModelByMsg; only model 0 also runs CheckIsAlive on the
                // player.
                if (msg.modelid != 0)
                {
                    player.ChangeModelByMsg(msg.modelid);
                }
                else
                {
                    player.ChangeModelByMsg(msg.modelid);
                    player.CheckIsAlive();
                }

                // For the main player, a non-zero model turns silence off through SetBSilence, and
                // model 0 turns it on.
                if (player.IsMain)
                {
                    if (msg.modelid != 0)
                    {
                        UnitySingleton<UIManager>.Instance.SetBSilence(false);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.SetBSilence(true);
                    }

                }
            }
        }
        else if (msg.tragtype == (int) eMessOBJType.Monster)
        {
            var monster = UnitySingleton<MonsterManager>.Instance.GetMonster(msg.tragid);
            if (monster != null)
            {
                monster.GraphicsID = msg.modelid;
                if (msg.modelid != 0)
                {
                    monster.ChangeModelByMsg(msg.modelid);
                }
                else
                {
                    monster.ChangeModelByMsg(msg.modelid);
                }
            }
        }
    }

    private void OnChangePKState(CmdInfo cmd)
    {
        // Stores the PK state as a byte on the named player. Unknown ids are ignored.
        var mes = ProtobufSerializer.Instance.protobufDeserToObject<ResChangePKStateMessage>(cmd.body);
        var player = UnitySingleton<PlayerManager>.Instance.GetPlayer(mes.personId);

        if (player != null)
        {
            player.bAttackModel = (byte)mes.pkState;
            // The main player is recoloured through GetMainPlayer(), and the PK control in the UI
            // is also updated. Other players only get the name recolour.
            if (player.IsMain)
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer()
                    .UpdateNameColor(player.DisName, (int) eNameType.PKValue);
                UnitySingleton<UIManager>.Instance.ChangePKState(player.bAttackModel);
               
            }
            else
            {
                player.UpdateNameColor(player.DisName, (int) eNameType.PKValue);
            }
        }
    }

    private void OnRoleActionDisruption(CmdInfo cmd)
    {
        // The body is not decoded; any such packet stops the main player's current action.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopAction();
    }

    #endregion

    #region  角色基本属性信息

    public void OnLoginBaseRoleData(CmdInfo cmd)
    {
        // Routes role property packets by Param. In this switch, MsgLogout does not read the body;
        // it asks for package data through SendPackageAsk. MsgSend is accepted and ignored.
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgMember:
                SetRoleBaseProperty(cmd);
                break;
            case (int) eNetMessMsg.MsgLocationPlayer:
                SetRoleEquipentInfo(cmd);
                break;

            case (int) eNetMessMsg.MsgDataValidation:
                OnAddRole(cmd);
                break;
            case (int) eNetMessMsg.MsgContainer:
            {
                OnRoleFightInfo(cmd);
            }
                break;
            case (int) eNetMessMsg.HpMax:
            {
                OnRoleMaxHp(cmd);
            }
                break;
            case (int) eNetMessMsg.MpMax:
            {
                OnRoleMaxMp(cmd);
            }
                break;
            case (int) eNetMessMsg.HpMaxMonster:
                OnRoleMonsterCurrentHpChange(cmd);
                break;
            case (int) eNetMessMsg.MpMaxMonster:
                OnRoleMonsterCurrentMpChange(cmd);
                break;
            case (int) eNetMessMsg.HpMonster:
                OnRoleMonsterMaxHp(cmd);
                break;
            case (int) eNetMessMsg.MpMonster:
                OnRoleMonsterMaxMp(cmd);
                break;
            case (int) eNetMessMsg.MsgUnit:
                {
                    OnSetSkillInfo(cmd);           
                }
                break;
            case (int) eNetMessMsg.MsgSend:
                break;
            case (int) eNetMessMsg.MsgLogout:
                SendPackageAsk();
                break;
            case (int) eNetMessMsg.MsgOldTime:
            {
                OnMsgPlayerLvUp(cmd);
            }
                break;
            case (int) eNetMessMsg.MsgMainLevel:
            {
                OnMsgPlayerAddExp(cmd);
            }
                break;
            case (int) eNetMessMsg.HpChange:
            {
                OnRoleCurrentHpChange(cmd);
            }
                break;
            case (int) eNetMessMsg.MpChange:
            {
                OnRoleCurrentMpChange(cmd);
            }
                break;
            case (int) eNetMessMsg.MsgListA:
            {
                OnChangeMoney(cmd);
            }
                break;
            case (int) eNetMessMsg.MsgTotal:
            {
                OnChangeLifeExp(cmd);
            }
                break;
            case (int) eNetMessMsg.MsgState:
                ResPlayerExploitChange(cmd);
                break;
            case (int) eNetMessMsg.Msgvat:
                PlayerTowerintChange(cmd);
                break;
            case (int) eNetMessMsg.MsgGetlist:
            {
                OnChangePlayerPhyPower(cmd);
            }
                break;
            case (int) eNetMessMsg.MsgRoleChange:
            {
                OnSetOneHotKey(cmd);
            }
                break;
            //移动速度变化返回
            case (int) eNetMessMsg.MsgFast1:
            {
                OnResPlayerSpeedChange(cmd);
            }
                break;
            //怪物移动速度变化返回
            case (int) eNetMessMsg.MsgFast2:
            {
                OnResMosterSpeedChange(cmd);
            }
                break;
               //竞技场技能
            case (int)eNetMessMsg.MsgDescription1:
                    OnAreanSkillInfo(cmd);
                break;
              // 玩家精元改变
            case (int)eNetMessMsg.MsgDescription2:
                    OnChangeEssence(cmd);
                break;
              // 玩家雷元属性改变
            case (int)eNetMessMsg.MsgDescription3:
                    OnResPlayerEquimentLighting(cmd);
                break;
            case (int)eNetMessMsg.MsgDescription4:
                    OnResPlayerHonorValueChange(cmd);
                    break;
                    //玩家的幸运星属性改变
            case (int)eNetMessMsg.MsgDescription5:
                OnResPlayerLuckyStarChange(cmd);
                break;
            case (int)eNetMessMsg.MsgDescription6:
                OnResPlayerMagicStoneChange(cmd);
                break;
        }
    }
    #endregion

    #region  区域进入

    public void OnGameZoneMessInfo(CmdInfo cmd)
    {
        // Routes zone, tower, sweep, world-boss and activity packets by Param. MsgHall,
        // MsgThingsPlay, ZoneReward and LayerReward are accepted and ignored.
        switch (cmd.Param)
        {
            case (int) eNetMessMsg.MsgHall:
                break;
            case (int) eNetMessMsg.MsgGroup:
                OnResZoneSignup(cmd);
                break;
            case (int) eNetMessMsg.MsgDartsPlace:
                OnResZoneCancelSignup(cmd);
                break;
            case (int) eNetMessMsg.MsgThingsPlay:
                break;
            case (int) eNetMessMsg.ZoneReward:
                break;
            case (int) eNetMessMsg.LayerReward:
                break;
            case (int) eNetMessMsg.MsgTime:

                OnZoneTimer(cmd);
                break;
            case (int) eNetMessMsg.MsgBody:

                OnZoneTimeLife(cmd);
                break;
                // 可以进入
            case (int) eNetMessMsg.LayerPoint:

                OnResCanEnterZone(cmd);
                break;
                // 奖励界面
            case (int)eNetMessMsg.BlockTemplate:

                OnResShowZoneReward(cmd);
                break;
                // 发放奖励
            case (int)eNetMessMsg.ZoneMap:

                OnResZoneLottery(cmd);
                break;
                // 关闭奖励
            case (int)eNetMessMsg.MsgGMLevel:

                OnZoneLotteryClose(cmd);
                break;
            case (int) eNetMessMsg.MsgKeyReward:
                OnResActivitiesCountMessage(cmd);
                break;

            case (int)eNetMessMsg.MsgKeyRobot:
                OnResWorldBossHurtRankMessage(cmd);
                break;
            case (int)eNetMessMsg.MsgVipBonus:
                OnResShowBossListMessage(cmd);
                break;
           case (int) eNetMessMsg.MsgPartyBonus:
                OnResActivitiesTimeMessage(cmd);
                break;
           case (int)eNetMessMsg.MsgBalpTransmit:
                     OnCheckSweep(cmd);
                     break;
            case (int)eNetMessMsg.MsgBArpNum:
                     OnSweepZone(cmd);
                     break;
            case (int)eNetMessMsg.MsgTest2:
                     OnZoneStars(cmd);
                     break;
            case (int)eNetMessMsg.MsgTest3:
                ActiveCallBackInfoMessage(cmd);
                break;
            case (int)eNetMessMsg.MsgTest4:
                     ActiveCallBackMessage(cmd);
                     break;
            case (int)eNetMessMsg.MsgTest5:
                OnSweepZoneTower(cmd);
                break;
            case (int)eNetMessMsg.MsgTest6:
                OnResSweepTowerInfo(cmd);
                break;
            case (int)eNetMessMsg.MsgTest8:
                OnUpTowerNum(cmd);
                break;
            case (int)eNetMessMsg.MsgTest9:
                OnTowerEndInfo(cmd);
                break;
            case (int)eNetMessMsg.Msgmonthlogin:
                OnResBloodStoneTimersMessage(cmd);
                break;
        }
    }

    private void OnTowerEndInfo(CmdInfo cmd)
    {
       // Tower end rewards reach only an open reward panel, and the packet is dropped when there
       // is none. The three tower handlers below follow the same rule with the brush-tower panel.
       var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResTowerEndRewordMessage>(cmd.body);
       if (UnitySingleton<UIManager>.Instance.GetUITowerReword() != null)
       {
           UnitySingleton<UIManager>.Instance.GetUITowerReword().SetendInfo(res);
       }
    }
    private void OnUpTowerNum(CmdInfo cmd)
    {
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResUpTowerNumMessage>(cmd.body);
        if (UnitySingleton<UIManager>.Instance.GetUIBrushTower() != null)
        {
            // Only the floor number from the packet is passed to the panel.
            UnitySingleton<UIManager>.Instance.GetUIBrushTower().UpCurPassNum(res.towerFloor);
        }
    }
    private void OnSweepZoneTower(CmdInfo cmd)
    {
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResSweepZoneTowerMessage>(cmd.body);
        if (UnitySingleton<UIManager>.Instance.GetUIBrushTower() != null)
        {
            UnitySingleton<UIManager>.Instance.GetUIBrushTower().UpSweepNum(res);
        }
    }
    private void OnResSweepTowerInfo(CmdInfo cmd)
    {
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResSweepTowerInfoMessage>(cmd.body);
        if (UnitySingleton<UIManager>.Instance.GetUIBrushTower() != null)
        {
            UnitySingleton<UIManager>.Instance.GetUIBrushTower().ShowUIBrush(res);
        }
    }
    /// <summary>
    /// Sends the first step of a sweep, which asks the server to check the zone. No sweep request
    /// is sent from here.
    /// </summary>
    public void SendCheckSweep(int zoneModelID)
    {
        var mes = new ReqCheckSweepZoneMessage();
        mes.zoneModelID = zoneModelID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqCheckSweepZoneMessage>(mes, (int)mes.msgID));
    }

    /// <summary>
    /// Handles the second step of the sweep. The zoneModelID from the check reply goes straight
    /// into SendSweepZone, with no client-side test of the reply.
    /// </summary>
    private void OnCheckSweep(CmdInfo cmd)
    {
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCheckSweepZoneMessage>(cmd.body);
        SendSweepZone(res.zoneModelID);
    }
    public void SendZoneStars()
    {
        // Requests star ratings for the zones. The reply type, ResZoneStarsMessage, is what
        // OnZoneStars decodes.
        var mes = new ReqZoneStarsMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqZoneStarsMessage>(mes, (int)mes.msgID));
    }
    private void OnZoneStars(CmdInfo cmd)
    {
        var res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResZoneStarsMessage>(cmd.body);
        // zoneStar is replaced with a new Hashtable on each reply, so stars from earlier replies
        // are dropped. Hashtable.Add throws ArgumentException on a duplicate zoneMoldeID, which
        // would leave the table partly filled and skip ShowZoneByQuest.
        UnitySingleton<DataManager>.Instance.zoneStar = new Hashtable();
        if (res.zoneStars.Count > 0)
        {
            for (int i = 0; i < res.zoneStars.Count; i++)
            {
                UnitySingleton<DataManager>.Instance.zoneStar.Add(res.zoneStars[i].zoneMoldeID,res.zoneStars[i].zoneStar);
            }
        }
        // ShowZoneByQuest still runs when the reply holds no stars, in which case the table it
        // sees is empty.
        UnitySingleton<UIManager>.Instance.ShowZoneByQuest();
    }
    public void SendSweepZone(int zoneModelID)
    {
        // Sends the sweep itself. It is reached from OnCheckSweep, but because it is public it can
        // also be called directly without the check step.
        var mes = new ReqSweepZoneMessage();
        mes.zoneModelID = zoneModelID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqSweepZoneMessage>(mes, (int)mes.msgID));
    }
    #endregion
}
