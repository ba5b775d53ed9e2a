/*
 * Fills a window with reward rows for one activity type and sets its header to match. Open runs
 * Init once to look up the child widgets, then SetDateList loads the table entry at that index. It
 * builds one row per entry whose time window allows it and sets the header texture, labels and
 * buttons for the type. Close hides every grid row and pools it in rewardlist, and LoadData reuses
 * those rows before cloning the hidden template. UpDataAction later refreshes the rows whose
 * actionid matches one entry. Close uses fields that only Init assigns, so Open must have run
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDayPayAction : UIWindow
{
	/// <summary>
	/// Hidden template row; LoadData clones it only when the pool is empty.
	/// </summary>
	private PayRewardItem rewarditem;

	private UITexture tp0;

	private UITexture tp1;

	private Transform Btn_GoPay;

	private Transform TodayPay;

	private UILabel TodayPayTitle;

	private UILabel TodayPayValue;

	private UILabel Desc;

	public UIGrid Grid;

	private GameObject zhuanshi;

	/// <summary>
	/// Set by Open before SetDateList. The header switch reads this field, not SetDateList's
	/// argument.
	/// </summary>
	private int curType;

	/// <summary>
	/// Cleared at the start of each SetDateList, so only the first entry that passes the time test
	/// writes the time-limit text.
	/// </summary>
	private bool isshowtimelimit;

	private UILabel ShowTimeLimit;

	/// <summary>
	/// Keeps the FindChild lookups in Init to one run per instance.
	/// </summary>
	private bool isInit;

	/// <summary>
	/// Grid rows hidden by Close and waiting for reuse. LoadData takes them from the front.
	/// </summary>
	private List<Transform> rewardlist = new List<Transform>();

	private Dictionary<int, Chargemoney> CurPayItem = new Dictionary<int, Chargemoney>();

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Looks up widgets by fixed child paths and starts the template, zhuanshi, pay button and
	/// today's total hidden.
	/// </summary>
	private void Init()
	{
		if (!isInit)
		{
			rewarditem = base.transform.FindChild("ActivePanel/ActiveItem").GetComponent<PayRewardItem>();
			rewarditem.gameObject.SetActive(false);
			tp0 = base.transform.FindChild("TopTexture/top0").GetComponent<UITexture>();
			tp1 = base.transform.FindChild("TopTexture/top1").GetComponent<UITexture>();
			Grid = base.transform.FindChild("ActivePanel/Grid").GetComponent<UIGrid>();
			Btn_GoPay = base.transform.FindChild("Btn_GoPay");
			TodayPay = base.transform.FindChild("TodayPay");
			zhuanshi = TodayPay.transform.FindChild("zhuanshi").gameObject;
			zhuanshi.gameObject.SetActive(false);
			TodayPayTitle = TodayPay.FindChild("label").GetComponent<UILabel>();
			TodayPayValue = TodayPay.FindChild("value").GetComponent<UILabel>();
			Desc = base.transform.FindChild("Desc").GetComponent<UILabel>();
			ShowTimeLimit = base.transform.FindChild("TimeLimit").GetComponent<UILabel>();
			Btn_GoPay.gameObject.SetActive(false);
			TodayPay.gameObject.SetActive(false);
			isInit = true;
		}
	}

	/// <summary>
	/// Init must come first because SetDateList uses the fields it assigns.
	/// </summary>
	public void Open(int index)
	{
		Init();
		Show();
		curType = index;
		SetDateList(curType);
	}

	/// <summary>
	/// Rebuilds the pool from scratch. Every grid child, shown or not, is hidden and added, so the
	/// pool size equals the grid's child count.
	/// </summary>
	public void Close()
	{
		int childCount = Grid.transform.childCount;
		rewardlist.Clear();
		for (int i = 0; i < childCount; i++)
		{
			Grid.transform.GetChild(i).gameObject.SetActive(false);
			rewardlist.Add(Grid.transform.GetChild(i));
		}
		Hide();
		base.gameObject.SetActive(false);
		zhuanshi.SetActive(false);
	}

	/// <summary>
	/// The index is 1-based: 3 reads ChargemoneyTable[2]. For 0 or an index past Count no rows
	/// load, but the header is still set from curType.
	/// </summary>
	public void SetDateList(int index)
	{
		// The background texture loads only while tp1 has no texture, so later calls keep the
		// first one.
		if (tp1.mainTexture == null)
		{
			StartCoroutine(Helper.SetTexture("Chongzhi00", tp1));
		}
		isshowtimelimit = false;
		int qDescribe = 0;
		ShowTimeLimit.text = string.Empty;
		if (index > 0 && index <= UnitySingleton<DataManager>.Instance.ChargemoneyTable.Count)
		{
			CurPayItem = UnitySingleton<DataManager>.Instance.ChargemoneyTable[index - 1];
			// Each entry goes through LoadData, which filters it by time window, and then through
			// showtimelimitlabel, which may set the label from it.
			using (System.Collections.Generic.Dictionary<int, Chargemoney>.KeyCollection.Enumerator enumerator = CurPayItem.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					LoadData(CurPayItem[current]);
					showtimelimitlabel(CurPayItem[current]);
					qDescribe = CurPayItem[current].qDescribe;
				}
			}
			// Asks the grid to lay out the rows that were just added or reused.
			Grid.repositionNow = true;
		}
		// If the grid has a spring component, it is aimed at a fixed local point and enabled so
		// the grid moves there.
		SpringPosition component = Grid.transform.GetComponent<SpringPosition>();
		if (component != null)
		{
			component.target = new Vector3(103f, 20f, 0f);
			component.enabled = true;
		}
		// Every optional widget is hidden first, so each case turns on only what it needs. Types
		// with no case keep all of them hidden.
		ShowTimeLimit.gameObject.SetActive(false);
		TodayPay.gameObject.SetActive(false);
		Btn_GoPay.gameObject.SetActive(false);
		Desc.gameObject.SetActive(false);
		switch ((eActionType)curType)
		{
		// Shares its title string with PayEveryday but shows total 25 as a plain number with the
		// zhuanshi object. zhuanshi is hidden again only by Close or Init.
		case eActionType.NewHorseDayPay:
			Btn_GoPay.gameObject.SetActive(true);
			TodayPay.gameObject.SetActive(true);
			ShowTimeLimit.gameObject.SetActive(true);
			TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710520);
			TodayPayValue.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(25).ToString();
			zhuanshi.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi08", tp0));
			// The size is set right after the texture load is started, so it applies before the
			// image arrives.
			tp0.width = 374;
			tp0.height = 54;
			break;
		case eActionType.PayEveryday:
			Btn_GoPay.gameObject.SetActive(true);
			TodayPay.gameObject.SetActive(true);
			ShowTimeLimit.gameObject.SetActive(true);
			TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710520);
			// Total 3 is shown with a "$" prefix, and zhuanshi is not turned on here.
			TodayPayValue.text = "$" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(3);
			StartCoroutine(Helper.SetTexture("Chongzhi08", tp0));
			tp0.width = 374;
			tp0.height = 54;
			break;
		case eActionType.NewhorseAddUpPay:
			Btn_GoPay.gameObject.SetActive(true);
			TodayPay.gameObject.SetActive(true);
			ShowTimeLimit.gameObject.SetActive(true);
			TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710521);
			TodayPayValue.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(26).ToString();
			zhuanshi.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi09", tp0));
			tp0.width = 350;
			tp0.height = 54;
			break;
		case eActionType.PayTotal:
			Btn_GoPay.gameObject.SetActive(true);
			TodayPay.gameObject.SetActive(true);
			ShowTimeLimit.gameObject.SetActive(true);
			TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710521);
			TodayPayValue.text = "$" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(4);
			StartCoroutine(Helper.SetTexture("Chongzhi09", tp0));
			tp0.width = 350;
			tp0.height = 54;
			break;
		// The spending types show no pay button and no running total, only the time limit and the
		// header image.
		case eActionType.CostEveryday:
			TodayPay.gameObject.SetActive(false);
			ShowTimeLimit.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi11", tp0));
			tp0.width = 401;
			tp0.height = 29;
			break;
		case eActionType.CostTotal:
			TodayPay.gameObject.SetActive(false);
			ShowTimeLimit.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi12", tp0));
			tp0.width = 366;
			tp0.height = 28;
			break;
		// The login case differs from this one only by its texture, its size and a description
		// text.
		case eActionType.Level:
			ShowTimeLimit.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi10", tp0));
			tp0.width = 321;
			tp0.height = 58;
			Btn_GoPay.gameObject.SetActive(false);
			break;
		case eActionType.Login:
			ShowTimeLimit.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi13", tp0));
			tp0.width = 283;
			tp0.height = 58;
			Desc.text = UnitySingleton<DataManager>.Instance.GetString(611028);
			Desc.gameObject.SetActive(true);
			Btn_GoPay.gameObject.SetActive(false);
			break;
		// ContinuityBuy and NewHorsePayByPay set up identical widgets.
		case eActionType.ContinuityBuy:
			Desc.text = UnitySingleton<DataManager>.Instance.GetString(611018);
			ShowTimeLimit.gameObject.SetActive(true);
			Desc.gameObject.SetActive(true);
			Btn_GoPay.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi14", tp0));
			tp0.width = 242;
			tp0.height = 58;
			break;
		case eActionType.NewHorsePayByPay:
			Desc.text = UnitySingleton<DataManager>.Instance.GetString(611018);
			ShowTimeLimit.gameObject.SetActive(true);
			Desc.gameObject.SetActive(true);
			Btn_GoPay.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTexture("Chongzhi14", tp0));
			tp0.width = 242;
			tp0.height = 58;
			break;
		case eActionType.ContinuityCost:
			ShowTimeLimit.gameObject.SetActive(true);
			Desc.gameObject.SetActive(true);
			Desc.text = UnitySingleton<DataManager>.Instance.GetString(611027);
			StartCoroutine(Helper.SetTexture("Chongzhi15", tp0));
			tp0.width = 273;
			tp0.height = 58;
			break;
		// The last three cases use the pixel-perfect texture helper and then set an explicit width
		// and height.
		case eActionType.PropsConsume:
			ShowTimeLimit.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTextureMakePixelPerfect("Chongzhi22", tp0));
			tp0.width = 300;
			tp0.height = 24;
			break;
		case eActionType.VipOfTiemLimit:
			ShowTimeLimit.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTextureMakePixelPerfect("Chongzhi24", tp0));
			tp0.width = 360;
			tp0.height = 62;
			break;
		case eActionType.EveryDayAlchemy:
			ShowTimeLimit.gameObject.SetActive(true);
			StartCoroutine(Helper.SetTextureMakePixelPerfect("Chongzhi23", tp0));
			tp0.width = 427;
			tp0.height = 87;
			break;
		}
	}

	/// <summary>
	/// Uses the same time test as LoadData. When qShowWhenTimeOver is 0, the label is written only
	/// if IsOnDate holds for the first OpenTime and not for the last CloseTime. Otherwise only the
	/// first OpenTime is checked. An entry with no time ranges never sets the label.
	/// </summary>
	private void showtimelimitlabel(Chargemoney item)
	{
		if (!isshowtimelimit)
		{
			int count = item.OpenCloseTimeTotal.Count;
			if (item.qShowWhenTimeOver == 0)
			{
				if (count > 0 && !MySingleton<Helper>.Instance.IsOnDate(item.OpenCloseTimeTotal[count - 1].CloseTime) && MySingleton<Helper>.Instance.IsOnDate(item.OpenCloseTimeTotal[0].OpenTime))
				{
					// The label is string 700446 followed by the formatted ranges.
					ShowTimeLimit.text = UnitySingleton<DataManager>.Instance.GetString(700446) + MySingleton<Helper>.Instance.ShowActivityTime(item.OpenCloseTimeTotal, false);
					isshowtimelimit = true;
				}
			}
			else if (count > 0 && MySingleton<Helper>.Instance.IsOnDate(item.OpenCloseTimeTotal[0].OpenTime))
			{
				ShowTimeLimit.text = UnitySingleton<DataManager>.Instance.GetString(700446) + MySingleton<Helper>.Instance.ShowActivityTime(item.OpenCloseTimeTotal, false);
				isshowtimelimit = true;
			}
		}
	}

	/// <summary>
	/// When qShowWhenTimeOver is 0, the entry is skipped if IsOnDate fails for the first OpenTime
	/// or holds for the last CloseTime. Otherwise it is skipped only if the first OpenTime fails.
	/// An entry with no ranges always gets a row.
	/// </summary>
	public void LoadData(Chargemoney mobj)
	{
		int count = mobj.OpenCloseTimeTotal.Count;
		if (mobj.qShowWhenTimeOver == 0)
		{
			if (count > 0 && (!MySingleton<Helper>.Instance.IsOnDate(mobj.OpenCloseTimeTotal[0].OpenTime) || MySingleton<Helper>.Instance.IsOnDate(mobj.OpenCloseTimeTotal[count - 1].CloseTime)))
			{
				return;
			}
		}
		else if (count > 0 && !MySingleton<Helper>.Instance.IsOnDate(mobj.OpenCloseTimeTotal[0].OpenTime))
		{
			return;
		}
		// Pooled rows are used first. With 3 pooled rows and 5 passing entries, 3 rows are reused
		// and 2 are cloned. Pooled rows that go unused stay hidden.
		if (rewardlist.Count > 0)
		{
			rewardlist[0].gameObject.SetActive(true);
			PayRewardItem component = rewardlist[0].GetComponent<PayRewardItem>();
			if (component != null)
			{
				component.SetDate(mobj);
			}
			// Removing the row keeps it from being reused twice in the same fill.
			rewardlist.RemoveAt(0);
			return;
		}
		GameObject gameObject = Object.Instantiate(rewarditem.gameObject);
		// Setting transform.parent keeps the world transform, so scale and local position are
		// reset to fit the grid.
		gameObject.transform.parent = Grid.transform;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		gameObject.SetActive(true);
		PayRewardItem component2 = gameObject.transform.GetComponent<PayRewardItem>();
		if (component2 != null)
		{
			component2.SetDate(mobj);
		}
	}

	/// <summary>
	/// Refreshes every grid row whose actionid matches mobj.ID, since the loop does not stop at the
	/// first match. For the four pay types it also rewrites the header from mobj.type, not curType.
	/// Other types only get the row refresh.
	/// </summary>
	public void UpDataAction(Chargemoney mobj)
	{
		Init();
		int childCount = Grid.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			PayRewardItem component = Grid.transform.GetChild(i).GetComponent<PayRewardItem>();
			if (component.actionid != mobj.ID)
			{
				continue;
			}
			component.SetDate(mobj);
			switch ((eActionType)mobj.type)
			{
			case eActionType.PayEveryday:
				Btn_GoPay.gameObject.SetActive(true);
				TodayPay.gameObject.SetActive(true);
				TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710520);
				TodayPayValue.text = "$" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(3);
				StartCoroutine(Helper.SetTexture("Chongzhi08", tp0));
				break;
			case eActionType.PayTotal:
				Btn_GoPay.gameObject.SetActive(true);
				TodayPay.gameObject.SetActive(true);
				TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710521);
				TodayPayValue.text = "$" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(4);
				StartCoroutine(Helper.SetTexture("Chongzhi09", tp0));
				break;
			case eActionType.NewHorseDayPay:
				Btn_GoPay.gameObject.SetActive(true);
				TodayPay.gameObject.SetActive(true);
				TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710520);
				TodayPayValue.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(25).ToString();
				StartCoroutine(Helper.SetTexture("Chongzhi08", tp0));
				break;
			case eActionType.NewhorseAddUpPay:
				Btn_GoPay.gameObject.SetActive(true);
				TodayPay.gameObject.SetActive(true);
				TodayPayTitle.text = UnitySingleton<DataManager>.Instance.GetString(710521);
				TodayPayValue.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetChargemoneyTotalNumber(26).ToString();
				StartCoroutine(Helper.SetTexture("Chongzhi09", tp0));
				break;
			}
		}
	}
}
