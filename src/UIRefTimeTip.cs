using UnityEngine;

/// <summary>
/// Top-screen tip that shows a text followed by a count-down in seconds (for example a room's
/// remaining life time) and hides itself when the count reaches zero.
/// </summary>
public class UIRefTimeTip : MonoBehaviour
{
    UILabel labTip;
    bool bInit = false;
    string tipStr = string.Empty;
    float lastTime = 0f;
    float fTime = 1f;

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        labTip = transform.FindChild("Label_Tip").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows str with time seconds left.
    /// </summary>
    public void Show(string str, long time)
    {
        InitCompent();
        tipStr = str;
        lastTime = time;
        fTime = 1f;
        labTip.text = tipStr + MySingleton<Helper>.Instance.SetLastTimeShow(time);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        lastTime = 0f;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes one second off the count for every second of play time.
    /// </summary>
    void FixedUpdate()
    {
        fTime -= Time.deltaTime;
        if (fTime > 0f)
            return;
        fTime += 1f;
        lastTime -= 1f;
        if (lastTime <= 0f)
        {
            Hide();
            return;
        }
        labTip.text = tipStr + MySingleton<Helper>.Instance.SetLastTimeShow((long)lastTime);
    }
}
