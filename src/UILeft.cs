/*
 * Left-side HUD window that passes quest-tracking and team updates to a child quest-track
 * component and, when shown, picks which child panels are visible from the current scene type.
 * Child references are looked up once by InitCompent. Only ShowDemon, ShowMonster, ShowworldBoss
 * and Show call it, so the other quest methods need one of these to have run first. Team methods
 * do nothing while the window is hidden.
 */
using UnityEngine;

public class UILeft : UIWindow
{
    private UIQuestTrack uiQuestTrack;
    private UIWarTime uiWarTime;
    private Transform TradeWar;
    /// <summary>
    /// Set on the first InitCompent call so the child lookups by name run only once per instance.
    /// </summary>
    private bool bInit;

    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            uiQuestTrack = transform.Find("UITaskAndTeam").GetComponent<UIQuestTrack>();
            uiWarTime = transform.FindChild("UIWarTime").GetComponent<UIWarTime>();
            TradeWar = transform.FindChild("TradeWar");
        }
    }

    //---------------------------------------------------------------------------
    // Lolua Used API
    //---------------------------------------------------------------------------

    public void ShowDemon(bool bShow)
    {
        InitCompent();
        uiQuestTrack.ShowDemon(bShow);
    }

    /** 任务更新(-----当视野内的npc发生变化时调用----) */
    public void ShowQuestTrack()
    {
        // Does not call InitCompent, so it needs an earlier Show or ShowDemon-style call to have
        // set uiQuestTrack.
        uiQuestTrack.showQuest();
    }
    /** 完成任务时，跳转直本身任务页面*/
    public void FoceShowQuest()
    {
        uiQuestTrack.SetQuestTrackOut();
    }
    /* * 更新任务追踪 */
    public void QuestTrackUpdate(int qID, int gID)
    {
        uiQuestTrack.UpdateTrack(qID, gID);
    }
    /* 接受任务 增加引导*/
    public void QuestTrackAdd(Quest quest)
    {
        uiQuestTrack.addTrack(quest, true);
    }
    /* 丢弃任务 */
    public void RepositionTabTrack()
    {
        // The only quest method that checks for null, so it does nothing before the component is
        // initialized.
        if (uiQuestTrack != null)
        {
            uiQuestTrack.RepositionTabTrack();
        }
    }
    /* 完成任务 */
    public void QuestTrackDel(int qID, int gID)
    {
        uiQuestTrack.delTrack(qID, gID);
    }
    /** 队伍解散 */
    public void TeamDestroy()
    {
        // Team changes that arrive while the window is hidden are dropped, not queued.
        if (showWindow)
        {
            uiQuestTrack.TeamDestroy();
        }
    }
    /** 队员离开 */
    public void OutTeam(long uID)
    {
        if (showWindow)
        {
            uiQuestTrack.DelTeamMember(uID);
        }
    }
    /** 更新队伍 */
    public void UpdateTeam()
    {
        if (showWindow)
        {
            uiQuestTrack.updateTeamInfo();
        }
    }

    ///增加队伍
    public void AddTeam(com.game.proto.RelationBaseData mem)
    {
        if (showWindow)
        {
            uiQuestTrack.addTeam(mem);
        }
    }

    // 怪物猎人相关接口
    public void UpdateMonster()
    {

    }

    public void ShowMonster()
    {
        InitCompent();
        // Deactivates the whole quest-track GameObject instead of calling its Hide method.
        uiQuestTrack.gameObject.SetActive(false);
    }

    //--------------------- 世界BOSS
    public void ShowworldBoss()
    {
        InitCompent();
		uiQuestTrack.gameObject.SetActive(false);
	}

    //---------------------------------------------------------------------------
    // 系统相关
    //---------------------------------------------------------------------------
    public override void Show()
    {
        base.Show();
        InitCompent();
        // Must come after InitCompent, because CheUIShow uses all three child references.
        CheUIShow();
    }

    void CheUIShow()
    {
        // Sets the default layout first: quest tracker shown, war timer hidden, TradeWar panel
        // off. Each scene branch then changes only what differs, and scene types not listed keep
        // this default.
        uiQuestTrack.Show();
        uiWarTime.Hide();
        TradeWar.gameObject.SetActive(false);
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
        {
            uiQuestTrack.Hide();
            uiWarTime.Show();
        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
        {
            uiQuestTrack.Hide();
            TradeWar.gameObject.SetActive(true);
        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
        {
            uiQuestTrack.Hide();
            Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
            if (player != null)
            {
                player.UpdateNameColor("", 10);
            }
        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.MAP_WAIGUO)
        {
            if (UnitySingleton<DataManager>.Instance.CityWarSign)
            {
                // Only shown when the sign-up flag is set; nothing in this class hides it again.
                UnitySingleton<UIManager>.Instance.ShowJoinCityWarButton();
            }
        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
        {
            uiQuestTrack.Hide();
            TradeWar.gameObject.SetActive(true);
        } 
        
    }

    public override void OnUIEvent(string name, EUIEvent _event)
    {
        // Only the "Btn_WarInfo" name is handled; other names and the _event value are ignored.
        switch (name)  
        {
            case "Btn_WarInfo":
                TradeWarBroad tradeWarBroad = UnitySingleton<UIManager>.Instance.GetTradeWarBroad();
                if (tradeWarBroad != null)
                    tradeWarBroad.Show();
                break;
        }
    }
}
