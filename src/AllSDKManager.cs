/*
 * Bridges the game to a platform SDK. Init keeps the object across scenes, creates an
 * AndTPGameEnSdkManager behind the SDkInterface field, reads the fr.txt channel tag and starts the
 * SDK, and most public methods forward to that interface only when it exists. Single-string
 * handlers for device info, login, pay and exit results store values read by ANDAPIManager, or
 * send the player back to login. A successful login result in LoginCallBackAtOneSdk leads into
 * ANDAPIManager.LoginToObsaRix. A recharge starts with SendRechargeMsg, which stores RechargeNum
 * and activeid for the later Buy calls. An OnGUI button sends a fixed recharge message while
 * BShowTestBtn is set.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;


public class AllSDKManager : UnitySingleton<AllSDKManager>, IManager
{
    /// <summary>
    /// 请求青檬时，传递的支付参数
    /// </summary>
    public int ObsaRixStorePayType = (int) OBSARIXPAY.NONE;

    /// <summary>
    /// Numeric payment-kind codes; NONE (0) is the default value of ObsaRixStorePayType.
    /// </summary>
    public enum OBSARIXPAY
    {
        NONE = 0, //零
        ALIPAY = 1, //支付宝
        UNIONPAY = 2, //银联
        WEIXIN = 3, //微信
    }

    public  bool bCanLogin = false;
    public bool bInit = false;
    /// <summary>
    /// Keeps "Default" until InitIOSFR reads fr.txt, and GetFR trims it before it enters the login
    /// JSON as fr.
    /// </summary>
    private string FR = "Default";
    string UserID = string.Empty;
    string UserName = string.Empty;
    public string KYChangeSubToken = string.Empty;

    /// <summary>
    /// Recharge amount saved by SendRechargeMsg and the test button. The Buy calls show it as
    /// RechargeNum * 10 diamonds, so 6 gives "60钻石".
    /// </summary>
    int RechargeNum = 0;
    /// <summary>
    /// Charge activity id saved by SendRechargeMsg, and reset to 0 only after
    /// PlayerRechargeNeedObsaRixOrder has called Buy.
    /// </summary>
    public int activeid = 0;
    /// <summary>
    /// rmb and hid are unquoted numbers; callers add the surrounding braces.
    /// </summary>
    string BuyJosn = "\"platform\":\"{0}\",\"type\":{1},\"rmb\":{2},\"others\":\"{3}\",\"hid\":{4}";
    string YhSDKUserId = string.Empty;
    private SDkInterface sdkInterface = null;
    public string MyIDFA = string.Empty;
    public string MyMAC = string.Empty;
    /// <summary>
    /// Starts at 1, but a failed parse in IOSSetNetType sets it to 0.
    /// </summary>
    public int MyNetType = 1;
    public string MyVersion = string.Empty;
    /// <summary>
    /// The "erro" defaults here and on MyDeviceIP are what the terminal JSON carries if no device
    /// callback arrives.
    /// </summary>
    public string MyDeviceName = "erro";
    public string MyDeviceID = string.Empty;
    public string MyDeviceIP = "erro";
    public bool BreturnToLogin = false;
    public int MyCarrierType = 0;
    public bool CanBuy = true;
    string codestr = string.Empty;
    string newpw = string.Empty;
    string oldpw = string.Empty;

	public bool BShowTestBtn = false;

	bool hasActivity = false;

    #region 易接相关的属性
    /// <summary>
    /// Empty means no active login. LoginCallBackAtOneSdk uses it to tell a first login from a
    /// repeat or account switch.
    /// </summary>
    private string oneSDKToken = string.Empty;
    #endregion

    public AllSDKManager()
    {
    }

    /// <summary>
    /// The order matters: the interface must exist before InitSDK forwards to it. The method
    /// returns true in every case.
    /// </summary>
    public bool Init()
    {


        DontDestroyOnLoad(this);
        sdkInterface = new AndTPGameEnSdkManager();
        InitSDK();
        return true;
    }

    public void InitSDK()
    {
        // The channel tag is read before the SDK starts.
        InitIOSFR();
        if (sdkInterface != null)
        {
            sdkInterface.InitSDK();
        }
    }

    public string GetAppID()
    {
        if (sdkInterface != null)
        {
            return sdkInterface.GetAppID();
        }
        // "0" is the fallback when no interface exists, matching GetQingAppID.
        return "0";
    }

    public string GetQingAppID()
    {
        if (sdkInterface != null)
        {
            return sdkInterface.GetQingAppID();
        }
        return "0";
    }

    public void SetPlatUserInfo(string platUserId, string platUserName)
    {
        if (sdkInterface != null)
        {
            sdkInterface.PlatUserInfos(platUserId, platUserName);
        }
    }

    public void Login()
    {
        UnityEngine.Debug.LogError("请求登陆");
        // Clearing the token makes the next successful login callback count as a fresh login
        // rather than a switch.
        SetOneSdkTokenNull();
        if (sdkInterface != null)
        {
            sdkInterface.Login();
        }
    }

    public void LoginOut()
    {
        // The flag is set before the SDK logout; SDKLoginOut then moves the UI back to login.
        BreturnToLogin = true;
        if (sdkInterface != null)
        {
            sdkInterface.LoginOut();
        }
        SDKLoginOut();
    }

    public void LoginChangeAccount()
    {
        if (sdkInterface != null)
        {
            sdkInterface.LoginChangeAccount();
        }
    }

    public string GetPlatName()
    {
        if (sdkInterface != null)
        {
            return sdkInterface.GetPlatName();
        }
        return string.Empty;
    }

    public void InitIOSFR()
    {
        try
        {
            // Polls the WWW in a tight loop until it finishes, so this call blocks until fr.txt is
            // read. Any exception leaves FR at its previous value.
            string path = System.IO.Path.Combine(Application.streamingAssetsPath, "fr.txt");
            WWW www = new WWW(path);
            while (true)
            {
                if (www.isDone)
                {
                    string fr = www.text;
                    SetFR(fr);
                    break;
                }

            }
        }
        catch (Exception)
        {
        }
    }


    public void SetFR(string fr)
    {
        FR = fr;
    }

    public string GetFR()
    {
        // Trim strips the whitespace or line break that a text file may end with.
        return FR.Trim();
    }


    public int GetPlatFormID()
    {
        if (sdkInterface != null)
        {
            return sdkInterface.GetPlatFormID();
        }
        return 0;
    }

    /// <summary>
    /// 获取当前渠道
    /// </summary>
    public int GetPlatFormID(int type)
    {
        // 1 maps to 500, 2 to 501, and every other value to 0.
        if (type == 1)
        {
            return 500;
        }
        if (type == 2)
        {
            return 501;
        }
        return 0;
    }

    #region SDK工具条 开启与测试
    public void ShowToolsBar()
    {
        if (sdkInterface != null)
        {
            sdkInterface.ShowToolsBar();
        }

    }

    public void TestError()
    {
        if (sdkInterface != null)
        {
            sdkInterface.TestError();
        }
    }
    #endregion

    #region 安卓 渠道与版本号  易接IOS有用
    public void SetChannelAtSDK(string channel)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SdkChannelId = channel;
        }
        // The value is logged even when no interface exists to store it.
        Helper.LogError.Invoke("SDKChannel:"+channel);
    }

    public void SetVersionAtSDK(string version)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SdkVersion = version;
        }
        Helper.LogError.Invoke("SDKVersion:" + version);
    }


    #endregion

    #region 银汉deviceID
    /// <summary>
    /// 银汉
    /// </summary>
    public string YHSDKUserID
    {
        get { return YhSDKUserId; }
        set
        {

            YhSDKUserId = value;
            Helper.LogError.Invoke("银汉的userID：" + value);

        }

    }
    #endregion

    public string GetSDKChannel()
    {
        if (sdkInterface != null)
        {
            return sdkInterface.SdkChannelId;
        }
        return string.Empty;
    }

    public string GetSDKVersion()
    {
        if (sdkInterface != null)
        {
            return sdkInterface.SdkVersion;
        }

        return string.Empty;
    }

    public void CallSDKVersionAndChannel()
    {
        if (sdkInterface != null)
        {
            sdkInterface.GetSDKVersion();
            sdkInterface.GetSDKChannel();
        }
    }

    #region 用户中心

    public void ShowUserCenter()
    {
        if (sdkInterface != null)
        {
            sdkInterface.ShowUserCenter();
        }
    }
    #endregion 

    /// <summary>
    /// SDK初始化OK
    /// </summary>
    private void InitOK()
    {
        bInit = true;
    }

    #region Login相关

    /// <summary>
    /// 退出登录操作
    /// </summary>
    private void SDKLoginOut()
    {
        // In the login scene the connection closes and the login UI reappears, and in the main
        // scene all UI hides and the game returns to login; in any other state nothing happens.
        if (UIManager.Instance.IsLoginScene)
        {
            NetManager.Instance.Quit();
            UIManager.Instance.ShowLogin();
        }
        else if (UIManager.Instance.IsMainScene)
        {
            UIManager.Instance.HideAll();
            GameApp.Instance.ReturnLogin();
        }
    }

    public void GetLoginReturn(string arg)
    {
        Helper.LogError.Invoke("登陆返回过来的参数:" + arg);
        // A value without a comma, such as "abc", becomes "0,abc", while "5,abc" passes through
        // unchanged, so the UI always receives a channel-first pair.
        string[] strarr = arg.Split(',');

        if (strarr.Length <= 1)//兼容第三方，没有渠道号的情况
        {
            //这里的情况属于网页登陆
            arg = "0," + arg;
            strarr = arg.Split(',');

        }
        UIManager.Instance.SDKLoginCallBack(arg);
    }


    public void SetGameInfo()
    {
        string gameServerId = GameApp.Instance.ChoseServerInfo.id.ToString();
        string playerid = PlayerManager.Instance.GetMainUserID().ToString();
        // Both ids are passed as strings: the chosen server id and the main player's user id.
        sdkInterface.SetGameInfo(gameServerId, playerid);
    }
    #endregion

    #region 咪咕相关



    /// <summary>
    /// 通过SDK回调传参过来
    /// </summary>
    /// <param name="arg"></param>
    public void GetLoginReturnByMiGu(string arg)
    {
        Helper.LogError.Invoke("登陆返回过来的参数:" + arg);
        // "abc|x" becomes "abc", and "abc" becomes "abc,0". This handler appends 0 after the
        // value, while GetLoginReturn puts it before.
        string[] strarr = arg.Split('|');

        if (strarr.Length <= 1)//兼容第三方，没有渠道号的情况
        {
            arg += ",0";
        }
        else//银汉的渠道号需要分割传过来
        {
            arg = strarr[0];
        }
        Helper.LogError.Invoke("登陆返回过来的参数处理后:" + arg);
        UIManager.Instance.SDKLoginCallBack(arg);
    }

    /// <summary>
    /// 支付会走充值回调
    /// </summary>
    /// <param name="arg"></param>
    public void GetPayReturnByMiGu(string arg)
    {
        Debug.Log("BillingResult==咪咕充值返回==============================" + arg);
        string[] strarr = arg.Split('|');
    }
    #endregion

    #region 如果渠道号含有退出功能，需要结合以下判定

    public void ExitGame(string type)
    {
        // Only the exact string "1" quits; ExitGameMigu applies the same rule.
        if (type == "1")
        {
            Application.Quit();
        }
    }

    public void ExitGameMigu(string type)
    {
        if (type == "1")
        {
            Application.Quit();
        }
    }

    #endregion

    #region 统计
    public void AddStatistics(long roleid, string roleName, int roleLevel, int zoneId, string zoneName, string gradeName)
    {
        if (sdkInterface != null)
        {
            sdkInterface.AddStatistics(roleid, roleName, roleLevel, zoneId, zoneName, gradeName);
        }
    }

    public void SetDataAtOneSDK(string key,string value)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SetDataAtOneSDK(key, value);
            
        }
    }
    #endregion

    public void ExitGameFormPlat()
    {
        if (sdkInterface != null)
        {
            sdkInterface.ExitGameFormPlat();
        }
    }

    public void ExitResult(string result)
    {
        Debug.Log("------------ExitResult=" + result);
        // A result of "0" with data "true" quits the application, and "1" shows tip string 700066;
        // any other combination does nothing.
        SFJSONObject json = new SFJSONObject(result);
        string state = (string) json.get("result");
        string data = (string) json.get("data");
        if ("0" == state)
        {
            if (data.Equals("true"))
            {
                Application.Quit();
            }
            else if (data.Equals("false"))
            {
            }
        }
        else if ("1" == state)
        {
            if (UIManager.Instance != null)
                UIManager.Instance.CreateTip(false, -999999, DataManager.Instance.GetString(700066));
        }
    }



    //改变账号之后，调用的函数
    public void ChangeAccountCallBack(string str)
    {
        // An account change takes the same path as a logout.
        SDKLoginOut();
    }

    public string GetUserID()
    {
        return UserID;
    }

    public string GetUserName()
    {
        return UserName;
    }



    #region 充值需要加密
    public void PlayerRecharge(string oderID)
    {
        TestLog.LogError("OrderID " + oderID);
    }
    /// <summary>
    /// 咪咕充值需要
    /// </summary>
    public void PlayerRechargeNeedMiGu(string orderID)
    {

        // Uses the RechargeNum stored by SendRechargeMsg and the price in
        // DataManager.migupayvalue.
        sdkInterface.Buy(RechargeNum, orderID,  DataManager.Instance.migupayvalue,
            PlayerManager.Instance.GetMainUserID().ToString(), GameApp.Instance.ChoseServerInfo.id,
            PlayerManager.Instance.GetMainPlayer().DisName);

    }

    /// <summary>
    /// 天谕充值需要
    /// </summary>
    public void PlayerRechargeTp(string orderID)
    {
        sdkInterface.Buy(activeid, orderID);
    }

    /// <summary>
    /// 青檬充值需要
    /// </summary>
    public void PayAtObsaRixSDK(string orderID)
    {
        // Looks up the charge item by the stored activeid, passing its appcommodity as product and
        // its ID alongside the order id.
        Chargemoney info = DataManager.Instance.GetChargemoneyItemFromId(activeid);
        sdkInterface.Buy(RechargeNum, info.appcommodity, (RechargeNum * 10).ToString() + "钻石",
            GameApp.Instance.CurUserID.ToString(),
            PlayerManager.Instance.GetMainPlayer().DisName,
            PlayerManager.Instance.GetMainPlayer().byLevel.ToString(),
            PlayerManager.Instance.GetMainPlayer().VipLevel.ToString(),
            GameApp.Instance.ChoseServerInfo.id.ToString(),
            GameApp.Instance.ChoseServerInfo.name,
            string.Empty,
            info.ID.ToString(),
            orderID
            );
    }

    /// <summary>
    /// 青檬充值需要请求订单号
    /// </summary>
    public IEnumerator PlayerRechargeNeedObsaRixOrder(string orderID)
    {
        // Waits on GameApp's coroutine runner until ReqOderID finishes, and only then reads the
        // stored results.
        yield return GameApp.Instance.StartCoroutine(ANDAPIManager.Instance().ReqOderID(activeid, orderID));
        string oderID = ANDAPIManager.Instance().GetOrderID();
        string callbackUrl = ANDAPIManager.Instance().GetCallBackUrl();
        string accessKey = ANDAPIManager.Instance().GetAccessKey();
        string orderNumber = ANDAPIManager.Instance().GetOrderNumber();

        Helper.LogError.Invoke("得到青檬的订单ID:"+oderID);
        // An empty or "-1" order id stops here before Buy, and activeid keeps its value.
        if (string.IsNullOrEmpty(oderID))
        {
            Debug.LogError("订单号为空:" + oderID);
            yield break;
        }
        if (oderID.Equals("-1"))
        {
            Debug.LogError("获取订单号失败:" + oderID);
            yield break;
        }
        sdkInterface.Buy(RechargeNum, oderID, (RechargeNum * 10).ToString() + "钻石",
            PlayerManager.Instance.GetMainUserID().ToString(),
            GameApp.Instance.ChoseServerInfo.id,

            PlayerManager.Instance.GetMainPlayer().DisName);

        // Reached only after Buy, so a failed order request leaves activeid set.
        activeid = 0;
    }

    /// <summary>
    /// 通知服务器
    /// </summary>
    /// <param name="buynum"></param>
    /// <param name="Activeid"></param>
    public void SendRechargeMsg(int buynum, int Activeid)
    {
        UIManager.Instance.ShowServerWait(true, 6);//后台充值，前台等待

        Helper.LogError.Invoke("充值活动ID:"+Activeid+"   充值费用:"+buynum);
        if (sdkInterface != null)
        {
            // Stored for the later Buy calls. For buynum 6 and Activeid 3 the payload is
            // {"platform":"<id>","type":1,"rmb":60,"others":"","hid":3}.
            RechargeNum = buynum;
            activeid = Activeid;
            UIManager.Instance.ShowServerWait(true);
            com.game.proto.ReqRechargeMessage msg = new com.game.proto.ReqRechargeMessage();
            msg.rechargeInfo = "{" + string.Format(BuyJosn, sdkInterface.GetPlatFormID().ToString(), 1, RechargeNum * 10, string.Empty, Activeid) + "}";
            Helper.LogError.Invoke("请求充值，参数rechargeInfo:"+msg.rechargeInfo);
            // The recharge request goes to the game server as a protobuf message keyed by its
            // msgID.
            NetManager.Instance.GetGameNet().Send(
                ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
        }

    }



    #endregion

    public void Login(string username, string password)
    {
        if (sdkInterface != null)
        {
            sdkInterface.Login(username, password);
        }
    }

    public void RegesterUser(string username, string password)
    {
        if (sdkInterface != null)
        {
            UIManager.Instance.ShowServerWait(true);

            sdkInterface.ReigsterUser(username, password);
        }
    }

    public void BindMobile(string phonenumber, string code)
    {
        if (sdkInterface != null)
        {
            UIManager.Instance.ShowServerWait(true);

            sdkInterface.BindMobile(phonenumber, code);
        }
    }

    public void GetCode(string phonenumber, string usetype)
    {
        if (sdkInterface != null)
        {
            UIManager.Instance.ShowServerWait(true);

            sdkInterface.GetCode(phonenumber, usetype);
        }
    }

    public void ChangePW(string newpassword, string oldpassword)
    {
        if (sdkInterface != null)
        {
            UIManager.Instance.ShowServerWait(true);
            // This method takes the new password first, but ChangePassword receives the old one
            // first.
            sdkInterface.ChangePassword(oldpassword, newpassword);
        }
    }

    public void FindPassword(string phonenumber, string code, string newpassword)
    {
        if (sdkInterface != null)
        {
            UIManager.Instance.ShowServerWait(true);
            sdkInterface.FindPassword(phonenumber, code, newpassword);
        }
    }
    #region 获取硬件数据

    /// <summary>
    /// Returns only MyMAC; MyIDFA is not consulted.
    /// </summary>
    public string GetMyMacOrIdfa()
    {
        return MyMAC;
    }

    /// <summary>
    /// idfa 与发生的编号对应ios
    /// </summary>
    /// <param name="str"></param>
    private void IOSSetIDFA(string str)
    {
        MyIDFA = str;
    }

    /// <summary>
    /// 对应ios mac地址
    /// </summary>
    /// <param name="str"></param>
    private void IOSSetMAC(string str)
    {
        MyMAC = str;
    }

    /// <summary>
    /// 网络类型ios
    /// </summary>
    /// <param name="str"></param>
    private void IOSSetNetType(string str)
    {
        // int.TryParse writes 0 to MyNetType when str does not parse.
        int.TryParse(str, out MyNetType);
    }


    /// <summary>
    /// 系统版本 ios只能获取大版本号，要确定小版本号需要plugin文件,这是对应的版本号写死，在后台预留ios的小版本号
    /// </summary>
    /// <param name="str"></param>
    private void IOSSetSystemversion(string str)
    {
        MyVersion = str;
    }


    /// <summary>
    /// 运营商类型ios
    /// </summary>
    /// <param name="str"></param>
    private void IOSSetCarrierType(string str)
    {
        // A failed parse sets MyCarrierType to 0.
        int.TryParse(str, out MyCarrierType);
    }


    /// <summary>
    /// 设备名ios
    /// </summary>
    /// <param name="str"></param>
    private void IOSSetDeviceName(string str)
    {
        MyDeviceName = str;
    }
    #endregion

    #region Android
    /// <summary>
    /// 设备编号android
    /// </summary>
    /// <param name="str"></param>
    void ANDSETDEVICEID(string str)
    {
        MyDeviceID = str;
    }

    /// <summary>
    /// 设备名称android
    /// </summary>
    /// <param name="str"></param>
    void ANDSETDEVICEMODEL(string str)
    {
        MyDeviceName = str;
    }

    /// <summary>
    /// Ip地址 
    /// </summary>
    /// <param name="str"></param>
    void ANDDEVICEIP(string str)
    {
        MyDeviceIP = str;
    }
    #endregion

    /// <summary>
    ///收据失败重发
    /// </summary>
    /// <param name="str"></param>
    private void APIBuySuccess(string str)
    {
        // Re-enables buying before the receipt is passed on to be checked.
        CanBuy = true;
        TestLog.Log("收到苹果回调函数");
        if (sdkInterface != null)
        {
            sdkInterface.CheckAppstoreBuy(str);
        }
    }



    /// <summary>
    /// 获取ios  keyChain信息
    /// </summary>
    /// <param name="str"></param>
    private void SetChKeyChain(string str)
    {
        //"" 第一次进入游戏
        if (!string.IsNullOrEmpty(str) && sdkInterface != null)
        {
            // Entries are separated by commas. Entries of 5 characters or fewer are skipped, and
            // longer ones must split on '_' into exactly three parts: user id, a middle field and
            // the receipt. "123_a_b" qualifies.
            string[] strarr = str.Split(',');
            for (int i = 0; i < strarr.Length; i++)
            {
                //长度小于5 说明里面只有一个设备ID
                if (strarr[i].Length > 5)
                {
                    string[] tempstr = strarr[i].Split('_');//玩家编号加递送的字段加苹果收据
                    if (tempstr.Length == 3)
                    {
                        // Only records whose first part equals the current main user id are passed
                        // on, so other accounts' stored receipts stay untouched.
                        if (tempstr[0].Equals(PlayerManager.Instance.GetMainUserID().ToString()))
                        {
                            sdkInterface.CheckAppstoreBuy(tempstr[1], tempstr[2]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 支付返回信息
    /// </summary>
    /// <param name="str"></param>
    public void CloseMessageTips(string str)
    {
        // Runs on any pay result: it re-enables buying and hides the wait indicator.
        CanBuy = true;
        Debug.Log("------------PayResult=" + str);
        UIManager.Instance.ShowServerWait(false);
    }


    /// <summary>
    /// 设置易接渠道号
    /// </summary>
    public void SetOneSDkChannelId(string oneSdk)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SdkChannelId = oneSdk;
        }
    }

    public string GetOneSDKChannelId()
    {
        if (sdkInterface != null)
        {
            return sdkInterface.SdkChannelId;
        }
        return string.Empty;
    }

  

    /// <summary>
    /// 判断是否是迅雷的渠道号
    /// </summary>
    /// <returns></returns>
    public bool IsXunLei()
    {
        Debug.LogError("是否为迅雷渠道:"+GetOneSDKChannelId().Equals("{06152E3E-44A4595A}"));
        return GetOneSDKChannelId().Equals("{06152E3E-44A4595A}");
    }

    /// <summary>
    /// 回调initsdk函数，在此之后才能调用login函数
    /// </summary>
    /// <param name="json"></param>
    public void OnCreateCallBack(string json)
    {
        Helper.LogError.Invoke("易接返回的初始化:"+json);
    }


    /// <summary>
    /// 易接每次登陆都判空
    /// </summary>
    public void SetOneSdkTokenNull()
    {
        oneSDKToken = string.Empty;
    }

    /// <summary>
    /// 回调login相关,在此之后调用getToken
    /// </summary>
    /// <param name="json"></param>
    public void LoginCallBackAtOneSdk(string json)
    {
        Helper.LogError.Invoke("易接返回的登陆相关的回调");
        SFJSONObject param = new SFJSONObject(json);
        string result = (string)param.get("result");
        Helper.LogError.Invoke("易接返回的登陆相关的状态码:"+result);
        // Traced by value: "0" with no token becomes "1" and takes the login branch. "1" with a
        // token first clears it and returns to login, then logs in again with the new data. "0"
        // with a token goes to the else branch.
        if (result.Equals("0")&&string.IsNullOrEmpty(oneSDKToken))
        {
            result = "1";
        }
	
        if (result.Equals("1")&&!string.IsNullOrEmpty(oneSDKToken))
        {
            //清掉
            oneSDKToken = string.Empty;
            UIManager.Instance.HideAll();
            GameApp.Instance.ReturnLogin();
        }
        
        if (result.Equals("1"))
        {
            string customParam = (string)param.get("customParams");
            SFJSONObject userInfoJson = (SFJSONObject)param.get("userinfo");
            string channID = (string)userInfoJson.get("channelid");
            SetOneSDkChannelId(channID);
            string productcode = (string)userInfoJson.get("productcode");
            string channeluserid = (string)userInfoJson.get("channeluserid");
            string username = (string)userInfoJson.get("username");
            oneSDKToken = (string)userInfoJson.get("token");
            // The token ends up inside a quoted JSON string built by string.Format, so embedded
            // quotes are escaped here.
            oneSDKToken = oneSDKToken.Replace("\"", "\\\"");
            // The three parts are joined with '*', e.g. channel "c1", product "p1" and token "abc"
            // give "c1*p1*abc".
            string token = channID + "*" + productcode + "*" + oneSDKToken;
            //拼接青檬那边需要的token
            Helper.LogError.Invoke("准备请求青檬登录");
            // The channel user id travels as uid, and the app id from GetAppID as the game id.
            ANDAPIManager.Instance().LoginToObsaRix(sdkInterface.GetQingPlatFormID(),
                GetAppID(), channeluserid, token);
        }
        else if (result.Equals("0"))
        {
            //退出登陆了
            UIManager.Instance.HideAll();
            GameApp.Instance.ReturnLogin();
        }
    }

    /// <summary>
    /// 易接支付回调
    /// </summary>
    /// <param name="result"></param>
    public void PayCallBackAtOneSdk(string result)
    {
        Helper.LogError.Invoke("易接支付回调***:"+result);
    }

	#region FaceBook兑换码
	public bool HasActivity
	{
		get {
			return hasActivity;
		}
		set {
			hasActivity = value;
		}
	}

	public void GetFaceBookActivityCount(string result)
	{
		// "3,0" sets HasActivity to true. A count that does not parse becomes 0, so HasActivity
		// becomes false, and input with fewer than two parts changes nothing.
		string[] arr = result.Split (',');
		if (arr.Length < 2) {
			Debug.LogError ("数据不对:"+result);
			return;
		}
		string count = arr [0];

		string code = arr [1];
		Debug.LogError ("数量:"+count+"错误码:"+code);
		int number = 0;
		int.TryParse( count,out number);
		HasActivity = number > 0;
	}

	public void GetReqFaceBookActivityInfo()
	{
		if (sdkInterface != null)
		{
			sdkInterface.GetFaceBookActivityInfo ();
		}
	}

	public void StartFaceBookActivity()
	{

		if (sdkInterface != null) {
			sdkInterface.StartForFaceBook ();
		}
	}
    #endregion


#region 测试页面
	private void OnGUI()
    {
        if (BShowTestBtn)
        {
            // Sends a fixed payload with rmb 10 and hid 1 and sets RechargeNum to 1; activeid is
            // not touched.
            if (GUI.Button(new Rect(600, 200, 100, 100), "BuyTest"))
            {

                TestLog.LogError("Begin BUy");
                UIManager.Instance.ShowServerWait(true);
                RechargeNum = 1;

                com.game.proto.ReqRechargeMessage msg = new com.game.proto.ReqRechargeMessage();
                msg.rechargeInfo = "{" + string.Format(BuyJosn, sdkInterface.GetPlatFormID().ToString(), 1, 10, string.Empty, 1) + "}";

                NetManager.Instance.GetGameNet().Send(
                    ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
            }

        }

    }
#endregion 
}
