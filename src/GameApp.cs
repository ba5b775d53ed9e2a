/*
 * Bootstraps the game client and keeps the session-wide state that survives scene changes. Init
 * configures the screen, keeps the object alive across scene loads, adds NetManager under the
 * "Manager" child and starts InitApp. InitApp waits for the SDK, downloads the configuration XML
 * under a 20-second watchdog run from Update, and compares versions. If no update is needed,
 * EnterGame adds the remaining manager components one per frame, loads LoginScene and starts a
 * 0.1-second Loop that drives GameManager and the callback timers. The class also keeps the server
 * lists and the extrapolated server clock, and provides teardown routines for going back to login,
 * returning to player select, reconnecting and moving between servers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game;
using com.game.proto;
using System;
using System.Xml.Serialization;
using System.IO;


/// <summary>
/// Many members reach this object through UnitySingleton&lt;GameApp&gt;.Instance rather than this,
/// so they assume that instance is the component running the code.
/// </summary>
public class GameApp : UnitySingleton<GameApp>, IManager
{
    public enum AppType
    {
        FULL = 1,
        ONLY_PROGRAM = 2,
    }

    /// <summary>
    /// Callback fired by MyTimerInfo each time its countdown reaches zero.
    /// </summary>
    public delegate void OnTimer();

    #region 宏定义

    private const int NormalWidth = 1024;
    /// <summary>
    /// Reference height for ScreenScale; a 1536-pixel-tall screen gives a scale of 2.0.
    /// </summary>
    private const int NormalHeight = 768;
    /// <summary>
    /// bUpdate compares this dot by dot with the downloaded Ver.Number, so it must have the same
    /// number of segments as the remote version or no update is ever reported.
    /// </summary>
    public const string GameVersion = "1.1.6";
    public const string ServerVersion = "32569";
    public bool IsFirstLoading = true;
    public static long TimePing = 0;

    public int AssetLevel = 0;

    public bool WaitEngineInit = false;
    public bool bFastLogin = false;

    public bool PlayStartMovie = false;
    public bool bSavePassword = true;

    public string ReConnetUuid = string.Empty;

    public CmdInfo EnterGameMsg;

    public AssetsXml LocalAssets;

    /// <summary>
    /// Replaced by the downloaded configuration's gameShowInfo in InitApp; static, so every reader
    /// sees the same object.
    /// </summary>
    public static GameShowInfo gameShows = new GameShowInfo();
    public static int unLoadPackage = 0;
    public int NteType = 0;
    /// <summary>
    /// Stays Beta unless the downloaded configuration gives a nonzero GameType.
    /// </summary>
    public static EGAMETYPE GameType = EGAMETYPE.Beta;

    /// <summary>
    /// -1 means not computed yet; ScreenScale fills it in on first read.
    /// </summary>
    private float screenScale = -1f;

    #endregion

    #region 成员变量
    /// <summary>
    /// Set only at the end of EnterGame, after DataManager reports LoadingOver.
    /// </summary>
    public bool EngineOK = false;
    /// <summary>
    /// When true, bUpdate returns false without looking at the downloaded version.
    /// </summary>
    public bool bLNet = false;

    public bool IsTest = false;

    public bool ShowFPS = false;
    public bool bFirstShowSignInUI = true;


    public string regAcc = string.Empty;
    public string regPW = string.Empty;

    // just for login
    public string UserID = string.Empty;
    public string PassWord = string.Empty;
    //login token and name
    public string CurUserToken = string.Empty;
    public string CurUserName = string.Empty;
    public string CrossserverPlayerToken = string.Empty;
    public string BackUserToken = string.Empty;
    public byte CurLoginType = 1;
    public string CurUseAcc = string.Empty;


    // -- server 
    public Dictionary<int, ServerInfo> AllServerInfoList = new Dictionary<int, ServerInfo>();
    public Dictionary<int, List<ServerInfo>> ServerList = new Dictionary<int, List<ServerInfo>>();

    /// <summary>
    /// Server time in milliseconds, as given to the ServerTime setter.
    /// </summary>
    private long servertime = 0;
    public double servertimeSQ = 0;
    /// <summary>
    /// Local milliseconds (DateTime ticks / 10000) recorded when servertime was set.
    /// </summary>
    private long LoginStartTime;


    public bool bCanControllerCamera = false;
    public bool bCameraMove = false;
    public bool bFirstTradeRequest = false;

    public bool nowIsReg = false;
    public uint Accid;
    public uint loginTempID = 0;

    public long CurUserID = 0;
    public ServerInfo ChoseServerInfo = null;
    public ServerInfo iCrossServerInfo = null;

    public bool isCrossServerNow = false;
    public long mplayerid = 0;
    public long corssserverplayerid = 0; //跨服pid

    public uint dwUserId;
    public int CurNetType = 0;

    /// <summary>
    /// Extrapolates the server clock with the local clock. For example, if it was set to 1,000,000
    /// when the local clock read 5,000 ms, then at 7,500 ms it returns 1,002,500. Because
    /// DateTime.Now is used, changing the device clock also shifts the result.
    /// </summary>
    public long ServerTime
    {
        get { return servertime + (DateTime.Now.Ticks / 10000 - LoginStartTime); }
        set
        {
            servertime = value;
            LoginStartTime = DateTime.Now.Ticks / 10000;
        }
    }

    public long WorldTime
    {
        get
        {
            // 28,800,000 ms is 8 hours, which is subtracted from ServerTime.
            long timeToMili = 28800000;
            return ServerTime - timeToMili;
        }
    }

    /// <summary>
    /// DateTime ticks recorded when the app was paused; OnApplicationPause compares against it on
    /// resume.
    /// </summary>
    private long backTime = 0;
    public bool needUpdateProgram = false;
    public bool bHaveUp = false;

    #region advanced  动态优先级处理，多线程管理类


    private GameObject manager;
    #endregion

    #region beijing TO 台湾/东南亚   键位数据优化


    public void CheckWlane()
    {
        if (PlayerManager.Instance.GetMainPlayer() != null)
        {
            if (PlayerManager.Instance.GetMainPlayer().HotKey[17] == 0)
            {
                if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                }

            }
        }
    }

    #endregion 

    #endregion

    #region engine_func

    /// <summary>
    /// 返回登陆，有le
    /// </summary>
    public void ReturnLogin()
    {
        // Full logout: clears quest, UI, chat, mount and war state, closes the network, clears the
        // scene and every player, and loads LoginScene. The main player, if any, gets Death()
        // before RemoveAll empties the player set, and ClearMain drops the main reference
        // afterwards. Cross-server state is also reset here, so a later login starts on the normal
        // server.
        UnitySingleton<DataManager>.Instance.Quest_groupid_1.Clear();
        UnitySingleton<DataManager>.Instance.Quest_groupid_2.Clear();
        UnitySingleton<UIManager>.Instance.ClearCheckEquiment();
        UnitySingleton<UIManager>.Instance.IsMainScene = false;
        UnitySingleton<NetManager>.Instance.bReConnet = false;
        UnitySingleton<NetManager>.Instance.reConnetNum = 0;
        UnitySingleton<UIManager>.Instance.DelMessageTip();
        UnitySingleton<UIManager>.Instance.ClearAllTopRightDymi();
        // The game connection is closed before the scene and player data are cleared.
        UnitySingleton<NetManager>.Instance.Quit();
        UnitySingleton<NetManager>.Instance.EndShowDelay();
        UnitySingleton<QuestManager>.Instance.ClearOtherData();
        UnitySingleton<SceneManager>.Instance.ChangeSceneClear();
        if (PlayerManager.Instance.GetMainPlayer() != null)
            PlayerManager.Instance.GetMainPlayer().Death();
        UnitySingleton<PlayerManager>.Instance.RemoveAll();
        UnitySingleton<DataManager>.Instance.ClaerPlayerData();
        UnitySingleton<DataManager>.Instance.MeditationTimers = 0;
        UnitySingleton<DataManager>.Instance.MeditationNumAll = 0;
        UnitySingleton<DataManager>.Instance.MeditationDeltaTime = 0;
        UnitySingleton<UIManager>.Instance.HideMediataionTip();
        UnitySingleton<DataManager>.Instance.MatchType = DataManager.MATCHTYPE.NONE;
        if (!UnitySingleton<NetManager>.Instance.bReConnet)
        {
            UnitySingleton<SceneManager>.Instance.LoadScene("LoginScene");
        }
        UnitySingleton<PlayerManager>.Instance.ClearMain();
        UnitySingleton<UIManager>.Instance.ClearChat();
        UnitySingleton<QuestManager>.Instance.EveryDayQuestTime = 0;
        UnitySingleton<DataManager>.Instance.CleanActivityJoinNumData();

        UnitySingleton<DataManager>.Instance.zoneStar = null;
        UnitySingleton<DataManager>.Instance.TradeWarSign = false;
        UnitySingleton<DataManager>.Instance.CityWarSign = false;
        UnitySingleton<DataManager>.Instance.ClearMount();
        UnitySingleton<DataManager>.Instance.LevelReward.level = -1;
        UnitySingleton<DataManager>.Instance.TradeWarAreaList.Clear();
        UnitySingleton<DataManager>.Instance.isShowOtherPlayer = false;
        UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.Clear();
        UnitySingleton<GameApp>.Instance.iCrossServerInfo = null;
        isCrossServerNow = false;
        UnitySingleton<UIManager>.Instance.SelectObject = null;
        UnitySingleton<NetManager>.Instance.IsHaveHorse = false;
    }

    public void ReturnEnterGame()
    {
        // The request is sent first, while the game connection is still open. Unlike ReturnLogin,
        // this path never calls Quit.
        ReqBackToPlayerSelectMessage msg = new ReqBackToPlayerSelectMessage();
        // The payload is framed with the message's own msgID.
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqBackToPlayerSelectMessage>(msg, (int)msg.msgID)); 
        
        UnitySingleton<DataManager>.Instance.Quest_groupid_1.Clear();
        UnitySingleton<DataManager>.Instance.Quest_groupid_2.Clear();
        UnitySingleton<NetManager>.Instance.bReConnet = false;
        UnitySingleton<UIManager>.Instance.DelMessageTip();
        UnitySingleton<UIManager>.Instance.ClearAllTopRightDymi();
        UnitySingleton<QuestManager>.Instance.ClearOtherData();
        UnitySingleton<SceneManager>.Instance.ChangeSceneClear();
        if (PlayerManager.Instance.GetMainPlayer() != null)
            PlayerManager.Instance.GetMainPlayer().Death();
        UnitySingleton<PlayerManager>.Instance.RemoveAll();
        UnitySingleton<DataManager>.Instance.ClaerPlayerData();
        UnitySingleton<DataManager>.Instance.MeditationTimers = 0;
        UnitySingleton<DataManager>.Instance.MeditationNumAll = 0;
        UnitySingleton<DataManager>.Instance.MeditationDeltaTime = 0;
        UnitySingleton<UIManager>.Instance.HideMediataionTip();
        UnitySingleton<DataManager>.Instance.MatchType = DataManager.MATCHTYPE.NONE;
        UnitySingleton<PlayerManager>.Instance.ClearMain();
        UnitySingleton<UIManager>.Instance.ClearChat();
        UnitySingleton<QuestManager>.Instance.EveryDayQuestTime = 0;
        UnitySingleton<DataManager>.Instance.CleanActivityJoinNumData();

        // Set before LoadScene, so the flag is already true when LoginScene loads.
        UnitySingleton<NetManager>.Instance.bReturnEnterGameUI = true;
        if (!UnitySingleton<NetManager>.Instance.bReConnet)
        {
            UnitySingleton<SceneManager>.Instance.LoadScene("LoginScene");
        }
        UnitySingleton<UIManager>.Instance.ClearCheckEquiment();
        UnitySingleton<UIManager>.Instance.IsMainScene = false;
        UnitySingleton<DataManager>.Instance.ClearMount();
        UnitySingleton<DataManager>.Instance.LevelReward.level = -1;
        UnitySingleton<DataManager>.Instance.TradeWarAreaList.Clear();
        UnitySingleton<DataManager>.Instance.TradeWarSign = false;

        UnitySingleton<DataManager>.Instance.CityWarSign = false;
        UnitySingleton<DataManager>.Instance.isShowOtherPlayer = false;
        UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.Clear();
        UnitySingleton<GameApp>.Instance.iCrossServerInfo = null;
        isCrossServerNow = false;
        UnitySingleton<UIManager>.Instance.SelectObject = null;
        // Purchasing is re-enabled here and in ReConnetClearData, but not in ReturnLogin.
        UnitySingleton<AllSDKManager>.Instance.CanBuy = true;
        UnitySingleton<NetManager>.Instance.IsHaveHorse = false;

    }

    /// <summary>
    /// 重连
    /// </summary>
    public void ReConnetClearData()
    {

        // Reconnect path. It drops the current socket, clears world and player state, shows the
        // server-wait UI and then opens a new connection. Quest groups, chat and the scene itself
        // are left alone, and no scene is loaded.
        UnitySingleton<NetManager>.Instance.ReConnetQuit();
        UnitySingleton<QuestManager>.Instance.ClearOtherData();
        UnitySingleton<SceneManager>.Instance.ChangeSceneClear();
        if (PlayerManager.Instance.GetMainPlayer() != null)
            PlayerManager.Instance.GetMainPlayer().Death();
        UnitySingleton<PlayerManager>.Instance.RemoveAll();
        UnitySingleton<DataManager>.Instance.ClaerPlayerData();
        UnitySingleton<PlayerManager>.Instance.ClearMain();
        UnitySingleton<QuestManager>.Instance.EveryDayQuestTime = 0;
        UnitySingleton<GameApp>.Instance.bFirstTradeRequest = false;
        UnitySingleton<DataManager>.Instance.CityWarSign = false;
        // Writes the backing field directly, so the NeedPlayMovie setter does not run and
        // SendLoadFinished is not sent.
        needPlayMovie = false;
        UnitySingleton<DataManager>.Instance.TradeWarSign = false;
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
        // While cross-server, the cross-server flag and info are kept and the public socket is
        // reconnected. Otherwise the normal socket is reconnected and the cross-server state is
        // cleared.
        if(UnitySingleton<GameApp>.Instance.isCrossServerNow)
            UnitySingleton<NetManager>.Instance._ConnetPublicSocket();
        else
        {
            UnitySingleton<NetManager>.Instance.ReConnetSocket();
            isCrossServerNow = false;
            UnitySingleton<GameApp>.Instance.iCrossServerInfo = null;
        }
        UnitySingleton<UIManager>.Instance.ClearCheckEquiment();
        UnitySingleton<DataManager>.Instance.LevelReward.level = -1;
        UnitySingleton<DataManager>.Instance.isShowOtherPlayer = false;
        UnitySingleton<AllSDKManager>.Instance.CanBuy = true;
        UnitySingleton<UIManager>.Instance.SelectObject = null;
    }

    /// <summary>
    /// Tears down local world state and closes both the cross-server and the reconnect connections,
    /// then shows the server-wait UI. It opens no socket and loads no scene, so a new connection
    /// has to be made elsewhere. The current mount id is also reset.
    /// </summary>
    public void CrossServerEnterGame() 
    {
        UnitySingleton<NetManager>.Instance.bReConnet = false;
        UnitySingleton<NetManager>.Instance.CrossServerQuit();
        UnitySingleton<UIManager>.Instance.DelMessageTip();
        UnitySingleton<UIManager>.Instance.IsMainScene = false;
        UnitySingleton<NetManager>.Instance.ReConnetQuit();
        UnitySingleton<QuestManager>.Instance.ClearOtherData();
        UnitySingleton<SceneManager>.Instance.ChangeSceneClear();
        if (PlayerManager.Instance.GetMainPlayer() != null)
            PlayerManager.Instance.GetMainPlayer().Death();
        UnitySingleton<PlayerManager>.Instance.RemoveAll();
        UnitySingleton<DataManager>.Instance.ClaerPlayerData();
        UnitySingleton<PlayerManager>.Instance.ClearMain();
        UnitySingleton<QuestManager>.Instance.EveryDayQuestTime = 0;
        UnitySingleton<GameApp>.Instance.bFirstTradeRequest = false;
        UnitySingleton<DataManager>.Instance.CityWarSign = false;
        UnitySingleton<DataManager>.Instance.CurMountList.ID = 0;
        // The field is set directly, as in ReConnetClearData, so no load-finished message is sent.
        needPlayMovie = false;
        UnitySingleton<DataManager>.Instance.TradeWarSign = false;
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
        UnitySingleton<UIManager>.Instance.ClearCheckEquiment();
        UnitySingleton<DataManager>.Instance.LevelReward.level = -1;
        UnitySingleton<DataManager>.Instance.isShowOtherPlayer = false;
        UnitySingleton<UIManager>.Instance.SelectObject = null;
    }
    #endregion


    #region  Updata ManageV8

    private bool needPlayMovie = false;
    /// <summary>
    /// Setting true clears bMovieOffLine first, so the offline tip can only appear when setting
    /// false. Only a change from true to false sends SendLoadFinished. Setting false twice sends it
    /// once, and setting false when already false sends nothing.
    /// </summary>
    public bool NeedPlayMovie
    {
        get
        {
            return needPlayMovie;
        }
        set
        {
            if (value == true)
            {
                bMovieOffLine = false;
            }
            if (bMovieOffLine == true)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
            }
            if (value == false && needPlayMovie == true)
            {
                UnitySingleton<NetManager>.Instance.SendLoadFinished();
            }
            needPlayMovie = value;

        }
    }  //需要播放剧情动画，直接切换场景不显示建城界面


    #endregion

    #region AndroidVersion Check

    /// <summary>
    /// Height ratio to 768, computed once on first read. For example, 1080 / 768 = 1.40625. Later
    /// changes to Screen.height are not picked up.
    /// </summary>
    public float ScreenScale
    {
        get
        {
            if (screenScale < 0f)
            {
                screenScale = Screen.height * 1f / GameApp.NormalHeight;
            }
            return screenScale;
        }
    }

    public bool bMovieOffLine = false;
	
    #endregion

    #region GameConfigure

    /// <summary>
    /// Starts non-null, but LoadGameConfigure sets it to null when a download begins and leaves it
    /// null on failure, so readers check it for null.
    /// </summary>
    public GameConfigure Gameconfigure = new GameConfigure();

    //游戏条件，和本地比较是否需要更新游戏，或者游戏文件出现问题，需要重启游戏
    public bool bUpdate()
    {
        // No configuration, or bLNet set, means no update is required.
        if ((UnitySingleton<GameApp>.Instance.Gameconfigure == null) || UnitySingleton<GameApp>.Instance.bLNet)
        {
            return false;
        }
        Helper.LogError.Invoke("aaa版本号网上:" + UnitySingleton<GameApp>.Instance.Gameconfigure.Ver.Number + "  版本号本地:" + GameVersion);
        string[] netver = UnitySingleton<GameApp>.Instance.Gameconfigure.Ver.Number.Split('.');
        string[] localver = GameVersion.Split('.');
        int netl = netver.Length;
        // Version strings with different segment counts never require an update. For example,
        // "1.2" against "1.1.6" gives false. Note that checkv is evaluated twice: once for the log
        // and once for the result.
        if (netver.Length == localver.Length)
        {
            Helper.LogError.Invoke("版本判定结果：" + checkv(0, netver, localver).ToString());
            return checkv(0, netver, localver);
        } 
        return false;
       
        
    }
    /// <summary>
    /// Compares segment i of both versions as integers and moves to the next segment while they are
    /// equal. Only a higher remote segment returns true: "1.1.7" against "1.1.6" matches 1 and 1,
    /// then 7 &gt; 6 gives true. Identical versions run past the end and return false, and so does
    /// any non-numeric segment.
    /// </summary>
    bool checkv(int i, string[] net, string[] local)
    {
        int n = 0;
        int l = 0;
        if (net.Length > i && local.Length > i)
        {
            if (int.TryParse(net[i], out n) && int.TryParse(local[i], out l))
            {                
                if (n == l)
                {
                    i++;
                    return checkv(i, net, local);
                }
                else if (n > l)
                {
                    return true;
                }
                else if (n < l)
                {
                    return false;
                }
              
                return false;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    #endregion


    #region server


    public void SetChoseServerInfo(ServerInfo serverinfo)
    {
        ChoseServerInfo = serverinfo;
    }

    /// <summary>
    /// Insert or replace by server id; a later entry with the same id overwrites the earlier one.
    /// </summary>
    public void AddServerAtID(ServerInfo info)
    {
        if (AllServerInfoList.ContainsKey(info.id))
        {
            AllServerInfoList[info.id] = info;
        }
        else
        {
            AllServerInfoList.Add(info.id, info);
        }
    }

    /// <summary>
    /// Returns null when the id has never been added through AddServerAtID.
    /// </summary>
    public ServerInfo CompareHasServerID(int id)
    {
        if (AllServerInfoList.ContainsKey(id))
        {
            return AllServerInfoList[id];
        }
        return null;
    }

    /// <summary>
    /// Groups servers by zoneid and appends without checking for duplicates. Each add re-sorts that
    /// zone's list by ascending id with ComperID.
    /// </summary>
    public void AddServer(ServerInfo info)
    {
        if (!ServerList.ContainsKey(info.zoneid))
        {
            List<ServerInfo> list = new List<ServerInfo>();
            list.Add(info);
            ServerList.Add(info.zoneid, list);
        }
        else
        {
            ServerList[info.zoneid].Add(info);
        }
        ServerList[info.zoneid].Sort(ComperID);
    }

    public void AddUserInfo(int serverid, byte level, string name)
    {

    }
    #endregion

    #region  app_func
    /// <summary>
    /// On pause, the tick count is recorded. On resume after more than 1,200,000,000 ticks (120
    /// seconds at 100 ns per tick), the network is shut down. Outside the main scene it returns
    /// without touching the network; in the main scene it shows tip 700270 first. If UIManager does
    /// not exist, it clears messages and quits directly.
    /// </summary>
    void OnApplicationPause(bool ispause)
    {
        if (ispause)
        {
            backTime = DateTime.Now.Ticks;
            
        }
        else
        {
            if (DateTime.Now.Ticks - backTime > 1200000000L)
            {
                if (UnitySingleton<NetManager>.Instance != null)
                {
                    if (UnitySingleton<UIManager>.Instance != null)
                    {
                        if (UnitySingleton<UIManager>.Instance.IsMainScene)
                        {
                            UnitySingleton<UIManager>.Instance.CreateTip(true,700270);
                        }
                        else
                            return;
                    }
                    UnitySingleton<NetManager>.Instance.ClearAllMessage();
                    UnitySingleton<NetManager>.Instance.Quit();
                }
            }
        }
    }
   /// <summary>
   /// Sort order is ascending by id. It returns 1 or -1 only, so equal ids are placed as if the
   /// first were greater.
   /// </summary>
   public int ComperID(ServerInfo a, ServerInfo b)
    {
        return a.id >= b.id ? 1 : -1;
    }
    /// <summary>
    /// Clears only the zone lists; AllServerInfoList keeps its entries.
    /// </summary>
    public void ClearServerInfo()
    {
        ServerList.Clear();
    }

    /// <summary>
    /// Acts only on screens wider than 5000 pixels. Helper.GetNormalScreen adjusts width and height
    /// by reference, and fullscreen is applied only when it returns true.
    /// </summary>
    private void SetResolution()
    {
        int width = Screen.width;
        int height = Screen.height;

        if (width > 5000)
        {
            if (Helper.GetNormalScreen(ref width, ref height))
            {
                Screen.SetResolution(width, height, true);
            }
        }
    }

    /// <summary>
    /// SetResolution runs before anything reads ScreenScale. DontDestroyOnLoad keeps this object,
    /// and the managers under it, through every LoadScene. A "Manager" child must exist, because
    /// its gameObject is used without a null check. Always returns true; the real startup continues
    /// asynchronously in InitApp.
    /// </summary>
    public bool Init()
    {
        Application.targetFrameRate = 30;
        SetResolution();

        DontDestroyOnLoad(this);
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        Application.runInBackground = true;
        manager = transform.FindChild("Manager").gameObject;
        manager.AddComponent<NetManager>();

        StartCoroutine(InitApp());

        return true;
    }
    /// <summary>
    /// Restarts the whole startup flow, for example after the network tip stops InitApp. InitCount
    /// is shared with earlier runs.
    /// </summary>
    public void ReInitApp()
    {
        StartCoroutine(InitApp());
    }
   
    /// <summary>
    /// Retry budget for the SDK wait. After 10 checks half a second apart (about 5 seconds), bInit
    /// is forced to true and the budget is reset to 10 for the next run.
    /// </summary>
    int InitCount = 10;
    IEnumerator InitApp()
    {
        while (!UnitySingleton<AllSDKManager>.Instance.bInit)
        {
            yield return new WaitForSeconds(0.5f);
            //初始化失败，不允许进入
            InitCount--;
            if (InitCount <= 0)
            {
                UnitySingleton<AllSDKManager>.Instance.bInit = true;
                InitCount = 10;
            }
        }
        bCameraMove = false;
        needUpdateProgram = false;
        // Guarded because ReInitApp can run this coroutine again on the same object.
        if (manager.GetComponent<AssetManager>() == null)
        {
            manager.AddComponent<AssetManager>();
        }
        Helper.SetNowTime(1);
        while (UIGameStart.Instance == null) yield return 2;
        yield return StartCoroutine(UIGameStart.Instance.LoadLocalTips());
        UIGameStart.Instance.SetVersionState(UpdateState.WaitCheck);
        // Without network, the flow stops here until ReInitApp is called.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIGameStart.Instance.ShowNetTips();
            yield break;
        }
        // Started by name so that CheckGameConfigure can stop it with
        // StopCoroutine("LoadGameConfigure"), which only stops coroutines started by their string
        // name.
        yield return StartCoroutine("LoadGameConfigure");
        if (bUpdate())
        {
            // Clearing btimestart stops the 20-second watchdog once the download coroutine has
            // returned.
            btimestart = false;
            UIGameStart.Instance.ShowVesionTip(Gameconfigure.RUrl.DUrl);
            yield break;
        }
        else
        {
            btimestart = false;
            // A null configuration means the download failed in LoadGameConfigure.
            if (Gameconfigure == null)
            {
                UIGameStart.Instance.ShowNetTips();
                yield break;
            }

            // read from gameconfigure

            gameShows = this.Gameconfigure.gameShowInfo;
            if (gameShows.GameType != 0)
            {
                GameType = (EGAMETYPE)gameShows.GameType;
            }

            UIGameStart.Instance.OnServerVersion();
            yield return StartCoroutine(UIGameStart.Instance.CheckAsstes());

        }
        TestLog.Log("wait next");
        yield return new WaitForSeconds(2f);
        TestLog.Log("start next");

            // Started as a separate coroutine, so InitApp finishes here.
            StartCoroutine(EnterGame());
    }

    /// <summary>
    /// Stops at the update tip if needUpdateProgram has become true since InitApp reset it.
    /// Otherwise it adds managers one per frame. PoolManager, UIManager, SceneManager and
    /// DataManager come before LoadScene because LoadScene goes through SceneManager. The rest are
    /// added after LoginScene starts. It then polls DataManager.LoadingOver every 0.1 seconds
    /// before marking the engine ready and letting the start screen proceed.
    /// </summary>
    IEnumerator EnterGame()
    {
        if (needUpdateProgram)
        {
            UIGameStart.Instance.ShowVesionTip(Gameconfigure.RUrl.DUrl);
            yield break;
        }

        manager.AddComponent<PoolManager>();
        yield return 1;
        manager.AddComponent<UIManager>();
        yield return 1;
        manager.AddComponent<SceneManager>();
        yield return 1;
        manager.AddComponent<DataManager>();
        yield return new WaitForSeconds(3f);
        WaitEngineInit = true;
        TestLog.Log("Go Next");
        UnitySingleton<SceneManager>.Instance.LoadScene("LoginScene");
        yield return new WaitForSeconds(1.5f);


        yield return 2;
        manager.AddComponent<EquipAssetsManager>();
        yield return 1;
        manager.AddComponent<PlayerManager>();
        yield return 1;
        manager.AddComponent<BuffManager>();
        yield return 1;
        manager.AddComponent<EffectManager>();
        yield return 1;
        manager.AddComponent<GoodsManager>();
        yield return 1;
        manager.AddComponent<MonsterManager>();
        yield return 1;
        manager.AddComponent<TaskManager>();
        yield return 1;
        manager.AddComponent<SoundManager>();
        yield return 1;
        manager.AddComponent<QuestManager>();
        yield return 1;
        manager.AddComponent<PushTimerManager>();
        yield return 1;
        // The first Loop runs after 0.5 seconds and then every 0.1 seconds, matching the fixed 0.1
        // step Loop passes to UpdateTimer.
        InvokeRepeating("Loop", 0.5f, 0.1f);
        // A GameObject tagged UIRoot with a LoadingScene component must exist at this point,
        // because both lookups are used without null checks.
        GameObject UIRoot = GameObject.FindGameObjectWithTag("UIRoot");
        UIRoot.GetComponent<LoadingScene>().FixDynamicFontBug();
        while (!UnitySingleton<DataManager>.Instance.LoadingOver)
        {
            yield return new WaitForSeconds(0.1f);
        }
        EngineOK = true;
        MySingleton<GameManager>.Instance.Init();
        UIGameStart.Instance.CanStart = true;
    }
    #endregion

    #region 计时器

    /// <summary>
    /// Repeating countdown. The tempTime setter fires the callback and resets to the full period
    /// once the value reaches zero or below. With time 0.25 and steps of 0.1, it goes 0.15, 0.05,
    /// -0.05, fires on the third step and restarts at 0.25, discarding the overshoot. The
    /// constructor writes temp directly, so creating a timer never fires it.
    /// </summary>
    public class MyTimerInfo
    {
        float time;
        GameApp.OnTimer _OnTimer;
        public MyTimerInfo(float time, GameApp.OnTimer onTimer)
        {
            this.time = time;
            temp = time;
            _OnTimer = onTimer;

        }

        float temp;
        public float tempTime
        {
            set
            {
                temp = value;
                if (temp <= 0f)
                {
                    temp = time;
                    _OnTimer.Invoke();
                }
            }
            get
            {
                return temp;
            }
        }

        /// <summary>
        /// Restarts the countdown at the full period. This fires immediately only if the period
        /// itself is zero or negative.
        /// </summary>
        public void OnEvent()
        {
            tempTime = time;
        }
    }
    /// <summary>
    /// All timers are decremented first, with callbacks running inside that loop, and queued
    /// deletions are applied afterwards. Because DelTimer only queues, a callback can delete its
    /// own timer. A timer deleted between steps is still decremented, and may fire, once more
    /// before it is removed.
    /// </summary>
    void UpdateTimer(float perTimer)
    {
        foreach (var v in timerList.Values)
        {
            v.tempTime -= perTimer;
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            if (timerList.ContainsKey(removeList[i]))
            {
                timerList.Remove(removeList[i]);
            }
        }
    }
    /// <summary>
    /// Ids start at 1 and are never reused within a run; the returned id is the handle DelTimer
    /// expects.
    /// </summary>
    public int AddTimer(float time, GameApp.OnTimer onTimer)
    {
        timerList[++index] = new GameApp.MyTimerInfo(time, onTimer);
        return index;
    }
    /// <summary>
    /// Ids that are unknown or already removed are skipped by the ContainsKey check in UpdateTimer.
    /// </summary>
    public void DelTimer(int Index)
    {
        removeList.Add(Index);
    }
    private int index = 0;
    List<int> removeList = new List<int>();
    #endregion

    #region monobheaviour
    Dictionary<int, MyTimerInfo> timerList = new Dictionary<int, MyTimerInfo>();
    /// <summary>
    /// Length in seconds of each averaging window for UpdateFPS.
    /// </summary>
    float updateInterval = 0.5f;
    private byte loop;
    private double lastInterval;
    private int frames;
    private float fps;

    /// <summary>
    /// Scheduled by InvokeRepeating in EnterGame, so neither GameManager.Loop nor the timers run
    /// before the engine managers exist.
    /// </summary>
    void Loop()
    {
        MySingleton<GameManager>.Instance.Loop();
        UpdateTimer(0.1f);
    }



    void OnApplicationQuit()
    {
        // Closes the network connection when the application exits.
        UnitySingleton<NetManager>.Instance.Quit();
    }


    void Start()
    {
        // Starts the first FPS window at the current real time.
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void Update()
    {
        UpdateInput();
        // Runs every frame so the configuration-download watchdog advances even while InitApp is
        // waiting.
        CheckGameConfigure();
    }

    void UpdateInput()
    {
        // Escape also receives the Android back button in Unity. It shows a tip with string 700066
        // once UIManager exists.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (UnitySingleton<UIManager>.Instance != null)
                UnitySingleton<UIManager>.Instance.CreateTip(false,-999999,UnitySingleton<DataManager>.Instance.GetString(700066));
        }
       
    }

    /// <summary>
    /// Counts frames and, once more than updateInterval seconds have passed, stores frames divided
    /// by elapsed time. For example, 16 frames in 0.52 seconds gives about 30.8.
    /// </summary>
    void UpdateFPS()
    {
        frames++;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;

        }
    }


    /// <summary>
    /// Enables the download watchdog. LoadGameConfigure sets it; InitApp and the watchdog itself
    /// clear it.
    /// </summary>
    bool btimestart = false;

    /// <summary>
    /// Watchdog budget in seconds, reduced by Time.deltaTime. It is reset to 20 only when it runs
    /// out.
    /// </summary>
    float laodtime = 20;

    IEnumerator LoadGameConfigure()
    {
        // Cleared first, so a failed download leaves null, which InitApp reports as a network
        // problem.
        Gameconfigure = null;
        string strurl = string.Empty;
        strurl = "http://resource.game.example:8080/fydl/fydl_en/Gameconfigure/android/gameconfigure_1.1.6.xml";
        System.Action SetDebutAction = null;
        btimestart = true;
        // Helper.GetNoCacheURL wraps the address before the request is sent.
        WWW _www = new WWW(Helper.GetNoCacheURL(strurl));
        yield return _www;
        // On error, the failure is logged and Gameconfigure stays null.
        if (_www.error != null)
        {
			TestLog.Log (_www.error);
            Helper.LogError.Invoke(_www.error);
            Gameconfigure = null;
            yield break;
        }
        if (_www != null)
        {
            // Parses the downloaded bytes as a GameConfigure XML document.
            Gameconfigure = MyXML.LoadXml<GameConfigure>(_www.bytes);
        }

        if (SetDebutAction != null)
        {
            SetDebutAction();
        }
        _www = null;
    }

    /// <summary>
    /// Points the online connection and resource URL at the debug entries from the same
    /// configuration; Gameconfigure must already be loaded.
    /// </summary>
    private void SetDebugNetInfo()
    {
        Debug.LogError("设置发布服连接信息");
        Gameconfigure.ONet.Ip = Gameconfigure.DNet.Ip;
        Gameconfigure.ONet.Port = Gameconfigure.DNet.Port;
        Gameconfigure.RUrl.Url = Gameconfigure.RUrl.DebugUrl;
    }

    /// <summary>
    /// Once 20 seconds of frames pass while the download is still flagged, it stops the named
    /// coroutine, resets the budget and shows the network tip.
    /// </summary>
    void CheckGameConfigure()
    {
        if (btimestart == true)
        {
            laodtime -= Time.deltaTime;
            if (laodtime < 0)
            {
                laodtime = 20;
                btimestart = false;
                StopCoroutine("LoadGameConfigure");
                UIGameStart.Instance.ShowNetTips();
            }
        }
    }

    #endregion
}
