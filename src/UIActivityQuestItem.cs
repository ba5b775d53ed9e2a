/*
 * Fills one quest row in an activity list from a Quest and turns clicks on that row into quest
 * network requests. Init must run once, before SetData, to find the child widgets by path and
 * cache them in the fields. SetData copies the quest's IDs, VIP limit and level into public fields
 * and writes its stars, VIP lock, progress text, difficulty-coloured name, action button text and
 * reward slots. OnUIEvent then sends accept, give-up or finish requests for the quest held in
 * curquest, or opens an item tip for a reward slot.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using com.game.proto;
using com.game;

public class UIActivityQuestItem : UIController
{
    /// <summary>
    /// Copied from the quest's GroupID and m_nQuestID on every SetData call, so other code can read
    /// them without going through the quest.
    /// </summary>
    public int gid;
    public int qid;
    UILabel taskname;
    UILabel tasktarget;
    UILabel btn_label;
    UILabel taskcolor;
    UISprite bg;
    public int viplv;
    Quest curquest;
    public int questlevel;

    /// <summary>
    /// Set by the first Init call; it stops a second Init from adding four more entries to
    /// earnlist, and it makes OnUIEvent ignore clicks until the widgets are found.
    /// </summary>
    private bool binit = false;

    public string name = string.Empty;
    /// <summary>
    /// Reward slots btn_earn0 to btn_earn3, filled by SetData in this order: feats, gold, item,
    /// then the first goods entry.
    /// </summary>
    List<Transform> earnlist = new List<Transform>();

    Transform btn_crash;

    Transform vip;
    UILabel vipneed;

    /// <summary>
    /// Five star sprites; checkquailtycolor colours one of them for each point of the quest's
    /// Quality.
    /// </summary>
    private UISprite[] stralist = new UISprite[5];

    private UISprite sp_crash;
    private UISprite sp_join;

    private UISprite sp_bg;

    private UILabel crashLabel = null;

    void Awake()
    {
        
        
        
    }

    void Update()
    {
        
    }
    
    /// <summary>
    /// Uses FindChild paths that must match this prefab; a missing child makes the GetComponent
    /// call that follows throw. Every reward slot starts hidden, and SetData shows only the slots
    /// it fills.
    /// </summary>
    public void Init()
    {
        if (binit == true)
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
        crashLabel = btn_crash.FindChild("label").GetComponent<UILabel>();
        sp_crash = btn_crash.FindChild("bg").GetComponent<UISprite>();
        sp_join = transform.FindChild("btn_Join/bg").GetComponent<UISprite>();
        sp_bg = transform.FindChild("bg").GetComponent<UISprite>();

        vip = transform.FindChild("VIP");
        vipneed = vip.FindChild("label").GetComponent<UILabel>();

        for (int i = 0; i < 4; i++)
        {
            earnlist.Add(transform.FindChild("btn_earn" + i));
            earnlist[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < 5; i++)
        {
            stralist[i] = transform.FindChild("starlist/star" + i).GetComponent<UISprite>();
        }
    }

    /// <summary>
    /// Needs Init to have run first, because every widget field stays null until then. Steps that
    /// come later can overwrite text set by earlier ones, so the order matters.
    /// </summary>
    public void SetData(Quest questinfo)
    {
        curquest = questinfo;
        // Hidden by default; the state switch below shows it again for the doing and deliverable
        // states.
        btn_crash.gameObject.SetActive(false);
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

        viplv = questinfo.VipLimit;
        int mVipLv = PlayerManager.Instance.GetMainPlayer().VipLevel; //获取的玩家Vip等级

        // A quest whose VipLimit is above the player's VIP level gets the alternate sprite names
        // and a visible VIP badge showing the required level.
        if (viplv > mVipLv)
        {
            sp_bg.spriteName = "All_bed2hb";
            sp_crash.spriteName = "SK__button5hb";
            sp_join.spriteName = "SK__button5hb";
            vip.gameObject.SetActive(true);
            vipneed.text = viplv.ToString();

        }
        else
        {   
            sp_bg.spriteName = "All_bed2";
            sp_crash.spriteName = "SK__button5";
            sp_join.spriteName = "SK__button5";
            vipneed.text = viplv.ToString();
            vip.gameObject.SetActive(false);          
        }     
        


        questlevel = questinfo.m_nQuestLevel;

        string str = DataManager.Instance.GetString(710484);

     
        foreach (QuestVariable questvar in questinfo.m_mQuestVariable.Values)
        {
            // The quest's own variables are changed here, not copies, so a deliverable quest shows
            // every goal as complete and stays that way for any other code that reads this quest.
            if (questinfo.mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
            {
                questvar.m_nCurrentValue = questvar.m_nFinalValue;
            }
            // Each variable adds "description(current/final) " to the text; for example, 3 of 10
            // gives "...(3/10) ".
            str += DataManager.Instance.GetString(questvar.m_strVarDesc) + "(" + questvar.m_nCurrentValue + "/" + questvar.m_nFinalValue + ") ";
			
        }

        tasktarget.text = str;

        // Reset here because the level check below may turn the button grey; without the reset, a
        // row reused for another quest would keep the grey.
        bg.color = Color.white;
        switch (questinfo.mQuestState)
        {
            case EQuestState.QUEST_STATE_NONE:
                btn_crash.gameObject.SetActive(false);
                btn_label.text = DataManager.Instance.GetString(710261);

                break;
            case EQuestState.QUEST_STATE_DOING:
                btn_crash.gameObject.SetActive(true);
                 // The player's VIP level (10 or above) only chooses which string ID goes on
                 // btn_crash; the main button text is the same in both branches.
                 if ( PlayerManager.Instance.GetMainPlayer().VipLevel >=10 )
                {   
                    crashLabel.text = DataManager.Instance.GetString(750203);
                    btn_label.text = DataManager.Instance.GetString(710262);
                }
                else
                {
                    
                    btn_label.text = DataManager.Instance.GetString(710262); 
                    crashLabel.text = DataManager.Instance.GetString(710502);
                }
               
                break;
            case EQuestState.QUEST_STATE_CANDILIVER:
                btn_crash.gameObject.SetActive(true);
                if (PlayerManager.Instance.GetMainPlayer().VipLevel >= 10)
                {
                    crashLabel.text = DataManager.Instance.GetString(750203);
                    btn_label.text = DataManager.Instance.GetString(710263);
                }
                else
                {
                    btn_label.text = DataManager.Instance.GetString(710263);
                    crashLabel.text = DataManager.Instance.GetString(710502);
                }
                
                break;
        }

        int lev = PlayerManager.Instance.GetMainPlayer().byLevel;

        // Runs after the switch, so for a quest above the player's level this text replaces the
        // state text. DealWithQuest checks the same condition before it sends anything.
        if (lev < questinfo.m_nQuestLevel)
        {
            btn_label.text = DataManager.Instance.GetString(710019) + " " + questinfo.m_nQuestLevel;
            bg.color = Color.grey;
        }


        int diff = questinfo.Difficulty;

        // num is the quest difficulty minus the player level. Below -1 the tag is white, 0 to 3
        // blue, 4 to 6 yellow, and 7 or more purple. For example, difficulty 15 at level 10 gives
        // 5, so the name is wrapped in the fff600 NGUI colour tag.
        int num = diff - lev;
        string strdiff = string.Empty;
        if (num < -1)
        {
            strdiff = "[ffffff][" + DataManager.Instance.GetString(710265) + "][-]";
        }
        else
        {
            if (num >= 0 && num <= 3)
            {
                strdiff = "[073cff][" + DataManager.Instance.GetString(710266) + "][-]";
            }
            else
            {
                if (num > 3 && num < 7)
                {
                    //.yellow:
                    strdiff = "[fff600][" + DataManager.Instance.GetString(710267) + "][-]";
                }
                else
                {
                    if (num >= 7)
                    {
                        //Color.purple:
                        strdiff = "[740dd9][" + DataManager.Instance.GetString(710268) + "][-]";
                    }
                }
            }
        }

        taskname.text = strdiff + questinfo.m_strQuestName;
        // The public field holds the coloured text, markup included.
        name = taskname.text;

        float val = 0;

		for (int t = 0; t < questinfo.m_pQuestPay.questReward.Count; t++)
        {
            GoodsData gooddata = GoodsManager.Instance.GetGoods(questinfo.m_pQuestPay.questReward[t].index);
            // Reward amount times the quest's multiplier, cut to an integer when shown; for
            // example, a value of 50 with a multiplier of 2 shows 100. A later reward of the same
            // type overwrites the slot an earlier one filled.
            val = questinfo.m_pQuestPay.questReward[t].Value * questinfo.Multiple;
            if (gooddata != null)
            {
                if (questinfo.m_pQuestPay.questReward[t].type == (int)EPAY_TYPE.EPAY_GOLD)
                {
                    earnlist[1].FindChild("label").GetComponent<UILabel>().text = ((int)val).ToString();
                    earnlist[1].FindChild("Iocn").GetComponent<UISprite>().spriteName = gooddata.IconName;

                    earnlist[1].gameObject.SetActive(true);
                }
                else if (questinfo.m_pQuestPay.questReward[t].type == (int)EPAY_TYPE.EPAY_FEATS)
                {
                    earnlist[0].FindChild("label").GetComponent<UILabel>().text = ((int)val).ToString();
                    earnlist[0].FindChild("Iocn").GetComponent<UISprite>().spriteName = gooddata.IconName;
                    earnlist[0].gameObject.SetActive(true);
                }
                else if (questinfo.m_pQuestPay.questReward[t].type == (int)EPAY_TYPE.EPAY_ITEM)
                {
                    earnlist[2].FindChild("label").GetComponent<UILabel>().text = ((int)val).ToString();
                    earnlist[2].FindChild("Iocn").GetComponent<UISprite>().spriteName = gooddata.IconName;

                    earnlist[2].gameObject.SetActive(true);
                }
            }
        }
        // Only the first goods entry is shown; slot 3 also gets the quality frame icon for that
        // item.
        if (questinfo.m_pQuestPay.mGoods.Count > 0)
        {
            GoodsData gooddata = GoodsManager.Instance.GetGoods(questinfo.m_pQuestPay.mGoods[0].strGoodsName);
            if (gooddata != null)
            {
                earnlist[3].FindChild("Iocn").GetComponent<UISprite>().spriteName = gooddata.IconName;
                earnlist[3].FindChild("IocnLvl").GetComponent<UISprite>().spriteName = GoodsManager.Instance.GetLevelIconName(gooddata.Quality);
                earnlist[3].FindChild("label").GetComponent<UILabel>().text = questinfo.m_pQuestPay.mGoods[0].nNumber.ToString();

                earnlist[3].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Clears taskcolor and then, if a quest is set, recolours the stars. All five go to Star4
    /// first, and then the first Quality stars get Star3. Quality 3 colours stars 0 to 2; the
    /// length check stops a Quality above 5 from going past the array.
    /// </summary>
    void checkquailtycolor()
    {
        taskcolor.text = string.Empty;
        if (curquest == null)
        {
            return;
        }

        for (int i = 0; i < stralist.Length; i++)
        {
            stralist[i].spriteName = "Star4";
        }

        int eTempNum = curquest.Quality;

        for (int i = 0; i < eTempNum; i++)
        {
            if (i < stralist.Length)
            {
                stralist[i].spriteName = "Star3";
            }
        }
    }


    override public void OnUIEvent(string name, EUIEvent envent)
    {
        if (binit == false)
            return;
        switch (name)
        {
            case "btn_Join":
                DealWithQuest();
                break;
        }
        // The slot index is the single character after the eight-character "btn_earn" prefix, so
        // "btn_earn3" gives 3.
        if (name.StartsWith("btn_earn"))
        {

            int index = int.Parse(name.Substring(8, 1));
            // Only slot 3 and up open a tip; index 3 maps to mGoods[0], which is the entry SetData
            // shows in that slot.
            if (curquest.m_pQuestPay.mGoods.Count > 0 && index > 2)
            {
                GoodsData goods = GoodsManager.Instance.GetGoods(curquest.m_pQuestPay.mGoods[index - 3].strGoodsName);

                if (goods != null)
                {
                    UIManager.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
                }

            }
        }
    }

    /// <summary>
    /// Picks the request from the quest's current state. The accept and give-up requests carry the
    /// chapter, task ID and type; the finish request carries only the task ID and type. Nothing
    /// changes locally here.
    /// </summary>
    private void DealWithQuest()
    {
        int lev = PlayerManager.Instance.GetMainPlayer().byLevel;

        // Same level gate as in SetData: a quest above the player's level shows a tip and sends no
        // request.
        if (lev < curquest.m_nQuestLevel)
        {
            UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(710264));
            return;
        }
        switch (curquest.mQuestState)
        {
            case EQuestState.QUEST_STATE_NONE:
                ReqTaskAcceptMessage taskAcceptMessage = new ReqTaskAcceptMessage();
                taskAcceptMessage.q_chapter = curquest.GroupID;
                taskAcceptMessage.q_taskid = curquest.m_nQuestID;
                taskAcceptMessage.q_tasktype = (int)curquest.m_nQuestType;
                NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(taskAcceptMessage, (int)taskAcceptMessage.msgID));
                break;
            case EQuestState.QUEST_STATE_DOING:

                ReqTaskGiveUpMessage giveupMessage = new ReqTaskGiveUpMessage();
                giveupMessage.q_chapter = curquest.GroupID;
                giveupMessage.q_taskid = curquest.m_nQuestID;
                giveupMessage.q_tasktype = (int)curquest.m_nQuestType;
                NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(giveupMessage, (int)giveupMessage.msgID));
                break;
            case EQuestState.QUEST_STATE_CANDILIVER:
                ReqTaskFinshMessage finshMessage = new ReqTaskFinshMessage();
                finshMessage.taskId = curquest.m_nQuestID;
                finshMessage.type = (int)curquest.m_nQuestType;
                NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(finshMessage, (int)finshMessage.msgID));
                break;
        }
    }

    /// <summary>
    /// Changes only the stored quest's state. The row keeps its old display until SetData is called
    /// again.
    /// </summary>
    public void SetGiveUpQuest()
    {
        Helper.LogError("放弃了的任务状态：：" + (int)curquest.mQuestState);     
        curquest.mQuestState = EQuestState.QUEST_STATE_NONE;

    }

    /// <summary>
    /// Returns the quest from the last SetData call, or null if SetData has not been called.
    /// </summary>
    public Quest getcurquest()
    {
        return curquest;
    }
}
