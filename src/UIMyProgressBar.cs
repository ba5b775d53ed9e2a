using UnityEngine;

/// <summary>
/// Centre-screen progress bar for timed actions such as gathering: it fills over showtime seconds,
/// runs times rounds, and hides itself after the last round.
/// </summary>
public class UIMyProgressBar : MonoBehaviour
{
    UISlider slider;
    UILabel labTip;
    bool bInit = false;

    float showTime = 0f;
    float useTime = 0f;
    int loopTimes = 0;
    bool bShowArms = false;

    /// <summary>
    /// True while the bar is running.
    /// </summary>
    public bool IsShow = false;

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        slider = transform.FindChild("Progress").GetComponent<UISlider>();
        labTip = transform.FindChild("Label_Tip").GetComponent<UILabel>();
    }

    /// <summary>
    /// Starts the bar: strid is the text shown on it, times the number of rounds (at least one).
    /// </summary>
    public void Show(float showtime, int strid, int times, bool bshowarms)
    {
        InitCompent();
        showTime = showtime;
        useTime = 0f;
        loopTimes = times < 1 ? 1 : times;
        bShowArms = bshowarms;
        labTip.text = UnitySingleton<DataManager>.Instance.GetString(strid);
        slider.value = 0f;
        IsShow = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        IsShow = false;
        useTime = 0f;
        loopTimes = 0;
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (!IsShow)
            return;
        useTime += Time.deltaTime;
        if (showTime <= 0f || useTime >= showTime)
        {
            loopTimes--;
            if (loopTimes <= 0)
            {
                Hide();
                return;
            }
            useTime = 0f;
        }
        slider.value = showTime <= 0f ? 1f : useTime / showTime;
    }
}
