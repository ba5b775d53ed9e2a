/*
 * Shows a waiting indicator and, for timed types, counts down. When the countdown ends it
 * re-enables buying. During a reconnect it shows a tip based on the attempt count and logs out at
 * the maximum. Otherwise it shows a timeout tip, then either returns to the login view in the
 * login scene or resets the game net state.
 */
using UnityEngine;

public class UIWaitServer : MonoBehaviour
{
    private float UseTime;
    private bool IsShow;
    private bool TimeGo;
    private int showType;
    private UILabel label;

    public void ShowInType(int type)
    {
        label = transform.FindChild("Lab").GetComponent<UILabel>();
        label.text = UnitySingleton<DataManager>.Instance.GetString(720043);
        // While a type 3 wait is showing, further calls only reset the label. They are ignored
        // until Hide clears showType.
        if (showType == 3)
        {
            return;
        }

        showType = type;
        switch (type)
        {
            case 0:
                UseTime = 30f;
                TimeGo = true;
                break;
            case 1:
                UseTime = 10f;
                TimeGo = true;
                break;
            case 2:
                TimeGo = false;
                // Type 2 has no countdown and stays until Hide. Unlisted types keep the previous
                // TimeGo and UseTime.
                break;
            case 3:
                UseTime = 5f;
                TimeGo = true;
                break;
            case 4:
                UseTime = 30;
                TimeGo=true;
                break;
            case 5:
                 label.text =UnitySingleton<DataManager>.Instance.GetString(720044);
                UseTime = 10f;
                TimeGo = true;
                break;
        }

        gameObject.SetActive(true);
        IsShow = true;
    }

    public void Hide()
    {
        IsShow = false;
        showType = 0;
        gameObject.SetActive(false);
    }

    private void FixedUpdate()
    {
        if (TimeGo)
        {
            // Inside FixedUpdate, Unity reports Time.deltaTime as the fixed step, so the countdown
            // runs in seconds.
            UseTime -= Time.deltaTime;
            if (UseTime <= 0)
            {
                // 可再次购买
                UnitySingleton<AllSDKManager>.Instance.CanBuy = true;
                if (UnitySingleton<NetManager>.Instance.bReConnet)
                {
                    if (UnitySingleton<NetManager>.Instance.reConnetNum>=UnitySingleton<NetManager>.Instance.reConnetMaxNum)
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700272);
                        UnitySingleton<AllSDKManager>.Instance.LoginOut();
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
                    }

                    Hide();
                    return;
                }

                // Type 5 ends without the timeout tip.
                if (showType!=5) {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700272);
                }
             
                Hide();
                // In the login scene the net connection is closed and the login controller shows
                // view 7. Elsewhere the game net state goes back to Null.
                if (UnitySingleton<SceneManager>.Instance.CurrentScene == "LoginScene")
                {
                    UILoginController doc = GameObject.FindGameObjectWithTag("UIRoot").GetComponent<UILoginController>();
                    if (doc != null)
                    {
                        UnitySingleton<NetManager>.Instance.Quit();
                        doc.ShowByType(7);
                    }

                    return;
                }

                UnitySingleton<NetManager>.Instance.GetGameNet().State = NetState.Null;
            }
        }
    }
}
