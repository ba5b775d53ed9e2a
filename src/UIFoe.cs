/*
 * Displays the player's foe list from DataManager.FoeList in a pool of 50 reusable rows under a
 * scrolling grid, and turns button clicks into relation requests sent through NetManager. Show
 * builds the pool once through InitCompent and fills it through InitData. Only after that does it
 * set bShow, which gates the later refreshes from UpDateInfo, AddFoe and OnUpdatePage. ShowPage
 * maps pool slot i to foe index FoeShowIndex + i and hides slots past the end. A row click stores
 * that slot's player id in CurChosePlayerID, which the buttons and the confirmation callback in
 * OnMessageBox then act on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game;
using com.game.proto;


public class UIFoe : UIWindow
{
	/// <summary>
	/// Size of the row pool; ShowPage walks every one of these slots on each refresh.
	/// </summary>
	int MaxItemNum = 50;
	/// <summary>
	/// Derived once in InitCompent as 50 / 4, which integer division makes 12; passed to the drag
	/// control as its page size.
	/// </summary>
	int PageItemNum;
	UIInput NameInput;
	GameObject Foepanel;
	UIGrid Grid;

	/// <summary>
	/// Mirrors the stored "K_FoeAvenge" setting: set when message tip 10 is confirmed with its box
	/// ticked, and read again on each Show.
	/// </summary>
	bool checkFoeGem = false;
	UIDragControl DrageControl;
	
	bool bInit = false;
	/// <summary>
	/// Player id of the row last clicked; 0 means no selection and is reset on Show, Hide and
	/// InitCompent.
	/// </summary>
	long CurChosePlayerID = 0;

	/// <summary>
	/// Index into DataManager.FoeList of the foe shown in pool slot 0.
	/// </summary>
	int FoeShowIndex = 0;

	/// <summary>
	/// Row widgets, one per cloned item, indexed by the numeric suffix of the clone's name.
	/// </summary>
	List<FriendItem> FoeList = new List<FriendItem>();

	GameObject ObjItem;
	/// <summary>
	/// True only between the end of Show and Hide; refresh entry points return early while it is
	/// false.
	/// </summary>
	bool bShow = false;
	
	/// <summary>
	/// On later calls only the name input is cleared, so the pool is created once per window. The
	/// first call clones the template row MaxItemNum times into the grid. It wires each clone to
	/// drag the grid and send its events to this window, and records its child widgets in FoeList.
	/// The clone's own UIToggle is stored as Check, so activating or hiding Check.gameObject shows
	/// or hides the whole row.
	/// </summary>
	void InitCompent()
	{	
		CurChosePlayerID = 0;
		FoeShowIndex = 0;

		if(bInit)
		{
			NameInput.value = string.Empty;
			return;
		}

		bInit = true;
		NameInput = transform.FindChild("NameInput").GetComponent<UIInput>();
		Foepanel = transform.FindChild("FoePanel").gameObject;
		DrageControl = Foepanel.GetComponent<UIDragControl>();
		Grid = Foepanel.transform.FindChild("Grid").GetComponent<UIGrid>();
		PageItemNum = MaxItemNum/4;
		ObjItem = transform.parent.FindChild("Frend_Item").gameObject;
		for(int i=0; i<MaxItemNum; i++)
		{
			GameObject TempItem = GameObject.Instantiate(ObjItem) as GameObject;
			TempItem.transform.parent = Grid.transform;
			TempItem.transform.localPosition = Vector3.zero;
			TempItem.transform.localScale = Vector3.one;
			// _Onlick strips this prefix and parses the rest as the pool index, so the suffix must
			// parse back to i.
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
			FoeList.Add(info);
		}
		// The template is hidden only after cloning, so the clones keep whatever active state it
		// had at that moment.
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
	/// Binds foes to pool slots in order from slot 0, then resets the drag control to the full foe
	/// count. When the data fits, for example 8 foes in 50 slots, slots 8 to 49 are hidden. When
	/// there are more foes than slots, the first 50 are shown and no slot is hidden. Every row is
	/// unticked, so an earlier selection is not marked here.
	/// </summary>
	void InitData()
	{	
		FoeShowIndex = 0;
		if(FoeList.Count >= UnitySingleton<DataManager>.Instance.FoeList.Count)
		{
			for(int i=0; i<UnitySingleton<DataManager>.Instance.FoeList.Count; i++)
			{
				RelationBaseData data = UnitySingleton<DataManager>.Instance.FoeList[i]; 
				FoeList[i].Check.value = false;
				FoeList[i].Check.gameObject.SetActive(true);
				FoeList[i].playerid = data.playerID;
				FoeList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)data.occupation);
				FoeList[i].NameLabel.text = data.playerName;
				FoeList[i].LevelLabel.text = "LV." + data.level;
				FoeList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)data.occupation);
				// A nonzero bLine shows the map name when mapID is above 1 and its localized name
				// is not empty, otherwise string 700145, and tints the row white; zero shows
				// string 700146 in grey.
				if(data.bLine != 0)
				{
					if(data.mapID > 1)
					{
						string mapname = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(data.mapID));
						if(!mapname.Equals(string.Empty))
							FoeList[i].LineLabel.text = mapname;	
						else
							FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	
					}
					else
						FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	

					SetColor(i,true);
				}
				else
				{
					FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);	
					SetColor(i,false);
				}
			}

			for(int i=UnitySingleton<DataManager>.Instance.FoeList.Count; i<FoeList.Count; i++)
			{
				FoeList[i].Check.gameObject.SetActive(false);
			}
		}
		else if(FoeList.Count < UnitySingleton<DataManager>.Instance.FoeList.Count)
		{
			for(int i=0; i<FoeList.Count; i++)
			{
				RelationBaseData data = UnitySingleton<DataManager>.Instance.FoeList[i]; 
				FoeList[i].Check.value = false;
				FoeList[i].Check.gameObject.SetActive(true);
				FoeList[i].playerid = data.playerID;
				FoeList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)data.occupation);
				FoeList[i].NameLabel.text = data.playerName;
				FoeList[i].LevelLabel.text = "LV." + data.level;
				FoeList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)data.occupation);
				if(data.bLine != 0)
				{
					if(data.mapID > 1)
					{
						string mapname = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(data.mapID));
						if(!mapname.Equals(string.Empty))
							FoeList[i].LineLabel.text = mapname;	
						else
							FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	
					}
					else
						FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	

					SetColor(i,true);
				}
				else
				{
					FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);	
					SetColor(i,false);
				}
			}
		}
		Grid.repositionNow = true;
		
		DrageControl.Init(UnitySingleton<DataManager>.Instance.FoeList.Count, PageItemNum, 0);
		DrageControl.ReSetItem();
	}


	/// <summary>
	/// A row click arrives as the clone's name; the suffix after the prefix becomes the slot index,
	/// and the player currently bound to that slot becomes the selection. A suffix that does not
	/// parse leaves the selection unchanged. Any other name is treated as a button.
	/// </summary>
	void _Onlick(string name)
	{
		if(name.IndexOf("Frend_Item") != -1)
		{
			int itemindex = 0;
			string buttonname = name.Replace("Frend_Item", string.Empty);
			if(int.TryParse(buttonname, out itemindex))
			{
				CurChosePlayerID = FoeList[itemindex].playerid;
			}
			return;
		}

		switch(name)
		{
			case "Btn_Chat":
				RelationBaseData relationchat = UnitySingleton<DataManager>.Instance.GetFoe(CurChosePlayerID);
				if(relationchat != null)
				{
					UnitySingleton<UIManager>.Instance.ShowPrivateChat(relationchat.playerName);
					UnitySingleton<UIManager>.Instance.CloseUIMain();
				}
				break;
			// The selected id is sent as it is, including 0 when nothing is chosen.
			case "Btn_CheckInfo":
				UnitySingleton<NetManager>.Instance.CheckRoleInfo(CurChosePlayerID, 1);
				break;
			case "Btn_Add":
				// Empty input does nothing. A name longer than 6 characters shows tip 700122 and
				// keeps the input; otherwise an enemy relation request is sent and the input
				// cleared.
				if(!NameInput.value.Equals(string.Empty))
				{
					if(NameInput.value.Length > 6)
					{
						UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700122));
						return;
					}

					UnitySingleton<NetManager>.Instance.AddRelation(NameInput.value, E_NRELATION_TYPE.NRELATION_ENEMY);
					NameInput.value = string.Empty;
				}
				break;
			case "Btn_Delete":
				// Deletion waits for confirmation tip index 1, and OnMessageBox sends the removal
				// on OK; nothing happens if the selected id is not a current foe.
				RelationBaseData relationdel = UnitySingleton<DataManager>.Instance.GetFoe(CurChosePlayerID);
				if(relationdel != null)
					UnitySingleton<UIManager>.Instance.CreateTip(false, 1, UnitySingleton<DataManager>.Instance.GetString(700248, relationdel.playerName), this);
				break;
			case "Btn_CloseBtn":
				break;
			case "Btn_Avenge":
				return;
			default:
				break;
		}
	}

	/// <summary>
	/// The setting is stored only for tip type 10 confirmed with OK and its box ticked; an unticked
	/// box never clears it here.
	/// </summary>
	public override void OnCheckMessageTips (int type, bool bCheck, EBtnType btnType)
	{
		if(type == 10)
		{
			if(btnType == EBtnType.OK)
			{
				if(bCheck)
				{
					checkFoeGem = true;
					LocalSetting.SetOnlineSetting("K_FoeAvenge", 1);
				}
			}
		}
	}
	
	/// <summary>
	/// Reacts only to OK. Indexes 2 and 3 look the selected player up in the foe list again, so a
	/// foe removed in the meantime sends nothing.
	/// </summary>
	public override void OnMessageBox (int index, EBtnType btnType)
	{
		switch(btnType)
		{

		case EBtnType.OK:
			switch(index)
			{
			case 1://删除
				UnitySingleton<NetManager>.Instance.DelRelation(CurChosePlayerID, E_NRELATION_TYPE.NRELATION_ENEMY);
				break;
			case 2:
				RelationBaseData freind = UnitySingleton<DataManager>.Instance.GetFoe(CurChosePlayerID);
				if(freind != null)
				{
					UnitySingleton<NetManager>.Instance.AddRelation(freind.playerName, E_NRELATION_TYPE.NRELATION_FRIEND);
				}
				break;
			case 3://复仇
				RelationBaseData foedata = UnitySingleton<DataManager>.Instance.GetFoe(CurChosePlayerID);
				if(foedata != null)
				{
					UnitySingleton<NetManager>.Instance.AddRelation(foedata.playerName, E_NRELATION_TYPE.NRELATION_ENEMY);
					
				}
				break;
			}
			break;
		}
	}
	
	/// <summary>
	/// Reads the stored setting, resets the selection, builds the pool if needed and fills the
	/// rows; bShow is set last.
	/// </summary>
	public override void Show ()
	{
		base.gameObject.SetActive(true);

		if(LocalSetting.GetOnlineSetting("K_FoeAvenge") == 1)
			checkFoeGem = true;
		else
			checkFoeGem = false;
		
		CurChosePlayerID = 0;
		
		InitCompent();
		InitData();
		bShow = true;
	}
	
	public override void Hide ()
	{
		bShow = false;
		CurChosePlayerID = 0;
		base.gameObject.SetActive(false);
	}
	
	public void UpDateInfo()
	{
		if(!bShow)
			return;
		
		ShowPage(FoeShowIndex);
	}
	
	/// <summary>
	/// The start index steps back one row only while shown and above 0; the rows are redrawn in
	/// every case.
	/// </summary>
	public void DeletFoe()
	{
		if(bShow && FoeShowIndex > 0)
		{
			FoeShowIndex--;
			DrageControl.OnUpdateCount (-1);
		}
		ShowPage(FoeShowIndex);
	}
	
	/// <summary>
	/// Ignored while hidden; otherwise grows the drag control's count by one and redraws from the
	/// current start index.
	/// </summary>
	public void AddFoe()
	{
		if(bShow)
		{
			DrageControl.OnUpdateCount (1);
			ShowPage(FoeShowIndex);
			Grid.repositionNow = true;
		}
	}
	
	public override void OnUpdatePage (int index)
	{
		if(!bShow)
			return;
		ShowPage(index);
	}
	
	/// <summary>
	/// Fills pool slots in order starting at foe number index, advancing index once per filled
	/// slot, and hides every slot past the end. For example, with index 5 and 8 foes, slots 0 to 2
	/// show foes 5 to 7 and slots 3 to 49 are hidden. A slot whose player matches CurChosePlayerID
	/// is ticked again, so the selection survives paging.
	/// </summary>
	void ShowPage(int index)
	{
		FoeShowIndex = index;
		for(int i=0; i<MaxItemNum; i++)
		{
			if(index < UnitySingleton<DataManager>.Instance.FoeList.Count)
			{
				RelationBaseData data = UnitySingleton<DataManager>.Instance.FoeList[index]; 
				FoeList[i].Check.value = false;
				FoeList[i].Check.gameObject.SetActive(true);
				FoeList[i].playerid = data.playerID;
				if(data.playerID == CurChosePlayerID)
				{
					FoeList[i].Check.value = true;
				}
				FoeList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)data.occupation);
				FoeList[i].NameLabel.text = data.playerName;
				FoeList[i].LevelLabel.text = "LV." + data.level;
				FoeList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)data.occupation);
				if(data.bLine != 0)
				{
					if(data.mapID > 1)
					{
						string mapname = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(data.mapID));
						if(!mapname.Equals(string.Empty))
							FoeList[i].LineLabel.text = mapname;	
						else
							FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	
					}
					else
						FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);	

					SetColor(i,true);
				}
				else
				{
					FoeList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);	
					SetColor(i,false);
				}
				index++;
			}
			else
			{
				FoeList[i].Check.gameObject.SetActive(false);
			}
		}
		DrageControl.ReSetItem ();
	}
	
	/// <summary>
	/// Tints the row's five widgets white or grey; an index outside the pool is ignored.
	/// </summary>
	void SetColor(int index, bool bColor)
	{
		Color color = Color.white;
		if(!bColor)
			color = Color.grey;
		
		if(index < FoeList.Count)
		{
			FoeList[index].LevelLabel.color = color;
			FoeList[index].NameLabel.color = color;
			FoeList[index].OccLabel.color = color;
			FoeList[index].HeadIcon.color = color;
			FoeList[index].LineLabel.color = color;
		}
	}
}
