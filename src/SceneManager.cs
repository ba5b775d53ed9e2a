/*
 * Drives scene changes and holds per-map state: the map table, the current map ids and a
 * walkability grid. LoadScene(MapInfoEnter) queues a request while another is in progress;
 * otherwise it looks up the map region and passes through a loading level. LoadingScene clears the
 * old map and then hands off to EnterScene. EnterScene loads the client scene data and block grid
 * and streams the level, from a bundle if the build lacks it. It applies sound and camera settings
 * via OnFightScene, reports completion to the server and starts the next queued request.
 * isLoadingScene and sceneList keep these transitions one at a time, and MapList must be filled by
 * Init's coroutine before map lookups succeed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneManager : UnitySingleton<SceneManager>, IManager
{
    public SCENETYPE CurSceneType = SCENETYPE.EMPTY;
    public MapInfoEnter msgScene;
    public bool isSendPING = false;
    public bool bCamMove = false;
    public bool bSaveCamMove = false;
    public bool bCamMoveSlerp = false;
    public bool b2pointtouch = false;
    public bool bTouchMoveButton = false;

    /// <summary>
    /// Camera distance and height limits; OnFightScene overwrites all four from the map's MapRegion
    /// when one is found, otherwise they keep their previous values.
    /// </summary>
    public float disMax = 8.0f;
    public float disMin = 2.0f;
    public float heiMax = 6.0f;
    public float heiMin = 2.0f;

    String currentScene = String.Empty;

    /// <summary>
    /// Map table filled asynchronously by InItMapRegion; every map lookup below searches MapsInfo
    /// linearly by MapID.
    /// </summary>
    GameMaps MapList = new GameMaps();
    SceneInfo curScene;

    /// <summary>
    /// Map-enter requests received while isLoadingScene is true; EnterScene starts one after each
    /// map finishes.
    /// </summary>
    private Queue<MapInfoEnter> sceneList = new Queue<MapInfoEnter>();

    /// <summary>
    /// Cached LoadingScene component found through the UIRoot tag; it is reset to null before the
    /// loading level loads, so it is looked up again there.
    /// </summary>
    private LoadingScene loadingScene;

    /// <summary>
    /// True from LoadScene(MapInfoEnter) until EnterScene finishes a map or fails to download it,
    /// or until ClearLoadingState runs.
    /// </summary>
    private bool isLoadingScene;

    private bool inFightShow = false;
    public bool InFightShow
    {
        get { return inFightShow; }
        set { inFightShow = value; }
    }

    public uint fRank;

    public uint curRank;

    public bool isBeginFight;

    private long goldMoreZoneValue;
    public long GoldMoreZoneValue
    {
        get { return goldMoreZoneValue; }
        set { goldMoreZoneValue = value; }
    }

    public String CurrentScene
    {
        get { return currentScene; }
        set { currentScene = value; }
    }

    /// <summary>
    /// Clears bCamMoveSlerp after 2.5 seconds; the flag must be set elsewhere beforehand.
    /// </summary>
    public IEnumerator CDbCamMoveSlerp()
    {
        yield return new WaitForSeconds(2.5f);
        bCamMoveSlerp = false;
    }
    private IEnumerator cam3dto2d()
    {
        yield return new WaitForSeconds(0.5f);
        if (!UnitySingleton<SceneManager>.Instance.bCamMove)
        {
            bCamMoveSlerp = true;
            StartCoroutine(CDbCamMoveSlerp());
        }
        UnitySingleton<SceneManager>.Instance.bCamMove = true;
    }

    /// <summary>
    /// Applies per-map settings once a map level is active: sound, CurMapID from the request,
    /// camera limits and 2D or 3D mode from the MapRegion. It then places the main player at the
    /// request's X and Z.
    /// </summary>
    public void OnFightScene(string scene)
    {
        if (LocalSetting.SysSetting.CloseMusic)
        {
            UnitySingleton<SoundManager>.Instance.StopAllSound();
        }
        else
        {
            UnitySingleton<SoundManager>.Instance.PlayerBgSound();
        }
        CurMapID = (UInt32)msgScene.MapID;//追进入地图请求时的地图ID

        // Reset first, so a map missing from MapList leaves iscan3dcam at 0.
        iscan3dcam = 0;
        MapRegion info = GetMapsInfo(msgScene.MapModelID);
        if(info!=null)
        {
            disMax=info.DisMax;
            disMin=info.DisMin;
            heiMax=info.HeiMax;
            heiMin=info.HeiMin;
			iscan3dcam = info.Camera3d;
            if (info.Camera3d == 1)
            {
                UnitySingleton<UIManager>.Instance.Switch3DCam(true);

                // A saved camera-move preference forces bCamMove on in 3D maps, which restarts the
                // slerp timer and calls ReSetRound on the main player.
                if (UnitySingleton<SceneManager>.Instance.bSaveCamMove)
                {
                    UnitySingleton<SceneManager>.Instance.bCamMove = true;
                }
                if (UnitySingleton<SceneManager>.Instance.bCamMove)
                {
                    StartCoroutine(UnitySingleton<SceneManager>.Instance.CDbCamMoveSlerp());
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ReSetRound();
                }
            }
            else
            {
                // 2D maps always turn bCamMove off and reset the field of view if the main player
                // carries a CameraController.
                UnitySingleton<UIManager>.Instance.Switch3DCam(false);
                UnitySingleton<SceneManager>.Instance.bCamMove = false;

                CameraController cc = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.transform.GetComponent<CameraController>();

                if (cc != null)
                {
                    cc.SetFieldOfView();
                }

            }
        }
        curmapmodelID = msgScene.MapModelID;
        CurrentScene = scene;
		UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Show( msgScene.X, msgScene.Z );
        // Automatic path-finding resumes only in scene types EMPTY and ROOM_USAGE_WORLDTREE.
        if (CurSceneType == SCENETYPE.EMPTY || CurSceneType == SCENETYPE.ROOM_USAGE_WORLDTREE)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().CheckAutoFindWay();
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindNextWay();
        }
        SetLightOff(LocalSetting.SysSetting.OffLight);
    }

    /// <summary>
    /// Only leaving a scene whose name starts with "map" runs ChangeSceneClear. The second call
    /// during a map change, from LoadingScene to the map, finds no "map" prefix, so cleanup happens
    /// once per transition.
    /// </summary>
    private void OnQuitScene(string nextScene)
    {
        if (CurrentScene.StartsWith("map"))
        {
            ChangeSceneClear();

            UnitySingleton<AssetManager>.Instance.ClearMaterial();
        }
        this.CurrentScene = nextScene;
    }

    /// <summary>
    /// UI is notified for every scene, including LoadingScene, but only "map" scenes get
    /// OnFightScene.
    /// </summary>
    private void OnEnterScene(string enterScene)
    {
        this.CurrentScene = enterScene;

        if (enterScene.StartsWith("map"))
        {
            OnFightScene(enterScene);
        }

        UnitySingleton<UIManager>.Instance.OnChangeScene(enterScene);
        UnitySingleton<UIManager>.Instance.ShowWarStartTips(); //先显示全屏遮罩  再显示战斗开启特效
    }

    private void OnEnterMap()
    {
        UnitySingleton<UIManager>.Instance.OnEnterMap();
    }

    /// <summary>
    /// Map config loads in a coroutine, so Init returns before MapList is filled.
    /// </summary>
    public bool Init()
    {
        CurrentScene = "GameStartScene";
        curScene = new SceneInfo();
        StartCoroutine(InItMapRegion());
        return true;
    }

    /// <summary>
    /// Searches by the current model id and returns 0 when the map is not in MapList.
    /// </summary>
    public float GetMapRotationY()
    {
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == CurMaModelID)
                return MapList.MapsInfo[i].RotationY;
        return 0;
    }

    /// <summary>
    /// Fetches the mapconfig bundle and parses it into MapList; on a download error it logs and
    /// leaves MapList as it was.
    /// </summary>
    private IEnumerator InItMapRegion()
    {
        string _url = AssetManager.Instance.GetUrl("xml_other_mapconfig");
        WWW _www = new WWW(_url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);    //输出错误信息
            yield break;
        }
        MapList = MyXML.LoadXml<GameMaps>((_www.assetBundle.LoadAsset("mapconfig") as TextAsset));
        // Unload(false) releases the bundle but keeps the TextAsset already loaded from it.
        _www.assetBundle.Unload(false);
        _www = null;
        yield break;
    }

    // find mapinfo by ID
    public MapRegion GetMapInfoByID(int mapid)
    {
        // Returns the first entry whose MapID matches, or logs and returns null; GetMapsInfo
        // behaves the same way.
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == mapid)
                return MapList.MapsInfo[i];
        Helper.LogError("Not found this map ID: " + mapid);  //开编辑器报错
        return null;
    }
    /// <summary>
    /// Looks up by the last request's MapModelID, so msgScene must already be set, which
    /// LoadScene(MapInfoEnter) does.
    /// </summary>
    public MapRegion GetCurMapInfo()
    {
        return GetMapInfoByID(msgScene.MapModelID);
    }
    /// <summary>
    /// Returns the MapName id rather than text, which GetMapTipName resolves through DataManager; a
    /// missing map gives 0.
    /// </summary>
    public int GetMapName(int mapid)
    {
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == mapid)
                return MapList.MapsInfo[i].MapName;
        Helper.LogError("not found this mapID:" + mapid);
        return 0;
    }
    public MapRegion GetMapsInfo(int mapid)
    {
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == mapid)
                return MapList.MapsInfo[i];
        Helper.LogError("not found this mapID:" + mapid);
        return null;
    }
    public int GetMapDescID(int mapid)
    {
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == mapid)
                return MapList.MapsInfo[i].Maptipid;
        Helper.LogError("not found this mapID:" + mapid);
        return 0;
    }
    public int GetMapLevelLimitStrID(int mapid)
    {
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == mapid)
                return MapList.MapsInfo[i].LevelLimitStrID;
        Helper.LogError("not found this mapID:" + mapid);
        return 0;
    }
    /// <summary>
    /// Unlike the lookups above, a missing map returns an empty string without logging.
    /// </summary>
    public String GetMapTipName(int mapid)
    {
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == mapid)
                return UnitySingleton<DataManager>.Instance.GetString(MapList.MapsInfo[i].MapName);
        return String.Empty;
    }
    /// <summary>
    /// A missing map gives 0 without logging.
    /// </summary>
    public int GetMapLifeTime(int mapid)
    {
        for (int i = 0; i < MapList.MapsInfo.Count; i++)
            if (MapList.MapsInfo[i].MapID == mapid)
                return MapList.MapsInfo[i].MapLifeTime;
        return 0;
    }

    // curscene
    public SceneInfo GetCurSceneInfo()
    {
        return curScene;
    }

    private String nextScene;

    private UInt32 curmapid;

    private int curmapmodelID;

    private long mapOnlyId;
    /// <summary>
    /// 1 when the current map's Camera3d flag is 1; set by OnFightScene.
    /// </summary>
    public int iscan3dcam=0;
    private int mapLine;

    public UInt32 CurMapID
    {
        get { return curmapid; }
        set { curmapid = value; }
    }

    public int CurMaModelID
    {
        get { return curmapmodelID; }
        set { curmapmodelID = value; }
    }

    public long MapOnlyId
    {
        get { return mapOnlyId; }
        set { mapOnlyId = value; }
    }

    public int MapLine
    {
        get { return mapLine; }
        set { mapLine = value; }
    }

    /// <summary>
    /// Drops any queued map requests and resets the map id and scene type, so the next LoadScene is
    /// not blocked.
    /// </summary>
    public void ClearLoadingState()
    {
        isLoadingScene = false;
        CurMapID = 0;
        this.sceneList.Clear();
        CurSceneType = SCENETYPE.EMPTY;
    }

    public void LoadScene(MapInfoEnter scene)
    {
        // A request arriving mid-load waits in sceneList and is replayed from EnterScene once the
        // current map completes.
        if (isLoadingScene)
        {
            sceneList.Enqueue(scene);
            return;
        }

        isLoadingScene = true;
        curScene.bInit = false;
        msgScene = scene;

        MapRegion region = GetMapInfoByID( msgScene.MapModelID );
        // The scene type is set before loading starts, so code running during the transition sees
        // the new map's zone type; with no region the old type stays.
        if (region != null)
            CurSceneType = (SCENETYPE)region.MapZones;

        UnitySingleton<GameApp>.Instance.bFirstShowSignInUI = false;

        if(UnitySingleton<NetManager>.Instance.bReConnet)
        {
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        }
        // Any reconnect state ends here, and the wait UI is hidden if a reconnect was in progress.
        UnitySingleton<NetManager>.Instance.bReConnet = false;
        UnitySingleton<NetManager>.Instance.reConnetNum = 0;

        // CurMapID is the shown id and CurMaModelID selects resources; InitSceneInfo builds the
        // block file name from CurMaModelID.
        CurMapID = (UInt32)msgScene.MapID;   //切换时地图的显示ID
        CurMaModelID = msgScene.MapModelID;        //正式的资源ID

        if ( region != null )
        {
            UnitySingleton<UIManager>.Instance.InitMainController();

            // The level name is "map" plus MapRouseID; that prefix is what marks a playable map
            // elsewhere in this class.
            LoadScene("map" + region.MapRouseID, true );
        }
        else
        {
            Helper.LogError("Not found this mapinfo: nMapResID="+msgScene.MapModelID);
            // Nothing loads without a region, so the flag is cleared to let a later request
            // through.
            isLoadingScene = false;
        }
    }

    /// <summary>
    /// Public string loads always go through the loading level first.
    /// </summary>
    public void LoadScene(string name)
    {
        LoadScene(name, true);
    }

    /// <summary>
    /// With bProgress true the loading level comes first and name waits in nextScene; with false,
    /// EnterScene loads name directly.
    /// </summary>
    private void LoadScene(string name, bool bProgress)
    {
        if (bProgress)
        {
            this.nextScene = name;
            StartCoroutine(LoadingScene());
        }
        else
        {
            StartCoroutine(EnterScene(name));
        }
    }

    IEnumerator LoadingScene()
    {
        // Dropping the cached component forces SetProgress to find the one in the newly loaded
        // loading level.
        loadingScene = null;
        // The old map is quit here while CurrentScene still holds its name, so ChangeSceneClear
        // runs.
        OnQuitScene("LoadingScene");

        AsyncOperation async_op = Application.LoadLevelAsync("LoadingScene");
        yield return async_op;

        UnitySingleton<UIManager>.Instance.HideMainController();

        OnEnterScene("LoadingScene");
        // Progress starts at 0 of 1; InitSceneInfo and EnterScene then report 0.1, 0.3, 0.9 and 1
        // as they go.
        SetProgress(0f, 1f);
        // Continues with the stored target without the loading step, so EnterScene runs next.
        LoadScene(nextScene, false);
    }

    /// <summary>
    /// Resets the player, monster, role, goods, effect, pool and sound managers plus war info and
    /// UI choices; OnQuitScene calls it when a map is left.
    /// </summary>
    public void ChangeSceneClear()
    {
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopUpdateP();
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().OnChangeScene();
        }
        UnitySingleton<PlayerManager>.Instance.RemoveAll();
        UnitySingleton<MonsterManager>.Instance.RemoveAll();
        RoleManager.Instance.RemoveAll();
        UnitySingleton<GoodsManager>.Instance.ClearAllDropGoods();
        UnitySingleton<EffectManager>.Instance.RemoveAll();
        UnitySingleton<PoolManager>.Instance.OnChangeScene();
        UnitySingleton<SoundManager>.Instance.ClearAllSound();
        UnitySingleton<DataManager>.Instance.ClearWarInfo();
        UnitySingleton<UIManager>.Instance.ClearChoseList();
    }

    /// <summary>
    /// Finds the LoadingScene component on the UIRoot-tagged object on first use; if none is there,
    /// the progress value is dropped.
    /// </summary>
    void SetProgress(float progress)
    {
        if (loadingScene != null)
        {
            loadingScene.SetProgress(progress);
        }
        else
        {
            Transform root = GameObject.FindGameObjectWithTag("UIRoot").transform;
            loadingScene = root.GetComponent<LoadingScene>();
            if ( loadingScene != null )
                loadingScene.SetProgress(progress);
        }
    }

    void SetProgress(float progress, float max)
    {
        if (loadingScene != null)
        {
            loadingScene.SetProgress(progress, max);
        }
        else
        {
            loadingScene = GameObject.FindGameObjectWithTag("UIRoot").GetComponent<LoadingScene>();
            loadingScene.SetProgress(progress, max);
        }
    }

    IEnumerator EnterScene(string name)
    {
        // Restores normal time scale before loading.
        Time.timeScale	= 1f;
        // On first entry the load waits, one frame per iteration, until GameApp reports the engine
        // ready.
        if (GameApp.Instance.WaitEngineInit)
        {
            while (!GameApp.Instance.EngineOK)
            {
                yield return 5;
            }
            SetProgress(0.9f);
            GameApp.Instance.WaitEngineInit = false;
        }

        // Names starting with "map" are playable maps. Others, such as LoadingScene, skip
        // scene-data loading, the load-finished message and the queue.
        bool isRealScene = name.StartsWith("map");
        if (!isRealScene)
        {
            UnitySingleton<UIManager>.Instance.bShowNetError = false;
        }
        // During a map change CurrentScene is "LoadingScene" here, so this only records the new
        // name.
        OnQuitScene(name);

        if (isRealScene)
        {
            yield return StartCoroutine(InitSceneInfo(name));
        }

        WWW map_www = null;
        // Levels not in the build are downloaded as an asset bundle fetched by the key
        // "res_scene_" plus the name; it must stay loaded while the level loads from it.
        if (!Application.CanStreamedLevelBeLoaded(name))
        {
            Helper.LogError("动态加载地图::" + name);

            #region 动态加载Unity添加进EXE目录的文件

            string path = UnitySingleton<AssetManager>.Instance.GetUrl("res_scene_" + name);
            map_www = new WWW(path);
            //首先协同机等待资源下载完成
            yield return map_www;
            while (!map_www.isDone)    //资源没有加载完时，返回等待
                yield return null;
            if (map_www.error != null)
            {
                Helper.LogError(map_www.error);    //输出错误信息
                // A failed download ends the map load and clears isLoadingScene, so later requests
                // can start.
                if (isRealScene)
                    isLoadingScene = false;
                yield break;
            }
            AssetBundle bundle = map_www.assetBundle;

            #endregion
        }
        else
        {
            Helper.LogError("查找到相关的地图");
        }

        AsyncOperation async = Application.LoadLevelAsync(name);
        async.allowSceneActivation = false;   //强制等待加载，在地表加载完时，地表材质必然加载完
        // With activation held back, Unity stops progress at 0.9, so the loop exits at 0.89 and
        // activation is then allowed.
        while (!async.isDone && async.progress < 0.89f)
            yield return null;
        async.allowSceneActivation = true;
        SetProgress(1f);
        //等待场景加载完成，并返回
        yield return async;

        // Only downloaded levels have their bundle unloaded and the terrain shader reassigned.
        if (map_www != null)
        {
            map_www.assetBundle.Unload(false);
            setShader(name);
        }

        OnEnterScene(name);

        // 进入地图。。。
        if (isRealScene && CurrentScene != "LoadingScene")
            OnEnterMap();

        // isLoadingScene clears even when a movie is due, but in that case the load-finished
        // message, UI reset and camera distance are skipped.
        if (isRealScene)
        {
            isLoadingScene = false;
            if (!UnitySingleton<GameApp>.Instance.NeedPlayMovie)
            {
                UnitySingleton<NetManager>.Instance.SendLoadFinished();
                isBeginFight = false;

                UnitySingleton<UIManager>.Instance.HideAll();
                Resources.UnloadUnusedAssets();
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Hp == 0)  //进来时死亡，则弹出死亡界面
                {
                    UnitySingleton<UIManager>.Instance.ShowDeathUI();  //显示死亡界面
                }
                if (!RoleManager.Instance.bStartMovie)
                {
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null &&
                        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().cameraController != null)
                    {
                        // A CameraDistance of 0 in the map config keeps the controller's current
                        // distance.
                        if (GetCurMapInfo().CameraDistance != 0)
                        {
                            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().cameraController.distance = GetCurMapInfo().CameraDistance;
                        }
                    }
                }
            }

            // Only one queued request starts here, and each one starts the next when it finishes.
            if (sceneList.Count > 0)
            {
                LoadScene(sceneList.Dequeue());
            }


        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
        }
    }

    private GameObject obj;
    /// <summary>
    /// Strips the first three characters, the "map" prefix, and tries three terrain object names.
    /// For "map12" it looks for Terrain12, then terrain12, then terrain_12, and the first found
    /// gets the named shader on its first material. Names of three characters or fewer are ignored.
    /// </summary>
    private void setShader(string sname)
    {

        Shader effectShader;
        effectShader = Shader.Find("T4MShaders/ShaderModel2/Diffuse/T4M 4 Textures");

        if (sname.Length > 3)
        {
            string strname = sname.Substring(3, sname.Length - 3);
            string strTerrainname = "Terrain" + strname;
            obj = GameObject.Find(strTerrainname);
            if (obj == null)
            {
                strTerrainname = "terrain" + strname;
                obj = GameObject.Find(strTerrainname);
            }

            if (obj == null)
            {
                strTerrainname = "terrain_" + strname;
                obj = GameObject.Find(strTerrainname);
            }


            if (obj != null)
            {
                MeshRenderer ter = obj.transform.GetComponent<MeshRenderer>();
                if (ter != null)
                {
                    if (ter.materials.Length > 0 && effectShader != null)
                    {

                        ter.materials[0].shader = effectShader;
                    }
                }
            }
            else
            {
                Helper.LogError("查找不到地表资源:::" + strname);
            }
        }
    }

    /// <summary>
    /// Walkability grid from the current map's block config. GetBlockByConfig reads it as [x, y],
    /// while ChangeBlock writes the first number of each pair as the second index.
    /// </summary>
    public char[,] mapBlocks;

    /// <summary>
    /// Working indices for GetBlockByConfig, kept as fields between calls.
    /// </summary>
    private int _x;
    private int _y;

    /// <summary>
    /// Rounds each coordinate to the nearest cell, except that it never rounds past the last index;
    /// (3.6, 7.2) reads [4,7]. An index still outside the grid, such as x = -1.2 truncated to -1,
    /// returns '1', the same value ChangeBlock writes for a blocked cell.
    /// </summary>
    public char GetBlockByConfig(float x, float y)
    {
        _x = (int)x;
        _y = (int)y;
        if (x - _x >= 0.5 && _x + 1 < mapBlocks.GetLength(0))
        {
            _x++;
        }
        if (y - _y >= 0.5 && _y + 1 < mapBlocks.GetLength(1))
        {
            _y++;
        }
        if (_x < mapBlocks.GetLength(0) && _y < mapBlocks.GetLength(1) && _x >= 0 && _y >= 0)
        {
            return mapBlocks[_x, _y];
        }
        return '1';
    }

    IEnumerator InitSceneInfo(string name)
    {
        // Two frames pass before the first progress update.
        yield return 1;
        yield return 1;   

        SetProgress(0.1f);

        // A level named map12 fetches key xml_maps_map12_clinet and loads asset map12_clinet from
        // it.
        string filename = name + "_clinet";

        string _url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_maps_" + filename);
        WWW _www = new WWW(_url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);    //输出错误信息
            // On a download error this coroutine ends, leaving curScene and mapBlocks as they
            // were, while EnterScene goes on loading the level.
            yield break;
        }
        SceneInfo_Clinet cinfo = MyXML.LoadXml<SceneInfo_Clinet>(_www.assetBundle.LoadAsset(filename) as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;

        // Block data is keyed by the resource model id: 12 gives asset 12block from key
        // xml_mapblock_12block.
        string blockname = CurMaModelID + "block";
        string _urll = UnitySingleton<AssetManager>.Instance.GetUrl("xml_mapblock_" + blockname);
        WWW _wwwl = new WWW(_urll);
        yield return _wwwl;
        if (_wwwl.error != null)
        {
            Helper.LogError(_wwwl.error);    //输出错误信息
            yield break;
        }
        MapBlockConfig blockconfig = MyXML.LoadXml<MapBlockConfig>(_wwwl.assetBundle.LoadAsset(blockname) as TextAsset);
        mapBlocks = blockconfig.mapbolck.SetBolckInfo();
        _wwwl.assetBundle.Unload(false);
        _wwwl = null;

        curScene.Init(cinfo);
        SetProgress(0.3f);

        yield return 1;
        
        SetProgress(0.9f);

        UnitySingleton<PlayerManager>.Instance.bTipsPlayernum = false;
    }

    /// <summary>
    /// The tagged light always stays enabled; bOff only chooses between no shadows (true) and hard
    /// shadows (false).
    /// </summary>
    public void SetLightOff(bool bOff)
    {
        if (GameObject.FindWithTag("Light") != null)
        {
            Light _light = GameObject.FindWithTag("Light").GetComponent<Light>();
            if (_light != null)
            {
                _light.enabled = true;
                _light.shadows = bOff ? LightShadows.None : LightShadows.Hard;
            }
        }
    }

    /// <summary>
    /// Returns true only for SCENETYPE.EMPTY; every listed type and any other type gives false.
    /// </summary>
    public bool GetMeditationSceneInfo()
    {
        switch ( CurSceneType )
        {
            case SCENETYPE.ROOM_USAGE_ONEPLAYE:
            case SCENETYPE.ROOM_WORLD_BOSS:
            case SCENETYPE.ROOM_GUILD_BOSS:
            case SCENETYPE.ROOM_USAGE_LEVELARENA:
            case SCENETYPE.ROOM_GOLDMORE_ZONE:
            case SCENETYPE.ROOM_EXPMORE_ZONE:
            case SCENETYPE.ROOM_WAR_SCENE:
            case SCENETYPE.ROOM_USAGE_TRADEWAR:
            case SCENETYPE.ROOM_TEAM_ZONE:
            case SCENETYPE.ROOM_USAGE_BalanceWAR:
            case SCENETYPE.ROOM_USAGE_FAMILYREGION:
            case SCENETYPE.ROOM_USAGE_EXPRESS:
            case SCENETYPE.ROOM_USAGE_WHIRLWIND:
            case SCENETYPE.ROOM_USAGE_LEADERWAR:
            case SCENETYPE.ROOM_USAGE_ARENAPUBLIC:
            case SCENETYPE.ROOM_USAGE_GODCEMETERY:
            case SCENETYPE.ROOM_USAGE_DOTA:
            case SCENETYPE.ROOM_USAGE_WORLDTREE:
            case SCENETYPE.ROOM_USAGE_CAMPBATTLE:
                return false;
            case SCENETYPE.EMPTY:
                return true;
            default:
                return false;
        }
    }

    public void ChangeBlock(string blockstr, bool bblock)
    {
        // Takes comma-separated pairs: "3,7,4,8" with bblock true sets mapBlocks[7,3] and
        // mapBlocks[8,4] to '1'. A pair with a non-number, a trailing unpaired value, or an index
        // at or beyond the grid's upper bounds is skipped.
        string[] dataarr = blockstr.Split(',');
        int x = 0;
        int y = 0;
        for (int i = 0; i < dataarr.Length; i = i + 2)
        {
            if (Int32.TryParse(dataarr[i], out x) && i + 1 < dataarr.Length
                && Int32.TryParse(dataarr[i + 1], out y)
                && y < mapBlocks.GetLength(0) && x < mapBlocks.GetLength(1))
            {
                if (bblock) mapBlocks[y, x] = '1';
                else mapBlocks[y, x] = '0';
            }
        }
    }

}
