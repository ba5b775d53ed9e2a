/*
 * Takes a redeem code typed into the input and sends it to the server trimmed; the input is
 * cleared on each Show.
 */
using UnityEngine;

/// <summary>
/// 兑换CDk 
/// </summary>
public class UICdkReward : UIWindow 
{
    private UIInput input;
    //=========================================
    private bool binit = false;

    private void Init()
    {
        if (binit)
            return;
        binit = true;
        input = transform.FindChild("cdk/Input").GetComponent<UIInput>();
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }
    private void _OnClick(string name)
    {
        if (name.Equals("btn_close"))
        {
            Hide();
        }
        else if (name.Equals("btn_GetCdk"))
        {
            // Empty input sends nothing. The check uses the untrimmed text, while the trimmed text
            // is what gets sent.
            if (input.value != string.Empty)
            {
                UnitySingleton<NetManager>.Instance.SendCdkReward(input.value.Trim());
            }
        }
    }
    public override void Show()
    {
        base.Show();
        Init();
        input.value = string.Empty;
    }
    public override void Hide()
    {
        base.Hide();
    }
}
