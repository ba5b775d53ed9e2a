/// <summary>
/// Shows meditation progress: elapsed time, expected exp and lilian rewards, and the costs of the
/// x2 and x4 claim buttons, refreshed once a second while open. Show finds widgets once, caches the
/// player's level and top level, and parses the money reward config into button captions and
/// per-unit costs. It then runs SetMeditation and schedules it every second, and Hide cancels that
/// schedule. Clicks send start, stop or claim requests with a multiplier of 1, 2 or 4. Closing
/// while still meditating opens the tip window.
/// </summary>
public class UIMeditation : UIWindow 
{
    private UISlider meditationSlider;
    private UILabel meditationExp;
    private UILabel meditationLilian;
    private UILabel[] ReUesLabels;
    private UILabel meditationTime;
    private UISprite[] XSprs;
    private UILabel[] XLabels;
    private UILabel StarOrStopMeditationLabel;
    /// <summary>
    /// These are the per-unit costs of the x2 and x4 buttons, filled by GetMoneyReward.
    /// </summary>
    private int[] moreRewards = new int[2];
    private int MainPlayerLV;
    private int MainPlayerTopLv;

    private bool bInit;

    private int GetExpReward(float Minute)
    {
        // With function 58 open, a player below top level 40 gets 1790 exp per minute; otherwise
        // the rate is top level times 50, so top level 60 for 10 minutes gives 30000. Without it,
        // 5% of the next level's exp is spread over 720 minutes, so a need of 144000 gives 10 per
        // minute.
        if (UnitySingleton<DataManager>.Instance.FunctionCanUseNoTip(58))
        {
            if (MainPlayerTopLv < 40)
            {
                return (int)(1790 * Minute);
            }
            else
            {
                return (int)(MainPlayerTopLv * 50 * Minute);
            }
        }
        else
        {
            // Division runs in floating point, so small exp values still give a share before
            // Minute is applied.
            return (int)(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNextLvNeedExp() * 5 / 100.0 / 720 * Minute);
        }
    }
    private int GetLiLianReward(float Minute)
    {
        // Lilian is level x 1.01 x 0.15 per minute, truncated. Level 50 for 10 minutes gives
        // 50.5*0.15*10 = 75.75, shown as 75.
        return (int)((MainPlayerLV + 0.01f * MainPlayerLV) * 0.15f * Minute);
    }

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        meditationSlider = transform.FindChild("MeditationBar").GetComponent<UISlider>();
        meditationExp = transform.FindChild("MeditationReward/label_exp").GetComponent<UILabel>();
        meditationLilian = transform.FindChild("MeditationReward/label_lilian").GetComponent<UILabel>();
        meditationTime = transform.FindChild("MeditationBar/label_time").GetComponent<UILabel>();
        XSprs = new UISprite[2];
        XLabels = new UILabel[2];
        ReUesLabels = new UILabel[2];
        ReUesLabels[0] = transform.FindChild("btn/btn_X2Exp/labelgold").GetComponent<UILabel>();
        ReUesLabels[1] = transform.FindChild("btn/btn_X4Exp/labeltickt").GetComponent<UILabel>();
        XSprs[0] = transform.FindChild("btn/btn_X2Exp/bg_gold").GetComponent<UISprite>();
        XSprs[1] = transform.FindChild("btn/btn_X4Exp/bg_tickt").GetComponent<UISprite>();
        XLabels[0] = transform.FindChild("btn/btn_X2Exp/label").GetComponent<UILabel>();
        XLabels[1] = transform.FindChild("btn/btn_X4Exp/label").GetComponent<UILabel>();
        StarOrStopMeditationLabel = transform.FindChild("btn/btn_Meditation/label").GetComponent<UILabel>();
    }
    
    private void SetMeditation()
    {
        SetBtnData();
        // Seconds earned since the stored timer are the number of passed intervals times the
        // interval length.
        int i = UnitySingleton<DataManager>.Instance.MeditationNumAll * UnitySingleton<DataManager>.Instance.Meditationinfo.Intervaltime;
        int temp = UnitySingleton<DataManager>.Instance.MeditationTimers + i;
        // 43200 seconds is the cap, and i is cut to what still fits under it. A stored 43000 plus
        // 600 gives temp 43200 and i 200.
        if (temp > 43200)
        {
            temp = 43200;
            i = 43200 - UnitySingleton<DataManager>.Instance.MeditationTimers;
        }
        meditationTime.text = MySingleton<Helper>.Instance.SecondToStrTime(temp / 60);
        // i / 60 is integer division, so partial minutes earn nothing. The configured rewards for
        // ids 34052 and 34051 are added on top.
        meditationExp.text = (GetExpReward(i / 60) + UnitySingleton<DataManager>.Instance.GerMeditationReward(34052)).ToString();
        meditationLilian.text = (GetLiLianReward(i / 60) + UnitySingleton<DataManager>.Instance.GerMeditationReward(34051)).ToString();

        // 2*60*60*6 equals 43200, so the bar is full exactly at the cap.
        meditationSlider.value = temp / (2 * 60 * 60.0f * 6);
        // The x2 cost is one unit per full minute, and the x4 cost is one unit per started 10
        // minutes. So 25 minutes charges 3 units, and 30 minutes also charges 3.
        ReUesLabels[0].text = ((temp / 60) * moreRewards[0]).ToString();
        int a = (temp / 60) % 10;
        if (a != 0)
        {
            a = 1 + (temp / 60) / 10;
        }
        else
        {
            a = (temp / 60) / 10;
        }
        ReUesLabels[1].text = (a * moreRewards[1]).ToString();
    }



    private void GetMoneyReward()
    {
        try
        {
            // Entries are split by ';', each as text,id=amount, and entry i fills button i. A
            // third entry indexes past the two-element arrays, throws and is logged after the
            // first two have been applied.
            string[] tmp = UnitySingleton<DataManager>.Instance.Meditationinfo.MoneyReward.Split(';');
            for (int i = 0; i < tmp.Length; i++)
            {
                string[] tmp1 = tmp[i].Split(',');
                for (int j = 0; j < tmp1.Length; j++)
                {
                    // The button caption is string 720194 + i, filled with the entry's first part.
                    XLabels[i].text = string.Format(UnitySingleton<DataManager>.Instance.GetString(720194 + i), tmp1[0]);
                    string[] tmp2 = tmp1[1].Split('=');
                    ReUesLabels[i].text = tmp2[1];
                    int a = 0;
                    // If the amount is not an integer, the cost from before stays.
                    if (int.TryParse(tmp2[1], out a))
                    {
                        moreRewards[i] = a;
                    }
                    // The currency id picks the icon. Any other id leaves the sprite as it was and
                    // logs an error.
                    if (tmp2[0] == "34053")
                    {
                        XSprs[i].spriteName = "ZB_diamond";
                    }
                    else if (tmp2[0] == "34050")
                    {
                        XSprs[i].spriteName = "ZB_gold";
                    }
                    else 
                    {
                        Helper.LogError("出现问题*********");
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Helper.LogError("解析出现问题****"+ ex.ToString());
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
        switch (name)
        {
            case "btn_close":
                {
                    Hide();
                    // Closing during meditation swaps this window for the smaller tip window.
                    if (UnitySingleton<DataManager>.Instance.IsMeditation)
                    {
                        UnitySingleton<UIManager>.Instance.ShowMeditationTip();
                    }
                }
                break;
            case "btn_X1Exp"://领取
                {
                    UnitySingleton<NetManager>.Instance.SendReqGetMeditationRawardMessage(1);
                }
                break;
            case "btn_Meditation":
                {
                    if (UnitySingleton<DataManager>.Instance.IsMeditation)
                    {
                        UnitySingleton<NetManager>.Instance.SendReqStopMeditation();
                    }
                    else
                    {
                        UnitySingleton<NetManager>.Instance.SendReqStartMeditationMessage();
                    }
                }
                break;
            case "btn_X2Exp"://领取
                {
                    UnitySingleton<NetManager>.Instance.SendReqGetMeditationRawardMessage(2);
                }
                break;
            case "btn_X4Exp"://领取
                {
                    UnitySingleton<NetManager>.Instance.SendReqGetMeditationRawardMessage(4);
                }
                break;
        }
    }
    public override void Show()
    {
        base.Show();
        gameObject.SetActive(true);
        Init();
        MainPlayerLV = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        MainPlayerTopLv = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TopLevel;
        // This must run before SetMeditation, which overwrites these labels with costs computed
        // from moreRewards.
        GetMoneyReward();
        SetMeditation();
        // Calls SetMeditationInfo by name at once and then every second, so the string must match
        // the method name below.
        InvokeRepeating("SetMeditationInfo", 0, 1);
    }
    public override void Hide()
    {
        base.Hide();
        gameObject.SetActive(false);
        CancelInvoke("SetMeditationInfo");
    }
    public void SetBtnData()
    {
        // Caption key 720193 shows when the player is not meditating, and 720198 while meditating.
        StarOrStopMeditationLabel.text = (UnitySingleton<DataManager>.Instance.IsMeditation == false) ? UnitySingleton<DataManager>.Instance.GetString(720193) : UnitySingleton<DataManager>.Instance.GetString(720198);
    }

    void SetMeditationInfo()
    {
        SetMeditation();
    }

    public void UpdateMeditationInfo()
    {
        SetMeditation();
    }
}
