/*
 * Shows the details of one quest: description, target progress, reward goods and the currency
 * rewards. InitCurData stores the IDs, then SetCurData looks the quest up among accepted quests or
 * not-yet-accepted quest info and passes it to ShowDeatail, which fills the labels and slots and
 * shows the buttons. The public fields Curstrid, Tragetstrid, TragetNum and endNpcID keep values
 * from the last ShowDeatail, and UIQuest reads them when Btn_Go is clicked. Init must run before
 * the other methods because it caches the components and blanks the panel.
 */
using com.game.proto;
using UnityEngine;

/// <summary>
/// 界面显示 
/// </summary>
public class UIQuestDetail : MonoBehaviour {

    UILabel labQuestDesc;

    ItemQuestRewardGoods[] itemRewardGood;

    UILabel labTargetDesc;

    UILabel labTargetState;

	UILabel rewardgold;

	UILabel rewardtrain;

	UILabel rewardexp;

    public int getNpcID = 0;//取得任务的id

    public int endNpcID = 0;//提交任务 是npc 是！= 0

    int questID;

    int groupID;

    public EQuestType curShowQuestType;

    GameObject objGo;
    GameObject objGiveUp;

    Transform questReward;
    Transform questTarget;

    bool bInit = false;

    /// <summary>
    /// String ID of the last target variable read in ShowDeatail's loop; UIQuest resolves it to an
    /// NPC name for quests in state NONE.
    /// </summary>
    public int Curstrid;

    /// <summary>
    /// Parsed from the quest's m_strQuestDist and used by UIQuest as a fallback target name.
    /// </summary>
    public int Tragetstrid;

    /// <summary>
    /// Remaining target count, final minus current, e.g. a final value of 10 and a current value of
    /// 4 gives 6. Only unfinished variables set it, so otherwise it keeps its earlier value.
    /// </summary>
    public int TragetNum;

    public int QuestID
    {
        get { return questID; }
    }

    public int GruopID
    {
        get { return groupID; }
    }

    public void InitCurData(int qID,int gID,bool isget)
    {
        questID = qID;
        groupID = gID;
        SetCurData(isget);
    }

    private void InitCompnent()
    {
        if (bInit) return;

        bInit = true;
        Transform tf = this.transform;
        labQuestDesc = tf.Find("QuestDesc/Label_Desc").GetComponent<UILabel>();
        // Binds eight reward slots, in order, to the children named Item_good1 through Item_good8.
        itemRewardGood = new ItemQuestRewardGoods[8];
        for (int i = 0; i < 8; i++)
        {
            itemRewardGood[i] = tf.Find("QuestReward/Table/Item_good" + (i + 1).ToString()).GetComponent<ItemQuestRewardGoods>();
        }
        questReward = tf.Find("QuestReward");
        questTarget = tf.Find("QuestTarget");
        labTargetDesc = tf.Find("QuestTarget/Label_Target").GetComponent<UILabel>();
        labTargetState = tf.Find("QuestTarget/Label_State").GetComponent<UILabel>();
        rewardgold = tf.Find("QuestReward/desc/money/Value").GetComponent<UILabel>();
        rewardtrain = tf.Find("QuestReward/desc/train/Value").GetComponent<UILabel>();
        rewardexp = tf.Find("QuestReward/desc/exp/Value").GetComponent<UILabel>();

        objGiveUp = tf.Find("Btn_GiveUp").gameObject;
        objGo = tf.Find("Btn_Go").gameObject;
    }

    /// <summary>
    /// Blanks all texts and hides the reward groups, slots and buttons. UIQuest calls it before
    /// switching lists so stale detail is not left on screen.
    /// </summary>
    public void Init()
    {
        InitCompnent();
        labQuestDesc.text = string.Empty;
        labTargetState.text = string.Empty;
        labTargetDesc.text = string.Empty;
        rewardgold.parent.gameObject.SetActive(false);
        rewardtrain.parent.gameObject.SetActive(false);
        rewardexp.parent.gameObject.SetActive(false);
        for(int i = 0;i < itemRewardGood.Length;i++)
        {
            itemRewardGood[i].gameObject.SetActive(false);
        }

        //detail
        objGiveUp.SetActive(false);
        objGo.SetActive(false);
    }

    public EQuestState GetQuestState()
    {
       // Reads the state from the accepted-quest lookup for the stored IDs.
       return UnitySingleton<QuestManager>.Instance.GetQuestByID(questID, groupID).mQuestState;
    }

    /// <summary>
    /// Stores the IDs and calls SetReciveData, which only logs an error when the quest is not
    /// found.
    /// </summary>
    private void InitReciveData(int qID, int gID)
    {
        questID = qID;
        groupID = gID;
        SetReciveData();
    }

    public void ShowDeatail(Quest quest)
    {
        questID = quest.m_nQuestID;
        groupID = quest.GroupID;
        curShowQuestType = quest.m_nQuestType;
        // Give Up appears for non-main quests whose state is not NONE. This method never hides it,
        // so it relies on Init having hidden it.
        if (curShowQuestType != EQuestType.QUESTTYPE_MAIN && quest.mQuestState != EQuestState.QUEST_STATE_NONE)
        {
            objGiveUp.gameObject.SetActive(true);
        }
        objGo.SetActive(true);

        for (int i = 0; i < 8; i++)
        {
            itemRewardGood[i].gameObject.SetActive(false);
        }
        labTargetState.text = string.Empty;
        // int.Parse throws a FormatException if m_strQuestDist is not a whole number.
        Tragetstrid = int.Parse(quest.m_strQuestDist);
        getNpcID = quest.m_getid;
        endNpcID = quest.m_endNpc;
        //QuestState
        if (quest.mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
        {
            labTargetDesc.text = Helper.GetQuestFinished(quest.m_endNpc);
            labTargetState.text += MySingleton<Helper>.Instance.GetQuestStateStr(quest.mQuestState);
        }
        else if (quest.m_mQuestVariable.Count > 0)
        {
            // Each variable with a positive final value not yet reached writes target text.
            // Enter-map, finished-other-quest and level-limit quests append with +=, while other
            // types overwrite, so only the last unfinished variable remains.
            foreach (var key in quest.m_mQuestVariable.Values)
            {
                Curstrid = key.m_strVarDesc;
                int Num = key.m_nFinalValue;
                if ( Num > 0 && Num != key.m_nCurrentValue)
                {
                    if (quest.m_ntaskType == ETaskType.Quest_EnterMap || quest.m_ntaskType == ETaskType.Quest_FinishedOtherQuest)
                    {
                        labTargetDesc.text += string.Format(UnitySingleton<DataManager>.Instance.GetString(key.m_strVarDesc), key.m_nFinalValue);
                        labTargetDesc.text += "(" + key.m_nCurrentValue + " / " + key.m_nFinalValue + " )";
                    }
                    else if (quest.m_ntaskType == ETaskType.Quest_LevelLimit)
                    {
                        // Level-limit progress uses the player's level, e.g. level 25 against 30
                        // shows "(25/30)".
                        labTargetDesc.text += string.Format(UnitySingleton<DataManager>.Instance.GetString(key.m_strVarDesc), key.m_nFinalValue.ToString())
                                                + "(" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel + "/" + key.m_nFinalValue.ToString() + ")";
                    }
                    else
                    {
                        labTargetDesc.text = UnitySingleton<DataManager>.Instance.GetString(key.m_strVarDesc);
                        labTargetDesc.text += "(" + key.m_nCurrentValue + " / " + key.m_nFinalValue + " )";
                    }
                    TragetNum = key.m_nFinalValue - key.m_nCurrentValue;
                }
            }
        }
        else
        {
            labTargetDesc.text = Helper.GetQuestFinished(quest.m_endNpc);
            labTargetState.text += MySingleton<Helper>.Instance.GetQuestStateStr(quest.mQuestState);
        }
        
        // A grouped quest not yet accepted shows the group's content text and hides the reward and
        // target sections.
        if (quest.q_group_id != 0 && quest.mQuestState == EQuestState.QUEST_STATE_NONE)
        {
            labQuestDesc.text = UnitySingleton<DataManager>.Instance.GetString(quest.q_group_content);
            questReward.gameObject.SetActive(false);
            questTarget.gameObject.SetActive(false);
        }
        else
        {
            labQuestDesc.text = UnitySingleton<DataManager>.Instance.GetString( int.Parse(quest.m_strQuestDesc));
            int goodscnt = 0;
            quest.SortReward();
            for (int i = 0; i < quest.m_pQuestPay.mGoods.Count; i++)
            {
                // Goods tied to another occupation are skipped (0 means any occupation), and
                // goodscnt packs the remaining goods into the leading slots.
                if (quest.m_pQuestPay.mGoods[i].nOccupation != 0 && quest.m_pQuestPay.mGoods[i].nOccupation != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    continue;
                }
                itemRewardGood[goodscnt].gameObject.SetActive(true);
                itemRewardGood[goodscnt].Init(quest.m_pQuestPay.mGoods[i].strGoodsName, quest.m_pQuestPay.mGoods[i].nNumber);
                goodscnt++;
            }
            rewardgold.parent.gameObject.SetActive(true);
            rewardtrain.parent.gameObject.SetActive(true);
            rewardexp.parent.gameObject.SetActive(true);

            // Each value defaults to "0" and is overwritten only when a matching reward type is
            // present.
            rewardexp.text = "0";
            rewardgold.text = "0";
            rewardtrain.text = "0";
            for (int i = 0; i < quest.m_pQuestPay.questReward.Count; i++)
            {
                if (quest.m_pQuestPay.questReward[i].type == 1)//exp
                {
                    rewardexp.text = quest.m_pQuestPay.questReward[i].Value.ToString();
                }
                else if (quest.m_pQuestPay.questReward[i].type == 2)//currency
                {
                    rewardgold.text = quest.m_pQuestPay.questReward[i].Value.ToString();
                }
                else if (quest.m_pQuestPay.questReward[i].type == 3)//XL
                {
                    rewardtrain.text = quest.m_pQuestPay.questReward[i].Value.ToString();
                }
            }
            questReward.gameObject.SetActive(true);
            questTarget.gameObject.SetActive(true);
        }
    }

    private void SetCurData(bool isget)
    {
        Quest mquest = new Quest(groupID);
        // Accepted quests are looked up by (questID, groupID), while not-yet-accepted ones use
        // (groupID, questID): the argument order differs.
        if (isget)//curtask
        {
            mquest = UnitySingleton<QuestManager>.Instance.GetQuestByID(questID, groupID);
        }
        else//cantask
        {
            _NpcQuestInfo npcquest = UnitySingleton<QuestManager>.Instance.GetNoGetQuestByID(groupID, questID);
            mquest = npcquest.questinfo;
        }
        // When the lookup yields no quest, the panel keeps what Init left.
        if (mquest == null)
        {
            return;
        }
        ShowDeatail(mquest);
    }

    private void SetReciveData()
    {
        _NpcQuestInfo questitem = UnitySingleton<QuestManager>.Instance.GetReciveQuest(groupID, questID);
        if (questitem == null)
        {
            Helper.LogError("No Quest In Group: " + groupID + "  ID : " + questID);
            return;
        }
    }

    /// <summary>
    /// Name of the NPC that gives the stored quest; Btn_Go uses it for quests not yet accepted.
    /// </summary>
    public string getReciveNpcName()
    {
        return UnitySingleton<QuestManager>.Instance.FindQuestNpcGet(questID, groupID);
    }

    public void ShowGoods(int itemPos)
    {
        // Finds the goods by the name shown in the clicked slot and opens its tooltip in quest
        // mode; nothing happens when no goods data matches.
        GoodsData godsData = UnitySingleton<GoodsManager>.Instance.GetGoods(itemRewardGood[itemPos].GetName());
        if (godsData == null)
            return;
        UnitySingleton<UIManager>.Instance.ShowGoodsTips(godsData, ShowType.SHOW_QUEST);
    }
}
