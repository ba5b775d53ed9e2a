/*
 * Lists trade quests as pooled item widgets in an NGUI grid: current trade quests from
 * NowQuestList first, then trade quests from QuestCanGetList near the player's level, up to ten in
 * total. Show subscribes to quest events, looks up the grid once and fills the list; Hide
 * unsubscribes and sends every widget under the grid back to a hidden pool. QuestItemList holds
 * the visible widgets and HideQuestItemList the inactive ones, and AddQuest reuses pooled widgets
 * before cloning the template, so widgets move between the two lists instead of being destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TradeQuest : UIController
{
    /// <summary>
    /// Template widget under Panel/Item, outside the grid; AddQuest clones it only when the pool is
    /// empty.
    /// </summary>
    TradeQuestItem Item = null;
    UIGrid UiGrid = null;
    /// <summary>
    /// Visible widgets, one per shown quest; every lookup matches them to a quest by the gid and
    /// qid pair.
    /// </summary>
    List<TradeQuestItem> QuestItemList = new List<TradeQuestItem>();
    /// <summary>
    /// Inactive widgets waiting for reuse; AddQuest takes from index 0 and ClearQuestItem refills
    /// the pool from the grid's children.
    /// </summary>
    List<TradeQuestItem> HideQuestItemList = new List<TradeQuestItem>();
    UILabel tasknumber;//当前任务标签
    Transform otherpanel;
    bool bInit = false;
    /// <summary>
    /// Counts additions made by SetQuest against the cap of ten; only ClearQuestItem resets it.
    /// </summary>
    int questshowcount = 0;//任务显示了几个了
    void Start()
    {

    }

    void Update()
    {
      
    }

    /// <summary>
    /// Handlers are added on every call and removed in Hide, so each Show must be paired with a
    /// Hide to keep a single subscription per event. Both the give-up and the success event go to
    /// ActivityQuestGiveUp, which takes the quest's widget off the list.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        NetManager.AddTradeQuest += ChangeQuestState;
        NetManager.GiveupTradeQuest += ActivityQuestGiveUp;
        NetManager.SucessTradeQuest += ActivityQuestGiveUp;
        Init();
        SetQuest();
    }

    void Init()
    {
        if (bInit)
        {
            return;
        }
        UiGrid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
        Item = transform.FindChild("Panel/Item").GetComponent<TradeQuestItem>();
        bInit = true;
    }

    public void Hide()
    {
        NetManager.AddTradeQuest -= ChangeQuestState;
        NetManager.GiveupTradeQuest -= ActivityQuestGiveUp;
        NetManager.SucessTradeQuest -= ActivityQuestGiveUp;
        ClearQuestItem();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the list in two passes that share a cap of ten. The first pass adds every trade quest
    /// in NowQuestList; if ten are already shown, the second pass is skipped. Otherwise trade
    /// quests from QuestCanGetList are added while quest level minus player level is below 10, so
    /// any quest at or below the player's level qualifies. Example: player level 20, quest level 29
    /// gives 9 and is shown; quest level 30 gives 10 and is not.
    /// </summary>
    public void SetQuest()
    {
        int mainlevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;//主角等级
        int i = UnitySingleton<QuestManager>.Instance.NowQuestList.Count;
        int count1 = 0;
        for (int n = 0; n < i; n++)
        {
            if (UnitySingleton<QuestManager>.Instance.NowQuestList[n].m_nQuestType == EQuestType.QUESTTYPE_TRADE)
            {
                AddQuest(UnitySingleton<QuestManager>.Instance.NowQuestList[n]);
                questshowcount++;
                count1++;
            }
            
        }
        UiGrid.Reposition();
        if( questshowcount >= 10)
        {
            SetQuestInGrid();
            return;
        }
        int getCount = 0;
        i=UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count;
        for (int m = 0; m < i; m++)
        {
            if(UnitySingleton<QuestManager>.Instance.QuestCanGetList[m].nQuestType == EQuestType.QUESTTYPE_TRADE)
            {
                int littlelevel = UnitySingleton<QuestManager>.Instance.QuestCanGetList[m].questinfo.m_nQuestLevel - mainlevel;

                if (littlelevel < 10&&questshowcount<10)
                {
                    AddQuest(UnitySingleton<QuestManager>.Instance.QuestCanGetList[m].questinfo);
                    questshowcount++;
                    getCount++;
                }
                
            }
        }
        Helper.LogError("读取未接任务:" + getCount + "读取已接任务:" + count1);
        SetQuestInGrid();
    }
    /// <summary>
    /// Renames each visible widget to its gid digits followed by its qid digits (gid 3, qid 12
    /// gives "312"), resets its scale and position, then has the grid lay the widgets out.
    /// </summary>
    void SetQuestInGrid()
    {
        int num = QuestItemList.Count;
        for (int i = 0; i < num; i++)
        {
            QuestItemList[i].transform.name = QuestItemList[i].gid.ToString() + QuestItemList[i].qid.ToString();
            QuestItemList[i].transform.localScale = Vector3.one;
            QuestItemList[i].transform.localPosition = Vector3.zero;
        }
        UiGrid.Reposition();
    }
    /// <summary>
    /// Does nothing for a quest that is already shown. Otherwise it reuses the first pooled widget,
    /// which stays parented under the grid, or clones the template, runs Init on the clone and
    /// parents it to the grid with unit scale and zero offset.
    /// </summary>
    void AddQuest(Quest quest)
    {
        if(CheckQuest(quest))
        {
            return;
        }
        TradeQuestItem qItem = new TradeQuestItem();
        if (HideQuestItemList.Count > 0)
        {
            HideQuestItemList[0].SetData(quest);
            HideQuestItemList[0].gameObject.SetActive(true);
            QuestItemList.Add(HideQuestItemList[0]);
            HideQuestItemList.RemoveAt(0);
        }
        else
        {
            qItem = (TradeQuestItem)GameObject.Instantiate(Item);
            qItem.Init();
            qItem.SetData(quest);
            qItem.transform.parent = UiGrid.transform;
            qItem.transform.localScale = Vector3.one;
            qItem.transform.localPosition = Vector3.zero;
            QuestItemList.Add(qItem);
        }
    }

    /// <summary>
    /// Returns true only when one widget matches both the quest ID and the group ID.
    /// </summary>
    bool CheckQuest(Quest que)
    {
        int num = QuestItemList.Count;
        for(int i= 0;i<num;i++)
        {
            if(QuestItemList[i].qid== que.m_nQuestID && QuestItemList[i].gid== que.GroupID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A click on a widget asks the main player to head for the quest's end NPC. dif becomes the
    /// remaining count of the last unfinished variable visited (final 10, current 3 gives 7), or
    /// stays 0 when every variable with a positive target is done. The NPC name stays empty when no
    /// monster data matches m_endNpc.
    /// </summary>
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (!bInit)
            return;
        TradeQuestItem item = obj.transform.GetComponent<TradeQuestItem>();
        int dif = 0;
        if (item != null)
        {
            Quest quest = item.getcurquest();
            if (quest != null)
            {
                string temm = UnitySingleton<QuestManager>.Instance.getKeyQuestString(quest);//获取描述
                MonsterBase mbase = UnitySingleton<DataManager>.Instance.GetMonster(quest.m_endNpc);
                string linname = string.Empty;
                if (mbase != null)
                {
                    linname = mbase.Name;
                }
                foreach (QuestVariable que in quest.m_mQuestVariable.Values)
                {
                    if (que.m_nFinalValue > 0)
                    {
                        if (que.m_nFinalValue != que.m_nCurrentValue)
                        {
                            dif = que.m_nFinalValue - que.m_nCurrentValue;
                        }
                    }
                }
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(temm, linname, dif, quest.GroupID, quest.m_nQuestID);
            }
        }
    }
    /// <summary>
    /// Refreshes every visible widget whose group ID and quest ID both match the updated quest.
    /// </summary>
    public void ChangeQuestState(Quest que)
    {
        int num = QuestItemList.Count;
        for(int i = 0;i< num;i++)
        {
            if(QuestItemList[i].gid==que.GroupID && QuestItemList[i].qid == que.m_nQuestID)
            {
                QuestItemList[i].SetData(que);
            }

        }
    }
    /// <summary>
    /// Hides the first matching widget and moves it to the pool. The break is needed because num
    /// was read before RemoveAt shrinks the list, so continuing the loop would index past its end.
    /// </summary>
    public void ActivityQuestGiveUp(Quest que)
    {
        int num = QuestItemList.Count;
        for (int i = 0; i < num; i++)
        {
            if (QuestItemList[i].gid == que.GroupID && QuestItemList[i].qid == que.m_nQuestID)
            {
                QuestItemList[i].gameObject.SetActive(false);
                HideQuestItemList.Add(QuestItemList[i]);
                QuestItemList.RemoveAt(i);
                break;
            }
        }
        UiGrid.Reposition();
    }
    /// <summary>
    /// Resets the cap counter, then rebuilds the pool from every TradeQuestItem child of the grid
    /// and deactivates each one, so the next SetQuest reuses them instead of cloning.
    /// </summary>
    void ClearQuestItem()
    {
        questshowcount = 0;
        QuestItemList.Clear();
        HideQuestItemList.Clear();
        int nn = UiGrid.transform.childCount;
        for (int i = 0; i < nn; i++)
        {
            if (UiGrid.transform.GetChild(i).GetComponent<TradeQuestItem>() != null)
            {
                HideQuestItemList.Add(UiGrid.transform.GetChild(i).GetComponent<TradeQuestItem>());
                HideQuestItemList[HideQuestItemList.Count - 1].gameObject.SetActive(false);
            }
        }
    }
    public void ScuessQuestState(Quest que)
    {

    }

}
