/*
 * Shows a ranking window with six tabs (level, money, fight power, arena, guild and tower).
 * Choosing a tab calls RequestRankInto, which either redraws from a per-type cache or sends a
 * ReqRankInfoMessage and shows a server-wait indicator. Replies come back through the Set*Rank
 * methods. Each one replaces its cache and calls ShowRankItem, which clears the wait, fills a
 * reusable pool of UIRankListItem rows, looks up the player's own rank and scrolls the grid back
 * to its start. Hide resets curType and empties the caches, so reopening the window fetches data
 * again.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.proto;
using System;

public class UIRankList : UIWindow 
{
	/// <summary>
	/// Pool of row instances cloned from Obj; rows are hidden when there are fewer entries but
	/// never destroyed, so the pool only grows to the largest list seen.
	/// </summary>
	private List<UIRankListItem> ItemList = new List<UIRankListItem>(); 
	private UIGrid Grid;			//滑动面板
	private GameObject Obj;			//列表预设体
	private UILabel TitleLabel1;	//表头文字1
	private UILabel TitleLabel2;	//表头文字2
	private UILabel TitleLabel3;	//表头文字3
	private UILabel TitleLabel4;	//表头文字4
	private UILabel TitleLabel5;	//表头文字5
	private UIToggle CheckLevel;	//等级checkbox
	private UIToggle CheckMoney;	//金币
	private UIToggle CheckPower;	//战斗力
	private UIToggle CheckArena;	//竞技
	private UIToggle CheckSociaty;	//帮派
	private UIToggle CheckTower;	//爬塔
	private GameObject Bg;			//战斗力后边的文本
	private UILabel MyRank;			//我的排名

	/// <summary>
	/// Compared in RequestRankInto to skip repeat requests; Hide sets it to RANK_NULL so the next
	/// Show is not skipped.
	/// </summary>
	public RANKTYPE curType;		//当前类型
	private Vector3 GridStart;		//滑动面板开始的位置
	/// <summary>
	/// Looked up lazily in ShowRankItem and may stay null if the grid has no SpringPosition.
	/// </summary>
	private SpringPosition GridSp;	//滑动面板相关组件

	/// <summary>
	/// Guards Init so the child lookups run once, whichever of Start, Show or ShowRankItem gets
	/// there first.
	/// </summary>
	private bool bInit = false;		

	// 排行榜缓存
	private List<LevelRank> LevelList		= new List<LevelRank>();
	private List<MoneyRank> MoneyList		= new List<MoneyRank>();
	private List<PowerRank> PowerList		= new List<PowerRank>();
	private List<AreanRank> ArenaList		= new List<AreanRank>();
	private List<SociatyRank> SociatyList	= new List<SociatyRank>();
	private List<SweepRank> SweepList		= new List<SweepRank>();

	void Start () 
	{
		Init();
	}

	/// <summary>
	/// Called from every entry point because a server reply can reach ShowRankItem before Unity has
	/// run Start.
	/// </summary>
	void Init()
	{
		if(!bInit)
		{
			bInit = true;

			Grid = transform.FindChild("ListPanel/Grid").GetComponent<UIGrid>();
			Obj = Grid.transform.FindChild("RankItem").gameObject;
			// The template row stays hidden; clones are made visible by UIRankListItem.SetInfo.
			Obj.SetActive(false);

			TitleLabel1 = transform.FindChild("Frame/TitleLabel1").GetComponent<UILabel>();
			TitleLabel2 = transform.FindChild("Frame/TitleLabel2").GetComponent<UILabel>();
			TitleLabel3 = transform.FindChild("Frame/TitleLabel3").GetComponent<UILabel>();
			TitleLabel4 = transform.FindChild("Frame/TitleLabel4").GetComponent<UILabel>();
			TitleLabel5 = transform.FindChild("Frame/TitleLabel5").GetComponent<UILabel>();

			CheckLevel = transform.FindChild("CheckLevel").GetComponent<UIToggle>();
			CheckMoney = transform.FindChild("CheckMoney").GetComponent<UIToggle>();
			CheckPower = transform.FindChild("CheckPower").GetComponent<UIToggle>();
			CheckArena = transform.FindChild("CheckArena").GetComponent<UIToggle>();
			CheckSociaty = transform.FindChild("CheckSociaty").GetComponent<UIToggle>();
			CheckTower = transform.FindChild("CheckTower").GetComponent<UIToggle>();

			MyRank = transform.FindChild("SelfRankLabel").GetComponent<UILabel>();

			// Saved so ShowRankItem can spring the grid back to this position after each refresh.
			GridStart = Grid.transform.localPosition;

			Bg = TitleLabel5.transform.FindChild("Titlebg").gameObject;
		}
	}

	#region
	public override void Show()
	{
		base.Show();

		Init();

		// Opening the window always lands on the level tab; RequestRankInto sets the toggle and
		// fetches or reuses data.
		RequestRankInto(RANKTYPE.RANK_LEVEL);

	}

	/// <summary>
	/// Calls UIWindow.Show directly, skipping the override above, so making the window visible for
	/// incoming data does not fire another level request.
	/// </summary>
	void ThisShow()
	{
		base.Show();
	}
	#endregion


	#region 按钮点击响应
	/// <summary>
	/// Only clicks are handled; other events are ignored.
	/// </summary>
	public override void OnUIEvent(string name,EUIEvent _event)
	{
		switch (_event)
		{
			case EUIEvent.OnClick:
			{
				_OnClick(name);
			}
				break;
		}
	}

	/// <summary>
	/// Cases match the clicked widget names; each tab click goes through RequestRankInto, and
	/// Btn_Close goes through Hide, which also drops the cached data.
	/// </summary>
	public void _OnClick(string name)
	{
		switch (name)
		{
			case "CheckMoney":
			{
				RequestRankInto(RANKTYPE.RANK_MONEY);
			}
				break;
			case "CheckLevel":
			{
				RequestRankInto(RANKTYPE.RANK_LEVEL);
				
			}
				break;
			case "CheckPower":
			{
				RequestRankInto(RANKTYPE.RANK_FIGHTPOWER);
				
				
			}
				break;
			case "CheckSociaty":
			{
				RequestRankInto(RANKTYPE.RANK_FAMILY);
				
				
			}
				break;
			case "CheckArena":
			{
				RequestRankInto(RANKTYPE.RANK_ARENA);
				
				
			}
				break;
			case "CheckTower":
			{
				RequestRankInto(RANKTYPE.RANK_TOWER);
				
				
			}
				break;
			case "Btn_Close":
			{
				Hide();
			}
				break;
		}
	}
	#endregion
	
	// 不同的排行榜 调用不同的协议 然后在接到返回消息的时候显示
	private void RequestRankInto(RANKTYPE type)
	{
		if(curType == type) // 类型最面不用再取协议数据 因为两次类型的数据一样的
		{
			return;
		}

		// Set before the cache check so a tab answered from cache still counts as current.
		curType = type;
		ReqRankInfoMessage message;
		switch (type)
		{
			case RANKTYPE.RANK_LEVEL:
			{
				// Setting the toggle keeps the tab highlight in step when the switch comes from
				// code, such as Show.
				CheckLevel.value = true;

				// A non-empty cache is redrawn without a network round trip; an empty one falls
				// through to the request below.
				if(LevelList.Count != 0)
				{
					ShowRankItem(new List<object>(LevelList.ToArray()),RANKTYPE.RANK_LEVEL);
					return ;
				}
			}
				break;
			case RANKTYPE.RANK_FIGHTPOWER:
			{
				CheckPower.value = true;

				if(PowerList.Count != 0)
				{
					ShowRankItem(new List<object>(PowerList.ToArray()),RANKTYPE.RANK_FIGHTPOWER);
					return ;
				}
				
			}
				break;
			case RANKTYPE.RANK_MONEY:
			{
				CheckMoney.value = true;

				if(MoneyList.Count != 0)
				{
					ShowRankItem(new List<object>(MoneyList.ToArray()),RANKTYPE.RANK_MONEY);
					return ;
				}
				
			}
				break;
			case RANKTYPE.RANK_ARENA:
			{
				CheckArena.value = true;

				if(ArenaList.Count != 0)
				{
					ShowRankItem(new List<object>(ArenaList.ToArray()),RANKTYPE.RANK_ARENA);
					return ;
				}
				
			}
				break;
			case RANKTYPE.RANK_FAMILY:
			{
				CheckSociaty.value = true;

				if(SociatyList.Count != 0)
				{
					ShowRankItem(new List<object>(SociatyList.ToArray()),RANKTYPE.RANK_FAMILY);
					return ;
				}
				
			}
				break;
			default:
			{
			}
				// Types without a case here, RANK_TOWER included, always reach the request below.
				break;
		}

		message = new ReqRankInfoMessage();
		message.RankType = (int)type;
		// The wait indicator switched on here is switched off in ShowRankItem when the matching
		// Set*Rank reply arrives.
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqRankInfoMessage>(message, (int)message.msgID));
		UnitySingleton<UIManager>.Instance.ShowServerWait(true);
	}

	/// <summary>
	/// Fills the five header labels from localized string ids; money, fight power and arena share
	/// the same headers.
	/// </summary>
	private void SetTitle(RANKTYPE type) // 设置不同的标题
	{
		switch (type)
		{
			case RANKTYPE.RANK_LEVEL:
			{
				TitleLabel1.text = UnitySingleton<DataManager>.Instance.GetString(710203);
				TitleLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700048);
				TitleLabel3.text = UnitySingleton<DataManager>.Instance.GetString(720103);
				TitleLabel4.text = UnitySingleton<DataManager>.Instance.GetString(700054);
				TitleLabel5.text = UnitySingleton<DataManager>.Instance.GetString(710541);

				
			}
				break;
			case RANKTYPE.RANK_MONEY:
			case RANKTYPE.RANK_FIGHTPOWER:
			case RANKTYPE.RANK_ARENA:
			{
				TitleLabel1.text = UnitySingleton<DataManager>.Instance.GetString(710203);
				TitleLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700048);
				TitleLabel3.text = UnitySingleton<DataManager>.Instance.GetString(720103);
				TitleLabel4.text = UnitySingleton<DataManager>.Instance.GetString(700054);
				TitleLabel5.text = UnitySingleton<DataManager>.Instance.GetString(700047);

				Bg.SetActive(true);


				
			}
				break;
			case RANKTYPE.RANK_FAMILY:
			{
				TitleLabel1.text = UnitySingleton<DataManager>.Instance.GetString(710181);
				TitleLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700154);
				TitleLabel3.text = UnitySingleton<DataManager>.Instance.GetString(700054);
				TitleLabel4.text = UnitySingleton<DataManager>.Instance.GetString(700343);
				TitleLabel5.text = UnitySingleton<DataManager>.Instance.GetString(710575);

				Bg.SetActive(true);


				
			}
				break;
			case RANKTYPE.RANK_TOWER:
			{
				TitleLabel1.text = UnitySingleton<DataManager>.Instance.GetString(710203);
				TitleLabel2.text = UnitySingleton<DataManager>.Instance.GetString(700048);
				TitleLabel3.text = UnitySingleton<DataManager>.Instance.GetString(720103);
				TitleLabel4.text = UnitySingleton<DataManager>.Instance.GetString(700418);
				TitleLabel5.text = UnitySingleton<DataManager>.Instance.GetString(700417);

				Bg.SetActive(true);


				
			}
				break;
		}
	}

	public override EUIType GetUIType()
	{
		return EUIType.UIRankList;
	}


	// 获取到  更新数据
	public void SetLevelRank(List<LevelRank> leverank)
	{
		// Empties the old list and then replaces it with a copy of the reply, so the caller's list
		// is not kept; a null argument throws on ToArray.
		LevelList.Clear();
		LevelList = new List<LevelRank>(leverank.ToArray());

		// Each Set*Rank boxes its entries into a List<object> so one renderer serves every rank
		// type.
		ShowRankItem(new List<object>(LevelList.ToArray()),RANKTYPE.RANK_LEVEL);
	}

	public void SetMoneyRank(List<MoneyRank> moneyrank)
	{
		MoneyList.Clear();
		MoneyList = new List<MoneyRank>(moneyrank.ToArray());
		
		ShowRankItem(new List<object>(MoneyList.ToArray()),RANKTYPE.RANK_MONEY);
	}

	public void SetPowerRank(List<PowerRank> powerrank)
	{
		PowerList.Clear();
		PowerList = new List<PowerRank>(powerrank.ToArray());
		
		ShowRankItem(new List<object>(PowerList.ToArray()),RANKTYPE.RANK_FIGHTPOWER);
	}

	public void SetSociatyRank(List<SociatyRank> sociatyrank)
	{
		SociatyList.Clear();
		SociatyList = new List<SociatyRank>(sociatyrank.ToArray());
		
		ShowRankItem(new List<object>(SociatyList.ToArray()),RANKTYPE.RANK_FAMILY);
	}

	public void SetAreanRank(List<AreanRank> arenarank)
	{
		ArenaList.Clear();
		ArenaList = new List<AreanRank>(arenarank.ToArray());
		
		ShowRankItem(new List<object>(ArenaList.ToArray()),RANKTYPE.RANK_ARENA);
	}

	public void SetTowerRank(List<SweepRank> towerrank)
	{
		SweepList.Clear();
		// Copies the reply directly with the list constructor rather than through ToArray.
		SweepList = new List<SweepRank>(towerrank);
		
		ShowRankItem(new List<object>(SweepList.ToArray()),RANKTYPE.RANK_TOWER);
	}

	// 将具体的item 增添进去 
	private void ShowRankItem(List<object> InfoList,RANKTYPE type)
	{
		// Init is needed here because a reply can arrive before Start or Show has run.
		Init();
		
		// If the window is hidden when data arrives, it is shown through ThisShow so no new
		// request is triggered.
		if(!showWindow)
		{
			ThisShow();
		}
		
		SetTitle(type);
		
		UnitySingleton<UIManager>.Instance.ShowServerWait(false);
		
		// 当接到的数据 小于已有的item 将多余的隐藏 
		if(InfoList.Count <= ItemList.Count)
		{
			for (int i = 0; i < InfoList.Count; i ++)
			{
				ItemList[i].SetInfo(InfoList[i], type,i);
			}
			
			for (int j = InfoList.Count ; j < ItemList.Count; j ++)
			{
				ItemList[j].HideShow();
			}
		}
		else if(InfoList.Count > ItemList.Count)// 若接到数据 大于已有的item数量 则增添item 
		{
			for (int i = 0; i < ItemList.Count; i ++)
			{
				ItemList[i].SetInfo(InfoList[i], type,i);
			}
			
			for (int j = ItemList.Count ; j < InfoList.Count; j ++)
			{
				// New rows are cloned from the hidden template and reparented under the grid.
				GameObject obj = UnityEngine.Object.Instantiate(Obj) as GameObject;
				
				if (obj != null)
				{
					UIRankListItem ri = obj.GetComponent<UIRankListItem>();
					
					
					obj.name = "RankItem"+Helper.IntToString(j,3);
					obj.transform.parent = Grid.transform;
					// Reparenting keeps the world transform, so local position and scale are reset
					// before the grid lays the row out.
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
					
					ri.SetInfo(InfoList[j], type, j);
					
					ItemList.Add(ri);
				}
			}
		}

		// Reads the cache for this type, so it must follow the Set*Rank assignment that led here.
		ShowMyRank(type);	

		// Asks the NGUI grid to re-lay its children so hidden rows leave no gaps.
		Grid.repositionNow = true;
		if(GridSp == null)
		{
			GridSp = Grid.GetComponent<SpringPosition>();
		}
		
		if(GridSp != null)
		{
			// Springs the list back to its saved start, so a new tab opens scrolled to the top.
			GridSp.target = GridStart;
			GridSp.enabled = true;
		}
	}

	// 查询自己的排名
	private void ShowMyRank(RANKTYPE type)
	{
		// Stays false when the player is not in the list; the label then shows a fixed "not
		// ranked" string.
		bool bShow = false;
		
		switch (type)
		{
			case RANKTYPE.RANK_LEVEL:
			{
				// The toggle is set again here because replies reach this method without going
				// through RequestRankInto.
				CheckLevel.value = true;

				for (int i = 0 ; i < LevelList.Count; i ++)
				{
					// Linear search of the cached list for the main user's ID; the first match
					// supplies the displayed rank.
					if(LevelList[i].PlayerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
					{
						bShow = true;
						MyRank.text = LevelList[i].Rank.ToString();
						break;
					}
				}

				if (!bShow)
				{
					MyRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
				}
				
			}
				break;
			case RANKTYPE.RANK_MONEY:
			{
				CheckMoney.value = true;
				
				for (int i = 0 ; i < MoneyList.Count; i ++)
				{
					if(MoneyList[i].PlayerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
					{
						bShow = true;
						MyRank.text = MoneyList[i].Rank.ToString();
						break;
					}
				}
				
				if (!bShow)
				{
					MyRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
				}
			}
				break;
			case RANKTYPE.RANK_FIGHTPOWER:
			{
				CheckPower.value = true;

				for (int i = 0 ; i < PowerList.Count; i ++)
				{
					if(PowerList[i].PlayerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
					{
						bShow = true;
						MyRank.text = PowerList[i].Rank.ToString();
						break;
					}
				}

				if (!bShow)
				{
					MyRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
				}
				
			}
				break;
			case RANKTYPE.RANK_ARENA:
			{
				CheckArena.value = true;

				for (int i = 0 ; i < ArenaList.Count; i ++)
				{
					if(ArenaList[i].PlayerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
					{
						bShow = true;
						MyRank.text = ArenaList[i].Rank.ToString();
						break;
					}
				}

				if (!bShow)
				{
					MyRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
				}
				
			}
				break;
			case RANKTYPE.RANK_FAMILY:
			{
				CheckSociaty.value = true;

				for (int i = 0 ; i < SociatyList.Count; i ++)
				{
					// Guild ranks are matched on the player's own family ID from DataManager, not
					// on player ID.
					if(SociatyList[i].SociatyID == UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID)
					{
						bShow = true;
						MyRank.text = SociatyList[i].Rank.ToString();
						break;
					}
				}

				if (!bShow)
				{
					MyRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
				}
				
			}
				break;
			case RANKTYPE.RANK_TOWER:
			{
				CheckTower.value = true;
				
				for (int i = 0 ; i < SweepList.Count; i ++)
				{
					if(SweepList[i].PlayerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
					{
						bShow = true;
						MyRank.text = SweepList[i].Rank.ToString();
						break;
					}
				}
				
				if (!bShow)
				{
					MyRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
				}
				
			}
				break;
		}
	}

	public override void Hide()
	{
		// Clearing curType and the caches means the next Show sends a fresh level request instead
		// of reusing old data.
		curType = RANKTYPE.RANK_NULL;
		LevelList.Clear();
		MoneyList.Clear();
		PowerList.Clear();
		SociatyList.Clear();
		ArenaList.Clear();

		base.Hide();
	}
}
