/*
 * Switches the login scene between its sub-windows, which InitConpnent finds under
 * Camera/Anchor/Panel/LoginPanel. ShowByType hides them through Hide, records the new state and
 * then shows one of them, toggling the login and character cameras and fog. Start runs
 * InitConpnent before Show, since Show goes straight to ShowByType and needs the windows and
 * cameras found there. Clicks and message-box answers lead to new ShowByType calls, to select or
 * delete requests for the main player, or to the queue overlay. NetManager.bReturnEnterGameUI
 * decides whether Show opens SDK login or the enter-game view, and Show clears it after use.
 */
using UnityEngine;
using com.game.proto;
using Pelnoza_ActiveLogic;
//用于控制所有登录注册的相关物体的开关
public class UILoginController : UIWindow
{
    public UICreatRole uiCreat;
    public UILogin uiLogin;
    public UI_TiedPhone uiFind;
    public UILoginServer uiServer;
    public UIReg uiReg;
    public UIEnterGame uiEnterGame;
    public LoginAtSDK loginatSdk;
    SpinWithMouse spinMouse;
    GameObject CharacterCamera;
    GameObject LoginCamera;
    GameObject bgObj;

    #region 记住这个用户和密码
    /// <summary>
    /// Remembered login data read by LoadRember and passed to uiLogin.
    /// </summary>
    public RemberK rKey;
    public RKeyList userinfo;
    #endregion
    //当前的显示状态
    int CurShowType = -1;

    //排队显示
    GameObject ShowEnqueue;
    UILabel LabelNum;


    /// <summary>
    /// Sets the start order: find components, pick the first view, then load remembered data. When
    /// CloseMusic is set, each AudioSource on the Camera child is muted by zeroing its volume.
    /// </summary>
    void Start()
    {
        UnitySingleton<NetManager>.Instance.BCheckOrderInfo = false;
        InitConpnent();
        Show();
        //读取记住的信息
        LoadRember();

        //音乐关闭
        if (LocalSetting.SysSetting.CloseMusic)
        {
            foreach (AudioSource ss in transform.FindChild("Camera").GetComponents<AudioSource>())
            {
                ss.volume = 0;
            }
        }
        UnitySingleton<GameApp>.Instance.bFirstTradeRequest = false;//把第一次向服务器要交易数据标示重新回归为false

    }

    #region 返回登录界面 记住用户名和密码
    /// <summary>
    /// The new objects are replaced at once by what LocalSetting returns; userinfo is looked up by
    /// GameApp.CurUseAcc.
    /// </summary>
    void LoadRember()
    {
        rKey = new RemberK();
        rKey = LocalSetting.GetRembersConfig();
        uiLogin.LoadKey(rKey);

        userinfo = new RKeyList();
        userinfo = LocalSetting.GetUserInfo(UnitySingleton<GameApp>.Instance.CurUseAcc);
    }
    #endregion

    //初始化拥有的实例
    void InitConpnent()
    {
        // All sub-windows except uiFind come from this panel; a missing child path throws here,
        // before Show runs.
        Transform tran = transform.Find("Camera/Anchor/Panel/LoginPanel");
        uiCreat = tran.FindChild("CreatRoleUI").GetComponent<UICreatRole>();
        uiLogin = tran.FindChild("Login").GetComponent<UILogin>();
        uiReg = tran.FindChild("RegAccount").GetComponent<UIReg>();
        uiServer = tran.FindChild("ServerUI").GetComponent<UILoginServer>();
        uiEnterGame = tran.FindChild("EnterGameUI").GetComponent<UIEnterGame>();
        loginatSdk = tran.FindChild("LoginSDK").GetComponent<LoginAtSDK>();
        bgObj = tran.FindChild("bgServer").gameObject;

        spinMouse = tran.FindChild("Role").GetComponent<SpinWithMouse>();
        CharacterCamera = GameObject.Find("Creat");
        // The character camera is the first child of the scene object named Creat, not that object
        // itself.
        CharacterCamera = CharacterCamera.transform.GetChild(0).gameObject;

        LoginCamera = GameObject.Find("LoginScene");


        //初始化具体的界面信息

        uiCreat.InitCompnent();
        // Only the role-creation and login windows get an init call here.
        uiLogin.InitCompnent();

        ShowEnqueue = tran.FindChild("ShowEnqueue").gameObject;
        LabelNum = ShowEnqueue.transform.FindChild("LabelNum").GetComponent<UILabel>();
    }

    //测试用
    public void ChangeModel()
    {
        if (uiCreat != null)
        {
            uiCreat.ChangeModel();
        }
    }

    //设置模型显示
    public void SetSpinTransform(Transform target)
    {
        spinMouse.target = target;

    }

    /// <summary>
    /// A fresh start opens the SDK login view (7). A return from the game opens the enter-game view
    /// (2) and clears the flag, so the next Show starts at SDK login again.
    /// </summary>
    public override void Show()
    {

        UnitySingleton<NetManager>.Instance.TromsmitCoolTime = 0;//登录的时候吧tromsmit时间重置为0
        if (!UnitySingleton<NetManager>.Instance.bReturnEnterGameUI)
        {  //直接show出初始界面
            int type = 0;
            type = 7;
            ShowByType(type);

        }
        else
        {//直接回服务器列表界面
            
            ShowByType(2);
            UnitySingleton<NetManager>.Instance.bReturnEnterGameUI = false;
            // The login window object is deactivated here because ShowByType(2) only hides it.
            this.uiLogin.gameObject.SetActive(false);
        }

    }

    public void SetReristerByObsarix(string iname, string ipassward)
    {
        if (uiLogin != null)
        {
            uiLogin.SetReristerByObsarix(iname, ipassward);
        }
    }
    //用于显示不同的界面 0-启动界面 1-服务器列表 2-进入游戏界面 3-创建角色界面
    public void ShowByType(int type)
    {
        // Besides 0 to 3, type 4 is registration, 5 the phone window, 6 sends the select-player
        // request without changing views, and 7 is SDK login. Repeating the current type returns
        // early, except 2.
        if (CurShowType == type && type != 2)
        {//兼容从服务器列表注销到登录界面 地图无法加载问题
            return;
        }
        if (type != 0)
        {
            // IsLoginUI is set false for every type but 0; type 0 leaves it as it was.
            UnitySingleton<UIManager>.Instance.IsLoginUI = false;
        }
       

        // Type 6 returns before CurShowType or Hide, so the current view stays visible behind the
        // wait indicator.
        if (type == 6)
        {
            LoginServer();
            UnitySingleton<UIManager>.Instance.ShowServerWait(true);
            return;
        }
        if (type == 0 || type == 7)
        {

            // Going to a login view (0 or 7) ends any pending delay and drops the game-server
            // connection if one exists.
            UnitySingleton<NetManager>.Instance.EndShowDelay();
            if (UnitySingleton<NetManager>.Instance.GetGameNet() != null)
            {
                UnitySingleton<NetManager>.Instance.GetGameNet().Quit();
            }
        }
        // CurShowType is recorded before Hide closes the sub-windows it covers, so each case below
        // only opens what it needs.
        CurShowType = type;
        Hide();

        switch (type)
        {
            case 0:
                {
                    UnitySingleton<NetManager>.Instance.bReturnEnterGameUI = false;
                    CharacterCamera.SetActive(false);
                    LoginCamera.SetActive(true);
                    // Hide does not cover the SDK login object, so cases 0 to 3 deactivate it
                    // themselves and case 7 shows it.
                    this.loginatSdk.gameObject.SetActive(false);
                    RenderSettings.fog = false;
                    uiLogin.Show();
                    LoadRember();
                    uiReg.Hide();
                    if (uiFind != null)
                    {// 因为动化脚本可能会用到
                        uiFind.Hide();
                    }

                }
                break;
            case 1:
                {
                    uiServer.Show();
                    CharacterCamera.SetActive(false);
                    LoginCamera.SetActive(true);
                    this.loginatSdk.gameObject.SetActive(false);
                    uiReg.Hide();
                    RenderSettings.fog = false;
                }
                break;
            case 2:
                {
                    CloseEnqueue();
                    LoginCamera.SetActive(false);
                    this.loginatSdk.gameObject.SetActive(false);
                    CharacterCamera.SetActive(true);
                    uiEnterGame.Show();
                    RenderSettings.fog = true;
                }
                break;
            case 3:
                {
                    CloseEnqueue();
                    LoginCamera.SetActive(false);
                    this.loginatSdk.gameObject.SetActive(false);
                    CharacterCamera.SetActive(true);
                    uiCreat.Show();
                    RenderSettings.fog = true;
                }
                break;
            // Cases 4 and 5 leave cameras and fog as they were; they only swap windows inside the
            // login view.
            case 4:
                {
                    uiReg.Show();
                    uiLogin.Hide();
                }
                break;
            case 5:
                {
                    if (uiFind != null)
                    {
                        uiFind.Show(1);
                        uiLogin.Hide();
                    }
                    else
                    {
                        // The phone window is created on first use and kept in uiFind for later
                        // Show and Hide calls.
                        uiFind = UnitySingleton<UIManager>.Instance.CreateTiedPhone(1);
                        uiFind.Show(1);
                        uiLogin.Hide();
                    }
                }
                break;

            case 7:
               {
                   UnitySingleton<NetManager>.Instance.bReturnEnterGameUI = false;
                   CharacterCamera.SetActive(false);
                   LoginCamera.SetActive(true);
                   this.uiLogin.gameObject.SetActive(false);
                   RenderSettings.fog = false;
                   this.loginatSdk.Show();
               }
               break;
        }


    }
    //获得当前的显示状态
    public int GetCurShowType()
    {
        return CurShowType;
    }


    //关闭界面
    public override void Hide()
    {


       // Hides the five fixed sub-windows, and uiFind when it exists; loginatSdk and the queue
       // overlay are left alone.
       uiEnterGame.Hide();
       uiCreat.Hide();
       uiLogin.Hide();
       uiServer.Hide();
       uiReg.Hide();
        if (uiFind != null)
        {
            uiFind.Hide();
        }
    }



    //操作相关
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                OnButtonClick(name);
                break;
            case EUIEvent.OnDoubleClick:
                {

                }
                break;

        }
    }

    public void OnButtonClick(string name)
    {
        switch (name)
        {
            case "Btn_TurnOff":
                {
                    //由于登录重构已经不要实现这个功能了
                }
                break;
            case "btn_Fogot":
                {
                    ShowByType(5);
                }
                break;
            case "Btn_EnterGame":
                {
                    // Clears the cross-server flag before sending the select-player request, then
                    // shows the wait indicator with argument 4.
                    UnitySingleton<SoundManager>.Instance.PlaySoundForce("dianji_jinruyouxi", false);
                    UnitySingleton<GameApp>.Instance.isCrossServerNow = false;
                    LoginServer();
                    UnitySingleton<UIManager>.Instance.ShowServerWait(true, 4);
                }
                break;
            case "Btn_Return":
                {
                    LoginOut();
                }
                break;
            case "Btn_DeltRole":
                {
                    // Deletion is offered only when a main player exists. The tip uses this window
                    // as handler, so its OK reaches OnMessageBox with index 720127.
                    if (UnitySingleton<PlayerManager>.Instance.GetMainUserID() != 0)
                    {
                        string strname = UnitySingleton<PlayerManager>.Instance.GetBaseInfo().CharName;
                        strname = string.Format(UnitySingleton<DataManager>.Instance.GetString(720127), strname);
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 720127, strname, this);
                    }

                }
                break;
            case "sp_server":
                {
                    // Going from the enter-game view to the server list closes the game connection
                    // first.
                    UnitySingleton<NetManager>.Instance.GetGameNet().Quit();
                    ShowByType(1);

                }
                break;
            case "Btn_ReturnServerList":
                {
                    // With no entries in NetManager.UserList the session is dropped and the SDK
                    // login view shown; otherwise the enter-game view is shown again.
                    if (UnitySingleton<NetManager>.Instance.UserList.Count == 0)
                    {
                        UnitySingleton<NetManager>.Instance.Quit();
                        UnitySingleton<GameApp>.Instance.ClearServerInfo();
                        ShowByType(7);
                    }
                    else
                    {
                        ShowByType(2);
                    }
                }

                break;
            case "Btn_Canel":
                {
                    CloseEnqueueUI();
                }
                break;

            #region 注册账号相关

            case "btn_RegReturn"://注册界面的返回按钮
                {
                    ShowByType(0);                  
                }
                break;

            case "btn_Account_Reg":
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, -1, "无需注册，随意输入账号密码即可登录");

                }
                break;
            #endregion
        }
    }

    /// <summary>
    /// Only OK on the delete tip acts, sending the delete request for the current main player id.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                {
                    switch (index)
                    {
                        case 720127:
                            {
                                //请求删除角色
                                UnitySingleton<NetManager>.Instance.SendReqDeletePlayer(UnitySingleton<PlayerManager>.Instance.GetMainUserID());
                            }
                            break;

                    }

                }
                break;

        }
    }

    /// <summary>
    /// Closes the connection and returns to the login UI through UIManager and the SDK, without
    /// calling ShowByType.
    /// </summary>
    void LoginOut()
    {
        UnitySingleton<NetManager>.Instance.Quit();
        UnitySingleton<UIManager>.Instance.ShowLogin();
        UnitySingleton<AllSDKManager>.Instance.LoginOut();
    }


    //登录服务器
    void LoginServer()
    {

        // Carries only the main player's id; it is serialized with its own msgID and sent over the
        // game connection, which must already exist.
        ReqSelectPlayerMessage msg = new ReqSelectPlayerMessage();
        msg.playerid = UnitySingleton<PlayerManager>.Instance.GetMainUserID();
        Helper.LogError.Invoke("sendid" + (int)msg.msgID);
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqSelectPlayerMessage>(msg, (int)msg.msgID));
    }

    /// <summary>
    /// 显示排队信息
    /// </summary>
    public void ShowEnqueueNum(uint num)
    {
        // A count of 0 shows the overlay without the count label; 12 shows string 700239 formatted
        // with 12.
        if (ShowEnqueue != null)
        {
            ShowEnqueue.SetActive(true);
            if (num != 0)
            {
                LabelNum.text = UnitySingleton<DataManager>.Instance.GetString(700239,num.ToString());
                LabelNum.gameObject.SetActive(true);
            }
            else
            {
                LabelNum.gameObject.SetActive(false);
            }
        }
    }

    public void CloseEnqueue()
    {
        if (ShowEnqueue != null)
        {
            ShowEnqueue.SetActive(false);
        }
    }

    /// <summary>
    /// Cancelling the queue also closes the game connection and returns to view 0, while
    /// CloseEnqueue only hides the overlay.
    /// </summary>
    void CloseEnqueueUI()
    {
        if (ShowEnqueue != null)
        {
            ShowEnqueue.SetActive(false);
        }
        UnitySingleton<NetManager>.Instance.GetGameNet().Quit();
        ShowByType(0);
    }


    /// <summary>
    /// Forwarded to the enter-game window when it exists.
    /// </summary>
    public void ShowChangeName(long userid) {
        if (uiEnterGame != null) {
            uiEnterGame.ShowChangeName(userid);
        }
    }

    public void UpDateUserInfo(uint userid, string username) {
        if (uiEnterGame != null) {
            uiEnterGame.UpDateUserInfo(userid,username);
        }
    }


    public void SDKLoginCallBack( string callbackInfo)
    {     
        // Passed straight to the SDK login object found in InitConpnent.
        this.loginatSdk.SDKLoginCallBack(callbackInfo);
    }
}
