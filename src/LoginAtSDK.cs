using UnityEngine;

/// <summary>
/// The login page of the login scene (ShowByType(7)): the platform login. When the platform SDK
/// logs in itself (AllSDKManager.bCanLogin) the page starts the SDK login and waits for its answer
/// (SDKLoginCallBack); otherwise the player logs in with the game's own account screen
/// (ShowByType(0)).
/// </summary>
public class LoginAtSDK : UIWindow
{
    public override void Show()
    {
        base.Show();
        if (UnitySingleton<AllSDKManager>.Instance.bCanLogin)
        {
            UnitySingleton<AllSDKManager>.Instance.Login();
        }
        else
        {
            UILoginController controller = GetComponentInParent<UILoginController>();
            if (controller != null)
            {
                controller.ShowByType(0);
            }
        }
    }

    /// <summary>
    /// The SDK's answer, "channel,account[,token]" (AllSDKManager.GetLoginReturn puts channel 0 in
    /// front when the SDK gives none): the account logs in to the login server like the account
    /// screen does, with the token as its password.
    /// </summary>
    public void SDKLoginCallBack(string callbackInfo)
    {
        if (string.IsNullOrEmpty(callbackInfo))
        {
            return;
        }
        string[] strarr = callbackInfo.Split(',');
        if (strarr.Length < 2 || string.IsNullOrEmpty(strarr[1]))
        {
            Helper.LogError("SDK login answer not understood: " + callbackInfo);
            return;
        }
        UnitySingleton<AllSDKManager>.Instance.SetChannelAtSDK(strarr[0]);
        UILoginController controller = GetComponentInParent<UILoginController>();
        if (controller == null || controller.uiLogin == null)
        {
            return;
        }
        string token = strarr.Length > 2 ? strarr[2] : string.Empty;
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
        controller.uiLogin.SendLoginServer(strarr[1], token);
    }
}
