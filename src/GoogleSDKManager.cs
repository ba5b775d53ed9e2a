/*
 * Wraps Google Play sign-in and in-app purchase calls made through static library classes, and
 * sends recharge requests to the game server. A purchase runs in order. First, SendRechargeMsg
 * with amount, activity and product name stores those values and queries that product.
 * PurchaseProduct then buys the stored product under a server order id, which SaveCode later uses
 * as its key. Finally, SendRechargeMsg without arguments builds a JSON record from the stored
 * amount and activity and sends it over the game connection. All this state lives in one lazily
 * created instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Authentication;
using com.game.proto;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;


public class GoogleSDKManager
{
    private static GoogleSDKManager googlesdkmanager=null;

    /// <summary>
    /// Creates the single instance on first access and returns that same instance afterwards.
    /// </summary>
    public static GoogleSDKManager Instance
    {
        get
        {
            if (googlesdkmanager == null)
            {
                googlesdkmanager = new GoogleSDKManager();
                return googlesdkmanager;
            }
            return googlesdkmanager;
        }
    }

    private static UnityEngine.AndroidJavaObject TrackingCode;

  
    private string BuyJosn = "\"platform\":\"{0}\",\"type\":{1},\"rmb\":{2},\"others\":\"{3}\",\"hid\":{4}";


    /// <summary>
    /// Amount stored by SendRechargeMsg; it is sent multiplied by 10 as rmb.
    /// </summary>
    private int RechargeNum;

    private int activeid;

    /// <summary>
    /// Order id from the last PurchaseProduct call, used as the key in SaveCode.
    /// </summary>
    private string OrDerID=string.Empty;

    /// <summary>
    /// Product name stored by SendRechargeMsg; while it is empty, PurchaseProduct does nothing.
    /// </summary>
    private string mypurchasename = string.Empty;

    public void InitGooglePay()
    {
    }

    public void LoginGoogle()
    {
        Prime31.PlayGameServices.authenticate();
    }

    public void SingOut()
    {
        Prime31.PlayGameServices.signOut();
    }

    /// <summary>
    /// Gets the play services auth token and runs LoginMyServer on the GameApp instance, because
    /// this plain class cannot start coroutines itself.
    /// </summary>
    public void LoginServer()
    {
        string idtoken = Prime31.PlayGameServices.getAuthToken(null);

        UnitySingleton<GameApp>.Instance.StartCoroutine(LoginMyServer(idtoken));
    }

   

    System.Collections.IEnumerator LoginMyServer(string token)
    {
        yield break;

    }

    /// <summary>
    /// Queries every appcommodity name in ChargemoneyOnlyPay in one call. A null or empty list
    /// sends no query and shows no wait screen.
    /// </summary>
    public void QueryInventory()
    {
        if (UnitySingleton<DataManager>.Instance.ChargemoneyOnlyPay != null)
        {
            if (UnitySingleton<DataManager>.Instance.ChargemoneyOnlyPay.Count != 0)
            {
                string[] shoppings = new string[UnitySingleton<DataManager>.Instance.ChargemoneyOnlyPay.Count];

                for (int i = 0; i < UnitySingleton<DataManager>.Instance.ChargemoneyOnlyPay.Count; i++)
                {
                    shoppings[i] = UnitySingleton<DataManager>.Instance.ChargemoneyOnlyPay[i].appcommodity;
                }

                Prime31.GoogleIAB.queryInventory(shoppings);

                UnitySingleton<UIManager>.Instance.ShowServerWait(true,6);
            }
        }
        
    }

    public void QueryInventory(string shopname)
    {
        string[] shoppings =
            {
                shopname
            };

        Prime31.GoogleIAB.queryInventory(shoppings);
    }

    public void PurchaseProduct  (string orderid)
    {
        if (!string.IsNullOrEmpty(mypurchasename))
        {
            OrDerID = orderid;
            UnitySingleton<UIManager>.Instance.ShowServerWait(true,6);
            Prime31.GoogleIAB.purchaseProduct(mypurchasename, orderid);
        }

    }


    /// <summary>
    /// 发送充值协议
    /// </summary>
    public void SendRechargeMsg(int buynum, int Activeid, string purchasename)
    {
        Helper.LogError.Invoke("充值活动ID:" + Activeid + "   充值费用:" + buynum);
        RechargeNum = buynum;

        activeid = Activeid;

        mypurchasename = purchasename;

        UnitySingleton<UIManager>.Instance.ShowServerWait(true);

        TestLog.Log("请求产品名称："+purchasename);

        QueryInventory(purchasename);
    }


    public void SendRechargeMsg()
    {
        ReqRechargeMessage msg = new ReqRechargeMessage();

        // Example: RechargeNum 6 and activeid 3 give {"platform":"<platform
        // id>","type":1,"rmb":60,"others":"","hid":3}.
        msg.rechargeInfo = "{" + "\"platform\":\"" + UnitySingleton<AllSDKManager>.Instance.GetPlatFormID() +"\"" +",\"type\":" + 1 +",\"rmb\":" + RechargeNum * 10 +",\"others\":" + "\""+string.Empty +"\""+",\"hid\":" + activeid +"}";

        TestLog.Log("发送充值信息  " + msg.rechargeInfo);
        // The message is serialized with its own msgID before sending.
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int) msg.msgID));
    }

    public string GetCurPuechasename()
    {
        return mypurchasename;
    }
    /// <summary>
    /// 消耗商品
    /// </summary>
    /// <param name="productID"></param>
    public void ConsumeProduct(string productID)
    {

        Prime31.GoogleIAB.consumeProduct(productID);
    }

    public void ConsumeCurProduct()
    {
        Prime31.GoogleIAB.consumeProduct(mypurchasename);
    }
    public void SaveCode(string code)
    {
        PayCodeManager.Instance.SaveCode(OrDerID, code);
    }
    public void ConsumeProducts()
    {
    }

    public void InitTC()
    {
    }

    public void SetPayEvent()
    {
    }

    public void SetAppMaRegisterEvent(long PlayerID)
    {
      
    }

    public void SetAppMaIAPEvent(int money)
    {
        
    }

    public void CheckIAP(string IapData)
    {
    }
}
