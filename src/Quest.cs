/*
 * Turns one task record from the game server's TaskInfo message into a client-side Quest. SetData
 * fills names, type, level and NPC fields, reads refresh costs with GetRefreshFromString, and
 * builds rewards through CQuestCompletePay.setData. It then calls SetQuestCondition once per kind
 * of completion requirement, which adds progress entries to m_mQuestVariable, and copies the
 * server's progress into those entries. As its last step it adds the quest to QuestManager's
 * current list and removes matching entries from the list of quests that can still be taken. The
 * other classes in the file are plain data holders for rewards, groups, NPC quest lists, talk
 * boxes and quest details.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.game.proto;
using com.game;

/// <summary>
/// 任务信息
/// </summary>
public class Quest
{
    /// <summary>
    /// Set by the constructor, then overwritten in SetData from q_chapter. It is passed to
    /// DelQuestTrack together with the ids of quests that are removed from the can-get list.
    /// </summary>
    public int GroupID;

    //时间相关
    public ulong m_nQuestStartTime;
    public ulong m_nQuestTimeLimit;
    public ulong m_nLimitQuestStartTime;
    public string m_strQuestTimeDesc;
    /// <summary>
    /// Stays QUEST_STATE_FAILED until SetData copies the server state. FAILED is neither NONE nor
    /// COMPLETE, so it passes the registration check at the end of SetData.
    /// </summary>
    private EQuestState m_nQuestState = EQuestState.QUEST_STATE_FAILED;
    public ulong m_nTimeRemain;
    public string m_strQuestTip;
    public int m_nQuestMinLevelLimit;

    //任务基本属性
    public int m_nQuestID;
    public int m_nQuestLevel;
    public int m_nQuestCountry;
    public int m_nQuestOccupation;
    public int m_getid;
    public int m_endNpc;
    public int VipLimit;
    public string m_strQuestName;
    public string m_strQuestNameSample;
    public string m_strQuestDesc;
    public string m_strQuestDist;
    public EQuestType m_nQuestType;
    public string m_finish_infor;
    /// <summary>
    /// Keeps the default of 1 unless the quest is QUESTTYPE_ACTIVE, which is the only case where
    /// SetData reads q_multiple.
    /// </summary>
    public float Multiple=1;
    public ETaskType m_ntaskType;
    public CQuestCompletePay m_pQuestPay;
    public int q_group_id;
    public int q_group_name;
    public int q_group_content;
    public int Quality;
    public int ZoneId;
    public int Difficulty;
    public int showfristpay = 0;
    /// <summary>
    /// 刷新消耗
    /// </summary>
    public List<CostItem> BaseRefresh = new List<CostItem>() ;
    /// <summary>
    /// 再次刷新消耗
    /// </summary>
    public List<CostItem> TopRefresh = new List<CostItem>();

    /// <summary>
    /// Keyed by QuestVariable.m_strVarName, or by "0" for Index-0 targets. SetData creates a new
    /// dictionary on every call before any condition is parsed, so values from an earlier call are
    /// dropped.
    /// </summary>
    public Dictionary<string, QuestVariable> m_mQuestVariable;
    public List<PreQuestItem> m_vPreQuests;
    public bool m_bQuestCanBeDisband = false;
    public bool m_bAutoFindTheWay = false;
    public bool m_bIsFollowQuest = false;

    /// <summary>
    /// Only GroupID is set here. m_mQuestVariable, m_vPreQuests and m_pQuestPay stay null until
    /// SetData runs.
    /// </summary>
    public Quest(int GroupID)
    {
        this.GroupID = GroupID;
    }
    /// <summary>
    /// 任务状态
    /// </summary>
    public EQuestState mQuestState
    {
        get { return m_nQuestState; }
        set { m_nQuestState = value; }
    }

    ///***********************************************************
    /// 设置任务数据
    /// 包括 整套任务数据，所以已经接任务的玩家也可以查看当前完成的状态 
    /// **********************************************************/
    public void SetData(com.game.proto.TaskInfo bin)
    {
        //最基本的数据
        GroupID = bin.taskModel.q_chapter;
        m_nQuestID = bin.taskModel.q_taskid;
        m_nQuestLevel = bin.taskModel.q_accept_needmingrade;

        // The name is split on '#'. For example "A#B" gives the display name "A[B]" and the short
        // name "A"; parts after the second are ignored. A name without '#' is used for both
        // fields.
        string temp = UnitySingleton<DataManager>.Instance.GetString(bin.taskModel.q_name);
        string[] t = temp.Split('#');
        if (temp.Contains("#") && t.Length > 1)
        {
            m_strQuestName = (t[0] + "[" + t[1] + "]");
            m_strQuestNameSample = t[0];
        }
        else
        {
            m_strQuestName = m_strQuestNameSample = temp;
        }
        q_group_id = bin.taskModel.q_group_id;
        q_group_name = bin.taskModel.q_group_name;
        q_group_content = bin.taskModel.q_group_content;
        m_strQuestDesc = bin.taskModel.q_task_desc.ToString();
        m_strQuestDist = bin.taskModel.q_task_desc2.ToString();
        m_finish_infor = bin.taskModel.q_start_chat.ToString(); // startMsg;
        m_nQuestType = (EQuestType)bin.taskModel.q_task_type;

        // The server's isFinshAction value is cast straight to EQuestState. The goods check
        // further down can later raise it to QUEST_STATE_CANDILIVER.
        mQuestState      = (EQuestState)bin.taskAttribute.isFinshAction;
        m_getid = bin.taskModel.q_beginnpc;
        m_endNpc = bin.taskModel.q_endnpc;
        m_nQuestMinLevelLimit = (int)bin.taskModel.q_accept_needmingrade;
        ZoneId = bin.taskModel.q_zone_id;
        Difficulty = bin.taskModel.q_difficulty;
        VipLimit = bin.taskModel.q_needvip;

        m_bQuestCanBeDisband    = false;
        m_bAutoFindTheWay       = false;
        if (m_nQuestType == EQuestType.QUESTTYPE_ACTIVE)
        { 
            Multiple = bin.taskModel.q_multiple;
            Quality  = bin.taskModel.q_quality;
        }
        //前置任务
        int nNum    = 0;

        m_vPreQuests = new List<PreQuestItem>();
        for (int i = 0; i < nNum; i++)
        {
            PreQuestItem pPreQuestItem = new PreQuestItem();
            m_vPreQuests.Add(pPreQuestItem);
        }

        //任务奖励物品解析
        bool bNeedReward = true;
        if (bNeedReward)
        {
            // setData returns null when q_rewards_goods is null or empty, so m_pQuestPay can be
            // null after this call.
            m_pQuestPay = CQuestCompletePay.setData(bin.taskModel.q_rewards_goods);
            //相关任务奖励道具物品，大家如果什么地方觉得有改动，可以找我，
            //当我在写这部分代码的时候，策划比较喜欢变化这个 documnet-mz_task_task.xml中的 m_nRewardOptionGoodsID
            //我当时的的理解它的 value 的格式是： nRewardOptionGoodsID = 100 1 2 1 5 
        }
        //刷新消耗
        BaseRefresh.Clear();
        // Both lists are cleared first so that calling SetData again does not add the costs twice.
        // They stay empty unless the quest is QUESTTYPE_ACTIVE and q_coststring has text.
        TopRefresh.Clear();
        if (!string.IsNullOrEmpty(bin.taskModel.q_coststring))
        {
            if (m_nQuestType == EQuestType.QUESTTYPE_ACTIVE)
            {
                GetRefreshFromString(bin.taskModel.q_coststring);
            }
        }
        // Writes the same two fields from the same source as the earlier ACTIVE check, so the
        // values do not change.
        if (m_nQuestType == EQuestType.QUESTTYPE_ACTIVE)
        {
            Multiple = bin.taskModel.q_multiple;
            Quality = bin.taskModel.q_quality;
        }
        //注意：由于 客户端要实时的统计显示当前进度，所以要有任务完成条件集合，它只在客户端本地，服务器不用。
        m_mQuestVariable = new Dictionary<string, QuestVariable>();
        if (m_nQuestType == EQuestType.QUESTTYPE_COMMON)
        {
            Helper.LogError("当前任务状态:" + bin.taskAttribute.isFinshAction);
        }
        //任务完成条件，服务器发送下来的是当前的完成进度。客户端自己去解析，变成类似多种类型的 variable 的处理方式
        showfristpay = bin.taskModel.q_top_up;

        // Quest_Max marks that no condition was found. Each later matching condition overrides the
        // ones before it, so a quest with both kill-monster and strengthen data ends up as
        // Quest_LevelUpObject.
        m_ntaskType = ETaskType.Quest_Max;

        //UseNeedGoods
        if (SetQuestCondition(bin.taskModel.q_end_need_usegoods, 2))
        {
            m_ntaskType = ETaskType.Quest_UseGood;
        }
        //击杀怪物数量
        if (SetQuestCondition(bin.taskModel.q_end_need_killmonster, 1)&&m_ntaskType!=ETaskType.Quest_UseGood)
        {
            // SetQuestCondition runs before the && test. Kill-monster variables are therefore
            // added even when Quest_UseGood keeps the type unchanged.
            m_ntaskType = ETaskType.Quest_KillMonster;
        }
        //采集物品数量
        if (SetQuestCondition(bin.taskModel.q_end_need_gather, 1) && m_ntaskType != ETaskType.Quest_UseGood)
        {
            // Overrides Quest_KillMonster when both gather and kill data exist, but never
            // overrides Quest_UseGood.
            m_ntaskType = ETaskType.Quest_Collect;
        }
        //需要物品吗数量
        if (SetQuestCondition(bin.taskModel.q_end_need_goods, 2) && m_ntaskType != ETaskType.Quest_UseGood)
        {
            m_ntaskType = ETaskType.Quest_CheckObject;
        }
        //q_end_need_resume_goods
        if (SetQuestCondition(bin.taskModel.q_end_resume_goods, 2) && m_ntaskType != ETaskType.Quest_UseGood)
        {
            m_ntaskType = ETaskType.Quest_GetObject;
        }
        //q_end_need_stone
        if (SetQuestCondition(bin.taskModel.q_end_need_stone, 2))
        {
            // Stone and punch-hole conditions both map to Quest_Inlay. From this check onward, a
            // match overrides Quest_UseGood as well.
            m_ntaskType = ETaskType.Quest_Inlay;
        }
        //q_end_need_refine
        if (SetQuestCondition(bin.taskModel.q_end_need_refine, 2))
        {
            m_ntaskType = ETaskType.Quest_Refine;
        }
        //q_end_need_punchhole
        if (SetQuestCondition(bin.taskModel.q_end_need_punchhole, 2))
        {
            m_ntaskType = ETaskType.Quest_Inlay;
        }
        //q_end_need_strengthen
        if (SetQuestCondition(bin.taskModel.q_end_need_strengthen, 2))
        {
            m_ntaskType = ETaskType.Quest_LevelUpObject;
        }
        //q_end_need_compound
        if (SetQuestCondition(bin.taskModel.q_end_need_compound, 2))
        {
            m_ntaskType = ETaskType.Quest_Compose;
        }
        //q_end_need_fintasks
        if (SetQuestCondition(bin.taskModel.q_end_need_fintasks, 3))
        {
            m_ntaskType = ETaskType.Quest_FinishedOtherQuest;
        }
        //q_end_need_entermap
        if (SetQuestCondition(bin.taskModel.q_end_need_entermap, 3))
        {
            m_ntaskType = ETaskType.Quest_EnterMap;
        }

        // This is the last check, so a level condition (parser type 4) sets the final type
        // whatever was matched before.
        if (SetQuestCondition(bin.taskModel.q_end_need_level, 4))
        {
            m_ntaskType = ETaskType.Quest_LevelLimit;
        }

        // Each server progress entry is turned into a key. Use, check and get goods quests use the
        // goods name, kill and collect quests use the monster name, and any other type uses the
        // model id as text. Only entries whose key already exists in m_mQuestVariable receive the
        // server's num.
        for (int i = 0; i < bin.taskAttribute.permise.Count; i++)
        {
            string str = string.Empty;
            if (m_ntaskType == ETaskType.Quest_UseGood)
            {
                if (UnitySingleton<GoodsManager>.Instance.GetGoods(bin.taskAttribute.permise[i].model) != null)
                {
                    str = UnitySingleton<GoodsManager>.Instance.GetGoods(bin.taskAttribute.permise[i].model).GoodsName;  
                }
            }
            else if (m_ntaskType == ETaskType.Quest_CheckObject || m_ntaskType == ETaskType.Quest_GetObject)
            {
                if (UnitySingleton<GoodsManager>.Instance.GetGoods(bin.taskAttribute.permise[i].model) != null)
                {
                    str = UnitySingleton<GoodsManager>.Instance.GetGoods(bin.taskAttribute.permise[i].model).GoodsName;
                }
            }
            else if (m_ntaskType == ETaskType.Quest_KillMonster || m_ntaskType == ETaskType.Quest_Collect)
            {
                if (UnitySingleton<DataManager>.Instance.GetMonster(bin.taskAttribute.permise[i].model) != null)
                {
                    str = UnitySingleton<DataManager>.Instance.GetMonster(bin.taskAttribute.permise[i].model).Name;
                }
            }
            // Both branches give model.ToString(). A model of 0 therefore becomes "0", which is
            // the key SetQuestCondition adds for Index-0 targets.
            if (string.IsNullOrEmpty(str))
            {
                if (bin.taskAttribute.permise[i].model == 0)
                {
                    int mo = bin.taskAttribute.permise[i].model;
                    str = mo.ToString();
                }
                else
                {
                    str = bin.taskAttribute.permise[i].model.ToString();
                }
                
            }
            // Every pass checks the same key, so the assignments below repeat with the same
            // values. When m_mQuestVariable is empty the body does not run and no progress is
            // recorded.
            for (int j = 0; j < m_mQuestVariable.Count; j++)
            {
                if (m_mQuestVariable.ContainsKey(str))
                {
                    if (m_nQuestType == EQuestType.QUESTTYPE_COMMON)
                    {
                        Helper.LogError.Invoke(str + "当前完成任务:::::::::::::::::::::::::" + bin.taskAttribute.permise[i].num);
                    }
                    m_mQuestVariable[str].m_nCurrentValue = (int)bin.taskAttribute.permise[i].num;
                    // For check and get goods quests, the bag count looked up by goods name
                    // replaces the server value once it reaches the target. For example, with a
                    // target of 5 and 7 in the bag, the current value becomes 7 and the state
                    // becomes CANDILIVER. With 3 in the bag, the server's num stays.
                    if (m_ntaskType == ETaskType.Quest_GetObject || m_ntaskType == ETaskType.Quest_CheckObject)
                    {
                        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
                        {
                            int num = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(str);
                            if (num >= m_mQuestVariable[str].m_nFinalValue)
                            {
                                mQuestState = EQuestState.QUEST_STATE_CANDILIVER;
                                m_mQuestVariable[str].m_nCurrentValue = num;
                            }
                        }
                    }
                }
            } 
        }

        // Runs for every state except NONE and COMPLETE. The Contains check keeps a quest from
        // being listed twice in NowQuestList, and the same chapter and task id are then taken out
        // of QuestCanGetList.
        if (m_nQuestState != EQuestState.QUEST_STATE_NONE && m_nQuestState != EQuestState.QUEST_STATE_COMPLETE)
        {
            //这里做判断
            if (!UnitySingleton<QuestManager>.Instance.NowQuestList.Contains(this))
            {
                UnitySingleton<QuestManager>.Instance.NowQuestList.Add(this);
            }

            if (UnitySingleton<QuestManager>.Instance.GetNoGetQuestByID(bin.taskModel.q_chapter,bin.taskModel.q_taskid) != null)
            {
                UnitySingleton<QuestManager>.Instance.QuestCanGetList.Remove(UnitySingleton<QuestManager>.Instance.GetNoGetQuestByID(bin.taskModel.q_chapter, bin.taskModel.q_taskid));
            }
            if (q_group_id != 0)
            {
                //删除临时表里的任务
                int i = 0;
                // i only moves forward when nothing was removed, because RemoveAt shifts the next
                // entry into slot i. Every can-get entry in the same q_group_id is dropped, not
                // just this quest.
                while (i < UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count)
                {
                    if (UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.q_group_id == q_group_id)
                    {
                        // The removed entry's quest id is passed together with this quest's
                        // GroupID, not with the removed entry's group.
                        UnitySingleton<UIManager>.Instance.DelQuestTrack(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.m_nQuestID, GroupID);
                        UnitySingleton<QuestManager>.Instance.QuestCanGetList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 字符串格式 ：物品ID1=数量1,物品ID1=数量2;物品ID1=数量1,物品ID1=数量2.
    /// </summary>
    /// <param name="str"></param>
    public void GetRefreshFromString(string str)
    {
        // Example: "1001=2,1002=1;1001=4" gives BaseRefresh (1001,2),(1002,1) and TopRefresh
        // (1001,4). The string needs a ';' and every entry needs an '=', because FullString[1] and
        // str2[1] are read without checks. A part that is not numeric leaves Index or Number at 0.
        string[] FullString = str.Split(';');
        string[] BaseConditons = FullString[0].Split(',');
        string[] TopConditons = FullString[1].Split(',');
        int Currentintstr = 0;
        for (int i = 0; i < BaseConditons.Length;i++ )
        {
            string[] str2 = BaseConditons[i].Split('=');
            CostItem item = new CostItem();
            if (int.TryParse(str2[0],out Currentintstr))
            {
                item.Index = Currentintstr;
            }
            if (int.TryParse(str2[1], out Currentintstr))
            {
                item.Number = Currentintstr;
            }
            BaseRefresh.Add(item);
        }

        for (int i = 0; i < TopConditons.Length; i++)
        {
            string[] str2 = TopConditons[i].Split('=');
            CostItem item = new CostItem();
            if (int.TryParse(str2[0], out Currentintstr))
            {
                item.Index = Currentintstr;
            }
            if (int.TryParse(str2[1], out Currentintstr))
            {
                item.Number = Currentintstr;
            }
            TopRefresh.Add(item);
        }
    }
    /// <summary>
    /// 设置任务条件。各个变量等，type 是个标志位，通过这个得到类型
    /// </summary>
    ///
    
    bool SetQuestCondition(string str, int type)
    {
        // A null or empty string returns false, so the caller keeps its current task type and no
        // variables are added.
        if (str == string.Empty||string.IsNullOrEmpty(str))
        {
            return false;
        }

        List<QuestTraget> daishaquest = new List<QuestTraget>();
        // The count is taken again after entries with DescIndex 0 are removed, so the loop below
        // stays within the shortened list.
        int daishacount = 0;
        // Types 1 and 2 share one parser, type 3 uses ByOther and type 4 uses ByLevel. Any other
        // type leaves the list empty, which returns false after filtering.
        if (type == 1 || type == 2)
        {
           
            daishaquest = Helper.GetQuestTragetInfo(str);

            daishacount = daishaquest.Count;

            
        }
        else if (type == 3)
        {
            daishaquest = Helper.GetQuestTragetInfoByOther(str);
            daishacount = daishaquest.Count;
        }
        else if (type == 4)
        {
            daishaquest = Helper.GetQuestTragetInfoByLevel(str);
            daishacount = daishaquest.Count;
        }
        
        

        QuestVariable newQuest = new QuestVariable();

        /// <summary>
        /// 
        /// 解析出来集合中 可能有一些为0的值，也就是非可选任务，这个可能是由于 q_knowledge 一开始的 null 造成的。
        /// category :
        /// examine_type.xml  这个类型数据修正
        /// 绑定黄金等， 如果类型是2 (物品)中，只可能出现
        /// 50041绑定魔晶、
        /// 50042绑定金币、
        /// 50043绑定经验
        /// </summary>
        /// 
        int role = 0;
        // Removes entries whose DescIndex is 0, in place. The index only advances past entries
        // that are kept. If every entry is removed, the method returns false.
        while (role < daishaquest.Count)
        {
            if (daishaquest[role].DescIndex == 0)
            {
                daishaquest.RemoveAt(role);
            }
            else
            {
                role++;
            }
        }

        if (daishaquest.Count == 0)
        {
            return false;
        }
        daishacount = daishaquest.Count;

        //卡任务的主要问题，因为理解本意不够，里面有坑
		for (int i=0;i<daishacount;i++)
        {
		    // Type 1 builds a monster variable, type 2 a goods variable, and types 3 and 4 use the
		    // generic SetData with their type number.
		    if ( type ==  1)
            {          
				//把怪物的数据封装成 Variable 信息
			     newQuest = QuestVariable.SetMonsterData(daishaquest[i], 1);
            }
        	else if ( type==2 ) 
            {
              newQuest = QuestVariable.SetGoodsData(daishaquest[i], 2);
            }
            else if (type == 3)
            {
                newQuest = QuestVariable.SetData(daishaquest[i], 3);
            }
            else if (type == 4)
            {
                newQuest = QuestVariable.SetData(daishaquest[i], 4);
            }

            if (newQuest != null)
            {
                if (newQuest.m_strVarName != null)
                {
                    // A variable whose name already exists replaces the earlier entry, so the last
                    // condition parsed with a given name is the one that stays.
                    if (m_mQuestVariable.ContainsKey(newQuest.m_strVarName))
                    {
                        m_mQuestVariable[newQuest.m_strVarName] = newQuest;
                    }
                    else
                    {
                        m_mQuestVariable.Add(newQuest.m_strVarName, newQuest);
                    }
                }
            }
            else
            {
                Helper.LogError.Invoke("找不到这个怪: " + daishaquest[i].Index);
            }

            // Index-0 targets of every type except 3 are also stored under the key "0".
            // Dictionary.Add throws when that key already exists.
            if (daishaquest[i].Index == 0&&type!=3)
            {
                m_mQuestVariable.Add(daishaquest[i].Index.ToString(), newQuest);
            }
        }

        return true;
    }

    /// <summary>
    /// Passes the call to the reward object that setData built. This requires SetData to have
    /// produced a non-null m_pQuestPay.
    /// </summary>
    public void SortReward()
    {
        m_pQuestPay.SortReward();
    }
}

public class PreQuestItem
{
    public int groupID;
    public int questID;
}

/// <summary>
/// Holds one refresh cost from GetRefreshFromString: Index is the number before '=' and Number the
/// one after it.
/// </summary>
public class CostItem
{
    public int Index;
    public int Number;
}


//任务完成日志
public class QuestCompleteLog
{
}

/// <summary>
/// 做任务时的物品奖励。包括给的 和可以选择的，主要是 ipay,chose 2个表中对应
/// </summary>
public class PayGood
{
    public string strGoodsName; //名称
    public int nNumber; //数量 
    public int nOccupation;
    public int nfix;//是否固定   fixed不同转职业不同 0代表不同  1代表通用
    public int index;
    /// <summary>
    /// These defaults stay as they are when setData cannot find the goods: quantity 1, occupation
    /// -1, nfix 0, index 0 and a null name.
    /// </summary>
    public PayGood()
    {
        nNumber = 1; nOccupation = -1; nfix = 0; index = 0;
    }
}

/// <summary>
/// 做任务完成时的 货币奖励。经验金币魔晶
/// </summary>
public class QuestReward
{
    /// <summary>
    /// 类型，type是保留字
    /// |1:魔晶，2：金币，3：经验，4：声望5：绑定魔晶6：绑定金币10：物品11: 升级到X级 12:任务的情感值 13xxx: 门派ID（指派的小怪会对经验），
    /// 15：梓铃铛  16：青铃铛 17：紫铃铛  13xxx门派ID的问题：门派ID要加13000 这样是为了不与幻化冲突，但是服务器说这个不需要加。
    /// 服务器统一修改为13000---13005 每个门派都是 1,s2,3,4,5
    /// </summary>
    public int type;
    /// <summary>
    /// Holds the amount of the reward. The index field keeps the source model id, for example
    /// 34052, while type holds the category used for sorting.
    /// </summary>
    public int Value;
    public int index;
}

/// <summary>
/// 任务完成时候的奖励包含物品加其他额外的奖励
/// </summary>
public class CQuestCompletePay
{
    public List<PayGood> mGoods;
    public int m_bSelectGoods;//是否有选择
    /// <summary>
    /// 奖励有可能需要整理，（类型 经验系数魔晶金币）
    /// </summary>
    public List<QuestReward> questReward;

    /// <summary>
    /// 经验奖励1
    /// 魔晶奖励2
    /// 金币3
    /// 声望4
    /// 绑魔晶5
    /// 绑定金币6
    /// 物品7
    /// 导师的声望10
    /// 导师的经验11
    /// 经验1000以下不值钱20
    /// 金币1000以下不值钱21
    /// 绑魔晶100以下不值钱22
    /// 绑金币1000以下不值钱23
    /// </summary>
    public void SortReward()
    {
        // Orders questReward in place by the key from _Sort. Other fields are not used in the
        // comparison.
        questReward.Sort(_Sort);
    }
    int _Sort(QuestReward qA, QuestReward qB)
    {
        // Compares type % 100, so types 3 and 103 sort as equal. Equal keys return 1 instead of 0,
        // and List.Sort is not stable, so the order of rewards with equal keys is not fixed.
        if (qA.type % 100 >= qB.type % 100)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// Reward text is parsed into lists keyed by occupation, and only the current occupation's list
    /// is used. Model 34052 becomes type 1, 34050 type 2 and 34051 type 3; any other id becomes a
    /// PayGood. For example, 34052×500 and 1001×2 give one type-1 reward of 500 and one goods entry
    /// 1001×2.
    /// </summary>
    public static CQuestCompletePay setData(string bin)
    {
        if (string.IsNullOrEmpty(bin))
        {
            Helper.LogError("任务奖励为空");
            return null;
        }


        // The result is read with ContainsKey and a null check below, so an occupation with no
        // entry gives empty reward lists, not null ones.
        Dictionary<int, List<RewardData>> tempDic = MySingleton<Helper>.Instance.StringToIntListAtReward(bin);

        List<QuestTraget> temp = new List<QuestTraget>();
        CQuestCompletePay rtn = new CQuestCompletePay();
        // The reward table is read for the main player's occupation, or for the manager's stored
        // occupation while no main player exists; a missing occupation key gives no rewards.
        int owneroccu = 0;
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() == null)
        {
            owneroccu= UnitySingleton<PlayerManager>.Instance.Occupation;
        }
        else
        {
            owneroccu= UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        }

        if (tempDic.ContainsKey(owneroccu) && tempDic[owneroccu] != null)
        {
            for (int i = 0; i < tempDic[owneroccu].Count; i++)
            {
                QuestTraget tempquest = new QuestTraget();
                tempquest.Index = tempDic[owneroccu][i].rewardModelId;
                tempquest.Num = (int)tempDic[owneroccu][i].rewardNum;
                temp.Add(tempquest);
            }
        }

        rtn.mGoods = new List<PayGood>();
        rtn.questReward = new List<QuestReward>();

        for (int j = 0; j < temp.Count; j++)
        {
            if (temp[j].Index == 34050)//play_owner->m_nLeaderRepute
            {
                QuestReward reward = new QuestReward();
                reward.type = 2;
                reward.index = temp[j].Index;
                reward.Value = temp[j].Num;
                rtn.questReward.Add(reward);
            }
            else if (temp[j].Index == 34051)//play_owner->m_nLeaderContri
            {
                QuestReward reward = new QuestReward();
                reward.type = 3;
                reward.index = temp[j].Index;
                reward.Value = temp[j].Num;
                rtn.questReward.Add(reward);
            }
            else if (temp[j].Index == 34052)//play_owner->m_nLeaderExp
            {
                QuestReward reward = new QuestReward();
                reward.type = 1;
                reward.index = temp[j].Index;
                reward.Value = temp[j].Num;
                rtn.questReward.Add(reward);
            }
            else
            {
                PayGood pay = new PayGood();
                // A goods entry is added even when GoodsManager has no record for the id. It then
                // keeps the PayGood defaults and nfix stays 0, while found goods get nfix 1 and
                // their occupation limit.
                GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(temp[j].Index);

                if (goods != null)
                {
                    pay.strGoodsName = goods.GoodsName;
                    pay.index = temp[j].Index;
                    pay.nNumber = temp[j].Num;
                    pay.nOccupation = goods.OccLimit;
                    pay.nfix = 1;
                }
                rtn.mGoods.Add(pay);
            }
        }
        return rtn;
    }
}

/// <summary>
/// Holds a group's quests keyed by int, together with the group's start time, name, id and total
/// submit count.
/// </summary>
public class QuestGroup
{
    public Dictionary<int, Quest> m_mQuests;
    public ulong m_nQuestStartTime; // 任务组发放时间
    public string m_strGroupName; // 给任务组起名字
    public int m_nGroupID; // 任务组ID(小队ID)
    public int m_nTotalSubCount; // 任务组提交总次数(小队大队) 需要填到数据库表

    /// <summary>
    /// Sets the start time to 0, the name to empty and creates an empty dictionary. m_nGroupID and
    /// m_nTotalSubCount keep 0.
    /// </summary>
    public QuestGroup()
    {
        m_nQuestStartTime = 0;
        m_strGroupName = string.Empty;

        m_mQuests = new Dictionary<int, Quest>();
    }
}
//任务记录
public class QuestLogItem
{
    // 记录的重要参数
    public int nAlreadyDoneTimes; // 已做任务次数
    public long n64LastAcceptTime; // 上次做完任务的时间，用于判断是否可以接他
    public long n64LastFinishTime; //
}

public class NpcQuestList
{
    public string npcName;// npcid+namefile+sceneid
    public List<NpcQuestInfo> questGetList;
    public List<NpcQuestInfo> questSendList;
}

/// <summary>
/// Describes one quest as shown on an NPC. questinfo must be set before SetBaseData is called.
/// </summary>
public class _NpcQuestInfo
{
    public int groupID;
    public int QuestID;

    public int nQuestLevel;
    public EQuestType nQuestType;
    public int nQuestOccupation;
    public int nQuestCamp;
    public int nQuestDisplayLevel; //-1不显示任务图标
    public int nQuestRedoTime;

    public string questName; //任务名称显示在npc上面

    public Quest questinfo; // 选择界面将会用到具体的任务信息，将鼠标放置于上面出现的信息所显示的内容
    public List<PreQuestItem> m_vPreQuests;
    public List<PreQuestItem> m_vPreorQuests;
    /// <summary>
    /// Copies only the id, level, type, occupation and name fields from questinfo. Camp, display
    /// level, redo time and both pre-quest lists are not touched.
    /// </summary>
    public void SetBaseData()
    {
        groupID = questinfo.GroupID;
        QuestID = questinfo.m_nQuestID;
        nQuestLevel = questinfo.m_nQuestLevel;
        nQuestType = questinfo.m_nQuestType;
        nQuestOccupation = questinfo.m_nQuestOccupation;
        questName = questinfo.m_strQuestName;

        nQuestType = questinfo.m_nQuestType;
    }

}

public class NpcQuestInfo
{
    public int groupID;
    public List<_NpcQuestInfo> npcQusetLists;
    /// <summary>
    /// Returns a new NpcQuestInfo with groupID 0 and a null npcQusetLists. None of the arguments
    /// are read.
    /// </summary>
    public static NpcQuestInfo SetData(com.game.proto.TaskInfo bin, string npcName, bool bGet)
    {
        NpcQuestInfo mSelf = new NpcQuestInfo();

        return mSelf;
    }
}

public class QuestNewTalkBox
{
    public int nScriptID;
    public int nNpcID;
    public byte ucStyle;          // 对话框的风格，默认为 STYLE_NPC_SELECT
    public uint ucNPCtext;
    public uint _talk;
    public string _talkParams;
    public int num;
    public NewQuestInfo[] data;

    /// <summary>
    /// Zeroes the numeric fields only. _talkParams and data stay null.
    /// </summary>
    public QuestNewTalkBox()
    {
        nScriptID = 0;
        nNpcID = 0;
        ucStyle = 0;
        ucNPCtext = 0;
        _talk = 0;
        num = 0;
    }
}

public class QuestDetail
{
    public uint groupID;
    public uint questID;
    public string _name;
    public byte _level;
    public byte _type;
    public byte _state;
    public byte _done;
    public byte _total;
    public int _desc;
    public int _dist;
    public int _tip;          // 对话框的风格，默认为 STYLE_NPC_SELECT
    public int _cannotshelltalk;
    public int _canshelltalk;
    public RewardBasic[] rewardBasic;
    public byte _choosepay;
    public uint npcID;
    public uint num;
    public RewardInfo[] rewards;
    public string questdict;
    public int finishinfor;

    public QuestDetail()
    {
        groupID = 0;
        questID = 0;
        _level = 0;
        _type = 0;
        _state = 0;
        _done = 0;
        _total = 0;
        num = 0;
        npcID = 0;
        // Creates an array with six slots, all null. Each RewardBasic must be created before its
        // fields are written.
        rewardBasic = new RewardBasic[6];
    }
}
public class RewardBasic
{
    public byte _type;
    public int _value;
}

public class RewardInfo
{
    public string _name;
    public uint num;
    public uint index;
    public uint isfix;
    public uint occupation;
}
/// <summary>
/// A plain holder for a quest summary with byte and ushort fields. Nothing in this file fills it.
/// </summary>
public class QuestInfo
{
    public int name;
    public byte level;
    public byte type;
    public byte state;
    public ushort group;
    public ushort _quest;
    public byte done;
    public byte _total;
}
