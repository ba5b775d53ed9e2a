/*
 * Builds the row and slot helpers used by mail and friend lists, and drives the level-reward
 * window. MailFrendItem and MailGoodsItem are plain classes that wrap a prefab instance. Their
 * Init or InitItem call must come first to find child widgets by name; after that, SetInfo or
 * SetItemInfo fills those widgets from relation or goods data. LevelRewardPanel is a UIWindow
 * whose Show looks up its widgets and then reads DataManager's LevelReward record to fill the
 * description, level line, claim button look and reward slots. OnUIEvent routes button names to
 * closing the window, sending the claim request or opening a goods tooltip.
 */
using UnityEngine;
using System;
using com.game;
using com.game.proto;
/// <summary>
/// Groups the mail id with the widgets of one mail row; it has no methods.
/// </summary>
public class MailInfo
{
    public long MailID;
    public UIToggle Check;
    public UISprite StateIcon;
    public UILabel NameLabel;
    public UILabel TitelLabel;
    public UILabel TimeLabel;
    public GameObject Sp;
}

public class MailFrendItem
{
	public long PlayerID;
	public UIToggle Check;
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UISprite OccSprite;
	
	/// <summary>
	/// Must run before SetInfo or SetCheck. It takes the toggle from the row object itself and
	/// finds the name, level and head-icon widgets among its children by name; a missing child
	/// makes the GetComponent call run on null.
	/// </summary>
	public void Init(GameObject obj)
	{
		Check = obj.GetComponent<UIToggle>();
		NameLabel = obj.transform.FindChild("NameLabel").GetComponent<UILabel>();
		LevelLabel = obj.transform.FindChild("LevelLabel").GetComponent<UILabel>();
		OccSprite = obj.transform.FindChild("HeadIcon").GetComponent<UISprite>();
	
	}
	
	/// <summary>
	/// Keeps the player id in PlayerID and shows the name, the level as text and a head sprite
	/// chosen by occupation through Helper.
	/// </summary>
	public void SetInfo(RelationBaseData info)
	{
		PlayerID = info.playerID;
		NameLabel.text = info.playerName;
		LevelLabel.text = info.level.ToString();
		
		OccSprite.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(info.occupation);
	}
	/// <summary>
	/// Requires Init first, since Check is only looked up there.
	/// </summary>
	public void SetCheck(bool bcheck)
	{
		Check.value = bcheck;
	}
}

public class MailGoodsItem
{
	private GameObject  GoodsBtn;
	private UISprite GoodsIcon;
	private UISprite GoodsLevel;
	private UILabel NumLabel;
	
	/// <summary>
	/// Last resolved goods. It is null until SetItemInfo finds one and again after Clear, and while
	/// it is null ShowItemGoods does nothing.
	/// </summary>
	private GoodsData goodsdata;
	
	/// <summary>
	/// Keeps obj as the button and finds its Icon, LevelIcon and NumLable children; call this
	/// before any other method.
	/// </summary>
	public void InitItem(GameObject obj)
	{
		GoodsBtn = obj;
		GoodsIcon = GoodsBtn.transform.FindChild("Icon").GetComponent<UISprite>();
		GoodsLevel = GoodsBtn.transform.FindChild("LevelIcon").GetComponent<UISprite>();
		NumLabel = GoodsBtn.transform.FindChild("NumLable").GetComponent<UILabel>();
	}
	
	/// <summary>
	/// Resolves goodsindex through GoodsManager and, if found, shows its icon, a quality frame and
	/// the count, making all three visible; e.g. a found index with num 5 shows the label "5".
	/// </summary>
	public void SetItemInfo(long goodsindex, int num)
	{
		goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);
		if(goodsdata != null)
		{
			GoodsIcon.spriteName = goodsdata.IconName;
			GoodsLevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
			NumLabel.text = num.ToString();
			GoodsIcon.gameObject.SetActive(true);
			GoodsLevel.gameObject.SetActive(true);
			NumLabel.gameObject.SetActive(true);
		}
		else
		{
			// Unknown index: goodsdata is now null, so tooltips stop, but the widgets keep
			// whatever they showed before.
			Helper.LogError("找不到物品 " + goodsindex);
		}
	}
	
	public void ShowItemGoods()
	{
		if(goodsdata != null)
		{
			UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsdata,ShowType.SHOW_OTHER);
		}
	}
	
	/// <summary>
	/// Empties the slot: drops the goods so clicks show nothing, and hides the icon, frame and
	/// count.
	/// </summary>
	public void Clear()
	{
		goodsdata = null;
		GoodsIcon.gameObject.SetActive(false);
		GoodsLevel.gameObject.SetActive(false);
		NumLabel.gameObject.SetActive(false);
	}
}

/// <summary>
/// Window for one level-reward entry; everything it shows is read from DataManager.LevelReward when
/// Show runs.
/// </summary>
public class LevelRewardPanel : UIWindow
{
    private UILabel desc = null;
    private UILabel showlv = null;
    private Transform[] goods = new Transform[3];
    private bool isinit = false;

    // Use this for initialization
    new void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Finds the description and level labels and the RewardList/good0..good2 slots that SetData
    /// and showgood write into.
    /// </summary>
    private void Init()
    {
        if (isinit)
        {
            isinit = true;
            return;
        }
        desc = transform.FindChild("Desc").GetComponent<UILabel>();
        showlv = transform.FindChild("ShowLevel").GetComponent<UILabel>();
        for (int i = 0; i < 3; i++)
        {
            goods[i] = transform.FindChild("RewardList/good" + i);
        }



    }
    /// <summary>
    /// Base show first, then the widget lookup, then SetData, since SetData writes into the widgets
    /// that Init finds.
    /// </summary>
    public override void Show()
    {
        base.Show();
        Init();
        SetData();
    }
    private void SetData()
    {
        // Hide every slot first, so slots without a matching reward stay hidden; only slots whose
        // goods resolve are shown again below.
        for (int i = 0; i < goods.Length; i++)
        {
            goods[i].gameObject.SetActive(false);
        }

        // With no reward record, the texts stay as they were and all slots stay hidden.
        if (UnitySingleton<DataManager>.Instance.LevelReward != null)
        {
            this.desc.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.LevelReward.index);
            // toplevel above 0 picks which format string wraps the level here, and below it
            // decides whether TopLevel or byLevel is compared.
            if (UnitySingleton<DataManager>.Instance.LevelReward.toplevel > 0)
            {
                this.showlv.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(630234), UnitySingleton<DataManager>.Instance.LevelReward.level.ToString());
            }
            else
            {
                this.showlv.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710553), UnitySingleton<DataManager>.Instance.LevelReward.level.ToString());
            }
            if (UnitySingleton<DataManager>.Instance.LevelReward.toplevel > 0)
            {
                // A reward level above the player's level gets the first sprite with the button
                // animation off; at or below it gets the other sprite with the animation on.
                // Example: level 30 against TopLevel 25 takes the first branch, and against 30 the
                // second.
                if (UnitySingleton<DataManager>.Instance.LevelReward.level > UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TopLevel)
                {
                    transform.FindChild("btn_GetReward/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                    UnitySingleton<UIManager>.Instance.IsPlayBtn_LevelRewardAnima(false);
                }
                else
                {
                    transform.FindChild("btn_GetReward/bg").GetComponent<UISprite>().spriteName = "ZB_button5";
                    UnitySingleton<UIManager>.Instance.IsPlayBtn_LevelRewardAnima(true);
                }
            }
            else
            {
                if (UnitySingleton<DataManager>.Instance.LevelReward.level > UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel)
                {
                    transform.FindChild("btn_GetReward/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                    UnitySingleton<UIManager>.Instance.IsPlayBtn_LevelRewardAnima(false);
                }
                else
                {
                    transform.FindChild("btn_GetReward/bg").GetComponent<UISprite>().spriteName = "ZB_button5";
                    UnitySingleton<UIManager>.Instance.IsPlayBtn_LevelRewardAnima(true);
                }
            }


            int len, j;
            GoodsData goodsdata = null;
            // Fills slot j from the j-th reward goods; a goods index that GoodsManager cannot
            // resolve leaves that slot hidden.
            for (len = UnitySingleton<DataManager>.Instance.LevelReward.goodss.Count, j = 0; j < len; j++)
            {
                if (j < UnitySingleton<DataManager>.Instance.LevelReward.goodss.Count)
                {
                    goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.LevelReward.goodss[j].goodindex);
                    if (goodsdata != null)
                    {
                        goods[j].FindChild("GoodsIcon").GetComponent<UISprite>().spriteName = goodsdata.IconName;

                        goods[j].FindChild("level").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
                        goods[j].FindChild("num").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.LevelReward.goodss[j].goodsnumber.ToString();
                        goods[j].gameObject.SetActive(true);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Also deactivates the window's own GameObject after the base hide.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        transform.gameObject.SetActive(false);
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_Close":
                {
                    Hide();
                }
                break;
            // The claim request has no fields set here; it is serialized with its own msgID and
            // sent on the game connection.
            case "btn_GetReward":
                {
                    ReqWelfareTsLevelMessage msg = new ReqWelfareTsLevelMessage();
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
                }
                break;
            case "good0":
            case "good1":
            case "good2":
                {
                    showgood(name);
                }
                break;
        }
    }

    /// <summary>
    /// Turns a slot name into a reward index: "good2" gives Substring(4) = "2", so index 2. A name
    /// that does not parse, or an index at or beyond the reward count, shows nothing.
    /// </summary>
    public void showgood(string str)
    {
        if (str.StartsWith("good"))
        {
            int goodindex = -1;
            if (int.TryParse(str.Substring(4), out goodindex))
            {
                if (UnitySingleton<DataManager>.Instance.LevelReward.goodss.Count > goodindex)
                {
                    GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.LevelReward.goodss[goodindex].goodindex);
                    if (goods != null)
                    {
                        UnitySingleton<UIManager>.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
                    }
                }
            }
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UILevelRewardPanel;
    }
}
