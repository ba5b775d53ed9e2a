/*
 * Registration window with an id field and two password fields. Show empties all three; the
 * register button requires both passwords to be non-empty and equal, then ReigsterUser requires a
 * non-empty id and password, shows the server wait indicator, clears GameApp's fast login flag and
 * starts UILogin's HTTP registration coroutine. The return button switches back to the login UI of
 * type 0.
 */
using UnityEngine;

public class UIReg : UIWindow
{
    #region MemberVariable
    private bool bInit = false;
    private UIInput inputid;
    private UIInput inputkey;
    private UIInput inputkeyagin;
    private UILogin uiLogin;
    #endregion
    #region UnityAPI
    #endregion
    /// <summary>
    /// Composite format template of JSON name/value pairs with eight placeholders; items 4, 5 and 7
    /// are written without quotes, so they take numbers.
    /// </summary>
    private string reigsterStr = "\"name\":\"{0}\",\"passwd\":\"{1}\",\"nickname\":\"{2}\",\"mobile_num\":\"{3}\",\"age\":{4},\"sexuality\":{5},\"brithday\":\"{6}\",\"regtype\":{7},";
    #region PublicAPI
    public void InitCompnent()
    {
        if (bInit)
            return;
        bInit = true;
        inputid = transform.FindChild("Left/Input_ID").GetComponent<UIInput>();
        inputkey = transform.FindChild("Left/Input_Key").GetComponent<UIInput>();
        inputkeyagin = transform.FindChild("Left/Input_KeyAgin").GetComponent<UIInput>();
        // UILogin is looked up on a sibling object named Login under the same parent.
        uiLogin = transform.parent.FindChild("Login").GetComponent<UILogin>();
    }

    bool CheckInput()
    {
        return MySingleton<Helper>.Instance.CheckStrOnlyHaveNumAndEn(inputid.value)
            && MySingleton<Helper>.Instance.CheckStrOnlyHaveNumAndEn(inputkey.value)
            && MySingleton<Helper>.Instance.CheckStrOnlyHaveNumAndEn(inputkeyagin.value);
    }

    bool CheckKeyEquals()
    {
        if(string.IsNullOrEmpty(inputkey.value) || string.IsNullOrEmpty(inputkeyagin.value))
        {
            UIManager.Instance.CreateTip(true, 700465);
            return false;
        }

        if (inputkey.value.Equals(inputkeyagin.value))
            return true;
        UIManager.Instance.CreateTip(true, 700458);
        return false;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "btn_GameReg":
                if (CheckKeyEquals())
                    ReigsterUser(inputid.value, inputkey.value);
                break;
            case "btn_RegReturn":
                UIManager.Instance.ShowLoginUIByType(0);
                break;
        }
    }

    public void ReigsterUser(string username,string password)
    {
        if(string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
        {
            UIManager.Instance.CreateTip(true, 700416);
            return;
        }
        UIManager.Instance.ShowServerWait(true);
        GameApp.Instance.bFastLogin = false;
        SendLoginServer(username, password);
    }

    public void SendLoginServer(string username, string password)
    {
        // The coroutine runs on this component, so deactivating this window stops it.
        StartCoroutine(uiLogin.SendHttpReginRequest(username,password));
    }
   
    public override void Show()
    {
        base.Show();
        // InitCompnent must come before the fields are emptied, since the inputs are only found
        // there.
        InitCompnent();
        inputid.value = string.Empty;
        inputkey.value = string.Empty;
        inputkeyagin.value = string.Empty;
    }

    public override void Hide()
    {
        base.Hide();
    }
    #endregion
}
