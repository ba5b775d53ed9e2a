/*
 * Displays the player's friends in a pool of 50 reusable rows, with an optional online-only
 * filter, a count label and a hint shown when there are no friends. SetData rebuilds ShowList as a
 * snapshot of DataManager.FriendList, either all of it or only entries with nonzero bLine.
 * InitData or ShowPage then bind ShowList to the rows. Show sets the filter from the main player's
 * HotKey[13] before running InitCompent, SetData and InitData in that order. Button clicks open
 * confirmation tips whose index tells OnMessageBox which relation request to send for the selected
 * player or the typed name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game;
using com.game.proto;

public class UIFriend : UIWindow 
{
	int MaxItemNum = 50;
	int PageItemNum;
	UIInput NameInput;
	UILabel NumLabel;
	GameObject Friendpanel;
	UIGrid Grid;
	UIToggle CheckLine;
	/// <summary>
	/// When true, SetData keeps only friends with nonzero bLine; set from the Checkline toggle and
	/// on Show.
	/// </summary>
	bool bShowLine = false;
	UIDragControl DrageControl;
	bool bInit = false;
	long CurChosePlayerID = 0;
	/// <summary>
	/// Index into ShowList of the entry shown in pool slot 0.
	/// </summary>
	int FriendShowIndex = 0;
	List<FriendItem> FriendList = new List<FriendItem>();
	/// <summary>
	/// Filtered snapshot the rows are bound to; it does not follow DataManager.FriendList until
	/// SetData runs again.
	/// </summary>
	List<RelationBaseData> ShowList = new List<RelationBaseData>();
	/// <summary>
	/// Hint that is shown, with its tween restarted, whenever the full friend list is empty.
	/// </summary>
	TweenAlpha DescObj;
	GameObject ObjItem;
	bool bShow = false;
	
	/// <summary>
	/// Builds the row pool once, then on every call clears the name input, the selection and the
	/// start index, and updates the empty-list hint. The template is hidden before cloning, so each
	/// clone starts inactive until a fill activates it through Check.gameObject, which is the clone
	/// itself. Each row also keeps its Bg sprite, which SetColor tints.
	/// </summary>
	void InitCompent()
	{
		if(!bInit)
		{
			bInit = true;
			NameInput = transform.FindChild("NameInput").GetComponent<UIInput>();
			NumLabel = transform.FindChild("NumLabel").GetComponent<UILabel>();
			Friendpanel = transform.FindChild("FrendPanel").gameObject;
			DrageControl = Friendpanel.GetComponent<UIDragControl>();
			Grid = Friendpanel.transform.FindChild("Grid").GetComponent<UIGrid>();
			CheckLine = transform.FindChild("Checkline").GetComponent<UIToggle>();
			PageItemNum = MaxItemNum/4;
			DescObj = transform.FindChild("DescLabel").GetComponent<TweenAlpha>();
			ObjItem = transform.parent.FindChild("Frend_Item").gameObject;
			ObjItem.SetActive(false);
			for(int i=0; i<MaxItemNum; i++)
			{
				GameObject TempItem = GameObject.Instantiate(ObjItem) as GameObject;
				TempItem.transform.parent = Grid.transform;
				TempItem.transform.localPosition = Vector3.zero;
				TempItem.transform.localScale = Vector3.one;
				TempItem.name = "Frend_Item" + Helper.IntToString(i,2);
				TempItem.transform.GetComponent<UIDragObject>().target = Grid.transform;
				TempItem.transform.GetComponent<UIEventSend>().uiController = this;
				
				FriendItem info = new FriendItem();
				
				info.Check = TempItem.GetComponent<UIToggle>();
				info.playerid = 0;
				info.HeadIcon = TempItem.transform.FindChild("headicon").GetComponent<UISprite>();
				info.NameLabel = TempItem.transform.FindChild("NameLbabel").GetComponent<UILabel>();
				info.LevelLabel = TempItem.transform.FindChild("LevelLbabel").GetComponent<UILabel>();
				info.LineLabel = TempItem.transform.FindChild("StateLbabel").GetComponent<UILabel>();
				info.OccLabel = TempItem.transform.FindChild("OccLbabel").GetComponent<UILabel>();
				info.bgSpr = TempItem.transform.FindChild("Bg").GetComponent<UISprite>();
				FriendList.Add(info);
			}
		}

		NameInput.value = string.Empty;

		CurChosePlayerID = 0;
		
		FriendShowIndex = 0;
		
		// The hint depends on the full friend list, not on ShowList, so it stays hidden when the
		// filter is on and nobody is online.
		if(UnitySingleton<DataManager>.Instance.FriendList.Count == 0)
		{
			DescObj.ResetToBeginning();
			DescObj.gameObject.SetActive(true);
		}
		else
		{
			DescObj.gameObject.SetActive(false);
		}
		
		ObjItem.SetActive(false);
	}

	public override void OnUIEvent(string name, EUIEvent envent)
	{
		switch(envent)
		{
			case EUIEvent.OnClick:
				_Onlick(name);
				break;
		}
	}

	/// <summary>
	/// Asks DataManager to sort its friend list before copying, so ShowList follows that order.
	/// Without the filter, ShowList becomes a new list copied from the friend array. With it, the
	/// cleared list receives only entries whose bLine is nonzero. The count label always shows the
	/// unfiltered total against 50.
	/// </summary>
	public void SetData()
	{
		ShowList.Clear();

		NumLabel.text = UnitySingleton<DataManager>.Instance.FriendList.Count.ToString()+"/50";
		UnitySingleton<DataManager>.Instance.SortFrendList();
		if(!bShowLine)
		{
			ShowList = new List<RelationBaseData>(UnitySingleton<DataManager>.Instance.FriendList.ToArray());
		}	
		else
		{
			for(int i=0; i<UnitySingleton<DataManager>.Instance.FriendList.Count; i++)
			{
				if(UnitySingleton<DataManager>.Instance.FriendList[i].bLine != 0)
				{
					ShowList.Add(UnitySingleton<DataManager>.Instance.FriendList[i]);
				}
			}
		}
		Grid.repositionNow = true;
	}

	/// <summary>
	/// Binds ShowList to slots from slot 0 and resets the drag control, so SetData must run first.
	/// When ShowList fits, the rest of the pool is hidden; for example, 3 entries leave slots 3 to
	/// 49 hidden. When it does not fit, the first 50 entries are shown.
	/// </summary>
	void InitData()
	{	
		if(FriendList.Count >= ShowList.Count)
		{
			for(int i=0; i<ShowList.Count; i++)
			{
				FriendList[i].Check.value = false;
				FriendList[i].Check.gameObject.SetActive(true);
				FriendList[i].playerid = ShowList[i].playerID;
				FriendList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)ShowList[i].occupation);
				FriendList[i].NameLabel.text = ShowList[i].playerName;
				FriendList[i].LevelLabel.text = "LV." + ShowList[i].level;
				FriendList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)ShowList[i].occupation);
				// Online rows show the map name when mapID is above 1 and the name is not empty,
				// otherwise string 700145, on a white background; offline rows show string 700146
				// on grey.
				if(ShowList[i].bLine != 0)
				{
					if(ShowList[i].mapID > 1)
					{
						string mapname = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(ShowList[i].mapID));
						if(!mapname.Equals(string.Empty))
							FriendList[i].LineLabel.text = mapname;	
						else
							FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	
					}
					else
						FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	

					SetColor(i,true);
				}
				else
				{
					FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);	
					SetColor(i,false);
				}
			}

			for(int i=ShowList.Count; i<FriendList.Count; i++)
			{
				FriendList[i].Check.gameObject.SetActive(false);
			}
		}
		else if(FriendList.Count < ShowList.Count)
		{
			for(int i=0; i<FriendList.Count; i++)
			{
				FriendList[i].Check.value = false;
				FriendList[i].Check.gameObject.SetActive(true);
				FriendList[i].playerid = ShowList[i].playerID;
				FriendList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)ShowList[i].occupation);
				FriendList[i].NameLabel.text = ShowList[i].playerName;
				FriendList[i].LevelLabel.text = "LV." + ShowList[i].level;
				FriendList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)ShowList[i].occupation);
				if(ShowList[i].bLine != 0)
				{
					// This branch shows the map name for any nonzero mapID and has no fallback for
					// an empty name, unlike the branch above.
					if(ShowList[i].mapID != 0)
						FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(ShowList[i].mapID));
					else
						FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);

					SetColor(i,true);
				}
				else
				{
					FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);	
					SetColor(i,false);
				}
			}
		}
		NumLabel.text = UnitySingleton<DataManager>.Instance.FriendList.Count.ToString()+"/50";
		Grid.repositionNow = true;
		// The drag control is given the count of ShowList, so it follows the online-only filter.
		DrageControl.Init(ShowList.Count, PageItemNum, 0);
		DrageControl.ReSetItem();
	}


	/// <summary>
	/// A row click selects the player bound to that slot, with the name's suffix parsed as the pool
	/// index; other names are buttons. Most buttons look the selection up among friends and open a
	/// confirmation tip whose index OnMessageBox acts on.
	/// </summary>
	void _Onlick(string name)
	{
		if(name.IndexOf("Frend_Item") != -1)
		{
			int itemindex = 0;
			string buttonname = name.Replace("Frend_Item", string.Empty);
			if(int.TryParse(buttonname, out itemindex))
			{
				CurChosePlayerID = FriendList[itemindex].playerid;
			}
			return;
		}
		
		switch(name)
		{
			case "Btn_Add":
				// Empty input does nothing, and more than 16 characters shows tip 700122. The
				// typed name is not cleared, because confirmation index 3 reads NameInput.value
				// again when OK is pressed.
				if(!NameInput.value.Equals(string.Empty))
				{
					if(NameInput.value.Length > 16)
					{
						UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700122));
						return;
					}
					UnitySingleton<UIManager>.Instance.CreateTip(false, 3, UnitySingleton<DataManager>.Instance.GetString(700161, NameInput.value), this);
				}
				break;
			// Either way the filter flag follows the toggle, and UpdateShow rebuilds the view,
			// which also clears the selection and the typed name.
			case "Checkline":
				if(CheckLine.value)
				{
					bShowLine = true;
					UpdateShow();
				}
				else
				{
					bShowLine = false;
					UpdateShow();
				}
				break;
			case "Btn_Black":
				RelationBaseData reletionblack = UnitySingleton<DataManager>.Instance.GetFriend(CurChosePlayerID);
				if(reletionblack != null)
				{
					UnitySingleton<UIManager>.Instance.CreateTip(false, 2, UnitySingleton<DataManager>.Instance.GetString(700244, reletionblack.playerName), this);
				}
				break;
			case "Btn_BeFoe":
				RelationBaseData reletionbefoe = UnitySingleton<DataManager>.Instance.GetFriend(CurChosePlayerID);
				if(reletionbefoe != null)
				{
					UnitySingleton<UIManager>.Instance.CreateTip(false, 4, UnitySingleton<DataManager>.Instance.GetString(700245, reletionbefoe.playerName), this);
				}
				break;
			case "Btn_Chat":
				RelationBaseData relationchat = UnitySingleton<DataManager>.Instance.GetFriend(CurChosePlayerID);
				if(relationchat != null)
				{
					UnitySingleton<UIManager>.Instance.ShowPrivateChat(relationchat.playerName);
					UnitySingleton<UIManager>.Instance.CloseUIMain();
				}
				break;
			case "Btn_CheckInfo":
				// Skipped when nothing is selected.
				if(CurChosePlayerID != 0)
					UnitySingleton<NetManager>.Instance.CheckRoleInfo(CurChosePlayerID, 1);
				break;
			case "Btn_Delete":
				RelationBaseData relationdel = UnitySingleton<DataManager>.Instance.GetFriend(CurChosePlayerID);
				if(relationdel != null)
				{
					UnitySingleton<UIManager>.Instance.CreateTip(false, 1, UnitySingleton<DataManager>.Instance.GetString(700249, relationdel.playerName), this);
				}
				break;
			case "Btn_Group":
				//打开快速组队;
				if(CurChosePlayerID != 0)
					UnitySingleton<NetManager>.Instance.SendReqAddTeam(CurChosePlayerID);
				break;
			case "Btn_CloseBtn":
				
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Reacts only to OK. Index 1 removes the selected friend. Indexes 2 and 4 look the selected
	/// player up again among friends and send a relation request by name. Index 3 sends a friend
	/// request for the current input.
	/// </summary>
	public override void OnMessageBox (int index, EBtnType btnType)
	{
		switch(btnType)
		{
			case EBtnType.OK:
				if(index == 1)//刪除
					UnitySingleton<NetManager>.Instance.DelRelation(CurChosePlayerID, E_NRELATION_TYPE.NRELATION_FRIEND);
				else if(index == 2)//黑名单
				{
					RelationBaseData black = UnitySingleton<DataManager>.Instance.GetFriend(CurChosePlayerID);
					if(black != null)
					{
						UnitySingleton<NetManager>.Instance.AddRelation(black.playerName, E_NRELATION_TYPE.NRELATION_BLACK);
					}
				}
				else if(index == 3)//加好友
				{
					UnitySingleton<NetManager>.Instance.AddRelation(NameInput.value, E_NRELATION_TYPE.NRELATION_FRIEND);
				}
				else if(index == 4)//复仇
				{
					RelationBaseData foedata = UnitySingleton<DataManager>.Instance.GetFriend(CurChosePlayerID);
					if(foedata != null)
					{
						UnitySingleton<NetManager>.Instance.AddRelation(foedata.playerName, E_NRELATION_TYPE.NRELATION_ENEMY);
					}
				}
				break;
		}
	}
	
	public override void OnUpdatePage (int index)
	{
		if(!bShow)
			return;
		ShowPage(index);
	}
	
	/// <summary>
	/// Fills slots from ShowList entry index onward, advancing index once per filled slot, and
	/// hides the rest; a slot matching CurChosePlayerID is ticked again. For example, index 10 with
	/// 12 entries fills slots 0 and 1 and hides slots 2 to 49.
	/// </summary>
	void ShowPage(int index)
	{
		FriendShowIndex = index;
		for(int i=0; i<MaxItemNum; i++)
		{
			if(index < ShowList.Count)
			{
				FriendList[i].Check.value = false;
				FriendList[i].Check.gameObject.SetActive(true);
				FriendList[i].playerid = ShowList[index].playerID;
				if(ShowList[index].playerID == CurChosePlayerID)
				{
					FriendList[i].Check.value = true;
				}

				FriendList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)ShowList[index].occupation);
				FriendList[i].NameLabel.text = ShowList[index].playerName;
				FriendList[i].LevelLabel.text = "LV." + ShowList[index].level;
				FriendList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)ShowList[index].occupation);
				if(ShowList[index].bLine != 0)
				{
					// As in the overflow branch of InitData, any nonzero mapID shows the map name
					// here.
					if(ShowList[index].mapID != 0)
						FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(ShowList[index].mapID));
					else
						FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	

					SetColor(i,true);
				}
				else
				{
					FriendList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);	
					SetColor(i,false);
				}
				index++;
			}
			else
			{
				FriendList[i].Check.gameObject.SetActive(false);
			}
		}
		DrageControl.ReSetItem ();
	}

	/// <summary>
	/// A HotKey[13] value of 1 turns the online-only filter on, and the toggle is set to match so
	/// later clicks read the same state; bShow is set only after the first fill.
	/// </summary>
	public override void Show ()
	{
		base.gameObject.SetActive(true);
		
		InitCompent();

		if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[13] == 1)
		{
			bShowLine = true;
			CheckLine.value = true;
		}	
		else
		{
			CheckLine.value = false;
			bShowLine = false;
		}

		CurChosePlayerID = 0;
		SetData();
		InitData();
		bShow = true;
	}
	
	/// <summary>
	/// Rebuilds the whole view from the start: the reset in InitCompent returns to slot 0 and drops
	/// the selection before SetData and InitData run.
	/// </summary>
	public void UpdateShow()
	{
		InitCompent();
		SetData();
		InitData();
	}
	
	public override void Hide ()
	{
		bShow = false;
		CurChosePlayerID = 0;
		base.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Takes a new snapshot of the list and redraws from the current start index without resetting
	/// the drag control.
	/// </summary>
	public void UpDateInfo()
	{
		if(!bShow)
			return;

		SetData();
		ShowPage(FriendShowIndex);
	}
	
	/// <summary>
	/// Does nothing while hidden. Otherwise it refreshes ShowList, steps the start index and the
	/// drag control's count back by one when the index is above 0, redraws and updates the
	/// empty-list hint.
	/// </summary>
	public void DeletFrend()
	{
		if(bShow)
		{
			SetData();
			if(FriendShowIndex > 0)
			{
				FriendShowIndex--;
				DrageControl.OnUpdateCount (-1);
			}
			ShowPage(FriendShowIndex);
			if(UnitySingleton<DataManager>.Instance.FriendList.Count == 0)
			{
				DescObj.ResetToBeginning();
				DescObj.gameObject.SetActive(true);
			}
			else
			{
				DescObj.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Does nothing while hidden. Otherwise it refreshes ShowList, redraws at the current start
	/// index, grows the drag control's count by one and updates the hint.
	/// </summary>
	public void AddFrend()
	{
		if(bShow)
		{
			SetData();
			ShowPage(FriendShowIndex);
			DrageControl.OnUpdateCount (1);
			if(UnitySingleton<DataManager>.Instance.FriendList.Count == 0)
			{
				DescObj.ResetToBeginning();
				DescObj.gameObject.SetActive(true);
			}
			else
			{
				DescObj.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Only the background sprite is tinted, white or grey. The index is not range-checked; the
	/// callers in this class pass slot numbers below the pool size.
	/// </summary>
	void SetColor(int index, bool bColor)
	{
		if (bColor)
						FriendList[index].bgSpr.color = Color.white;
				else
						FriendList[index].bgSpr.color = new Color (0.6666667f, 0.6666667f, 0.6666667f);
	}
}
/// <summary>
/// Widget handles for one pooled row plus the player id currently bound to it; UIFoe never sets
/// bgSpr.
/// </summary>
public class FriendItem
{
	/// <summary>
	/// Player id the row currently shows; rows are reused, so it changes on each fill.
	/// </summary>
	public long playerid;
	public UIToggle Check;
	public UISprite HeadIcon;
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UILabel OccLabel;
	public UILabel LineLabel;
	public UISprite bgSpr;
}
