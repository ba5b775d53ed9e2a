/*
 * Drives a UILabel in two modes: InitData(int, int) shows a fixed text plus a number, while
 * InitData(float, int) starts a countdown that FixedUpdate lowers once per second and that
 * deactivates the object at zero. The text is always the looked-up string followed by the number
 * or the Helper-formatted remaining time.
 */
using UnityEngine;

public class UICountDown : MonoBehaviour
{
    UILabel labShowText;

    bool bInit = false;

    private float totalTime = 0.0f;

    private float useTime = 0.0f;

    string str = string.Empty;             //时间字符串

    /// <summary>
    /// Time left until the next tick; InitData leaves it as is, so it carries over between
    /// countdowns.
    /// </summary>
    float fTime = 1.0f;

    bool bInDuplicate = false;

    private bool bSub = true;              //记录倒计时是否同步

    void InitCompent()
    {
        if (bInit == true)
            return;

        labShowText = GetComponent<UILabel>();
    }

    public void InitData(int num,int strID)
    {
        InitCompent();

        this.gameObject.SetActive(true);

        // Stops FixedUpdate from ticking, so the fixed number stays on screen.
        bSub = false;
        str = DataManager.Instance.GetString(strID);
        labShowText.text = str + num.ToString(); 
    }

    public void InitData(float tTime,int stID)
    {
        InitCompent();

        bSub = true;                //允许FixUpdate读秒

        totalTime = tTime;

        useTime = tTime;            

        str = DataManager.Instance.GetString(stID);

        labShowText.text = str + MySingleton<Helper>.Instance.SetLastTimeShow((int)useTime);

        if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ONEPLAYE
            ||SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE)
        {
            bInDuplicate = true;
        }

        this.gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        if(bSub ==true)
        {
            // fTime drains by the time step on each call; only once it falls under 0.01 does a
            // call refill it by one second and go on to tick, so the label changes about once a
            // second.
            if( fTime < 0.01f)
            {
                fTime +=1.0f;
            }
            else
            {
                fTime -= Time.deltaTime;
                return;
            }

            // Example: starting at 3 the label shows 3, then 2, then 1; the tick that brings
            // useTime to 0 stops the countdown and hides the object.
            useTime  = useTime - 1.0f;

            if (useTime >= 0.01f)
            {
                labShowText.text = str + MySingleton<Helper>.Instance.SetLastTimeShow((int)useTime);
                if(bInDuplicate == true && useTime <=5.0f)
                {
                    bInDuplicate = false;
                }
            }
            else                
            {                
                bSub = false;
                this.gameObject.SetActive(false);
            }
        }
    }
}
