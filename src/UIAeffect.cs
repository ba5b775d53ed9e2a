/*
 * Animates four progress bars that fill from empty to full over half of the requested time and
 * then drain back to empty over the other half, then hide the window. ShowEffect must be called
 * first: it finds the bars once, resets the timers and shows the window, and FixedUpdate then
 * advances the animation each physics step.
 */
using UnityEngine;
using com.game.proto;

public class UIAeffect : UIWindow
{
    bool bInit = false;

    UISlider[] uiSlider = new UISlider[4];

    void InitCompent()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;

        for (int i = 0; i < 4; i++)
        {
            string num = (i + 1).ToString();
            uiSlider[i] = transform.FindChild("ProgressBar" + num).GetComponent<UISlider>();
        }
    }

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }

    float maxtime = 0;
    float showtime = 0;
    float retime = 0;

    public void ShowEffect(float nTime)
    {
        InitCompent();
        // Each phase gets half of nTime; for example, nTime 3 fills over 1.5 s and drains over 1.5
        // s.
        maxtime = nTime / 2;
        showtime = 0;
        retime = 0;
        for (int i = 0; i < 4; i++)
        {
            uiSlider[i].value = 0;
        }
        Show();
    }

    void FixedUpdate()
    {
        showtime += Time.fixedDeltaTime;
        if ( showtime - Time.fixedDeltaTime < maxtime)
        {
            for (int i = 0; i < 4; i++)
            {
                uiSlider[i].value = Mathf.Min(showtime / maxtime, 1f);
            }
            if (uiSlider[0].value > 0.99f)
            {
                // A full bar starts the drain phase.
                retime = maxtime;
            }
        }
        if (retime>0)
        {
            retime -= Time.fixedDeltaTime;
            for (int i = 0; i < 4; i++)
            {
                uiSlider[i].value = retime / maxtime;
            }
        }
        if (retime < 0)
        {
            Hide();
        }
    }
}
