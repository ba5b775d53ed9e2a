/*
 * Fills one row of a quest list from a Quest and turns clicks on that row into quest network
 * requests. Init must run once first: it caches the row's labels, the button background, the
 * btn_crash child and the four reward slots btn_earn0 to btn_earn3, and every later call reads
 * those fields. SetData stores the quest, then rebuilds the quality label, objective text, button
 * label and tint, difficulty-tagged name and reward slots from it. The join button goes through
 * DealWithQuest to an accept request, a give-up confirmation or a finish request, depending on
 * quest state. OnMessageBox sends the give-up once that confirmation comes back as OK.
 */
using UnityEngine;
using System.Collections.Generic;
public class TradeQuestItem : UIController
{
    /// <summary>
    /// Group id of the last quest passed to SetData; together with qid it identifies the row.
    /// </summary>
    public int gid;
    public string name = string.Empty;
    public int qid;
    UILabel taskname;
    UILabel tasktarget;
    UILabel btn_label;
    UILabel taskcolor;//任务品质
    Quest curquest;
    public int questlevel;
    /// <summary>
    /// Reward slots by index: SetData puts the type 2 reward in slot 0, type 1 in slot 1, type 3 in
    /// slot 2 and the first goods item in slot 3.
    /// </summary>
    List<Transform> earnlist = new List<Transform>();
    UISprite bg;
    /// <summary>
    /// Set by Init. OnUIEvent ignores clicks until it is true, and a second Init call returns at
    /// once so slots are not added to earnlist twice.
    /// </summary>
    bool binit;

    Transform btn_crash;
    void Awake()
    {
    }
    void Update()
    {

    }
    public void Init()
    {
        if (binit)
        {
            return;
        }
        binit = true;
        taskname = transform.FindChild("taskname").GetComponent<UILabel>();
        tasktarget = transform.FindChild("tasktarget").GetComponent<UILabel>();
        btn_label = transform.FindChild("btn_Join/label").GetComponent<UILabel>();
        taskcolor = transform.FindChild("taskcolor").GetComponent<UILabel>();
        bg = transform.FindChild("btn_Join/bg").GetComponent<UISprite>();
        btn_crash = transform.FindChild("btn_crash");

        // Every slot starts hidden; SetData shows only the ones it fills.
        for (int i = 0; i < 4; i++)
        {
            earnlist.Add(transform.FindChild("btn_earn" + i));
            earnlist[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Needs Init to have run, because every cached label, sprite and slot is used here. The row
    /// can be reused for another quest: the crash button, grey tint and reward slots are reset on
    /// each call, so nothing from the previous quest stays visible.
    /// </summary>
    public void SetData(Quest questinfo)
    {
        curquest = questinfo;
        btn_crash.gameObject.SetActive(false);
        // Runs after curquest is assigned because checkquailtycolor reads the stored quest, not
        // the argument.
        checkquailtycolor();
        gid = questinfo.GroupID;
        qid = questinfo.m_nQuestID;
        if (curquest.mQuestState == EQuestState.QUEST_STATE_NONE)
        {
            bg.spriteName = "SK__button5";
        }
        else
        {
            bg.spriteName = "SK__button1";
        }
        questlevel = questinfo.m_nQuestLevel;
        string str = UnitySingleton<DataManager>.Instance.GetString(710484);
        // Each objective adds its description and progress after the prefix string 710484, e.g.
        // current 3 and final 10 add "(3/10) ".
        foreach (QuestVariable item in questinfo.m_mQuestVariable.Values)
        {
            str = str + UnitySingleton<DataManager>.Instance.GetString(item.m_strVarDesc) + "(" + item.m_nCurrentValue + "/" + item.m_nFinalValue + ") ";
        }
        tasktarget.text = str;

        // Reset to white here because the level check below may tint it grey, and a reused row
        // would otherwise keep an earlier quest's grey.
        bg.color = Color.white;

        switch (questinfo.mQuestState)
        {
            case EQuestState.QUEST_STATE_NONE:
                btn_crash.gameObject.SetActive(false);
                btn_label.text = UnitySingleton<DataManager>.Instance.GetString(710261);
                break;
            case EQuestState.QUEST_STATE_DOING:
                btn_crash.gameObject.SetActive(true);
                btn_label.text = UnitySingleton<DataManager>.Instance.GetString(710262);
                break;
            case EQuestState.QUEST_STATE_CANDILIVER:
                btn_crash.gameObject.SetActive(true);
                btn_label.text = UnitySingleton<DataManager>.Instance.GetString(710263);
                break;
        }
        //等级不足时不可接受
        int mylevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        // Overrides the label set by the state switch above, so a quest above the player's level
        // shows the required level whatever its state.
        if (mylevel < questinfo.m_nQuestLevel)
        {
            btn_label.text = UnitySingleton<DataManager>.Instance.GetString(710019) + " " + questinfo.m_nQuestLevel;
            bg.color = Color.grey;
        }
        //任务难度计算
        int baseValue = questinfo.Difficulty;
        // Difficulty is measured against the player's level, e.g. difficulty 30 at level 28 gives
        // 2, the blue tier; 33 gives 5, the yellow tier; 35 or more gives the purple tier.
        int value = baseValue - mylevel;
        string difficult_color = string.Empty;
        if (value < -1)
        {
            difficult_color = "[ffffff][" + UnitySingleton<DataManager>.Instance.GetString(710265) + "][-]";
        }
        else if (value >= 0 && value <= 3)
        {
            difficult_color = "[073cff][" + UnitySingleton<DataManager>.Instance.GetString(710266) + "][-]";
        }
        else if (value > 3 && value < 7)
        {
            difficult_color = "[fff600][" + UnitySingleton<DataManager>.Instance.GetString(710267) + "][-]";
        }
        else if (value >= 7)
        {
            difficult_color = "[740dd9][" + UnitySingleton<DataManager>.Instance.GetString(710268) + "][-]";
        }
        // name keeps the full colored text, tag included.
        taskname.text = difficult_color + questinfo.m_strQuestName;
        name = taskname.text;

        float v = 0;
        GoodsData data;
        // All slots are hidden before filling, so slots used for the previous quest's rewards do
        // not remain.
        for (int i = 0; i < earnlist.Count; i++)
        {
            earnlist[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < questinfo.m_pQuestPay.questReward.Count; i++)
        {
            data = UnitySingleton<GoodsManager>.Instance.GetGoods(questinfo.m_pQuestPay.questReward[i].index);
            // The reward amount is scaled by the quest's Multiple and then cut to an int, e.g. 150
            // times 1.5 shows 225, and 7.9 would show 7.
            v = questinfo.m_pQuestPay.questReward[i].Value * questinfo.Multiple;
            // A reward whose goods entry is missing, or whose type is not 1 to 3, leaves its slot
            // hidden.
            if (data != null)
            {
                if (questinfo.m_pQuestPay.questReward[i].type == 1)  //金币
                {
                    earnlist[1].FindChild("label").GetComponent<UILabel>().text = ((int)(v)).ToString();
                    earnlist[1].FindChild("Iocn").GetComponent<UISprite>().spriteName = data.IconName;
                    earnlist[1].gameObject.SetActive(true);
                }
                else if (questinfo.m_pQuestPay.questReward[i].type == 2)  //绑定钻石
                {
                    earnlist[0].FindChild("label").GetComponent<UILabel>().text = ((int)(v)).ToString();
                    earnlist[0].FindChild("Iocn").GetComponent<UISprite>().spriteName = data.IconName;
                    earnlist[0].gameObject.SetActive(true);
                }
                else if (questinfo.m_pQuestPay.questReward[i].type == 3)  //经验
                {
                    earnlist[2].FindChild("label").GetComponent<UILabel>().text = ((int)(v)).ToString();
                    earnlist[2].FindChild("Iocn").GetComponent<UISprite>().spriteName = data.IconName;
                    earnlist[2].gameObject.SetActive(true);
                }

            }
        }
        // Only the first goods entry is shown, in slot 3, with its count and a quality frame taken
        // from GetLevelIconName.
        if (questinfo.m_pQuestPay.mGoods.Count > 0)
        {
            data = UnitySingleton<GoodsManager>.Instance.GetGoods(questinfo.m_pQuestPay.mGoods[0].strGoodsName);
            if (data != null)
            {
                earnlist[3].FindChild("Iocn").GetComponent<UISprite>().spriteName = data.IconName;
                earnlist[3].FindChild("IocnLvl").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName((byte)data.Quality);
                earnlist[3].FindChild("label").GetComponent<UILabel>().text = questinfo.m_pQuestPay.mGoods[0].nNumber.ToString();
                earnlist[3].gameObject.SetActive(true);
            }
        }
        data = null;
    }
    //品质转换
    void checkquailtycolor()
    {
        // Cleared first, so a missing quest or a quality outside 1 to 5 leaves an empty label.
        taskcolor.text = string.Empty;
        if (curquest == null)
        {
            return;
        }
        switch (curquest.Quality)
        {
            case 1:
                taskcolor.text = UnitySingleton<DataManager>.Instance.GetString(710460);
                break;
            case 2:
                taskcolor.text = UnitySingleton<DataManager>.Instance.GetString(710461);
                break;
            case 3:
                taskcolor.text = UnitySingleton<DataManager>.Instance.GetString(710462);
                break;
            case 4:
                taskcolor.text = UnitySingleton<DataManager>.Instance.GetString(710463);
                break;
            case 5:
                taskcolor.text = UnitySingleton<DataManager>.Instance.GetString(710464);
                break;
        }
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (!binit)
        {
            return;
        }
        switch (name)
        {
            case "btn_Join":
                DealWithQuest();
                break;
        }
        // Reward slot clicks: the character after "btn_earn" is the slot number, e.g. "btn_earn3"
        // gives 3. Only slot 3 opens a tip, using mGoods[num - 3], which is mGoods[0], the item
        // SetData put in that slot.
        if (name.StartsWith("btn_earn"))
        {
            int num = int.Parse(name.Substring(8, 1));
            if (curquest.m_pQuestPay.mGoods.Count > 0)
            {
                if (num > 2)
                {
                    GoodsData gdata = UnitySingleton<GoodsManager>.Instance.GetGoods(curquest.m_pQuestPay.mGoods[num - 3].strGoodsName);
                    if (gdata != null)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(gdata, ShowType.SHOW_OTHER);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Answers the confirmation that DealWithQuest opens for a quest in progress. Index 1 is the
    /// number passed to CreateTip there, and OK sends a give-up request for the stored quest's
    /// group, id and type.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                if (index.Equals(1))
                {
                    com.game.proto.ReqTaskGiveUpMessage NetValue = new com.game.proto.ReqTaskGiveUpMessage();
                    NetValue.q_chapter = curquest.GroupID;
                    NetValue.q_taskid = curquest.m_nQuestID;
                    NetValue.q_tasktype = (int)curquest.m_nQuestType;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqTaskGiveUpMessage>(NetValue, (int)NetValue.msgID));
                }
                break;
        }
    }
    //任务按钮处理
    void DealWithQuest()
    {
        //先判断角色等级达到任务要求
        int mylevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        // Repeats the level check that SetData uses for the greyed label, so a greyed button only
        // shows a tip and sends nothing.
        if (mylevel < curquest.m_nQuestLevel)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710264));
            return;
        }

        switch (curquest.mQuestState)
        {
            case EQuestState.QUEST_STATE_NONE:
                // Not yet accepted: asks the server to accept the quest.
                com.game.proto.ReqTaskAcceptMessage NetValue2 = new com.game.proto.ReqTaskAcceptMessage();
                NetValue2.q_chapter = curquest.GroupID;
                NetValue2.q_taskid = curquest.m_nQuestID;
                NetValue2.q_tasktype = (int)curquest.m_nQuestType;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqTaskAcceptMessage>(NetValue2, (int)NetValue2.msgID));
                break;
            case EQuestState.QUEST_STATE_DOING:
                // In progress: the click asks for confirmation first; the give-up request itself
                // is sent from OnMessageBox.
                UnitySingleton<UIManager>.Instance.CreateTip(false, 1, UnitySingleton<DataManager>.Instance.GetString(750204), this);
                //放弃任务
                break;
            case EQuestState.QUEST_STATE_CANDILIVER:
                // Ready to hand in: sends the finish request, which carries only the quest id and
                // type.
                com.game.proto.ReqTaskFinshMessage NetValue10 = new com.game.proto.ReqTaskFinshMessage();
                NetValue10.taskId = curquest.m_nQuestID;
                NetValue10.type = (int)curquest.m_nQuestType;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqTaskFinshMessage>(NetValue10, (int)NetValue10.msgID));
                break;
        }
    }

    /// <summary>
    /// Only sets the stored quest's state to none and logs the old state; the row's labels change
    /// on the next SetData call.
    /// </summary>
    public void SetGiveUpQuest()
    {
        Helper.LogError("放弃了的任务状态：：" + (int)curquest.mQuestState);
        curquest.mQuestState = EQuestState.QUEST_STATE_NONE;
    }

    public Quest getcurquest()
    {
        return curquest;
    }
}
