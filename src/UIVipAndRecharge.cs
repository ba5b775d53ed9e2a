/*
 * Switches between a VIP tab (UIVip) and a payment tab (UIPayMoney) inside one window. curtype
 * holds the shown tab, with 0 meaning none. ShowByType hides the old tab and shows the new one,
 * and does nothing when asked for the tab already shown. The VIP info message has to be stored
 * through SetExpInfo before the VIP tab opens, because ShowByType hands it on to UIVip.SetExpInfo.
 */
using UnityEngine;
using com.game;
public class UIVipAndRecharge : UIWindow
{
    private const int VipType = 1;
    private const int PayType = 2;
    UIVip uiVip;
    UIPayMoney uiPayMoney;
    UIToggle viptoggle;
    UIToggle paytoggle;
    bool bInit = false;
    private com.game.proto.ResVIPInfoMessage VIPInfo;
    private int curtype = 0;
    private void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            uiVip = transform.FindChild("UIVip").GetComponent<UIVip>();
            uiPayMoney = transform.FindChild("UIPay").GetComponent<UIPayMoney>();
            viptoggle = transform.FindChild("Buttons/CheckVip").GetComponent<UIToggle>();
            paytoggle = transform.FindChild("Buttons/CheckPay").GetComponent<UIToggle>();
        }
    }
    /// <summary>
    /// Opening the window normally selects the VIP toggle and tab.
    /// </summary>
    public override void Show()
    {
        base.Show();
        InitCompent();
        viptoggle.value = true;
        ShowByType(VipType);
    }
    public override void Hide()
    {
        uiVip.Hide();
        if (uiPayMoney.showWindow)
        {
            uiPayMoney.Hide();
        }
        // Resetting curtype makes the next Show re-show the VIP tab instead of returning early.
        curtype = 0;
        base.Hide();
    }
    /// <summary>
    /// Example: with curtype 1, asking for 2 hides UIVip and shows UIPayMoney.
    /// </summary>
    public void ShowByType(int _type)
    {
        if (_type == curtype)
        {
            return;
        }
        HideByType(curtype);
        curtype = _type;
        switch (_type)
        {
            case VipType:
                uiVip.Show();
                uiVip.SetExpInfo(VIPInfo);
                break;
            case PayType:
                uiPayMoney.Show();
                break;
        }
    }
    public void HideByType(int _type)
    {
        switch (_type)
        {
            case VipType:
                uiVip.Hide();
                break;
            case PayType:
                uiPayMoney.Hide();
                break;
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIPayMoney;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _Oncilck(name);
                }
                break;
        }
    }
    private void _Oncilck(string oname)
    {
        switch (oname)
        {
            case "Close":
                Hide();
                break;
            case "CheckVip":
                ShowByType(VipType);
                break;
            case "CheckPay":
                ShowByType(PayType);
                break;
        }
    }

    public void SetExpInfo(com.game.proto.ResVIPInfoMessage msg)
    {
        VIPInfo = msg;
    }
    public void UpBetnShow()
    {
        if (uiVip != null)
        {
            uiVip.UpBetnShow();
        }
    }
    /// <summary>
    /// Opens the window directly on the payment tab.
    /// </summary>
    public void ShowPayMoneny()
    {
        base.Show();
        InitCompent();
        paytoggle.value = true;
        ShowByType(PayType);
    }
    /// <summary>
    /// Updates are forwarded only while the payment panel is visible.
    /// </summary>
    public void UpDataPayShow(Chargemoney item)
    {
        if (uiPayMoney!=null)
        {
            if(uiPayMoney.showWindow)
            {
                uiPayMoney.UpdateChargemoney(item);
            }
        }
    }
    public void UpDataVipShow()
    {
        if(uiPayMoney != null)
        {
            if (uiPayMoney.showWindow)
            {
                uiPayMoney.setVip();
            }
        }
    }
}
