/*
 * Connects the game's SDK calls to an Android Java activity. Call, run from InitSDK, fetches the
 * activity object through a static Java method and stores it. Login, logout, game info, payment
 * and the Facebook calls then pass their data to named methods on that object. The platform ID,
 * app ID and platform name are fixed constants.
 */
using UnityEngine;

public class AndTPGameEnSdkManager : SDkInterface
{
    const int platformID = 410;
    const string appID = "YOUR_APP_ID";
    const string platName = "tp";

    const int priceRate = 1;
    /// <summary>
    /// Stays null until Call has run, so every forwarding method needs InitSDK to come first.
    /// </summary>
    UnityEngine.AndroidJavaObject mainactivityObj;

    public AndTPGameEnSdkManager()
    {
    }

    override public void Call()
    {
        // The using block disposes only the Java class handle; the activity object it returns is
        // kept in the field.
        using (AndroidJavaClass JC = new AndroidJavaClass("com.bravevan.wohnew.MainActivity"))
        {
            mainactivityObj = JC.CallStatic<AndroidJavaObject>("GetActivityInstance");
        }
    }

    override public void InitSDK()
    {
        // The base setup runs before the Java activity is looked up.
        base.InitSDK();

        Call();
    }
    override public void Login()
    {
        base.Login();

        mainactivityObj.Call("LoginGame");
    }
    override public void LoginOut()
    {
        base.LoginOut();

        mainactivityObj.Call("LogoutGame");
    }
    override public void ShowToolsBar()
    {
    }
    override public string GetAppID()
    {
        return appID;
    }
    override public int GetPlatFormID()
    {
        return platformID;
    }
    override public string GetPlatName()
    {
        return platName;
    }
    /// <summary>
    /// 设置游戏内角色信息，充值需要这些信息, 发送服务器产生订单的时候调用。
    /// </summary>
    /// <param name="serverid"></param>
    /// <param name="roleid"></param>
    override public void SetGameInfo(string serverid, string roleid)
    {
        // Forwards server and role IDs to the activity so the payment side can tie orders to the
        // character.
        mainactivityObj.Call("SetGameInfo",serverid, roleid);
    }
    override public void Buy(int activeId, string oderid)
    {
        // Looks up the price row for the activity ID and turns it into the five string arguments
        // PaySDK takes.
        Chargemoney money = UnitySingleton<DataManager>.Instance.GetChargemoneyItemFromId(activeId);
        string OrderID = oderid;
        // money is divided by 100, so a value of 499 is sent as "4.99".
        string Amount = (money.money / 100f).ToString();
        // No space is added, so a qDiamond of 60 gives "60Diamonds".
        string ItemName = money.qDiamond + "Diamonds";
        string ItemId = money.appcommodity;
        string Desc = string.Empty;
        mainactivityObj.Call("PaySDK", OrderID, Amount, ItemName, ItemId, Desc);
    }
    override public void AddStatistics(long roleid, string roleName, int roleLevel, int zoneId, string zoneName, string gradename)
    {
    }

    override public void StartForFaceBook()
    {
        base.StartForFaceBook();

        mainactivityObj.Call("GetFBActivity");

    }

    override public void GetFaceBookActivityInfo()
    {
        base.GetFaceBookActivityInfo();

        mainactivityObj.Call("GetFBActivityNum");
    }
}
