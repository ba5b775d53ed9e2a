/*
 * Shows a room's leave countdown text and a live room-lifetime timer that ticks once per second.
 * RoomLifeTime stores the room's end as an absolute server time in seconds, and FixedUpdate turns
 * it back into remaining seconds for the label. When 20 seconds or fewer remain, a refresh-time
 * tip is raised once per Show, with its text picked by scene type. Each public entry point calls
 * InitCompent first, so child lookups happen before any label is touched.
 */
using System;
using UnityEngine;

/// <summary>
/// 房间信息
/// </summary>
public class UIRoomInfo : UIWindow
{
    private bool bInit = false;
    /// <summary>
    /// 离房间倒计时
    /// </summary>
    private UILabel numLab;
    /// <summary>
    /// Both components are looked up in InitCompent but are not otherwise used in this class.
    /// </summary>
    private TweenScale tweenS;
    private Spin spin;

    /// <summary>
    /// 房间倒计时
    /// </summary>
    private UILabel RoomTimeLable;
    /// <summary>
    /// Absolute end time in server seconds, written only through the LifeTime setter.
    /// </summary>
    private long lifetime;
    /// <summary>
    /// 倒计时过程计时器
    /// </summary>
    private float ShowTime = 0;
    /// <summary>
    /// Makes the 20-second tip fire once; Show re-arms it, FixedUpdate clears it.
    /// </summary>
    private bool bCanshowRefTime = true;

    private string tip = string.Empty;
    /// <summary>
    /// 房间生命结束时间
    /// </summary>
    private long LifeTime
    {
        // ServerTime is divided by 1000, so it is treated as milliseconds. Example: server at
        // 1,000,000 ms (1000 s) with lifetime 1060 gives 60 seconds left.
        get { return (lifetime - UnitySingleton<GameApp>.Instance.ServerTime / 1000); }
        // Setting 60 at server time 1000 s stores 1060, so the getter counts down as server time
        // advances.
        set { lifetime = (value + UnitySingleton<GameApp>.Instance.ServerTime / 1000); }
    }

    void InitCompent()
    {
        if (bInit)
            return;

        bInit = true;
        numLab = transform.FindChild("NumLab").GetComponent<UILabel>();

        tweenS = transform.GetComponent<TweenScale>();
        spin = transform.GetComponent<Spin>();
        RoomTimeLable = transform.FindChild("RoomTimeLable").GetComponent<UILabel>();

    }

    public override void Show()
    {
        InitCompent();
        base.Show();
        bCanshowRefTime = true;
    }

    /// <summary>
    /// 设置离倒计时时间
    /// </summary>
    /// <param name="num">时间字符串</param>
    public void SetData(string num)
    {
        InitCompent();

        // An empty string hides the label instead of showing blank text.
        if (num.Equals(string.Empty))
        {
            numLab.gameObject.SetActive(false);
        }
        else
        {
            numLab.gameObject.SetActive(true);
            numLab.text = num;
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// 设置房间生命时间
    /// </summary>
    /// <param name="time">多少秒后离开房间</param>
    public void RoomLifeTime(long time)
    {
        InitCompent();
        // Default tip key; the scene checks below can override it, and scenes not listed keep it.
        tip = UnitySingleton<DataManager>.Instance.GetString(720156);
        // The label is filled at once so the player doesn't wait a second for the first tick.
        RoomTimeLable.text = Helper.Instance.SetLastTimeShow((int)(time), 2);
        LifeTime = time;
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ONEPLAYE||
            UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE)
        {
            tip = UnitySingleton<DataManager>.Instance.GetString(720156);

        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_BLOODSTONE)
        {
            tip = UnitySingleton<DataManager>.Instance.GetString(720278);
        }
    }

    void FixedUpdate()
    {
        ShowTime += Time.fixedDeltaTime;
        // The label refreshes about once per second instead of every fixed step.
        if (ShowTime > 1.0f)
        {
            RoomTimeLable.text = Helper.Instance.SetLastTimeShow((int)(LifeTime), 2);
            ShowTime = 0;
            // Once the remaining time drops to 20 or lower, the tip gets the current remaining
            // seconds.
            if(LifeTime<=20 && bCanshowRefTime)
            {
                UnitySingleton<UIManager>.Instance.ShowRefTimeTip(tip, (int)LifeTime);
                bCanshowRefTime = false;
            }
        }
    }
}
