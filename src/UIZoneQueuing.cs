/*
 * Drives the queue window for a zone sign-up: Show stores the apply and model IDs, fills the
 * line-up panel from the zone data and the team in DataManager, and hides both enter panels.
 * Clicks arrive through OnUIEvent and are routed by button name to cancel, quit, or open the
 * leader or team enter panel. Each enter panel starts a one-second countdown from five that sends
 * the enter request when it runs out, and each panel's button can send it at once. Every enter
 * request goes through SendEnterZone, which needs a nonzero team leader ID.
 */
using UnityEngine;


public class UIZoneQueuing : UIWindow
{
    Transform leaderEnterPanel;
    UILabel leaderLabel;
    Transform lineUpPanel;
    Transform teamenterPanel;
    UILabel label_teamOutTime;
    /// <summary>
    /// Seconds left on each enter countdown. Each is reset to 5 whenever its panel is shown and is
    /// counted down by the matching Set...OutTime tick.
    /// </summary>
    int TeamerOutTime = 5;
    int LeaderOutTime = 5;
    /// <summary>
    /// Set by Show and passed to every enter and cancel request, so Show must run before any button
    /// or countdown uses them.
    /// </summary>
    long  myZoneApplyID;
    int myZoneModelID;
    UILabel label_ZoneName;
    UISprite[] DifficultyStars;
    UILabel label_Leader;
    UILabel label_Person;
    UILabel label_PhyPower;
    UILabel label_FightPower;
    GameObject btn_enter_Leader;
    GameObject btn_canelQueue;

    /// <summary>
    /// Format strings fetched when an enter panel opens and cached, so each countdown tick only
    /// formats the current count into them.
    /// </summary>
    string str_Leader = string.Empty;
    string str_Team = string.Empty;

    bool bInit = false;
    /// <summary>
    /// Resolves every child widget by path once, and the bInit flag makes repeat calls return
    /// early. The six star sprites are looked up as diffStar00 to diffStar05 under the difficulty
    /// node.
    /// </summary>
    void Awake()
    {
        if (bInit)
            return;
        bInit = true;
        DifficultyStars = new UISprite[6];
        leaderEnterPanel = transform.FindChild("leaderEnter");
        leaderLabel = leaderEnterPanel.FindChild("label").GetComponent<UILabel>();
        lineUpPanel = transform.FindChild("lineUpPanel");
        teamenterPanel = transform.FindChild("teamEnter");
        label_teamOutTime = teamenterPanel.FindChild("label_outTime").GetComponent<UILabel>();

        label_ZoneName = lineUpPanel.FindChild("center/name/labelvalue").GetComponent<UILabel>();

        for (int i = 0; i <DifficultyStars.Length; i++)
        {
            DifficultyStars[i] = lineUpPanel.FindChild("center/difficulty/diffStar0" + i).GetComponent<UISprite>();
        }

        label_Leader = lineUpPanel.FindChild("center/leader/labelvalue").GetComponent<UILabel>();
        label_Person = lineUpPanel.FindChild("center/person/labelvalue").GetComponent<UILabel>();
        label_PhyPower = lineUpPanel.FindChild("center/Phypower/labelvalue").GetComponent<UILabel>();
        label_FightPower = lineUpPanel.FindChild("center/Fightpower/labelvalue").GetComponent<UILabel>();
        btn_enter_Leader = lineUpPanel.FindChild("btn/btn_enter").gameObject;
        btn_canelQueue = lineUpPanel.FindChild("btn/btn_canel").gameObject;
        label_Leader.text = "匹配中...";
    }

    /// <summary>
    /// Looks the zone up by myZoneModelID, which is why Show assigns that field first. An unknown
    /// ID logs an error and leaves the labels as they were.
    /// </summary>
    void SetZonePanelInfo()
    {
        ZoneInfo zoneInfo = UnitySingleton<DataManager>.Instance.GetZoneInfoByID(myZoneModelID);
        if (zoneInfo == null)
        {
            Helper.LogError("副本信息为空");
            return;
        }
        label_ZoneName.text = UnitySingleton<DataManager>.Instance.GetString(zoneInfo.ZoneName);
        SetDiffStar(zoneInfo.DeffcultStar);
        UpdateTeamInfo();
        label_PhyPower.text = zoneInfo.costConfig.Power.ToString();
        label_FightPower.text = zoneInfo.FightPower.ToString();

    }

    /// <summary>
    /// Clears the leader label, then sets it to the name of the member whose playerID equals
    /// teamLeaderID. If several members match, the last one wins; if none match, the label stays
    /// empty. An empty member list still shows 1 person: 0 members gives "1" and 3 members gives
    /// "3". When the main player is the leader, the enter button is shown and the label is replaced
    /// by the main player's OrgName.
    /// </summary>
    public void UpdateTeamInfo()
    {
        label_Leader.text = string.Empty;
        for (int i = 0, imax = UnitySingleton<DataManager>.Instance.teamMember.Count; i < imax; i++)
        {
            if (UnitySingleton<DataManager>.Instance.teamLeaderID == UnitySingleton<DataManager>.Instance.teamMember[i].playerID)
                label_Leader.text = UnitySingleton<DataManager>.Instance.teamMember[i].playerName;
        }

        int playerCount = UnitySingleton<DataManager>.Instance.teamMember.Count > 0 ? UnitySingleton<DataManager>.Instance.teamMember.Count : 1;
        label_Person.text = playerCount.ToString();

        if (UnitySingleton<DataManager>.Instance.teamLeaderID == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
        {
            btn_enter_Leader.SetActive(true);
            label_Leader.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().OrgName;
            
        }
        else
        {
            btn_enter_Leader.SetActive(false);
        }
    }

    /// <summary>
    /// Shows star i only when star is greater than i. For example, 3 lights stars 0 to 2 and hides
    /// 3 to 5, 0 or less hides all, and 6 or more shows all.
    /// </summary>
    private void SetDiffStar(int star)
    {
        for (int i = 0; i < DifficultyStars.Length; i++)
        {
            DifficultyStars[i].gameObject.SetActive(star > i);
        }
    }

    /// <summary>
    /// Only click events are handled; every other event type is ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        }
    }

    private void _OnClick(string btnName)
    {
        switch (btnName)
        {
            // btn_hold only hides the leader panel. Its countdown is not cancelled, so it keeps
            // ticking and still sends the enter request when it reaches zero.
            case "btn_hold":
                ShowLeaderEnterPanel(false);
                break;
            case "btn_leaderEnter":
                SendEnterZone(myZoneApplyID, myZoneModelID);   
                break;
            // The line-up enter button opens the leader confirm panel and its countdown instead of
            // sending the request directly.
            case "btn_enter":
                ShowLeaderEnterPanel(true);
                break;
            // Only sends the cancel request; the window stays open here.
            case "btn_canel":
                UnitySingleton<NetManager>.Instance.SendReqZoneCancelSignup(myZoneApplyID);
                break;
            case "btn_exit":
                UnitySingleton<NetManager>.Instance.SendReqQuitTeam();
                // The match type is reset to NONE locally right after the quit request, without
                // waiting for a reply.
                UnitySingleton<DataManager>.Instance.MatchType = DataManager.MATCHTYPE.NONE;
                Hide();
                break;
            case "btn_teamEnter":
                SendEnterZone(myZoneApplyID,myZoneModelID );
                break;
            // Deactivates the object directly, bypassing Hide().
            case "btn_hide":
                gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// The IDs are stored before SetZonePanelInfo reads the model ID. Both enter panels start
    /// hidden.
    /// </summary>
    public void Show(long zoneApplyID, int zoneModelID)
    {
        base.Show();
        myZoneApplyID = zoneApplyID;
        myZoneModelID = zoneModelID;
        lineUpPanel.gameObject.SetActive(true);
        SetZonePanelInfo();
        leaderEnterPanel.gameObject.SetActive(false);
        teamenterPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs once a second from InvokeRepeating. Starting from 5, it shows 4, 3, 2, 1 and 0 on
    /// successive ticks. On the tick after reaching 0, it sends the enter request and cancels
    /// itself, about five seconds after the panel opened. The label is only rewritten while the
    /// panel is active.
    /// </summary>
    void SetLeaderOutTime()
    {
        if (LeaderOutTime > 0)
            LeaderOutTime--;
        else
        {
            SendEnterZone(myZoneApplyID, myZoneModelID);
            CancelInvoke("SetLeaderOutTime");
        }
        if (leaderEnterPanel.gameObject.activeSelf)
        {
            leaderLabel.text = string.Format(str_Leader, LeaderOutTime);
        }
    }
    /// <summary>
    /// Works like SetLeaderOutTime for the team panel: starting from 5, it sends the enter request
    /// on the sixth tick and then stops.
    /// </summary>
    void SetTeamerOutTime()
    {
        if (TeamerOutTime > 0)
            TeamerOutTime--;
        else
        {
            SendEnterZone(myZoneApplyID, myZoneModelID);
            CancelInvoke("SetTeamerOutTime");
        }
        if (teamenterPanel.gameObject.activeSelf)
        {
            label_teamOutTime.text = string.Format(str_Team, TeamerOutTime);
        }
    }

    /// <summary>
    /// Passing false only deactivates the panel and leaves any running countdown alone.
    /// </summary>
    public void ShowLeaderEnterPanel(bool boo)
    {
        leaderEnterPanel.gameObject.SetActive(boo);
        if (boo)
        {
            // Resets to 5 on every show, and a second call replaces the running countdown so only
            // one tick repeats.
            LeaderOutTime = 5;
            str_Leader = UnitySingleton<DataManager>.Instance.GetString(720012);
            leaderLabel.text = string.Format(str_Leader, LeaderOutTime);
            CancelInvoke("SetLeaderOutTime");
            InvokeRepeating("SetLeaderOutTime", 0, 1);
        }
    }
    /// <summary>
    /// Team counterpart of ShowLeaderEnterPanel, with its own counter, format string and repeating
    /// tick, so both countdowns can run at the same time.
    /// </summary>
    public void ShowTeamEnterPanel(bool boo)
    {
        teamenterPanel.gameObject.SetActive(boo);
        if (boo)
        {
            TeamerOutTime = 5;
            str_Team = UnitySingleton<DataManager>.Instance.GetString(720013);
            label_teamOutTime.text = string.Format(str_Team, TeamerOutTime);
            CancelInvoke("SetTeamerOutTime");
            InvokeRepeating("SetTeamerOutTime", 0, 1);
        }
    }

    /// <summary>
    /// A teamLeaderID of 0 shows a tip from the string table instead of sending. Otherwise the
    /// request goes out with the given IDs. Both countdowns and both enter buttons reach the server
    /// only through here.
    /// </summary>
    void SendEnterZone(long zoneApplyId, int ZoneID)
    {
        if (UnitySingleton<DataManager>.Instance.teamLeaderID == 0)
        {
            string tipMsg = UnitySingleton<DataManager>.Instance.GetString(720251);
            UnitySingleton<UIManager>.Instance.ShowTip(0, tipMsg);
        }
        else
        {
            UnitySingleton<NetManager>.Instance.SendEnterZone(zoneApplyId, ZoneID, 2);
        }
        
    }
    public override void Hide()
    {
        base.Hide();
    }
}
