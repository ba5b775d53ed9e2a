/*
 * Shows a reward-claim panel for one charge-activity row: open fills labels, a claim button, a
 * top-up button and up to four reward slots from the first entry of the chosen table row.
 * InitCompent finds every child widget once, and Show calls it, so open and the other methods rely
 * on Show having run first. open stores the entry's ID in actionid, which the claim button later
 * sends to the server. Each filled slot is renamed "Goods" plus its reward model id, and OnUIEvent
 * reads that id back to show an item tip.
 */
using UnityEngine;
/// <summary>
/// 抽奖活动领取
/// </summary>
public class DayGift : UIWindow 
{
	/// <summary>
	/// Four slots found as children Goods1 to Goods4; indexlist keeps the reward model id shown in
	/// each slot, or 0 when the slot is empty.
	/// </summary>
	private UnityEngine.Transform[] goodlist = new UnityEngine.Transform[4];
	private int[] indexlist = new int[4];

    /// <summary>
    /// Set by open from the shown entry; while it is 0 the claim button sends nothing.
    /// </summary>
    int actionid;
    bool bInit = false;
    UILabel TimeLabel;//倒计时
    UILabel DescLabel;//描述
    UILabel BottomDescLabel;//底部描述
    UILabel NumLabel;//日礼的领取次数
    UILabel MoneyLabel;//钻石
    Transform MoneyIcon;//钻石图片
    Transform paybutton;//购买按钮

    UISprite Btn_Get;//领取按钮

    UITexture uiTexture;//充值页面的

    UITexture m_uiDayGiftTexture;
    void Start()
    {
    }
    
	// Update is called once per frame
	void Update () 
	{
	}


    /// <summary>
    /// Runs its lookups only once because bInit is set before them; every field read by the other
    /// methods comes from here.
    /// </summary>
    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;

            TimeLabel = transform.FindChild("TopInfo/TimeLabel").GetComponent<UILabel>();
            DescLabel = transform.FindChild("TopInfo/DescLabel").GetComponent<UILabel>();
            uiTexture = transform.FindChild("TopInfo/texture").GetComponent<UITexture>();
            BottomDescLabel = transform.FindChild("DescLabel").GetComponent<UILabel>();
            NumLabel = transform.FindChild("TopInfo/NumLabel").GetComponent<UILabel>();
            MoneyLabel = transform.FindChild("TopInfo/MoneyLabel").GetComponent<UILabel>();
            MoneyIcon = transform.FindChild("TopInfo/MoneyIcon");
            Btn_Get = transform.FindChild("Btn_GetRward/bg").GetComponent<UISprite>();
            paybutton = transform.FindChild("Btn_GoPay");
            m_uiDayGiftTexture = transform.FindChild("texture").GetComponent<UITexture>();

            // i runs 1 to 4 to match the child names Goods1 to Goods4, storing them at indices 0
            // to 3.
            for (int i = 1; i < 5;i++ )
            {
                goodlist[i - 1] = transform.FindChild("Goods" + i);
            }
        }
    }

	/// <summary>
	/// 显示界面
	/// </summary>
	public override void Show ()
	{
        base.Show();
        InitCompent();
        // Textures load only when none is set yet, so a repeat Show does not start the coroutine
        // again.
        if (uiTexture.mainTexture == null) { StartCoroutine(Helper.SetTexture("Chongzhi00", uiTexture)); }
        if (m_uiDayGiftTexture.mainTexture == null) { StartCoroutine(Helper.SetTexture("xunbao", m_uiDayGiftTexture)); }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
	public override void Hide ()
	{
		base.Hide ();
	}

    /// <summary>
    /// 展开活动界面
    /// </summary>
    /// <param name="index"></param>
	public void open(int index)
	{
		// Show must come first: it runs InitCompent, and the reset loop below reads goodlist.
		Show ();

		// This clears the reward ids and slot contents from the previous open so that slots unused
		// this time hold 0 and show nothing.
		for(int i = 0;i<indexlist.Length;i++)
		{
			indexlist[i] = 0;
			goodlist[i].FindChild("Icon").GetComponent<UISprite>().spriteName = "";
			goodlist[i].FindChild("levelIcon").GetComponent<UISprite>().spriteName = "";
			goodlist[i].FindChild("NumLabel").GetComponent<UILabel>().text = "";
			goodlist[i].name = "Goods";
		}
        // index is 1-based: open(3) reads ChargemoneyTable[2]. Only the first entry that the row's
        // key enumeration yields is used, because the loop breaks after it.
        Chargemoney item = new Chargemoney();
        foreach (int keyid in DataManager.Instance.ChargemoneyTable[index-1].Keys) 
        {
			item = DataManager.Instance.ChargemoneyTable[index-1][keyid];

			showtimelimitlabel(DataManager.Instance.ChargemoneyTable[index-1][keyid]);

			actionid = DataManager.Instance.ChargemoneyTable[index-1][keyid].ID;

			break;
		}
		// The rest runs only when the picked entry has a nonzero ID; otherwise the slots stay
		// cleared and actionid keeps its earlier value.
		if (item.ID != 0) 
		{
            DescLabel.text = DataManager.Instance.GetString(item.qDescribe);

            Player mainplayer = PlayerManager.Instance.GetMainPlayer();

            if (mainplayer != null)
            {
                // Shows claimed over allowed, for example "2/3"; once the claimed count reaches
                // the limit the button gets the "hb" sprite instead.
                NumLabel.text = item.ReGetRewards.ToString() + "/" + item.qGetRewardTimes.ToString();
                if (item.ReGetRewards >= item.qGetRewardTimes)
                {
                    Btn_Get.spriteName = "SK__button5hb";
                }
                else
                {
                    Btn_Get.spriteName = "SK__button5";
                }
                // Types 9 and 27 show the top-up button and hide the icon; type 27 then shows the
                // icon again after its money label.
                if (item.type == 9 || item.type == 27)//钻石礼包
                {
                    paybutton.gameObject.SetActive(true);
                    MoneyIcon.gameObject.SetActive(false);
                    if (item.type == 9)
                    {
                        BottomDescLabel.text = DataManager.Instance.GetString(611021);
                        MoneyLabel.text = DataManager.Instance.GetString(710591) + mainplayer.GetChargemoneyTotalNumber(index).ToString();
                    }
                    else
                    {
                        BottomDescLabel.text = DataManager.Instance.GetString(611022);
                        MoneyLabel.text = DataManager.Instance.GetString(710591) + mainplayer.GetChargemoneyTotalNumber(index).ToString();

                        MoneyIcon.gameObject.SetActive(true);
                        // Puts the icon 20 units past the end of the label text, at a fixed height
                        // of 95. For example, text width 120 with the label at x -50 gives 90.
                        float pos = MoneyLabel.GetSizeX(MoneyLabel.text) + MoneyLabel.transform.localPosition.x + 20;
                        MoneyIcon.localPosition = new Vector3(pos, 95.0f, MoneyIcon.localPosition.z);
                    }
                }
                else
                {
                    paybutton.gameObject.SetActive(false);
                    MoneyLabel.text = DataManager.Instance.GetString(710590) + mainplayer.GetChargemoneyTotalNumber(index).ToString();
                    BottomDescLabel.text = DataManager.Instance.GetString(611021);

                    MoneyIcon.gameObject.SetActive(true);
                    float pos = MoneyLabel.GetSizeX(MoneyLabel.text) + MoneyLabel.transform.localPosition.x + 20;
                    MoneyIcon.localPosition = new Vector3(pos, 95.0f, MoneyIcon.localPosition.z);
                }
            }

            // Runs even when no main player was found above, so the claim sprite is still set in
            // that case.
            ShowTheButton(item);

            // Slots fill with common rewards from list 0 first, then the player's class list. With
            // 3 common and 2 class rewards, slots 0 to 2 get the common ones, slot 3 gets the
            // first class reward, and the fifth is counted but not shown.
            int goodsNumbertemp = goodlist.Length;

            int count = 0;
			int occupation = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
			int loadImgNum = 0;
			// The common list is read only when the class index is inside the list, so an
			// out-of-range class shows no rewards at all.
			if (occupation < item.ShowNormalRewardList.Count)
			{
				count = item.ShowNormalRewardList[0].Count;
			}
			for (int j = 0; j < count; j++)
			{
				if (loadImgNum < goodsNumbertemp)
				{
					loaditem(loadImgNum,item.ShowNormalRewardList[0][j]);
					indexlist[loadImgNum] = item.ShowNormalRewardList[0][j].rewardModelId;
				}
				loadImgNum++;
			}
			// An occupation past the list adds no class rewards.
			count = occupation < item.ShowNormalRewardList.Count ? item.ShowNormalRewardList[occupation].Count : 0;
			for (int j = 0; j < count; j++)
			{
				if (loadImgNum < goodsNumbertemp)
				{
					loaditem(loadImgNum,item.ShowNormalRewardList[occupation][j]);

					Helper.LogError("order:" + loadImgNum);
					indexlist[loadImgNum] = item.ShowNormalRewardList[occupation][j].rewardModelId;
				}
				loadImgNum++;
			}
		}
	}

	/// <summary>
	/// 刷新当前物品显示 
	/// </summary>
	/// <param name="index">索引名称</param>
	/// <param name="rgood">物品ID</param>
	void loaditem(int index, RewardData rgood)
	{
		// An index past the last slot, or a goods id GoodsManager does not know, leaves the slot
		// blank as cleared by open.
		if(index < goodlist.Length)
		{
			GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods (rgood.rewardModelId);
			if(good != null)
			{
				goodlist[index].transform.FindChild("Icon").GetComponent<UISprite> ().spriteName = good.IconName;
				goodlist[index].transform.FindChild("levelIcon").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(good.Quality);
				goodlist[index].transform.FindChild("NumLabel").GetComponent<UILabel>().text = rgood.rewardNum.ToString();

                // The new name carries the model id to OnUIEvent, where a click on "Goods1203"
                // shows the tip for goods 1203.
                goodlist[index].transform.name = "Goods" + rgood.rewardModelId.ToString();
		}
	}
	}

    /// <summary>
    /// 显示活动时间
    /// </summary>
    /// <param name="item"></param>
    void showtimelimitlabel(Chargemoney item)//限时活动，显示倒计时
	{
        // Nothing is written when the last period's CloseTime passes IsOnDate. Otherwise the label
        // is set only when the first period's OpenTime passes; with no periods the label keeps its
        // old text.
        int count = item.OpenCloseTimeTotal.Count;
        if (count > 0)
        {
            if (Helper.Instance.IsOnDate(item.OpenCloseTimeTotal[count - 1].CloseTime))
            {
                return;
            }
            if (Helper.Instance.IsOnDate(item.OpenCloseTimeTotal[0].OpenTime))
            {
                TimeLabel.text = Helper.Instance.ShowActivityTime(item.OpenCloseTimeTotal, false);
            }
        }
    }

    /// <summary>
    /// Refreshes only the claim sprite and the count label from the given entry; the reward slots
    /// and actionid stay as open set them.
    /// </summary>
    public void UpdateInfor(Chargemoney item)
    {
        ShowTheButton(item);
        NumLabel.text = item.ReGetRewards.ToString() + "/" + item.qGetRewardTimes.ToString();
        if (item.ReGetRewards >= item.qGetRewardTimes)
        {
            Btn_Get.spriteName = "SK__button5hb";
        }
        else
        {
            Btn_Get.spriteName = "SK__button5";
        }
    }

	/// <summary>
	/// 显示按钮状态
	/// </summary>
	/// <param name="item"></param>
	void ShowTheButton(Chargemoney item)
	{
		Player mainplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
		int num = mainplayer.GetChargemoneyTotalNumber(item.type);

		// Looks the button up again when it is still null, so the sprite can be set even if
		// InitCompent has not filled it.
		if(Btn_Get == null)
		{
			Btn_Get = transform.FindChild("Btn_GetRward/bg").GetComponent<UISprite>();
		}

		if(item.ReGetRewards >= item.qGetRewardTimes)
		{
            Btn_Get.spriteName = "SK__button5hb";
		}
		else
		{
            Btn_Get.spriteName = "SK__button5";
		}
	}




	/// <summary>
	/// 物品点击
	/// </summary>
	/// <param name="name"></param>
	/// <param name="envent"></param>
	public override void OnUIEvent (string name, EUIEvent envent)
	{
		if(name.StartsWith("Goods"))
		{
			// Skipping 5 characters removes the "Goods" prefix. For example, "Goods1203" gives
			// 1203. Empty slots are named "Goods" and parse to nothing.
			string idstr = name.Substring(5);
			int id = 0;
			
			// An empty slot's name "Goods" leaves an empty string, which fails TryParse, so no tip
			// opens.
			if(int.TryParse(idstr,out id))
			{
				GoodsData temp = UnitySingleton<GoodsManager>.Instance.GetGoods(id);
				if(temp!= null )
				{
					UnitySingleton<UIManager>.Instance.ShowGoodsTips(temp, ShowType.SHOW_OTHER);
				}
			}
			return;
		}
		switch(name)
		{
	    case "Btn_GetRward":
			// actionid comes from the last open call; while it is 0 no claim request is sent.
			if(actionid != 0)
			{
			 UnitySingleton<NetManager>.Instance.SendGetAward(actionid);
			}
		    break;
        case "Btn_GoPay":
            UnitySingleton<NetManager>.Instance.SendReqVIPInfoMessage(true);
            break;
        }
    }
}
