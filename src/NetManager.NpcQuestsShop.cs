/*
 * Handles server replies and builds client requests for NPC clicks, quests, progress bars, shops,
 * character deletion and guild messages. Each reply handler takes a CmdInfo and deserializes its
 * body with ProtobufSerializer into a typed Res message. It then pushes the data into the
 * singleton managers (QuestManager, UIManager, DataManager, PlayerManager) and refreshes the
 * matching UI. Request methods fill a Req message and send it through GetGameNet(). OnGameShopInfo
 * and OnUnion route on cmd.Param to private handlers. Quest state lives in QuestManager's
 * NowQuestList, QuestCanGetList and the listTofindGet and listTofindSend tables, which several
 * handlers here change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game.proto;
using com.game;
using UnityEngine.SceneManagement;
using System.Linq;
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    /// <summary>
    /// Applies a slot-unlock reply. A bagType of 0 updates the main player's own bag, 1 and 3 go to
    /// the storage UI, and any other value is ignored.
    /// </summary>
    private void OnUnlockBoxSucess(CmdInfo cmd)
    {
        ResUnlockBoxSucessMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResUnlockBoxSucessMessage>(cmd.body);
        switch (msg.bagType)
        {
            case 0:
                // The unlock countdown is cleared because the slot it was counting toward is now
                // open.
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime = 0;
                // PosIndex is zero-based, so the new capacity is PosIndex + 1. For example,
                // PosIndex 29 passes 30 to UpBoxLock and sets MaxPackegItem to 30.
                UnitySingleton<UIManager>.Instance.GetUIPapkage().UpBoxLock(1, msg.PosIndex + 1);
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MaxPackegItem = msg.PosIndex + 1;
                // The full-bag tip is hidden only when PackegIsFull reports false under the raised
                // capacity. If the bag is still full, the tip stays as it was.
                if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegIsFull())
                {
                    UnitySingleton<UIManager>.Instance.ShowPackageTips(false);
                }
                break;
            case 1:
            case 3:
                UnitySingleton<UIManager>.Instance.StorageUnlockBoxSucess(msg);
                break;
        }
    }
    /// <summary>
    /// Asks the server for the guild task list. Nothing is sent while the main player's
    /// myTrade.tradeID is 0.
    /// </summary>
    public void SendAakTradeQuest()
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID == 0)
        { return; }
        ReqGuildTasksMessage msg = new ReqGuildTasksMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqGuildTasksMessage>(msg, (int)msg.msgID));

    }
    /// <summary>
    /// Chooses which click request to send when the player touches an object. A null object or any
    /// non-Monster is ignored. Only monsters whose quest type from DataManager is 0 are handled;
    /// the rest are only logged. Distances are measured between localPosition values.
    /// </summary>
    public void TouchNPC(BaseObject obj)
    {
        if (obj != null)
        {
            if (obj is Monster)
            {
                if (UnitySingleton<DataManager>.Instance.GetMonsterQuestType(obj.OrgName) == 0)
                {
                    MonsterBase monster = UnitySingleton<DataManager>.Instance.GetMonster(obj.OrgName);
                    // NPCType 6 splits by scene. In the mining scene the click goes through
                    // SendTouchNPC. In any other scene the click depends on the IndexID and on the
                    // running quests.
                    if (monster.NPCType == 6)
                    {
                        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
                        {
                            // The player turns toward the object only when the mining residue
                            // count is positive and the two are more than 0.3 apart. The click
                            // below is sent in every case within this scene.
                            if (UnitySingleton<UIManager>.Instance.GetMiningResidue().Num > 0 && Vector3.Distance(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition, obj.transform.localPosition) > 0.3f)
                            {
                                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.LookAt(obj.transform.localPosition);

                            }
                            // Because the scene is mining here, SendTouchNPC sends typeID 6.
                            SendTouchNPC(obj.ID);
                        }
                        else
                        {
                            // For these five IndexID values, a click with typeID 11 is sent
                            // directly instead of through SendTouchNPC. If the same OrgName is
                            // also tracked by a running quest, the check below sends a second
                            // click with typeID 0 for the same touch.
                            if (((Monster)obj).IndexID == 200005 || ((Monster)obj).IndexID == 200006 || ((Monster)obj).IndexID == 200007 || ((Monster)obj).IndexID == 200008 || ((Monster)obj).IndexID == 200009)//刷采集怪的点
                            {
                                ReqNpcClickMessage msgreq = new ReqNpcClickMessage();
                                msgreq.npcID = obj.ID;
                                msgreq.typeID = 11;
                                GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqNpcClickMessage>(msgreq, (int)msgreq.msgID));
                            }
                            // For every other NPCType 6 object, a click goes out only while some
                            // in-progress quest tracks this OrgName.
                            if (isInTaskGather(obj.OrgName))
                            {
                                SendTouchNPC(obj.ID);
                            }
                        }
                    }
                    else if (monster.NPCType == 10)
                    {
                        // NPCType 10 sends a plain click and does not change either object's
                        // transform.
                        SendTouchNPC(obj.ID);
                    }
                    else
                    {
                        // For the remaining NPC types, the click is sent first. Then, if the NPC
                        // is more than 0.2 away, its y is set to the player's y before LookAt.
                        // Because both points share the same height, the turn stays horizontal.
                        SendTouchNPC(obj.ID);
                        if (Vector3.Distance(obj.transform.localPosition, UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition) > 0.2f)
                        {
                            obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition.y, obj.transform.localPosition.z);
                            obj.transform.LookAt(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition);
                        }
                    }
                }
                else
                {
                    Helper.Log("this monster [" + obj.OrgName + "] NewQuestNpc NotEquals 0.");
                }
            }
        }
    }
    /// <summary>
    /// Sends a click for the given object ID. The typeID is 6 in the mining scene and 0 in every
    /// other scene, so callers in the mining branch of TouchNPC get 6.
    /// </summary>
    public void SendTouchNPC(long id)
    {
            ReqNpcClickMessage msgreq = new ReqNpcClickMessage();
            msgreq.npcID = id;
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
            {
                msgreq.typeID = 6;
            }
            else
            {
                msgreq.typeID = 0;
            }
            GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqNpcClickMessage>(msgreq, (int)msgreq.msgID));
    }
    /// <summary>
    /// Scans NowQuestList in order and returns true at the first quest in the QuestState_Going
    /// state whose m_mQuestVariable has name as a key. It returns false when no quest matches,
    /// including when the list is empty.
    /// </summary>
    private bool isInTaskGather(string name)
    {
        for (int i = 0; i < UnitySingleton<QuestManager>.Instance.NowQuestList.Count; ++i)
        {
            if (UnitySingleton<QuestManager>.Instance.NowQuestList[i].mQuestState == QUESTSTATE.QuestState_Going)
            {
                if (UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_mQuestVariable.ContainsKey(name))
                {
                    return true;
                }
            }
        }
        return false;


    }
    /// <summary>
    /// Passes the NPC service list straight to the NPC dialog UI. Setting msg to null only drops
    /// this method's local reference.
    /// </summary>
    private void OnNPCTalk(CmdInfo cmd)
    {
        ResNpcServicesMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResNpcServicesMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.ShowNewNpcTalk(msg);
        msg = null;
    }
    /// <summary>
    /// Logs how many permise entries changed, then hands the whole message to
    /// QuestManager.UpdateQuestValue, which applies the new values.
    /// </summary>
    private void OnQuestUpdateVariable(CmdInfo cmd)
    {
        ResTaskChangeMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResTaskChangeMessage>(cmd.body);
        Helper.LogError("任务达成项目数量:    " + msg.taskChanged.permise.Count);
        UnitySingleton<QuestManager>.Instance.UpdateQuestValue(msg);



    }
    /// <summary>
    /// Handles a completed quest. The quest is looked up with RebackQuest before SubmitQuest is
    /// called, so the first-charge check sees the quest as QuestManager held it before submission.
    /// </summary>
    public void TaskFinshSucess(CmdInfo cmd)
    {

        ResTaskFinshMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResTaskFinshMessage>(cmd.body);
        Quest havequest = UnitySingleton<QuestManager>.Instance.RebackQuest(msg.q_taskid, msg.q_chapter);
        if (havequest!=null)
        {
            Helper.LogError("这个任务的类型" + havequest.showfristpay);
            // The charge UI opens only when the quest's showfristpay is 1 and isPayYet() returns
            // false. A missing quest skips this check but still goes through the steps below.
            if (havequest.showfristpay == 1 && !isPayYet())
            {
                UnitySingleton<UIManager>.Instance.ShowUIChargeAction();
            }

        }
        // After submission, a sound plays, the completion banner shows, the tracker is redrawn,
        // and the guide is fired with chapter first and task ID second, in that order.
        UnitySingleton<QuestManager>.Instance.SubmitQuest(msg.q_taskid, msg.q_chapter);
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_jiequernwu");
        UnitySingleton<UIManager>.Instance.ShowQusetComplete();
        UnitySingleton<UIManager>.Instance.ShowQuestTrack();
        UnitySingleton<UIManager>.Instance.OnGuide(GuideTriggerType.FinishTaskReally, msg.q_chapter, msg.q_taskid);
        // Activity quests (type 2) are also dropped from the activity UI data through the same
        // ActivityQuestGiveUp call that the give-up handler uses.
        if (msg.type == 2)//活动
        {

            UnitySingleton<UIManager>.Instance.ActivityQuestGiveUp(msg.q_chapter, msg.q_taskid);//其实就是移除掉数据

        }
        // Type 3 quests are passed to SucessTradeQuest as a new Quest holding only chapter and id.
        if (msg.type == 3)
        {
            Quest quest = new Quest(msg.q_chapter);
            quest.GroupID = msg.q_chapter;
            quest.m_nQuestID = msg.q_taskid;
            SucessTradeQuest(quest);
        }
    }
    /// <summary>
    /// Handles a given-up quest. The Quest object is fetched before SubmitQuest runs. When it is
    /// found, it is put back in the can-get list through AddCanGetQuestByGiveUp so it can be
    /// accepted again.
    /// </summary>
    public void TaskGiveUp(CmdInfo cmd)
    {
        Helper.LogError("放弃任务");
        ResTaskGiveUpMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResTaskGiveUpMessage>(cmd.body);
        Quest quest = UnitySingleton<QuestManager>.Instance.GetQuestByID(msg.q_taskid, msg.q_chapter);
        if (quest != null)
        {
            UnitySingleton<QuestManager>.Instance.AddCanGetQuestByGiveUp(quest);
        }
        // The tracker entry is removed, and SubmitQuest is called with the same arguments as on
        // completion before the tracker is redrawn.
        UnitySingleton<UIManager>.Instance.DelQuestTrack(msg.q_taskid, msg.q_chapter);
        UnitySingleton<QuestManager>.Instance.SubmitQuest(msg.q_taskid, msg.q_chapter);
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_jiequernwu");
        UnitySingleton<UIManager>.Instance.ShowQuestTrack();

        if (msg.q_tasktype == 2)//活动
        {
            UnitySingleton<UIManager>.Instance.ActivityQuestGiveUp(msg.q_chapter, msg.q_taskid);
        }
        // Type 3 goes to GiveupTradeQuest and skips ReShowQuest. Every other type, including type
        // 2, ends with ReShowQuest.
        if (msg.q_tasktype == 3)//声望任务
        {
            Quest quest1 = new Quest(msg.q_chapter);
            quest1.GroupID = msg.q_chapter;
            quest1.m_nQuestID = msg.q_taskid;
            GiveupTradeQuest(quest);
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ReShowQuest();
        }


    }
    /// <summary>
    /// Updates the Quality and Multiple of an existing quest in place and refreshes its activity
    /// UI. An unknown chapter and task pair is ignored without any message.
    /// </summary>
    public void TaskRefresh(CmdInfo cmd)
    {
        ResDailyTasksRefreshMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResDailyTasksRefreshMessage>(cmd.body);
        Quest quest = UnitySingleton<QuestManager>.Instance.GetQuestByID(msg.q_taskid, msg.q_chapter);
        if (quest != null)
        {
            quest.Quality = msg.q_quality;
            quest.Multiple = msg.q_multiple;

            UnitySingleton<UIManager>.Instance.ActivityQuestRefresh(quest);
        }

    }
    /// <summary>
    /// Handles an accepted quest. The tracker entry for this chapter and task is removed before
    /// AddQuest is called with true, and the accept banner follows.
    /// </summary>
    private void OnAddQuset(CmdInfo cmd)
    {
        ResTaskAcceptMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResTaskAcceptMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.DelQuestTrack(msg.taskInfo.taskModel.q_taskid, msg.taskInfo.taskModel.q_chapter);
        UnitySingleton<SoundManager>.Instance.PlaySound("ui_tishi");
        UnitySingleton<QuestManager>.Instance.AddQuest(msg.taskInfo, true);
        UnitySingleton<UIManager>.Instance.ShowQuestAccept();
        // For activity quests, daylyTaskacceptcount goes up by one even when GetQuestByID returns
        // null. Only the ChangeQuestState UI call needs the found quest.
        if (msg.taskInfo.taskModel.q_task_type == 2)//活动
        {
            Quest quest = UnitySingleton<QuestManager>.Instance.GetQuestByID(msg.taskInfo.taskModel.q_taskid, msg.taskInfo.taskModel.q_chapter);
            UnitySingleton<QuestManager>.Instance.daylyTaskacceptcount += 1;
            if (quest != null)
            {
                UnitySingleton<UIManager>.Instance.ChangeQuestState(quest);
            }
        }
        // Type 3 quests are also registered through AddTradeQuest, but only when the lookup finds
        // them.
        if (msg.taskInfo.taskModel.q_task_type == 3)
        {
            Quest quest = UnitySingleton<QuestManager>.Instance.GetQuestByID(msg.taskInfo.taskModel.q_taskid, msg.taskInfo.taskModel.q_chapter);
            if (quest != null)
                AddTradeQuest(quest);
        }
    }
    /// <summary>
    /// Merges the server's task lists into QuestManager. Main, branch, other and reputation tasks
    /// are added with AddQuest, and the receivable main and branch tasks are added with
    /// AddCanGetQuest, without clearing anything first. The daily and guild sections clear and
    /// refresh their own data only when their lists carry entries, so an empty section leaves the
    /// existing data untouched.
    /// </summary>
    public void OnNpcTaskList(CmdInfo cmd)
    {
        ResTaskListMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResTaskListMessage>(cmd.body);
        int questcount = msg.mainTasks.Count; //主线任务
        int i;
        for (i = 0; i < questcount; ++i)
        {
            UnitySingleton<QuestManager>.Instance.AddQuest(msg.mainTasks[i]);
        }
        questcount = msg.branchTasks.Count;//支线任务
        int j;
        for (j = 0; j < questcount; ++j)
        {
            UnitySingleton<QuestManager>.Instance.AddQuest(msg.branchTasks[j]);
        }

        questcount = msg.otherTasks.Count;// 其他
        int l;
        for (l = 0; l < questcount; ++l)
        {
            UnitySingleton<QuestManager>.Instance.AddQuest(msg.otherTasks[l]);
        }

        questcount = msg.reputationTasks.Count;//  声望卡
        int k;
        for (k = 0; k < questcount; ++k)
        {
            UnitySingleton<QuestManager>.Instance.AddQuest(msg.reputationTasks[k]);
        }

        questcount = msg.mainTasksCanRecv.Count;            //可领取的主线
        int kk;
        for (kk = 0; kk < questcount; ++kk)
        {
            UnitySingleton<QuestManager>.Instance.AddCanGetQuest(msg.mainTasksCanRecv[kk]);
        }

        questcount = msg.branchTasksCanRecv.Count;          //可领取的支线
        int kkk;
        for (kkk = 0; kkk < questcount; ++kkk)
        {
            UnitySingleton<QuestManager>.Instance.AddCanGetQuest(msg.branchTasksCanRecv[kkk]);
        }

        //活动
        int dailyTasksCount = msg.dailyTasks.Count;
        int dailyTasksCanRecvCount = msg.dailyTasksCanRecv.Count;
        // The accept count is replaced only if either daily list has entries. A message with both
        // daily lists empty keeps the current count.
        if (dailyTasksCount != 0 || dailyTasksCanRecvCount != 0)
            UnitySingleton<QuestManager>.Instance.daylyTaskacceptcount = msg.daylyTaskacceptcount;//可以接取的
        for (int kkkk = 0; kkkk < dailyTasksCount; kkkk += 1)
        {
            UnitySingleton<QuestManager>.Instance.AddQuest(msg.dailyTasks[kkkk]);
        }
        // Old activity can-get entries are removed only when new ones arrive. This way the
        // incoming list replaces them instead of being appended next to stale entries.
        if (dailyTasksCanRecvCount != 0)
            RemoveCanGetList(EQuestType.QUESTTYPE_ACTIVE);
        for (int kkkkk = 0; kkkkk < dailyTasksCanRecvCount; kkkkk += 1)
        {
            UnitySingleton<QuestManager>.Instance.AddCanGetQuest(msg.dailyTasksCanRecv[kkkkk]);
        }
        //活动（特殊处理）
        if (dailyTasksCount != 0 || dailyTasksCanRecvCount != 0)
            UnitySingleton<UIManager>.Instance.ActivityQuestDataSet();

        //工会任务
        dailyTasksCount = msg.guildTasks.Count;
        dailyTasksCanRecvCount = msg.guildTasksCanRecv.Count;
        // Active trade-type quests are cleared only when guildTasks is non-empty, and the new ones
        // are then added. An empty guildTasks keeps the current trade quests.
        if (dailyTasksCount != 0)
            UnitySingleton<QuestManager>.Instance.ClearQuestByType(EQuestType.QUESTTYPE_TRADE);
        for (int m = 0; m < dailyTasksCount; m++)
        {
            UnitySingleton<QuestManager>.Instance.AddQuest(msg.guildTasks[m]);
        }
        // Trade-type can-get entries are likewise replaced only when guildTasksCanRecv has
        // entries.
        if (dailyTasksCanRecvCount != 0)
            RemoveCanGetList(EQuestType.QUESTTYPE_TRADE);
        for (int mm = 0; mm < dailyTasksCanRecvCount; mm += 1)
        {
            UnitySingleton<QuestManager>.Instance.AddCanGetQuest(msg.guildTasksCanRecv[mm]);
        }
        //工会特殊处理
        if (dailyTasksCount != 0 || dailyTasksCanRecvCount != 0)
        {
            // The quest panel and tracker are redrawn only when either guild list carried entries.
            UnitySingleton<UIManager>.Instance.ReShowQuest();
            UnitySingleton<UIManager>.Instance.ShowQuestTrack();
        }
    }

    /// <summary>
    /// Stores an NPC name for path-finding as chapter, then taskId, then name. When isGet is true
    /// it stores the end NPC's name in listTofindSend; when false it stores the begin NPC's name in
    /// listTofindGet. An existing pair is overwritten, and a new chapter gets a fresh inner
    /// dictionary.
    /// </summary>
    public void SetRoleQuest(bool isGet, TaskInfo taskinfo)
    {
        int chapter = taskinfo.taskModel.q_chapter;
        int taskId = taskinfo.taskModel.q_taskid;
        if (isGet == true)
        {
            // If DataManager has no monster for the end NPC, name stays empty, but the entry is
            // still written.
            string name = string.Empty;
            if (UnitySingleton<DataManager>.Instance.GetMonster(taskinfo.taskModel.q_endnpc) != null)
            {
                name = UnitySingleton<DataManager>.Instance.GetMonster(taskinfo.taskModel.q_endnpc).Name;
            }
            // SigleDic is used only when the chapter is not yet a key. Otherwise it is discarded
            // unused.
            Dictionary<int, string> SigleDic = new Dictionary<int, string>();
            if (UnitySingleton<QuestManager>.Instance.listTofindSend.ContainsKey(chapter))
            {
                if (UnitySingleton<QuestManager>.Instance.listTofindSend[chapter].ContainsKey(taskId))
                {
                    UnitySingleton<QuestManager>.Instance.listTofindSend[chapter][taskId] = name;
                }
                else
                {
                    UnitySingleton<QuestManager>.Instance.listTofindSend[chapter].Add(taskId, name);
                }
            }
            else
            {
                SigleDic.Add(taskId, name);
                UnitySingleton<QuestManager>.Instance.listTofindSend.Add(chapter, SigleDic);
            }
        }
        else
        {
            MonsterBase monsterBase = UnitySingleton<DataManager>.Instance.GetMonster(taskinfo.taskModel.q_beginnpc);
            // A missing begin NPC logs an error and returns before any entry is written, so that
            // task has no path-finding target in listTofindGet.
            if (monsterBase == null)
            {
                Helper.LogError("找不到寻路目标:" + taskinfo.taskModel.q_beginnpc);
                return;
            }
            string name = monsterBase.Name;
            Dictionary<int, string> SigleDic = new Dictionary<int, string>();
            if (UnitySingleton<QuestManager>.Instance.listTofindGet.ContainsKey(chapter))
            {
                if (UnitySingleton<QuestManager>.Instance.listTofindGet[chapter].ContainsKey(taskId))
                {
                    UnitySingleton<QuestManager>.Instance.listTofindGet[chapter][taskId] = name;
                }
                else
                {
                    UnitySingleton<QuestManager>.Instance.listTofindGet[chapter].Add(taskId, name);
                }
            }
            else
            {
                SigleDic.Add(taskId, name);
                UnitySingleton<QuestManager>.Instance.listTofindGet.Add(chapter, SigleDic);
            }
        }
    }
    /// <summary>
    /// Adds each receivable task to the can-get list and records its begin NPC through
    /// SetRoleQuest(false). The tracker is redrawn once after the loop rather than once per task.
    /// </summary>
    public void AddCanGetTask(CmdInfo cmd)
    {
        ResTaskCanAcceptMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResTaskCanAcceptMessage>(cmd.body);
        int count = msg.taskInfo.Count;
        for (int i = 0; i < count; ++i)
        {
            UnitySingleton<QuestManager>.Instance.AddCanGetQuest(msg.taskInfo[i]);
            SetRoleQuest(false, msg.taskInfo[i]);
        }
        UnitySingleton<UIManager>.Instance.ShowQuestTrack();
    }
    /// <summary>
    /// Removes every can-get quest of the given type in place. The index advances only when nothing
    /// is removed, so the element that shifts into slot i is checked next. For example, with
    /// [A(type), B(type), C(other)], i=0 removes A, then removes B, which moved to slot 0, then
    /// keeps C and ends.
    /// </summary>
    private void RemoveCanGetList(EQuestType type)
    {
        for (int i = 0; i < UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count; )
        {
            if (UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType == type)
            {
                // A quest with a nonzero group ID also has that ID purged from DataManager's group
                // lists before the quest itself is removed.
                if (UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.q_group_id != 0)
                    clearGroupQuest(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.q_group_id);

                UnitySingleton<QuestManager>.Instance.QuestCanGetList.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }
    }
    /// <summary>
    /// Removes every occurrence of id from Quest_groupid_1 and then from Quest_groupid_2. It uses
    /// the same in-place scan that advances the index only when nothing is removed, so adjacent
    /// duplicates are all caught.
    /// </summary>
    private void clearGroupQuest(int id)
    {
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.Quest_groupid_1.Count; )
        {
            if (UnitySingleton<DataManager>.Instance.Quest_groupid_1[i] == id)
            {
                UnitySingleton<DataManager>.Instance.Quest_groupid_1.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }
        for (int j = 0; j < UnitySingleton<DataManager>.Instance.Quest_groupid_2.Count; )
        {
            if (UnitySingleton<DataManager>.Instance.Quest_groupid_2[j] == id)
            {
                UnitySingleton<DataManager>.Instance.Quest_groupid_2.RemoveAt(j);
            }
            else
            {
                ++j;
            }
        }
    }
    //进度条
    public void S2COnProgressBar(CmdInfo cmd)
    {
        // Starts a progress bar and does nothing when lastTime is 0. For a known player, it stops
        // movement, plays an action chosen by type, sets STATE_GUAGE and, for the main player
        // only, shows the bar. For an unknown player, only type 11 records its area data.
        ResProgressBarMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResProgressBarMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.playerID);
        if (msg.lastTime != 0)
        {
            if (player != null)
            {
                player.StopMove();

                switch (msg.type)
                {
                    // Type 11 stores area capture data in DataManager. In the trade-war or
                    // balance-war scene it also stores it in the TradeWarBar, when that bar
                    // exists.
                    case 11:
                        player.PlayAction(101);
                        UnitySingleton<DataManager>.Instance.AddAreaData(msg.playerID, msg.builderID, msg.lastTime);
                        TradeWarBar m_TradeWarBar = UnitySingleton<UIManager>.Instance.GetTradeWarBar();
                        if (m_TradeWarBar != null && UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
                        {
                            m_TradeWarBar.AddAreaData(msg.playerID, msg.builderID, msg.lastTime);
                        }
                        else if (m_TradeWarBar != null && UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
                        {
                            m_TradeWarBar.AddAreaData(msg.playerID, msg.builderID, msg.lastTime);
                        }
                        break;
                    case 1://学习技能
                        player.PlayAction(101);
                        break;
                    case 3://使用道具
                        player.PlayAction(101);
                        break;
                    // Type 4 plays action 9001 when the player is mounted and 1001 otherwise. Both
                    // play effect 169 on the role with the same last argument.
                    case 4://NPC副本
                        if (player.RState == RoleState.State_Mount)
                        {
                            player.PlayAction(9001);
                            UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(169, player, 3);
                        }
                        else
                        {
                            player.PlayAction(1001);
                            UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(169, player, 3);
                        }

                        break;
                }
                // A loopTime of 0 becomes 1 before it reaches ShowProgressbar.
                if (msg.loopTime == 0)
                    msg.loopTime = 1;
                OnChangeStateByClient(BaseObject.OBJECT_TYPE.NTYPE_PLAYER, msg.playerID, RoleState.STATE_GUAGE);

                if (player.isMain)
                {
                    // lastTime is divided by 1000 as a float, so 3000 becomes a 3.0 duration. Text
                    // ID 710122 and the loop count are passed alongside it.
                    UnitySingleton<UIManager>.Instance.ShowProgressbar((1.0f * msg.lastTime) / 1000f, 710122, msg.loopTime, false);
                }
            }
            else
            {
                // With no Player object, no action or state change can happen, but type 11 area
                // data is still recorded so the war bar stays consistent.
                switch (msg.type)
                {
                    case 11:
                        UnitySingleton<DataManager>.Instance.AddAreaData(msg.playerID, msg.builderID, msg.lastTime);
                        TradeWarBar m_TradeWarBar = UnitySingleton<UIManager>.Instance.GetTradeWarBar();
                        if (m_TradeWarBar != null && UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
                        {
                            m_TradeWarBar.AddAreaData(msg.playerID, msg.builderID, msg.lastTime);
                        }
                        else if (m_TradeWarBar != null && UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
                        {
                            m_TradeWarBar.AddAreaData(msg.playerID, msg.builderID, msg.lastTime);
                        }

                        break;
                }
            }
        }
    }
    /// <summary>
    /// Ends a progress bar. A found role returns to the mount state when its playerState has the
    /// mount bit, and to standing otherwise. Area data for builderID is stopped in either war scene
    /// whether or not the role was found.
    /// </summary>
    public void S2CStopProgressBar(CmdInfo cmd)
    {
        ResStopGatherMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResStopGatherMessage>(cmd.body);
        Role player = MySingleton<RoleManager>.Instance.GetRole(1, msg.personId);
        if (null != player)
        {
            if (MySingleton<Helper>.Instance.IsState(msg.playerState, CONST.iMountState))
            {
                player.ChangeState((int)RoleState.State_Mount);
            }
            else
            {
                player.ChangeState((int)RoleState.State_Stand);
            }
        }
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
        {
            UnitySingleton<DataManager>.Instance.StopAreaData(msg.builderID);
            TradeWarBar m_TradeWarBar = UnitySingleton<UIManager>.Instance.GetTradeWarBar();
            if (m_TradeWarBar != null)
            {
                m_TradeWarBar.StopAreaData(msg.builderID);
            }
        }

    }
    //游戏时间通知
    private void TimeTimerUser(CmdInfo cmd)
    {
        // Overwrites GameApp.ServerTime with the server's GameTime on every notice.
        ResGameTimeTimerUserMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResGameTimeTimerUserMessage>(cmd.body);
        UnitySingleton<GameApp>.Instance.ServerTime = msg.GameTime;
        Helper.LogError("This is a Time cmd.");
    }
    /// <summary>
    /// Asks the server to delete the character with this ID. The result comes back through
    /// OnResDeletePlayer.
    /// </summary>
    public void SendReqDeletePlayer(long playerID)
    {
        ReqDeletePlayerMessage msg = new ReqDeletePlayerMessage();
        msg.playerid = playerID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqDeletePlayerMessage>(msg, (int)msg.msgID));
    }
    /// <summary>
    /// Handles the deletion result. The tip ID is 720123 plus state, so state 1 shows tip 720124.
    /// Only state 1 removes the matching CharID from UserList.
    /// </summary>
    private void OnResDeletePlayer(CmdInfo cmd)
    {
        ResDeletePlayerMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResDeletePlayerMessage>(cmd.body);
        long playerID = msg.playerid;
        int state = msg.state;
        UnitySingleton<UIManager>.Instance.CreateTip(true, 720123 + state);
        if (state == 1)
        {
            for (int i = 0; i < UserList.Count; i++)
            {
                if (playerID == UserList[i].CharID)
                {
                    UserList.RemoveAt(i);
                }
            }
        }
        // If any characters remain, the first one in UserList is selected and the game is entered
        // with mode 2. Otherwise isNewRole is set and the role-creation UI opens.
        if (UserList.Count > 0)
        {
            UnitySingleton<PlayerManager>.Instance.SetSelectUserInfo(UserList[0]);
            UnitySingleton<UIManager>.Instance.EnterGame(2);
        }
        else
        {
            isNewRole = true;
           UnitySingleton<UIManager>.Instance.CreateRole();
        }

    }
    /// <summary>
    /// Looks up the role by the object type cast to uint and the target ID, then switches its
    /// state. A missing role is ignored.
    /// </summary>
    private void OnChangeStateByClient(BaseObject.OBJECT_TYPE nTargetType, long nTargetID, RoleState nState)
    {
        Role targetObject = MySingleton<RoleManager>.Instance.GetRole((uint)nTargetType, nTargetID);
        if (null != targetObject)
        {
            targetObject.ChangeState((int)nState);
        }
    }

    public void OnGameShopInfo(CmdInfo cmd)
    {

        // Param 101 opens a shop, 110 shows a buy or sell result, and 102 updates goods counts.
        // Any other value is ignored.
        switch (cmd.Param)
        {
            case 101:
                OnOpenShop(cmd);
                break;
            case 110:
                SetShowShopTips(cmd);
                break;
            case 102:
                ResShopBuyData(cmd);
                break;
        }
    }

    private void OnOpenShop(CmdInfo cmd)
    {
        ResShopDataMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResShopDataMessage>(cmd.body);
        Helper.LogError("商城收到了数据：" + cmd.body.Length);
        // Shop types 2 and 9 open the mall UI. Types 1, 3, 4, 5, 6, 7, 11, 12 and 13 open the
        // general shop UI. Any other shopType shows nothing.
        switch (msg.shopType)
        {
            case 2:
            case 9:
                UnitySingleton<UIManager>.Instance.ShowUIMall(msg);
                break;
            case 3:
                UnitySingleton<UIManager>.Instance.ShowShopUI(msg);
                break;
            case 1:
                UnitySingleton<UIManager>.Instance.ShowShopUI(msg);
                break;
            case 4:
                UnitySingleton<UIManager>.Instance.ShowShopUI(msg);
                break;
        //师徒商店
            case 5:
            case 6:
            case 7:
            case 11:
            case 12:
            case 13:
                 UnitySingleton<UIManager>.Instance.ShowShopUI(msg);
                break;
        }
    }
    private void SetShowShopTips(CmdInfo cmd)
    {
        ResShopresMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResShopresMessage>(cmd.body);
        // A buyOrSale of 1 shows tip 710140 and refreshes the trade shop. Any other value shows
        // tip 710141 and clears the sell selection.
        if (msg.buyOrSale == 1)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710140));
            UnitySingleton<UIManager>.Instance.ShowTradeShop();
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710141));
            UnitySingleton<UIManager>.Instance.SellClear();
        }
    }
    private void ResShopBuyData(CmdInfo cmd)
    {
        ResShopBuyDataMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResShopBuyDataMessage>(cmd.body);
        // Types 1 and 4 refresh goods counts in the shop UI, and types 2 and 9 update mall items.
        // Other shop types are ignored.
        if (msg.shopType == 4)
        {
            UnitySingleton<UIManager>.Instance.RefreshGoodsNum(msg.goodsList);
        }
        else if (msg.shopType == 2)
        {
            UnitySingleton<UIManager>.Instance.UpDateMallItem(msg.goodsList);
        }
        else if (msg.shopType == 9)
        {
            UnitySingleton<UIManager>.Instance.UpDateMallItem(msg.goodsList);
        }
        else if (msg.shopType == 1)
        {
            UnitySingleton<UIManager>.Instance.RefreshGoodsNum(msg.goodsList);
        }
    }
//公会数据
    public void OnUnion(CmdInfo cmd)
    {
        // Routes guild replies by cmd.Param to their handlers. A Param not listed here is ignored.
        switch (cmd.Param)
        {
            case 101:
                OnMyTrade(cmd);
                break;
            case 105:
                OnTradeInfoList(cmd);
                break;
            case 102:
                OnCreateSuccess(cmd);
                break;
            case 103:
                OnGuildData(cmd);
                break;
            case 106:
                OnJoinGuild(cmd);
                break;
            case 108:
                OnRemoveJoinGuild(cmd);
                break;
            case 107:
                OnAuditList(cmd);
                break;
            case 113:
                DismissGuild(cmd);
                break;
            case 104:
                UpdataMemberInfo(cmd);
                break;
            case 111:
                LeaveGuild(cmd);
                break;
            case 112:
                KickGuild(cmd);
                break;
            case 114:
                ChangePos(cmd);
                break;
            case 110://被邀请的消息
                OnInviteToMe(cmd);
                break;
            case 117:
                OnGuildLvUp(cmd);
                break;
            case 116:
                OnGuildContribute(cmd);
                break;
            case 119:
                ShowMoneyTree(cmd);
                break;
            case 120:
                S2LDrawCard(cmd);
                break;
            case 118:
                BuildUpData(cmd);
                break;
            case 121:
                TradePrayChange(cmd);
                break;
            case 122:
                GetBuff(cmd);
                break;
            case 123:
                OnGuildNotice(cmd);
                break;
            case 124:
                JoinGuildCount(cmd);
                break;
            case 125:
                OnSetGuildBattleMember(cmd);
                break;
            case 126:
                OnSetGuildBattleList(cmd);
                break;
            case 127:
                OnGuildBattleEnrollSucess(cmd);
                break;
            case 129:
                OnResGuildBattleMember(cmd);
                break;
            case 135:
                OnResAlertMessage(cmd);
                break;
            case 136:
                OnWelfareTsLevel(cmd);
                break;
            case 133:
                OnGuildBattleStart(cmd);
                break;
            case 132:
                OnResGuildBattleEnd(cmd);
                break;
            case 130:
                OnResGuildBattleVictory(cmd);
                break;
            case 139:
                ResGuildCharacterHouseMessage(cmd);
                break;
        }
    }
    public void ReqGuildCharacterHouseCountMessage()
    {
        // Sends a count request with no fields set beyond its message ID.
        ReqGuildCharacterHouseCountMessage msg = new ReqGuildCharacterHouseCountMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqGuildCharacterHouseCountMessage>(msg, (int)msg.msgID));
       
    }
    public void ReqGuildCharacterHouseMessage(int tye)
    {
        ReqGuildCharacterHouseMessage msg = new ReqGuildCharacterHouseMessage();
        // The caller's type value is sent as is, with no range check.
        msg.type = tye;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqGuildCharacterHouseMessage>(msg, (int)msg.msgID));
        
    }
    /// <summary>
    /// Always updates the settled-player count. The detail line naming a player, item and amount
    /// shows only when playerName is non-empty.
    /// </summary>
    private void ResGuildCharacterHouseMessage(CmdInfo cmd)
    {
        ResGuildCharacterHouseMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResGuildCharacterHouseMessage>(cmd.body);
        int number = msg.number;//成功结算人数
        string playerName = msg.playerName;//玩家名字
        int goodsIndex = msg.goodsindex;//物品
        int goodsNumber = msg.goodsnumber;//物品数量
        UnitySingleton<UIManager>.Instance.ShowMaxDoneCount(number);
        if (playerName!=string.Empty)
        {
            UnitySingleton<UIManager>.Instance.ShowDoneCount(number, playerName, goodsIndex, goodsNumber);
        }
      

    }
    private void OnResGuildBattleVictory(CmdInfo cmd)
    {
        ResGuildBattleVictoryMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResGuildBattleVictoryMessage>(cmd.body);//这里是广播城战结束占领城区的公会

        // In the trade-war scene, occupation goes to DataManager.ShowAreaOccupy. In the
        // balance-war scene it goes to ShowAreaOccupyBybalance. The war bar gets the same guild
        // name and victory ID in both scenes, and other scenes ignore the message.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
        {
            UnitySingleton<DataManager>.Instance.ShowAreaOccupy(msg);
            TradeWarBar m_TradeWarBar = UnitySingleton<UIManager>.Instance.GetTradeWarBar();
            if (m_TradeWarBar != null)
            {
                m_TradeWarBar.ShowAreaOccupy(msg.guildname, msg.victoryID);
            }
        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
        {
            UnitySingleton<DataManager>.Instance.ShowAreaOccupyBybalance(msg);
            TradeWarBar m_TradeWarBar = UnitySingleton<UIManager>.Instance.GetTradeWarBar();
            if (m_TradeWarBar != null)
            {
                m_TradeWarBar.ShowAreaOccupy(msg.guildname, msg.victoryID);
            }
        }
    }
}
