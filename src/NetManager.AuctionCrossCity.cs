/*
 * Client-side request senders and response handlers for the auction house, team zones, loot rolls,
 * the mining map, cross-server travel, city war, reputation and top-up, all members of the shared
 * NetManager. Each Send method builds a protobuf request and serializes it with its msgID onto the
 * game connection. Each On handler deserializes a CmdInfo body and pushes the result into
 * UIManager, PlayerManager, DataManager or GameApp singletons. Cross-server travel is a chain:
 * OnEnterPublicServer stores the target server, tokens and backnomoral; the connect coroutines
 * then reconnect gameNet and log in with them; the login and quit replies decide whether to stay
 * or return.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using com.game.proto;
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    //取消寄卖
    public void OnReqCancelAuctionMessage(long aID, long id)
    {
        // Both identifiers go to the server; the reply echoes auctionEntryId, which the handler
        // below uses to find the entry locally.
        ReqCancelAuctionMessage tAuctionMessage = new ReqCancelAuctionMessage();
        tAuctionMessage.auctionEntryId = aID;
        tAuctionMessage.itemId = id;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(tAuctionMessage, tAuctionMessage.msgID));
    }
    void OnResCancelAuctionMessage(CmdInfo cmd)
    {
        ResCancelAuctionMessage tAuctionMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResCancelAuctionMessage>(cmd.body);
        // Only result 1 changes anything. Any other value is ignored silently, so the entry stays
        // listed.
        if (tAuctionMessage.result == 1)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710627));
            // The sell window may not exist, so it is null-checked. The main player's auction list
            // is updated either way, which keeps the data correct for when the window opens later.
            UIAuctionSell tSell = UnitySingleton<UIManager>.Instance.GetUIAuctionSell();
            if (tSell != null)
            {
                tSell.RemoveAuctionItem(tAuctionMessage.auctionEntryId);
            }
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RemoveAuctionItem(tAuctionMessage.auctionEntryId);
        }
    }

    //我的寄卖
    public void ReqMyAuctionsMessage()
    {
        ReqMyAuctionsMessage tReqMyAuctions = new ReqMyAuctionsMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(tReqMyAuctions, tReqMyAuctions.msgID));
    }
    public void OnResMyAuctionsMessage(CmdInfo  cmd)
    {
        ResMyAuctionsMessage tAuctionMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResMyAuctionsMessage>(cmd.body);
        // The reply is a full snapshot: the list is cleared, then rebuilt from entrys. An empty
        // reply leaves the player with no auction goods.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ClearAuctionGood();
        int iCount = tAuctionMessage.entrys.Count;
        for (int i = 0; i < iCount; i++)
        {
            Goods tGoods = new Goods();
            // The rebuilt goods get PackegPos -1 instead of a real slot index.
            tGoods.PackegPos = -1;
            tGoods.SetBaseInfo(tAuctionMessage.entrys[i].itemEntry);
            // Besides the base item data, the auction fields are copied one by one into a new
            // GoodsAutcion, so the stored goods keep nothing else from the proto entry.
            tGoods.goodAuction = new GoodsAutcion();
            tGoods.goodAuction.id = tAuctionMessage.entrys[i].id;
            tGoods.goodAuction.itemCount = tAuctionMessage.entrys[i].itemCount;
            tGoods.goodAuction.itemPrice = tAuctionMessage.entrys[i].itemPrice;
            tGoods.goodAuction.expireTime = tAuctionMessage.entrys[i].expireTime;
            tGoods.goodAuction.owner = tAuctionMessage.entrys[i].owner;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AddAuctionGood(tGoods);
        }
    }
    public void OnResResAuctionsMessage(CmdInfo cmd)
    {
        ResAuctionsMessage tAuctionMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResAuctionsMessage>(cmd.body);
        // Results are only delivered when the auction window exists. Otherwise the reply is
        // dropped.
        UIAuction tUIAuction = UnitySingleton<UIManager>.Instance.GetUIAuction();
        if (tUIAuction != null)
        {
            tUIAuction.LoadAuctionGood(tAuctionMessage);
        }
    }
    public void OnReqBuyAuctionMessage(long aid, int number)
    {
        ReqBuyAuctionMessage tReqBuyAuction = new ReqBuyAuctionMessage();
        // The aid argument is sent as itemId, and number as buyCount.
        tReqBuyAuction.itemId = aid;
        tReqBuyAuction.buyCount = number;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(tReqBuyAuction, tReqBuyAuction.msgID));
    }
    public void OnResBuyAuctionMessage(CmdInfo cmd)
    {
        ResBuyAuctionMessage tResBuyAuction = ProtobufSerializer.Instance.protobufDeserToObject<ResBuyAuctionMessage>(cmd.body);
        UIAuction tUIAuction = UnitySingleton<UIManager>.Instance.GetUIAuction();
        if (tUIAuction != null)
        {
            // The UI receives the entry id and the count from the server reply, not from the
            // request.
            tUIAuction.BuyAuctionGood(tResBuyAuction.auctionEntryId, tResBuyAuction.auctionEntryCount);
        }
    }

    public void ReqMyAuctionHistorys()
    {
        ReqMyAuctionHistorysMessage tReqMyHis = new ReqMyAuctionHistorysMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(tReqMyHis, tReqMyHis.msgID));
    }
    public void OnResMyAuctionHistorysMessage(CmdInfo cmd)
    {
        ResMyAuctionHistorysMessage tMyHis = ProtobufSerializer.Instance.protobufDeserToObject<ResMyAuctionHistorysMessage>(cmd.body);
        UIAuction tUIAuction = UnitySingleton<UIManager>.Instance.GetUIAuction();
        // Each of the two windows gets the history only if it exists and is currently shown. Both
        // may receive it, or neither.
        if (tUIAuction != null && tUIAuction.showWindow)
        {
            tUIAuction.ShowHistory(tMyHis);
        }
        UIAuctionSell tUISell = UnitySingleton<UIManager>.Instance.GetUIAuctionSell();
        if (tUISell != null && tUISell.showWindow)
        {
            tUISell.ShowHistory(tMyHis);
        }
    }

    //组队
    public void SendReqJoinTeamZoneMessage(int zoneModelID)
    {
        ReqJoinTeamZoneMessage reqJoinTeam = new ReqJoinTeamZoneMessage();
        reqJoinTeam.zoneModelID = zoneModelID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqJoinTeam, reqJoinTeam.msgID));
    }
    public void SendReqGetTeamZoneInfos()
    {
        ReqGetTeamZoneInfosMessage reqTeam = new ReqGetTeamZoneInfosMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqTeam, reqTeam.msgID));
    }

    void OnResGetTeamZoneInfos(CmdInfo cmd)
    {
        // The server-wait indicator is hidden before the body is parsed, so it clears as soon as
        // any reply arrives.
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        ResGetTeamZoneInfosMessage resTeam = ProtobufSerializer.GetInstance().protobufDeserToObject<ResGetTeamZoneInfosMessage>(cmd.body);

        UnitySingleton<UIManager>.Instance.ShowTeamZone(resTeam.infos);
    }

    public void SendReqCreateTeam(TeamZoneInfo teamZoneInfo)
    {
        ReqCreateTeamMessage req = new ReqCreateTeamMessage();
        req.info = teamZoneInfo;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, req.msgID));
    }

    void OnResCreateTeam(CmdInfo cmd)
    {
        // The reply body is not read. Any create-team response just closes the panel.
        UnitySingleton<UIManager>.Instance.HideCreateTeamPanel();
    }

    void OnRespushRollMessage(CmdInfo cmd)
    {
        ResPushRollsMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPushRollsMessage>(cmd.body);

        long rollID = res.rollsID;
        // Every pushed item becomes its own queue entry with the same rollsID and countDown.
        // Assigning rollsRefTime turns the countdown into an absolute deadline (see
        // RollGoodsInfo).
        for (int i = 0; i < res.equip.Count; ++i)
        {
            com.game.proto.Goods good = res.equip[i];
            Goods item = new Goods();
            // The wire item is converted into the client Goods type through SetBaseInfo before
            // queueing.
            item.SetBaseInfo(good);

            RollGoodsInfo rollInfo = new RollGoodsInfo();
            rollInfo.rollsID = rollID;
            rollInfo.good = item;
            rollInfo.rollsRefTime = res.countDown;
            UnitySingleton<DataManager>.Instance.rollGoodsQunue.Enqueue(rollInfo);
        }

        // The roll UI is opened even when equip is empty and nothing was enqueued.
        UnitySingleton<UIManager>.Instance.ShowRollUI();
    }

    public void SendReqRollMessage(long rollsID, long goodsID, bool giveUp)
    {
        ReqRollMessage req = new ReqRollMessage();
        req.rollsID = rollsID;
        req.goodsID = goodsID;
        req.giveUp = giveUp;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, req.msgID));
    }

    void OnResRollMessage(CmdInfo cmd)
    {
        ResRollMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRollMessage>(cmd.body);
        // Only the goodsID from the reply is forwarded, to mark that item in the roll UI.
        UnitySingleton<UIManager>.Instance.SetRollActive(res.goodsID);
    }
    public void SendJoinMining(int MapId,int activityId,int model)
    {
        ReqEnterFairyLandMessage reqFairyLand = new ReqEnterFairyLandMessage();
        reqFairyLand.mapId = MapId;
        reqFairyLand.activityid = activityId;
        reqFairyLand.type = model;
        // MapId, activityId and model are copied into mapId, activityid and type.
        GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqFairyLand, reqFairyLand.msgID));

    }
    //离开幻境
    public void SendLevelMining()
    {
        ReqOutFairyLandMessage reqOutFairyLand = new ReqOutFairyLandMessage();
        GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqOutFairyLand, reqOutFairyLand.msgID));
        // Path finding on the main player is stopped right after the leave request is sent,
        // without waiting for a reply.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopFindWay();
    }
    private void OnResFairyLandCurrentNum(CmdInfo info)
    {
        ResFairyLandCurrentNumMessage fairyLandCurrent = ProtobufSerializer.GetInstance().protobufDeserToObject<ResFairyLandCurrentNumMessage>(info.body);
        // The count is kept in static MiningConfig.Num as well as pushed into the residue UI.
        MiningConfig.Num = fairyLandCurrent.currentNum;
        UnitySingleton<UIManager>.Instance.GetMiningResidue().ChangeResidue(MiningConfig.Num);
    }
    //跨服
    public void OnCrossServerData(CmdInfo cmd)
    {
        // cmd.Param selects the cross-server sub-message: 102 state, 105 enter, 107 cross login,
        // 103 quit, 104 back-to-normal login. Other values are ignored.
        switch (cmd.Param)
        {
            case 102:
                OnSetCrossServerState(cmd);
                break;
            case 105:
                OnEnterPublicServer(cmd);
                break;
            case 107:
                OnResCrossServerLogin(cmd);
                break;
            case 103:
                OnResQuitCrossServer(cmd);
                break;
            case 104:
                OnResBackNormalServerLogin(cmd);
                break;
            default:
                break;
        }
    }
    public void ReqCrossServer(int curtype, string ss)
    {
        com.game.proto.ReqCrossServerMessage req = new ReqCrossServerMessage();
        req.crossType = curtype;
        req.other = ss;
        // The request is sent through the NetManager singleton's connection instead of a direct
        // GetGameNet call.
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, req.msgID));
    }
    public void OnSetCrossServerState(CmdInfo cmd)
    {
        com.game.proto.ResCrossServerMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCrossServerMessage>(cmd.body);
        UIWar txt = UnitySingleton<UIManager>.Instance.GetUIWar();
        // crossResult 1 puts the war window into state 1. Any other value puts it into state 0 and
        // may also show a tip.
        if (res.crossResult == 1)
        {
            //跨服成功
            if (txt != null)
            {
                // An existing but hidden war window is hidden again instead of updated.
                if (txt.showWindow == true)
                    txt.SetCrossState(1);
                else
                    txt.Hide();

            }
        }
        else
        {
            if (txt != null)
            {
                if (txt.showWindow == true)
                    txt.SetCrossState(0);
                else
                    txt.Hide();
            }
            // 0, 7 and 9 share one tip string, and 2 through 6 each have their own. Any other
            // failure code, such as 8, shows no tip.
            switch (res.crossResult)
            {
                case 0:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710648));
                    break;
                case 2:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710643));
                    break;
                case 3:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710644));
                    break;
                case 4:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710645));
                    break;
                case 5:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710646));
                    break;
                case 6:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710647));
                    break;
                case 7:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710648));
                    break;
                case 9:
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710648));
                    break;
                default:
                    break;
            }
        }
    }
    //通知进入跨服
    public void OnEnterPublicServer(CmdInfo cmd)
    {
        com.game.proto.ResEnterPublicServerMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResEnterPublicServerMessage>(cmd.body);
        // iCrossServerInfo is cleared first and reassigned only after the copy and tokens are
        // stored.
        UnitySingleton<GameApp>.Instance.iCrossServerInfo = null;
        com.game.proto.ServerInfo severInfo = new com.game.proto.ServerInfo();
        // Each field is copied into a new ServerInfo, so the stored info does not share an object
        // with the message.
        severInfo.id = res.serverInfo.id;
        severInfo.ip = res.serverInfo.ip;
        severInfo.name = res.serverInfo.name;
        severInfo.port = res.serverInfo.port;
        severInfo.state = res.serverInfo.state;
        severInfo.version = res.serverInfo.version;
        severInfo.web = res.serverInfo.web;
        severInfo.zoneid = res.serverInfo.zoneid;
        severInfo.zonename = res.serverInfo.zonename;
        // Only whether the token is empty is logged, never its value.
        Helper.LogError("1-----------------------:" + (string.IsNullOrEmpty(res.token) ? "empty" : "received"));
        UnitySingleton<GameApp>.Instance.CrossserverPlayerToken = res.token;
        // The cross-server player id comes from the server here. IEConnetPublicSocket sends it
        // later instead of the main player's ID.
        UnitySingleton<GameApp>.Instance.corssserverplayerid = res.playerId;
        UnitySingleton<GameApp>.Instance.iCrossServerInfo = severInfo;

        UIChat txt = UnitySingleton<UIManager>.Instance.GetUIChat();
        if (txt != null && txt.showWindow == true)
        {
            // The chat and war windows are told to switch to the cross-fight view only when shown.
            // A hidden war window is just hidden.
            txt.CorssFightWindow();
        }
        UIWar txt1 = UnitySingleton<UIManager>.Instance.GetUIWar();
        if (txt1 != null)
        {
            if (txt1.showWindow == true)
            {
                txt1.SetCrossState(2);
                txt1.CorssFightWindow();
            }
            else
            {
                txt1.Hide();
            }
        }
        // backnomoral holds the server's other value until the next connect coroutine sends it as
        // login.other and clears it.
        backnomoral = res.other;
        Helper.LogError("-----------------------:" + (string.IsNullOrEmpty(res.backNormalServerToken) ? "empty" : "received"));
        // The back-to-normal token is stored now, so IEConnetOralSocket can log back in later
        // without another request.
        UnitySingleton<GameApp>.Instance.BackUserToken = res.backNormalServerToken;
    }
    public void OnResCrossServerLogin(CmdInfo cmd)
    {
        com.game.proto.ResCrossServerLoginMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCrossServerLoginMessage>(cmd.body);

        // Result 0 means success here, unlike most handlers in this file, which treat 1 as
        // success.
        if (res.result == 0)
        {
            UnitySingleton<GameApp>.Instance.isCrossServerNow = true;
        }
        else
        {
            Helper.LogError("连接失败结果：" + res.result + "返回原服");
            // On failure the client reconnects to its original server using iPlayerid, which
            // ConnetPublicSocket recorded before leaving.
            ConnetOralSocket(iPlayerid);
        }
    }
    //请求退出跨服
    public void OnReqBackNormalServerLogin()
    {
        com.game.proto.ReqQuitCrossServerMessage req = new ReqQuitCrossServerMessage();
        // The quit type is the current war type from DataManager. The reply arrives as
        // OnResQuitCrossServer through OnCrossServerData.
        req.quitType = UnitySingleton<DataManager>.Instance.CurWarType;
        req.other = string.Empty;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, req.msgID));
    }
    public void OnResQuitCrossServer(CmdInfo cmd)
    {
        com.game.proto.ResQuitCrossServerMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResQuitCrossServerMessage>(cmd.body);

        // Only quitResult 1 starts the return. The wait indicator shows until IEConnetOralSocket
        // finishes either way.
        if (res.quitResult == 1)
        {
            UnitySingleton<UIManager>.Instance.ShowServerWait(true);
            // The new other value replaces whatever OnEnterPublicServer stored, and it becomes the
            // other field of the back-to-normal login.
            backnomoral = res.other;
            ConnetOralSocket(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID);
        }
    }
    public void OnResBackNormalServerLogin(CmdInfo cmd)
    {
        com.game.proto.ResBackNormalServerLoginMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResBackNormalServerLoginMessage>(cmd.body);

        // isCrossServerNow is also set to false by IEConnetOralSocket once it connects, so this
        // handler only repeats that state on result 1.
        if (res.result == 1)
        {
            UnitySingleton<GameApp>.Instance.isCrossServerNow = false;
        }
    }

    public void ConnetPublicSocket()
    {
        // The main player's ID is saved before switching, because OnResCrossServerLogin needs it
        // to return if the cross login fails.
        iPlayerid = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID;
        UnitySingleton<GameApp>.Instance.CrossServerEnterGame();
        // Needs iCrossServerInfo and CrossserverPlayerToken, which OnEnterPublicServer stores,
        // before the coroutine runs.
        _ConnetPublicSocket();

    }
    public void _ConnetPublicSocket()
    {
        StartCoroutine(IEConnetPublicSocket());
    }
    public void ConnetOralSocket(long id)
    {
        UnitySingleton<GameApp>.Instance.CrossServerEnterGame();
        StartCoroutine(IEConnetOralSocket(id));
    }
    IEnumerator IEConnetOralSocket(long pid)
    {
        Helper.LogError("开始重新链接原来的服务器");
        yield return new WaitForSeconds(1f);
        bReConnet = true;
        // The connection is reopened on the same gameNet object to the address chosen at normal
        // login. WWWToIP turns the stored ip into an address.
        gameNet.Connect(Helper.WWWToIP(UnitySingleton<GameApp>.Instance.ChoseServerInfo.ip.ToString()), UnitySingleton<GameApp>.Instance.ChoseServerInfo.port);
        // Polls once per frame until the connect attempt ends, then checks the final state.
        while (gameNet.IsConnecting)
        {

            yield return 0;
        }

        if (gameNet.State == NetState.Connected)
        {
            // After connecting, a 2-second wait comes before the login message is sent.
            yield return new WaitForSeconds(2f);
            com.game.proto.ReqBackNormalServerLoginMessage login = new ReqBackNormalServerLoginMessage();
            login.token = UnitySingleton<GameApp>.Instance.BackUserToken;
            login.playerid = pid;

            // backnomoral is sent as other and then cleared after the send. A second return
            // without a new value sends an empty string.
            login.other = backnomoral;
            Helper.LogError("2----------------------:" + (string.IsNullOrEmpty(login.token) ? "empty" : "sent"));
            byte[] PwdBuf = ProtobufSerializer.GetInstance().ProtobufSerToBytes(login, login.msgID);
            gameNet.Send(PwdBuf);

            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
            // The client marks itself off the cross server as soon as the login is sent, without
            // waiting for the login reply.
            UnitySingleton<GameApp>.Instance.isCrossServerNow = false;
            Helper.LogError("链接成功");
            backnomoral = string.Empty;
        }
        else
        {
            // On failure a tip appears and the wait indicator hides. No retry is scheduled.
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
            Helper.LogError("连接失败，请检查网络.");
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        }
        yield break;
    }
    IEnumerator IEConnetPublicSocket()
    {

        Helper.LogError("开始重新链接跨服服务器");
        yield return new WaitForSeconds(1f);
        bReConnet = true;
        // Same flow as IEConnetOralSocket, but aimed at the cross server stored by
        // OnEnterPublicServer.
        gameNet.Connect(Helper.WWWToIP(UnitySingleton<GameApp>.Instance.iCrossServerInfo.ip.ToString()), UnitySingleton<GameApp>.Instance.iCrossServerInfo.port);
        while (gameNet.IsConnecting)
        {

            yield return 0;
        }

        if (gameNet.State == NetState.Connected)
        {
            yield return new WaitForSeconds(2f);
            com.game.proto.ReqCrossServerLoginMessage login = new ReqCrossServerLoginMessage();
            Helper.LogError("2----------------------:" + (string.IsNullOrEmpty(UnitySingleton<GameApp>.Instance.CrossserverPlayerToken) ? "empty" : "sent"));
            login.token = UnitySingleton<GameApp>.Instance.CrossserverPlayerToken;
            // The player id comes from corssserverplayerid, not the local main player, and
            // crossType is fixed at 1.
            login.playerid = UnitySingleton<GameApp>.Instance.corssserverplayerid;
            login.other = backnomoral;
            login.crossType = 1;
            byte[] PwdBuf = ProtobufSerializer.GetInstance().ProtobufSerToBytes(login, login.msgID);
            gameNet.Send(PwdBuf);

            // isCrossServerNow is not set here. It waits for OnResCrossServerLogin to report
            // result 0.
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
            Helper.LogError("链接成功");
            backnomoral = string.Empty;
        }
        else
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
            Helper.LogError("连接失败，请检查网络.");
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        }
        yield break;
    }
    //城战

    public void OnCityWarData(CmdInfo cmd)
    {
        // cmd.Param selects the city-war sub-message: 101 king board, 102 set position, 103 eggs
        // and roses, 104 signup, 105 war list, 106 rank list, 107 over, 108 start. Other values
        // are ignored.
        switch (cmd.Param)
        {
            case 101:
                OnResAskKingBroadMessage(cmd);
                break;
            case 102:
                OnResSetpositionMessage(cmd);
                break;
            case 103:
                OnResEggsAndRoseMessage(cmd);
                break;
            case 104:
                OnResSignupMessage(cmd);
                break;
            case 105:
                OnResCityWarListMessage(cmd);
                break;
            case 106:
                OnResCityWarRankListMessage(cmd);
                break;
            case 107:
                OnResCityWarOverMessage(cmd);
                break;
            case 108:
                OnResCityWarStartMessage(cmd);
                break;
            default:
                break;
        }
    }
    //送花送蛋协议
    public void OnResEggsAndRoseMessage(CmdInfo cmd)
    {
        com.game.proto.ResEggsAndRoseMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResEggsAndRoseMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.OnResEggsAndRoseMessage(res);

    }
    /// <summary>
    /// 领主交换
    /// </summary>
    /// <param name="cmd"></param>
    public void OnResSetpositionMessage(CmdInfo cmd)
    {
        com.game.proto.ResSetpositionMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResSetpositionMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.OnSetpositionMessage(res);
    }
    /// <summary>
    /// 领主交换总控
    /// </summary>
    /// <param name="cmd"></param>
    public void OnResAskKingBroadMessage(CmdInfo cmd)
    {
        com.game.proto.ResAskKingBroadMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResAskKingBroadMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.ShowUIKingBroad(res);
    }
    /// <summary>
    /// 城战报名
    /// </summary>
    /// <param name="cmd"></param>
    public void OnResSignupMessage(CmdInfo cmd)
    {
        com.game.proto.ResSignupMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResSignupMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.ShowCitWarMessage(res);
    }
    /// <summary>
    /// 城战报名状态消息
    /// </summary>
    /// <param name="cmd"></param>
    public void OnResCityWarListMessage(CmdInfo cmd)
    {
        com.game.proto.ResCityWarListMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCityWarListMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.OnResCityWarListMessage(res);
    }
    public void OnResCityWarRankListMessage(CmdInfo cmd)
    {
        com.game.proto.ResCityWarRankListMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCityWarRankListMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.ShowCityWarHurtRank(res);

    }
    /// <summary>
    /// 城战结束
    /// </summary>
    /// <param name="cmd"></param>
    public void OnResCityWarOverMessage(CmdInfo cmd)
    {
        com.game.proto.ResCityWarOverMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCityWarOverMessage>(cmd.body);
        Helper.LogError("城战结束了!!!!!!!!!!");
        // Clearing CityWarSign before refreshing the join button lets the button read the new
        // state.
        UnitySingleton<DataManager>.Instance.CityWarSign = false;
        UnitySingleton<UIManager>.Instance.ShowJoinCityWarButton();
        // The main player may not exist yet, so it is null-checked before its war type and name
        // colour are reset.
        Player tPlay = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (tPlay != null)
        {
            tPlay.WarType = 0;
            tPlay.UpdateNameColor(string.Empty, 11);
        }
    }
    /// <summary>
    /// 城战开始
    /// </summary>
    /// <param name="cmd"></param>
    public void OnResCityWarStartMessage(CmdInfo cmd)
    {
        Helper.LogError("城战开始了!!!!!!!!!!");
        com.game.proto.ResCityWarStartMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCityWarStartMessage>(cmd.body);
        // Sets the flag that OnResCityWarOverMessage clears, and refreshes the same join button.
        UnitySingleton<DataManager>.Instance.CityWarSign = true;
        UnitySingleton<UIManager>.Instance.ShowJoinCityWarButton();
    }
    public void SendKingBroadChangepos(int itype, int iposition, long id, int ipos)
    {
        com.game.proto.ReqSetpositionMessage req = new ReqSetpositionMessage();
        req.type = itype;
        req.position = iposition;
        req.pos = ipos;
        req.ID = id;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, req.msgID));
    }
    public void SendReqReputationInfoMessage()
    {
        com.game.proto.ReqReputationInfoMessage req = new ReqReputationInfoMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, req.msgID));
    }
    void OnReqReputationInfoMessage(CmdInfo cmd)
    {
        com.game.proto.ResReputationInfoMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<ResReputationInfoMessage>(cmd.body);
        // The server's infos list goes to the panel unchanged.
        List<com.game.proto.ReputationInfo> rInfo = res.infos;
        UnitySingleton<UIManager>.Instance.ShowPresPanel(rInfo);
    }

    /// <summary>
    /// Plain accessor over bcheckorderinfo with no side effects.
    /// </summary>
    public bool BCheckOrderInfo
    {
        get { return bcheckorderinfo; }
        set { bcheckorderinfo = value; }
    }
    void CheckOrderInfo()
    {
    }
    public void MyCardSendPayInfo(string str)
    {
        ReqRechargeMyCardMessage reqpay = new ReqRechargeMyCardMessage();
        // The str is sent unchanged as the check payload. No reply is handled in this file.
        reqpay.myCardPayChecks = str;
        GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqpay, reqpay.msgID));
        TestLog.Log("发送了信息了");
    }
    //谷歌充值协议
    public void GoogleSendPayInfo(string str)
    {
        com.game.proto.ReqRechargeGooglePayMessage reqpay = new ReqRechargeGooglePayMessage();
        // The str is sent unchanged as googlePayChecks.
        reqpay.googlePayChecks = str;
        GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(reqpay, reqpay.msgID));
    }
    #region delegate

    /// <summary>
    /// Handler signature matching the On methods here, each taking one CmdInfo.
    /// </summary>
    public delegate void OnMessageEventHandler(CmdInfo e);

    #endregion

}

/// <summary>
/// One pending loot roll entry. The countdown is stored as an absolute ServerTime deadline, so the
/// remaining time stays right however late it is read.
/// </summary>
public class RollGoodsInfo
{
    public long rollsID = 0;
    /// <summary>
    /// Keeps the original countdown length, for example to compute elapsed fraction in a UI.
    /// </summary>
    public long maxRefTime = 0;
    private long rollsreftime = 0;
    public long rollsRefTime
    {
        get
        {
            // Remaining time is the deadline minus current ServerTime. It goes negative once the
            // deadline has passed.
            return rollsreftime - UnitySingleton<GameApp>.Instance.ServerTime;
        }
        set
        {
            // Example: ServerTime 1000, value 30 gives deadline 1030 and maxRefTime 30. When
            // ServerTime reaches 1010, the getter returns 20.
            rollsreftime = UnitySingleton<GameApp>.Instance.ServerTime + value;
            maxRefTime = value;
        }
    }
    /// <summary>
    /// Client-side goods built from the pushed wire item through SetBaseInfo.
    /// </summary>
    public Goods good = null;
}
