/********************************************************************
	created:	2015/5/3 
	filename: 	UIWelfare.cs
	
	purpose:	福利UI
*********************************************************************/

using System.Collections.Generic;
using UnityEngine;

public class UIWelfare : UIWindow
{
    UIAchevement uiAchevement;
    UITittleMent uiTittleMent;
    UISevenDayReward uiSevenDayReward;
    UIThirtyDayReward uiThirtyDayReward;
    UIOnlineReward uiOnlineReward;
    UICdkReward uiCdkReward;
    /// <summary>
    /// Each tab toggle is paired with its "bg_push" child, a marker that SetWelfarePush turns on or
    /// off from PushTimerManager flags.
    /// </summary>
    UIToggle AchTog;
    GameObject achPush;
    UIToggle TitleTog;
    GameObject titlePush;
    UIToggle LoginTog;
    GameObject loginPush;
    UIToggle thirtyTog;
    GameObject thirtyPush;
    UIToggle onlineTog;
    GameObject onlinePush;
    /// <summary>
    /// Local position of "uiWelfarePanel/uigrid", captured once in Init and handed to the seven-day
    /// and thirty-day panels when they are shown.
    /// </summary>
    Vector3 oldWelfareTP;

    GameObject btn_cdkObj;

    bool bInit = false;

    /// <summary>
    /// The sub panel currently open. Each Show method hides it before opening the next, so one
    /// tracked panel is visible at a time.
    /// </summary>
    UIWindow CurWindow;

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        uiAchevement = transform.FindChild("ui_achievement").GetComponent<UIAchevement>();
        uiTittleMent = transform.FindChild("ui_Tittle").GetComponent<UITittleMent>();
        uiSevenDayReward = transform.FindChild("ui_SevenDayReward").GetComponent<UISevenDayReward>();
        uiThirtyDayReward = transform.FindChild("ui_ThirtyDayReward").GetComponent<UIThirtyDayReward>();
        uiOnlineReward = transform.FindChild("ui_OnlineReward").GetComponent<UIOnlineReward>();
        uiCdkReward = transform.FindChild("ui_cdkReward").GetComponent<UICdkReward>();

        AchTog = transform.FindChild("Btn_Tittle/btn_Achievement").GetComponent<UIToggle>();
        achPush = AchTog.transform.FindChild("bg_push").gameObject;
        TitleTog = transform.FindChild("Btn_Tittle/btn_Tittle").GetComponent<UIToggle>();
        titlePush = TitleTog.transform.FindChild("bg_push").gameObject;
        LoginTog = transform.FindChild("Btn_Tittle/btn_Login").GetComponent<UIToggle>();
        loginPush = LoginTog.transform.FindChild("bg_push").gameObject;
        thirtyTog = transform.FindChild("Btn_Tittle/btn_Thirty").GetComponent<UIToggle>();
        thirtyPush = thirtyTog.transform.FindChild("bg_push").gameObject;
        onlineTog = transform.FindChild("Btn_Tittle/btn_Online").GetComponent<UIToggle>();
        onlinePush = onlineTog.transform.FindChild("bg_push").gameObject;
        oldWelfareTP = transform.FindChild("uiWelfarePanel/uigrid").transform.localPosition;

        btn_cdkObj = transform.FindChild("Btn_Tittle/btn_cdk").gameObject;
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);

        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
            break;
        }
    }

    //检查成就类型
    public int MathAchType()
    {
        // Returns the first entry of the pending achievement list, or 1 when that list is empty,
        // as the type for the achievement request.
        if (UnitySingleton<PushTimerManager>.Instance.achLestPushList.Count>0)
        {
            return UnitySingleton<PushTimerManager>.Instance.achLestPushList[0];
        }
        return 1;
    }

    /// <summary>
    /// Maps button names to the cases in _OnClick; names not in the table are ignored.
    /// </summary>
    static Dictionary<string, int> qx = new Dictionary<string, int>(8) {
					                        {"btn_Achievement" , 0},
                                            {"btn_Online" ,1},
                                            {"btn_Login" ,2},
                                            {"btn_Tittle" ,3},
                                            {"btn_Deal" ,4},
                                            {"btn_Close" ,5},
                                            {"btn_Thirty" ,6},
                                            {"btn_cdk" ,7},
   																																}
    ;
    private void _OnClick(string name)
    {
        int switchValue2;
        // The null check is needed because Dictionary.TryGetValue throws on a null key.
        if (name != null && qx.TryGetValue(name, out switchValue2))
        {
            switch (switchValue2)
            {
                // The achievement tab only sends a request here; switching to the achievement
                // panel happens in ShowAchieveMentUI.
                case 0:UnitySingleton<NetManager>.Instance.SendReqAchsMessage(MathAchType());break;
                case 1:
                    // The online, login and thirty-day tabs likewise select their toggle and send
                    // a request. Their panels are opened by the Show methods below.
                    onlineTog.value = true;
                    UnitySingleton<NetManager>.Instance.SendReqOnlineWelfareMessage();//转发请求在线
                   break;
                case 2:
                    LoginTog.value = true;
                    UnitySingleton<NetManager>.Instance.SendReqContinuousWelfare(2);
                   break;
                case 3:
                    // The title tab sends no request: it swaps panels locally and records the
                    // title panel as CurWindow.
                    TitleTog.value = true;
                    if (CurWindow != null)
                    {
                        CurWindow.Hide();
                    }
                    uiTittleMent.Show();
                    CurWindow = uiTittleMent;
                   break;
                case 4://成就奖励
                   break;
                case 5:
                    Hide();
                break;
                case 6:
                    thirtyTog.value = true;
                    UnitySingleton<NetManager>.Instance.SendReqAddupWelfareMessage(3);//转发30天请求
                    break;
                // The CDK panel is shown without hiding or replacing CurWindow, so the current tab
                // panel stays open.
                case 7: //cdk奖励
                    uiCdkReward.Show();
                    break;
            }
        }
    }
    //界面称号数据
    public void UpdateTittleUI(com.game.proto.TitleInfo titleInfo)
    {
        // uiTittleMent is only set in Init, so before the first Show this call does nothing.
        if (uiTittleMent != null)
        {
            uiTittleMent.UpdateShowTittle(titleInfo);
        }
    }

    public override void Show()
    {
        base.Show();
        // Init runs after base.Show. The CDK button is then hidden or shown on every Show
        // according to the KEYOff setting.
        Init();

        if (UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.KEYOff)
        {
            btn_cdkObj.SetActive(false);
        }
        else
        {
            btn_cdkObj.SetActive(true);
        }
    }
    public override void Hide()
    {
        base.Hide();
    }

    //显示成就界面
    public void ShowAchieveMentUI(int type)
    {
        // The tab toggle is set and the old panel hidden before the achievement panel is shown and
        // filtered by type.
        AchTog.value = true;
        if (CurWindow != null)
        {
            CurWindow.Hide();
        }
        uiAchevement.Show();
        CurWindow = uiAchevement;
        uiAchevement.ShowAchievementByType(type);
    }
    //完成单个成就时候
    public void UpdateAchItemData(int id)
    {
        // These update calls go straight to their sub panels, which are found in Init, so they
        // expect Show to have run at least once.
        uiAchevement.UpdateAchItem(id);
    }

    //设置成就提示
    public void SetAchTipPush(List<int> achLeftPush)
    {
        uiAchevement.SetAchTipPush(achLeftPush);
    }
    //显示七日奖励
    public void ShowSevenDay()
    {
        if (CurWindow != null)
        {
            CurWindow.Hide();
        }
        CurWindow = uiSevenDayReward;
        uiSevenDayReward.Show();
        uiSevenDayReward.ShowSevenDayReward(oldWelfareTP);
    }
    //更新七日奖励
    public void UpdateSevenDayItem(com.game.proto.OnlineTime onlineTime)
    {
        uiSevenDayReward.UpdateSevenDayItem(onlineTime);
    }

    //三十天签到奖励
    public void ShowThirtyDay()
    {
        if (CurWindow != null)
        {
            CurWindow.Hide();
        }
        CurWindow = uiThirtyDayReward;
        uiThirtyDayReward.Show();
        uiThirtyDayReward.ShowThirtyDayReward(oldWelfareTP);
    }
    //更新三十天签到奖励
    public void UpdateThirtyDayItem(com.game.proto.OnlineTime onlineTime)
    {
        uiThirtyDayReward.UpdateThirtyDayItem(onlineTime);
    }

    //在线时间
    public void ShowOnlineReward(int dayOnlineTime)
    {
        // Show is called first so that Init has run and the push markers exist when SetWelfarePush
        // refreshes them at the end.
        Show();
        onlineTog.value = true;
        if (CurWindow != null)
        {
            CurWindow.Hide();
        }
        CurWindow = uiOnlineReward;
        uiOnlineReward.Show();
        uiOnlineReward.ShowOnlineReward(dayOnlineTime);
        SetWelfarePush();
    }
    /// <summary>
    /// 更新在线时间
    /// </summary>
    /// <param name="onlineTime"></param>
    public void UpdateOnlineItem(com.game.proto.OnlineTime onlineTime)
    {
        uiOnlineReward.UpdateOnlineItem(onlineTime);
    }

    public override EUIType GetUIType()
    {
        return EUIType.WelfareUI;
    }
    //推送提示
    public void SetWelfarePush()
    {
        // Each marker mirrors one PushTimerManager flag; the login tab uses the seven-day flag.
        // This needs Init to have run, because the marker objects are found there.
        onlinePush.SetActive(UnitySingleton<PushTimerManager>.Instance.BOnlinePush);
        loginPush.SetActive(UnitySingleton<PushTimerManager>.Instance.BSevenPush);
        thirtyPush.SetActive(UnitySingleton<PushTimerManager>.Instance.BThirtyPush);
        achPush.SetActive(UnitySingleton<PushTimerManager>.Instance.BAchievePush);
        titlePush.SetActive(UnitySingleton<PushTimerManager>.Instance.BTilePush);
    }
}
