/*
 * Lists team zones in a grid and lets the player sort, filter, pick and act on them. ShowTeamZone
 * keeps the list it is given as myTeamZoneList and fills pooled FindTeamItem rows. Each row is
 * named with its index into that list, so _OnClick can parse a clicked row back into
 * chooseTeanZoneInfo. The sort buttons flip a direction flag, sort myTeamZoneList in place and
 * redraw it, while the two filters only hide rows and leave the list unchanged. Init must run,
 * through Show, before any grid method, since it finds the child widgets and creates the row pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game;

/// <summary>
/// 找队伍界面
/// </summary>
public class UIFindTeam : UIWindow
{
    UIPopupList zonePopulist;           //选区
    UICreateTeamZone uiCreateTeamZone;  //创建队伍
    FindTeamItem findTeamItemPrefab;    //队伍项预设
    UIPanel uipanel;
    UIGrid uigrid;                      //队伍项表格
    UIInput leaderInput;                //队长名称输入框
    /// <summary>
    /// Set by the first Init so the child lookups and the popup fill run once per window instance.
    /// </summary>
    bool binit = false;
    /// <summary>
    /// Direction flags for the three sorts; each starts false, so the first click flips it to true
    /// and sorts ascending.
    /// </summary>
    bool bzone = false;
    bool blevel = false;
    bool bpower = false;
    /// <summary>
    /// Entry that the chat and join buttons act on; a row click sets it, each redraw or filter
    /// resets it, and it is null until then.
    /// </summary>
    com.game.proto.TeamZoneInfo chooseTeanZoneInfo; 
    /// <summary>
    /// Null until ShowTeamZone is first called; both filter methods return early while it is null.
    /// </summary>
    private List<com.game.proto.TeamZoneInfo> myTeamZoneList;
    /// <summary>
    /// Pool of rows indexed by slot; rows are only ever added, and are hidden rather than removed.
    /// </summary>
    List<FindTeamItem> findTeamItemList;
    void Init()
    {
        if (binit)
            return;
        binit = true;
        uipanel = transform.FindChild("uipanel").GetComponent<UIPanel>();
        uigrid = transform.FindChild("uipanel/uigrid").GetComponent<UIGrid>();
        zonePopulist = transform.FindChild("chooseZone/zone/Btn_ChooseZone").GetComponent<UIPopupList>();
        uiCreateTeamZone = transform.FindChild("createTeamZone").GetComponent<UICreateTeamZone>();
        findTeamItemPrefab = transform.FindChild("prefab/teamZoneItem").GetComponent<FindTeamItem>();
        leaderInput = transform.FindChild("leaderFind/leader").GetComponent<UIInput>();
        findTeamItemList = new List<FindTeamItem>();
        AddZoneNameItems();
    }
    //添加区名称线Popu
    public void AddZoneNameItems()
    {
        // Clearing first keeps repeated calls from duplicating entries; the literal All comes
        // first, then the localized name of each main-city zone config in the config's iteration
        // order.
        zonePopulist.items.Clear();
        zonePopulist.items.Add("All");
        foreach (var zoneInfo in UnitySingleton<DataManager>.Instance.ZoneInfoConfig.Values)
        {
            if (zoneInfo.ZoneType == com.game.module.map.ZoneType.ZONE_MAINCITY)
            {
                zonePopulist.items.Add(UnitySingleton<DataManager>.Instance.GetString(zoneInfo.ZoneName));
            }
        }
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        // Only clicks do anything; every other event lands in an empty case.
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            case EUIEvent.OnMouseOver:

                break;
            case EUIEvent.OnMouseOut:

                break;
            case EUIEvent.OnPress:

                break;
            case EUIEvent.OnRelease:

                break;
            case EUIEvent.OnDoubleClick:

                break;
            // OnPopChange has no statements of its own, so it shares the OnPopSelect case and its
            // break.
            case EUIEvent.OnPopChange:


            case EUIEvent.OnPopSelect:

                break;
            case EUIEvent.OnDrag:

                break;
            case EUIEvent.OnDragUnPress:

                break;
        }
    }

    /// <summary>
    /// Orders by name ascending when bzone is true, and descending when it is false.
    /// Equal names compare as 0.
    /// </summary>
    int CompareString(com.game.proto.TeamZoneInfo a,com.game.proto.TeamZoneInfo b)
    {
        if (bzone)
        {
            return string.Compare(a.activeName, b.activeName);
        }
        return string.Compare(b.activeName, a.activeName);
    }

    /// <summary>
    /// Orders by levelMin ascending when blevel is on, and descending when it is off.
    /// Equal values compare as 0.
    /// </summary>
    int CompareLevel(com.game.proto.TeamZoneInfo a, com.game.proto.TeamZoneInfo b)
    {
        if (blevel)
        {
            return a.levelMin.CompareTo(b.levelMin);
        }
        return b.levelMin.CompareTo(a.levelMin);
    }

    /// <summary>
    /// Same pattern as the other comparers, applied to fightMin: ascending while bpower is true,
    /// descending while it is false.
    /// </summary>
    int ComparePower(com.game.proto.TeamZoneInfo a, com.game.proto.TeamZoneInfo b)
    {
        if (bpower)
        {
            return a.fightMin.CompareTo(b.fightMin);
        }
        return b.fightMin.CompareTo(a.fightMin);
    }

    void _OnClick(string btnName)
    {
        // Whatever remains after the findTeam_ prefix is parsed as an int and used as an index
        // into myTeamZoneList, so a remainder such as 03 parses to 3 and selects
        // myTeamZoneList[3]; a remainder that does not parse is logged and selects nothing.
        if (btnName.StartsWith("findTeam_"))
        {
            int index = 0;
            btnName = btnName.Replace("findTeam_", "");
            if(int.TryParse(btnName,out index))
            {
                chooseTeanZoneInfo = myTeamZoneList[index];
            }else{
				Helper.LogError("转型错误:" + btnName);
			}
            // Returning here keeps a row name from reaching the button switch below.
            return;
        }
        switch (btnName)
        {
            case "btn_zone":
                // The flag is flipped before the sort, so each click switches between ascending
                // and descending name order.
                bzone = !bzone;
                // List.Sort reorders the list in place and is not stable, so teams with equal
                // names can swap between clicks; the redraw then reassigns rows by the new indexes
                // and resets the selection to the first team.
                myTeamZoneList.Sort(new Comparison<com.game.proto.TeamZoneInfo>(CompareString));
                ShowTeamZone(myTeamZoneList);
                break;
            case "btn_roll":

                break;
            case "btn_persion":

                break;
            case "btn_level":
                // Each header toggles only its own direction; the other flags keep their state, so
                // returning to a sort resumes from its last direction.
                blevel = !blevel;
                myTeamZoneList.Sort(new Comparison<com.game.proto.TeamZoneInfo>(CompareLevel));
                ShowTeamZone(myTeamZoneList);
                break;
            case "btn_power":
                bpower = !bpower;
                myTeamZoneList.Sort(new Comparison<com.game.proto.TeamZoneInfo>(ComparePower));
                ShowTeamZone(myTeamZoneList);
                break;
            case "btn_leader":

                break;
            case "btn_desc":


                break;
            case "btn_close":
                Hide();
                break;
            case "btn_privateChatLeader":
                // Without a selection, a tip is shown instead of opening chat.
                if (chooseTeanZoneInfo != null)
                {
                    UnitySingleton<UIManager>.Instance.ShowPrivateChat(chooseTeanZoneInfo.playerName);
                }else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720372));
                }
                break;
            // Players below level 58 get a tip, and the method returns before the create panel
            // opens; the same level check guards joining.
            case "btn_createLeader":
                //创建队伍
                //先判断自己等级是否符合
				if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < 58) 
				{
					UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720371));
					return;
				}
                    uiCreateTeamZone._Show();
                break;
            case "btn_joinTeam":
				if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < 58) 
				{
					UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720371));
					return;
				}
                // The request is sent only when a team is selected and carries that entry's
                // teamLeader; with no selection nothing is sent and no tip appears.
                if(chooseTeanZoneInfo != null)
                UnitySingleton<NetManager>.Instance.SendReqAddTeam(chooseTeanZoneInfo.teamLeader);
                break;
            case "btn_find":
                // An empty input shows every team; otherwise only teams whose playerName equals
                // the text exactly.
                ChooseZoneAtLeader(leaderInput.value);
                break;
        }
    }

    int comparetestsore(int a, int b)
    {
        if (a >= b)
            return -1;
        return 1;
    }

    /// <summary>
    /// 显示组队区域
    /// </summary>
    /// <param name="teamZoneList"></param>
    public void ShowTeamZone(List<com.game.proto.TeamZoneInfo> teamZoneList)
    {
        // Hides every pooled row first, so rows left over from a longer earlier list stay hidden.
        CleanGrid();
        // The list is kept by reference, not copied, so the later sorts also reorder the caller's
        // list.
        myTeamZoneList = teamZoneList;
        for (int i = 0; i < teamZoneList.Count; i++)
        {
            AddTeamZone(teamZoneList[i], i);
        }
        uigrid.repositionNow = true;
        // With an empty list the earlier selection is left in place.
        if (teamZoneList.Count > 0)
        {
            chooseTeanZoneInfo = teamZoneList[0];
        }
    }

    /// <summary>
    /// 按区域名称筛选队伍
    /// </summary>
    /// <param name="name"></param>
    public void ChooseZoneAtName(string name)
    {
        if (myTeamZoneList == null)
        {
            return;
        }
        CleanGrid();
        // Each matching entry keeps its full-list index as its slot, so the visible rows can sit
        // in non-adjacent slots while their names still map back to the right entry.
        for (int i = 0; i < myTeamZoneList.Count; i++)
        {
            if (myTeamZoneList[i].activeName.Equals(name) || name.Equals("所有"))
            {
                AddTeamZone(myTeamZoneList[i], i);
            }
        }
        uigrid.repositionNow = true;
        if (myTeamZoneList.Count > 0)
        {
            // The selection moves to the first entry left in view.
            chooseTeanZoneInfo = myTeamZoneList.Find(t => t.activeName.Equals(name) || name.Equals("所有"));
        }
    }
    /// <summary>
    /// Same filter as ChooseZoneAtName but on playerName; the comparison is exact and
    /// case-sensitive, and an empty name matches every entry.
    /// </summary>
    public void ChooseZoneAtLeader(string name)
    {
        if (myTeamZoneList == null)
        {
            return;
        }
        CleanGrid();
        for (int i = 0; i < myTeamZoneList.Count; i++)
        {
            if (myTeamZoneList[i].playerName.Equals(name) || name.Equals(string.Empty))
            {
                AddTeamZone(myTeamZoneList[i], i);
            }
        }
        uigrid.repositionNow = true;
        if (myTeamZoneList.Count > 0)
        {
            // Find returns null when nothing matches, which clears the selection, so chat then
            // shows its tip and join sends nothing.
            chooseTeanZoneInfo = myTeamZoneList.Find(t => t.playerName.Equals(name) || name.Equals(string.Empty));
        }
    }

    /// <summary>
    /// Slot i reuses its pooled row if there is one; otherwise a row is cloned from the prefab,
    /// named after i and appended, so the pool grows to the largest list shown.
    /// </summary>
    void AddTeamZone(com.game.proto.TeamZoneInfo zoneInfo, int i)
    {
        FindTeamItem findTeamItem = null;
        if (i < findTeamItemList.Count)
        {
            findTeamItem = findTeamItemList[i];
        }
        else
        {
            findTeamItem = GameObject.Instantiate<FindTeamItem>(findTeamItemPrefab);
            findTeamItem.transform.name = "findTeam_" + Helper.IntToString(i, 2);
            findTeamItem.transform.parent = uigrid.transform;
            // Position and scale are reset after parenting, so the clone starts at the grid origin
            // at unit scale until the grid lays it out.
            findTeamItem.transform.localPosition = Vector3.zero;
            findTeamItem.transform.localScale = Vector3.one;
            findTeamItemList.Add(findTeamItem);
        }
        findTeamItem.SetData(zoneInfo);
        // Only slot 0 is marked, which matches the callers selecting the first entry.
        if(i == 0)
        {
            findTeamItem.CheckMe();
        }
        findTeamItem.gameObject.SetActive(true);
    }

    void CleanGrid()
    {
        for (int i = 0; i < findTeamItemList.Count; i++)
        {
            findTeamItemList[i].gameObject.SetActive(false);
        }
    }

    public override void Show()
    {
        base.Show();
        // Init runs on every Show but does its work only once; the team list is then requested
        // from the server while a wait indicator is shown.
        Init();
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
        UnitySingleton<NetManager>.Instance.SendReqGetTeamZoneInfos();
    }

    public override void Hide()
    {
        // Rows are hidden before the window hides, so the next Show starts with an empty grid
        // until ShowTeamZone runs again.
        CleanGrid();
        base.Hide();
    }

    public void HideCreateTeamPanel()
    {
        uiCreateTeamZone._Hide();
    }
}
