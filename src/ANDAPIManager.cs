/*
 * Builds encrypted JSON requests that sign a player in to the ObsaRix backend and fetch a payment
 * order from it, and keeps the results for later readers. LoginToObsaRix starts the HttpToObsaRix
 * coroutine. That coroutine joins a third-party fragment, a game fragment and a terminal fragment
 * into one JSON object, encrypts it through GetEncodeStr and posts it with an appid field. When
 * errcode is 0 it stores the returned token and reports to UIManager. ReqOderID reuses that token
 * and the cached terminal fragment to request an order, leaving the order id and callback URL for
 * the getters, so a login has to finish before an order request has both filled in.
 */
using System;
using System.Text;
using System.Collections;
using System.Security.Cryptography;
using System.Net.Sockets;
using UnityEngine;
using System.Collections.Generic;


public class ANDAPIManager
{
    #region 青檬 与SDK无关的接口参数 系统参数 终端参数 游戏参数
    /// <summary>
    /// Game fragment, which starts and ends with a comma so it can sit between the third-party
    /// fragment and the terminal fragment in one object; gid is unquoted, so {1} has to format as a
    /// number.
    /// </summary>
    private const string SystemGame = ",\"fr\":\"{0}\",\"gid\":{1},";
    /// <summary>
    /// Terminal fragment: net_type and carrier are unquoted and so come out as JSON numbers, while
    /// the rest are strings. It has no trailing comma, so it must be the last piece before the
    /// closing brace.
    /// </summary>
    private const string SystemTerminal = "\"mac\":\"{0}\",\"idfa\":\"{1}\",\"udid\":\"{2}\",\"ip\":\"{3}\",\"os_type\":\"{4}\",\"os_version\":\"{5}\",\"net_type\":{6},\"carrier\":{7},\"device\":\"{8}\"";
    //第三方信息 通过SDK获取
    private const string thridPlatFormType = "\"third_platform_type\":\"{0}\",\"third_platform_token\":";
    /// <summary>
    /// Body of the third_platform_token object, wrapped in braces by HttpToObsaRix. For example
    /// platform 3, game "g", token "t" and uid "u" give
    /// "third_platform_type":"3","third_platform_token":{"gameid":"g","token":"t","username":"u"}.
    /// </summary>
    private const string thridPlatFormToken = "\"gameid\":\"{0}\",\"token\":\"{1}\",\"username\":\"{2}\"";
    //拼接要通过一个SDK的json参数
    private const string thridPlatFormTokenAtOneSDk = "\"sdk\":\"{0}\",\"app\":\"{1}\",\"uin\":\"{2}\",\"sess\":\"{3}\"";

    //拼接易接那边的token参数
    private const string thridPlatFormTokenAtYYB = "\"gameId\":\"{0}\",\"channel\":\"{1}\",\"userId\":\"{2}\",\"sid\":\"{3}\",\"ext\":\"{4}\",\"version\":\"{5}\"";

    #endregion

    /// <summary>
    /// Shared instance, created on the first Instance() call, so login results stay visible to
    /// later order requests.
    /// </summary>
    static private ANDAPIManager andApiManager;
    /// <summary>
    /// Key used by GetEncodeStr. Its UTF-8 bytes become the cipher key, so its byte length must be
    /// a valid AES size (16, 24 or 32).
    /// </summary>
    private string AES_128 = "YOUR_AES128_KEY!";
    //SDK固定参数
    private string _SystemGame = string.Empty;
    /// <summary>
    /// Filled by HttpToObsaRix and reused unchanged by ReqOderID; it stays empty until a login
    /// request has run.
    /// </summary>
    private string _SystemTerminal = string.Empty;
    private string _thridPlatForm = string.Empty;


    /// <summary>
    /// Set from the login response when errcode is 0, and sent as the token of every order request.
    /// </summary>
    private string obsarixToken = string.Empty;
    /// <summary>
    /// "-1" marks a failed order request; PlayerRechargeNeedObsaRixOrder treats "-1", null and
    /// empty as failure.
    /// </summary>
    private string qmOrderID = string.Empty;
    private string callbackUrl = string.Empty;

    private string accessKey = string.Empty;
    //订单编号
    private string orderNumber = string.Empty;

    //先获取青檬订单
    private string PayInfoJson = "\"token\": \"{0}\",\"goods_id\": {1},\"goods_name\": \"{2}\",\"goods_quantity\": {3},\"goods_price\": {4},\"pay_amount\": {5},\"pay_type\":{6},\"cpbox\":\"{7}\",\"gatewayname\": \"{8}\",";
    /// <summary>
    /// gid, gsid and grid are unquoted numbers. The trailing comma lets the terminal fragment
    /// follow directly.
    /// </summary>
    private string PayUserInfoJson = "\"gid\": {0},\"gsid\": {1},\"grid\": {2},";

    /// <summary>
    /// Appended to the configured ApiUrl to form the login endpoint.
    /// </summary>
    private static string loginUrl = "/api/user/signin/third";

    public static ANDAPIManager Instance()
    {
        if (andApiManager == null)
        {
            andApiManager = new ANDAPIManager();
        }
        return andApiManager;
    }

    public ANDAPIManager()
    {

    }

    //系统终端参数

    private string GetSystemInfo()
    {
        // Device values come from fields on AllSDKManager that its setter callbacks fill. idfa is
        // always sent empty and os_type is fixed to Android.
        string Version = AllSDKManager.Instance.MyVersion;
        int netType = AllSDKManager.Instance.MyNetType;
        int carrierType = AllSDKManager.Instance.MyCarrierType;
        string deviceName = AllSDKManager.Instance.MyDeviceName;
        string MAC = AllSDKManager.Instance.MyMAC;
        string deviceID = AllSDKManager.Instance.MyDeviceID;
        string systemType = "Android";
        string ip = AllSDKManager.Instance.MyDeviceIP;
        string systemInfo = string.Format(SystemTerminal, MAC, string.Empty, deviceID, ip, systemType, Version, netType, carrierType, deviceName);
        return systemInfo;
    }

    /// <summary>
    /// Same as GetSystemInfo, except that the device id comes from Helper.DeviceID instead of
    /// AllSDKManager.MyDeviceID.
    /// </summary>
    private string GetSystemInfoYiJie()
    {
        string Version = AllSDKManager.Instance.MyVersion;
        int netType = AllSDKManager.Instance.MyNetType;
        int carrierType = AllSDKManager.Instance.MyCarrierType;
        string deviceName = AllSDKManager.Instance.MyDeviceName;
        string MAC = AllSDKManager.Instance.MyMAC;
        string deviceID = Helper.DeviceID;
        string systemType = "Android";
        string ip = AllSDKManager.Instance.MyDeviceIP;
        string systemInfo = string.Format(SystemTerminal, MAC, string.Empty, deviceID, ip, systemType, Version, netType, carrierType, deviceName);
        return systemInfo;
    }
    /// <summary>
    /// 青檬登陆接口
    /// </summary>
    public void LoginToObsaRix(int qingPlatForm, string gameID, string uid, string token)
    {
        // This class is not a MonoBehaviour, so the coroutine runs on AllSDKManager. The call
        // returns at once, and the result arrives later through UIManager.SDKLoginCallBack.
        AllSDKManager.Instance.StartCoroutine(HttpToObsaRix(qingPlatForm, gameID, uid, token));
    }


    /// <summary>
    /// 发送HttpWebRequest请求 处理 青檬SDK与公司后台通信
    /// </summary>
    /// <param name="qingPlatForm">青檬平台</param>
    /// <param name="gameID">青檬游戏ID</param>
    /// <param name="uid">远程登陆，回掉的userID</param>
    /// <param name="token">sdk 登录与SDK平台通信 返回的token</param>
    private IEnumerator HttpToObsaRix(int qingPlatForm, string gameID, string uid, string token)
    {
       
        string url = GameApp.Instance.Gameconfigure.ApiInfo.ApiUrl + loginUrl;
        _thridPlatForm = string.Format(thridPlatFormType, qingPlatForm) + "{" +
                         string.Format(thridPlatFormToken, gameID, token, uid) + "}";

        _SystemTerminal = GetSystemInfo();
        _SystemGame = string.Format(SystemGame, AllSDKManager.Instance.GetFR(), GameApp.Instance.Gameconfigure.ApiInfo.AppID);
        // The order of the pieces matters: the third-party part ends with "}", SystemGame supplies
        // the commas on both sides, and the terminal part closes the object, e.g.
        // {"third_platform_type":"3",...{...},"fr":"Default","gid":7,"mac":...}.
        string param = "{" + _thridPlatForm + _SystemGame + _SystemTerminal + "}";
        Helper.LogError.Invoke("处理青檬登陆URL:" + url);
        WWWForm form = new WWWForm();
        form.AddField("appid", AllSDKManager.Instance.GetQingAppID());
        // appid is sent as plain text, while param carries the Base64 ciphertext of the whole JSON
        // object.
        form.AddField("param",GetEncodeStr(param));
        WWW _www = new WWW(url, form);
        yield return _www;
        // A transport error is only logged here; obsarixToken keeps its previous value.
        if (_www.error != null)
        {
            Helper.LogError.Invoke("青檬登陆异常:"+_www.error);
        }
        else
        {

            Helper.LogError.Invoke("青檬返回的loginToken已收到");
            // If the body does not decode to a Hashtable, table is null, and the indexing below
            // throws into the catch block.
            Hashtable table = MyJson.jsonDecode(_www.text) as Hashtable;
            try
            {
                int code = -1;
                int.TryParse(table["errcode"] as string, out code);
                if (code == 0)
                {
                    // The token is kept for ReqOderID. The UI receives "0,<token>", the same
                    // channel-first shape that GetLoginReturn produces.
                    obsarixToken = table["token"] as string;
                    //调用登陆成功接口,

                    UIManager.Instance.SDKLoginCallBack("0,"+obsarixToken);
                }
                else
                {
                    Helper.LogError.Invoke("青檬登陆接口返回数据异常");
                }
            }
            catch (Exception e)
            {
                
                Helper.LogError.Invoke( "青檬返回参数异常"+e);
            }

        }


    }


    #region 加解密与Base64编码
    /// <summary>
    /// AES对称加密 需要的KEy偏移值
    /// </summary>
    /// <param name="toEncrypt"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public string Encrypt(string toEncrypt, string key)
    {
        // The key bytes come straight from UTF-8, so a key of the wrong length makes the Key
        // assignment throw.
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
        byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        // ECB with PKCS7 uses no IV and pads the input to a multiple of 16 bytes: a 40-byte JSON
        // becomes 48 bytes, which is 64 Base64 characters.
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }
    //解密
    public static string Decrypt(string toDecrypt, string key)
    {
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
        // The input must be Base64 text made by Encrypt with the same key. Bad Base64 throws
        // FormatException, and a wrong key or corrupt data can throw during padding removal.
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);


        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;


        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return UTF8Encoding.UTF8.GetString(resultArray);
    }


    /// <summary>
    /// Base64 of the UTF-8 bytes, e.g. "ab" gives "YWI=". GetBytes runs before the try, so only the
    /// conversion step falls back to returning the input.
    /// </summary>
    public string EncodeBase64(string source)
    {
        string encode = string.Empty;
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(source);
        try
        {
            encode = Convert.ToBase64String(bytes);
        }
        catch
        {
            encode = source;
        }
        return encode;
    }

    /// <summary>
    /// 处理加密
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string GetEncodeStr(string str)
    {
        // Always encrypts with the AES_128 field, which is the key the login and order requests
        // share.
        str = Encrypt(str, AES_128);
        return str;
    }

    #endregion


    /// <summary>
    ///获取ip address 
    /// </summary>
    /// <returns></returns>
    public string GetIP()
    {
        // Walks every IPv4-capable adapter, and each IPv4 unicast address overwrites localIP, so
        // the last one found wins; the result is "" when none exist.
        string localIP = "";
        System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
        foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters)
        {

            if (adapter.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4))
            {

                System.Net.NetworkInformation.UnicastIPAddressInformationCollection UniCast = adapter.GetIPProperties().UnicastAddresses;


                if (UniCast.Count > 0)
                {
                    foreach (System.Net.NetworkInformation.UnicastIPAddressInformation uni in UniCast)
                    {
                        if (uni.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            localIP = uni.Address.ToString();
                        }
                    }
                }
            }
        }
        return localIP;
    }
    /// <summary>
    ///请求青檬服务器的订单编号
    /// </summary>
    /// <param name="activeId">充值活动ID</param>
    /// <param name="oderid">订单号</param>
    public IEnumerator ReqOderID(int activeId,string oderid)
    {
         // Reset first, so every failure path below leaves the "-1" marker for the caller.
         qmOrderID = "-1";
        Chargemoney info = DataManager.Instance.GetChargemoneyItemFromId(activeId);
        string url =GameApp.Instance.Gameconfigure.ApiInfo.ApiUrl+ "/api/pay/order";

        // pay_type is fixed at 6 here, independent of ObsaRixStorePayType.
        string pay_type = "6";
        string gatewayname = AllSDKManager.Instance.GetPlatName();


        // For info.money 6 this gives goods_price 6, pay_amount 600 (money times 100) and quantity
        // 1. cpbox carries the game's own order id.
        string paystr = string.Format(PayInfoJson, obsarixToken, info.AppID, info.appcommodity, 1, info.money, info.money * 100, pay_type, oderid, gatewayname);
        // gid is the app id from GetQingAppID, gsid the chosen server id, and grid the current
        // user id.
        string userinfostr = string.Format(PayUserInfoJson, AllSDKManager.Instance.GetQingAppID(), GameApp.Instance.ChoseServerInfo.id,
            GameApp.Instance.CurUserID);

        // Uses the terminal fragment cached by the last login request rather than rebuilding it.
        string param = "{" + paystr + userinfostr + _SystemTerminal + "}";
        Helper.LogError.Invoke("请求青檬订单号处理:" + url);
        // Every failure branch hides the wait indicator, while the success branch leaves it shown
        // for the purchase that follows.
        UIManager.Instance.ShowServerWait(true);
        WWWForm FormData = new WWWForm();
        FormData.AddField("appid", AllSDKManager.Instance.GetQingAppID());
        FormData.AddField("param", GetEncodeStr(param));
        WWW _www = new WWW(url, FormData);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError.Invoke("请求订单号异常:"+_www.error);
            UIManager.Instance.ShowServerWait(false);
        }
        else
        {
            Hashtable Info = MyJson.jsonDecode(_www.text) as Hashtable;
            if (Info == null)
            {
                Helper.LogError.Invoke("请求订单号错误:"+_www.text);
                UIManager.Instance.ShowServerWait(false);
                yield break;
            }
            // A response without errcode leaves qmOrderID at "-1" and the wait indicator shown.
            if (Info.ContainsKey("errcode"))
            {
                // Comparing through ToString accepts errcode whether the decoder produced a number
                // or a string.
                if (Info["errcode"].ToString().Equals("0"))
                {

                    // `as string` yields null for a non-string value, which the caller rejects as
                    // an empty order id.
                    qmOrderID = Info["order_id"] as string;
                    callbackUrl = Info["callbackurl"] as string;

                    Helper.LogError.Invoke("请求订单成功 订单号  " + qmOrderID);
                   
                }
                else
                {

                    qmOrderID = "-1";
                    UIManager.Instance.ShowServerWait(false);
                    TestLog.Log("请求订单错误： " + _www.text);
                    Helper.Log.Invoke("请求订单错误： " + _www.text);
                }
            }

        }

    }

    /// <summary>
    /// Meaningful only after the ReqOderID coroutine has completed.
    /// </summary>
    public string GetOrderID()
    {
        return qmOrderID;
    }

    public string GetCallBackUrl()
    {
        return callbackUrl;
    }

    public string GetAccessKey()
    {
        return accessKey;
    }

    public string GetOrderNumber()
    {
        return orderNumber;
    }
}
