/*
 * Lists round participants as rows in a grid and lets the player ask to join one. UIRoundTeam
 * keeps the list handed to ShowRoundPanel and rebuilds the grid from it each time a tab is
 * clicked, keeping only entries whose teamType matches the tab (0 or 1). Each row is a
 * RoundTeamItem cloned from an in-window template, and its button sends an add-team request
 * carrying that row's player ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// One grid row showing a participant's name, level and power, plus a button whose caption depends
/// on teamType.
/// </summary>
public class RoundTeamItem : UIController
{
    private UILabel labelname;
    private UILabel labellv;
    private UILabel labelpower;
    private UILabel labelBtnlabel;
    /// <summary>
    /// The entry shown by this row; its playerID is what the button click sends.
    /// </summary>
    private com.game.proto.RoundPlayerTeam MyplayerTeam;

    private bool bInit;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labelname = transform.FindChild("labelname").GetComponent<UILabel>();
        labellv = transform.FindChild("labellv").GetComponent<UILabel>();
        labelpower = transform.FindChild("labelpower").GetComponent<UILabel>();
        labelBtnlabel = transform.FindChild("btn_team/label").GetComponent<UILabel>();
    }

    public void SetData(com.game.proto.RoundPlayerTeam playerTeam)
    {
        Init();
        MyplayerTeam = playerTeam;
        labelname.text = playerTeam.playerName;
        labellv.text = playerTeam.playerLv.ToString();
        labelpower.text = playerTeam.playerPower.ToString();
        // Only teamType 0 and 1 set a caption; any other value leaves the label as it was.
        if (playerTeam.teamType == 0)
        {
            labelBtnlabel.text = UnitySingleton<DataManager>.Instance.GetString(720233);
        }
        else if (playerTeam.teamType == 1)
        {
            labelBtnlabel.text = UnitySingleton<DataManager>.Instance.GetString(720234);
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
    private void _OnClick(string name)
    {
        if (name.Equals("btn_team"))
        {
            UnitySingleton<NetManager>.Instance.SendReqAddTeam(MyplayerTeam.playerID);
        }
    }

}


/// <summary>
/// Round participant window with two filter tabs and a close button, backed by the list given to
/// ShowRoundPanel.
/// </summary>
public class UIRoundTeam : UIWindow
{
    private bool bInit;
    private RoundTeamItem roundTeamItemPrefab;
    private UIGrid grid;      //团队成员
    private SpringPosition gridSp;
    private Vector3 gridStarPos;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        // Template row kept under "prefab"; every grid row is a clone of it.
        roundTeamItemPrefab = transform.FindChild("prefab/RoundTeamItem").GetComponent<RoundTeamItem>();
        grid = transform.FindChild("uipanel/grid").GetComponent<UIGrid>();
        gridSp = grid.transform.GetComponent<SpringPosition>();
        // Captured as the grid's starting position but not read again in this class.
        gridStarPos = grid.transform.localPosition;

    }

    /// <summary>
    /// type is compared with teamType: 0 for the player tab, 1 for the team-leader tab. With
    /// entries of types 0, 1, 0 and type 1, one row is built.
    /// </summary>
    public void ShowRoundPlayerOrTeam(List<com.game.proto.RoundPlayerTeam> roundPlayerTeamList, int type)
    {
        CleanGridData();
        for (int i = 0; i < roundPlayerTeamList.Count; i++)
        {
            if (roundPlayerTeamList[i].teamType != type)
                continue;
            RoundTeamItem item = GameObject.Instantiate(roundTeamItemPrefab);
            item.transform.parent = grid.transform;
            // Makes the clone visible even if the template is kept inactive.
            item.gameObject.SetActive(true);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.SetData(roundPlayerTeamList[i]);
        }
        // Asks the grid to lay out the new rows.
        grid.repositionNow = true;
    }

    void CleanGridData()
    {
        for (int i = 0; i < grid.transform.childCount; ++i)
        {
            // Unity destroys objects at the end of the frame, so the children still count here.
            GameObject.Destroy(grid.transform.GetChild(i).gameObject);
        }
        // Detaching the children at once removes the old rows before the new ones are added, so
        // the grid's layout pass ignores them.
        grid.transform.DetachChildren();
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
    private void _OnClick(string name)
    {
        if (name.Equals("btn_roundPlayer"))
        {
            ShowRoundPlayerOrTeam(MyroundPlayerTeamList, 0);
        }
        else if (name.Equals("btn_roundTeamLeader"))
        {
            ShowRoundPlayerOrTeam(MyroundPlayerTeamList, 1);
        }
        else if (name.Equals("btn_close"))
        {
            Hide();
        }
    }

    private List<com.game.proto.RoundPlayerTeam> MyroundPlayerTeamList;
    /// <summary>
    /// Show runs first so Init has found the grid before the list is drawn, and the player tab
    /// (type 0) is the default.
    /// </summary>
    public void ShowRoundPanel(List<com.game.proto.RoundPlayerTeam> roundPlayerTeamList)
    {
        Show();
        MyroundPlayerTeamList = roundPlayerTeamList;
        ShowRoundPlayerOrTeam(MyroundPlayerTeamList, 0);
    }


    public override void Show()
    {
        base.Show();
        Init();
    }
    public override void Hide()
    {
        base.Hide();
        
    }




}
