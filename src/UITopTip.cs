/*
 * Shows one transient tip line that hides itself after about three seconds: ShowTip uses red text
 * over a background, ShowWorldTip yellow text without one. Both restart a scale tween and reset
 * the shared timer.
 */
using UnityEngine;

public class UITopTip : MonoBehaviour
{
    UILabel labTip;
    TweenScale tweenScale;

    string curshowStr = string.Empty;
    float showTime = 3f;
    /// <summary>
    /// Widgets are looked up once, on the first show call.
    /// </summary>
    bool bInit = false;

    GameObject objBg;

    void InitCompent ()
    {
        if(bInit)
        {
            return;
        }

        bInit = true;

        labTip = transform.FindChild("Label_Tip").GetComponent<UILabel>();
        tweenScale = GetComponent<TweenScale>();
        objBg = transform.FindChild("sprBg").gameObject;
    }
    public void ShowTip(string str)
    {
        InitCompent();

        // Text equal to what is still on screen is ignored and does not extend its time; clearing
        // curshowStr on hide lets it show again.
        if (str == curshowStr)
        {
            return;
        }

        this.gameObject.SetActive(true);
        showTime = 3f;
        labTip.text = str;
        labTip.color = Color.red;
        labTip.transform.localScale = new Vector3(1f, 1f, 1f);
        curshowStr = str;

        objBg.SetActive(true);

        tweenScale.ResetToBeginning();
        tweenScale.enabled = true;
    }

    public void ShowWorldTip(string str)
    {
        InitCompent();

        if (str == curshowStr)
        {
            return;
        }

        this.gameObject.SetActive(true);
        showTime = 3f;
        labTip.text = str;
        labTip.color = Color.yellow;
        labTip.transform.localScale = new Vector3(1f, 1f, 1f);
        curshowStr = str;

        objBg.SetActive(false);

        tweenScale.ResetToBeginning();
        tweenScale.enabled = true;
    }

    /// <summary>
    /// Counts down by frame time, then resets to 3 seconds, clears the text and deactivates the
    /// object.
    /// </summary>
    void FixedUpdate ()
    {
        if (showTime <= 0.01f)
        {
            showTime = 3f;
            curshowStr = string.Empty;
            this.gameObject.SetActive(false);
        }
        else
        {
            showTime -= Time.deltaTime;
        }
    }
}
