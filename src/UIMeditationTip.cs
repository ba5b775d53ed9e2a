/// <summary>
/// Shows a small meditation panel with elapsed time and expected exp and lilian, refreshed every
/// second while open, and plays effect 274 at the player's bind point 3. Its reward formulas are
/// the same as in the main meditation window. The get button opens that window. Close stops the
/// panel and its refresh, while Hide also removes the effect.
/// </summary>
public class UIMeditationTip : UIWindow 
{
    private UILabel meditationTime;
    private UILabel meditationExp;
    private UILabel meditationLilian;
    private int meditationtime;
    private int MainPlayerLV;
    private int MainPlayerTopLv;
 
   private bool bInit;
    private int GetExpReward(float Minute)
    {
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
            return (int)(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNextLvNeedExp() * 5 / 100.0 / 720 * Minute);
        }
    }
    private int GetLiLianReward(float Minute)
    {
        return (int)((MainPlayerLV + 0.01f * MainPlayerLV) * 0.15f * Minute);
    }
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        meditationTime = transform.FindChild("time/label_time").GetComponent<UILabel>();
        meditationExp = transform.FindChild("exp/label_exp").GetComponent<UILabel>();
        meditationLilian = transform.FindChild("lilian/label_lilian").GetComponent<UILabel>();
    }

    public void SetMeditationData()
    {
        int a = UnitySingleton<DataManager>.Instance.MeditationNumAll * UnitySingleton<DataManager>.Instance.Meditationinfo.Intervaltime;
        meditationtime = UnitySingleton<DataManager>.Instance.MeditationTimers + a;
        // At or past 43200 seconds the interval part is set to zero, so only the fixed rewards for
        // 34052 and 34051 show. The main window instead keeps the part that fits under the cap.
        if (meditationtime >= 43200)
        {
            meditationtime = 43200;
            a = 0;
        }
        meditationTime.text = MySingleton<Helper>.Instance.SecondToStrTime(meditationtime / 60);
        meditationExp.text = (GetExpReward(a / 60) + UnitySingleton<DataManager>.Instance.GerMeditationReward(34052)).ToString();
        meditationLilian.text = (GetLiLianReward(a / 60) + UnitySingleton<DataManager>.Instance.GerMeditationReward(34051)).ToString();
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
        // This opens the main window but leaves this panel open, since the switch below handles
        // only close.
        if (name.Equals("btn_Get"))
        {
            UnitySingleton<UIManager>.Instance.ShowMeditation();
        }
        switch (name)
        {
            case "btn_Close":
                // Only the panel and its refresh stop; effect 274 stays on the player until
                // meditation ends and Hide is called.
                base.Hide();
                CancelInvoke("SetMeditationInfo");
                break;
            default:
                break;
        }

    }

    public override void Show()
    {
        base.Show();
        Init();
        MainPlayerLV = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        MainPlayerTopLv = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TopLevel;
        // SetMeditationInfo is called by name right away and then once a second until it is
        // canceled.
        InvokeRepeating("SetMeditationInfo", 0, 1);
        EffectManager.Instance.PlayServerEffect(274L, 0, 274, PlayerManager.Instance.GetMainPlayer().GetBindPos(3).position, 1000000000, 0, true, false);
    }
    public override void Hide()
    {
        base.Hide();
        CancelInvoke("SetMeditationInfo");
        // Removes the effect with the same id 274 that Show created.
        EffectManager.Instance.DestoryServerEffect(274L);
    }

    void SetMeditationInfo()
    {
        SetMeditationData();
    }

    public void UpdateMeditationTipInfo()
    {
        SetMeditationData();
    }
}
