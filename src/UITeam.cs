/*
 * Shows the player's current team as a list of rows and sends leave, change-leader and kick
 * requests. Show and UpdateTeam draw rows from DataManager.teamMember via showTeam, reusing pooled
 * ItemTeam instances, and UpdateBtnState then enables the button colliders the player may use.
 * Clicking a row stores its userID in curSelect. The three buttons send that id with a change code
 * through NetManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITeam : UIWindow
{
    BoxCollider outTeamColl, changeLeaderColl, beOutTeamColl;
    UISprite sprBtn1, sprBtn2, sprBtn3;

    bool bInit;
    /// <summary>
    /// Holds the selected row's id, or 0 when nothing is selected.
    /// </summary>
    long curSelect = 0;

    UIGrid grid;
    ItemTeam itemteamPre;

    /// <summary>
    /// itemTeamList is the pool of every row ever made. itemTeamNowList holds the rows shown in the
    /// last draw, in member order, and maps a clicked row name back to its member.
    /// </summary>
    List<ItemTeam> itemTeamList;
    List<ItemTeam> itemTeamNowList;

	void Initcompent()
	{
		if (bInit)
			return;
		bInit = true;
		sprBtn1 = transform.Find("Btn_TakeOutLeader/Background").GetComponent<UISprite>();
		sprBtn2 = transform.Find("Btn_TakeOutTeam/Background").GetComponent<UISprite>();
		sprBtn3 = transform.Find("Btn_OutTeam/Background").GetComponent<UISprite>();

		outTeamColl = transform.FindChild("Btn_OutTeam").GetComponent<BoxCollider>();
		changeLeaderColl = transform.FindChild("Btn_TakeOutLeader").GetComponent<BoxCollider>();
		beOutTeamColl = transform.FindChild("Btn_TakeOutTeam").GetComponent<BoxCollider>();

		grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
        itemteamPre = transform.FindChild("prefab/ItemTeam").GetComponent<ItemTeam>();
        itemTeamList = new List<ItemTeam>();

	}

	public override void Show()
    {
        // When showWindow is already set, Show returns at once, so it does not clear curSelect or
        // redraw.
        if (showWindow)
            return;

        base.Show();
        Initcompent();
        curSelect = 0;
		showTeam();
		UpdateBtnState();
    }

    /// <summary>
    /// 清除grid上的子节点
    /// </summary>
    void CleanGridChild()
    {
        if (itemTeamList == null)
            return;

        for (int i = 0; i < itemTeamList.Count; i++)
        {
            itemTeamList[i].gameObject.SetActive(false);
        }
    }

	void showTeam()
	{
        // With no members nothing is redrawn, so earlier rows and itemTeamNowList stay as they
        // were.
        if (UnitySingleton<DataManager>.Instance.teamMember.Count == 0)
            return;

        // The shared list is sorted in place, so other readers of teamMember see the new order
        // too.
        UnitySingleton<DataManager>.Instance.teamMember.Sort(CompareMemberInfo);

        itemTeamNowList = new List<ItemTeam>();

        // Rows are reused by index and made only when the team is larger than any team before.
        // Rows past the current count are deactivated after the loop.
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.teamMember.Count; i++)
        {
            ItemTeam item;
            if (i < itemTeamList.Count)
            {
                item = itemTeamList[i];
            }
            else
            {
                item = (ItemTeam)Instantiate(itemteamPre);
                // The row's name carries its index, which OnUIEvent parses back to find the row.
                item.transform.name = "itemteam" + Helper.IntToString(i, 2);
                item.transform.parent = grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                itemTeamList.Add(item);
            }

            item.gameObject.SetActive(true);

            item.ShowMember(UnitySingleton<DataManager>.Instance.teamMember[i]);
            itemTeamNowList.Add(item);

        }

        for (int i = itemTeamNowList.Count; i < itemTeamList.Count; i++)
            itemTeamList[i].gameObject.SetActive(false);

        grid.repositionNow = true;
	}

    /// <summary>
    /// Returns 1 whenever right is the main user and -1 otherwise, so the main user's entry is
    /// ordered ahead of the entry it is compared with.
    /// </summary>
    int CompareMemberInfo(com.game.proto.RelationBaseData left, com.game.proto.RelationBaseData right)
    {
        if (right.playerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            return 1;
        return -1;
    }

	public override void Hide()
    {
        base.Hide();
        CleanGridChild();

	}

	public void UpdateTeam()
	{
        if (showWindow)
        {
            Initcompent();
            showTeam();
            UpdateBtnState();
        }
	}

	/// <summary>
	/// All three colliders start disabled. Leaving needs at least one member, and changing leader
	/// or kicking needs the main user to be teamLeaderID. For example, a non-leader in a two-member
	/// team gets only the leave button.
	/// </summary>
	void UpdateBtnState()
    {
        outTeamColl.enabled = false;
        changeLeaderColl.enabled = false;
        beOutTeamColl.enabled = false;

        if (UnitySingleton<DataManager>.Instance.teamMember.Count == 0)
        {
			outTeamColl.enabled = false;
			changeLeaderColl.enabled = false;
			beOutTeamColl.enabled = false;
        }
        else
            outTeamColl.enabled = true;

        if (UnitySingleton<DataManager>.Instance.teamLeaderID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
        {
            changeLeaderColl.enabled = true;
            beOutTeamColl.enabled = true;
        }
        else
        {
            changeLeaderColl.enabled = false;
            beOutTeamColl.enabled = false;
        }
	}

	public void DestroyTeam()
	{
		Initcompent();
        if (showWindow)
        CleanGridChild();
	}

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (name.StartsWith("itemteam"))
        {
            int id = 0;
            string strid = name.Replace("itemteam", string.Empty);

            // int.TryParse accepts leading zeros, so a suffix such as "03" maps to index 3. A
            // suffix that fails to parse, or an index past the shown rows, is ignored.
            if (int.TryParse(strid, out id))
            {
                if (itemTeamNowList.Count > id)
                {
                    // Unchecking the row clears the selection to 0.
                    if (itemTeamNowList[id].IsCheck())
                        curSelect = itemTeamNowList[id].userID;
                    else
                        curSelect = 0;

                    UpdateBtnState();
                }
            }
            return;
        }

        switch (name)
        {
            case "Btn_OutTeam":
                // The codes sent are 1 for the leave button, 3 for the leader button and 2 for the
                // kick button, each with curSelect as the target.
                UnitySingleton<NetManager>.Instance.SendTeamChangeInfo(1, curSelect);
                break;
            case "Btn_TakeOutLeader":
                UnitySingleton<NetManager>.Instance.SendTeamChangeInfo(3, curSelect);
                break;
            case "Btn_TakeOutTeam":
                UnitySingleton<NetManager>.Instance.SendTeamChangeInfo(2, curSelect);
                break;
        }
    }
}
