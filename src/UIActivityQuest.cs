/*
 * Shows the player's daily active-type quests in a scrolling grid of pooled rows and sends the
 * daily-task, refresh and navigation requests those rows trigger. Show rebuilds the list: it hides
 * every row, then asks the server for daily tasks if none were ever requested or the last request
 * is old enough; otherwise SetQuest rebuilds the rows from QuestManager's accepted and available
 * lists. AddQuest, ClearQuestItem and ActivityQuestGiveUp move rows between HideQuestItemList and
 * QuestItemList, matching them by group id plus quest id. One effect object is loaded once, kept
 * hidden under otherpanel and moved onto a row when that row is refreshed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UIActivityQuest : UIWindow
{
    UIActivityQuestItem Item;
    /// <summary>
    /// Row whose btn_crash was last clicked. SendRefresh targets it and does nothing while it is
    /// null; Hide clears it.
    /// </summary>
    UIActivityQuestItem CurCheckItem;
    UIGrid UiGrid;
    /// <summary>
    /// Grid position captured in Init, restored by Hide after scrolling.
    /// </summary>
    Vector3 UiGridPos;

    /// <summary>
    /// Rows currently shown, at most one per group id and quest id pair.
    /// </summary>
    List<UIActivityQuestItem> QuestItemList = new List<UIActivityQuestItem>();
    /// <summary>
    /// Pool of hidden rows waiting to be reused by AddQuest.
    /// </summary>
    List<UIActivityQuestItem> HideQuestItemList = new List<UIActivityQuestItem>();
    UILabel tasknumber;//已领任务数
    Transform otherpanel;
    int questshowcount;
    bool bInit;

    UILabel cost1;
    UILabel cost2;
    Transform RefreshObj;
    GameObject showpanel;
    GameObject EffectObj;

    void Start()
    {

    }
    void Update()
    {

    }
    public override void Show()
    {
        base.Show();
        Init();
        // When the task function is locked, no rows are built and only showpanel is shown.
        if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionID.FunctionID_Task))
        {
            //弹窗前面的任务清空
            ClearQuestItem();
            showpanel.SetActive(false);
            // A zero timestamp means no request was sent yet. It is stamped with the server time
            // and a request goes out, which leaves the elapsed time below at 0, so SetQuest still
            // runs on the data already held.
            if (UnitySingleton<QuestManager>.Instance.EveryDayQuestTime == 0)
            {
                UnitySingleton<QuestManager>.Instance.EveryDayQuestTime = UnitySingleton<GameApp>.Instance.ServerTime;
                //没有请求过
                com.game.proto.ReqDailyTasksMessage NetValue = new com.game.proto.ReqDailyTasksMessage();
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqDailyTasksMessage>(NetValue, (int)NetValue.msgID));
            }
            long nowtime = UnitySingleton<GameApp>.Instance.ServerTime - UnitySingleton<QuestManager>.Instance.EveryDayQuestTime;

            // Requests again only when the difference divided by 1000 exceeds 20, e.g. 21000 gives
            // 21; otherwise the rows are built now from the cached lists.
            if (nowtime / 1000 > 20)
            {
                UnitySingleton<QuestManager>.Instance.EveryDayQuestTime = UnitySingleton<GameApp>.Instance.ServerTime;
                com.game.proto.ReqDailyTasksMessage NetValue = new com.game.proto.ReqDailyTasksMessage();
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqDailyTasksMessage>(NetValue, (int)NetValue.msgID));
            }
            else
            {
                SetQuest();
            }
            if (UiGrid.transform.GetComponent<SpringPosition>() != null)
            {
                UiGrid.transform.GetComponent<SpringPosition>().enabled = true;
            }
        }
        else
        {
            showpanel.SetActive(true);
            tasknumber.text = string.Empty;
        }

        cost1.text = string.Empty;
        cost2.text = string.Empty;
        RefreshObj.gameObject.SetActive(false);
        // The effect is loaded only while none exists. An existing one is moved back under
        // otherpanel and hidden, so it starts off each time the window opens.
        if (EffectObj == null)
        {
            StartCoroutine(LoadUIEffectByObj("newui_xiangqian", otherpanel));
        }
        if (null != EffectObj)
        {
            EffectObj.transform.parent = otherpanel;
            EffectObj.SetActive(false);
        }
    }


    /// <summary>
    /// Waits for the asset to download, instantiates it under tran at the local origin, stores it
    /// hidden in EffectObj, then unloads the asset.
    /// </summary>
    public IEnumerator LoadUIEffectByObj(string ename, Transform tran)
    {
        yield return UnitySingleton<UIManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(ename, AssetType.Effect));
        GameObject CheckEffect = (GameObject)Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(ename, AssetType.Effect));
        CheckEffect.transform.parent = tran;
        CheckEffect.transform.localPosition = new Vector3(0f, 0f, 0f);
        CheckEffect.transform.localScale = Vector3.one;

        if (null != CheckEffect)
        {
            EffectObj = CheckEffect;
            CheckEffect.SetActive(false);
        }
        UnitySingleton<AssetManager>.Instance.Unload(ename, AssetType.Effect);
    }

    public override void Hide()
    {
        // The effect is taken back from whatever row holds it before the rows are hidden and
        // pooled.
        if (null != EffectObj)
        {
            EffectObj.transform.parent = otherpanel;
            EffectObj.SetActive(false);
        }
        base.Hide();
        ClearQuestItem();
        UiGrid.transform.localPosition = UiGridPos;
        CurCheckItem = null;
        RefreshObj.gameObject.SetActive(false);
    }
    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        Item = transform.FindChild("Item").GetComponent<UIActivityQuestItem>();
        UiGrid = transform.FindChild("UIPancel/UIGrid").GetComponent<UIGrid>();
        tasknumber = transform.FindChild("tasknumber").GetComponent<UILabel>();
        otherpanel = transform.FindChild("UIPancel/otherpanel");

        RefreshObj = transform.FindChild("UIPancel/Refresh");
        cost1 = transform.FindChild("UIPancel/Refresh/cost1").GetComponent<UILabel>();
        cost2 = transform.FindChild("UIPancel/Refresh/cost2").GetComponent<UILabel>();
        showpanel = transform.FindChild("showpanel").gameObject;
        UiGridPos = UiGrid.transform.localPosition;
    }
    /// <summary>
    /// 读取日常任务
    /// </summary>
    public void SetQuest()
    {
        //先获取VIP等级可做的任务次数
        int VipLevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel;
        int CanJionNumber = 0;
        if (UnitySingleton<DataManager>.Instance.ActivityDatas.ContainsKey((int)EActivityRuleId.QUEST_RULE_ID))
        {
            // The daily limit is the rule's CanJionMax, or 10 when there is no rule, plus the VIP
            // privilege bonus, e.g. 10 plus 5 gives 15; with 4 accepted the label reads 11/15.
            CanJionNumber = UnitySingleton<DataManager>.Instance.ActivityDatas[(int)EActivityRuleId.QUEST_RULE_ID].CanJionMax + (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(VipLevel, (int)EPrivilegeGroupId.EPGID_ActivityDailyNum);
        }
        else
        {
            CanJionNumber = 10 + (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(VipLevel, (int)EPrivilegeGroupId.EPGID_ActivityDailyNum);
        }


        if (UnitySingleton<QuestManager>.Instance.daylyTaskacceptcount >= CanJionNumber)
        {
            tasknumber.color = Color.red;
            tasknumber.text = UnitySingleton<DataManager>.Instance.GetString(710259) + "0/" + CanJionNumber;
            // Once the limit is reached, any rows already listed are kept as they are and nothing
            // is added.
            if (QuestItemList.Count > 0)
            {
                return;
            }
        }
        else
        {
            tasknumber.text = UnitySingleton<DataManager>.Instance.GetString(710259) + (CanJionNumber - UnitySingleton<QuestManager>.Instance.daylyTaskacceptcount) + "/" + CanJionNumber;
            tasknumber.color = Color.white;
        }

        int mylevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        int QuestCount = UnitySingleton<QuestManager>.Instance.NowQuestList.Count;
        questshowcount = 0;
        int NowQuestCount = 0;
        for (int i = 0; i < QuestCount; i++)
        {
            // Accepted quests of the active type are added first.
            if (UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == EQuestType.QUESTTYPE_ACTIVE)
            {
                AddQuest(UnitySingleton<QuestManager>.Instance.NowQuestList[i]);
                questshowcount++;
                NowQuestCount++;
            }
        }
        UiGrid.Reposition();
        ResetPos();
        // If the accepted quests alone reach the limit, available quests are not offered while any
        // row is listed.
        if (questshowcount >= CanJionNumber)
        {
            SetQuestInGrid();
            if (QuestItemList.Count > 0)
            {
                return;
            }
        }
        int haveread = 0;
        QuestCount = UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count;
        for (int i = 0; i < QuestCount; i++)
        {
            if (UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType == EQuestType.QUESTTYPE_ACTIVE)
            {
                //等级判断
                int questlevel = UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.m_nQuestLevel;
                int leveldown = questlevel - mylevel;

                // Offers available quests up to 9 levels above the player, e.g. quest level 49 at
                // level 40 passes and 50 does not; any lower-level quest passes because the
                // difference is negative.
                if (leveldown < 10)
                {
                    AddQuest(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo);

                    questshowcount++;
                    haveread++;
                }
            }
        }
        if (QuestItemList.Count == 0)
        {
            showpanel.SetActive(true);
        }
        else
        {
            showpanel.SetActive(false);
        }
        Helper.LogError("读取未接任务:" + haveread + "读取已接任务:" + NowQuestCount);
        SetQuestInGrid();
    }

    void SetQuestInGrid()
    {
        int Totalnumber = QuestItemList.Count;
        for (int i = 0; i < Totalnumber; i++)
        {
            // Each row is renamed by joining group id and quest id as text, e.g. 3 and 12 give
            // "312".
            QuestItemList[i].transform.name = QuestItemList[i].gid.ToString() + QuestItemList[i].qid.ToString();
            QuestItemList[i].transform.localScale = Vector3.one;
            QuestItemList[i].transform.localPosition = Vector3.zero;
        }
        UiGrid.Reposition();
        ResetPos();
    }

    void ResetPos()
    {
        //ScrollView
        SpringPosition spring = UiGrid.transform.GetComponent<SpringPosition>();
        if (spring == null)
        {
            UiGrid.transform.localPosition = new Vector3(67f, -74f, 0f);
        }
        else
        {
            spring.target = new Vector3(67f, -74f, 0f);
            spring.enabled = true;
        }
    }

    /// <summary>
    /// Orders rows by ascending quest level; equal levels return -1.
    /// </summary>
    int SortQuestlevel(UIActivityQuestItem questA, UIActivityQuestItem questB)
    {
        if (questA.questlevel <= questB.questlevel)
        {
            return -1;
        }
        return 1;
    }

    /// <summary>
    /// 隐藏所有任务
    /// </summary>
    void ClearQuestItem()
    {
        // Every grid child with a row component is hidden and pooled, so rows are reused rather
        // than destroyed; the shown list starts empty.
        questshowcount = 0;
        QuestItemList.Clear();
        HideQuestItemList.Clear();
        int child = UiGrid.transform.childCount;
        for (int i = 0; i < child; i++)
        {
            UIActivityQuestItem childItem = UiGrid.transform.GetChild(i).GetComponent<UIActivityQuestItem>();
            if (childItem != null)
            {
                HideQuestItemList.Add(childItem);
                childItem.gameObject.SetActive(false);
            }
        }
    }

    void AddQuest(Quest quest)
    {
        // A quest already shown under the same group and quest id is skipped.
        if (CheckQuest(quest))
        {
            return;
        }
        UIActivityQuestItem tempItem = new UIActivityQuestItem();
        // Reuses the first pooled row when there is one; otherwise it instantiates the Item
        // template, initialises it and parents it under the grid.
        if (HideQuestItemList.Count > 0)
        {
            HideQuestItemList[0].SetData(quest);
            HideQuestItemList[0].gameObject.SetActive(true);
            QuestItemList.Add(HideQuestItemList[0]);
            HideQuestItemList.RemoveAt(0);
        }
        else
        {
            tempItem = (UIActivityQuestItem)GameObject.Instantiate(Item);
            tempItem.Init();
            tempItem.SetData(quest);
            tempItem.transform.parent = UiGrid.transform;
            tempItem.transform.localScale = Vector3.one;
            tempItem.transform.localPosition = Vector3.zero;
            QuestItemList.Add(tempItem);
        }
    }
    bool CheckQuest(Quest que)
    {
        int count = QuestItemList.Count;
        for (int i = 0; i < count; i++)
        {
            if (QuestItemList[i].qid == que.m_nQuestID && QuestItemList[i].gid == que.GroupID)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 放弃时，把该任务隐藏起来
    /// </summary>
    /// <param name="groupid"></param>
    /// <param name="questid"></param>
    public void ActivityQuestGiveUp(int groupid, int questid)
    {
        // Only the first matching row is moved to the pool, and the grid is repositioned so the
        // gap closes.
        for (int i = 0; i < QuestItemList.Count; i++)
        {
            if (QuestItemList[i].gid == groupid && QuestItemList[i].qid == questid)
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
    /// Refreshes every matching row with the new quest data and moves the effect onto that row's
    /// starlist child, shown at its origin.
    /// </summary>
    public void ActivityQuestRefresh(Quest que)
    {
        for (int i = 0; i < QuestItemList.Count; i++)
        {
            if (QuestItemList[i].gid == que.GroupID && QuestItemList[i].qid == que.m_nQuestID)
            {
                QuestItemList[i].SetData(que);
                if (null != EffectObj)
                {
                    EffectObj.transform.parent = (QuestItemList[i].transform).FindChild("starlist");
                    EffectObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                    EffectObj.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Updates the remaining-count label using the same limit as SetQuest but leaves its color
    /// unchanged, then refreshes matching rows. Rows are never added or removed here.
    /// </summary>
    public void ChangeQuestState(Quest que)
    {
        int VipLevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel;
        int CanJionNumber = 0;
        if (UnitySingleton<DataManager>.Instance.ActivityDatas.ContainsKey((int)EActivityRuleId.QUEST_RULE_ID))
        {
            CanJionNumber = UnitySingleton<DataManager>.Instance.ActivityDatas[(int)EActivityRuleId.QUEST_RULE_ID].CanJionMax + (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(VipLevel, (int)EPrivilegeGroupId.EPGID_ActivityDailyNum);
        }
        else
        {
            CanJionNumber = 10 + (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(VipLevel, (int)EPrivilegeGroupId.EPGID_ActivityDailyNum);
        }

        if (UnitySingleton<QuestManager>.Instance.daylyTaskacceptcount >= CanJionNumber)
        {
            tasknumber.text = UnitySingleton<DataManager>.Instance.GetString(710259) + "0/" + CanJionNumber;
        }
        else
        {
            tasknumber.text = UnitySingleton<DataManager>.Instance.GetString(710259) + (CanJionNumber - UnitySingleton<QuestManager>.Instance.daylyTaskacceptcount) + "/" + CanJionNumber;
        }

        for (int i = 0; i < QuestItemList.Count; i++)
        {
            if (QuestItemList[i].gid == que.GroupID && QuestItemList[i].qid == que.m_nQuestID)
            {
                QuestItemList[i].SetData(que);
            }
        }
    }
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (!bInit)
        {
            return;
        }
        // A btn_crash click belongs to the row that is its parent. The row is remembered and a
        // refresh request goes out at once: type 1 below VIP 10, type 3 from VIP 10 up.
        if (obj.name.Contains("btn_crash"))
        {
            CurCheckItem = obj.transform.parent.GetComponent<UIActivityQuestItem>();
            if (CurCheckItem != null)
            {
                Quest c = CurCheckItem.getcurquest();
                if (c != null)
                {
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel < 10)
                    {
                        SendRefresh(1);//消耗绑定钻
                    }
                    else if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel >= 10)
                    {
                        SendRefresh(3);
                    }
                }
            }
        }
        else
        {
            // Any other click on a row sends the player toward the quest target, using the end
            // NPC's monster name when it is known.
            UIActivityQuestItem that = obj.transform.GetComponent<UIActivityQuestItem>();
            int questNum = 0;
            if (that != null)
            {
                Quest c = that.getcurquest();
                if (c != null)
                {
                    string w = UnitySingleton<QuestManager>.Instance.getKeyQuestString(c);
                    MonsterBase monster = UnitySingleton<DataManager>.Instance.GetMonster(c.m_endNpc);
                    string monstername = string.Empty;
                    if (monster != null)
                    {
                        monstername = monster.Name;
                    }

                    foreach (QuestVariable qv in c.m_mQuestVariable.Values)
                    {
                        // questNum becomes the amount still missing on the last objective that has
                        // a positive target and is unfinished, e.g. target 10 at 3 gives 7; it
                        // stays 0 when all are done.
                        if (qv.m_nFinalValue > 0 && qv.m_nFinalValue != qv.m_nCurrentValue)
                        {
                            questNum = qv.m_nFinalValue - qv.m_nCurrentValue;
                        }
                    }
                    //跳转到对应NPC那里去
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(w, monstername, questNum, c.GroupID, c.m_nQuestID);
                }
            }
        }
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Reward tips: the text after "reward" is parsed, e.g. "reward2" gives 2 and goods 34052.
        // A parsed number outside 0 to 2 shows nothing, and text that does not parse falls through
        // to the button names below.
        if (name.StartsWith("reward"))
        {
            string numer1 = name.Substring(6);
            int T = -1;
            if (int.TryParse(numer1, out T))
            {
                switch (T)
                {
                    case 0:
                        GoodsData data0 = UnitySingleton<GoodsManager>.Instance.GetGoods(34050);
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(data0, ShowType.SHOW_OTHER);
                        break;
                    case 1:
                        GoodsData data1 = UnitySingleton<GoodsManager>.Instance.GetGoods(34051);
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(data1, ShowType.SHOW_OTHER);
                        break;
                        case 2:
                        GoodsData data2 = UnitySingleton<GoodsManager>.Instance.GetGoods(34052);
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(data2, ShowType.SHOW_OTHER);
                        break;

                }
                return;
            }
        }
        switch (name)
        {
            case "btn_Refresh1":
                SendRefresh(1);
                break;
            case "btn_Refresh2":
                SendRefresh(2);
                break;
            case "btn_RefreshClose":
                RefreshObj.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// flag is sent as the refresh type for CurCheckItem's group and quest id, and the refresh
    /// panel is closed after sending.
    /// </summary>
    void SendRefresh(int flag)
    {
        if (CurCheckItem == null)
        {
            return;
        }
        com.game.proto.ReqDailyTasksRefreshMessage Net = new com.game.proto.ReqDailyTasksRefreshMessage();
        Net.q_chapter = CurCheckItem.gid;
        Net.q_taskid = CurCheckItem.qid;
        Net.q_RefreshType = flag;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqDailyTasksRefreshMessage>(Net, (int)Net.msgID));
        RefreshObj.gameObject.SetActive(false);
    }
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                break;
        }
    }

    void BackUpQuest(UIActivityQuestItem item)
    {
    }
}
