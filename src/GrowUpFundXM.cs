/*
 * Drives a growth-fund window. Three tier buttons each pick one Chargemoney entry from a
 * DataManager table by its qDiamond value, and the window lists that entry's level rewards as
 * cloned grid rows with claim states. open runs Show, then ShowMain to build the rows and the buy
 * button, then CheckPay to fill the three tier labels. UpDataRewardList later repaints row states,
 * but only for the tier on screen. Clicks on a row or its Goods child find their GrowUpItem in
 * itemlist by the row's generated name, and actionid, curindex, curmoney and isPay carry the
 * selection into the click and message-box handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GrowUpFundXM : UIWindow
{
    /// <summary>
    /// Guards InitCompent so the child lookups run once per window instance, on the first Show.
    /// </summary>
    private bool bInit = false;
    private UIGrid grid;
    private Transform item;
	private UILabel payactive;
	private UISprite buysprite;
	private UISprite buybg;
	/// <summary>
	/// Slots 0 to 2 of these four arrays belong to ActionBtn/Btn1 to Btn3; CheckPay places an entry
	/// in slot qDiamond - 1.
	/// </summary>
	private UISprite []paystone = new UISprite[3];
	private UISprite []getstone = new UISprite[3];
	private UILabel []paystonelabel = new UILabel[3];
	private UILabel []getstonelabel = new UILabel[3];
	/// <summary>
	/// Keeps each tier label in two parts, the amount text and the state text, so Changecheckbutton
	/// can rebuild and recolour the labels without reading the table.
	/// </summary>
	private string []getstonelabel1 = new string[3];
	private string []getstonelabel2 = new string[3];
	/// <summary>
	/// Maps row index (0, 1, 2 in fill order) to that row's data; ShowMain rebuilds it on every
	/// call and getobj searches it.
	/// </summary>
	private Dictionary<int ,GrowUpItem> itemlist = new Dictionary<int, GrowUpItem>();

	private UITexture top0;
	private UITexture top1;
	private Transform buyIcon;
	/// <summary>
	/// ID of the entry ShowMain last selected; every award request sent from this window carries
	/// it.
	/// </summary>
	private int actionid = 0;
	void Start()
    {
         
    }

    void Update()
    {
    	
    }
    void InitCompent()
    {
        if (bInit == false)
        {
            bInit = true;
        top0 = transform.FindChild("TopTexture/top0").GetComponent<UITexture>();
        top1 = transform.FindChild("TopTexture/top1").GetComponent<UITexture>();
        item = transform.FindChild("Panel/LevelItem");
        grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
		payactive = transform.FindChild("Btn_Buy/namelabel").GetComponent<UILabel>();//激活按钮
		buyIcon = transform.FindChild("Btn_Buy/namelabel/Icon");
        buysprite = transform.FindChild("Btn_Buy/bg").GetComponent<UISprite>();//购买按钮
            // i runs from 1 to 3 because the button paths are named Btn1, Btn2 and Btn3, while the
            // arrays are zero-based.
            for (int i = 1; i < 4; i++)
			{
				paystone[i-1] = transform.FindChild ("ActionBtn/Btn"+i.ToString()+"/namelabel/Icon").GetComponent<UISprite>();//充值标签的砖石
				getstone[i-1] = transform.FindChild ("ActionBtn/Btn"+i.ToString()+"/label/Icon").GetComponent<UISprite>();//购买标签的砖石
				paystonelabel[i-1] = transform.FindChild ("ActionBtn/Btn"+i.ToString()+"/namelabel").GetComponent<UILabel>();
				getstonelabel[i-1] = transform.FindChild ("ActionBtn/Btn"+i.ToString()+"/label").GetComponent<UILabel>();
			}
		}
    }
    //是否购买过
    bool isPay = false;
    public override void Show()
    {
        base.Show();
        InitCompent();
        // Reset here so CheckPay or isBuy can raise it again for the table being opened; after
        // that, nothing in those methods lowers it.
        isPay = false;
		// Textures load only while empty, so reopening the window does not fetch them again.
		if (top0.mainTexture == null)
			StartCoroutine (Helper.SetTexture ("Chongzhi20", top0));
		if (top1.mainTexture == null)
			StartCoroutine(Helper.SetTexture("Chongzhi00", top1));
        // The template row stays hidden; only its clones are shown.
        item.gameObject.SetActive(false);
    }
	/// <summary>
	/// 检测是否有过购买
	/// </summary>
	/// <param name="index">Index.</param>
	private void CheckPay(int index)
	{
		int useindex = 0;
		string strisget = string.Empty;
		// Walks every entry of table row index - 1; isPay becomes true if any entry has
		// isGetReward == 1.
		foreach (int cur in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
		{
			if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][cur].isGetReward == 1)
			{
				//已激活
				isPay = true;//最开始是否是购买的
				strisget = UnitySingleton<DataManager>.Instance.GetString (710678);
			}
			else
			{
				//未激活
				strisget = UnitySingleton<DataManager>.Instance.GetString (710677);
			}
			useindex = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][cur].qDiamond;
			// Only qDiamond values 1 to 3 reach a label slot; for example, qDiamond 2 fills slot
			// 1, which is shown on ActionBtn/Btn2.
			if (useindex - 1 < 3) {
				paystonelabel[useindex-1].text = 
					string.Format(UnitySingleton<DataManager>.Instance.GetString(710675),UnitySingleton<DataManager>.Instance.ChargemoneyTable [index - 1] [cur].money.ToString());
				getstonelabel[useindex-1].text = 
					string.Format (UnitySingleton<DataManager>.Instance.GetString(710676),UnitySingleton<DataManager>.Instance.ChargemoneyTable [index - 1] [cur].stone.ToString ())+ strisget;
				// The combined label above is also kept in two parts for Changecheckbutton's
				// highlight pass.
				getstonelabel1[useindex-1] =
					string.Format (UnitySingleton<DataManager>.Instance.GetString(710676),UnitySingleton<DataManager>.Instance.ChargemoneyTable [index - 1] [cur].stone.ToString ());
				getstonelabel2[useindex-1] = strisget;
					int lenth = paystonelabel[useindex-1].text.Length;
			}
		}
	}

	private bool isBuy(int index)
	{
		// Runs the same scan as CheckPay without touching labels: it returns true at the first
		// entry with isGetReward == 1 and raises the isPay field on the way.
		foreach (int cur in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1].Keys)
		{
			if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][cur].isGetReward == 1)
			{
				//已激活
				isPay = true;//最开始是否是购买的
				return isPay;
			}
		}
		return false;
	}
	/// <summary>
	/// qDiamond of the tier on screen, or 0 when ShowMain found no match; UpDataRewardList ignores
	/// entries for any other tier.
	/// </summary>
	int curindex = 0;//选择界面
	int curmoney = 0;
	/// <summary>
	///   展示V0~V8的礼包详情
	/// </summary>
	/// <param name="index"></param>
    private void ShowMain(int index,int cur)
    {
        itemlist.Clear();
        // Highlights the first tier label from the stored parts. On a first open these parts are
        // still empty, because open calls CheckPay after ShowMain.
        Changecheckbutton(0);
		//界面展示选择索引
		int tli = 0;
		curindex = 0;
		//领取奖励列表索引 
        Dictionary<int, List<RewardData>> tRewardlist = new Dictionary<int, List<RewardData>>();
		//是否激活字典
        Dictionary<int, int> tIsGetlist = new Dictionary<int, int>();
        // This local hides the isPay field, so ShowMain's result only steers the row states here;
        // the Btn_Buy handler still reads the field.
        bool isPay = false;
        foreach (int icur in UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1].Keys)
        {
            // Picks the first entry in the table row whose qDiamond equals the tier number cur,
            // and the loop breaks after it.
            if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][icur].qDiamond == cur)
            {
                curindex = cur;
                //鎖定id
                actionid = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][icur].ID;
				curmoney = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][icur].money;
                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1][icur].isGetReward == 1)
                {
                    isPay = true;
					payactive.pivot = UIWidget.Pivot.Center;
                    buysprite.spriteName = "SK__button5hb";
                    payactive.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710674));
					buyIcon.gameObject.SetActive(false);
                }
                else
                {
                    isPay = false;
                    buysprite.spriteName = "SK__button5";
                    payactive.pivot = UIWidget.Pivot.Left;
					payactive.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710582),UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][icur].money.ToString());
					buyIcon.localPosition = new Vector3(100,0,0);
                }
				//领取的最大
				tli = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][icur].ShowNormalRewardByLvList.Count;
				// tIsGetlist is the entry's own dictionary, not a copy, so the values of 2 written
				// below stay in the DataManager table.
				tIsGetlist = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][icur].ShowNormalRewardByLvListCanGet;
				tRewardlist = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index-1][icur].ShowNormalRewardByLvList;
                break;
            }
        }
        // With no matching entry or no rewards, the method returns before any row is touched, so
        // rows from the last build stay as they were and itemlist stays empty.
        if (tRewardlist.Count == 0)
        {
            return;
        }
        // Rows from earlier tiers are reused, and only the missing ones are cloned so that every
        // reward gets a row.
        tli = 0;
        foreach (int key in tRewardlist.Keys)
        {
            tli += tRewardlist[key].Count;
        }
        // Worked case: levels 0 and 10 with 2 and 3 rewards give tli = 5; if 3 rows exist, rows 3
        // and 4 are cloned from the template.
        if (grid.transform.childCount < tli)
        {
			for (int i = grid.transform.childCount; i < tli; i++)
            {
                GameObject gameObject = Instantiate(item.gameObject) as GameObject;
                gameObject.transform.parent = grid.transform;
                gameObject.transform.localScale = new Vector3(1, 1, 1);
                gameObject.transform.localPosition = Vector3.zero;
                // Names pad to two digits, so i = 7 gives item07 and i = 12 gives item12. The
                // lookups below and the cleanup loop build names the same way.
                if (i < 10)
                {
                    gameObject.name = "item0" + i;
                }
                else
                {
                    gameObject.name = "item" + i;
                }
            }
        }
		// The player's level decides between the two paid states below.
		int level = (UnitySingleton<PlayerManager>.Instance.GetMainPlayer()).byLevel;
       
		tli = grid.transform.childCount;
        string sign = "item";
        int indexitem = 0;
        // Rows are handed out in the dictionary's key order, one per reward, so a level with
        // several rewards takes consecutive rows that share gItem.level.
        foreach(int tIndex in tRewardlist.Keys)
        {
			for (int j = 0; j < tRewardlist[tIndex].Count;j++)
				{
                    if(indexitem < tli)
                    {
					    if(indexitem < 10)
					    {
					    	sign = "item0";
					    }
					    else
					    {
					    	sign = "item";	
					    }
					    Transform tran = grid.transform.FindChild(sign + indexitem);
					    if(tran != null)
					    {
						    GrowUpItem gItem = new GrowUpItem();
						    gItem.obj = tran;
							// Level is stored on the item; itemlist is keyed by row index so
							// several rewards at one level each get an entry.
							gItem.level = tIndex;
							gItem.index = tRewardlist[tIndex][j].rewardModelId;
							gItem.num = tRewardlist[tIndex][j].rewardNum;
						    tran.gameObject.SetActive(true);
							GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(gItem.index);
							tran.FindChild("Goods/good").GetComponent<UISprite>().spriteName = goods.IconName;
							tran.FindChild("Goods/bg_lv").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
							tran.FindChild ("Goods/namelabel").GetComponent<UILabel> ().text = gItem.num.ToString ();
							//等级限制
							if (tIndex == 0)
							{
								tran.FindChild ("Levellabel").GetComponent<UILabel> ().text = UnitySingleton<DataManager>.Instance.GetString (710679);
							}
							else {
								tran.FindChild ("Levellabel").GetComponent<UILabel> ().text = UnitySingleton<DataManager>.Instance.GetString (710583) + tIndex.ToString();
							}
						  	// A level missing from tIsGetlist leaves the row's state label as an
						  	// earlier build left it.
						  	if (tIsGetlist.ContainsKey(tIndex))
						  	{
								if (tIsGetlist[tIndex] == 1)
						  		{
						  			//已领取
									gItem.state = 1;
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().text = UnitySingleton<DataManager>.Instance.GetString (710483);
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().color = Color.red;
						  		}
						  		else if(level >= tIndex && isPay != false)
						  		{	
						  			gItem.state = 2;
						  			//可领取
									tIsGetlist[tIndex] = 2;
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().text = UnitySingleton<DataManager>.Instance.GetString (720171);
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().color = Color.green;
						  		}
								else if (level < tIndex && isPay != false)
						  		{	
									gItem.state = 2;
									//等级不足
									tIsGetlist[tIndex] = 2;
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().text = UnitySingleton<DataManager>.Instance.GetString (710581);
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().color = Color.red;
								}
								else if(tIsGetlist[tIndex] == 0)
						  		{
						  			//未领取
									gItem.state = 0;
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().text = UnitySingleton<DataManager>.Instance.GetString (710580);
									tran.FindChild ("Statelabel").GetComponent<UILabel> ().color = Color.white;
								}
						  	}
							itemlist.Add(indexitem,gItem);
                        }
                        indexitem++;
                    }
				}
        }
        // Rows beyond this reward count, left over from a larger tier, are hidden rather than
        // destroyed.
        for (int k = indexitem; k < grid.transform.childCount; k++)
        {
            Transform spare = grid.transform.FindChild((k < 10 ? "item0" : "item") + k);
            if (spare != null)
            {
                spare.gameObject.SetActive(false);
            }
        }
        // Makes UIGrid lay out the active rows again.
        grid.repositionNow = true;
    }

	public void open(int index,int cur)
	{
		// Order matters: Show caches the widgets that ShowMain and CheckPay write to, and
		// CheckPay's label text replaces the highlight ShowMain set.
		this.Show ();
		ShowMain (index,cur);
		CheckPay (index);
	}

	public void UpDataRewardList(Chargemoney item)
	{
		// Updates for another tier are dropped by comparing qDiamond with the tier ShowMain
		// selected.
		if (curindex != item.qDiamond)
		return;
		//更新领取状态
		if (isPay == false && this.isBuy(item.type))//后台激活
		{
			//更新激活、未激活状态
			CheckPay(item.type);
		}
		Helper.LogError.Invoke("更新领取");
		// This local shadows the isBuy method, so the call above names the method through this.
		bool isBuy = false;
		int level = (UnitySingleton<PlayerManager>.Instance.GetMainPlayer()).byLevel;
		// Rows are repainted only when this entry has isGetReward == 1; otherwise the loops below
		// change nothing and only the buy sprite switches.
		if (item.isGetReward == 1)
		{
			//全部激活
			isBuy = true;
			buysprite.spriteName = "SK__button5hb";
		}
		else
		{
			//未激活
			isBuy = false;
			buysprite.spriteName = "SK__button5";
		}
		// Keys are copied into lists so rows can be visited by position; count is the number of
		// built rows.
		List<int> indexlist = new List<int>(itemlist.Keys);
		List<int> indexlist1 = new List<int>(item.ShowNormalRewardByLvListCanGet.Keys);
		int count = indexlist.Count;
		for (int i = 0; i < indexlist1.Count; i++)
		{
			Helper.LogError.Invoke("领取key:"+indexlist1[i] +" 领取情况："+item.ShowNormalRewardByLvListCanGet[indexlist1[i]]);
			if (item.ShowNormalRewardByLvListCanGet[indexlist1[i]] == 1)
			{
				//1已领取
				for (int j = 0; j < count;j++ )
				{
					// Rows are matched by level rather than by key, so every row of a level with
					// several rewards is updated; for example, two rewards at level 20 on rows 3
					// and 4 both change.
					if (itemlist[indexlist[j]].level == indexlist1[i])
					{
						if (isBuy){
							ChangeItem(itemlist[indexlist[j]],1);
						}
                    }
				}
			}
			else if (item.ShowNormalRewardByLvListCanGet[indexlist1[i]] == 2)
			{
				//2可领取
				for (int j = 0; j < count;j++ )
				{
					if (itemlist[indexlist[j]].level == indexlist1[i])
					{
						if(isBuy)
						{
							if(level >= itemlist[indexlist[j]].level)
							{
								ChangeItem(itemlist[indexlist[j]],2);
							}
							else
							{
								ChangeItem(itemlist[indexlist[j]],3);
							}
						}
                    }
				}
			}
			else if (item.ShowNormalRewardByLvListCanGet[indexlist1[i]] == 0)
			{
				//0未领取
				for (int j = 0; j < count;j++ )
				{
					if (itemlist[indexlist[j]].level == indexlist1[i])
					{
						if (isBuy)
						{
							// An unclaimed level on a bought entry is raised to 2 in the entry's
							// dictionary before its rows are painted.
							changetype(item,indexlist1[i]);
							if(level >= itemlist[indexlist[j]].level)
							{
								ChangeItem(itemlist[indexlist[j]],2);
							}
							else
							{
								ChangeItem(itemlist[indexlist[j]],3);
							}
						}
					}
				}
			}
		}
	}

	public void changetype(Chargemoney item , int key)
	{
		// Writes 2 only for an existing key, so an unknown level adds nothing.
		if (item.ShowNormalRewardByLvListCanGet.ContainsKey(key))
		{
			item.ShowNormalRewardByLvListCanGet[key] = 2;
		}
	}

	/// <summary>
	/// 状态变化
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="type">Type.状态，1已领取、2可领取、3不可领取</param>
	public void ChangeItem(GrowUpItem item ,int type)
	{
		// Type 3 stores state 2 just like type 2, so such a row stays clickable and only its text
		// and colour differ. Any other type value changes nothing.
		if (type == 1)
		{
			item.obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(710483);
			item.obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.red;
			item.state = 1;
		}
		else if(type == 2)
		{
			item.obj.FindChild("Statelabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(720171);
			item.obj.FindChild("Statelabel").GetComponent<UILabel>().color = Color.green;
			item.state = 2;
		}
		else if (type == 3)
		{
			item.obj.FindChild ("Statelabel").GetComponent<UILabel> ().text = UnitySingleton<DataManager>.Instance.GetString (710581);
			item.obj.FindChild ("Statelabel").GetComponent<UILabel> ().color = Color.red;
			item.state = 2;
		}
	}
	/// <summary>
	/// 点击事件
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="envent">Envent.</param>
	public override void OnUIEvent(string name, EUIEvent envent)
	{
		GrowUpItem item;
		// Row clicks look up the row data by object name; only state 2 sends a claim request,
		// which carries actionid and the row's level.
		if (name.StartsWith("item"))
		{
			//item点击
			item = getobj(name);
			if (item == null)
				return;
			if (item.state == 2)
			{
                UnitySingleton<NetManager>.Instance.SendGetAward(actionid,item.level);
			}
			return;
		}
		if (name.StartsWith("Btn"))
		{
			// Btn1 to Btn3 parse to 1 to 3 and switch tiers; "Btn_Buy" fails the parse and falls
			// through to the switch below.
			string str = name.Substring(3);
			int index = 0;
			if (int.TryParse(str, out index) && index < 4)
			{
				// The table index is fixed at 22 here, whatever index open was called with.
				ShowMain(22,index);
				Changecheckbutton(index-1);
			}
		}
		switch (name) 
		{
		case "Btn_Buy":
			// Reads the field set by Show, CheckPay and isBuy, not ShowMain's local.
			if (isPay)
			{
				UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(620496).ToString());
			}
			else
			{
				string str = string.Empty;
				str = String.Format (UnitySingleton<DataManager>.Instance.GetString(710680),curmoney.ToString());
				UnitySingleton<UIManager>.Instance.CreateTip(false, 710680, str, this);
			}
			break;
		default:
			break;
		}
	}
	private void Changecheckbutton(int cur)
	{
		// Rebuilds all three labels from their stored parts, then wraps the chosen label's amount
		// in an NGUI colour tag; a cur of 3 or more leaves no label highlighted.
		for (int i = 0; i < 3; i++)
		{
			getstonelabel[i].text = getstonelabel1[i] + "    " + getstonelabel2[i];
		}
		if (cur < 3)
		{
			getstonelabel[cur].text = "[17e317]"+getstonelabel1[cur] + "[-]" + "    " + getstonelabel2[cur];
		}
	}

	public override void OnCheckMessageTips(int type, bool bCheck, EBtnType btnType)
	{
		if (btnType == EBtnType.OK)
		{

		}
	}

	public override void OnMessageBox(int index, EBtnType btnType)
	{
		// On OK, sends an award request carrying only actionid, with no level.
		if (btnType == EBtnType.OK)
		{
			UnitySingleton<NetManager>.Instance.SendGetAward(actionid);
		}
	}

	/// <summary>
	/// tips
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="envent"></param>
	public override void OnUIEvent(GameObject obj, EUIEvent envent)
	{
		// Only a Goods child reacts: its parent row's name leads to the reward id, and that item's
		// goods tip is shown.
		if (obj.name.Equals("Goods"))
		{
			string name = obj.transform.parent.name;
			GrowUpItem item = getobj (name);
			if (item == null)
				return;
			GoodsData tempGoods = UnitySingleton<GoodsManager>.Instance.GetGoods(item.index);
			if (tempGoods != null)
			{
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(tempGoods, ShowType.SHOW_OTHER);
			}
		}
	}

	/// <summary>
	/// Searches by object name one row at a time and returns null when no built row matches.
	/// </summary>
	private GrowUpItem getobj(string str)
	{
		GrowUpItem item = new GrowUpItem();
		foreach (int cur in itemlist.Keys)
		{
			if (itemlist[cur].obj.name.Equals(str))
			{
				return itemlist[cur];
			}
		}
		return null;
	}

    public override void Hide()
    {
        // Hiding keeps the rows and itemlist, so the next open reuses the cloned rows.
        base.Hide();
       
    }
}
