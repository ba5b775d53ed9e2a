/*
 * Drives the activity window. It lists the activities from DataManager that the main player's
 * level allows, and can limit them to those whose open/close time check passes. Selecting one
 * shows its name, times, rule, remaining joins and up to eight reward icons, and the join button
 * is routed by activity type to another panel or a network request. Show runs Init once, then
 * AddActiveItem, which fills activityDataList and reuses or creates UIActivityItem rows in the
 * same order, so a row's index is its data index. Clicks arrive through OnUIEvent as object names.
 * Three tab toggles swap this panel for the day-action and call-back panels.
 */
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;
using com.game;

public class UIActivity :UIWindow
{
	private const int rewardNum = 8;
	private UIGrid uiGrid;
	private SpringPosition gridSP;
	private Vector3 oldtarget;
	private Transform activeDesc;
	private UILabel label_Name;
	private UILabel label_OpenTime;
	private UILabel label_Rule;
	private UILabel label_SystemTime;
	private UILabel label_joinNum;
	private UISprite[] reward_items;
	private UISprite[] reward_kuangs;
	private GameObject bg_check;
	private UIActivityItem activeItemPre;

	private List<ActivityData> activityDataList;
	private List<UIActivityItem> activityItemList;

	
	private List<GoodsData> rewardGoodsDatas;
	private GameObject rightObj;
	private GameObject QuestRight;
	private Transform UIActivityPancel;
	private GameObject showJoinNumObj;
	private UIToggle Btn_Activity;
	private UIToggle Btn_DayAction;
	private UIToggle Btn_CallBackAction;
	private UICallBackAction uiCallBackAction;
	private UIDayAction uiDayAction;
	private int MaxJoinNum = 0;
	private bool bInit = false;

	public UIActivity()
	{
	}

	/// <summary>
	/// Looks up every child component once, guarded by bInit, so repeated Show calls keep the same
	/// references and the same pool of rows in activityItemList. The paths must match the window's
	/// hierarchy, because every lookup is chained straight into GetComponent with no null check.
	/// </summary>
	private void Init()
	{
		if (bInit)
			return;
		bInit = true;

		UIActivityPancel = transform.FindChild("UIActivity");
		uiGrid = UIActivityPancel.FindChild ("Left/ActivePanel/Grid").GetComponent<UIGrid>();
		gridSP = uiGrid.GetComponent<SpringPosition>();
		// Resting position of the grid, handed back to the SpringPosition after each rebuild so
		// the list returns to its start.
		oldtarget = uiGrid.transform.localPosition;

		activeDesc = UIActivityPancel.FindChild ("Right/activeDesc");
		label_Name = activeDesc.FindChild ("label_name").GetComponent<UILabel> ();
		label_OpenTime = activeDesc.FindChild ("label_OpenTime").GetComponent<UILabel> ();
		label_Rule = activeDesc.FindChild ("label_Rule").GetComponent<UILabel> ();
		bg_check = UIActivityPancel.FindChild ("Left/btn_showCanJoin/bg_check").gameObject;
		activeItemPre = UIActivityPancel.FindChild("Left/prefab/ActiveItem").GetComponent<UIActivityItem>();

		label_SystemTime = UIActivityPancel.FindChild ("Right/Time/label_Time").GetComponent<UILabel>();
		label_joinNum = UIActivityPancel.FindChild ("Right/CanJoinNum/label_joinNum").GetComponent<UILabel>();

		rightObj = UIActivityPancel.FindChild("Right").gameObject;
		QuestRight = UIActivityPancel.FindChild ("QuestRight").gameObject;

		reward_items = new UISprite[8];
		reward_kuangs = new UISprite[8];
		// Slot paths come out as Reward_00 through Reward_07, and the array length sets how many
		// slots ShowDesc fills.
		for (int i = 0; i < 8; i++) {
			reward_items [i] = UIActivityPancel.FindChild ("Right/activeReward/Reward_0" + i + "/reward").GetComponent<UISprite> ();
			reward_kuangs [i] = UIActivityPancel.FindChild ("Right/activeReward/Reward_0" + i + "/bg_kuang").GetComponent<UISprite> ();
		}

		Btn_Activity = transform.FindChild ("UIButtons/Btn_Activity").GetComponent<UIToggle> ();
		Btn_DayAction = transform.FindChild ("UIButtons/Btn_DayAction").GetComponent<UIToggle> ();
		Btn_CallBackAction = transform.FindChild ("UIButtons/Btn_CallBackAction").GetComponent<UIToggle> ();
		showJoinNumObj = UIActivityPancel.FindChild ("Right/CanJoinNum").gameObject;
		uiCallBackAction = transform.FindChild ("UICallBackAction").GetComponent<UICallBackAction> ();
		uiDayAction = transform.FindChild ("UIDayAction").GetComponent<UIDayAction> ();

		activityItemList = new List<UIActivityItem>();
	}

	/// <summary>
	/// Clears the call-back panel's items before hiding, the same steps as the close button.
	/// </summary>
	public void HadeDayActivityUI(){
		uiCallBackAction.ClearItem ();
		Hide ();
	}

	/// <summary>
	/// Rebuilds the list. All rows are hidden, then each activity that passes the level check, and
	/// the time check when canJoin is true, takes the next pooled row or a new clone. Example: with
	/// three matching activities and two pooled rows, rows 0 and 1 are reused and a third is
	/// instantiated and kept in the pool.
	/// </summary>
	void AddActiveItem(bool canJoin){
		rightObj.SetActive(true);
		QuestRight.SetActive (false);

		CleanActiveItem();
		int order = 0;
		// A fresh list on each rebuild; currentItem and the click handling index into it.
		activityDataList = new List<ActivityData>();
		foreach(ActivityData m_activityData in UnitySingleton<DataManager>.Instance.ActivityDatas.Values)
		{
			if(!CompareLv(m_activityData.ActiveLv))
				continue;
			
			bool canjoin = MySingleton<Helper>.Instance.CompareDataTime(m_activityData.OpenCloseTime);
			// The parameter canJoin only switches the filter on; the local canjoin is this
			// activity's time result.
			if(canJoin && !canjoin)
				continue;
			
			UIActivityItem activeItem;
			if(order < activityItemList.Count)
			{
				activeItem = activityItemList[order];
			}
			else
			{
				activeItem = GameObject.Instantiate(activeItemPre) as UIActivityItem;
				activeItem.transform.parent = uiGrid.transform;
				activeItem.transform.localScale = Vector3.one;
				// New clones are parented under the grid, and Reposition below lays them out.
				activeItem.transform.localPosition = new Vector3(0,0,600);
				activityItemList.Add(activeItem);
			}
			
			activeItem.gameObject.SetActive(true);
			// The row index follows the underscore, so OnUIClick can split on '_' and parse it:
			// ActiveItem_03 gives 3, and ActiveItem_010 gives 10.
			activeItem.transform.name = "ActiveItem_0" + order;
			
			activeItem.SetData(m_activityData);
			activityDataList.Add(m_activityData);
			order++;
		}		
		
		if(activityDataList.Count > 0)
		{
			// Row 0 is toggled on to match the description shown for entry 0 below.
			activityItemList[0].Settog(true);
		}
		// Selection goes back to the first entry; if no activity passes the filters, currentItem
		// still points at 0 into an empty list, and Join does nothing.
		currentItem = 0;
		uiGrid.Reposition();
		if(gridSP != null)
		{
			// Sending the spring back to the saved position resets any scroll offset.
			gridSP.target = oldtarget;
			gridSP.enabled = true;
		}	

		if(activityDataList.Count > 0)
		{
			ShowDesc(activityDataList[0]);
		}
	}

	/// <summary>
	/// State of the can-join checkbox. It survives Hide, so the next Show rebuilds with the same
	/// filter.
	/// </summary>
	bool checkCanJoin = false;
	void FixedUpdate ()
	{
		// Refreshes the server time label on every physics step.
		label_SystemTime.text = Helper.formatLongToTimeStr(UnitySingleton<GameApp>.Instance.ServerTime);
	}
	
	private bool CompareLv(int lv)
	{
		return UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= lv;
	}
	
	/// <summary>
	/// Only deactivates rows; they stay in activityItemList for reuse by the next rebuild.
	/// </summary>
	void  CleanActiveItem(){
		for(int i = 0; i < activityItemList.Count; i++)
		{
			activityItemList[i].gameObject.SetActive(false);
		}				
	}

	/// <summary>
	/// Init has to run before the panels below are touched. The activity tab is then made the
	/// visible one and the list is rebuilt with the current filter.
	/// </summary>
	public override void Show ()
	{
		base.Show ();

		Init ();

		uiCallBackAction.gameObject.SetActive (false);
		uiDayAction.gameObject.SetActive (false);
		UIActivityPancel.gameObject.SetActive (true);

		Btn_Activity.value = true;

		AddActiveItem(checkCanJoin);
	}

	public override void Hide ()
	{
		CleanActiveItem();

		// Resets the toggle so the window reopens on the activity tab.
		Btn_Activity.value = true;

		base.Hide ();
	}



	/// <summary>
	/// Works out the join counts. A nonzero MaxNum is both the limit and the total. When MaxNum is
	/// 0, the limit is the VIP privilege for the player's VIP level and activity type plus
	/// CanJionMax (type 7 uses CanJionMax alone), and FreeNum is added to the total. Example:
	/// privilege 2, CanJionMax 3, FreeNum 1 and JionNum 4 give a limit of 5, a total of 6 and the
	/// label 2 / 6.
	/// </summary>
	void  ShowDesc(ActivityData activity){
		MaxJoinNum = activity.MaxNum;
		int allJoinNum = 0;
		if(MaxJoinNum == 0)
		{
			if(activity.ActiveType != 7){
				MaxJoinNum = (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(
					UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel,
					MySingleton<Helper>.Instance.GetVipRigByActivityType((ACTIVITYTYPE)activity.ActiveType, activity.ActiveZoneType))
					+ activity.CanJionMax;
			}else{
				MaxJoinNum = activity.CanJionMax;	
			}
			allJoinNum = MaxJoinNum + activity.FreeNum;
		}     
		else     
		{
			allJoinNum = MaxJoinNum;
		}

		label_Name.text = UnitySingleton<DataManager>.Instance.GetString(activity.ActiveName);
		label_OpenTime.text = UnitySingleton<DataManager>.Instance.GetString(activity.OpenTimeDesc);
		label_Rule.text = UnitySingleton<DataManager>.Instance.GetString(activity.Instruction);
		if(MaxJoinNum > 0)
		{  
			// Remaining joins; this is clamped to 0 and logged when JionNum exceeds the total.
			int canJoinNum = allJoinNum - activity.JionNum;
			if(canJoinNum < 0)
			{
				canJoinNum = 0;
				Helper.LogError("警告：发现活动次数BUG，告诉王小明");
			}
			if(MaxJoinNum > 0){
				label_joinNum.text = canJoinNum + " / " + allJoinNum;            
			}else{
				label_joinNum.text = "&";
			}
		}
		// A CanJionMax of -1 replaces the count text with a fixed string, whatever was set above.
		if(activity.CanJionMax == -1)
		{
			label_joinNum.text = UnitySingleton<DataManager>.Instance.GetString(720236);
		}

		// The join-count row is shown only when ActivityCiShu is 1.
		showJoinNumObj.SetActive(activity.ActivityCiShu == 1);


		int num = activity.GerAllRewardNum ();
		rewardGoodsDatas = new List<GoodsData> ();
		// Slots at or past the reward count are hidden and reset to the white frame, while filled
		// slots get the goods icon and a frame for its quality.
		for (int i = 0; i < reward_items.Length; i++) {
			if (i >= num) {
				reward_items [i].gameObject.SetActive (false);
				reward_kuangs [i].spriteName = "Goods_white";
			} else {
				reward_items [i].gameObject.SetActive (true);

				GoodsData goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(activity.GetReardData(i).rewardModelId);
				if(goodsData != null){
					// Only goods that the lookup finds are added, so this list can be shorter than
					// num; the Reward click checks its index against this count.
					rewardGoodsDatas.Add(goodsData);
					reward_items[i].spriteName = goodsData.IconName;
					reward_kuangs[i].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsData.Quality);
				}
			}
		}
	}

	public override void OnUIEvent (string name, EUIEvent envent)
	{
		// Only clicks are handled; other events are ignored.
		switch (envent) {
		case EUIEvent.OnClick:
				OnUIClick(name);
			break;
		}
	}

	private void OnUIClick(string name)
	{
		if (name.StartsWith ("ActiveItem"))
		{
			string[] sArray = name.Split('_');
			// A successful parse changes currentItem before the type check, so a later Join acts
			// on this entry.
			if(int.TryParse(sArray[1], out currentItem))
			{
                // Type 2 opens the quest panel and hides the description side instead of filling
                // it.
                if (activityDataList[currentItem].ActiveType == 2)
                {
                    UnitySingleton<UIManager>.Instance.ShowActiveQuest();
                    rightObj.SetActive(false);
                }
                else
                {
                    rightObj.SetActive(true);
                    QuestRight.SetActive(false);
                    ShowDesc(activityDataList[currentItem]);
                }	
			}
			else
			{
				Helper.LogError("活动ITEM错误");
			}		
		}
		
		if(name.StartsWith("Reward"))
		{
			int newbie=0;
			string[] sArray = name.Split('_');
			// The suffix after '_' is the reward index: Reward_03 gives 3, which is looked up in
			// rewardGoodsDatas.
			if(int.TryParse(sArray[1], out newbie))
			{
				// Indices past the goods that were found do nothing.
				if(newbie<rewardGoodsDatas.Count){
					UnitySingleton<UIManager>.Instance.ShowGoodsTips(rewardGoodsDatas[newbie],ShowType.SHOW_OTHER);
				}
			}
			else
			{
				Helper.LogError("活动奖励错误");
			}			
		}

		switch (name) {
		case "btn_close":
			uiCallBackAction.ClearItem ();
			Hide();
			break;
		case "btn_showCanJoin":
			// Flips the filter, shows the checkmark and rebuilds the list, which also sends the
			// selection back to entry 0.
			checkCanJoin = !checkCanJoin;
			bg_check.SetActive(checkCanJoin);
			AddActiveItem(checkCanJoin);
			break;
		case "btn_Join":
			// While IsMatchType is true, joining is refused with a tip before any other check
			// runs.
			if (UnitySingleton<DataManager>.Instance.IsMatchType ()) 
			{
				UnitySingleton<UIManager>.Instance.ShowTip(0,UnitySingleton<DataManager>.Instance.GetString(720307));
				return;
			}

			// Covers the empty list, where currentItem is 0 and no entry exists.
			if (currentItem >= activityDataList.Count)
				return;

			if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < activityDataList[currentItem].ActiveLv)
			{
				string desc_2 = UnitySingleton<DataManager>.Instance.GetString(720030);				
				desc_2 = string.Format(desc_2, activityDataList[currentItem].ActiveLv);
				return;
			}	

            // Each type either hides this window and opens another UI, or sends a request. Types
            // 5, 1 and 12 first require the row's IsCanJoinActivity, otherwise they show a tip and
            // send nothing. Any other type sends the join request with no check.
            if (activityDataList[currentItem].ActiveType == 3)
            {
                this.Hide();
                UnitySingleton<UIManager>.Instance.ShowAlchemy(activityDataList[currentItem]);
            }
            else if (activityDataList[currentItem].ActiveType == 4)
            {
                this.Hide();
                Vector3 targetPos = Vector3.zero;
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(UnitySingleton<DataManager>.Instance.GetString(activityDataList[currentItem].PathFind),out targetPos);
            }
            else if (activityDataList[currentItem].ActiveType == 7)
            {
            	ReqArenaInfoMessage message = new ReqArenaInfoMessage();
				UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqArenaPKMessage>(message, (int)message.msgID));
				Hide();
			}
			else if (activityDataList[currentItem].ActiveType == 8)
			{
				// Type 8 hides this window only when the war UI exists; otherwise the click has no
				// effect.
				if (UnitySingleton<UIManager>.Instance .GetUIWar()!=null)
				{
					this.Hide();
					UnitySingleton<UIManager>.Instance.GetUIWar().Show();					
				}
			}
			else if (activityDataList[currentItem].ActiveType == 9)
			{
				this.Hide();
				// The tower UI gets the room data before the info request goes out.
				if (UnitySingleton<UIManager>.Instance.GetUIBrushTower()!=null)
					UnitySingleton<UIManager>.Instance.GetUIBrushTower().SetRoomInfo(activityDataList[currentItem]);
				ReqSweepTowerInfoMessage message = new ReqSweepTowerInfoMessage();
				UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqSweepTowerInfoMessage>(message, (int)message.msgID));
			}
			else if (activityDataList[currentItem].ActiveType == 10)
            {
				Hide();
                UnitySingleton<UIManager>.Instance.ShowOutSideBoss();
            }
            else if (activityDataList[currentItem].ActiveType == 5)
			{

                // activityItemList shares its indices with activityDataList, so this row holds the
                // same activity.
                if (!activityItemList[currentItem].IsCanJoinActivity())
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720306));
                    return;
                }
                UnitySingleton<NetManager>.Instance.SendJoinActive(activityDataList[currentItem].ActiveID);
			}
			else if(activityDataList[currentItem].ActiveType == 1)
			{
			   if (!activityItemList[currentItem].IsCanJoinActivity())
			   {
				   UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720306));
				   return;
			   }
				UnitySingleton<NetManager>.Instance.SendJoinActive(activityDataList[currentItem].ActiveID);
			}
			else if(activityDataList[currentItem].ActiveType == 11)
			{
				UnitySingleton<UIManager>.Instance.ShowMiningPanel(activityDataList[currentItem].ActiveType);
			}
			else if(activityDataList[currentItem].ActiveType == 12)
			{
				if (!activityItemList[currentItem].IsCanJoinActivity())
				{
					UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720306));
					return;
				}
				UnitySingleton<NetManager>.Instance.SendJoinActive(activityDataList[currentItem].ActiveID);
			}
			else
			{
				UnitySingleton<NetManager>.Instance.SendJoinActive(activityDataList[currentItem].ActiveID);
			}

			break;
		case "Btn_Activity":
			// Each tab case sets its own toggle, hides the other panels and shows its own. The two
			// data tabs also request their content from the server on every click.
			Btn_Activity.value =true;

			uiCallBackAction.Hide ();
			uiDayAction.Hide ();
			UIActivityPancel.gameObject.SetActive (true);
			break;
		case "Btn_CallBackAction":
			Btn_CallBackAction.value = true;
			UIActivityPancel.gameObject.SetActive (false);
			uiDayAction.Hide ();
			uiCallBackAction.Show ();
			ReqActiveCallBackInfoMessage msg = new ReqActiveCallBackInfoMessage ();
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqActiveCallBackInfoMessage>(msg,(int)msg.msgID));
			break;
		case "Btn_DayAction":
			 Btn_DayAction.value = true;
			UIActivityPancel.gameObject.SetActive (false);
			uiCallBackAction.Hide ();
			uiDayAction.Show ();
			ReqDynsMessage dayMsg = new ReqDynsMessage ();
			dayMsg.dnyType = 0;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqActiveCallBackInfoMessage>(dayMsg,(int)dayMsg.msgID));
				break;
		}
	}
	
	public override EUIType GetUIType ()
	{
		return EUIType.UIACTIVITY;
	}
	
	public void ShowGetCoinUI()
	{
		
		rightObj.SetActive(true);
		QuestRight.SetActive (false);
		ShowDesc(activityDataList[1]);
	}
	
	/// <summary>
	/// Index of the selected entry in both activityDataList and activityItemList, set by row clicks
	/// and reset by AddActiveItem.
	/// </summary>
	private int currentItem = 0;
}
