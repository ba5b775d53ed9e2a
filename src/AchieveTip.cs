/*
 * Displays an achievement tip: SetData activates the object, fills its icon and labels and
 * restarts the timer; Update hides it after three seconds, and a click hides it sooner.
 */
using UnityEngine;
public class AchieveTip : MonoBehaviour
{
    UISprite icon;
    UISprite iconBg;
    UILabel label_ach;
    UILabel labelTiaojian;
    bool myBLink;
    bool bInit = false;
    float showTime = 0;

    void Init()
    {
        if (bInit) return;
        bInit = false;
        icon = transform.FindChild("good/icon").GetComponent<UISprite>();
        iconBg = transform.FindChild("good/iconbg").GetComponent<UISprite>();
        label_ach = transform.FindChild("labelAch").GetComponent<UILabel>();
        labelTiaojian = transform.FindChild("label").GetComponent<UILabel>();
    }

    public void SetData(string iconName, string labelAch, string desc,bool bLink)
    {
        gameObject.SetActive(true);
        Init();
        icon.spriteName = iconName;
        label_ach.text = labelAch;
        labelTiaojian.text = desc;
        myBLink = bLink;
        // Zeroing here restarts the three-second countdown when a new tip arrives while one is
        // still showing.
        showTime = 0;
    }

    void OnClick()
    {
        if (myBLink)
        {
            // Only tips set with bLink true send this request, with argument 1, before the tip
            // hides.
            UnitySingleton<NetManager>.Instance.SendReqAchsMessage(1);
        }
        gameObject.SetActive(false);
    }

    void Update()
    {
        showTime += Time.deltaTime;
        if(showTime >= 3f)
        {
            gameObject.SetActive(false);
        }
    }
}
