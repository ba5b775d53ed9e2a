/*
 * Tracks the selected character and the players around it, and limits how many player models and
 * head UIs are shown; keeps named object pools; and once a second recomputes reminder flags for
 * the UI. PlayerManager holds the main player apart from aroundPlayers, a Hashtable of the other
 * players keyed by id. NeedShow, DelModel, DelHeadUI and ResetPlayerShow share two counters,
 * CurShowNum for shown models and headShowNum for head UIs, and check them against
 * LocalSetting.SysSetting.MaxShowNum and HEAD_MAX_NUM. SetSelectUserInfo must run before the
 * id-based lookups give results, and PoolManager.Init must run before PlayerManager.Init, whose
 * CreatePlayerPool registers the HeadUI pool. PushTimerManager sets its flags first and then calls
 * the UIManager methods that read them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Timers;
using System.Collections.Generic;

public class PlayerManager : UnitySingleton<PlayerManager>,IManager
{
    /// <summary>
    /// Ceiling on head UIs: CanCreateHeadUI is true only while headShowNum is below it, and
    /// DelHeadUI stops creating head UIs once the count reaches it.
    /// </summary>
    public const int HEAD_MAX_NUM = 70; 
    
    public const int PLAYER_MAXSHOW_NUM = 50;
    public Vector3[] dir8list = new Vector3[8];
    public int MaxPage = 4;  
    public int VipTranTimes;
    public byte Occupation;  
    public int CurPage; 
    public Dictionary<uint, bool> ShowPlayers = new Dictionary<uint, bool>();
    SelectUserInfo userInfo; 
    Player mainPlayer;
    /// <summary>
    /// Players other than the main player, keyed by their long id with Player values. GetPlayer
    /// resolves the main id through mainPlayer, so that player is never looked up here.
    /// </summary>
    Hashtable aroundPlayers;
    /// <summary>
    /// Number of player models currently counted as shown. NeedShow refuses new players once it
    /// reaches MaxShowNum.
    /// </summary>
    int curshownum;
    public int CurShowNum
    {
        get
        {
            return curshownum;
        }
        set
        {
            curshownum = value;
            // bTipsPlayernum latches on the first time the count reaches 15 and is not cleared by
            // this setter.
            if (curshownum >= 15 && !bTipsPlayernum)
            {
                bTipsPlayernum = true;
            }
        }
    }

    int curheadshownum;
    public int CurHeadShowNum
    {
        get
        {
            return curheadshownum;
        }
        set
        {
            curheadshownum = value;
            // Negative values are clamped to 0, so decrementing from 0 leaves 0.
            if (curheadshownum < 0)
            {
                curheadshownum = 0;
            }
            if (curheadshownum >= 15 && !bTipsPlayernum)
            {
                bTipsPlayernum = true;
            }
        }
    }

    public bool bTipsPlayernum;
    public int headShowNum;
    public bool CanCreateHeadUI
    {
        get
        {
            return PlayerManager.HEAD_MAX_NUM > headShowNum;
        }
    }

    /// <summary>
    /// 检查某个玩家是否应该显示
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool NeedShow(long id)
    {
        // Without a selected character nothing can be compared, so every player is hidden.
        if (userInfo == null)
        {
            Helper.LogError("not found main user select user.");
            return false;
        }

        // While the start movie plays, every player is shown and the count and filters are
        // skipped.
        if (UnitySingleton<GameApp>.Instance.PlayStartMovie)
        {
            return true;
        }

        // The player's own character is always shown and never counts against the cap here.
        if (userInfo.CharID == id)
        {
            return true;
        }

        //支持最大人上限
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC
            || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA
             || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_EXPRESS)
        {
            return true;
        }
        
        // The cap is read from the live counter. When ResetPlayerShow recounts, players met after
        // the count reaches MaxShowNum are refused, so iteration order decides who stays visible.
        if (curshownum >= LocalSetting.SysSetting.MaxShowNum)
        {
            return false;
        }

        Player thisplayer = UnitySingleton<PlayerManager>.Instance.GetPlayer(id);
        if (thisplayer == null)
        {
            Helper.LogError("Player is null : " + id);
            return false;
        }
        
        //判断是否屏蔽同门派
        long tradeid = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID;
        if (tradeid != 0 && LocalSetting.SysSetting.HideSameFamily && tradeid == thisplayer.myTrade.tradeID)
        {
            return false;
        }

        //判断是否屏蔽非好友
        if (LocalSetting.SysSetting.HideNotFriend)
        {
            //判断是否为好友
            if (!UnitySingleton<DataManager>.Instance.IsMyFriend(id))
            {
                return false;
            }
        }

        return true;
    }

  
    public void AddHeadUI()
    {
        // No upper check is made here, so callers use CanCreateHeadUI before creating a head UI.
        headShowNum++;
    }

    /// <summary>
    /// 当有UI删除了。那么就检查别的人是否能创建UI
    /// </summary>
    public void DelHeadUI()
    {
        //unity好像不能及时删除对象。所以需要自行减少UI。
        headShowNum--;
        // The counter is clamped because deletions can be reported more often than creations.
        if (headShowNum < 0)
        {
            headShowNum = 0;
        }

        // The freed slot goes to players without a head UI, in Hashtable order. headShowNum is
        // reread after each CreateHeadUI, so the loop stops once the count is back at
        // HEAD_MAX_NUM.
        foreach (Player player in aroundPlayers.Values)
        {
            if (!player.HasHeadUI)
            {
                if (headShowNum < HEAD_MAX_NUM)
                {
                    player.CreateHeadUI();
                    player.SetNameShow();
                    if (headShowNum >= HEAD_MAX_NUM)
                    {
                        break;
                    }
                }
            }
        }

	}

	public void DelModel()
    {
		// Going through the property applies its bTipsPlayernum check, and the count is then
		// clamped at 0.
		CurShowNum--;
		if (CurShowNum<0)
			CurShowNum = 0;
		
		// Removing a model also releases a head UI slot.
		headShowNum--;
		if (headShowNum < 0)
			headShowNum = 0;

		// Models are created for players that have a head UI but no model. The loop ends at the
		// first player that finds the cap reached or is in RoleManager's delete list, so players
		// after such an entry get no model on this call.
		foreach (Player player in aroundPlayers.Values)
		{
			if (CurShowNum < LocalSetting.SysSetting.MaxShowNum && !MySingleton<RoleManager>.Instance.bInDeleList(player.ID))
			{
				if (!player.HasModel && player.HasHeadUI)
				{
					player.CreateModel();
						
				}
			}
			else
			{
				break;
			}
		}
    }
	
	public bool Init()
    {
        // aroundPlayers exists only after Init. Methods other than PlayerCount assume it is
        // non-null.
        aroundPlayers = new Hashtable();
	    CreatePlayerPool();
        return true;
    }

    /// <summary>
    /// Rebuilds CurShowNum from zero. Players that pass NeedShow and already have a model are
    /// counted and made visible on the "Player" layer, and all others are hidden on the
    /// "HidePlayer" layer. If bHide is false and room is left under MaxShowNum, a second pass
    /// creates models for players with a head UI but no model.
    /// </summary>
    public void ResetPlayerShow(bool bHide)
    {
        CurShowNum = 0;
           foreach (Player player in aroundPlayers.Values)
           {
               if (NeedShow(player.ID) && player.HasModel)
               {
                   CurShowNum += 1;
                   // Only models that were hidden get re-shown and have their state reapplied.
                   // Equipment is left hidden while the player is sitting down.
                   if (!player.bShowModel)
                   {
                       player.bShowMainModel(true);
                       if (player.RState != RoleState.STATE_SITDOWN)
                       {
                           player.ShowModelShowEuqip();
                       }
					   player.ChangeState((int)player.RState);
                   }

                   player.gameObject.layer = LayerMask.NameToLayer("Player");
               }
               else
               {
                   player.bShowMainModel(false);
                   player.gameObject.layer = LayerMask.NameToLayer("HidePlayer");
               }   
           }
           //重新决定显示情况。
           if (!bHide && CurShowNum < LocalSetting.SysSetting.MaxShowNum)
           {
               //优先级显示
                foreach (Player player in aroundPlayers.Values)
                {
                	if (!player.HasHeadUI)
                    {
                        continue;
                    }
                	
                	if (!player.HasModel)
                    {
                        player.CreateModel();
						player.ChangeState((int)player.RState);
                        // CurShowNum is reread after each CreateModel, so creation stops once the
                        // count reaches the cap.
                        if (CurShowNum >= LocalSetting.SysSetting.MaxShowNum)
                        {
                            break;
                        }
                    }
                }
           }
    }



    public void ResetHeadShow()
    {
        //重新决定显示情况。
        foreach (Player player in aroundPlayers.Values)
        {
            player.SetNameShow();
        }
        // The main player is not in aroundPlayers, so its name display is refreshed separately.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetNameShow();
    }
    
    
    void CreatePlayerPool()
    {
        // Registers the "HeadUI" pool with 2 prepared objects, kept across scene changes because
        // bDestroyOnLoad is false.
        UnitySingleton<PoolManager>.Instance.CreatePool("HeadUI", (GameObject)Resources.Load("HeadUI"), 2, false);
    }

    public void CreatePlayer(long id)
    {
        // GetMainUserID returns 0 when no character is selected, so an id of 0 then takes this
        // branch.
        if (id == GetMainUserID())
        {
            // The main player is created once and kept in mainPlayer until ClearMain, not in
            // aroundPlayers.
            if (mainPlayer == null)
            {
                GameObject obj = new GameObject();
                obj.name = "P_" + id;
                obj.transform.parent = UnitySingleton<PoolManager>.Instance.RootObject;
                obj.layer = LayerMask.NameToLayer("Player");
                mainPlayer = obj.AddComponent<Player>();
                mainPlayer.SetMainPlayer();
                mainPlayer.Init(id);
            }
        }
        else if (!InPlayerList(id))
        {
            GameObject obj = new GameObject();
            obj.name = "P_" + id;
            obj.transform.parent = UnitySingleton<PoolManager>.Instance.RootObject;
            obj.layer = LayerMask.NameToLayer("Player");
            Player player = obj.AddComponent<Player>();
            player.ID = id;
            player.Init(id);
            AddPlayer(id, player);
            // In the level arena scene each non-main player also gets a RobotRole and its fight
            // info initialised.
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
            {
                RobotRole robot = obj.AddComponent<RobotRole>();
                if (robot != null)
                {
                    robot.InitFightInfo();
                }
            }
        }
    }

    public void SetSelectUserInfo(SelectUserInfo info)
    {
        userInfo = info;
        // The game info sent to the SDK manager is refreshed whenever the selected character
        // changes.
        UnitySingleton<AllSDKManager>.Instance.SetGameInfo();
    }

    public Equipment GetSelectEquip()
    {
        if (userInfo != null)
        {
            return userInfo.CharEquip;
        }

        Helper.LogError("This select userinfo is null...");
        return null;
    }

    public byte GetOccupation()
    {
        if (userInfo != null)
        {
            return userInfo.Occupation;
        }

        Helper.LogError("This select userinfo is null...");
        // 0 is returned as the occupation when no character is selected.
        return 0;
    }

    public Player GetMainPlayer(){
        return mainPlayer;
    }
    
    public void ClearMain(){
        mainPlayer = null;
    }
    
    /// <summary>
    /// //基础角色信息
    /// </summary>
    /// <returns></returns>
    public SelectUserInfo GetBaseInfo()
    {
        return userInfo;
    }
    
    /// <summary>
    /// 获取选中的角色ID
    /// </summary>
    /// <returns></returns>
    public long GetMainUserID()
    {
        if (userInfo == null)
        {
            Helper.LogError("not found main user select user.");
            return 0;
        }
        return userInfo.CharID;
    }

    public bool IsMainPlayer(long id)
    {
        if (userInfo == null)
        {
            Helper.LogError("not found main user select user.");
            return false;
        }
        return userInfo.CharID == id;
    }

    /// <summary>
    /// Adds the player, or replaces the entry if the id already exists.
    /// </summary>
    public void AddPlayer(long id, Player player)
    {
        if (!aroundPlayers.ContainsKey(id))
        {
            aroundPlayers.Add(id, player);
        }
        else
        {
            aroundPlayers[id] = player;
        }
    }

    public void DelPlayer(long id)
    {
        if (aroundPlayers.ContainsKey(id))
        {
            // If the player being removed is the current selection, the UI selection is cancelled
            // before Death runs.
            if (((Role) aroundPlayers[id]).BSelected())
            {
                UnitySingleton<UIManager>.Instance.CancelSelectObject();
            }
            ((Player) aroundPlayers[id]).Death();
            aroundPlayers.Remove(id);
        }
        else
        {
            // Unknown ids are only logged, so a duplicate delete does nothing.
            Helper.LogWarning("Delete player error,can't find player " + id);
        }
    }

    public void UpdatePlayerHeadUI()
    {
        foreach (Player play in aroundPlayers.Values)
        {
            play.UpdateNameColor(play.DisName, 3);
        }
    }

    public void UpdatePlayer(Player player)
    {
        // Only replaces an existing entry. Unknown players are logged and not added.
        if (aroundPlayers.ContainsKey(player.ID))
            aroundPlayers[player.ID] = player;
        else
        {
            Helper.LogError("Updata player Data error " + player.ID);
        }
    }

    public Player GetPlayer(long playerid)
    {
        // Main id first, then aroundPlayers. Missing ids give null with a warning.
        if (playerid == GetMainUserID())
            return GetMainPlayer();
        if (aroundPlayers.ContainsKey(playerid))
            return (Player)aroundPlayers[playerid];
        Helper.LogWarning("Can not find player id: " + playerid);
        return null;
    }

    public bool InPlayerList(long id)
    {
        return aroundPlayers.ContainsKey(id);
    }

    public int PlayerCount()
    {
        // Guards calls made before Init, returning 0.
        if (aroundPlayers == null)
        {
            return 0;
        }
        return aroundPlayers.Count;
    }

    public void Clear()
    {
        // Only empties the table: no Death calls and no counter reset, unlike RemoveAll.
        aroundPlayers.Clear();
    }

    /// <summary>
    /// Builds minimap markers for players strictly closer than distance to the main player, which
    /// must exist. In the war scene, code 3 marks a bAttackModel different from the main player's
    /// and 2 a matching one. Elsewhere, 4 marks team members and 2 everyone else.
    /// </summary>
    public List<MiniPosInfo> GetPlayersPos(float distance)
    {
        Vector3 mypos = mainPlayer.GetPosition();
        List<MiniPosInfo> playerlist = new List<MiniPosInfo>();
        lock (aroundPlayers) {
            foreach (Player play in aroundPlayers.Values)
            {
                if (Vector3.Distance(mypos, play.GetPosition()) < distance)
                {
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
                    {
                        if (play.bAttackModel != GetMainPlayer().bAttackModel)
                        {
                            playerlist.Add(new MiniPosInfo(play.GetPosition(), 3));
                        }
                        else 
                        {
                            playerlist.Add(new MiniPosInfo(play.GetPosition(), 2));
                        }
                    }
                    else
                    {
                        if (!UnitySingleton<DataManager>.Instance.TeamHaveMember(play.ID))
                        {
                            playerlist.Add(new MiniPosInfo(play.GetPosition(), 2));
                        }
                        else 
                        {
                            playerlist.Add(new MiniPosInfo(play.GetPosition(), 4));
                        }
                    }
                    
                }
            }
        }
        return playerlist;
    }

    /// <summary>
    /// Returns a new list, so callers can iterate it while aroundPlayers changes.
    /// </summary>
    public List<Player> GetAllPlayer()
    {
        List<Player> playerlist = new List<Player>();
        lock (aroundPlayers)
        {
            foreach (Player play in aroundPlayers.Values)
            {
                playerlist.Add(play);
            }
        }
        return playerlist;
    }

    /// <summary>
    /// 断线重连的时候清除
    /// </summary>
    public void RemoveAll()
    {
        // Death is called on every player before the table is emptied. Any exception stops the
        // remaining Death calls, but the clear and counter reset still run.
        IDictionaryEnumerator itor = aroundPlayers.GetEnumerator();
        try
        {
            while (itor.MoveNext())
            {
                ((Player)itor.Value).Death();
            }
        }
        catch (Exception ex)
        {
            Helper.LogError("进入了死循环  " + ex.Message);
        }
        
        aroundPlayers.Clear();
        CurShowNum = 0;
        // Both counters start from zero again because every player is gone.
        headShowNum = 0;
    }
}

//池子管理器

public class PoolManager : UnitySingleton<PoolManager>, IManager
{
    public Transform RootPools;
    public Transform RootObject;

    private Hashtable poolList;
    private Hashtable creatingList;
    
    /// <summary>
    /// Creates the parent object for pool containers and a "DynamicObject" parent carrying a
    /// UIPanel, which CreatePlayer uses for player objects. Both survive scene loads.
    /// </summary>
    public bool Init()
    {
        GameObject obj = new GameObject();
        obj.name = "Pools";
        RootPools = obj.transform;
        
        GameObject other = new GameObject();
        other.AddComponent<UIPanel>();
        other.name = "DynamicObject";
        RootObject = other.transform;
		UnityEngine.Object.DontDestroyOnLoad(RootPools.gameObject);
        UnityEngine.Object.DontDestroyOnLoad(RootObject.gameObject);

        poolList = new Hashtable();
        creatingList = new Hashtable();



        return RootPools != null && RootObject != null;
    }

    //创建一个对象池对象。并指定对象池中存储的初始对象。
    public bool CreatePool(string name, GameObject o, int count,bool bDestroyOnLoad)
    {
        // poolList is null before Init, so creation is refused and logged.
        if (poolList == null)
        {
            Helper.LogError("CreatePool Failed: " +name);
            return false;
        }

        GameObject go = new GameObject();
        go.transform.parent = RootPools;
        go.name = name;
        // The pool is filled at once from the given object. A pool with the same name replaces the
        // table entry.
        Pool p = go.AddComponent<Pool>();
        p.DestroyOnLoad = bDestroyOnLoad;
        p.Init(name, o, count);

        if (poolList.ContainsKey(name))
        {
            poolList[name] = p;
        }
        else
        {
            poolList.Add(name, p);
        }

        return true;
    }

    //创建一个对象池对象。并指定对象池中存储的初始对象。
    public bool CreatePool(string name, string assetsName, AssetType type, int count, bool bDestroyOnLoad = false)
    {
        if (poolList == null)
        {
            Helper.LogError("CreatePool Failed: " + name);
            return false;
        }


        StartCoroutine(InitPool(name, assetsName,type, count, bDestroyOnLoad));
        
        return true;
    }

    /// <summary>
    /// Same as the asynchronous CreatePool, but the caller can yield on it to wait until the pool
    /// is registered.
    /// </summary>
    public IEnumerator CreatePoolUse(string name, string assetsName, AssetType type, int count, bool bDestroyOnLoad)
    {
        if (poolList == null)
        {
            Helper.LogError("CreatePool Failed: " + name);
            yield break;
        }
        yield return StartCoroutine(InitPool(name, assetsName, type, count, bDestroyOnLoad));
    }

    IEnumerator InitPool(string name, string assetsName, AssetType type, int count, bool bDestroyOnLoad)
    {
        // creatingList marks names whose download is in progress, so a second request during
        // loading does not build a second pool.
        if (creatingList.ContainsKey(name))
        {
            yield break;
        }

        if (poolList.ContainsKey(name))
        {
            yield break;
        }
        creatingList.Add(name, 0);

        GameObject obj = new GameObject();
        obj.transform.parent = RootPools;
        obj.name = name;
        Pool pool = obj.AddComponent<Pool>();
        pool.DestroyOnLoad = bDestroyOnLoad;
        
        // The container object exists under RootPools while the asset downloads, but the pool is
        // registered only after Init with the loaded resource.
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(assetsName, type));

        UnityEngine.Object thisObj = UnitySingleton<AssetManager>.Instance.GetResource(assetsName, type);

        pool.Init(name, thisObj, count);

        if (poolList.ContainsKey(name))
        {
            poolList[name] = pool;
        }
        else
        {
            poolList.Add(name, pool);
        }

        // The name leaves creatingList only after registration, so a request in between returns at
        // the poolList check.
        creatingList.Remove(name);   

        // Waits before AssetManager.Clear releases the loaded asset, after the pool has been
        // filled from it.
        yield return 10;
        UnitySingleton<AssetManager>.Instance.Clear(assetsName, type);
    }

    /// <summary>
    /// Missing names or an uninitialised manager give null with an error log.
    /// </summary>
    public Pool GetPool(string name)
    {
        if (poolList != null && poolList.ContainsKey(name))
        {
            return poolList[name] as Pool;
        }
        else
        {
            Helper.LogError("Not Found this Pool: " + name);
            return null;
        }
    }

    public void DestroyPool(string poolName)
    {
        // Unknown names are ignored. Otherwise the pool destroys its objects and then its entry is
        // removed.
        if (!poolList.ContainsKey(poolName))
        {
            return;
        }

        Pool pool = (Pool)poolList[poolName];
        pool.DestroyPool();
        pool = null;
        poolList.Remove(poolName);
    }

    public bool BackPool(string poolname, GameObject backObj)
    {
        if (backObj == null)
        {
            return false;
        }

        // With no pool to return to, the object is destroyed so it does not linger in the scene,
        // and false is returned.
        if (poolList == null)
        {
            Destroy(backObj);
            return false;
        }

        if (!poolList.ContainsKey(poolname))
        {
            Destroy(backObj);
            return false;
        }

        Pool pool = poolList[poolname] as Pool;
        pool.BackPool(backObj);
        pool = null;
        return true;
    }

    public bool HasThisPool(string s)
    {
        return poolList.Contains(s);
    }

    /// <summary>
    /// Removes the entry only and does not call DestroyPool on it.
    /// </summary>
    public void RemovePool(string s)
    {
        if (poolList != null && !string.IsNullOrEmpty(s))
        {
            poolList.Remove(s);
        }
    }

    //当场景改变以后，Destroy onload以后对象失效 需要继续判断，并销毁
    public void OnChangeScene()
    {
        // Pools flagged DestroyOnLoad have their objects destroyed, but their entries stay in
        // poolList.
        foreach (string s in poolList.Keys)
        {
            Pool pool = (Pool)poolList[s];
            if (pool.DestroyOnLoad)
                pool.DestroyPool();
        }
    }
}

/// <summary>
/// 推送计时器,
/// </summary>
public class PushTimerManager : UnitySingleton<PushTimerManager>, IManager
{

	public bool BActivityPush { get { return bActivityPush; } set { bActivityPush = value; } }

    private bool bActivityPush = false;

	public bool BOnlinePush { get { return bOnlinePush; } set { bOnlinePush = value; } }

    private bool bOnlinePush = false;

	public bool BSevenPush { get { return bSevenPush; } set { bSevenPush = value; } }

    private bool bSevenPush = false;

	public bool BThirtyPush { get { return bThirtyPush; } set { bThirtyPush = value; } }

    private bool bThirtyPush = false;

	public bool BAchievePush { get { return bAchievePush; } set { bAchievePush = value; } }

    private bool bAchievePush = false;

	public bool BTilePush { get { return bTitlePush; } set { bTitlePush = value; } }

    private bool bTitlePush = false;

	public bool BMeditationPush { get { return bmeditationPush; } set { bmeditationPush = value; } }

    private bool bmeditationPush = false;

	public bool BNewMailPush
    {
        // The getter reports unread mail from the new-email count instead of reading the stored
        // field.
        get { return UnitySingleton<DataManager>.Instance.GetNewEmailNum() > 0; }
        set {
            bNewMailPush = value;
        }
    }
    private bool bNewMailPush = false;
    
 
    /// <summary>
    /// Achievement types that have finished but unclaimed entries, rebuilt by OnAchieveRewardPush
    /// and passed to SetAchTipPush.
    /// </summary>
    public List<int> achLestPushList = new List<int>();

    private bool bInit=false;
    
 
    /// <summary>
    /// Seconds left until the next WelfarePush, reset to 1 after each run.
    /// </summary>
    private float updatedeltaTime = 1.0f;
    public bool Init()
    {
        bInit = true;        
        return true;
    }

    void Update()
    {
		// Flags are recomputed only on the main scene, outside the login UI, and when a main
		// player exists.
		if (UnitySingleton<UIManager>.Instance == null || !UnitySingleton<UIManager>.Instance.IsMainScene || UnitySingleton<UIManager>.Instance.IsLoginUI || UnitySingleton<PlayerManager>.Instance.GetMainPlayer()==null)
        {
            return;
        }
        // Counts down with frame time, so flags refresh about once a second whatever the frame
        // rate.
        updatedeltaTime -= Time.deltaTime;
        if (updatedeltaTime <= 0.0f)
        {
            WelfarePush();
            updatedeltaTime = 1.0f;
        }   
    }
    

	private void OnLineRewardPushTimer()
	{
		// The flag is set if any reward whose DayTime has been reached by OnlineTime has a day
		// value other than 2.
		OnlineReward reward;
		BOnlinePush = false;
		foreach (var item in UnitySingleton<DataManager>.Instance.onlineRewardDic.Values)
		{
			reward=item;
			if (OnlineTime>= reward.DayTime)
			{
				if (UnitySingleton<DataManager>.Instance.GetOnlineRewardDayValue(reward.DayID)!=2)
				{
					BOnlinePush = true;
				}
			}		
		}		
	}

    private void OnSevenRewardPush()
    {
        WelfareSevenReward reward;
        // The flag is set if any seven-day reward has day value 1.
        BSevenPush = false;
        foreach (var item in UnitySingleton<DataManager>.Instance.sevenRewardDic.Values)
        {
            reward = item;
            if (UnitySingleton<DataManager>.Instance.GetSevenRewardDayValue(reward.DayID)==1)
            {
                BSevenPush = true;
            }
        }

    }

	private void OnThirtyRewardPush()
	{
		ThirtyReward reward;
		// The flag is set if any thirty-day reward has day value 1.
		BThirtyPush = false;
		foreach (var item in UnitySingleton<DataManager>.Instance.thirtyRewardDic.Values)
		{
			reward=item;
			if (UnitySingleton<DataManager>.Instance.GetThirtyRewardDayValue(reward.DayID)==1)
			{
				BThirtyPush = true;
			}
		}
		
	}
	
	private void OnAchieveRewardPush()
	{
		BAchievePush = false;
		achLestPushList.Clear();


        com.game.proto.AchInfo info;
		foreach (var item in UnitySingleton<DataManager>.Instance.achInfoDic.Values)
		{
			info=item;
			AchievementInfo achinfo = UnitySingleton<DataManager>.Instance.GetAchievementByID(info.id);
			// A finished achievement with no award time sets the flag even when its
			// AchievementInfo is missing. Its type is then not added to achLestPushList, which
			// holds each type once.
			if (info.finishTime>0 && info.awardTime <=0)
			{
				if (achinfo != null && !achLestPushList.Contains(achinfo.AchType))
				{
					achLestPushList.Add(achinfo.AchType);
				}
				
				BAchievePush = true;
			}		
		}		
	}
    
    private void WelfarePush()
    {
        // The flag methods run first so the UIManager calls below read this pass's values.
        OnLineRewardPushTimer();
        OnSevenRewardPush();
        OnThirtyRewardPush();
        OnAchieveRewardPush();
        OnMeditationPush();
        OnActivityPush();
        OnSkillPush();
        UnitySingleton<UIManager>.Instance.CheckUIMenuPush();
        UnitySingleton<UIManager>.Instance.SetMeditatonPush();
        UnitySingleton<UIManager>.Instance.SetFuliPush();
        UnitySingleton<UIManager>.Instance.SetWelfarePush();
        UnitySingleton<UIManager>.Instance.SetAchTipPush(achLestPushList);
        UnitySingleton<UIManager>.Instance.ShowSkillPush(BSkillPush);
    }

    /// <summary>
    /// Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds since the setter ran.
    /// For example, setting 100 and reading 25 s later gives 125.
    /// </summary>
    public long OnlineTime
    { get { return onlineTime +(System.DateTime.Now.Ticks - oldTime)/(10000000); } set { onlineTime = value; oldTime = System.DateTime.Now.Ticks; } }
    private long oldTime;
    private long onlineTime; 

    ////////////////////////冥想///////////////////////////////////////////

    private void OnMeditationPush()
    {
        if (UnitySingleton<DataManager>.Instance == null)
        {
            return;
        }


        if (UnitySingleton<DataManager>.Instance.Meditationinfo == null)
	    {
	        return;
	    }

        // MeditationTimers plus MeditationNumAll times Intervaltime is compared with 43200
        // (12*60*60). Reaching it sets the flag.
        if (UnitySingleton<DataManager>.Instance.MeditationTimers + UnitySingleton<DataManager>.Instance.MeditationNumAll*UnitySingleton<DataManager>.Instance.Meditationinfo.Intervaltime>= 12*60*60)
        {
            BMeditationPush = true;
        }
        else
        {
            BMeditationPush = false;
        }
    }

    ////////////////////////活动///////////////////////////////////////////

    private void OnActivityPush()
    {
        // The flag is not reset first, and each activity that reaches the later checks overwrites
        // it. The final value therefore comes from the last such activity, unless one with
        // CanJionMax of -1 returns true early.
        foreach (var data in UnitySingleton<DataManager>.Instance.ActivityDatas.Values)
        {
            ActivityData adata = data;
            if (adata.ActiveType == 10)
            {
                continue;
            }

            // Activities of type 10 and those above the main player's level leave the flag
            // unchanged.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < adata.ActiveLv)
            {
                continue;
            }

            if (adata.CanJionMax == -1)
            {
                BActivityPush = true;
                return;
            }
            
            // A result above 0 means the activity is not open, and the flag is cleared.
            int opencompare = MySingleton<Helper>.Instance.CompareRefOpenTime(adata.OpenCloseTime);
            if (opencompare <= 0)
            {
              
                
                            int refreshmax = adata.MaxNum;
                            int max = adata.MaxNum;
                            // A MaxNum above 0 is the whole allowance, as UIActivity.ShowDesc counts it.
                            if (adata.MaxNum == 0)
                            {
                                // With MaxNum 0 the allowance is the VIP privilege plus
                                // CanJionMax. For example, privilege 2 and CanJionMax 1 give max
                                // 3, FreeNum 1 gives refreshmax 4, and JionNum 3 leaves 1, so the
                                // flag is true.
                                max = (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(
                                     UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel,
                                     MySingleton<Helper>.Instance.GetVipRigByActivityType((ACTIVITYTYPE)adata.ActiveType, adata.ActiveZoneType)) + adata.CanJionMax;
                                refreshmax = max+adata.FreeNum;
                            }
                            if (max > 0)
                            {
                                int overplus = refreshmax - adata.JionNum;
                                BActivityPush = overplus > 0;
                            }
                            else
                            {
                                BActivityPush = false;
                            }
              
            }
            else
            {
                BActivityPush = false;
            }
        }
    }

    ////////////////////////技能///////////////////////////////////////////
    public bool BSkillPush { get; set; }

    private void OnSkillPush()
    {
        // The first skill whose next level passes the level, money and LifeExp checks decides the
        // flag from the item count and ends the loop. Earlier skills that fail only set it false
        // and the loop goes on.
        Player mainplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        
        foreach (var item in UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.Values)
        {
            com.game.proto.SkillInfo skillInfo = item;
            // The model for skillLv + 1 is the next upgrade. A null model means no higher level,
            // which clears the flag for that entry.
            SkillModel model = UnitySingleton<DataManager>.Instance.GetSkillByID(skillInfo.skillID, skillInfo.skillLv + 1);
            if (model != null && mainplayer != null)
            {
                if (mainplayer.byLevel >= model.NeedGradeLv && mainplayer.pMoney >= model.CostGold && mainplayer.LifeExp >= model.NeedNg)
                {
                    if (mainplayer.GetGoodsNum((int)model.NeedGoodID()) >= model.NeedGoodNum())
                    {
                        BSkillPush = true;
                    }
                    else
                    {
                        BSkillPush = false;
                    }
                    return;
                }
                BSkillPush = false;
            }
            else
            {
                BSkillPush = false;    
            }
        }
    }
}
