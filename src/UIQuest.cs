/*
 * Runs the quest window. A single grid lists either the player's current quests or the quests that
 * can still be accepted, and the selected row drives a UIQuestDetail panel. Show, ReShowQuest and
 * the Check_Accept/Check_NoAccept clicks rebuild the grid through showCurQuest or
 * showCanReciveQuest. Each rebuild first hides every grid child (CleanQuestList), then pools them
 * in HideObject (InsideData), then takes rows back into ShowObject. Each row's GameObject name
 * encodes its group and quest IDs, and ShowDetail parses that name to select and highlight a row.
 * nowShowCur records which list is on screen, and Init must run before Show because Show uses the
 * cached components.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game;

public class UIQuest : UIWindow
{
	private GameObject objDetail;
	/// <summary>
	/// ID of the selected row, parsed from its name; reset to 0 on every rebuild so the automatic
	/// first-row selection is not skipped as a repeat.
	/// </summary>
	private int SelecQuestID;
	private int SelecGroupID;
	private UIToggle checkRecived;
	private bool IsShow;
	private UILabel titlename;
	private GameObject objList;
	private UIGrid tabMainQ;
	private UITable tabSideQ;
	private UITable tabDayQ;
	private GameObject QuestItem;
	private UIQuestDetail uiQuestDetail;
	private bool bInit;
	/// <summary>
	/// True while current quests are listed and false for the acceptable list; it chooses the
	/// Btn_Go path and gates the public ShowDetail(Quest).
	/// </summary>
	private bool nowShowCur = true;
	/// <summary>
	/// Pool of existing grid rows free for reuse; InsideData fills it and rows are taken from the
	/// front before any new clone is made.
	/// </summary>
	private List<GameObject> HideObject = new List<GameObject>();
	/// <summary>
	/// Rows used by the current build, in list order; the first one is selected automatically.
	/// </summary>
	private List<GameObject> ShowObject = new List<GameObject>();
	
	public override void Show()
	{
		IsShow = true;
		nowShowCur = true;
		titlename.text = UnitySingleton<DataManager>.Instance.GetString(710105);
		if (UnitySingleton<QuestManager>.Instance.NowQuestList.Count > 0)
		{
			// Sorts the shared NowQuestList in place by quest type, so the ordering also affects
			// other readers of that list.
			UnitySingleton<QuestManager>.Instance.NowQuestList.Sort(ComperQuesrList);
		}
		base.Show();
		uiQuestDetail.Init();
		// Keeps the grid panel hidden until a rebuild; titleShow re-enables it when the grid has
		// children.
		tabMainQ.transform.parent.gameObject.SetActive(false);
		UnitySingleton<NetManager>.Instance.SendAakTradeQuest();
		showCurQuest();
		// Puts the toggle on the accepted-quest tab to match nowShowCur being reset to true above.
		checkRecived.value = true;
	}
	
	public void Init()
	{
		InitCompnent();
	}
	
	/// <summary>
	/// Finds and caches the child components once; the bInit guard turns later calls into no-ops.
	/// tabMainQ's children are the list rows and QuestItem is the template they are cloned from.
	/// </summary>
	public void InitCompnent()
	{
		if (!bInit)
		{
			Transform tr = this.transform;
			objDetail = tr.FindChild("QuestDetail").gameObject;
			objList = tr.FindChild("QuestList").gameObject;
			tabMainQ = tr.Find("QuestList/Panel_Task/Table").GetComponent<UIGrid>();
			checkRecived = objList.transform.Find("Chose/Check_Accept").GetComponent<UIToggle>();
			uiQuestDetail = tr.FindChild("QuestDetail").GetComponent<UIQuestDetail>();
			QuestItem = tr.FindChild("QuestList/QuestItem").gameObject;
			titlename = tr.FindChild("bg/titlename").GetComponent<UILabel>();
			bInit = true;
		}
	}
	
	/// <summary>
	/// Comparison for Show's sort: it orders quests by ascending m_nQuestType, returning 1 when a's
	/// type is greater or equal and -1 otherwise.
	/// </summary>
	private int ComperQuesrList(Quest a, Quest b)
	{
		return a.m_nQuestType >= b.m_nQuestType ? 1 : -1;
	}
	
	private void showCurQuest()
	{
		SelecGroupID = SelecQuestID = 0;
		CleanQuestList();
		InsideData();
		if (UnitySingleton<QuestManager>.Instance.NowQuestList.Count <= 0)
		{
			return;
		}
		int cnt = UnitySingleton<QuestManager>.Instance.NowQuestList.Count;
		GameObject NewObj;
		ItemQuestList questitem;
		for (int i = 0; i < cnt; i++)
		{
			// Only main, common, new-hide and new-loop2 quests get a row; other types in
			// NowQuestList are skipped.
			if(UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == EQuestType.QUESTTYPE_MAIN || UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == EQuestType.QUESTTYPE_COMMON
				||UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == EQuestType.QUESTTYPE_NEW_HIDE || UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == EQuestType.QUESTTYPE_NEW_LOOP2)
			{
				var quest = UnitySingleton<QuestManager>.Instance.NowQuestList[i];
				
				if (HideObject.Count > 0)
				{
					NewObj = HideObject[0];
					questitem = NewObj.GetComponent<ItemQuestList>();
					HideObject.RemoveAt(0);
				}
				else
				{
					// If the pool is empty, clones the template under the grid with unit scale and
					// zero local position. Reused rows already sit under the grid.
					NewObj = Object.Instantiate(QuestItem) as GameObject;
					questitem = NewObj.GetComponent<ItemQuestList>();
					questitem.transform.parent = tabMainQ.transform;
					questitem.transform.localScale = Vector3.one;
					questitem.transform.localPosition = Vector3.zero;
				}
				questitem.init();
				ShowObject.Add(NewObj);
				string strname = quest.m_strQuestName;
				switch(UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType)
				{
				case EQuestType.QUESTTYPE_NEW_LOOP:
					// Shows today's count plus one out of 10, e.g. a stored count of 3 displays
					// "(4/10)".
					strname = strname + "(" + (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetIntData("common_task_count_day") + 1).ToString() + "/10)";
					break;
				case EQuestType.QUESTTYPE_TRADE:
					strname = strname + "(" + (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetIntData("family_task_count_day") + 1).ToString() + "/10)";
					break;
				case EQuestType.QUESTTYPE_NEW_COMMON:
					strname = "(" + UnitySingleton<DataManager>.Instance.GetString(710116) + ") " + strname;
					break;
				case EQuestType.QUESTTYPE_COMMON:
					strname = "(" + UnitySingleton<DataManager>.Instance.GetString(710117) + ") " + strname;
					break;
				case EQuestType.QUESTTYPE_NEW_HIDE:
					strname = "(" + UnitySingleton<DataManager>.Instance.GetString(710118) + ") " + strname;
					break;
				case EQuestType.QUESTTYPE_NEW_LOOP2:
					strname = "(" + UnitySingleton<DataManager>.Instance.GetString(710088) + ") " + strname;
					break;
				}
				questitem.SetData(strname, quest.mQuestState, quest.m_nQuestID);
				// ShowDetail splits this name on '_', so "QuestListItem_3_1201" yields group 3 and
				// quest 1201.
				NewObj.name = "QuestListItem_" + quest.GroupID + "_" + quest.m_nQuestID;
				
 				// cnt is the size of the whole NowQuestList, not the number of rows shown, so
 				// dragging turns on once it holds 9 or more quests.
 				if (cnt < 9)
				{
					questitem.transform.GetComponent<UIDragObject>().enabled = false;
				}
				else
				{
					questitem.transform.GetComponent<UIDragObject>().enabled = true;
				}
				
				questitem.gameObject.SetActive(true);
			}
		}
		
		// Selects the first row without a click; because the selection IDs were reset to 0, the
		// detail panel reloads.
		if(ShowObject.Count > 0)
			ShowDetail(ShowObject[0].name,false);

		ResposAll();
	}
	
	private void showCanReciveQuest()
	{
		SelecGroupID = SelecQuestID = 0;
		// Refreshes QuestCanGetList before it is read below.
		UnitySingleton<QuestManager>.Instance.GetCanGetList();
		CleanQuestList();
		InsideData();
		if (UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count <= 0)
		{
			return;
		}
		GameObject NewObj;
		
		int cnt = UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count;
		ItemQuestList questitem;
		for (int i = 0; i < cnt; i++)
		{
			// Only main and common quests from the acceptable list are shown.
			if(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType == EQuestType.QUESTTYPE_MAIN || UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType == EQuestType.QUESTTYPE_COMMON)
			{
				var quest = UnitySingleton<QuestManager>.Instance.QuestCanGetList[i];
				// Grouped quests appear once per group. Quest_groupid_2, which CleanQuestList
				// clears, records the groups already listed, and later quests of a listed group
				// are skipped.
				if (quest.questinfo.q_group_id != 0)
				{
					//not repeat group
					var flag = false;
					for(int j = 0; j < UnitySingleton<DataManager>.Instance.Quest_groupid_2.Count; j++)
					{
						if (quest.questinfo.q_group_id == UnitySingleton<DataManager>.Instance.Quest_groupid_2[j])
						{
							flag = true;
							break;
						}
					}
					if (flag) continue;
					UnitySingleton<DataManager>.Instance.Quest_groupid_2.Add(quest.questinfo.q_group_id);
				}
				
				if (HideObject.Count > 0)
				{
					NewObj = HideObject[0];
					questitem = NewObj.GetComponent<ItemQuestList>();
					HideObject.RemoveAt(0);
				}
				else
				{
					NewObj = Object.Instantiate(QuestItem) as GameObject;
					questitem = NewObj.GetComponent<ItemQuestList>();
					questitem.transform.parent = tabMainQ.transform;
					questitem.transform.localScale = Vector3.one;
					questitem.transform.localPosition = Vector3.zero;
				}

				ShowObject.Add(NewObj);
				
				NewObj.SetActive(true);
				questitem.init();
				
				string strname = quest.questName;
				// A grouped row shows the localized group name instead of the quest's own name.
				if (quest.questinfo.q_group_id != 0) 
					strname = UnitySingleton<DataManager>.Instance.GetString(quest.questinfo.q_group_name);
				switch(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType)
				{
				case EQuestType.QUESTTYPE_TRADE:
					// Adds a red tag using NGUI colour markup: "[ff0000]" starts the colour and
					// "[-]" ends it.
					strname = "[ff0000]【" + UnitySingleton<DataManager>.Instance.GetString(710009) + "】[-]" + strname;
					break;
				case EQuestType.QUESTTYPE_NEW_COMMON:
					strname = "[ff0000]【" + UnitySingleton<DataManager>.Instance.GetString(710116) + "】[-]" + strname;
					break;
				case EQuestType.QUESTTYPE_COMMON:
					strname = "[ff0000]【" + UnitySingleton<DataManager>.Instance.GetString(710117) + "】[-]" + strname;
					break;
				}
				// Rows in this list are not accepted yet, so they get state NONE regardless of the
				// quest data.
				questitem.SetData(strname, EQuestState.QUEST_STATE_NONE, quest.QuestID);

				// The "QuestReciveListItem_" prefix tells ShowDetail to load the detail from the
				// not-yet-accepted quest data.
				NewObj.name = "QuestReciveListItem_" + quest.groupID + "_" + quest.QuestID;
			}
		}

		if (ShowObject.Count > 0)
			ShowDetail(ShowObject[0].name, false);
		// Unlike showCurQuest, dragging here depends on the number of rows actually shown.
		cnt = ShowObject.Count;
		for (int i = 0; i < cnt; i++)
		{
			if (cnt < 9)
			{
				ShowObject[i].transform.GetComponent<UIDragObject>().enabled = false;
			}
			else
			{
				ShowObject[i].transform.GetComponent<UIDragObject>().enabled = true;
			}
		}
		ResposAll();
	}

	/// <summary>
	/// Refreshes panel visibility, resets the grid's local position at once and schedules a
	/// Reposition for a later frame.
	/// </summary>
	private void ResposAll()
	{
		titleShow();
		StartCoroutine(_Respos());
		tabMainQ.transform.localPosition = new Vector3(19,283,0);
	}

	private IEnumerator _Respos()
	{
		// Yielding an int from a Unity coroutine waits one frame, so Reposition runs after the
		// rebuilt rows have been activated.
		yield return 2;
		tabMainQ.Reposition();
	}
	
	private void titleShow()
	{
		// childCount includes inactive children, so after CleanQuestList hides rows the panel
		// stays visible as long as any rows exist.
		if (tabMainQ.transform.childCount <= 0)
		{
			tabMainQ.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			tabMainQ.transform.parent.gameObject.SetActive(true);
			tabMainQ.repositionNow = true;
		}
	}
	
	/// <summary>
	/// Deactivates every row but keeps it as a grid child for reuse, and clears the per-group list
	/// used by showCanReciveQuest.
	/// </summary>
	private void CleanQuestList()
	{
		Transform[] objlist = new Transform[tabMainQ.transform.childCount];
		for (int i = 0; i < objlist.Length; i++)
		{
			objlist[i] = tabMainQ.transform.GetChild(i).transform;
			objlist[i].gameObject.SetActive(false);
		}
		UnitySingleton<DataManager>.Instance.Quest_groupid_2.Clear();
		titleShow();
	}

	/// <summary>
	/// Rebuilds the pool from all grid children in child order and empties ShowObject; it must
	/// follow CleanQuestList so pooled rows start inactive.
	/// </summary>
	private void InsideData()
	{
		HideObject.Clear();
		ShowObject.Clear();
		var cnt = tabMainQ.transform.childCount;
		for (int i = 0; i < cnt; i++)
		{
			HideObject.Add(tabMainQ.transform.GetChild(i).gameObject);
		}
	}
	
	/// <summary>
	/// 隐藏界面
	/// </summary>
	public override void Hide()
	{
		// Hides all rows before the window closes, so the next Show starts from an empty grid.
		CleanQuestList();
		IsShow = false;
		base.Hide();
	}
	
	public override void OnUIEvent(string name, EUIEvent envent)
	{
		switch (envent)
		{
			case EUIEvent.OnClick:
				OnClick(name);
				break;
		}
	}
	
	private void ShowDetail(string name,bool isclick)
	{
		// OnClick sends every click here first, so names that are not list rows are ignored.
		if (!name.StartsWith("QuestListItem_") && !name.StartsWith("QuestReciveListItem_")) return;
		var temp = name.Split('_');
		var questid = int.Parse(temp[2]);
		var groupid = int.Parse(temp[1]);
		// Clicking the row that is already selected does nothing.
		if (questid == SelecQuestID && groupid == SelecGroupID) return;
		SelecQuestID = questid;
		SelecGroupID = groupid;
		//check highlight
		CheckQuestItem(name);
		// true reads the quest from the accepted quests and false reads it from the
		// not-yet-accepted quest data.
		if (name.StartsWith("QuestListItem_"))
		{
			uiQuestDetail.InitCurData(SelecQuestID, SelecGroupID, true);
		}
		else if (name.StartsWith("QuestReciveListItem_"))
		{
			uiQuestDetail.InitCurData(SelecQuestID, SelecGroupID, false);
		}
	}
	
	/// <summary>
	/// Passes a quest straight to the detail panel, but only while the window is open and showing
	/// the acceptable list.
	/// </summary>
	public void ShowDetail(Quest qDetail)
	{
		if(IsShow && !nowShowCur)
		uiQuestDetail.ShowDeatail(qDetail);
	}

	/// <summary>
	/// Builds a give-up request from the current selection. q_tasktype is set only when the quest
	/// is found locally, otherwise it keeps its default, and the message is serialized with its own
	/// msgID.
	/// </summary>
	private void SendGiveUpQuest()
	{
		com.game.proto.ReqTaskGiveUpMessage req = new com.game.proto.ReqTaskGiveUpMessage();
		req.q_chapter = SelecGroupID;
		req.q_taskid = SelecQuestID;
		Quest quest = UnitySingleton<QuestManager>.Instance.GetQuestByID(SelecQuestID, SelecGroupID);
		if (quest != null) req.q_tasktype = (int) quest.m_nQuestType;	
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqTaskGiveUpMessage>(req,(int)req.msgID));
	}
	
	/// <summary>
	/// Resets to the current-quest list in the same way as Check_Accept, without touching the
	/// toggle.
	/// </summary>
	public void ReShowQuest()
	{
		nowShowCur = true;
		titlename.text = UnitySingleton<DataManager>.Instance.GetString(710105);
		uiQuestDetail.Init();
		showCurQuest();
	}
	
	private void OnClick(string name)
	{
		// Every click is first tried as a row selection; button names pass through ShowDetail
		// unchanged.
		ShowDetail(name,true);
		switch(name)
		{
		case "Btn_GiveUp":
			SendGiveUpQuest();
			break;
		case "Btn_Go":
			// For an accepted quest the name to travel to depends on its state. NONE uses
			// Curstrid, ready-to-deliver uses the end NPC's name, and any other state leaves
			// npcstr empty so nothing happens.
			if (nowShowCur)
			{
				string npcstr = string.Empty;
				if(uiQuestDetail.GetQuestState() == EQuestState.QUEST_STATE_NONE)
				{
					npcstr = UnitySingleton<DataManager>.Instance.GetOldName(uiQuestDetail.Curstrid);
				}
				else 
					if(uiQuestDetail.GetQuestState() == EQuestState.QUEST_STATE_CANDILIVER)
				{
					var cmdstr = UnitySingleton<DataManager>.Instance.GetMonster(uiQuestDetail.endNpcID);
					if(cmdstr != null)
					{
						npcstr = cmdstr.Name;
					}
				}
				if(npcstr != string.Empty)
				{
					
					//寻找NPC
					var quest = UnitySingleton<QuestManager>.Instance.GetQuestByID(uiQuestDetail.QuestID, uiQuestDetail.GruopID);
					if(quest !=null)
					{
						// When QuestManager.UIQuest returns true for the quest, the main UI closes
						// and no pathfinding starts.
						if(UnitySingleton<QuestManager>.Instance.UIQuest(quest))
						{
							UnitySingleton<UIManager>.Instance.CloseUIMain();
							return;
						}

						// A new-loop2 quest that is ready to deliver skips FindRole, but the main
						// UI still closes.
						if(quest.m_nQuestType != EQuestType.QUESTTYPE_NEW_LOOP2 || uiQuestDetail.GetQuestState() != EQuestState.QUEST_STATE_CANDILIVER)
						{
							// The target name comes from Tragetstrid, and the end NPC's name
							// replaces it when that lookup succeeds.
							var monstrstr = UnitySingleton<DataManager>.Instance.GetOldName(uiQuestDetail.Tragetstrid);							
							var cmdstr = UnitySingleton<DataManager>.Instance.GetMonster(uiQuestDetail.endNpcID);
							if(cmdstr != null)
							{
								monstrstr = cmdstr.Name;
							}
							UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(npcstr, monstrstr, uiQuestDetail.TragetNum, uiQuestDetail.GruopID, uiQuestDetail.QuestID);
						}
						UnitySingleton<UIManager>.Instance.CloseUIMain();
					}
				}
			}
			else
			{
				// For an acceptable quest, heads to the NPC that gives it; an empty name stops
				// here and the window stays open.
				string str = uiQuestDetail.getReciveNpcName();
				if(string.Empty.Equals(str))
				{
					return;
				}
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(str);
				UnitySingleton<UIManager>.Instance.CloseUIMain();
			}
			break;
		case "Check_Accept":
			// Ignored when this list is already shown, so the grid is not rebuilt needlessly.
			if(nowShowCur) return;
			nowShowCur = true;
			titlename.text = UnitySingleton<DataManager>.Instance.GetString(710105);
			uiQuestDetail.Init();
			showCurQuest();
			break;
		case "Check_NoAccept":
			if(!nowShowCur) return;
			nowShowCur = false;
			titlename.text = UnitySingleton<DataManager>.Instance.GetString(710106);
			uiQuestDetail.Init();
			showCanReciveQuest();
			break;
		case "Item_good1":
			// Item_good1 to Item_good4 map to reward slots 0 to 3; the detail panel has eight
			// slots but only these four react to clicks here.
			uiQuestDetail.ShowGoods(0);//translate to GoodsData
			break;
		case "Item_good2":
			uiQuestDetail.ShowGoods(1);
			break;
		case "Item_good3":
			uiQuestDetail.ShowGoods(2);
			break;
		case "Item_good4":
			uiQuestDetail.ShowGoods(3);
			break;
		}
	}

	/// <summary>
	/// Turns on the "checkSprit" child of the row whose name ends with itemname and turns it off on
	/// every other row; full row names make this an exact match.
	/// </summary>
	private void CheckQuestItem(string itemname)
	{
		var cnt = tabMainQ.transform.childCount;
		for (int i = 0; i < cnt; i++)
		{
			if (tabMainQ.transform.GetChild(i).name.EndsWith(itemname))
			{
				tabMainQ.transform.GetChild(i).FindChild("checkSprit").gameObject.SetActive(true);
			}
			else
			{
				tabMainQ.transform.GetChild(i).FindChild("checkSprit").gameObject.SetActive(false);
			}
		}
	}
}
