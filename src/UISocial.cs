/*
 * Hosts a social window whose tabs switch between friend, blacklist, team and foe panels.
 * InitCompent finds the four tab toggles and four panel components once. Show opens on the friend
 * tab, and OnUIEvent shows the chosen panel and hides the other three. The public Update, Add,
 * Delete and team methods forward changes to the matching panel. showType records the active tab:
 * 1 is friend, 3 blacklist, 4 team, 5 foe, and 0 means hidden.
 */
using UnityEngine;

public class UISocial : UIWindow
{
    UIToggle checkFriend;
    UIToggle checkBlack;
    UIToggle checkTeam;
    UIToggle checkFoe;

    public UIFriend uiFrend;
    public UIBlack uiBlack;
    public UIFoe uiFoe;
    public UITeam uiTeam;

    int showType;
    bool bInit;

    /// <summary>
    /// Turns on the toggle for the current showType. Values with no case, such as 0, change
    /// nothing.
    /// </summary>
    void CheckCur()
    {
        switch (showType)
        {
            case 1:
                checkFriend.value = true;
                break;
            case 3:
                checkBlack.value = true;
                break;
            case 4:
                checkTeam.value = true;
                break;
            case 5:
                checkFoe.value = true;
                break;
        }
    }

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;

        checkFriend = transform.Find("CheckBox_Social/Btn_Friend").GetComponent<UIToggle>();
        checkBlack = transform.Find("CheckBox_Social/Btn_BlackList").GetComponent<UIToggle>();
        checkTeam = transform.Find("CheckBox_Social/Btn_Team").GetComponent<UIToggle>();
		checkFoe = transform.Find("CheckBox_Social/Btn_Foe").GetComponent<UIToggle>();

        uiFrend = transform.FindChild("UIFrend").GetComponent<UIFriend>();
        uiBlack = transform.FindChild("UIBlack").GetComponent<UIBlack>();
        uiTeam = transform.FindChild("UITeam").GetComponent<UITeam>();
		uiFoe = transform.FindChild("UIFoe").GetComponent<UIFoe>();
    }

	/// <summary>
	/// Builds the references without showing the window.
	/// </summary>
	public void Init()
	{
		InitCompent();
	}

    public override void Show()
    {
        InitCompent();

        base.Show();
        // Showing always resets to the friend tab and sets its toggle, whatever tab was active
        // before.
        showType = 1;

        checkFriend.value = true;
        uiFrend.Show();
    }

    /// <summary>
    /// Hide closes the blacklist, team and foe panels but does not call Hide on the friend panel.
    /// </summary>
    public override void Hide()
    {
        showType = 0;
        uiBlack.Hide();
        uiTeam.Hide();
		uiFoe.Hide();
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_Friend":
                // Each tab returns early when it is already active, so repeated clicks do not show
                // its panel again.
                if (showType == 1)
                    return;
                showType = 1;
                uiFrend.Show();
                uiBlack.Hide();
                uiTeam.Hide();
				uiFoe.Hide();
                break;
            case "Btn_Team":
                if (showType == 4)
                    return;
                showType = 4;
                uiFrend.Hide();
                uiBlack.Hide();
				uiFoe.Hide();
                uiTeam.Show();
                break;
            case "Btn_BlackList":
                if (showType == 3)
                    return;
                showType = 3;
                uiBlack.Show();
                uiFrend.Hide();
                uiTeam.Hide();
				uiFoe.Hide();
                break;
			case "Btn_Foe":
				if (showType == 5)
					return;
				showType = 5;
                uiBlack.Hide();
                uiFrend.Hide();
                uiTeam.Hide();
                uiFoe.Show();
				break;
        }
    }

    public void UpdateRelation(int type)
    {
        // Each forwarding method calls InitCompent first, so it can run before the window was ever
        // shown.
        InitCompent();

        // A type of 1 is friends, 2 is the blacklist and any other value is the foe list.
        // AddRelation and DeleteRelation use the same mapping.
        if (type == 1)
        {
            uiFrend.UpDateInfo();
        }
        else if(type == 2)
        {
            uiBlack.UpDateInfo();
        }
        else
        {
			uiFoe.UpDateInfo();
        }
    }

    public void AddRelation(int type)
    {
        InitCompent();

        if (type == 1)
        {
            uiFrend.AddFrend();
        }
        else if (type == 2)
        {
            uiBlack.AddBlack();
        }
        else
        {
            uiFoe.AddFoe();
        }
    }
    
    //移除关系
    public void DeleteRelation(int type)
    {
        InitCompent();

        if (type == 1)
        {
            uiFrend.DeletFrend();
        }
        else if (type == 2)
        {
            uiBlack.DeletBlack();
        }
        else
        {
            uiFoe.DeletFoe();
        }
    }

    public void UpdateTeam()
    {
        InitCompent();
        uiTeam.UpdateTeam();
    }

    public void TeamDestroy()
    {
        InitCompent();
        uiTeam.DestroyTeam();
    }

    /// <summary>
    /// Leaving the team is handled like any team change, by redrawing the team panel.
    /// </summary>
    public void OutTeam()
    {
        InitCompent();
        uiTeam.UpdateTeam();
    }
}
