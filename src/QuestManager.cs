/*
 * Keeps the main player's client-side quest state: running quests grouped by group ID in
 * m_mRunningQuest, offered quests in QuestCanGetList, and completion counts per group and quest in
 * questLogs. Init must run before anything else, since it creates every collection and the other
 * methods index them with no null checks. Incoming task data drives the changes: AddQuest and
 * AddCanGetQuest insert, UpdateQuestValue rewrites progress and state, and SubmitQuest or DelQuest
 * remove a running quest, with SubmitQuest also counting the completion. After most changes
 * updateIcon resolves the NPCs involved and asks MonsterManager to refresh their head icons.
 */
using System;
using System.Collections.Generic;
using com.game;
using com.game.proto;
using UnityEngine;

/// <summary>
/// Head-icon codes returned by GetNPCQuestShow; their numeric order is the priority, so CanComplete
/// (80003) outranks CanGet (80002), which outranks isDoing (80001), and NULL (-1) is the starting
/// value.
/// </summary>
enum QuestShowType
{
	NULL = -1,
	isDoing 	= 80001,     //可做
	CanGet 		= 80002,		//可接
	CanComplete = 80003,

	iCanGet = 80005,
}

/// <summary>
/// Used through UnitySingleton&lt;QuestManager&gt;.Instance; internal helpers such as updateIcon
/// also go through that instance.
/// </summary>
class QuestManager : UnitySingleton<QuestManager>, IManager
{
	//正在执行的组
	private Dictionary<int, QuestGroup> m_mRunningQuest;
	// 玩家可以接的任务
	public List<_NpcQuestInfo> QuestCanGetList;
	// 玩家正从做的任务
	public	List<Quest> NowQuestList;
	public Dictionary<string, NpcQuestList> npcList;
	/// <summary>
	/// Keyed by group ID, then quest ID; read by GetReciveQuest and only cleared in this class.
	/// </summary>
	public Dictionary<int, Dictionary<int, _NpcQuestInfo>> npcListIndex;
	
	// 完成的任务
	private Dictionary<int, Dictionary<int, QuestLogItem>> questLogs;
	/// <summary>
	/// Group ID, then quest ID, to an NPC name; FindQuestNpcSend reads it and updateIcon and
	/// QuestComplete use the result.
	/// </summary>
	public Dictionary<int, Dictionary<int, string>> listTofindSend;
	public Dictionary<int, Dictionary<int, string>> listTofindGet;
	// 任务最后一次更新时间
	public long EveryDayQuestTime = 0;
	// 当天接的任务数量，超过则没有
	public int daylyTaskacceptcount = 0;
	
	//是否自动做任务
	public bool bAutoDoQuest = false;
	public QuestManager()
	{
		
	}
	
	/// <summary>
	/// Keeps the NPC lookup tables; needs Init first, or Clear on a null field throws.
	/// </summary>
	public void ClearAllData()
	{
		m_mRunningQuest.Clear();
		QuestCanGetList.Clear();
		NowQuestList.Clear();
		questLogs.Clear();
	}
	
	/// <summary>
	/// Resets the NPC lookup tables and the running and offered quests but leaves questLogs, so
	/// completion counts survive.
	/// </summary>
	public void ClearOtherData()
	{
		npcList.Clear();
		npcListIndex.Clear();
		
		listTofindSend.Clear();
		listTofindGet.Clear();
		NowQuestList.Clear();
		
		NowQuestList.Clear();
		m_mRunningQuest.Clear();
		npcList.Clear();
		QuestCanGetList.Clear();
	}
	
	/// <summary>
	/// Creates every collection; calling it again drops all current data. Always returns true.
	/// </summary>
	public bool Init()
	{
		// 初始化 任务组
		m_mRunningQuest = new Dictionary<int, QuestGroup>();
		questLogs = new Dictionary<int, Dictionary<int, QuestLogItem>> ();
		NowQuestList = new List<Quest>();
		QuestCanGetList = new List<_NpcQuestInfo> ();
		listTofindSend = new Dictionary<int, Dictionary<int, string>>();
		npcList = new Dictionary<string, NpcQuestList>();
		npcListIndex = new Dictionary<int, Dictionary<int, _NpcQuestInfo>>();
		listTofindGet = new Dictionary<int, Dictionary<int, string>>();
		return true;
	}
	
	// 	检查任务组是否存在
	bool GroupHaveQuestDoing(int gID)
	{
		// A group still registered but with no quests left counts as not doing; SubmitQuest and
		// DelQuest remove quests but leave the empty group behind.
		if(!m_mRunningQuest.ContainsKey(gID)) {
			return false;
		}
		QuestGroup tmpGroup = m_mRunningQuest[gID];
		if(tmpGroup.m_mQuests.Count > 0) {
			return true;
		}
		return false;
	}
	
	// 获取可接的任务
	public _NpcQuestInfo GetReciveQuest(int gID, int qID)
	{
		// Null when either the group or the quest is unknown.
		if (npcListIndex.ContainsKey(gID)){
			if (npcListIndex[gID].ContainsKey(qID))
				return npcListIndex [gID] [qID];
			return null;
		}
		return null;
	}
	
	public int QuestIsDoing(int groupID,int questID)
	{
		// Returns how many times the quest was finished, from questLogs; 0 when there is no log
		// entry.
		if(!questLogs.ContainsKey(groupID)) {
			return 0;
		}
		if(!questLogs[groupID].ContainsKey(questID)) {
			return 0;
		}
		return questLogs[groupID][questID].nAlreadyDoneTimes;
	}
	
	//找到任务接的NPC名称 只接不交
	public string FindQuestNpcSend(int questID ,int groupID){
	
		// Takes the quest ID first; string.Empty when the table has no entry.
		if (listTofindSend.ContainsKey(groupID)) {
		
			if(listTofindSend[groupID].ContainsKey(questID))
			{
				return listTofindSend [groupID] [questID];
			}
			
			return string.Empty;
		}
		return string.Empty;
	}
	
	public string FindQuestNpcGet(int questID ,int groupID)
	{
		// Active quests are searched first for their end NPC (m_endNpc), then offered quests for
		// their giver (m_getid); the first match whose NPC resolves to monster data wins, so an
		// active quest shadows the same quest in the offered list.
		for( int i = 0; i < NowQuestList.Count; i++ ) {
			if( NowQuestList[i].GroupID == groupID && NowQuestList[i].m_nQuestID == questID ) {
				
				if( UnitySingleton<DataManager>.Instance.GetMonster( NowQuestList[i].m_endNpc ) != null ) {
					return UnitySingleton<DataManager>.Instance.GetMonster( NowQuestList[i].m_endNpc ).Name;
				}
			}
		}
		for( int i = 0; i < QuestCanGetList.Count; i++ ) {
			if( QuestCanGetList[i].questinfo.GroupID == groupID && QuestCanGetList[i].questinfo.m_nQuestID == questID ) {
				if( UnitySingleton<DataManager>.Instance.GetMonster( QuestCanGetList[i].questinfo.m_getid ) != null ) {
					return UnitySingleton<DataManager>.Instance.GetMonster( QuestCanGetList[i].questinfo.m_getid ).Name;
				}
			}
		}
		return string.Empty;
	}
	
	//任务后面NPC的名称
	public string FindGetQuestNpcGet(int questID ,int groupID)
	{
		// Only active quests are searched, and their giver (m_getid) is named rather than the end
		// NPC.
		for( int i = 0; i < NowQuestList.Count; i++ ) {
			if( NowQuestList[i].GroupID == groupID && NowQuestList[i].m_nQuestID == questID )
				if( UnitySingleton<DataManager>.Instance.GetMonster( NowQuestList[i].m_getid ) != null ) {
					return UnitySingleton<DataManager>.Instance.GetMonster( NowQuestList[i].m_getid ).Name;
			}
		}
		return string.Empty;
	}
	
	public int GetNPCQuestShow(int questID,int groupID)
	{
		return GetNPCQuestShow( FindQuestNpcGet(  questID, groupID ) );
	}
	
	public int GetNPCQuestShow( string npcName )
	{
		// Returns 0 for an unknown name, -1 (QuestShowType.NULL) when no quest relates to the NPC,
		// else the highest-priority QuestShowType code.
		if( UnitySingleton<DataManager>.Instance.GetMonster( npcName ) == null ) {
			return 0;
		}
		int npcID = ( int )UnitySingleton<DataManager>.Instance.GetMonster( npcName ).Index;
		int showType = -1;
		string stao = "z";
		// A deliverable quest ending at this NPC returns CanComplete at once; in-progress ones
		// only raise the result to isDoing and the scan goes on.
		for( int i = 0; i < NowQuestList.Count; i++ ) {
			if( NowQuestList[i].m_endNpc == npcID ) {
				if( NowQuestList[i].mQuestState == EQuestState.QUEST_STATE_CANDILIVER ) {
					if( showType <= ( int )QuestShowType.CanComplete ) {
						showType = ( int )QuestShowType.CanComplete;
						stao = "CanComplete";
                        Helper.LogError.Invoke(npcName + "  任务最后的头顶图标  " + stao);
						return showType;
					}
				} else if( NowQuestList[i].mQuestState == EQuestState.QUEST_STATE_DOING  ){
					if( showType <= ( int )QuestShowType.isDoing ) {
						showType = ( int )QuestShowType.isDoing;
						stao = "isDoing";
                        Helper.LogError.Invoke(npcName + "  任务最后的头顶图标  " + stao);
					}
				}
			}
		}
		// An offered quest given by this NPC yields CanGet and ends the scan, replacing isDoing.
		// Example: one in-progress and one offered quest at the same NPC give 80002.
		for( int i = 0; i < QuestCanGetList.Count; i++ ) {
			if( QuestCanGetList[i].questinfo.m_getid == npcID ) {
				if( showType <= ( int )QuestShowType.CanGet ) {
					if( QuestCanGetList[i].questinfo.m_nQuestType == EQuestType.QUESTTYPE_NEW_LOOP2 ) {
						showType = ( int )QuestShowType.CanGet;
					} else {
						showType = ( int )QuestShowType.iCanGet;
					}
					showType = ( int )QuestShowType.CanGet;
					stao = "CanGet";
                    Helper.LogError.Invoke(npcName + "  任务最后的头顶图标  " + stao);
					break;
				}
			}
		}
		
		return showType;
	}
	
	
	bool CheckQuestTime(long cTime)
	{
		// True when both UTC dates share year, month and day, i.e. cTime falls on the current
		// server day.
		DateTime targetTime = Helper.GetServerUTCTime (cTime);
		DateTime nowTime = Helper.GetServerUTCTime ();
		
		if (targetTime.Year== nowTime.Year && targetTime.Month == nowTime.Month && targetTime.Day == nowTime.Day) {
			return true;
		}else{
			return false;
		}
	}
	
	bool questGruopInNoAccept (int gID)
	{
		// True when no offered quest belongs to the group; an empty QuestCanGetList gives true.
		for( int i = 0; i < QuestCanGetList.Count;i ++ ){
			
			if(QuestCanGetList[i].groupID == gID){
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Cans the get quest other.
	/// 其他 任务的获取
	/// </summary>
	/// <returns><c>true</c>, if get quest other was caned, <c>false</c> otherwise.</returns>
	/// <param name="quest">Quest.</param>
	/// <param name="mainLv">Main lv.</param>
	/// <param name="tradeID">Trade I.</param>
	/// <param name="bCamp">If set to <c>true</c> b camp.</param>
	bool CanGetQuestOther(_NpcQuestInfo quest ,int mainLv ,int tradeID ,int bCamp )
	{
		// Active quests need only mainLv >= nQuestLevel; types other than loop, trade and camp are
		// refused.
		if (quest.nQuestType == EQuestType.QUESTTYPE_ACTIVE) {
			
			if(mainLv >= quest.nQuestLevel)
			{
				return true;
			}else{
				return false;
			}
		}
		
		if( quest.nQuestType != EQuestType.QUESTTYPE_NEW_LOOP && quest.nQuestType != EQuestType.QUESTTYPE_TRADE && quest.nQuestType != EQuestType.QUESTTYPE_CAMP ) {
			return false;
		}
		
		// The group must have neither a running quest nor an offered one.
		if (GroupHaveQuestDoing(quest.groupID) || !questGruopInNoAccept(quest.groupID)) return false;
		// Levels compare by tens with integer division: mainLv 37 and quest level 30 both give 3,
		// so a loop or trade quest qualifies; mainLv 40 gives 4 and fails. Trade also needs a
		// nonzero tradeID.
		int mainQuestLv = mainLv / 10;
		int questLv = quest.nQuestLevel / 10;
		switch( quest.nQuestType ) {
		case EQuestType.QUESTTYPE_NEW_LOOP:
			if( mainQuestLv == questLv ) {
				return true;
			}
			break;
		case EQuestType.QUESTTYPE_TRADE:
			if( tradeID != 0 ) {
				if( mainQuestLv == questLv ) {
					return true;
				}
			}
			break;
		case EQuestType.QUESTTYPE_CAMP:
			// Camp quests need bCamp nonzero and the player 0 to 9 levels above the quest: a level
			// 30 quest accepts mainLv 30 to 39.
			if( bCamp != 0 ) {
				if( mainLv >= quest.nQuestLevel && ( mainLv-quest.nQuestLevel )<10 ) {
					return true;
				}
			}
			break;
		}
		return false;
	}
	
	// 获取可以接受的任务
	public void GetCanGetList()
	{
		
	}
	
	public Quest GetQuestByID(int qID, int gID)
	{
		// Argument order is quest ID, then group ID; null when either is missing.
		if( m_mRunningQuest.ContainsKey( gID ) ) {
			if( m_mRunningQuest[gID].m_mQuests.ContainsKey( qID ) ) {
				return m_mRunningQuest[gID].m_mQuests[qID];
			}
			return null;
		}
		return null;
	}
	
	public bool HasQuestByID (int qID ,int gID )
	{
		// Searches NowQuestList, not m_mRunningQuest, so a quest is found here only if it is in
		// that list.
		for( int i = 0;i < NowQuestList.Count; i++ ){
			if(NowQuestList[i].GroupID == gID && NowQuestList[i].m_nQuestID == qID){
				return true;
			}
		}
		return false;
	}
	
	public bool QuestIsAccept(int qID, int gID)
	{
		// True when the quest is running or has a log entry, so a submitted quest still counts as
		// accepted.
		if( GetQuestByID( qID, gID ) == null && GetQuestLog( qID, gID ) == null ) {
			return false;
		}
		return true;
	}
	
	public QuestLogItem GetQuestLog(int qID, int gID)
	{
		if( questLogs.ContainsKey( gID ) ) {
			if( questLogs[gID].ContainsKey( qID ) ) {
				return questLogs[gID][qID];
			}
			return null;
		}
		return null;
	}
	
	public void UpdateQuestValue(ResTaskChangeMessage updateValue)
	{
		// q_taskid is the quest ID and q_chapter the group ID; updates for quests not running are
		// dropped.
		Quest quest = GetQuestByID( updateValue.taskChanged.q_taskid, updateValue.taskChanged.q_chapter );
		if( quest == null ) return;
		int count = updateValue.taskChanged.permise.Count;
		for( int i = 0; i < count; i++ ) {
			// Each progress entry is keyed by a name: a monster name wins over a goods name, and
			// if neither resolves, the model number as text is used. Only a variable with that key
			// gets the new count.
			string name = string.Empty;
			if (UnitySingleton<GoodsManager>.Instance.GetGoods(updateValue.taskChanged.permise[i].model)!= null) {
				name = UnitySingleton<GoodsManager>.Instance.GetGoods(updateValue.taskChanged.permise[i].model).GoodsName;
			}
			if( UnitySingleton<DataManager>.Instance.GetMonster( updateValue.taskChanged.permise[i].model ) != null ) {
				name = UnitySingleton<DataManager>.Instance.GetMonster( updateValue.taskChanged.permise[i].model ).Name;
			}
			if( name == string.Empty ) {
				if( updateValue.taskChanged.permise[i].model == 0 ) {
					name = updateValue.taskChanged.permise[i].model.ToString();
				} else {
					name = updateValue.taskChanged.permise[i].model.ToString();
				}
			}
			
			if( quest.m_mQuestVariable.ContainsKey( name ) ) {
				quest.m_mQuestVariable[name].m_nCurrentValue = updateValue.taskChanged.permise[i].num;
			}
		}
		
		// State becomes isFinshAction cast to EQuestState; the reach notice and icon refresh run
		// only when the quest has targets and the new state is deliverable.
		quest.mQuestState = (EQuestState)updateValue.taskChanged.isFinshAction;
		if( quest.m_mQuestVariable.Count > 0 && updateValue.taskChanged.isFinshAction == ( int )EQuestState.QUEST_STATE_CANDILIVER ) {
			UnitySingleton<UIManager>.Instance.ShowQuestTargetReach();
			updateIcon( updateValue.taskChanged.q_taskid, updateValue.taskChanged.q_chapter );
		}
		
		// While the player is path-finding for this same quest, one target is counted down and the
		// next search starts unless the count reaches zero.
		if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().IsFindWay == true && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().IsSameQuest(updateValue.taskChanged.q_chapter,updateValue.taskChanged.q_taskid)){
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().tragetquest.TragetNum -- ;
			if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().tragetquest.TragetNum != 0)
			{
				StartCoroutine(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindNextRole());
			}
		}
		
		UnitySingleton<UIManager>.Instance.UpdateQuestTrack(quest.m_nQuestID,quest.GroupID);
	}
	
	// 添加组
	public void AddGroup(QuestGroup group)
	{
		// Dictionary.Add throws if the group ID is already present.
		m_mRunningQuest.Add( group.m_nGroupID, group );
	}
	
	/// <summary>
	/// 接到任务后 添加任务
	/// </summary>
	/// <param name="bin">Bin.</param>
	/// <param name="isAdd">If set to <c>true</c> is add.</param>
	public void AddQuest(TaskInfo bin,bool isAdd)
	{
		// Unlike the one-argument overload, this one also calls NetManager.SetRoleQuest, refreshes
		// icons, adds a track entry and may start auto path-finding. A quest already running is
		// logged and ignored.
		if( GetQuestByID( bin.taskModel.q_taskid, bin.taskModel.q_chapter ) != null ) {
			Helper.LogError.Invoke( "任务重复" );
			return;
		}
		int tmpGroupID = bin.taskModel.q_chapter;
		Quest tmpQuest = new Quest(bin.taskModel.q_chapter);
		tmpQuest.SetData( bin );
		UnitySingleton<NetManager>.Instance.SetRoleQuest( true, bin );
		if( GetQuestByID( tmpQuest.m_nQuestID, tmpGroupID ) != null ) {
			Helper.LogError.Invoke( "任务已有，gid"+tmpGroupID+"  qId: "+tmpQuest.m_nQuestID );
			return;
		}
		
		// Creates the group on first use; adding a quest ID already in the group would throw.
		if( m_mRunningQuest.ContainsKey( tmpGroupID ) ) {
			m_mRunningQuest[tmpGroupID].m_mQuests.Add( tmpQuest.m_nQuestID, tmpQuest );
		} else {
			QuestGroup tmpGroup = new QuestGroup();
			m_mRunningQuest.Add( tmpGroupID, tmpGroup );
			m_mRunningQuest[tmpGroupID].m_mQuests.Add( tmpQuest.m_nQuestID, tmpQuest );
		}
		
		updateIcon( tmpQuest.m_nQuestID, tmpGroupID );
		UnitySingleton<UIManager>.Instance.AddQuestTrack( tmpQuest );
		
		if( GetNPCQuestShow( FindQuestNpcGet( tmpQuest.m_nQuestID, tmpQuest.GroupID ) ) == 10 ) {
			bin = null;
			return;
		}
		
		// 7月23更改为自动寻路
		if( tmpQuest.m_nQuestType == EQuestType.QUESTTYPE_NEW_LOOP) {
			//找不到npc的名字 变成了ID数字
			string npcName = string.Empty;
			// For loop quests m_strQuestDist holds a number read with int.Parse, which throws on
			// non-numeric text. npcName ends as the last target's name and num as the remaining
			// count of the last unfinished target.
			string oldNpcName= string.Empty;
			int num = 0;
			//tmpQuest.m_strQuestDist是个数字
			oldNpcName = UnitySingleton<DataManager>.Instance.GetOldName(int.Parse(tmpQuest.m_strQuestDist));
			if( tmpQuest.m_mQuestVariable.Count == 0 ) {
				npcName = oldNpcName;
			} else {
				foreach( QuestVariable qv in tmpQuest.m_mQuestVariable.Values ) {
					//这里后面变成一个ID
					npcName = UnitySingleton<DataManager>.Instance.GetOldName(qv.m_strVarDesc);
					if( qv.m_nFinalValue > 0 && qv.m_nFinalValue != qv.m_nCurrentValue ) {
						num = qv.m_nFinalValue - qv.m_nCurrentValue;
					}
				}
			}
			
			// Path-finding starts only with auto path-finding on and a target that differs from
			// the destination; a quest with no targets keeps npcName equal to oldNpcName and never
			// moves the player.
			if( tmpQuest.m_bAutoFindTheWay && !npcName.Equals(oldNpcName)) {
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(npcName,oldNpcName ,num,tmpGroupID,tmpQuest.m_nQuestID);
			}
		}
		
		bin = null;
	}
	
	public void ClearQuestByType(EQuestType type)
	{
		// Matches are collected first and submitted afterwards, since SubmitQuest removes from the
		// dictionaries being enumerated. The copies carry the group passed to their constructor
		// and the quest ID, which SubmitQuest looks up; each cleared quest gets a completion log
		// entry.
		List<Quest> idecList = new List<Quest>();
		
		foreach(int gId in  m_mRunningQuest.Keys){
			foreach(Quest temp in m_mRunningQuest[gId].m_mQuests.Values){
				if(temp.m_nQuestType == type){
					Quest quest = new Quest(gId);
					quest.m_nQuestID = temp.m_nQuestID;
					idecList.Add(quest);
				}
			}
		}
		
		for(int i = 0; i < idecList.Count;i ++ ){
			SubmitQuest(idecList[i].m_nQuestID,idecList[i].GroupID);
		}
		idecList.Clear();
		idecList = null;
	}
	
	/// <summary>
	/// Adds the quest.  避免刷新bug使用的方法
	/// </summary>
	/// <param name="bin">Bin.</param>
	public void AddQuest(TaskInfo bin)
	{
		// Only registers the quest in its group: no network call, icon refresh, track entry or
		// path-finding.
		if( GetQuestByID( bin.taskModel.q_taskid, bin.taskModel.q_chapter ) != null ) {
			Helper.LogError.Invoke( "任务重复" );
			return;
		}
		int tmpGroupID = bin.taskModel.q_chapter;
		Quest tmpQuest = new Quest(bin.taskModel.q_chapter);
		tmpQuest.SetData( bin );
		if( GetQuestByID( tmpQuest.m_nQuestID, tmpGroupID ) != null ) {
			Helper.LogError.Invoke( "任务已有，gid"+tmpGroupID+"  qId: "+tmpQuest.m_nQuestID );
			return;
		}
		
		if( m_mRunningQuest.ContainsKey( tmpGroupID ) ) {
			m_mRunningQuest[tmpGroupID].m_mQuests.Add( tmpQuest.m_nQuestID, tmpQuest );
		} else {
			QuestGroup tmpGroup = new QuestGroup();
			m_mRunningQuest.Add( tmpGroupID, tmpGroup );
			m_mRunningQuest[tmpGroupID].m_mQuests.Add( tmpQuest.m_nQuestID, tmpQuest );
		}
		
		bin = null;
	}
	
	public void QuestComplete(int qID, int gID)
	{
		// The quest must be running, as a null from GetQuestByID throws here. Path-finding targets
		// the listTofindSend NPC as both target and destination.
		UnitySingleton<QuestManager>.Instance.GetQuestByID( qID, gID ).mQuestState = EQuestState.QUEST_STATE_CANDILIVER;
		updateIcon( qID, gID );
		string tmpStrDist = FindQuestNpcSend( qID, gID );
		if( GetQuestByID( qID, gID ).m_bAutoFindTheWay ) {
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole( tmpStrDist, tmpStrDist,0, gID, qID );
		}
		UnitySingleton<UIManager>.Instance.UpdateQuestTrack( qID, gID );
	}
	
	public void DelQuestGroup(int gID)
	{
		// Clears every offered quest, not only this group's, then drops the group and rebuilds the
		// track.
		QuestCanGetList.Clear();
		if( m_mRunningQuest.ContainsKey( gID ) ) {
			m_mRunningQuest.Remove( gID );
		}
		UnitySingleton<UIManager>.Instance.ShowQuestTrack();
	}
	
	public void DelQuest(int qID, int gID)
	{
		Quest temp = GetQuestByID( qID, gID );
		// The group must exist; an unknown group ID throws KeyNotFoundException. No completion is
		// logged here.
		m_mRunningQuest[gID].m_mQuests.Remove( qID );
		NowQuestList.Remove( temp );
		updateIcon( qID, gID );
		UnitySingleton<UIManager>.Instance.DelQuestTrack( qID, gID );
	}
	
	public void SubmitQuest (int qID, int gID)
	{
		Quest temp = GetQuestByID( qID, gID );
		// Same precondition as DelQuest: the group must be registered.
		m_mRunningQuest[gID].m_mQuests.Remove( qID );
		NowQuestList.Remove( temp );
		// The log counts completions and stores the server time divided by 1000; a second
		// completion raises nAlreadyDoneTimes from 1 to 2.
		QuestLogItem log = GetQuestLog( qID, gID );
		if( log != null ) {
			log.nAlreadyDoneTimes++;
			log.n64LastFinishTime = UnitySingleton<GameApp>.Instance.ServerTime /1000 ;
			UpdateQuestLog( qID, gID, log );
		} else {
			log = new QuestLogItem();
			log.nAlreadyDoneTimes = 1;
			log.n64LastFinishTime = UnitySingleton<GameApp>.Instance.ServerTime / 1000;
			AddQuestLog( qID, gID, log );
		}
		updateIcon( qID, gID );
		UnitySingleton<UIManager>.Instance.DelQuestTrack( qID, gID );
	}
	
	public Quest  RebackQuest (int qID, int gID)
	{
		return GetQuestByID( qID, gID );
	}
	
	void AddQuestLog(int qID, int gID, QuestLogItem log)
	{
		// Add throws when the quest already has an entry; SubmitQuest calls this only after
		// GetQuestLog found none.
		if( questLogs.ContainsKey( gID ) ) {
			questLogs[gID].Add( qID, log );
		} else {
			Dictionary<int, QuestLogItem> tmpItems = new Dictionary<int, QuestLogItem>();
			tmpItems.Add( qID, log );
			questLogs.Add( gID, tmpItems );
		}
	}
	
	void UpdateQuestLog(int qID, int gID, QuestLogItem log)
	{
		// Overwrites the quest's entry, or creates the group's table when missing.
		if( questLogs.ContainsKey( gID ) ) {
			questLogs[gID][qID] = log;
		} else {
			Dictionary<int, QuestLogItem> tmpItems = new Dictionary<int, QuestLogItem>();
			tmpItems.Add( qID, log );
			questLogs.Add( gID, tmpItems );
		}
	}
	
	void updateIcon(int qID, int gID)
	{
		// Refreshes up to three NPCs: the giver of an active quest, the one FindQuestNpcGet names,
		// and the listTofindSend NPC when it differs from the latter. Empty names are passed on as
		// they are.
		string getName = UnitySingleton<QuestManager>.Instance.FindGetQuestNpcGet( qID, gID );

		UnitySingleton<MonsterManager>.Instance.UpdateNpcHeadIcon( getName );
		
		string tmpName = UnitySingleton<QuestManager>.Instance.FindQuestNpcGet( qID, gID );
		UnitySingleton<MonsterManager>.Instance.UpdateNpcHeadIcon( tmpName );
		
		string sendName = UnitySingleton<QuestManager>.Instance.FindQuestNpcSend( qID, gID );
		
		if (!tmpName.Equals(sendName)) {
			UnitySingleton<MonsterManager>.Instance.UpdateNpcHeadIcon( sendName);
		}
	}
	
	public void SetData(byte[] bytes)
	{
	}

	public bool UIQuest(Quest quest)
	{
		// Deliverable quests open nothing; otherwise the first target whose description maps to an
		// interface opens it and returns true. mapID and comment are discarded.
		if( quest.mQuestState == EQuestState.QUEST_STATE_CANDILIVER ) {
			return false;
		} else {
			foreach( QuestVariable qv in quest.m_mQuestVariable.Values ) {
				int mapID = 0;
				int comment = 0;
				INTERFACE_TYPE uiType = UnitySingleton<DataManager>.Instance.GetQuestUI( qv.m_strVarDesc,out mapID,out comment );
				if( uiType != INTERFACE_TYPE.INTERFACE_TYPE_NULL ) {
					UnitySingleton<UIManager>.Instance.OpenUI( uiType );
					return true;
				}
			}
		}
		return false;
	}

	public void AddCanGetQuest( TaskInfo taskinfo ) {
		// GetNoGetQuestByID takes group, then quest, the reverse of GetQuestByID. Duplicates in
		// the offered list are logged and ignored.
		if( GetNoGetQuestByID( taskinfo.taskModel.q_chapter, taskinfo.taskModel.q_taskid ) != null ) {
			Helper.LogError.Invoke( "任务重复" );
			return;
		}
		_NpcQuestInfo mQuestInfo = new _NpcQuestInfo();

		if( GetNoGetQuestByID( taskinfo.taskModel.q_chapter, taskinfo.taskModel.q_taskid ) == null )
		{
			mQuestInfo.questinfo = new Quest(taskinfo.taskModel.q_chapter);
			mQuestInfo.questinfo.SetData (taskinfo);
			mQuestInfo.SetBaseData ();
			QuestCanGetList.Add( mQuestInfo );

			updateIcon( taskinfo.taskModel.q_taskid, taskinfo.taskModel.q_chapter );
		}
		
	}
	
	
	//放弃的任务可以重新加进去
	public void AddCanGetQuestByGiveUp (Quest quest)
	{
		if( GetNoGetQuestByID( quest.GroupID, quest.m_nQuestID ) != null ) {
			Helper.LogError.Invoke( "任务重复" );
			return;
		}
		_NpcQuestInfo mQuestInfo = new _NpcQuestInfo();
		// The abandoned Quest object itself is reused: its progress goes to zero and its state to
		// none before it is offered again, so every holder of it sees the reset.
		foreach( QuestVariable qv in quest.m_mQuestVariable.Values ) {
			qv.m_nCurrentValue = 0;
		}
		quest.mQuestState = EQuestState.QUEST_STATE_NONE;
		mQuestInfo.questinfo = new Quest (quest.GroupID);
		mQuestInfo.questinfo = quest;
		mQuestInfo.SetBaseData ();
		QuestCanGetList.Add( mQuestInfo );
		updateIcon( quest.m_nQuestID, quest.GroupID );
		
	}
	
	public _NpcQuestInfo GetNoGetQuestByID (int gid,int qid)
	{
		// Linear search by group, then quest ID; null when absent.
		for( int i = 0;i < QuestCanGetList.Count; i++ ) {
			if( gid == QuestCanGetList[i].questinfo.GroupID && qid == QuestCanGetList[i].questinfo.m_nQuestID ) {
				return QuestCanGetList[i];
			}
		}
		return null;
	}

	public string getKeyQuestString( Quest quest )
	{
		// Deliverable: the end NPC's name. In progress: the first unfinished target whose name
		// lookup is non-empty; if none resolves, the last lookup's result is returned. Any other
		// state gives string.Empty.
		string string_ = string.Empty;
		if( quest.mQuestState == EQuestState.QUEST_STATE_CANDILIVER ) {
			MonsterBase monsterBase = UnitySingleton<DataManager>.Instance.GetMonster( quest.m_endNpc );
			if( monsterBase != null ) {
				string_ = monsterBase.Name;
			}
		} else if( quest.mQuestState == EQuestState.QUEST_STATE_DOING ) {
			foreach( QuestVariable qv in quest.m_mQuestVariable.Values ) {
				if( qv.m_nFinalValue > 0 && qv.m_nFinalValue != qv.m_nCurrentValue ) {
					string_ = UnitySingleton<DataManager>.Instance.GetOldName (qv.m_strVarDesc);
					if (!string.IsNullOrEmpty(string_)) {
						return UnitySingleton<DataManager>.Instance.GetOldName (qv.m_strVarDesc);
					}
				}
			}
		}
		return string_;
	}

	public int getIndexQuestInt( Quest quest )
	{
		// Only quests in progress count; returns the index of the first unfinished target with a
		// nonzero index, else 0.
		int variable_ = 0;
		if( quest.mQuestState == EQuestState.QUEST_STATE_DOING ) {
			foreach( QuestVariable qv in quest.m_mQuestVariable.Values ) {
				if( qv.m_nFinalValue > 0 && qv.m_nFinalValue != qv.m_nCurrentValue ) {
					variable_ = qv.index;
					if(variable_ != 0){
						return variable_;
					}
				}
			}
		}
		return 0;
	}

	public void CheckQuest( Goods good )
	{
		int goodNum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum( good.OrgName );
		int count = NowQuestList.Count;
		for( int i = 0; i < count; i++ ) {
			if( NowQuestList[i].m_ntaskType == ETaskType.Quest_GetObject || NowQuestList[i].m_ntaskType == ETaskType.Quest_CheckObject ) {
				for( int j = 0; j < NowQuestList[i].m_mQuestVariable.Count; j++ ) {
					if( NowQuestList[i].m_mQuestVariable.ContainsKey( good.OrgName ) && NowQuestList[i].m_mQuestVariable[good.OrgName].m_nFinalValue > goodNum && NowQuestList[i].mQuestState == EQuestState.QUEST_STATE_CANDILIVER ) {
					}
				}
			}
		}
	}

	public bool CheckQuestToPlace( int goodsIndex, Quest quest ) {
		
		// True when the player is on the map recorded for the quest's key name and within 4 units
		// of it on the ground plane; heights are zeroed. Example: player at (3,10,0), target at
		// (0,0,4) gives distance 5, so false.
		string key_s = UnitySingleton<QuestManager>.Instance.getKeyQuestString( quest );
		PosItem mX = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo( key_s );
		if( mX != null ) {
			Vector3 tmp0 = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition;
			tmp0 = new Vector3( tmp0.x, 0, tmp0.z );
			Vector3 mXX = new Vector3( mX.posx, 0, mX.posz );
			uint mapPlaceIDNow = UnitySingleton<SceneManager>.Instance.CurMapID;
			if( mapPlaceIDNow == mX.mapid && Vector3.Distance( tmp0, mXX ) < 4.0f ) {
				return true;
			}
		}
		return false;
	}
	
}
