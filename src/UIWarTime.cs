/*
 * In-battle overlay that counts down the remaining battle time and shows both sides' kill counts
 * by polling DataManager each frame. Update runs two separate timers: the clock refreshes once a
 * second and the kill labels twice a second. Btn_WarInfo opens the ranking window when UIManager
 * returns one.
 */
using UnityEngine;
using System;

public class UIWarTime : UIWindow
{
    UILabel TimeLabel;
    UILabel AKillLabel;
    UILabel BKillLabel;
    int lasttime = 0;

    bool bInit = false;
    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            TimeLabel = transform.FindChild("TimeLabel").GetComponent<UILabel>();
            AKillLabel = transform.FindChild("AKillLabel").GetComponent<UILabel>();
            BKillLabel = transform.FindChild("BKillLabel").GetComponent<UILabel>();
        }
    }
    /// <summary>
    /// Both timers count down by Time.deltaTime and are reset to their period when they reach zero.
    /// </summary>
    float cooltime = 1.0f;
    float cooltime2 = 0.5f;
    void Update()
    {
        cooltime -= Time.deltaTime;
        cooltime2 -= Time.deltaTime;
        if (cooltime <= 0.0f)
        {
            cooltime = 1.0f;
            // Remaining time is WarLastTime minus the server time elapsed since WarStartTime,
            // divided by 1000 for display; a total of 600000 with 150000 elapsed shows 450.
            lasttime = 
                UnitySingleton<DataManager>.Instance.WarLastTime - 
                (int)(UnitySingleton<GameApp>.Instance.ServerTime - UnitySingleton<DataManager>.Instance.WarStartTime);
            TimeLabel.text = MySingleton<Helper>.Instance.WarTime(lasttime/1000);
        }

        if (cooltime2 <= 0.0f)
        {
            cooltime2 = 0.5f;
             ChangeKillNum();
        }
    }

    void ChangeKillNum()
    {
        AKillLabel.text = UnitySingleton<DataManager>.Instance.AGroupSkillNum.ToString();
        BKillLabel.text = UnitySingleton<DataManager>.Instance.BGroupSkillNum.ToString();
    }

    public override void Show()
    {
        base.Show();
        InitCompent();
        // Show formats the full duration with a different helper; the first timed Update replaces
        // it with the elapsed-adjusted value within a second.
        TimeLabel.text = MySingleton<Helper>.Instance.CheckCoolTime(UnitySingleton<DataManager>.Instance.WarLastTime/1000);
        ChangeKillNum();
    }
    public override void Hide()
    {
        base.Hide();
    }

    #region UIEvent
    public override void OnUIEvent(string name, EUIEvent envent) // 按钮响应事件
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                 if (name.Equals("Btn_WarInfo"))
                 {
                     if (UnitySingleton<UIManager>.Instance.GetUIWarRankInfo() != null)
                     {
                         UnitySingleton<UIManager>.Instance.GetUIWarRankInfo().Show();
                     }
                 }

                break;
            default:
                break;
        }
    }
    #endregion
}
