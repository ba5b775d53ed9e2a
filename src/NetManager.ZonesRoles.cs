/*
 * Handles the client side of dungeon zones, zone rewards and card flipping, activity counts, guild
 * and world bosses, and the nearby players, monsters, NPCs, drops and effects listed in
 * round-object messages. Send methods each build one protobuf request, fill its fields and pass
 * the bytes, tagged with the message's own msgID, to GetGameNet().Send. On/Res handlers
 * deserialize cmd.body and push the results into UIManager, DataManager, SceneManager and the role
 * managers. Signup and cancel replies switch DataManager.MatchType, and reward messages raise the
 * best star count kept in DataManager.zoneStar. OnAddRole creates new objects at once but queues
 * most removals on RoleManager.m_DelRoleList, then calls ClearRoleList at the end. Login data
 * arrives through SetRoleBaseProperty and SetRoleEquipentInfo, and the second of these sends the
 * follow-up package, VIP and business requests.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    #region {副本:经验副本 石矿副本 }

    /// <summary>
    /// The zone model ID, goods list and sweep cost go straight to the UI sweep effect, and then a
    /// sound is forced to play; no status field is checked, so every reply is shown.
    /// </summary>
    private void OnSweepZone(CmdInfo cmd)
    {
        com.game.proto.ResSweepZoneMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResSweepZoneMessage>(cmd.body);

        UIManager.Instance.ShowSweepEffectAtZone(msg.zoneModelID, msg.goods, msg.zoneSweepNeed);

        SoundManager.Instance.PlaySoundForce("tiqu_youjian");
    }

    public void OnEnterZone(CmdInfo cmd)
    {
    }

    /// <summary>
    /// Request pattern used by every Send method here: a fresh message object is filled,
    /// ProtobufSerializer serializes it with its own msgID as the code, and it is sent at once; no
    /// reply is awaited, since answers come back through the matching On/Res handler.
    /// </summary>
    public void SendEnterZone(long zoneID, int zoneModelID, int enterType)
    {
        com.game.proto.ReqEnterZoneMessage data = new com.game.proto.ReqEnterZoneMessage();
        data.zoneModelid = zoneModelID;
        data.zoneId = zoneID;
        data.enterType = enterType;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqEnterZoneMessage>(data, (int)data.msgID));
    }

    public void SendOutZone(int zoneID)
    {
        com.game.proto.ReqOutZoneMessage data = new com.game.proto.ReqOutZoneMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqOutZoneMessage>(data, (int)data.msgID));
    }

    //-------------------Zone
    private void OnZoneTimer(CmdInfo cmd)
    {
        // The remaining time and monster count are stored on UIManager for every scene type; only
        // the on-screen refresh below depends on the scene.
        com.game.proto.ResZoneTimerMessage timerMessage = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResZoneTimerMessage>(cmd.body);
        UIManager.Instance.ZoneLifeTime = timerMessage.surplustime;
        UIManager.Instance.ZoneMonsterNum = timerMessage.monstrsnum;

        // Single-player, exp-more, god-cemetery and team zones show this message's monster count
        // after a localized label. The gold-more zone instead shows
        // SceneManager.GoldMoreZoneValue, so monstrsnum is stored but not displayed there, and
        // other scene types refresh nothing on screen.
        if (SCENETYPE.ROOM_USAGE_ONEPLAYE == SceneManager.Instance.CurSceneType || SCENETYPE.ROOM_EXPMORE_ZONE == SceneManager.Instance.CurSceneType || SCENETYPE.ROOM_USAGE_GODCEMETERY == SceneManager.Instance.CurSceneType || SCENETYPE.ROOM_TEAM_ZONE == SceneManager.Instance.CurSceneType)
        {
            UIManager.Instance.RoomLifeTime();
            UIManager.Instance.ShowRoomInfo(DataManager.Instance.GetString(700212) + "：" + timerMessage.monstrsnum.ToString());
        }
        else if (SCENETYPE.ROOM_GOLDMORE_ZONE == SceneManager.Instance.CurSceneType)
        {
            UIManager.Instance.RoomLifeTime();
            UIManager.Instance.ShowRoomInfo(DataManager.Instance.GetString(720155) + ":" + SceneManager.Instance.GoldMoreZoneValue);
        }
    }

    private void OnZoneTimeLife(CmdInfo cmd)
    {
        // Lighter than OnZoneTimer: only the remaining time is stored, and the countdown display
        // is refreshed just for single-player and team zones.
        com.game.proto.ResZoneTimeLifeMessage timerMessage = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResZoneTimeLifeMessage>(cmd.body);        
        UIManager.Instance.ZoneLifeTime = timerMessage.surplusTime;

        if (SCENETYPE.ROOM_USAGE_ONEPLAYE == SceneManager.Instance.CurSceneType || SCENETYPE.ROOM_TEAM_ZONE == SceneManager.Instance.CurSceneType)
        {
            UIManager.Instance.RoomLifeTime();
        }
    }

    private void OnResCanEnterZone(CmdInfo cmd)
    {
        // The message body is not read; receiving this reply is enough to open the team entry
        // dialog.
        UIManager.Instance.ShowZoneTeamEnter(true);
    }

    public void SendReqZoneSignup(int zoneModelID)
    {
        com.game.proto.ReqZoneSignupMessage data = new com.game.proto.ReqZoneSignupMessage();
        data.zoneModelid = zoneModelID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqZoneSignupMessage>(data, (int)data.msgID));

    }

    private void OnResZoneSignup(CmdInfo cmd)
    {
        // Only status 1 is acted on: the match type becomes ZONE, the queue panel opens with the
        // apply ID and zone model ID, and the zone panel closes. Any other status is ignored
        // without feedback.
        com.game.proto.ResZoneSignupMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResZoneSignupMessage>(cmd.body);

        long zoneApplyId = msg.zoneApplyId;
        int zoneModelID = msg.zoneModelid;

        int status = msg.status;
        if (status == 1)
        {
            UnitySingleton<DataManager>.Instance.MatchType = DataManager.MATCHTYPE.ZONE;
            UnitySingleton<UIManager>.Instance.ShowZoneQueuePanel(zoneApplyId, zoneModelID); 
            UnitySingleton<UIManager>.Instance.HideUIZonePanel();
        }        
    }

    public void SendReqZoneCancelSignup(long zoneID)
    {
        com.game.proto.ReqZoneCancelSignupMessage data = new com.game.proto.ReqZoneCancelSignupMessage();
        data.zoneApplyId = zoneID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqZoneCancelSignupMessage>(data, (int)data.msgID));
    }

    private void OnResZoneCancelSignup(CmdInfo cmd)
    {
        // Status 1 sets MatchType back to NONE and closes the queue panel, undoing what
        // OnResZoneSignup set; any other status leaves the queue state as it is and only shows a
        // localized tip.
        com.game.proto.ResZoneCancelSignupMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResZoneCancelSignupMessage>(cmd.body);
        int status = msg.status;
        if (status == 1)
        {
            UnitySingleton<DataManager>.Instance.MatchType = DataManager.MATCHTYPE.NONE;
            UnitySingleton<UIManager>.Instance.HideUIZoneQueuingPanel();
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720011));
        }
    }

    /*询问匹配的副本*/
    public void SendReqJoinZoneQueue(long playerID, long zoneApplyId)
    {
        com.game.proto.ReqJoinZoneQueueMessage data = new com.game.proto.ReqJoinZoneQueueMessage();
        data.playerid = playerID;
        data.zoneApplyId = zoneApplyId;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqJoinZoneQueueMessage>(data, (int)data.msgID));
    }

    private void OnResShowZoneReward(CmdInfo cmd)
    {
        com.game.proto.ResShowZoneRewardMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResShowZoneRewardMessage>(cmd.body);

        int zoneModelId = msg.ZoneModelID;

        // Integer division truncates, so a throughZoneTime of 65432 becomes 65 before it reaches
        // the reward UI.
        int throughZoneTime = msg.throughZoneTime/1000;
        int throughStar = msg.throughStar;
        int goldReward = 0;
        int exprienceReward = 0;
        int wishReward = 0;
        // Scans every reward line for three goods model IDs; if one ID appears twice, the later
        // entry overwrites the earlier instead of adding to it, and other IDs are left out of
        // these totals. With rewards (34050, 500) and (34052, 1200), goldReward is 500,
        // exprienceReward is 1200 and wishReward stays 0.
        for (int i = 0; i < msg.rewards.Count; i++)
        {
            if (msg.rewards[i].goodsModelId == 34050)   // 金币
            {
                goldReward = msg.rewards[i].goodsNum;
            }
            // The count for 34051 is stored as wishReward.
            if (msg.rewards[i].goodsModelId == 34051)
            {
                wishReward = msg.rewards[i].goodsNum;
            }
            if (msg.rewards[i].goodsModelId == 34052)   // 经验
            {
                exprienceReward = msg.rewards[i].goodsNum;
            }
        }

        int indexNum = msg.indexNum;
        int indexIndex = msg.index;
        long indexConsumeRewardId = msg.indexConsume.goodsModelId;
        int indexConsumeRewardNum = msg.indexConsume.goodsNum;
        // The cost of the next card flip is reduced to a type code from its goods model ID: 34050
        // gives 1, 34053 gives 2, and any other ID gives 0, while the count is passed along in
        // every case.
        int indexConsumeRewardType = 0;  //0表示不消耗，1消耗元宝 2消耗绑元
        if (indexConsumeRewardId == 34050)
        {
            indexConsumeRewardType = 1;
        }
        else if (indexConsumeRewardId == 34053)
        {
            indexConsumeRewardType = 2;
        }

        // indexNum and index are forwarded unchanged, and the duration reaches the UI already in
        // whole seconds.
        UIManager.Instance.SetZoneRewardData(indexNum, indexIndex, indexConsumeRewardType, indexConsumeRewardNum, throughStar, throughZoneTime, goldReward, exprienceReward, wishReward);

        // A stored star count only rises: a zone not yet present gets this result, and a stored 2
        // becomes 3 after a 3-star clear but stays 2 after a 1-star clear. If zoneStar is null,
        // nothing is recorded.
        if(null != DataManager.Instance.zoneStar)
        {
            if(!DataManager.Instance.zoneStar.ContainsKey(zoneModelId))
            {
                DataManager.Instance.zoneStar.Add(zoneModelId, throughStar);
            }
            else
            {
                if ((int)(DataManager.Instance.zoneStar[zoneModelId]) < throughStar)
                {
                    DataManager.Instance.zoneStar[zoneModelId] = throughStar;
                }
            }
        }
    }

    /// <summary>
    /// itemIndex chooses which card to flip; the reply handled by OnResZoneLottery carries the
    /// flipped index back.
    /// </summary>
    public void SendReqZoneLottery(int itemIndex)
    {
        com.game.proto.ReqZoneLotteryMessage data = new com.game.proto.ReqZoneLotteryMessage();
        data.itemIndex = itemIndex;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqZoneLotteryMessage>(data, (int)data.msgID));
    }

    private void OnResZoneLottery(CmdInfo cmd)
    {
        com.game.proto.ResZoneLotteryMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResZoneLotteryMessage>(cmd.body);

        long rewardId = msg.reward.goodsModelId;     //本次翻牌的奖励物品ID
        int rewardNum = msg.reward.goodsNum;         //本次翻牌的奖励物品数量
        int index = msg.index;         //本次翻开的牌的索引,从0开始
        long indexConsumeRewardId = msg.indexConsume.goodsModelId;
        int indexConsumeRewardNum = msg.indexConsume.goodsNum;
        int indexConsumeRewardType = 0;  //0表示不消耗，1消耗元宝 2消耗绑元
        // Same mapping as in OnResShowZoneReward, so both places must be changed together to keep
        // the two UI calls consistent.
        if (indexConsumeRewardId == 34050)
        {
            indexConsumeRewardType = 1;
        }
        else if (indexConsumeRewardId == 34053)
        {
            indexConsumeRewardType = 2;
        }

        // The flipped card's reward and the price of the next flip reach the UI in one call.
        UIManager.Instance.SetZoneTurnCard(rewardId, rewardNum, index, indexConsumeRewardType, indexConsumeRewardNum);
    }

    /// <summary>
    /// Sends a close request with no fields set; the reply is handled by OnZoneLotteryClose, which
    /// passes its reward list to ShowTurnAll.
    /// </summary>
    public void SendLotteryClose()
    {
        com.game.proto.ReqZoneLotteryCloseMessage data = new com.game.proto.ReqZoneLotteryCloseMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqZoneLotteryCloseMessage>(data, (int)data.msgID));
    }

    private void OnZoneLotteryClose(CmdInfo cmd)
    {
        com.game.proto.ResZoneLotteryCloseMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResZoneLotteryCloseMessage>(cmd.body);

        UIManager.Instance.ShowTurnAll(msg.rewards);     //翻开所有牌并直接结束翻牌
    }

    public void SendJoinActive(int activeID)
    {
        com.game.proto.ReqZoneActivitiesMessage request = new com.game.proto.ReqZoneActivitiesMessage();
        request.activeModelID = activeID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqZoneActivitiesMessage>(request, (int)request.msgID));
    }

    private void OnResActivitiesCountMessage(CmdInfo cmd)
    {
        com.game.proto.ResActivitiesCountsMessage info = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResActivitiesCountsMessage>(cmd.body);

        // Each count entry updates JionNum and MaxNum on the matching ActivityDatas entry; unknown
        // activity IDs are logged and skipped, not added.
        for (int i = 0; i < info.num.Count; i++)
        {
            com.game.proto.ActivitiesCount temp = info.num[i];

            if(UnitySingleton<DataManager>.Instance.ActivityDatas.ContainsKey(temp.activeModelID))
            {
                UnitySingleton<DataManager>.Instance.ActivityDatas[temp.activeModelID].JionNum=temp.activeCount;
                UnitySingleton<DataManager>.Instance.ActivityDatas[temp.activeModelID].MaxNum=temp.activeMaxCount;

                // Type 3 activities refresh their description and the gold display only when
                // isServerSend is set; for a reply to a client request this step is skipped, and
                // the activity panel is opened after the loop instead.
                if(UnitySingleton<DataManager>.Instance.ActivityDatas[temp.activeModelID].ActiveType == 3 && info.isServerSend)
                {
                    UIManager.Instance.UpdateAlchemyDesc(UnitySingleton<DataManager>.Instance.ActivityDatas[temp.activeModelID]);
                    UIManager.Instance.ShowGetGold();
                }
            }
            else
            {
                Helper.LogError("activeData not has this ID:" + temp.activeModelID);
            }
        }

        // Runs after the whole list has been applied, so the panel opens with every count already
        // updated.
        if (!info.isServerSend)
        {
            UIManager.Instance.ShowActivePanel();
        }
    }
    
    private void OnResZoneChangeMessage(CmdInfo cmd)
    {
    }
    
    private void OnResWorldBossHurtRankMessage(CmdInfo cmd)
    {
        com.game.proto.ResWorldBossHurtRankMessage data = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResWorldBossHurtRankMessage>(cmd.body);

        // The rank panel is shown first and then filled with the ranking list from the message.
        UIManager.Instance.ShowBossHurtRank();
        UIManager.Instance.ShowUpdateWorldBossHurtRank(data.bossHurtRank);
    }

    public void SendReqWorldBossExit(int curMapID)
    {
        com.game.proto.ReqWorldBossExitMessage data = new com.game.proto.ReqWorldBossExitMessage();
        data.mapID = curMapID;

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqWorldBossExitMessage>(data, (int)data.msgID));
    }

    public void SendLevelWarScene()
    {
        com.game.proto.ReqOutBattleMessage reqOutBattleMessage = new com.game.proto.ReqOutBattleMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqOutBattleMessage>(reqOutBattleMessage, (int)reqOutBattleMessage.msgID));
    }

    /// <summary>
    /// req enter guild bossScene
    /// </summary>
    public void SendReqEnterGuildZoneMessage(int zoneModelId)
    {
        com.game.proto.ReqEnterGuildZoneMessage data = new com.game.proto.ReqEnterGuildZoneMessage();
        data.zoneModelId = zoneModelId;

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqEnterGuildZoneMessage>(data, (int)data.msgID));
    }

    public void SendReqCallBossMessage(int monsterID)
    {
        com.game.proto.ReqCallBossMessage data = new com.game.proto.ReqCallBossMessage();
        data.bossModelId = monsterID;

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqCallBossMessage>(data, (int)data.msgID));
    }

    public void SendReqShowBossListMessage()
    {
        com.game.proto.ReqShowBossListMessage data = new com.game.proto.ReqShowBossListMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqShowBossListMessage>(data, (int)data.msgID));
    }

    private void OnResShowBossListMessage(CmdInfo cmd)
    {
        com.game.proto.ResShowBossListMessage data = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResShowBossListMessage>(cmd.body);

        // Matches each server entry against the guild boss list by ID with a nested scan, so the
        // work is server entries times list length. A boss with no server entry keeps its previous
        // BossState, and server IDs not in the list are ignored.
        for (int j = 0; j < data.BossInfo.Count; j++)
        {
            com.game.proto.BossInfo info = data.BossInfo[j];

            for (int i = 0; i < UnitySingleton<DataManager>.Instance.GuildBossList.Count; i++)
            {
                Guildboss boss = UnitySingleton<DataManager>.Instance.GuildBossList[i];
                if (info.boosid == boss.BossID)
                {
                    boss.BossState = info.state;
                }
            }
        }

        // The call panel opens after all states are applied, including when the server list is
        // empty.
        UIManager.Instance.ShowBossCall();
    }

    private void OnResActivitiesTimeMessage(CmdInfo cmd)
    {
        com.game.proto.ResActivitiesTimeMessage data = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResActivitiesTimeMessage>(cmd.body);

        int iSec = data.timerCount;             //倒计时
        int tipId = data.tipsIndex;        //提示语ID


        // tipsIndex is a string table ID resolved locally, and timerCount is passed to the UI
        // together with the text.
        string tip = UnitySingleton<DataManager>.Instance.GetString(tipId);

        UIManager.Instance.ShowRefTimeTip(tip, iSec);
    }
    #endregion

    #region  Lord

    //OutSideBoss
    public void OutSideBossMessage(CmdInfo cmd)
    {
        // Routes outside-boss messages by the sub-code in cmd.Param to one of three handlers; any
        // other code falls to default and is dropped.
        switch (cmd.Param)
        {
            case (int)SERVER_OUTSIDEBOSS_MESSAGE.RES_OUTSIDEBOSS_ALL_REFUSH_MESSAGE:
                {
                    OnResOutSideBossAllRefushMessage(cmd);
                    break;
                }
            case (int)SERVER_OUTSIDEBOSS_MESSAGE.RES_OUTSIDEBOSS_KILLED_MESSAGE:
                {
                    OnResOutSideBossKilledMessage(cmd);
                    break;
                }
            case (int)SERVER_OUTSIDEBOSS_MESSAGE.RES_OUTSIDEBOSS_REFUSH_MESSAGE:
                {
                    OnResOutSideBossRefushMessage(cmd);
                    break;
                }
            default: { break; }
        }
    }

    //任务
    public void OnGameTaskInfo(CmdInfo cmd)
    {
        // Same sub-code routing for task messages, but with no default case, so unlisted codes are
        // also dropped without notice.
        switch (cmd.Param)
        {
            case (int)SERVER_GAMETASK_INFO_ID.MSG_NPCTASKLIST_S: //NPC任务列表中成功
                {
                    OnNpcTaskList(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_ADD_TASK://完成接受任务
                {
                    OnAddQuset(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_NPC_TALK://NPC对话
                {
                    OnNPCTalk(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_TASK_UPDATE_VARIABLE://更新任务进度
                {
                    OnQuestUpdateVariable(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_TASK_FINSH_SUCESS://任务完成成功
                {
                    TaskFinshSucess(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_TASK_CANGET://有可领取任务
                {
                    AddCanGetTask(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_TASK_GIVEUP://放弃任务成功
                {
                    TaskGiveUp(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_TASK_REFRESH://刷新任务
                {
                    TaskRefresh(cmd);
                    break;
                }
            case (int)SERVER_GAMETASK_INFO_ID.RES_REPUTATION_INFO:
                {
                    OnReqReputationInfoMessage(cmd);
                    break;
                }
        }
    }
    #endregion
    public void OnAddRole(CmdInfo cmd)
    {
        // If the current scene has not finished initializing, the whole message is dropped, not
        // deferred, so nothing it lists is created and none of its removals are queued.
        if (!UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().bInit)
        {
            return;
        }


        com.game.proto.ResRoundObjectsMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResRoundObjectsMessage>(cmd.body);

        
        // Only drops whose playerid matches the main player are created; other drops in the
        // message are skipped.
        for (int i = 0; i < msg.goods.Count; i++)        //新增掉落物品
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID == msg.goods[i].playerid)
            {
                this.CreatDropItem(msg.goods[i]);

                UnityEngine.Vector2 vpos = new UnityEngine.Vector2(msg.goods[i].pos_x, msg.goods[i].pos_z);

                // Auto-pickup needs both auto fight and the check hotkey slot set to exactly 1;
                // otherwise the drop just stays at its position.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoFight
                    && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[(int)HOTKEY.HOTKEY_Check] == 1)
                {
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PickGoods(vpos);
                }
            }
        }
        // These drop IDs are removed at once through RoleManager and from DropList; the same IDs
        // are queued again as ROLE_End entries further down.
        for (int i = 0; i < msg.goodsIds.Count; i++)     //删除物品
        {
            MySingleton<RoleManager>.Instance.DeletRole(msg.goodsIds[i], (uint)SERVER_ROLE_TYPE.ROLE_End);

            if (DropList.ContainsKey(msg.goodsIds[i]))
            {
                DropList.Remove(msg.goodsIds[i]);
            }
        }


        for (int i = 0; i < msg.monster.Count; i++) //新增怪物
        {
            // Monsters already known by ID are skipped, so a repeated entry does not reset their
            // position, state or owner.
            if (!UnitySingleton<MonsterManager>.Instance.InMonsterList(msg.monster[i].id))
            {
                int _monstertype = (int)(SERVER_ROLE_TYPE.ROLE_Monster);
                DeserializeMonsterData(msg.monster[i], _monstertype);
                // State is applied right after creation, before the position or path is set.
                UnitySingleton<MonsterManager>.Instance.GetMonster(msg.monster[i].id).ChangeState(msg.monster[i].m_wState);

                // With a path, the monster starts at its server position and moves through the
                // destination points. Both lists must be non-empty, and destZ is read with destX's
                // indices, so it needs at least as many entries. Each target's y stays 0 because a
                // new Vector3 array starts zeroed.
                if (msg.monster[i].destX.Count != 0 && msg.monster[i].destZ.Count != 0)
                {
                    Vector3 vStart = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(msg.monster[i].m_fPosX, msg.monster[i].m_fPosZ);
                    Vector3[] vTarget = new Vector3[msg.monster[i].destX.Count];
                    for (int j = 0; j < msg.monster[i].destX.Count; j++)
                    {
                        vTarget[j].x = msg.monster[i].destX[j];
                        vTarget[j].z = msg.monster[i].destZ[j];
                    }

                    Monster temp = UnitySingleton<MonsterManager>.Instance.GetMonster(msg.monster[i].id);


                    // A null lookup returns from the whole handler, so later monsters and every
                    // later section of this message, including the final ClearRoleList call, are
                    // skipped.
                    if (temp == null)
                        return;

                    temp.MoveByMsg(vStart, vTarget);
                    temp.SetMonsterOwner(msg.monster[i].ownerName, msg.monster[i].ownerID);
                }
                else
                {
                    // Without a path, the monster is placed directly at its server position.
                    Vector3 vStart = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(msg.monster[i].m_fPosX, msg.monster[i].m_fPosZ);

                    Monster temp = UnitySingleton<MonsterManager>.Instance.GetMonster(msg.monster[i].id);

                    if (temp == null)
                        return;
                    temp.SetPosition(vStart);
                    temp.SetMonsterOwner(msg.monster[i].ownerName, msg.monster[i].ownerID);
                }
            }
        }
        for (int i = 0; i < msg.npcs.Count; i++)//新增NPC
        {
            if (!UnitySingleton<MonsterManager>.Instance.InMonsterList(msg.npcs[i].npcId))
            {
                // The NPC's role type comes from its monster table row when one exists and
                // otherwise falls back to ROLE_NPC; either way the NPC is created through the
                // monster path and stored in MonsterManager.
                MonsterBase modelInfo = UnitySingleton<DataManager>.Instance.GetMonster(msg.npcs[i].npcModelId);

                if (modelInfo != null)
                    DeserializeMonsterData(UnitySingleton<DataManager>.Instance.MonsterAttribute(msg.npcs[i]), modelInfo.NPCType);
                else
                    DeserializeMonsterData(UnitySingleton<DataManager>.Instance.MonsterAttribute(msg.npcs[i]), (int)(SERVER_ROLE_TYPE.ROLE_NPC));

                Vector3 vStart = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(msg.npcs[i].x, msg.npcs[i].z);

                UnitySingleton<MonsterManager>.Instance.GetMonster(msg.npcs[i].npcId).SetPosition(vStart);
            }
       

        }

        for (int i = 0; i < msg.players.Count; i++) //新增玩家
        {
            Helper.LogError("添加玩家 " + msg.players[i].id);
            // Players already known skip creation but still reach the RoundPlayer registration
            // below.
            if (!UnitySingleton<PlayerManager>.Instance.InPlayerList(msg.players[i].id))
            {
                DeserializePlayerData(msg.players[i]);

                Player temP = UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.players[i].id);

                // In the city war scene, each newly created player's name color is updated with an
                // empty string and 10.
                if (SCENETYPE.ROOM_USAGE_CityWAR == SceneManager.Instance.CurSceneType && temP != null)
                {
                    temP.UpdateNameColor(string.Empty, 10);
                }


                if (temP != null)
                {
                    // An animation is chosen only when FightState is not 2: a match on
                    // CONST.iCollection gives ACT_SHOU, a match on CONST.iMountState gives
                    // ACT_JUMP, and anything else gives ACT_STAND. With FightState 2, the current
                    // animation is left as it is.
                    if (temP.FightState != 2)
                    {
                        Helper.LogError("玩家当前的状态：" + msg.players[i].state);

                        if (MySingleton<Helper>.Instance.IsState(CONST.iCollection, msg.players[i].state))
                        {
                            temP.ChangeState((int)(ACTION_NAME.ACT_SHOU));
                        }
                        else if (MySingleton<Helper>.Instance.IsState(msg.players[i].state, CONST.iMountState))
                        {
                            temP.ChangeState((int)(ACTION_NAME.ACT_JUMP));

                        }
                        else
                        {
                            temP.ChangeState((int)(ACTION_NAME.ACT_STAND));
                        }


                    }

                    // isRun 1 starts movement along the message's direction toward the converted
                    // position; any other value places the player there directly. Both cases then
                    // reposition the fly sprite.
                    if (msg.players[i].isRun == 1)
                    {
                        Vector3 vTarget = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(msg.players[i].x, msg.players[i].z);
                        temP.MoveByMsg(new Vector3(msg.players[i].dir_x, 0, msg.players[i].dir_z), vTarget);
                        temP.SetFlySpritePos();
                    }
                    else
                    {
                        Vector3 vStart = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(msg.players[i].x, msg.players[i].z);
                        temP.SetPosition(vStart);
                        temP.SetFlySpritePos();
                    }
                }

                // The light list is shown half a second later by ShowLightCreatModel, and only if
                // the player still exists and has a model by then.
                StartCoroutine(ShowLightCreatModel(msg.players[i].id));
            }

            // RoundPlayer keeps the first attribute object seen for an ID; later messages do not
            // replace it.
            if(!UnitySingleton<MonsterManager>.Instance.RoundPlayer.ContainsKey(msg.players[i].id))
            {
                UnitySingleton<MonsterManager>.Instance.RoundPlayer.Add(msg.players[i].id, msg.players[i]);
            }
            
        }

        // Effect positions are converted from x and y, not from x and z as for roles.
        for (int i = 0; i < msg.effects.Count; ++i)
        {
            Vector3 position = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(msg.effects[i].x, msg.effects[i].y);
            // Transfer effects look up their TransfInfo and pass its TranEffectID with play
            // unchanged; a missing entry returns from the whole handler, as in the monster case.
            // Other effects pass play divided by 1000 as a float, so 2500 becomes 2.5.
            if (msg.effects[i].isTrans == true)
            {
                TransfInfo modeInfo = UnitySingleton<DataManager>.Instance.GetTransfInfo(msg.effects[i].effectModelId);
                if (modeInfo == null) return;

                UnitySingleton<EffectManager>.Instance.PlayServerEffect(msg.effects[i].effectId, msg.effects[i].effectModelId, modeInfo.TranEffectID, position, msg.effects[i].play, 0, true, msg.effects[i].isTrans);
            }
            else
            {
                UnitySingleton<EffectManager>.Instance.PlayServerEffect(msg.effects[i].effectId, 0, msg.effects[i].effectModelId, position, msg.effects[i].play / 1000.0f, 0.0f, true, msg.effects[i].isTrans);
            }
        }

        // Player, monster, NPC and drop removals are not applied here; each becomes an AroundRole
        // entry with its type on m_DelRoleList, and ClearRoleList is called once after all
        // sections.
        for (int i = 0; i < msg.playerIds.Count; i++)//删除玩家
        {
            AroundRole _roundrole = new AroundRole();
            _roundrole.type = (uint)SERVER_ROLE_TYPE.ROLE_Player;
            _roundrole.id = msg.playerIds[i];

            Helper.LogError("删除玩家 " + msg.playerIds[i]);

            MySingleton<RoleManager>.Instance.m_DelRoleList.Add(_roundrole);

            // The player is also removed from RoundPlayer when present there.
            if (UnitySingleton<MonsterManager>.Instance.RoundPlayer.Count > 0 && UnitySingleton<MonsterManager>.Instance.RoundPlayer.ContainsKey(msg.playerIds[i]))
            {
                UnitySingleton<MonsterManager>.Instance.RoundPlayer.Remove(msg.playerIds[i]);
            }
            
        }

        for (int i = 0; i < msg.monstersIds.Count; i++)//删除怪物
        {
            AroundRole _roundrole = new AroundRole();
            _roundrole.type = (uint)SERVER_ROLE_TYPE.ROLE_Monster;
            _roundrole.id = msg.monstersIds[i];

            MySingleton<RoleManager>.Instance.m_DelRoleList.Add(_roundrole);
        }

        for (int i = 0; i < msg.npcIds.Count; i++)//删除NPC
        {
            AroundRole _roundrole = new AroundRole();
            // NPCs are queued with the monster type because they were created through
            // MonsterManager above.
            _roundrole.type = (uint)SERVER_ROLE_TYPE.ROLE_Monster;
            _roundrole.id = msg.npcIds[i];

            MySingleton<RoleManager>.Instance.m_DelRoleList.Add(_roundrole);
        }

        for (int i = 0; i < msg.goodsIds.Count; i++)
        {
            AroundRole _roundrole = new AroundRole();
            _roundrole.type = (uint)SERVER_ROLE_TYPE.ROLE_End;
            _roundrole.id = msg.goodsIds[i];

            MySingleton<RoleManager>.Instance.m_DelRoleList.Add(_roundrole);
        }

        // Server effects are destroyed directly by ID instead of being queued.
        for (int i = 0; i < msg.effectIds.Count; ++i)
        {
            UnitySingleton<EffectManager>.Instance.DestoryServerEffect(msg.effectIds[i]);
        }

        for (int i = 0; i < msg.magics.Count;i++)
        {
            Vector3 position = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(msg.magics[i].x, msg.magics[i].y);
            // The skill definition is fetched by model ID and level, and only its effects flagged
            // with Dimianmofa 1 are played.
            SkillModel infoSkill = UnitySingleton<DataManager>.Instance.GetSkillByID(msg.magics[i].skillModelId, msg.magics[i].skillLevel);
            
            for (int j = 0; j < infoSkill.skillEffects.Count; ++j)
            {
                if (infoSkill.skillEffects[j].Dimianmofa == 1)
                {
                    // When either hide setting is on, effects cast by anyone other than the main
                    // player are skipped; the main player's own effects are still shown.
                    if ((LocalSetting.SysSetting.HideOtherEffect || LocalSetting.SysSetting.HideNotFriend) && msg.magics[i].personId != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
                        continue;
                    // The very long duration keeps the effect playing until DestoryServerEffect is
                    // called for its magicid, as in the loop below.
                    UnitySingleton<EffectManager>.Instance.PlayServerEffect(msg.magics[i].magicid, 0, infoSkill.skillEffects[j].EffectID, position, 9999999.0f, infoSkill.skillEffects[j].DelayTime);
                }
            }
        }

        for (int i = 0; i < msg.magicIds.Count; ++i)
        {
            UnitySingleton<EffectManager>.Instance.DestoryServerEffect(msg.magicIds[i]);
        }

        // Runs last, after every removal section has added its entries to m_DelRoleList.
        MySingleton<RoleManager>.Instance.ClearRoleList();
         
    }

    void DeserializePlayerData(com.game.proto.PlayerAttribute edata)
    {
        // SetOtherPlayerData creates the player and fills its base info and, for other players,
        // the equipment snapshot before CreateModel is called.
        SetOtherPlayerData(edata);
        UnitySingleton<PlayerManager>.Instance.GetPlayer(edata.id).CreateModel();
    }

    void DeserializeMonsterData(com.game.proto.MonsterAttribute edata, int mtype)
    {
        // The monster is registered first; its model is then built through ShowCreateMonsterEffect
        // in single-player and team zones, or directly everywhere else.
        UnitySingleton<MonsterManager>.Instance.CreateMonster(edata.id, edata, mtype);

        if (SCENETYPE.ROOM_USAGE_ONEPLAYE == SceneManager.Instance.CurSceneType || SCENETYPE.ROOM_TEAM_ZONE == SceneManager.Instance.CurSceneType)
        {
            StartCoroutine(ShowCreateMonsterEffect(edata, mtype));
        }
        else
        {
            UnitySingleton<MonsterManager>.Instance.GetMonster(edata.id).CreateModel();
        }
    }

    /// <summary>
    /// Unity runs a coroutine up to its first yield inside StartCoroutine, so the model is created
    /// during that call and the coroutine then ends at once.
    /// </summary>
    IEnumerator ShowCreateMonsterEffect(com.game.proto.MonsterAttribute edata, int mtype)
    {
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(edata.id);

        if (monster != null)
        {
            monster.CreateModel();
        }

        yield break;
    }

    void CreatDropItem(com.game.proto.DropGoodsAttribute msg)
    {
        Goods goods = new Goods();
        // Info is set before registering; if the ID is already in DropList, the earlier Goods
        // object stays there, but CreateDrop is still called with the new one.
        goods.SetBaseInfo(msg);

        if (!DropList.ContainsKey(msg.goodid))
        {
            DropList.Add(msg.goodid, goods);
        }

        UnitySingleton<GoodsManager>.Instance.CreateDrop(msg.goodid, msg.pos_x, msg.pos_z, goods);
    }

    void SetOtherPlayerData(com.game.proto.PlayerAttribute data)
    {
        UnitySingleton<PlayerManager>.Instance.CreatePlayer(data.id);
        UnitySingleton<PlayerManager>.Instance.GetPlayer(data.id).SetBaseInfo(data);

        // The equipment snapshot is applied only to players other than the main player.
        if (!UnitySingleton<PlayerManager>.Instance.IsMainPlayer(data.id))
        {
            UnitySingleton<PlayerManager>.Instance.GetPlayer(data.id).DeserializeEquipQuick(data.playerEquipmentSnapshot);
        }
    }

    public void SetRoleBaseProperty(CmdInfo cmds)
    {
        InsideDelegate();
        com.game.proto.ResRoleBasepropertyMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResRoleBasepropertyMessage>(cmds.body);
        // The player is created from the message's ID, and isbasedata is set before SetBaseInfo
        // fills in the fields.
        UnitySingleton<PlayerManager>.Instance.CreatePlayer(msg.playerAttribute.id);
        isbasedata = true;
        UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.playerAttribute.id).SetBaseInfo(msg);

        Player temP = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();

        // Fight data stored earlier in playerfightdata is applied only when both it and the main
        // player exist, and it is cleared afterward so it is applied once. If it is absent, this
        // whole block, including the statistics call, is skipped.
        if (temP != null && playerfightdata != null)
        {
            temP.SetFightBaseInfo(playerfightdata);
            playerfightdata = null;

            // The defaults 1 and "1" are reported for cross-server play or when no server was
            // chosen; only a chosen normal server overrides them.
            int serverid = 1;
            string servername = "1";
            if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
            {
                //跨服
            }
            else if (UnitySingleton<GameApp>.Instance.ChoseServerInfo != null)
            {
                //普通服
                serverid = UnitySingleton<GameApp>.Instance.ChoseServerInfo.id;
                servername = UnitySingleton<GameApp>.Instance.ChoseServerInfo.name;
            }

            UnitySingleton<AllSDKManager>.Instance.AddStatistics(msg.playerAttribute.id, msg.playerAttribute.name, msg.playerAttribute.level, serverid, servername, temP.myTrade.szFamilyName);

            //请求FaceBook活动信息
            UnitySingleton<AllSDKManager>.Instance.GetReqFaceBookActivityInfo();
        }

        // Hotkeys from the message are applied and the mount request is sent whether or not the
        // fight data block ran.
        OnSetHotkey(msg.hotkeyStr);
        
        sendmountask();
    }

    public void SetRoleEquipentInfo(CmdInfo cmds)
    {
        com.game.proto.ResRoleEquipentListMessage msgequip = ProtobufSerializer.Instance.protobufDeserToObject<com.game.proto.ResRoleEquipentListMessage>(cmds.body);
        //角色装备
        if (UnitySingleton<PlayerManager>.Instance.GetPlayer(msgequip.playerid) != null)
        {
            // Everything, including the follow-up requests, runs only if the player for
            // msgequip.playerid already exists; equipment is set before CreateModel is called.
            UnitySingleton<PlayerManager>.Instance.GetPlayer(msgequip.playerid).DeserializeEquipment(msgequip);
            UnitySingleton<PlayerManager>.Instance.GetPlayer(msgequip.playerid).CreateModel();

            // These requests go out on every equipment list that reaches an existing player, not
            // only the first one.
            SendPackageAsk();
            //VIP信息
            SendTopLvevlAsk();
            //发送VIP的次数信息
            SendVipTimes();

            SendReqGetOriginalBusiness();
        }
    }

    //处理每日团购
    void ClearGroupBuyData()
    {
        // Both purchase lists have curTimes and totalTimes reset to 0, while the entries
        // themselves stay in place.
        int count = UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy.Count;
        for(int i = 0; i < count; ++i)
        {
            UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].curTimes = 0;
            UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy[i].totalTimes = 0;
        }

        count = UnitySingleton<DataManager>.Instance.gPurchaseGroupPay.Count;
        for(int i = 0; i < count; ++i)
        {
            UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].curTimes = 0;
            UnitySingleton<DataManager>.Instance.gPurchaseGroupPay[i].totalTimes = 0;
        }
    }
    
    IEnumerator ShowLightCreatModel(long id)
    {
        // The half-second wait comes before any lookup, so a player removed in the meantime is
        // caught by the null check below.
        yield return new WaitForSeconds(0.5f);   

		Player iplayer = UnitySingleton<PlayerManager>.Instance.GetPlayer(id);

		if(iplayer == null)
		{
			yield break;
		}

        // Without a model, the light list is not shown and no retry is made.
        if (!iplayer.HasModel)
        {
            yield break;
        }

        if (iplayer != null)
        {
            iplayer.ShowLightList();
        }

    }

}
