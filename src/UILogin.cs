/*
 * Runs the account login window. It finds its widgets once, fills the inputs and a dropdown from
 * remembered accounts, and posts login, sign-up or key-activation forms over HTTP. Failed posts
 * are retried, and a successful protobuf reply becomes the game's server list, while other replies
 * become a localized tip. Clicks and dropdown picks arrive through OnUIEvent. The record list rKey
 * and the name-to-password map remenberKey are shared state that LoadKey builds, so LoadKey must
 * run before GetGameKey, InputEnd, AddGameKey, DelSameKey or SetReristerByObsarix, and Show
 * (through InitCompnent) must run before anything touches the widget fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using com.game;
using com.game.proto;

public class UILogin : UIWindow
{
    private UIInput inputID;    //账号
    private UILabel inputIDLabel;
    private UIInput inputKey;   //密码

    private UILabel labReg;           //注册

    private UILabel labLogin;         //登录

    public UILabel chooseServer;        //下拉服务器显示
    public GameObject chooseServerObj;  //下拉服务器GameObject
    

    private UIPopupList popMyIDs;   //玩家曾经登录过的账号
    /// <summary>
    /// Guards InitCompnent so the widget lookup and notice creation happen once per instance, while
    /// the singleton flags at its top are set again on every Show.
    /// </summary>
    private bool bInit = false;

    private string CurUseAcc;        //缓存前使用昵称

    /// <summary>
    /// The last credentials handed to SendHttpRequest or SendHttpReginRequest; a retry re-sends
    /// these rather than re-reading the inputs.
    /// </summary>
    private string strUserName = string.Empty;
    private string strUserPassWord = string.Empty;

    /// <summary>
    /// Retry budget shared by the login and sign-up coroutines. Each failure checks it before
    /// decrementing, so from 3 a request is retried three times (3, 2, 1 all pass) and the fourth
    /// failure, seeing 0, shows the tip and leaves it at -1.
    /// </summary>
    private int ReConnectNum = 3; //重新请求次数
    
    /// <summary>
    /// Account name to stored password, rebuilt from rKey by LoadKey; the add and delete methods
    /// below change both it and rKey.keyList so the two stay in step.
    /// </summary>
    private Dictionary<string, string> remenberKey;//本地账号、密码
    /// <summary>
    /// The persisted record list; AddGameKey writes it back through LocalSetting.SaveRemeberkey
    /// after every change it makes.
    /// </summary>
    private RemberK rKey; //本地账号、密码


    UINotice uinotice;

    private UILabel VLabel;//游戏版本号

    private UIToggle checkbox;
    private GameObject sp_btn;
    
    //激活账号
    private GameObject userCDKObjcet;
    //CD兑换码
    private UIInput inputSDK;

    private GameObject FastBtn;
    private GameObject RegBtn;

    private List<LoginServerInfo> serverInfoList;

    /// <summary>
    /// The two singleton flags are set before the bInit check, so they are reapplied on every Show;
    /// the widget lookups and notice setup after the check run only on the first call.
    /// </summary>
    public void InitCompnent()
    {
        
        UnitySingleton<UIManager>.Instance.IsLoginUI = true;

        UnitySingleton<AllSDKManager>.Instance.CanBuy = true;

        if (bInit)
        {
            return;
        }

        inputID = transform.FindChild("Left/Input_ID").GetComponent<UIInput>();
        inputIDLabel = inputID.transform.FindChild("Label").GetComponent<UILabel>();

        inputKey = transform.FindChild("Left/Input_Key").GetComponent<UIInput>();



        popMyIDs = transform.FindChild("Left/Pop_CheckID").GetComponent<UIPopupList>();

        checkbox = transform.FindChild("Left/Checkbox").GetComponent<UIToggle>();


        VLabel = transform.FindChild("TopLeft/VLabel").GetComponent<UILabel>();

        FastBtn = transform.Find("Right/btn_FastLogin").gameObject;
        RegBtn = transform.Find("Left/btn_Account_Reg").gameObject;

        userCDKObjcet = transform.FindChild("UserCDK").gameObject;
        inputSDK = userCDKObjcet.transform.FindChild("Input").GetComponent<UIInput>() as UIInput;

        chooseServerObj = transform.FindChild("LoginServerChoose").gameObject;
        chooseServer = transform.FindChild("LoginServerChoose/uilabel").GetComponent<UILabel>();
        // SendHttpRequest and SendHttpReginRequest branch on this label's text, so this default
        // makes them use the ONet endpoint from the game configuration.
        chooseServer.text = "外网";
        chooseServerObj.SetActive(true);

        sp_btn = transform.FindChild("Left/spr_bg").gameObject;

        labReg = transform.FindChild("Left/btn_Account_Reg/Label_Account_Reg").GetComponent<UILabel>();
        labReg.text = UnitySingleton<DataManager>.Instance.GetString(700096);
        // bInit is set before the notice prefab is loaded, so a missing prefab is not looked for
        // again on later Shows.
        bInit = true;

        // The notice prefab is optional; if Resources.Load finds nothing, uinotice stays null and
        // the btn_Notice click does nothing.
        UnityEngine.Object uiobj = Resources.Load("UINotice");
        if (uiobj != null)
        {
            GameObject uiroot = GameObject.Instantiate(uiobj) as GameObject;
            uiroot.transform.parent = transform.FindChild("Center");
            uiroot.transform.localPosition = new Vector3(0, 0, -600);
            uiroot.transform.localScale = Vector3.one;
            uiroot.SetActive(false);

            uinotice = uiroot.GetComponent<UINotice>();
            // The notice opens by itself only when GameApp.bHaveUp is set; otherwise it waits for
            // btn_Notice.
            if(UnitySingleton<GameApp>.Instance.bHaveUp && uinotice != null)
            {
                uinotice.Show();
            }
        }

        VLabel.text = UnitySingleton<DataManager>.Instance.GetString(700097) + UnitySingleton<GameApp>.Instance.Gameconfigure.Ver.Number;

        checkbox.value = true;
    }

    /// <summary>
    /// The coroutine runs on the GameApp singleton rather than on this window, so the request and
    /// its retries go on even if this window is hidden; retries also come back through this method.
    /// </summary>
    public void SendLoginServer(string username, string password)
    {
        UnitySingleton<GameApp>.Instance.StartCoroutine(SendHttpRequest(username, password));
    }

    /// <summary>
    /// Builds the login form, resolves the endpoint from chooseServer's text, posts to /login, and
    /// on code 0 with a non-empty server list stores the user, token and servers in GameApp before
    /// switching the login UI.
    /// </summary>
    IEnumerator SendHttpRequest(string userName, string password)
    {
        strUserName = userName;
        strUserPassWord = password;


        string clientIP = string.Empty;
        int clientPort = 0;




		WWWForm form = new WWWForm();
		form.AddField("version", "32569".ToString());
        form.AddField("username", userName);
        form.AddField("password", password);
        form.AddField("mac64", Helper.DeviceID.ToString());
        // The platform field is fixed here, while the sign-up form asks AllSDKManager for it.
        form.AddField("platform", 100);

        // With an empty label no branch runs, the host stays empty and the port stays 0, so the
        // post goes to a URL with no host and ends in the error and retry path below.
        if (chooseServer.text != string.Empty)
        {
            // ONet is the starting value; each preset label then picks a configured or fixed
            // endpoint, and any text not in the list is used directly as the host with the LNet
            // port.
            clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Ip;
            clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Port;

            if (chooseServer.text.Equals("内网"))
            {
                clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.LNet.Ip;
                clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.LNet.Port;
            }
            else if (chooseServer.text.Equals("外网"))
            {
                clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Ip;
                clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Port;
            }
            else if (chooseServer.text.Equals("压测"))
            {
                UnitySingleton<GameApp>.Instance.bLNet = true;
                clientIP = "203.0.113.47";
                clientPort = 7073;

            }
            else if (chooseServer.text.Equals("188"))
            {
                clientIP = "192.168.0.188";
                clientPort = 7778;
            }
            else if (chooseServer.text.Equals("小周"))
            {
                clientIP = "192.168.0.77";
                clientPort = 8080;
            }
            else if (chooseServer.text.Equals("台湾"))
            {
                clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Ip;
                clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Port;
            }
            else
            {
                clientIP = chooseServer.text;
                clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.LNet.Port;
            }


            // A host starting with "192" marks GameApp.bLNet; this method only ever sets that flag
            // and never clears it.
            if (clientIP.StartsWith("192"))
            {
                UnitySingleton<GameApp>.Instance.bLNet = true;
            }
        }

        string url = @"http://" + clientIP + @":" + clientPort + @"/login";
        WWW _www = new WWW(url, form);
        yield return _www;
        // On a transport error it waits one second, then either starts a fresh attempt or, once
        // the budget is used up, hides the wait indicator and shows tip 720309. The wait indicator
        // stays up across retries.
        if (_www.error != null)
        {
            yield return new WaitForSeconds(1f);
            if (ReConnectNum > 0)
            {
                SendLoginServer(strUserName, strUserPassWord);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowServerWait(false);
                UnitySingleton<UIManager>.Instance.CreateTip(true, 0, UnitySingleton<DataManager>.Instance.GetString(720309));
            }
            // Runs after the retry has already been started and has yielded on its own request, so
            // the new attempt sees the counter only after this decrement.
            ReConnectNum--;
            Helper.LogError("Post error " + _www.error);
            yield break;
        }
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);

        // The body is decoded as ResServerInfosMessage whatever the code turns out to be, so error
        // replies must still be valid messages of this type.
        com.game.proto.ResServerInfosMessage resServer =
        ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResServerInfosMessage>(_www.bytes);

        // Cached even when the code is an error, because the activation panel opened by code 1001
        // posts these two values.
        userid = resServer.userID.ToString();
        username = resServer.username;

        Helper.LogError("服务器个数:" + resServer.serverlist.Count);

        // The previous server list is cleared before the code is checked, so any decoded reply,
        // including an error, leaves GameApp with no servers until a success refills it.
        UnitySingleton<GameApp>.Instance.ServerList.Clear();
        if (resServer.code == 0)
        {
            // A success code with zero servers gets the same tip as running out of retries.
            if (resServer.serverlist.Count > 0)
            {
                UnitySingleton<GameApp>.Instance.CurUserID = resServer.userID;
                UnitySingleton<GameApp>.Instance.CurUserName = resServer.username;
                UnitySingleton<GameApp>.Instance.CurUserToken = resServer.token;


                // Each server is added twice, once to the plain list and once keyed by its id, so
                // both lookups in GameApp see it.
                foreach (com.game.proto.ServerInfo i in resServer.serverlist)
                {
                    UnitySingleton<GameApp>.Instance.AddServer(i);
                    UnitySingleton<GameApp>.Instance.AddServerAtID(i);
                }


                UnitySingleton<UIManager>.Instance.ShowLoginUIByType(1);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 0, UnitySingleton<DataManager>.Instance.GetString(720309));
            }
        }
        else if (resServer.code == 1)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700353);
        }
        else if (resServer.code == 11)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700354);
        }
        else if (resServer.code == 12)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700355);
        }
        else if (resServer.code == 13)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700356);
        }
        else if (resServer.code == 20)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700357);
        }
        else if (resServer.code == 31)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700358);
        }

        else if (resServer.code == 32)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 710655);
        }
        else if (resServer.code == 33)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 710656);
        }
        else if(resServer.code == 34)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 710660);
        }
        else if (resServer.code == 100)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 710657);
        }
        else if (resServer.code == 1001)
        {
            if (userCDKObjcet != null)
            {
                userCDKObjcet.SetActive(true);
            }
        }

        if (resServer.code != 0)
        {
            Helper.LogError("服务器返回错误码 " + resServer.code);
        }
    }


    private string userid;
    private string username;
    /// <summary>
    /// Same flow as SendHttpRequest but posts to /sign. Callers must start it as a coroutine, and
    /// its retries start on GameApp.
    /// </summary>
    public IEnumerator SendHttpReginRequest(string userName, string password)
    {
        strUserName = userName;
        strUserPassWord = password;

        string clientIP = string.Empty;
        int clientPort = 0;
		WWWForm form = new WWWForm();
		form.AddField("version", "32569".ToString());
        form.AddField("username", userName);
        form.AddField("password", password);
		form.AddField("mac64", Helper.DeviceID.ToString());
        // Unlike the login form, the platform id comes from AllSDKManager and an extra os field is
        // sent.
        form.AddField("platform", UnitySingleton<AllSDKManager>.Instance.GetPlatFormID(1));
        form.AddField("os", "Andriod");


        if (chooseServer.text != string.Empty)
        {
            clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Ip;
            clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Port;

            if (chooseServer.text.Equals("内网"))
            {
                clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.LNet.Ip;
                clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.LNet.Port;
            }
            else if (chooseServer.text.Equals("外网"))
            {
                clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Ip;
                clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Port;
            }
            else if (chooseServer.text.Equals("压测"))
            {
                UnitySingleton<GameApp>.Instance.bLNet = true;
                clientIP = "203.0.113.47";
                clientPort = 7073;
            }
            else if (chooseServer.text.Equals("188"))
            {
                clientIP = "192.168.0.188";
                clientPort = 7778;
            }
            else if (chooseServer.text.Equals("小周"))
            {
                clientIP = "192.168.0.77";
                clientPort = 8080;
            }
            else
            {
                clientIP = chooseServer.text;
                clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.LNet.Port;
            }
             
            if (clientIP.StartsWith("192"))
            {
                UnitySingleton<GameApp>.Instance.bLNet = true;
            }
    
        }

        string url = @"http://" + clientIP + @":" + clientPort + @"/sign";
        Helper.LogError("连接地址:" + url);
        WWW _www = new WWW(url, form);
        yield return _www;
        if (_www.error != null)
        {
            yield return new WaitForSeconds(1f);
            if (ReConnectNum > 0)
            {
                UnitySingleton<GameApp>.Instance.StartCoroutine(SendHttpReginRequest(strUserName, strUserPassWord));
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowServerWait(false);
                UnitySingleton<UIManager>.Instance.CreateTip(true, 0, UnitySingleton<DataManager>.Instance.GetString(720309));
            }
            ReConnectNum--;
            Helper.LogError("Post error " + _www.error);
            yield break;
        }
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);

        com.game.proto.ResServerInfosMessage resServer =
        ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResServerInfosMessage>(_www.bytes);

        userid = resServer.userID.ToString();
        username = resServer.username;
        // CurUserName is written before the code is checked, so a failed sign-up still replaces
        // the current name in GameApp.
        UnitySingleton<GameApp>.Instance.CurUserName = resServer.username;

        Helper.LogError("服务器个数:" + resServer.serverlist.Count);

        UnitySingleton<GameApp>.Instance.ServerList.Clear();
        if (resServer.code == 0)
        {
            if (resServer.serverlist.Count > 0)
            {
                UnitySingleton<GameApp>.Instance.CurUserID = resServer.userID;
                UnitySingleton<GameApp>.Instance.CurUserName = resServer.username;
                UnitySingleton<GameApp>.Instance.CurUserToken = resServer.token;



                // Copies the new credentials into the inputs so that a later AddGameKey, which
                // reads the inputs, records the account just created.
                inputID.value = userName;
                inputKey.value = password;

                foreach (com.game.proto.ServerInfo i in resServer.serverlist)
                {
                    UnitySingleton<GameApp>.Instance.AddServer(i);
                    UnitySingleton<GameApp>.Instance.AddServerAtID(i);
                }


                
                UnitySingleton<UIManager>.Instance.ShowLoginUIByType(1);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 0, UnitySingleton<DataManager>.Instance.GetString(720309));
            }
        }
        else
        {
            // Every non-zero code is logged here and again at the end of this branch; codes not
            // listed below get no tip.
            Helper.LogError("创建账号失败原因：：" + resServer.code);
            if (resServer.code == 1)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700353);
            }
            else if (resServer.code == 11)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700354);
            }
            else if (resServer.code == 12)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700355);
            }
            else if (resServer.code == 13)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700356);
            }
            else if (resServer.code == 20)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700357);
            }
            else if (resServer.code == 31)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700358);
            }
            else if (resServer.code == 32)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 710655);
            }
            else if (resServer.code == 33)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 710656);
            }
            else if (resServer.code == 34)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 710660);
            }
            else if (resServer.code == 100)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 710657);
            }
            else if (resServer.code == 1001)
            {
                if (userCDKObjcet != null)
                {
                    userCDKObjcet.SetActive(true);
                }
            }

            Helper.LogError("服务器返回错误码 " + resServer.code);
        }
    }


    //加载之前使用账户(UI第二次打开)
    public void LoadKey(RemberK rkey)
    {

        // Rebuilds the dropdown and remenberKey from scratch and blanks both inputs first, so an
        // empty list leaves the window with no prefilled account.
        popMyIDs.items.Clear();

        rKey = rkey;
        remenberKey = new Dictionary<string, string>();
		inputID.value = string.Empty;
		inputKey.value = string.Empty;
        for (int i = 0; i < rKey.keyList.Count; i++)
        {
            string name = rKey.keyList[i].name;
            string key = rKey.keyList[i].key;
            // The entry flagged Last is the one used most recently. If its name is the device's
            // mac string it marks a fast login; otherwise its name and password fill the inputs.
            if (rKey.keyList[i].Last)
            {
                if (!rKey.keyList[i].name.Equals(Helper.GetMacStr()))
                {
                    popMyIDs.value = name;
                    inputID.value = name;
                    UnitySingleton<GameApp>.Instance.CurUseAcc = name;
                    inputKey.value = key;
                    CurUseAcc = rKey.keyList[i].name;
                }
                else
                {
                    UnitySingleton<GameApp>.Instance.bFastLogin = true;
                }

                    // The flag is cleared only in memory; nothing in this method saves rKey.
                    rKey.keyList[i].Last = false;
            }

            // Only the last five records in list order are offered, and only those with a
            // non-empty stored password. For example, with 8 records i runs 3 to 7. Because
            // AddGameKey moves the account just used to the end, these are the newest ones.
            if (i >= rKey.keyList.Count - 5 && popMyIDs.items.Count <= 5)
            {
                if (rKey.keyList[i].key != string.Empty)
                {
                    popMyIDs.items.Add(name);
                }
            }
            // Uses the indexer, so when a name appears twice the later record's password wins
            // instead of throwing.
            remenberKey[name] = key;

        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
	{
		switch (envent)
		{
		case EUIEvent.OnClick:
			OnClick(name);
			break;
		case EUIEvent.OnPopSelect:
			OnPopChange(name);
			break;
		}
	}

	/// <summary>
	/// Creates the download prefab as a sibling of this window. There is no null check, so the
	/// prefab must exist under Resources.
	/// </summary>
	private void StartDownAsset()
	{
		UnityEngine.Object uiobj = Resources.Load("UIDownloadAndDepression");

		GameObject itemRoot = GameObject.Instantiate(uiobj) as GameObject;
		AssetUpdate assetupd = itemRoot.GetComponent<AssetUpdate>();
		assetupd.transform.parent = transform.parent;
		assetupd.transform.localScale = Vector3.one;
		assetupd.transform.localPosition = new Vector3(0, 0, -500);
	}

	public override void OnMessageBox(int index, EBtnType btnType)
	{
		// Only the OK button of message box 110346 reacts; every other box and button is ignored.
		if(btnType == EBtnType.OK)
		{
			switch (index)
			{
			case 110346:
				StartDownAsset();
				break;
			default:
				break;
			}
		}
	}


    void OnClick(string name)
    {
        // Set on every click, including the notice, checkbox and activation buttons.
        UnitySingleton<GameApp>.Instance.CurLoginType = 1;
        switch (name)
        {
            case "btn_GameLogin":
                // The three login buttons behave the same: an empty account or password shows tip
                // 700416 and sends nothing.
                if (string.IsNullOrEmpty(inputID.value) || string.IsNullOrEmpty(inputKey.value))
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700416);
                    return;
                }

                UnitySingleton<UIManager>.Instance.ShowServerWait(true);
                UnitySingleton<GameApp>.Instance.bFastLogin = false;
                SendLoginServer(inputID.value, inputKey.value);
                // Resetting after the send is enough, because the coroutine stops at its web
                // request before it can check the counter.
                ReConnectNum = 3;
                break;
            case "btn_GameLogin1":
                if (string.IsNullOrEmpty(inputID.value) || string.IsNullOrEmpty(inputKey.value))
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700416);
                    return;
                }

                UnitySingleton<UIManager>.Instance.ShowServerWait(true);
                UnitySingleton<GameApp>.Instance.bFastLogin = false;
                SendLoginServer(inputID.value, inputKey.value);
                ReConnectNum = 3;
                break;
            case "btn_GameLogin2":
                if (string.IsNullOrEmpty(inputID.value) || string.IsNullOrEmpty(inputKey.value))
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700416);
                    return;
                }

                UnitySingleton<UIManager>.Instance.ShowServerWait(true);
                UnitySingleton<GameApp>.Instance.bFastLogin = false;
                SendLoginServer(inputID.value, inputKey.value);
                ReConnectNum = 3;
                break;
            case "btn_Notice":
                if (uinotice != null)
                {
                    uinotice.Show();
                }
                break;
			case "Checkbox":
				// The save-password flag changes only through this click, and AddGameKey reads it
				// to decide whether a password is stored.
				if (checkbox.value)
				{
					UnitySingleton<GameApp>.Instance.bSavePassword = true;

				}
				else
				{
					UnitySingleton<GameApp>.Instance.bSavePassword = false;
				}
				break;

            case "btn_cdkCanel":
                inputSDK.value = string.Empty;
                userCDKObjcet.SetActive(false);
                break;
            case "btn_cdkOk":
                // Sends whatever userid and username the last login or sign-up reply left; before
                // any reply both are null.
                StartCoroutine(SendHttpActionCDK(userid, username));
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Always posts to the ONet endpoint, whatever chooseServer shows. The reply is plain text: "1"
    /// to "7" each map to a tip and anything else shows 720311. The panel closes after any reply
    /// but stays open on a transport error.
    /// </summary>
    private IEnumerator SendHttpActionCDK(string userid,string username)
    {
        
        WWWForm form = new WWWForm();
        form.AddField("cdkey", inputSDK.value);
        form.AddField("userid", userid);
        form.AddField("username", username);
        form.AddField("platform", UnitySingleton<AllSDKManager>.Instance.GetPlatFormID());

        string clientIP = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Ip;
        int clientPort = UnitySingleton<GameApp>.Instance.Gameconfigure.ONet.Port;

        string url = @"http://" + clientIP + @":" + clientPort + @"/usecdkey";
        Helper.LogError("请求激活:" + url);
        WWW _www = new WWW(url, form);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError("激活账号出错:" + _www.error);
        }
        else
        {

            string res = _www.text;
            if (res == "1")
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720310);
            }
            else if (res == "2")
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720312);
            }
            else if (res == "3")
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720313);
            }
            else if (res == "4")
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720314);
            }
            else if (res == "5")
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720315);
            }
            else if (res == "6")
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720316);
            }
            else if (res == "7")
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720317);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 720311);
            }
            userCDKObjcet.SetActive(false);
        }
    }

    void OnPopChange(string name)
    {
        // Fills the inputs from the picked name, then InputEnd reads the account back from the
        // input's visible label and looks its password up again.
        inputID.value = name;
        inputKey.value = GetGameKey(name);
        
        InputEnd();
	}

    //save login info
    string GetGameKey(string key)
    {
        // An unknown name gives an empty password rather than an error; remenberKey must already
        // have been built by LoadKey.
        if (!remenberKey.ContainsKey(key))
        {
            return string.Empty;
        }

        return remenberKey[key];
    }

    public void SetLoginOnRegister()
    {
        // Runs only after a sign-up. It passes true to AddGameKey, so the record's server fields
        // are not touched.
        if (UnitySingleton<GameApp>.Instance.nowIsReg == true)
        {
            inputID.value = UnitySingleton<GameApp>.Instance.regAcc;
            inputKey.value = UnitySingleton<GameApp>.Instance.regPW;
            UnitySingleton<GameApp>.Instance.bFastLogin = false;
            AddGameKey(true);
        }
    }

    bool DelSameKey(string ID)
    {
        // Removes only the first record with this name, from both the list and the map; nothing is
        // saved to disk here.
        for(int i = 0; i < rKey.keyList.Count; i++)
        {
            if (ID == rKey.keyList[i].name)
            {
                remenberKey.Remove(ID);
                rKey.keyList.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public void AddGameKey(bool bLogin)
    {

        string ID = string.Empty;
        string PWD = string.Empty;

        // A fast login is stored under the device's mac string with no password. Otherwise the
        // typed account is stored, with its password only when bSavePassword is on.
        if (!UnitySingleton<GameApp>.Instance.bFastLogin)
        {
            ID = inputID.value;
            if (UnitySingleton<GameApp>.Instance.bSavePassword)
            {
                PWD = inputKey.value;
            }
        }
        else
        {
            ID = Helper.GetMacStr();
        }
        CurUseAcc = ID;
        UnitySingleton<GameApp>.Instance.CurUseAcc = ID;

        bool findSameKey = false;

        // If no records were loaded, the current account is still set in GameApp above, but
        // nothing is stored or saved.
        if (rKey == null)
            return;
        if (rKey.keyList == null)
            return;
        // Clears Last on every other record; the first record with the same name is updated and
        // moved to the end of the list, which is the order LoadKey uses to pick the newest five.
        for (int i = 0; i < rKey.keyList.Count; i++)
        {
            if (!rKey.keyList[i].name.Equals(ID))
            {
                rKey.keyList[i].Last = false;
                continue;
            }
            if (!findSameKey)
            {
                findSameKey = true;
                rKey.keyList[i].Last = true;
                rKey.keyList[i].name = ID;
                rKey.keyList[i].key = PWD;

                // When called after a server has been chosen (bLogin false), the record also keeps
                // that server; GameApp.ChoseServerInfo must then be set, since Show clears it.
                if (!bLogin)
                {
                    rKey.keyList[i].MaxServerID = UnitySingleton<GameApp>.Instance.ChoseServerInfo.zoneid;
                    rKey.keyList[i].ServerID = UnitySingleton<GameApp>.Instance.ChoseServerInfo.id;
                    rKey.keyList[i].ServerName = Helper.EncryptDES(UnitySingleton<GameApp>.Instance.ChoseServerInfo.name);
                }
                RKeyList tempList = new RKeyList();
                tempList = rKey.keyList[i];
                rKey.keyList.RemoveAt(i);
                rKey.keyList.Add(tempList);

            }
        }
        if (!findSameKey)
        {
            popMyIDs.items.Add(inputID.value);
            RKeyList tmp = new RKeyList();
            tmp.name = ID;
            tmp.key = PWD;
            tmp.Last = true;
            tmp.MaxServerID = 0;
            tmp.ServerID = 0;
            tmp.ServerName = string.Empty;
            rKey.keyList.Add(tmp);
            // Uses Add rather than the indexer, so this relies on the map not already holding a
            // name that the list lacked.
            remenberKey.Add(ID, PWD);
        }

        // Saves the whole list, then clears the online settings.
        LocalSetting.SaveRemeberkey(rKey);

        //注册成功以后先清除以前以前的记录防止发生一些漏洞
        LocalSetting.ClearOnlineSetting();


    }


    public void SetReristerByObsarix(string iname, string ipassward)
    {
        // Adds the account only when no record has this name yet; an existing record keeps its old
        // password and the inputs are left as they are. The list is not saved here.
        bool findSameKey = false;
        for (int i = 0; i < rKey.keyList.Count; i++)
        {
            if (rKey.keyList[i].name.Equals(iname))
            {
                findSameKey = true;
                break;
            }
        }
        if (!findSameKey)
        {
            popMyIDs.items.Add(iname);
            RKeyList tmp = new RKeyList();
            tmp.name = iname;
            tmp.key = ipassward;
            tmp.Last = true;
            tmp.MaxServerID = 0;
            tmp.ServerID = 0;
            tmp.ServerName = string.Empty;
            rKey.keyList.Add(tmp);
            remenberKey.Add(iname, ipassward);
            inputID.value = iname;
            inputKey.value = ipassward;
        }
    }

    public override void Show()
	{
        base.Show();

        // On each opening it hides the wait indicator and forgets the chosen server before
        // initializing widgets, so AddGameKey(false) needs a server chosen after this call.
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        UnitySingleton<GameApp>.Instance.ChoseServerInfo = null;

        InitCompnent();
	}

    public void InputEnd()
    {
        // Takes the account from the input's visible label, then looks its stored password up in
        // remenberKey, giving empty if none.
        inputID.value = inputIDLabel.text;
        inputKey.value = GetGameKey(inputID.value);
    }

    public override void Hide()
	{
        base.Hide();
    }
	
}
