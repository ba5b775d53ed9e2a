/*
 * Runs the NPC conversation window, which has two panels: a list of the services an NPC offers,
 * and a detail view of one quest with its rewards and an accept or finish button. ShowFirst takes
 * the server's service message, shows the NPC's pooled model and greeting, and clones a template
 * link into the grid for each service or matching quest. Each entry is registered in QuestList
 * under an increasing index, and that index is also the suffix of the clone's name. A click on a
 * link goes through ClickServer. Quest entries become a QuestDetail that ShowSecond and SetBase
 * display, and other services send an NPC click request. Btn_OK then sends an accept or finish
 * request chosen by curState. Show and Hide both reset the index and QuestList, and Update closes
 * the window once the player walks away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UINPCTalk : UIWindow
{
    Vector3 openPos = Vector3.zero;
    int monsterid = 0;
    long mosterlongid = 0;
    Transform npcpos;
    GameObject NPCModel;

    GameObject WinFirst;
	GameObject WinSecond;
    UIGrid uiGrid;
    UINPCSelecLink npcLink;

    public string npcName;
    public string desc;
    public string qusetName;

    /// <summary>
    /// Maps each link's index, the number after "NPCSelecLink" in the clone's name, to the service
    /// or quest it stands for; ClickServer reads it back on click.
    /// </summary>
    Dictionary<int, NewQuestInfo> QuestList = new Dictionary<int, NewQuestInfo>();
    /// <summary>
    /// Incremented before each Add, so after Show resets it to 0 the first link gets key 1.
    /// </summary>
    int index = 0;
    bool bInit = false;
    uint selectIndex = 0;

    byte uiType = 1;
    UILabel uiNpcName1;
    UILabel uiTalk1;

    UILabel uiNpcName2;
    UILabel uiQuestName2;
    UILabel uiQuestDesc2;
    UILabel uiQuestDict2;
    UILabel uiAccpetBtn;
    ItemQuestRewardGoods[] RewardGoodsList = new ItemQuestRewardGoods[8];
    UILabel gold;
    UILabel train;
    UILabel exp;

    GameObject Btn_GiveUp;

    RewardInfo[] Rewards;
    /// <summary>
    /// Quest state, group and id of the quest in the detail panel, set by SetBase and read by
    /// OnBtnOK, AcceptQuest and FinishQuest.
    /// </summary>
    byte curState = 0;
    uint curGroup = 0;
    uint curQuset = 0;
    long curNpcID = 0;
	int curScriptID = 0;
    
    UIPanel Task_Group;
    /// <summary>
    /// Set once the distance check in Update has closed the window, so it fires only once per Show.
    /// </summary>
    bool bLeave = false;

    /// <summary>
    /// Fills the detail panel from info: it resets the money labels and hides all eight reward
    /// slots, stores the quest's state and ids, sets the button and texts by state, then writes
    /// money rewards and packs the allowed item rewards into the first slots.
    /// </summary>
    void SetBase(QuestDetail info)
    {
        gold.text = "0";
        train.text = "0";
        exp.text = "0";
        for (int i = 0; i < 8; i++)
        {
            RewardGoodsList[i].gameObject.SetActive(false);
        }
        curState = info._state;
        curGroup = info.groupID;
        curQuset = info.questID;

        switch (curState)
        {
            case (byte)EQuestState.QUEST_STATE_NONE://未接
                uiAccpetBtn.transform.parent.gameObject.SetActive(true);
                uiAccpetBtn.text = DataManager.Instance.GetString(710261);
                uiQuestDesc2.text = DataManager.Instance.GetString(info._desc);
                uiQuestDict2.text = info.questdict;
                // In auto quest mode the accept request is sent and the window closes without
                // waiting for a click; the finish case below does the same.
                if (QuestManager.Instance.bAutoDoQuest)
                {
                    OnBtnOK();
                    Hide();
                }
                break;
            case (byte)EQuestState.QUEST_STATE_CANDILIVER://完成
                uiAccpetBtn.transform.parent.gameObject.SetActive(true);
                uiAccpetBtn.text = DataManager.Instance.GetString(710263);
                uiQuestDesc2.text = DataManager.Instance.GetString(info.finishinfor);
                uiQuestDict2.text = Helper.GetQuestFinished((int)info.npcID);
                if (QuestManager.Instance.bAutoDoQuest)
                {
                    OnBtnOK();
                    Hide();
                }
                break;
            case (byte)EQuestState.QUEST_STATE_DOING://进度中
                // A quest in progress has nothing to confirm, so the button's parent is hidden
                // even though its text is still set.
                uiAccpetBtn.transform.parent.gameObject.SetActive(false);
                uiAccpetBtn.text = DataManager.Instance.GetString(710262);
                
                uiQuestDesc2.text = DataManager.Instance.GetString(info._desc);
                uiQuestDict2.text = info.questdict;
                break;
            case (byte)EQuestState.QUEST_STATE_ACHIEVEMENT://已成功
                uiAccpetBtn.transform.parent.gameObject.SetActive(false);
                uiAccpetBtn.text = DataManager.Instance.GetString(700098);
                uiQuestDesc2.text = DataManager.Instance.GetString(info._desc);
                uiQuestDict2.text = info.questdict;
                break;
        }

        List<RewardBasic> mRewardBasicList = new List<RewardBasic>();
        for (int i = 0; i < info.rewardBasic.Length; i++)
        {
            mRewardBasicList.Add(info.rewardBasic[i]);
        }

        int count = 0;
        // Reads exactly six entries, the size ClickLink allocates; unfilled entries are null and
        // skipped. Types 1, 2 and 3 fill exp, gold and train, and a later entry of the same type
        // overwrites an earlier one.
        for (int i = 0; i < 6; i++)
        {
            if (mRewardBasicList[i] == null)
            {
                continue;
            }
            if (mRewardBasicList[i]._type > 0)
            {
                if (mRewardBasicList[i]._type == 1)
                {
                    exp.text = mRewardBasicList[i]._value.ToString();
                }
                else if (mRewardBasicList[i]._type == 2)
                {
                    gold.text = mRewardBasicList[i]._value.ToString();
                }
                else if (mRewardBasicList[i]._type == 3)
                {
                    train.text = mRewardBasicList[i]._value.ToString();
                }
            }
        }
        // Considers at most the first four item rewards and keeps those with no class limit or the
        // player's class, packed from slot 0; for example, items A (any class), B (another class)
        // and C (player's class) fill slot 0 with A and slot 1 with C.
        for (int i = 0; i < 4; i++)
        {
            if (i < info.num)
            {
                GoodsData goods = GoodsManager.Instance.GetGoods((long)info.rewards[i].index);
                if (goods.OccLimit == 0 || goods.OccLimit == PlayerManager.Instance.GetMainPlayer().byOccupation)
                {
                    RewardGoodsList[count].Init(info.rewards[i]);
                    RewardGoodsList[count].gameObject.SetActive(true);
                    count += 1;
                }
            }
        }
        // Slots past the last filled one are cleared so they hold nothing from a previous quest.
        for (int i = count; i < 8; i++)
        {
            RewardGoodsList[i].ClearInfo();
        }
        mRewardBasicList = null;
    }
    /// <summary>
    /// Comparator ordering rewards by _type modulo 100; for example, types 102 and 3 compare as 2
    /// against 3 and give -1. Equal keys also give 1.
    /// </summary>
    int _SortReward(RewardBasic qA, RewardBasic qB)
    {
        if (qA._type % 100 >= qB._type % 100)
        {
            return 1;
        }
        return -1;
    }

	/// <summary>
	/// Caches child references once; bInit makes later calls return at once, which is why Show and
	/// ShowFirst can both call it.
	/// </summary>
	void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        WinFirst = this.transform.FindChild("TaskMenu_01").gameObject;
		WinSecond = this.transform.FindChild("TaskMenu_02").gameObject;
		npcLink = this.transform.FindChild("NPCSelecLink").GetComponent<UINPCSelecLink>();
		uiGrid = WinFirst.transform.FindChild("Task_Group/UiGrid").GetComponent<UIGrid>();
		uiNpcName1 = WinFirst.transform.FindChild("Label_01NpcName").GetComponent<UILabel>();
		uiTalk1 = WinFirst.transform.FindChild("Label_02NpcWord").GetComponent<UILabel>();

		uiNpcName2 = WinSecond.transform.FindChild("Label_01NpcName").GetComponent<UILabel>();
		uiQuestName2 = WinSecond.transform.FindChild("Label_02TaskName").GetComponent<UILabel>();
		uiQuestDesc2 = WinSecond.transform.FindChild("Label_03TaskDes").GetComponent<UILabel>();
		uiQuestDict2 = WinSecond.transform.FindChild("Label_04TaskDict").GetComponent<UILabel>();
		uiAccpetBtn = WinSecond.transform.Find("Btn_OK/Label").GetComponent<UILabel>();
		Btn_GiveUp = WinSecond.transform.Find("Btn_Cancel").gameObject;
		gold = WinSecond.transform.Find("Reward_Group/Money/gold/value").GetComponent<UILabel>();
		exp = WinSecond.transform.Find("Reward_Group/Money/exp/value").GetComponent<UILabel>();
		train = WinSecond.transform.Find("Reward_Group/Money/train/value").GetComponent<UILabel>();
		npcpos = transform.FindChild("NPCPos");
		Task_Group = transform.FindChild("TaskMenu_01/Task_Group").GetComponent<UIPanel>();
        for (int i = 0; i < 8; i++)
        {
			RewardGoodsList[i] = WinSecond.transform.Find("Reward_Group/goods" + i).GetComponent<ItemQuestRewardGoods>();
        }
		// The link is only a template for Instantiate, so it stays hidden and each clone is made
		// active on its own.
		npcLink.gameObject.SetActive(false);
	}

    /// <summary>
    /// Opens the service list panel and empties the grid of old links before storing the NPC name,
    /// greeting text and ids for this conversation.
    /// </summary>
    void ShowFirstUI(string npcname, int talk, string talkParams, long npcID, int nScriptID)
	{
        if (showWindow)
        {
            CancelSelect();
        }
        // Show clears QuestList and resets index, so this must run before ShowFirst adds new
        // links.
        Show();

        WinFirst.SetActive(true);
        WinSecond.SetActive(false);
        for (int i=0; i < uiGrid.transform.childCount; i++)
        {
            Destroy(uiGrid.transform.GetChild(i).gameObject);
        }
        // Destroy takes effect only at the end of the frame, so detaching empties the grid at
        // once; the childCount read in ShowFirst then sees only the new links.
        uiGrid.transform.DetachChildren();

        npcName = npcname;
        desc = DataManager.Instance.GetString(talk, talkParams);
        curNpcID = npcID;
		curScriptID = nScriptID;

		// NGUI colour markup tints the name, and "[-]" ends the colour.
		uiNpcName1.text = "[cfa972]" + npcName + "[-]";
        uiTalk1.text = desc;
    }

    public void ShowFirst(QuestNewTalkBox info, Vector3 pos)
    {
    }

	/// <summary>
	/// Handles the server's list of services for one NPC: it looks up the NPC, picks the greeting,
	/// places its model, builds the links, sets dragging, may auto-select a link and records where
	/// the window opened.
	/// </summary>
	public void ShowFirst(com.game.proto.ResNpcServicesMessage infos, Vector3 pos)
	{
		if (showWindow)
		{
			CancelSelect();
		}
		InitComponent();
		selectIndex = 0;
		uiType = 1;

		Monster orgM = MonsterManager.Instance.GetMonster(infos.npcId);
		// With an unknown NPC the window is left as it was, and openPos is not updated.
		if (orgM == null)
		{
			Helper.LogError.Invoke("not find this npc:" + infos.npcId);
			return;
		}
		int orgMonsterID = orgM.IndexID;
		monsterid = orgMonsterID;
		mosterlongid = infos.npcId;
		int dialogue = 0;
		// The greeting comes from the monster table only when the server sends no talk id.
		// Otherwise the server's talk id is used.
		if (infos.talkId == 0)
		{
			dialogue = DataManager.Instance.GetMonster(orgMonsterID).Dialog;
		}
		else
		{
			dialogue = (int)infos.talkId;
		}

        //清理
		if(npcpos.childCount > 0)
        {
            // A model left from an earlier conversation goes back to the pool before a new one is
            // placed.
            GameObject lastGO = npcpos.GetChild(0).gameObject;
            PoolManager.Instance.BackPool(orgM.name, lastGO);
            npcpos.DetachChildren();
        }

		// The model pool name is "M_" plus the table's model name; with no model name, or no such
		// pool, the NPC is shown without a model.
		string preObject = DataManager.Instance.GetMonsterModelName(orgM.OrgName);
		if (!string.IsNullOrEmpty(preObject))
		{
            preObject = "M_" + preObject;
            Pool tPool = PoolManager.Instance.GetPool(preObject);
            if (tPool != null)
            {
                NPCModel = tPool.GetObject();
                NPCModel.transform.parent = npcpos;
                NPCModel.transform.localPosition = new Vector3(0, 0, 0);
                // Scaled up and turned 180 degrees around Y under the NPCPos anchor.
                NPCModel.transform.localScale = new Vector3(200, 200, 200);
                NPCModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                NPCModel.gameObject.SetActive(true);
                // The coroutine runs on UIManager's object rather than this window's.
                UIManager.Instance.StartCoroutine(PlayAction());
            }
		}

		// ShowFirstUI calls Show, which empties QuestList, so it runs before the links below are
		// added.
		ShowFirstUI(orgM.DisName, dialogue, string.Empty, infos.npcId, 0);
		for (int i = 0; i < infos.services.Count; i++)
		{
			AddSelecLink(infos.services[i], orgMonsterID);
		}

		// Links added through the service overload do not reposition the grid themselves, so the
		// grid is asked to lay out here.
		uiGrid.repositionNow = true;
		uiGrid.transform.localPosition = new Vector3(157f, -112f, 0);
		int childLen = uiGrid.transform.childCount;
		// Dragging is enabled only when there are more than three links; for example, four links
		// can be dragged and three cannot.
		for (int i = 0; i < childLen; i++)
		{
			if (uiGrid.transform.GetChild(i).GetComponent<UIDragObject>() != null)
			{
				if (childLen > 3)
				{
					uiGrid.transform.GetChild(i).GetComponent<UIDragObject>().enabled = true;
				}
				else
				{
					uiGrid.transform.GetChild(i).GetComponent<UIDragObject>().enabled = false;
				}
			}
		}

		// In auto-click mode, the first entry of _type 4 whose _param_3 is 11 or 10 is opened at
		// once through ClickLink.
		if (UIManager.Instance.IsAutoClick)
		{
			NewQuestInfo selectinfo = new NewQuestInfo();
			bool IsOpenAutoTask = false;
			foreach (NewQuestInfo linkInfo in QuestList.Values)
			{
				if (linkInfo._type == 4)
				{
					if (linkInfo._param_3 == 11)
					{
						selectinfo = linkInfo;
						IsOpenAutoTask = true;
						break;
					}

					if (linkInfo._param_3 == 10)
					{
						selectinfo = linkInfo;
						IsOpenAutoTask = true;
						break;
					}
				}
			}

			if (IsOpenAutoTask)
			{
				ClickLink(selectinfo);
			}
		}

		// Set last; Update treats Vector3.zero as "no open position" and skips the distance check.
		openPos = pos;
    }


	/// <summary>
	/// Gets the model's AnimatorController, adding one if missing, initialises it, waits two
	/// seconds and then starts PlayLoop(3000); both branches differ only in how the controller is
	/// obtained.
	/// </summary>
	IEnumerator PlayAction()
    {
        AnimatorController an = NPCModel.GetComponent<AnimatorController>();
		if (an != null)
        {          
            an.Init(NPCModel);
            yield return new WaitForSeconds(2.0f);
            an.PlayLoop(3000);
        }
        else
        {
            an = NPCModel.gameObject.AddComponent<AnimatorController>();
            an.Init(NPCModel);
            yield return new WaitForSeconds(2.0f);
            an.PlayLoop(3000);
        }
    }

    /// <summary>
    /// Switches to the detail panel for one quest. It keeps the NPC name stored by ShowFirstUI and
    /// hands the rest to SetBase.
    /// </summary>
    public void ShowSecond(QuestDetail info)
    {
        selectIndex = 0;
        uiType = 2;
        Rewards = info.rewards;
        // Show also clears QuestList, so the list panel's entries are gone once the detail panel
        // opens.
        Show();

        WinFirst.SetActive(false);
        WinSecond.SetActive(true);

        curNpcID = info.npcID;
        uiNpcName2.text = "[cfa972]" + npcName + "[-]";
        uiQuestName2.text = info._name;
        SetBase(info);
    }

    /// <summary>
    /// Registers a quest under the next index and clones a link for it. Only _type 1 gets text, and
    /// the grid is repositioned after each add.
    /// </summary>
    private void AddSelecLink(NewQuestInfo quest)
    {
        index += 1;
        QuestList.Add(index, quest);
		
		GameObject go = GameObject.Instantiate(npcLink.gameObject) as GameObject;
        go.name = "NPCSelecLink" + index;
        go.transform.parent = uiGrid.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = -Vector3.one;
        if (quest._type == 1)
        {
            go.GetComponent<UINPCSelecLink>().SetInfo("0", quest._text, quest._textstring);
        }
        go.SetActive(true);
        go = null;
        uiGrid.Reposition();
    }

    /// <summary>
    /// Adds one link for a server service. Service id 1 expands into one link per matching quest,
    /// and other ids get a single link whose text comes from the service name.
    /// </summary>
    private void AddSelecLink(com.game.proto.NpcService service, int modenid)
    {
        if (service.serviceId == 1)
        {
            AddSelecLink_task(service, modenid);
            return;
        }
        index += 1;

        NewQuestInfo quest = new NewQuestInfo();
        quest._icon = 12000;
       

        Helper.LogError.Invoke("npc提供的服务:" + service.serviceName);
        // A numeric service name is used as a text id; any other name is shown as it is, with
        // _text -1.
        if (int.TryParse(service.serviceName, out quest._text))
        {
        }
        else
        {
            quest._text = -1;
            quest._textstring = service.serviceName;
        }
        quest._type = service.serviceId;
        quest._typeindex = service.serviceParameter;
        // Service id and parameter are kept so ClickServer can send them back in the click
        // request.
        QuestList.Add(index, quest);

        GameObject go = GameObject.Instantiate(npcLink.gameObject) as GameObject;
        go.name = "NPCSelecLink" + index;
        go.transform.parent = uiGrid.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = -Vector3.one;

        go.GetComponent<UINPCSelecLink>().SetInfo("0", quest._text, quest._textstring);

        go.SetActive(true);
        go = null;
    }

    /// <summary>
    /// Adds a quest link for each current quest that ends at this NPC and each available quest that
    /// starts here, matched against modenid, the monster table index. Each link may also trigger a
    /// guide step.
    /// </summary>
    private void AddSelecLink_task(com.game.proto.NpcService service, int modenid)
    {
        int count = QuestManager.Instance.NowQuestList.Count;
        for (int i = 0; i < count; i++)
        {
            // Current quests whose end NPC is this monster.
            if (QuestManager.Instance.NowQuestList[i].m_endNpc == modenid)
            {
                index += 1;

                NewQuestInfo quest = new NewQuestInfo();
                quest._icon = 12000;
                quest._text = -1;
                quest._textstring = QuestManager.Instance.NowQuestList[i].m_strQuestNameSample;
                quest._type = 1;
                quest.groupid = QuestManager.Instance.NowQuestList[i].GroupID;
                quest.questid = QuestManager.Instance.NowQuestList[i].m_nQuestID;
                QuestList.Add(index, quest);

                GameObject go1 = GameObject.Instantiate(npcLink.gameObject) as GameObject;
                go1.name = "NPCSelecLink" + index;
                go1.transform.parent = uiGrid.transform;
                go1.transform.localScale = Vector3.one;
                go1.transform.localPosition = -Vector3.one;
                // Doing quests get one icon, and complete or deliverable quests get another;
                // quests in any other state get no SetInfo call.
                if (QuestManager.Instance.NowQuestList[i].mQuestState == EQuestState.QUEST_STATE_DOING)
                    go1.GetComponent<UINPCSelecLink>().SetInfo("Icon_80001", quest._text, quest._textstring);
                else if (QuestManager.Instance.NowQuestList[i].mQuestState == EQuestState.QUEST_STATE_COMPLETE)
                    go1.GetComponent<UINPCSelecLink>().SetInfo("Icon_80003", quest._text, quest._textstring);
                else if (QuestManager.Instance.NowQuestList[i].mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
                    go1.GetComponent<UINPCSelecLink>().SetInfo("Icon_80003", quest._text, quest._textstring);

                go1.SetActive(true);
                go1 = null;
                uiGrid.Reposition();
                // Guide triggers fire only while no guide is already showing.
                if (!UIManager.Instance.IsShowGuide)
                {
                    UIManager.Instance.OnGuide(GuideTriggerType.TaskComplete, quest.groupid, quest.questid);
                }
            }
        }

        count = QuestManager.Instance.QuestCanGetList.Count;
        for (int i = 0; i < count; i++)
        {
            // Available quests whose giver is this monster, all shown with the same icon.
            if (QuestManager.Instance.QuestCanGetList[i].questinfo.m_getid == modenid)
            {
                index += 1;

                NewQuestInfo quest = new NewQuestInfo();
                quest._icon = 12000;
                quest._text = -1;
                quest._textstring = QuestManager.Instance.QuestCanGetList[i].questinfo.m_strQuestNameSample;
                quest._type = 1;
                quest.groupid = QuestManager.Instance.QuestCanGetList[i].questinfo.GroupID;
                quest.questid = QuestManager.Instance.QuestCanGetList[i].questinfo.m_nQuestID;
                QuestList.Add(index, quest);

                GameObject go1 = GameObject.Instantiate(npcLink.gameObject) as GameObject;
                go1.name = "NPCSelecLink" + index;
                go1.transform.parent = uiGrid.transform;
                go1.transform.localScale = Vector3.one;
                go1.transform.localPosition = -Vector3.one;

                go1.GetComponent<UINPCSelecLink>().SetInfo("Icon_80002", quest._text, quest._textstring);

                go1.SetActive(true);
                go1 = null;
                uiGrid.Reposition();
                if (!UIManager.Instance.IsShowGuide)
                {
                    UIManager.Instance.OnGuide(GuideTriggerType.TaskAccept, quest.groupid, quest.questid);
                }
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                OnClick(name);
                break;
            default:
                break;
        }
    }

    private void CancelSelect()
    {
    }

    /// <summary>
    /// Routes clicks by control name: service links carry their QuestList key in their name, and
    /// the buttons and reward slots are matched by exact name.
    /// </summary>
    void OnClick(string name)
	{
		if (name.StartsWith("NPCSelecLink"))
		{
			int id = 0;
			// "NPCSelecLink" has 12 characters, so the rest is the key; for example,
			// "NPCSelecLink3" gives 3.
			id = int.Parse(name.Substring(12, name.Length - 12));
			ClickServer(id);
		}
		else
		{
			switch (name)
			{
				// Close and Cancel both just hide the window.
				case "Btn_Close":
                    CancelSelect();
					Hide();
					break;
				case "Btn_Cancel":
					Hide();
					break;
				// The request is sent before Hide, because Hide resets the state the request
				// reads.
				case "Btn_OK":
                    OnBtnOK();
					Hide();
					break;
				// Only slots goods0 to goods3 change selectIndex.
				case "goods0":
					selectIndex = 0;
					break;
				case "goods1":
					selectIndex = 1;
					break;
				case "goods2":
					selectIndex = 2;
					break;
				case "goods3":
					selectIndex = 3;
					break;
				default:
					break;
			}
		}
    }

	/// <summary>
	/// Resolves a link key to its entry: task entries open the quest detail, and every other type
	/// sends a click request with the NPC id and the service parameter.
	/// </summary>
	void ClickServer(int i)
	{
		int nClickType = 0;
		string servicenum = string.Empty;
		// For a key not in QuestList, nClickType stays 0 and servicenum stays empty, and the
		// switch runs with those values.
		if (QuestList.ContainsKey(i))
		{
			NewQuestInfo ressvil = QuestList[i];
			nClickType = ressvil._type;
			servicenum = QuestList[i]._typeindex;
		}

		switch (nClickType)
		{
			case (int)ENpcServicesType.SERVICE_TYPE_TASK:
				ClickLink(QuestList[i]);
				break;
			case (int)ENpcServicesType.SERVICE_TYPE_REPOSITORY:
				SendReqNpcClickMessage(nClickType, mosterlongid, servicenum);
				break;
			case (int)ENpcServicesType.SERVICE_TYPE_ROB_CAR:
				SendReqNpcClickMessage(nClickType, mosterlongid, servicenum);
				break;
			case (int)ENpcServicesType.SERVICE_TYPE_WORLD_BOSS:
				SendReqNpcClickMessage(nClickType, mosterlongid, servicenum);
				break;
			default:
				SendReqNpcClickMessage(nClickType, mosterlongid, servicenum);
				break;
		}
	}

	/// <summary>
	/// Builds the NPC click request, serialises it with its message id and sends it on the game
	/// connection.
	/// </summary>
	void SendReqNpcClickMessage(int Statue, long id, string str)
	{
		com.game.proto.ReqNpcClickMessage info = new com.game.proto.ReqNpcClickMessage();
		info.typeID = Statue;
		info.npcID = id;
		info.serviceParameter = str;
		NetManager.Instance.GetGameNet().Send(
			ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqNpcClickMessage>(
			info, (int)info.msgID));
	}

	/// <summary>
	/// Acts on the state stored by SetBase: not-accepted quests send an accept request and
	/// deliverable ones send a finish request, and other states do nothing.
	/// </summary>
	void OnBtnOK()
    {
        switch (curState)
        {
            case (byte)EQuestState.QUEST_STATE_NONE:
				AcceptQuest();
                break;
            case (byte)EQuestState.QUEST_STATE_CANDILIVER:
				FinishQuest();
                break;
            case (byte)EQuestState.QUEST_STATE_DOING:
                break;
            case (byte)EQuestState.QUEST_STATE_ACHIEVEMENT:
                break;
            default :
                break;
        }
    }

    /// <summary>
    /// Turns a quest link into a QuestDetail for the detail panel. It looks in the player's quests
    /// first, then in the not-yet-accepted ones, and stops with no change if neither has it.
    /// </summary>
    void ClickLink(NewQuestInfo info)
    {
        QuestDetail showinfo = new QuestDetail();

        // The two lookups take quest id and group id in opposite orders.
        Quest quest = QuestManager.Instance.GetQuestByID(info.questid, info.groupid);
        if (quest == null)
        {
            _NpcQuestInfo npcquest = QuestManager.Instance.GetNoGetQuestByID(info.groupid, info.questid);
            if (npcquest == null)
            {
                return;
            }
            quest = npcquest.questinfo;
        }

        if (quest != null)
        {
            showinfo._name = quest.m_strQuestName;
            showinfo._state = (byte)quest.mQuestState;
            showinfo.groupID = (uint)quest.GroupID;
            showinfo.questID = (uint)quest.m_nQuestID;
            showinfo._level = (byte)quest.m_nQuestMinLevelLimit;
            showinfo._type = (byte)quest.m_nQuestType;
            showinfo._done = 0;
            showinfo._total = 0;
            // Description, target and finish texts are stored as text ids, so int.Parse throws if
            // they are not numeric.
            showinfo._desc = int.Parse(quest.m_strQuestDesc);
            showinfo._dist = int.Parse(quest.m_strQuestDist);
            showinfo.finishinfor = int.Parse(quest.m_finish_infor);
            showinfo.npcID = (uint)quest.m_endNpc;
            int count = quest.m_pQuestPay.questReward.Count;
            // Six slots match the six entries SetBase reads; slots past the quest's reward count
            // stay null.
            showinfo.rewardBasic = new RewardBasic[6];
            for (int i = 0; i < count; i++)
            {
                RewardBasic reward = new RewardBasic();
                reward._type = (byte)quest.m_pQuestPay.questReward[i].type;
                reward._value = quest.m_pQuestPay.questReward[i].Value;
                showinfo.rewardBasic[i] = reward;
            }
            count = quest.m_pQuestPay.mGoods.Count;
            // The item reward count also goes into num, which SetBase uses to bound its item loop.
            showinfo.rewards = new RewardInfo[count];
            showinfo.num = (uint)count;
            for (int i = 0; i < count; i++)
            {
                showinfo.rewards[i] = new RewardInfo();
                showinfo.rewards[i]._name = quest.m_pQuestPay.mGoods[i].strGoodsName;
                showinfo.rewards[i].occupation = (uint)quest.m_pQuestPay.mGoods[i].nOccupation;
                showinfo.rewards[i].isfix = (uint)quest.m_pQuestPay.mGoods[i].nfix;
                showinfo.rewards[i].num = (uint)quest.m_pQuestPay.mGoods[i].nNumber;
                showinfo.rewards[i].index = (uint)quest.m_pQuestPay.mGoods[i].index;
            }
        }
        // The progress text is built from the quest itself rather than from showinfo.
        showinfo.questdict = ShowQuestDist(quest);
        ShowSecond(showinfo);
    }

	/// <summary>
	/// Sends an accept request for the quest SetBase stored. The quest type is filled only when the
	/// quest is found among the not-yet-accepted ones, and otherwise keeps the message default.
	/// </summary>
	void AcceptQuest()
    {
		com.game.proto.ReqTaskAcceptMessage info = new com.game.proto.ReqTaskAcceptMessage();
		info.q_chapter = (int)curGroup;
		info.q_taskid = (int)curQuset;
		_NpcQuestInfo outNoGetQuest = QuestManager.Instance.GetNoGetQuestByID(info.q_chapter, info.q_taskid);
		if (outNoGetQuest != null)
		{
			info.q_tasktype = (int)outNoGetQuest.nQuestType;
		}
		NetManager.Instance.GetGameNet().Send(
			ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqTaskAcceptMessage>(
			info, (int)info.msgID));
    }

    /// <summary>
    /// Sends a finish request; the quest type comes from the player's quest with the stored ids.
    /// </summary>
    void FinishQuest()
    {
		com.game.proto.ReqTaskFinshMessage info = new com.game.proto.ReqTaskFinshMessage();
		info.taskId = (int)curQuset;
		info.type = (int)QuestManager.Instance.GetQuestByID((int)curQuset, (int)curGroup).m_nQuestType;
		NetManager.Instance.GetGameNet().Send(
			ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqTaskFinshMessage>(
			info, (int)info.msgID));
    }

    /// <summary>
    /// Ensures components exist, then starts a fresh link list before the base class shows the
    /// window.
    /// </summary>
    public override void Show()
    {
        InitComponent();
        index = 0;
        QuestList.Clear();
        base.Show();
        bLeave = false;
        // Closes the main UI while the ride UI is open.
        if (UIManager.Instance.GetUIRideIsOpen())
        {
            UIManager.Instance.CloseUIMain();
        }
    }

    /// <summary>
    /// Returns the shown model to the pool under its own name, then resets every piece of
    /// conversation state so the next ShowFirst starts clean.
    /// </summary>
    public override void Hide()
    {
        if (npcpos.childCount > 0)
        {
            GameObject lastGO = npcpos.GetChild(0).gameObject;
            PoolManager.Instance.BackPool(lastGO.name, lastGO);
            npcpos.DetachChildren();
        }

        index = 0;
        uiType = 1;
        curState = 0;
        curGroup = 0;
        curQuset = 0;
        curNpcID = 0;
		curScriptID = 0;
		openPos = Vector3.zero;
        QuestList.Clear();
        
        WinFirst.SetActive(false);
		WinSecond.SetActive(false);

        // Auto-click mode lasts only for one opening of the window.
        UIManager.Instance.IsAutoClick = false;
        base.Hide();
    }

    //距离太远的时候就结束界面
    void Update()
    {
        // Zero means the window was not opened through ShowFirst, so distance is not checked.
        if (openPos.Equals(Vector3.zero))
        { return; }
        // More than 6 units from where the window opened closes it once; for example, moving 7
        // units away hides it, and bLeave stops a repeat.
        if (!bLeave && Vector3.Distance(openPos, PlayerManager.Instance.GetMainPlayer().GetPosition()) > 6.0f)
        {
            bLeave = true;
            CancelSelect();
            Hide();
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UINPCTalk;
    }

    /// <summary>
    /// Maps the three quest states handled here to their byte values; any other state returns 0.
    /// </summary>
    byte GetCurState(Quest quest)
    {
        byte curState = 0;
        switch (quest.mQuestState)
        {
            case EQuestState.QUEST_STATE_CANDILIVER:
                curState = (byte)EQuestState.QUEST_STATE_CANDILIVER;
                break;
            case EQuestState.QUEST_STATE_DOING:
                curState = (byte)EQuestState.QUEST_STATE_DOING;
                break;
            case EQuestState.QUEST_STATE_NONE:
                curState = (byte)EQuestState.QUEST_STATE_NONE;
                break;
        }
        return curState;
    }

    /// <summary>
    /// Builds the quest progress text shown in the detail panel in one of three ways, and appends
    /// the quest state text in each case that succeeds.
    /// </summary>
    string ShowQuestDist(Quest quest)
    {
        string tempdis = string.Empty;
        int dis = -1;
        // Level-limited quests list each unmet target with the player's current level; for
        // example, level 20 against a target of 30 adds "(20/30)".
        if (quest.m_ntaskType == ETaskType.Quest_LevelLimit)
        {
            foreach (QuestVariable info in quest.m_mQuestVariable.Values)
            {
                if (info.m_nFinalValue > 0 && info.m_nFinalValue != info.m_nCurrentValue)
                {
                    tempdis += string.Format(DataManager.Instance.GetString(info.m_strVarDesc), info.m_nFinalValue.ToString());
                    tempdis += "(" + PlayerManager.Instance.GetMainPlayer().byLevel + "/" + info.m_nFinalValue.ToString() + ")";
                }
            }
            tempdis += MySingleton<Helper>.Instance.GetQuestStateStr(quest.mQuestState);
        }
        else if (quest.m_mQuestVariable.Count == 0)
        {
            // Quests without variables show m_strQuestDist as a text id; a non-numeric value is
            // logged, and the method returns an empty string.
            if (int.TryParse(quest.m_strQuestDist, out dis))
            {
                tempdis += DataManager.Instance.GetString(dis);
                tempdis += MySingleton<Helper>.Instance.GetQuestStateStr(quest.mQuestState);
            }
            else
            {
                Helper.LogError("Quest Dist Error : " + quest.m_strQuestDist);
            }
        }
        else
        {
            // Other quests show only the first unfinished variable with current and target counts;
            // for example, 3 of 10 gives "(3/10)".
            foreach (QuestVariable info in quest.m_mQuestVariable.Values)
            {
                if (info.m_nFinalValue > 0 && info.m_nFinalValue != info.m_nCurrentValue)
                {
                    tempdis += string.Format(DataManager.Instance.GetString(int.Parse(quest.m_strQuestDist)), info.m_nFinalValue.ToString());
                    tempdis += "(" + info.m_nCurrentValue + "/" + info.m_nFinalValue + ")";
                    break;
                }
            }
            tempdis += MySingleton<Helper>.Instance.GetQuestStateStr(quest.mQuestState);
        }
        return tempdis;
    }
}
