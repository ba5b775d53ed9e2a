/*
 * Drives the dungeon selection window. A difficulty tab rebuilds a pooled grid of ZoneInfoItem
 * rows from the ZoneInfoConfig entries of that zone type. Picking a row fills the detail panel
 * with the entry level, fight power, party size, power cost, difficulty stars, earned stars and
 * reward icons. The chosen ZoneInfo is kept in zoneInfoCheck, which the enter, team sign-up and
 * sweep buttons read. Several actions first raise a confirmation box with a numeric id and only
 * finish in OnMessageBox when OK is pressed. Sweep results wait in fields until the sweep tween
 * calls SweepEffectNotify.
 */
using System.Collections;
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;

public class UIZone : UIWindow
{
    #region 界面元素

    private UILabel Label_fitLV;
    private UILabel Label_fitFight;
    private UILabel Label_fitPerson;
    private UILabel Label_usephysical;

    /// <summary>
    /// Six difficulty star objects; SetDifficult lights the first DeffcultStar of them.
    /// </summary>
    private GameObject[] stars;

    /// <summary>
    /// Ten normal-zone reward slots: the item icon here and its quality frame in rewardKuangs at
    /// the same index.
    /// </summary>
    private UISprite[] rewards;
    private UISprite[] rewardKuangs;

    /// <summary>
    /// Sixteen team-zone reward slots, filled the same way as the normal ones.
    /// </summary>
    private UISprite[] rewards_team;
    private UISprite[] rewardKuangs_team;

    /// <summary>
    /// Goods shown in the current reward panel, rebuilt on each detail refresh; a click on
    /// "rewardN" opens the tip for entry N.
    /// </summary>
    private List<GoodsData> goodsDataList;
    /// <summary>
    /// Maps a row index (boxed int) to its ZoneInfo; rebuilt on every list refresh so row names can
    /// be turned back into zones.
    /// </summary>
    private Hashtable zoneInfoItemTable = null;
    /// <summary>
    /// Pool of instantiated rows, reused by index across tabs; unused rows are only deactivated,
    /// never destroyed.
    /// </summary>
    private List<ZoneInfoItem> zoneInfoList;

    private UILabel Label_physicalValue;
    private UISlider Slider_physical;
    /// <summary>
    /// Template row that AddZoneItem clones when the pool is too short.
    /// </summary>
    ZoneInfoItem zoneItemObject = null;
    UIGrid zoneGrid = null;
    Vector3 GridStart;
    SpringPosition zonegridPos = null;
    /// <summary>
    /// The panel's local position and clip offset, captured in Init so each rebuilt list can be
    /// scrolled back to its start.
    /// </summary>
    UIPanel oldpanel;
    Vector3 panelXmove;
    Vector2 panelXoffset;

    private UIToggle ptTog;
    private UIToggle jyTog;
    private UIToggle yxTog;
    private UIToggle teamTog;
    private GameObject btn_sweepObj;

    /// <summary>
    /// Sweep results held between ShowSweepEffect and the animation callback SweepEffectNotify.
    /// </summary>
    private int rewardZoneModelID;
    private List<RewardGoods> rewardRewardList;
    private int RewardNeedTicket;
    #endregion
    #region 界面信息

    #region 通用副本信息
    private UILabel zonename;
    #endregion
    private TweenPosition SweepEffectPositon;
    #endregion
    private GameObject zoneNormalRewardObj;
    private GameObject zoneTeamRewardObj;

    private UITexture uiTexture;
    /// <summary>
    /// Three earned-star icons, driven by SetStars from the player's saved star count.
    /// </summary>
    private GameObject[] stars1;
    private List<long> outLinePlayerIDs;

    /// <summary>
    /// Purchases left, computed by ShowBuyPowerPanel and checked when box 11111 is confirmed.
    /// </summary>
    private int canBuyPhyPowerNum;
    /// <summary>
    /// Set once Init has run, so the widget lookups happen once per instance.
    /// </summary>
    private bool bInit;
    /// <summary>
    /// Caches every widget by its hierarchy path. The paths are hard-coded, so renaming a child in
    /// the prefab makes the lookup return null and the following GetComponent call throw.
    /// </summary>
    void Init()
    {
        if (bInit) return;
        bInit = true;
        stars = new GameObject[6];
        stars1 = new GameObject[3];
        for (int i = 0; i < stars1.Length; i++)
        {
            stars1[i] = transform.FindChild("zoneStars/star0" + i).gameObject;
        }
        uiTexture = transform.FindChild("bg_icon").GetComponent<UITexture>();

        rewards = new UISprite[10];
        rewardKuangs = new UISprite[10];
        rewards_team = new UISprite[16];
        rewardKuangs_team = new UISprite[16];
        rewardRewardList = new List<RewardGoods>();

        Label_fitLV = transform.FindChild("zoneMap/kuang2/label_fitLv").GetComponent<UILabel>();
        Label_fitFight = transform.FindChild("zoneMap/kuang2/label_fitfight").GetComponent<UILabel>();
        Label_fitPerson = transform.FindChild("zoneMap/kuang2/label_fitperson").GetComponent<UILabel>();
        Label_usephysical = transform.FindChild("zoneMap/kuang2/label_usephysical").GetComponent<UILabel>();

        ptTog = transform.FindChild("checkBtn/btn_pt").GetComponent<UIToggle>();
        jyTog = transform.FindChild("checkBtn/btn_jy").GetComponent<UIToggle>();
        yxTog = transform.FindChild("checkBtn/btn_yx").GetComponent<UIToggle>();
        teamTog = transform.FindChild("checkBtn/btn_team").GetComponent<UIToggle>();

        zoneNormalRewardObj = transform.FindChild("zoneNormalReward").gameObject;
        zoneTeamRewardObj = transform.FindChild("zoneTeamReward").gameObject;
        btn_sweepObj = transform.FindChild("zoneNormalReward/btn_sweep").gameObject;

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = transform.FindChild("zoneMap/kuang1/difficultyStar/star0" + i).gameObject;
        }

        for (int i = 0; i < rewards.Length; i++)
        {
            // "reward0" + i yields reward00 to reward09, which fits only because the array has ten
            // slots.
            rewards[i] = transform.FindChild("zoneNormalReward/zoneReward/reward0" + i + "/reward").GetComponent<UISprite>();
            rewardKuangs[i] = transform.FindChild("zoneNormalReward/zoneReward/reward0" + i + "/bg_kuang").
                GetComponent<UISprite>();
        }

        for (int i = 0; i < rewards_team.Length; i++)
        {
            // The team slots use Helper.IntToString(i, 2) instead of a fixed "0" prefix because
            // their indexes reach 15.
            rewards_team[i] = transform.FindChild("zoneTeamReward/zoneReward/reward" + Helper.IntToString(i, 2) + "/reward").
               GetComponent<UISprite>();
            rewardKuangs_team[i] = transform.FindChild("zoneTeamReward/zoneReward/reward" + Helper.IntToString(i, 2) + "/bg_kuang").
                GetComponent<UISprite>();
        }

        SweepEffectPositon = transform.FindChild("SweepEffect").GetComponent<TweenPosition>();

        Label_physicalValue = transform.FindChild("zoneNormalReward/physical/label_physical").GetComponent<UILabel>();
        Slider_physical = transform.FindChild("zoneNormalReward/physical/physicalSlice").GetComponent<UISlider>();
        zoneItemObject = transform.FindChild("prefab/ZoneInfoItem").GetComponent<ZoneInfoItem>();
        zoneGrid = transform.FindChild("zonePanel/zonegrid").GetComponent<UIGrid>();
        GridStart = zoneGrid.transform.localPosition;
        zonegridPos = zoneGrid.GetComponent<SpringPosition>();
        oldpanel = transform.FindChild("zonePanel").GetComponent<UIPanel>();
        panelXmove = oldpanel.transform.localPosition;
        panelXoffset = oldpanel.clipOffset;
        zoneInfoList = new List<ZoneInfoItem>();
        zonename = transform.FindChild("zoneMap/kuang3/name").GetComponent<UILabel>();
    }
    /// <summary>
    /// Each opening resets to the type 1 tab with the normal reward panel and sweep button. Init
    /// runs after base.Show and before any widget is touched.
    /// </summary>
    public override void Show()
    {
        base.Show();
        Init();
        ptTog.value = true;
        _ShowZoneItem(1);
        IsTeamZone(false);
        btn_sweepObj.SetActive(true);
    }
    /// <summary>
    /// Swaps the two reward panels so exactly one of them is active.
    /// </summary>
    void IsTeamZone(bool boo)
    {
        zoneTeamRewardObj.SetActive(boo);
        zoneNormalRewardObj.SetActive(!boo);
    }
    //更新体力
    public void UpdatePower()
    {
        // Returns while the window is inactive, so calls that come in while it is hidden never
        // touch the widgets, which stay unassigned until Init runs.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        int phyPowerMax = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPowerMax();
        int nPower = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Power;
        Label_physicalValue.text = nPower + "/" + phyPowerMax;
        // Multiplying by 1.0f forces float division; for example 30 of 120 power gives 0.25, where
        // integer division would give 0.
        Slider_physical.value = nPower / (phyPowerMax * 1.0f);
    }
    /// <summary>
    /// 1简单 2进阶 3英雄4圣战5恶魔
    /// </summary>
    void _ShowZoneItem(int deffcultType)
    {
        // The lookup table is replaced, not cleared, so keys 0..n-1 always describe the rows built
        // in this pass.
        zoneInfoItemTable = new Hashtable();
        int n = 0;
        // All pooled rows are hidden first. AddZoneItem then reactivates only as many as this type
        // needs: if the last tab had 5 rows and this one has 3, rows 3 and 4 stay hidden.
        CleanGrid();
        foreach (ZoneInfo zoneInfo in UnitySingleton<DataManager>.Instance.ZoneInfoConfig.Values)
        {
            if (zoneInfo.BOffClient == 1)
            {
                continue;
            }
            // Row order follows the enumeration order of ZoneInfoConfig.Values; n counts only the
            // rows accepted, so skipped entries leave no gaps.
            if (zoneInfo.ZoneType == deffcultType)
            {
                if (n == 0)
                {
                    // The first matching zone sets the background texture and earned stars,
                    // matching the default selection of row 0.
                    StartCoroutine(Helper.SetTexture(zoneInfo.ZoneTexture, uiTexture));
                    SetStars(zoneInfo.ZoneID);
                }
                Helper.LogError("ZoneType" + zoneInfo.ZoneType + "ZoneTexture" + zoneInfo.ZoneTexture + "ZoneID" + zoneInfo.ZoneID);
                AddZoneItem(zoneInfo, n);
                n++;
            }
        }
        // Toggles row 0, lays the grid out again and restores the scroll position before the
        // details are filled.
        zoneInfoList[0].SetToggle(true);
        zoneGrid.Reposition();
        zoneGrid.repositionNow = true;
        if (oldpanel != null)
        {
            oldpanel.transform.localPosition = panelXmove;
            oldpanel.clipOffset = panelXoffset;
        }

        if (zoneInfoItemTable.Count > 0)
        {
            // Key 0 is the first row added in this pass, so the detail panel shows the same zone
            // that was just toggled on.
            SetZoneDescInfo(zoneInfoItemTable[0] as ZoneInfo);
        }
    }
    void CleanGrid()
    {
        for (int i = 0; i < zoneInfoList.Count; ++i)
        {
            zoneInfoList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the detail panel for one zone and refreshes the power bar in the same way as
    /// UpdatePower. Zone type 8 fills the team reward slots and every other type fills the normal
    /// ones.
    /// </summary>
    private void SetZoneDescInfo(ZoneInfo zoninfo)
    {
        zonename.text = UnitySingleton<DataManager>.Instance.GetString(zoninfo.ZoneName);
        Label_fitLV.text = zoninfo.LimitLV.ToString();
        Label_usephysical.text = zoninfo.costConfig.Power.ToString();
        Label_fitFight.text = zoninfo.FightPower.ToString();
        Label_fitPerson.text = zoninfo.PersonMax.ToString();

        int phyPowerMax = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPowerMax();
        int nPower = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Power;
        Label_physicalValue.text = nPower + "/" + phyPowerMax;
        Slider_physical.value = nPower / (phyPowerMax * 1.0f);
        SetDifficult(zoninfo.DeffcultStar);
        if (zoninfo.ZoneType == 8)
        {
            SetTeamZoneReward(zoninfo);
        }
        else
        {
            SetZoneReward(zoninfo);
        }
    }
    /// <summary>
    /// Slots past GerAllRewardNum are blanked with an empty icon and the "Goods_white" frame. For a
    /// zone with 3 rewards, slots 0–2 show goods and slots 3–9 are blank.
    /// </summary>
    private void SetZoneReward(ZoneInfo zoneInfo)
    {
        goodsDataList = new List<GoodsData>();
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i >= zoneInfo.GerAllRewardNum())
            {
                rewards[i].spriteName = string.Empty;
                rewardKuangs[i].spriteName = "Goods_white";
                continue;
            }
            RewardData rewardData = zoneInfo.GetReardData(i);
            GoodsData goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(rewardData.rewardModelId);
            rewards[i].spriteName = goodsData.IconName;
            rewardKuangs[i].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsData.Quality);
            goodsDataList.Add(goodsData);
        }
    }
    /// <summary>
    /// Same layout over sixteen slots. A reward whose goods lookup returns null leaves that slot's
    /// sprites as they were and adds nothing to goodsDataList.
    /// </summary>
    private void SetTeamZoneReward(ZoneInfo zoneInfo)
    {
        goodsDataList = new List<GoodsData>();
        for (int i = 0; i < rewards_team.Length; i++)
        {
            if (i >= zoneInfo.GerAllRewardNum())
            {
                rewards_team[i].spriteName = string.Empty;
                rewardKuangs_team[i].spriteName = "Goods_white";
                continue;
            }
            RewardData rewardData = zoneInfo.GetReardData(i);
            GoodsData goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(rewardData.rewardModelId);
            if (goodsData != null)
            {
                rewards_team[i].spriteName = goodsData.IconName;
                rewardKuangs_team[i].spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsData.Quality);
                goodsDataList.Add(goodsData);
            }
        }
    }
    /// <summary>
    /// For example, star = 4 lights stars 0–3 and hides 4–5; any value of 6 or more lights all six.
    /// </summary>
    void SetDifficult(int star)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive((i < star));
        }
    }
    public override void Hide()
    {
        // Pooled rows are hidden but kept, so the next Show reuses them.
        CleanGrid();
        base.Hide();
    }
    /// <summary>
    /// Reuses pool slot i when it exists, otherwise clones the template under the grid with unit
    /// scale. The grid's Reposition call later sets the real position.
    /// </summary>
    void AddZoneItem(ZoneInfo info, int i)
    {
        ZoneInfoItem item;
        if (i < zoneInfoList.Count)
        {
            item = zoneInfoList[i];
        }
        else
        {
            item = GameObject.Instantiate(zoneItemObject) as ZoneInfoItem;
            item.transform.parent = zoneGrid.transform;
            item.transform.localPosition = new Vector3(0, 0, 600);
            item.transform.localScale = Vector3.one;
            zoneInfoList.Add(item);
        }
        item.gameObject.SetActive(true);
        // Indexes 0–9 are zero-padded ("ZoneInfoItem_03") and larger ones are not
        // ("ZoneInfoItem_12"). _OnClick splits on '_' and parses the number back to find the table
        // entry.
        item.transform.name = "ZoneInfoItem_" + (i <= 9 ? "0" + i : i.ToString());
        item.SetData(info, i);
        // Hashtable.Add throws on a duplicate key; the table is new for each list build and i is
        // distinct for each row, so keys cannot repeat.
        zoneInfoItemTable.Add(i, info);
        if (i == 0)
        {
            // Row 0 becomes the default selection that the action buttons use until another row is
            // clicked.
            zoneInfoCheck = info;
        }
    }
    /// <summary>
    /// Acts only on OK and branches on the id given to CreateTip. 11110 comes from a team leader
    /// with offline members, 11111 from the power purchase box, 112212 from a team member who is
    /// not the leader, and 720269 from the sweep prompt.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                if (index == 11110)
                {
                    // Each offline member is removed from the team before the sign-up request, so
                    // the sign-up goes out after every removal request.
                    for (int i = 0; i < outLinePlayerIDs.Count; i++)
                    {
                        UnitySingleton<NetManager>.Instance.ReqQuitPlayerOutTeam(outLinePlayerIDs[i]);
                    }
                    UnitySingleton<NetManager>.Instance.SendReqZoneSignup(zoneInfoCheck.ZoneID);
                }
                if (index == 11111)
                {
                    // With no purchases left a tip is shown and no buy request is sent.
                    if (canBuyPhyPowerNum == 0)
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 101,
                                UnitySingleton<DataManager>.Instance.GetString(720204));
                        return;
                    }
                    UnitySingleton<NetManager>.Instance.SendReqBuyPowerMessage();
                }
                if (index == 112211)
                {
                    UnitySingleton<NetManager>.Instance.SendEnterZone(0, zoneInfoCheck.ZoneID, 1);
                }
                if (index == 112212)
                {
                    // Leaves the current team before signing up for the selected zone.
                    UnitySingleton<NetManager>.Instance.SendReqQuitTeam();
                    UnitySingleton<NetManager>.Instance.SendReqZoneSignup(zoneInfoCheck.ZoneID);
                }
                if (index == 720269)
                {
                    UnitySingleton<NetManager>.Instance.SendCheckSweep(zoneInfoCheck.ZoneID);
                }
                break;
            case EBtnType.Cancel:
                break;
            case EBtnType.Close:
                break;
            default:
                break;
        }
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }
    void _OnClick(string name)
    {
        // Row clicks look up the zone by the index in the row name and make it the selection,
        // updating details, background texture and earned stars.
        if (name.StartsWith("ZoneInfoItem_"))
        {
            string[] nameArray = name.Split('_');
            if (int.TryParse(nameArray[1], out itemID))
            {
                SetZoneDescInfo(zoneInfoItemTable[itemID] as ZoneInfo);
                zoneInfoCheck = zoneInfoItemTable[itemID] as ZoneInfo;
                StartCoroutine(Helper.SetTexture(zoneInfoCheck.ZoneTexture, uiTexture));
                SetStars(zoneInfoCheck.ZoneID);
            }
            else
            {
                Helper.LogError("选择错误:" + nameArray[1]);
            }
        }
        // Reward clicks strip "reward" from the name and use the rest as an index; indexes past
        // the current goods list are ignored.
        if (name.StartsWith("reward"))
        {
            string _name = name.Replace("reward", string.Empty);
            int index = 0;
            if (int.TryParse(_name, out index))
            {
                if (goodsDataList.Count > index)
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsDataList[index], ShowType.SHOW_OTHER);
                }
            }
            else
            {
                Helper.LogError("转型错误");
            }
        }
        // Names handled above still reach this switch, but no case matches them.
        switch (name)
        {
            case "btn_alone":
                // Checks run in order: a selection must exist, then the player's level must reach
                // LimitLV, then power must cover the zone's cost. Only then is the enter request
                // sent.
                if (zoneInfoCheck == null)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720161));
                    return;
                }
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < zoneInfoCheck.LimitLV)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720010));
                    return;
                }
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Power < zoneInfoCheck.costConfig.Power)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720014));
                    return;
                }
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < zoneInfoCheck.LimitLV)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720010));
                    return;
                }
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Power < zoneInfoCheck.costConfig.Power)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720014));
                    return;
                }
                UnitySingleton<NetManager>.Instance.SendEnterZone(0, zoneInfoCheck.ZoneID, 1);
                break;
            case "btn_close":
                Hide();
                break;
            // Types 2 and 3 hide the sweep button, while types 1 show it; the tab is rebuilt after
            // the panel state is set.
            case "btn_jy":
                IsTeamZone(false);
                btn_sweepObj.SetActive(false);
                _ShowZoneItem(2);
                break;
            case "btn_online":
                if (zoneInfoCheck == null)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720161));
                }
                else
                {
                    InZoneByTeam();
                }
                break;
            case "btn_pt":
                IsTeamZone(false);
                btn_sweepObj.SetActive(true);
                _ShowZoneItem(1);
                break;
            case "btn_pt1":
                IsTeamZone(false);
                btn_sweepObj.SetActive(true);
                _ShowZoneItem(1);
                break;
            case "btn_sweep":
                if (zoneInfoCheck == null)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720161));
                    return;
                }
                UnitySingleton<UIManager>.Instance.CreateTip(false, 720269,
                        string.Format(UnitySingleton<DataManager>.Instance.GetString(720269), zoneInfoCheck.Consume), this);
                break;
            case "btn_yx":
                IsTeamZone(false);
                btn_sweepObj.SetActive(false);
                _ShowZoneItem(3);
                break;
            case "btn_addPhysical":
                // Only sends a request; the purchase dialog itself is built by ShowBuyPowerPanel.
                UnitySingleton<NetManager>.Instance.SendReqCanBuyPowerNumMessage();
                break;
            case "btn_team":
                // The sweep button lives under the normal reward panel, so switching to the team
                // panel hides it too.
                _ShowZoneItem(8);
                IsTeamZone(true);
                break;
            case "btn_findTeam":
                Hide();
                UnitySingleton<UIManager>.Instance.ShowFindTeam();
                break;
            case "btn_aloneTeam":
                UnitySingleton<NetManager>.Instance.SendReqJoinTeamZoneMessage(zoneInfoCheck.ZoneID);
                Hide();
                break;
        }
    }
    /// <summary>
    /// Purchases left = VIP privilege 4 value + base CanBuyNum − used count, floored at 0. For
    /// example 3 + 2 − 6 = −1 becomes 0, so confirming the box shows a tip instead of buying. The
    /// format arguments are diamond cost, power gained, VIP level and purchases left.
    /// </summary>
    public void ShowBuyPowerPanel()
    {
        int diamondForBuyNum = (int)UnitySingleton<DataManager>.Instance.
                GetVipRivilege(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel, 4);
        canBuyPhyPowerNum = diamondForBuyNum + UnitySingleton<DataManager>.Instance.phyPowerInfo.CanBuyNum -
            UnitySingleton<DataManager>.Instance.PhyPowerUseNum;
        if (canBuyPhyPowerNum < 0)
        {
            canBuyPhyPowerNum = 0;
        }

        string tipText = string.Format(UnitySingleton<DataManager>.Instance.GetString(720203),
            UnitySingleton<DataManager>.Instance.phyPowerInfo.DiamondUse,
            UnitySingleton<DataManager>.Instance.phyPowerInfo.PowerGet,
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel,
            canBuyPhyPowerNum);
        UnitySingleton<UIManager>.Instance.CreateTip(false, 11111, tipText, this);
    }
    /// <summary>
    /// After the level and power checks there are three outcomes. A leader with offline members
    /// (bLine == 0) is asked to remove them through box 11110. A member of someone else's team is
    /// asked to leave it through box 112212. Anyone else signs up directly, including a player with
    /// no team (teamLeaderID 0).
    /// </summary>
    void InZoneByTeam()
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < zoneInfoCheck.LimitLV)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720010));
            return;
        }
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Power < zoneInfoCheck.costConfig.Power)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720014));
            return;
        }
        // A new list on every call, so OnMessageBox always removes the members found by the latest
        // check.
        outLinePlayerIDs = new List<long>();
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.teamMember.Count; i++)
        {
            if (UnitySingleton<DataManager>.Instance.teamMember[i].bLine == 0)
            {
                outLinePlayerIDs.Add(UnitySingleton<DataManager>.Instance.teamMember[i].playerID);
            }
        }

        if (outLinePlayerIDs.Count > 0 &&
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID ==
            UnitySingleton<DataManager>.Instance.teamLeaderID)
        {
            string tipText = UnitySingleton<DataManager>.Instance.GetString(720015);
            tipText = string.Format(tipText, outLinePlayerIDs.Count);
            UnitySingleton<UIManager>.Instance.CreateTip(false, 11110, tipText, this);
            return;
        }

        if (UnitySingleton<DataManager>.Instance.teamLeaderID != 0 &&
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID != UnitySingleton<DataManager>.Instance.teamLeaderID)
        {
            string tipText = UnitySingleton<DataManager>.Instance.GetString(720252);
            UnitySingleton<UIManager>.Instance.CreateTip(false, 112212, tipText, this);
            return;
        }
        UnitySingleton<NetManager>.Instance.SendReqZoneSignup(zoneInfoCheck.ZoneID);
    }

    public override EUIType GetUIType()
    {
        return EUIType.UICOPYROOM;
    }
    //显示扫荡效果
    public void ShowSweepEffect(int zoneModelID, List<RewardGoods> rewardList, int need)
    {


        // Results are stored here because they are passed on only when the animation ends.
        rewardZoneModelID = zoneModelID;
        rewardRewardList = rewardList;
        RewardNeedTicket = need;

        // Rewinds the tween, then activates and enables it so it plays from its start on each
        // sweep.
        SweepEffectPositon.ResetToBeginning();
        SweepEffectPositon.gameObject.SetActive(true);
        SweepEffectPositon.enabled = true;
    }
    //动画回调
    public void SweepEffectNotify()
    {
        // Hides the effect and passes the stored sweep results to UIManager.
        SweepEffectPositon.gameObject.SetActive(false);
        Helper.LogError("回调函数~~~~");
        UnitySingleton<UIManager>.Instance.SetZoneSweepReward(rewardZoneModelID, rewardRewardList, RewardNeedTicket);
    }

    private int itemID;
    private ZoneInfo zoneInfoCheck;
    /// <summary>
    /// Opens the tab and detail view for a zone id. An id with no match leaves type at 0 and
    /// changes nothing. Otherwise the list is rebuilt and the row whose index equals id gets a
    /// simulated click, and its toggles are set afterwards by UIToggleShow.
    /// </summary>
    public void CheckZone(int id)
    {
        int type = 0;
        ZoneInfo info = new ZoneInfo();
        foreach (ZoneInfo zoneInfo in UnitySingleton<DataManager>.Instance.ZoneInfoConfig.Values)
        {
            if (zoneInfo.ZoneID == id)
            {
                info = zoneInfo;
                type = zoneInfo.ZoneType;
                break;
            }
        }
        if (type > 0)
        {
            _ShowZoneItem(type);
            if (info != null)
            {
                SetZoneDescInfo(info);

                // Only type 8 switches the reward panel here; other types keep whichever panel was
                // active.
                if (info.ZoneType == 8)  //8 为团队本
                {
                    IsTeamZone(true);
                }
            }
            int count = zoneInfoList.Count;
            for (int i = 0; i < count; i++)
            {
                if (zoneInfoList[i].index == id)
                {
                    _OnClick(zoneInfoList[i].transform.name);
                    StartCoroutine(UIToggleShow(i, type));
                    return;
                }
            }
            return;
        }
    }
    /// <summary>
    /// Sets the chosen row's toggle and the matching tab toggle 0.02 s after the rebuild rather
    /// than in the same frame. Type 1 leaves the tab toggles unchanged.
    /// </summary>
    IEnumerator UIToggleShow(int i, int type)
    {
        yield return new WaitForSeconds(0.02f);
        if (i < zoneInfoList.Count && zoneInfoList[i].transform.GetComponent<UIToggle>() != null)
        {
            zoneInfoList[i].transform.GetComponent<UIToggle>().value = true;
        }
        if (type == 2)
        {
            jyTog.value = true;
        }
        else if (type == 3)
        {
            yxTog.value = true;
        }
        else if (type == 8)
        {
            teamTog.value = true;
        }
    }

    /// <summary>
    /// Shows the earned star count stored in DataManager.zoneStar for the zone, or zero stars when
    /// the table is null or has no entry for it.
    /// </summary>
    void SetStars(int ZoneID)
    {
        if (UnitySingleton<DataManager>.Instance.zoneStar == null || !UnitySingleton<DataManager>.Instance.zoneStar.ContainsKey(ZoneID))
        {
            SetZoneStars(0);
            return;
        }
        if (UnitySingleton<DataManager>.Instance.zoneStar.ContainsKey(ZoneID))
        {
            SetZoneStars((int)UnitySingleton<DataManager>.Instance.zoneStar[ZoneID]);
        }
    }
    /// <summary>
    /// For example, star = 2 lights the first two of the three icons.
    /// </summary>
    void SetZoneStars(int star)
    {
        for (int i = 0; i < stars1.Length; i++)
        {
            stars1[i].SetActive((i < star));
        }
    }
}
