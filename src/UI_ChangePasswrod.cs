/*
 * Collects the old password, the new one and a repeat of the new one, and forwards a change
 * request to the SDK manager once the checks pass. Show empties all three inputs each time. OK
 * checks that the old and new fields are filled and that the two new entries match, and stops at
 * the first failing check with its tip. Close only hides.
 */
using System;
using UnityEngine;

public class UI_ChangePasswrod : UIWindow
{
    private bool binit;
    private UIInput oldpw, newpw, secondpw;

    private void InitCompent()
    {
        if (binit)
        {
            return;
        }

        binit = true;
        oldpw = transform.FindChild("InputOldPass").GetComponent<UIInput>();
        newpw = transform.FindChild("InputNewPass").GetComponent<UIInput>();
        secondpw = transform.FindChild("InputNewPassAgin").GetComponent<UIInput>();
    }

    public override void Show()
    {
        base.Show();
        // Runs after base.Show, so on the first opening the inputs are found before they are
        // cleared.
        InitCompent();
        oldpw.value = string.Empty;
        newpw.value = string.Empty;
        secondpw.value = string.Empty;
    }

    public override void Hide()
    {
        base.Hide();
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
            return;
        }

        if (name.Equals("btn_ok"))
        {
            // IsNullOrEmpty lets an entry made only of spaces through.
            if (string.IsNullOrEmpty(oldpw.value))
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700456);
                return;
            }

            if (string.IsNullOrEmpty(newpw.value))
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700457);
                return;
            }

            // A confirmation that differs from the new password gets its own tip, and the request
            // is not sent.
            if (!string.Equals(newpw.value, secondpw.value))
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700458);
                return;
            }

            // The tip is shown when the helper returns true for the new password, and the request
            // is not sent.
            if (MySingleton<Helper>.Instance.CheckStrOnlyHaveNumAndEn(newpw.value))
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700464);
                return;
            }

            // The new password is passed first, then the old one. The window closes without
            // waiting for a result.
            UnitySingleton<AllSDKManager>.Instance.ChangePW(newpw.value, oldpw.value);
            Hide();
        }
    }
}
