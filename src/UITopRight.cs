/*
 * Drives the top-right HUD panel: it caches the panel's child objects on first use, then shows or
 * hides each button, the minimap and the room timer to suit the current scene type reported by
 * SceneManager. Clicks arrive through OnUIEvent and are dispatched by button name in _Onclick,
 * which either opens another UI through UIManager, sends a network request through NetManager, or
 * raises a confirmation box whose OK is handled in OnMessageBox by the same numeric id. A second
 * group of buttons is kept in listActive and laid out on a four-column grid; BtnListMove animates
 * them in and out, and bCanClick blocks clicks until FixedUpdate ends the move timer. Most public
 * entry points call InitComponent first, because every cached field is null until it has run once.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game.proto;
using com.game;


/// <summary>
/// UITopRight 右上角菜单.
/// </summary>
public class UITopRight : UIWindow
{
    /// <summary>
    /// Guards InitComponent so the FindChild lookups run once; later calls skip straight to the
    /// per-call refresh steps.
    /// </summary>
    private bool bInit = false;
    private UIMiniMap minimap=null;
    private GameObject miniflag = null;
    private GameObject FunctionBtn;
    private GameObject Btn_Leaveroom;
    private GameObject Btn_Zone;
    private GameObject Btn_13Obj;
    private GameObject Btn_13Push;
    private GameObject Btn_CallBoss;
    private GameObject Btn_ZoneStrategy;
    private GameObject Btn_Fuli;
    private GameObject FuliPush;
    private Animation FuliAnim;
    private GameObject ActivityPush;
    private GameObject Btn_FirstBuy;
    private GameObject Btn_Menu;
    private GameObject Btn_Function;
    private GameObject Btn_BuyBUff;
    private UIRoomInfo objRoomInfo;
    private GameObject EmailTag = null;
    private GameObject bufflistui;
    private GameObject Btn_FullPackge;
    private GameObject Btn_Hide;      //隐藏btn
    private UIGrid Btn_Grid;

    /// <summary>
    /// True while the Function group is shown; ShowFountion flips it and Init applies it to
    /// FunctionBtn.
    /// </summary>
    private bool bShowBtn = true;          //判断全部按钮是否可见
    /// <summary>
    /// Cleared by BtnListMove and set again when the move timer runs out or FountionMoveEnd runs;
    /// several click cases test it before acting.
    /// </summary>
    private bool bCanClick = true;         //判断是否可以被点击   
    /// <summary>
    /// True when the listActive buttons are spread on the grid, false when they are stacked at slot
    /// 0 with zero scale; ResetTopRightPos reads it to place them.
    /// </summary>
    private bool bShowBtnlist = true;
    private GameObject ShowMain_Btn;
    private UIRobotInfo uiRobotInfo;

    private UIToggle PlayerHide;  

    //位置移动
    private Vector3 Openpos = new Vector3(-16, 0, -5);     //开始位置
    private Vector3 Closepos = new Vector3(370, 0, -5);   //结束位置
    /// <summary>
    /// Countdown in seconds for the list move; BtnListMove sets it to 0.5 and FixedUpdate decreases
    /// it while bmoveing is true.
    /// </summary>
    private float moveTime = 0.5f;      //移动的时间
    private bool bmoveing = false;
    /// <summary>
    /// Read by ShowTip to decide whether the red effect on Btn_Active is lit after the list
    /// expands.
    /// </summary>
    public bool bshowActive = false;

    //活动类
    private GameObject Btn_Active;
    private GameObject Btn_ToStrong;
    private GameObject Btn_LevelReward;
    /// <summary>
    /// Buttons laid out by GetActivePosition, where a button's index is its grid slot; index 0 is
    /// the anchor that the other entries collapse onto, so the move loops start at 1.
    /// </summary>
    public List<GameObject> listActive = new List<GameObject>();

    public UITopRight()
        : base(UIWindowID.TOPRIGHT, true)
    {
    }


    /// <summary>
    /// 设置层级房间提示框显示
    /// </summary>
    public void SetLevelRoomFigerShow()
    {

    }

    /// <summary>
    /// 关闭人物组队提示
    /// </summary>
    public void closeLevelFinger()
    {
       
    }

    /// <summary>
    /// 用来显示右上角的按钮，哪一级显示什么按钮
    /// </summary>
    public void Init()
    {
        // Must run first: every field used below is null until the first InitComponent call fills
        // it.
        InitComponent();   //初始化各个对象
        FunctionBtn.gameObject.SetActive(bShowBtn);
        SetFunctionShow();   //设置每个按钮是否显示
        UnitySingleton<UIManager>.Instance.ShowFaceBookActivity(UnitySingleton<AllSDKManager>.Instance.HasActivity);
        // Overrides the SetActive(false) done on Btn_13Obj inside InitComponent, so its final
        // state follows the FACEBOOKOFF setting.
        Btn_13Obj.SetActive(!UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.FACEBOOKOFF);
        bCanClick = true;
        PreSetting();

        // The package tip is pushed to UIManager on every Init, both to show it and to clear it,
        // so a stale tip does not stay up after the bag is emptied.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegIsFull())
        {
            UnitySingleton<UIManager>.Instance.ShowPackageTips(true);
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowPackageTips(false);
        }
    }

    /// <summary>
    /// Resolves all child references once by fixed hierarchy path; each path must exist in the
    /// prefab because the result is dereferenced at once. Every call, first or not, then re-places
    /// the listActive buttons, refreshes the auto-fight label and re-evaluates the menu tag.
    /// </summary>
    public void InitComponent()
    {
        if (!bInit)
        {
            bInit = true;
            minimap=this.transform.FindChild("RightButtonGroup/MapUI").GetComponent<UIMiniMap>();
            miniflag = this.transform.FindChild("RightButtonGroup/MiniFlag").gameObject;
            bufflistui = this.transform.FindChild("BuffList").gameObject;
            FunctionBtn = this.transform.FindChild("RightButtonGroup/MainBtn/Function").gameObject;
            objRoomInfo = this.transform.FindChild("RestBtnGroup/UIRoomInfo").GetComponent<UIRoomInfo>();
            Btn_Function = this.transform.FindChild("RightButtonGroup/MainBtn/Btn_Function").gameObject;
            Btn_Leaveroom = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_010").gameObject;
            Btn_Zone = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_007").gameObject;
            Btn_13Obj = this.transform.FindChild("RightButtonGroup/Btn_013").gameObject;
            Btn_13Push = Btn_13Obj.transform.FindChild("bg_push").gameObject;
            // Hidden here by default; Init decides its real visibility afterwards.
            Btn_13Obj.SetActive(false);
            Btn_CallBoss = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_011").gameObject;
            Btn_Fuli = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_005").gameObject;
            FuliPush = Btn_Fuli.transform.FindChild("bg_push").gameObject;
            FuliAnim = Btn_Fuli.transform.FindChild("Newui_icon01").GetComponent<Animation>();
            Btn_Menu = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_004").gameObject;
            EmailTag = Btn_Menu.transform.FindChild("Tag").gameObject;
            Btn_Active = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_008").gameObject;
            ActivityPush = Btn_Active.transform.FindChild("bg_push").gameObject;
            Btn_FirstBuy = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_002").gameObject;
            Btn_ToStrong = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_003").gameObject;
            Btn_LevelReward = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_006").gameObject;
            uiRobotInfo = this.transform.FindChild("RightButtonGroup/UIRobotInfo").GetComponent<UIRobotInfo>();
            Btn_FullPackge = this.transform.FindChild("RightButtonGroup/Btn_FullPackge").gameObject;
            Btn_BuyBUff = this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_009").gameObject;
            ShowMain_Btn = this.transform.FindChild("RightButtonGroup/MainBtn").gameObject;
            PlayerHide = this.transform.FindChild("RightButtonGroup/MiniFlag/PlayerHide").GetComponent<UIToggle>();
            Btn_Grid = this.transform.FindChild("RightButtonGroup/Bnt_Group").GetComponent<UIGrid>();
            Btn_ZoneStrategy=this.transform.FindChild("RightButtonGroup/Bnt_Group/Btn_012").gameObject;
            Btn_FullPackge.SetActive(false);
            Btn_Hide=this.transform.FindChild("RightButtonGroup/HadeBtn").gameObject;

            // The hide-players toggle always starts off when the panel is first built, whatever
            // the saved setting.
            PlayerHide.value = false;
        }
        // Runs on every call so the list layout matches bShowBtnlist even if buttons were added or
        // removed since the last call.
        ResetTopRightPos();
        UnitySingleton<UIManager>.Instance.SetBtnAutoFightLabel();
        CheckUIMenuPush();
    }

    /// <summary>
    /// The dot and the icon animation on Btn_Fuli share one condition: both show when any of the
    /// five PushTimerManager flags is set. The null checks let this run before InitComponent has
    /// cached the objects.
    /// </summary>
    public void SetFuliPush()
    {
        if (FuliPush != null)
            FuliPush.SetActive(
            UnitySingleton<PushTimerManager>.Instance.BOnlinePush ||
                UnitySingleton<PushTimerManager>.Instance.BSevenPush ||
                UnitySingleton<PushTimerManager>.Instance.BThirtyPush ||
                UnitySingleton<PushTimerManager>.Instance.BAchievePush||
                UnitySingleton<PushTimerManager>.Instance.BTilePush);

        if (FuliAnim != null)
            FuliAnim.gameObject.SetActive(
            UnitySingleton<PushTimerManager>.Instance.BOnlinePush ||
                UnitySingleton<PushTimerManager>.Instance.BSevenPush ||
                UnitySingleton<PushTimerManager>.Instance.BThirtyPush ||
                UnitySingleton<PushTimerManager>.Instance.BAchievePush ||
                UnitySingleton<PushTimerManager>.Instance.BTilePush);

        // ActivityPush follows a single flag of its own, separate from the five above.
        if (ActivityPush != null)
            ActivityPush.SetActive(UnitySingleton<PushTimerManager>.Instance.BActivityPush);
    }

    public void CheckUIMenuPush()
    {
        // No null check, so this needs InitComponent to have cached EmailTag; InitComponent calls
        // it only after that caching. Either the meditation flag or the new-mail flag lights the
        // tag on Btn_Menu.
        EmailTag.SetActive(UnitySingleton<PushTimerManager>.Instance.BMeditationPush ||
                            UnitySingleton<PushTimerManager>.Instance.BNewMailPush);
    }

    //控件移动
    private void BtnListMove()
    {
        // Clicks stay blocked until FixedUpdate counts moveTime down from 0.5 s, which outlasts
        // the 0.2 s tweens.
        bCanClick = false;
        moveTime = 0.5f;
        bmoveing = true;
        if (!bShowBtnlist)
        {
            // Expand branch: each entry from index 1 tweens from where it is now to its own grid
            // slot while scaling from 0 to 1, with its collider re-enabled so it can be clicked
            // again.
            bShowBtnlist = true;
     
            // The red effect is set 0.6 s later, after the 0.2 s tweens have finished.
            StartCoroutine(ShowTip(0.6f, true));
            for (int i = 1; i < listActive.Count; i++)
            {
                TweenPosition tPos = listActive[i].GetComponent<TweenPosition>();
                tPos.from = tPos.transform.localPosition;
                tPos.to = GetActivePosition(i);
                TweenScale ts = listActive[i].GetComponent<TweenScale>();
                ts.from = Vector3.zero;
                ts.to = Vector3.one;
                listActive[i].GetComponent<BoxCollider>().enabled = true;
                tPos.duration = ts.duration = 0.2f;

                // ResetToBeginning before enabling restarts each tween from the freshly set from
                // values instead of resuming an earlier run.
                tPos.ResetToBeginning();
                ts.ResetToBeginning();
                tPos.enabled = true;
                ts.enabled = true;
            }
        }
        else
        {
            // Collapse branch: the effect is cleared at once, the Function group is hidden, and
            // every entry from index 1 slides onto slot 0 while shrinking to zero scale.
            StartCoroutine(ShowTip(0, false));
            bShowBtn = false;
            FunctionBtn.gameObject.SetActive(false);
            Vector3 posi = GetActivePosition(0);
            for (int i = 1; i < listActive.Count; i++)
            {
                var tweenP = listActive[i].GetComponent<TweenPosition>();
                tweenP.from = tweenP.transform.localPosition;
                tweenP.to = posi;
                // Colliders are turned off so buttons shrunk to nothing cannot be clicked where
                // they sit.
                listActive[i].GetComponent<BoxCollider>().enabled = false;
                TweenScale ts = listActive[i].GetComponent<TweenScale>();
                ts.to = Vector3.zero;
                ts.from = Vector3.one;
                tweenP.duration = ts.duration = 0.2f;
                ts.ResetToBeginning();
                tweenP.ResetToBeginning();
                ts.enabled = true;
                tweenP.enabled = true;
            }
        }
    }
 
    /// <summary>
    /// Collapses the list instantly without tweens or a click lock: entries from index 1 are placed
    /// on slot 0 at zero scale and bShowBtnlist is cleared.
    /// </summary>
    private void AllButtonGoIn()
    {
        StartCoroutine(ShowTip(0, false));
        bShowBtnlist = false;
        Vector3 targetPos=GetActivePosition(0);
        for (int i = 1; i < listActive.Count; i++)
        {
            listActive[i].transform.localPosition = targetPos;
            listActive[i].transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 点击主 按钮显示右侧列表
    /// </summary>
    public void ShowBtnList()
    {
        // Enters only when the list is collapsed, so BtnListMove is reached from here only through
        // its expand branch.
        if (!bShowBtnlist)
        {
            BtnListMove();
        }
    }
    //按钮移动结束
    private void BtnListMoveEnd()
    {
        bCanClick = true;
        bmoveing = false;
    }

    /// <summary>
    /// In FixedUpdate Time.deltaTime yields the fixed step, so the 0.5 s timer advances in
    /// fixed-step increments.
    /// </summary>
    void FixedUpdate()
    {
        if (bmoveing)
        {
            moveTime -= Time.deltaTime;
            // Stops at 0.01 s instead of exactly 0 so a leftover fraction of a step does not hold
            // the lock for one more tick.
            if (moveTime <= 0.01f)
            {
                BtnListMoveEnd();
            }
        }
    }

    //显示特殊按钮
    public void ShowSpecialBtn(int type)
    {
        switch (type)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:

                break;
            case 6:
                break;
        }
    }

    /// <summary>
    /// 显示斗技地图专属右上角按钮
    /// </summary>
    public void ShowColosseum()
    {
        // Fills the fields before use; the Function group is found again by path here, the same
        // object cached in FunctionBtn.
        InitComponent();   //初始化各个对象
        minimap.gameObject.SetActive(false);
        this.transform.FindChild("RightButtonGroup/MainBtn/Function").gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示地图右上角按钮
    /// </summary>
    public void ShowOwnArea()
    {
        // Only shows the room timer for the instance scene types handled in RoomLifeTime; the
        // auto-fight state and label are set for every scene.
        RoomLifeTime();

        UnitySingleton<UIManager>.Instance.SetAutoFightState(true);
        UnitySingleton<UIManager>.Instance.SetBtnAutoFightLabel();
    }
    /// <summary>
    /// 倒计时时间
    /// </summary>
    public void RoomLifeTime()
    {
           // These five scene types are the same instance types, minus mining, that
           // SetFunctionShow gives a leave button.
           if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ONEPLAYE  || 
                SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_GOLDMORE_ZONE ||
                SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_EXPMORE_ZONE ||
                SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_GODCEMETERY||
                SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE)
        {
            // A map whose info has IsShow equal to 1 keeps objRoomInfo as it is; any other value
            // shows it with the zone lifetime held by UIManager.
            if (SceneManager.Instance.GetMapInfoByID(SceneManager.Instance.msgScene.MapModelID).IsShow != 1)
            {
			    objRoomInfo.gameObject.SetActive(true);
                objRoomInfo.RoomLifeTime(UnitySingleton<UIManager>.Instance.ZoneLifeTime);
            }
        }
    }

     /// <summary>
    /// 显示房间倒计时
    /// </summary>
    public void ShowRoomInfo(long reftime)
    {
        // Unlike RoomLifeTime, shows the timer for any scene with the given time, without checking
        // the scene type.
        objRoomInfo.gameObject.SetActive(true);
        objRoomInfo.RoomLifeTime(reftime);
    }

    /// <summary>
    /// 战斗场景
    /// </summary>
    public void ShowNormal()    //显示右上角小地图
    {
        // Resets the panel for the ordinary field view: minimap and Function group on, room timer
        // off, and the mining display hidden.
        InitComponent();   //初始化各个对象
        minimap.gameObject.SetActive(true);
        objRoomInfo.gameObject.SetActive(false);
        this.transform.FindChild("RightButtonGroup/MainBtn/Function").gameObject.SetActive(true);
        UnitySingleton<UIManager>.Instance.SetAutoFightState(true);
        UnitySingleton<UIManager>.Instance.SetBtnAutoFightLabel();
        UnitySingleton<UIManager>.Instance.GetMiningResidue().Hide();
        // UIGrid re-lays out its active children on its next update, closing the gaps left by
        // hidden buttons.
        Btn_Grid.repositionNow = true;
    }

    public void ShowWorldBoss() //世界BOSS
    {
        // Removes the Btn_Act_ entries from listActive before ResetTopRightPos places what
        // remains.
        InitComponent();
        ClearAllTopRight();
        UnitySingleton<UIManager>.Instance.SetAutoFightState(true);
        UnitySingleton<UIManager>.Instance.SetBtnAutoFightLabel();
       
        UnitySingleton<UIManager>.Instance.SetBtnAutoFightLabel();
        ResetTopRightPos();

    }

    //Move小地图
    public override void Show()
    {
        base.Show();
        // The coroutine runs on GameApp, so its lifetime follows that object rather than this
        // window's GameObject.
        GameApp.Instance.StartCoroutine(ShowMiniMap());   //显示小地图
        ShowEmailNum();
        // ShowEmailNum has an empty body here; the count check is left to DataManager.
        UnitySingleton<DataManager>.Instance.ChecMailNum();
        Btn_Grid.repositionNow = true;
    }

    public override void OnUIEvent(string name,EUIEvent envent)
    {
        // Only clicks are handled; every other event type is ignored.
        switch (envent)
        {
            case EUIEvent.OnClick:
                _Onclick(name);
                break;
            default:
                break;
        }

    }

    
    /// <summary>
    /// Downloads the minimap texture for the current scene, hands it to the minimap with the main
    /// player's transform as tracking target, sets the map name and line, then unloads the texture
    /// by name.
    /// </summary>
    IEnumerator ShowMiniMap()
    {
        string mapName = UnitySingleton<SceneManager>.Instance.CurrentScene;

        if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
        {
            // City war scenes use a separate texture whose name is the scene name with "c"
            // appended.
            mapName += "c";
        }

        // Waits for the AssetManager download coroutine to finish before the texture is read.
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(mapName, AssetType.Texture));

        try
        {
            Texture map = (Texture)UnitySingleton<AssetManager>.Instance.GetResource(mapName, AssetType.Texture);
            minimap.Init(map, UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform);
            minimap.SetMapName(UnitySingleton<SceneManager>.Instance.GetMapName(UnitySingleton<SceneManager>.Instance.CurMaModelID), UnitySingleton<SceneManager>.Instance.MapLine);
            // Only the hunting and world tree scene types also show a map tip.
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_HUNTING || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_WORLDTREE)
            {
                UnitySingleton<UIManager>.Instance.ShowMapTip(UnitySingleton<SceneManager>.Instance.GetMapTipName(UnitySingleton<SceneManager>.Instance.CurMaModelID));
            }

            map = null;

            // The minimap receives the texture through Init before its asset is unloaded.
            UnitySingleton<AssetManager>.Instance.Unload(mapName, AssetType.Texture);

            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
            {
                // A BossMoive component is added to the main player when absent and played on
                // every minimap load.
                BossMoive movie = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().gameObject.GetComponent<BossMoive>();
                if (movie == null)
                {
                    movie = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().gameObject.AddComponent<BossMoive>();
                }
                if(movie!=null)
                movie.PlayMove();
            }
            
        }
        catch (Exception ex)
        {
            // Any exception in the block, including one from the main player lookup, is logged
            // with the current scene name instead of propagating out of the coroutine.
            Helper.LogError(ex);
            Helper.LogError(UnitySingleton<SceneManager>.Instance.CurrentScene);
        }
    }

    public void ShowMiniMapName()
    {
        minimap.SetMapName(UnitySingleton<SceneManager>.Instance.GetMapName(UnitySingleton<SceneManager>.Instance.CurMaModelID), UnitySingleton<SceneManager>.Instance.MapLine);
    }

    /// <summary>
    /// Dispatches on the clicked object's name. Cases that guard on bCanClick are ignored while the
    /// list move lock is held; the others act at once.
    /// </summary>
    void _Onclick(string name)
    {
        switch (name)
        {
            case "Btn_Reward":
                break;
            case "Btn_Draw":
                // Btn_Draw and Btn_Function both toggle the Function group.
                if (bCanClick) { ShowFountion(); }
                break;
            case "Btn_Function":
                if (bCanClick) { ShowFountion(); }
                break;
            case "Btn_002":
                UnitySingleton<UIManager>.Instance.ShowUIChargeAction();
                break;
            case "Btn_005":
                // These cases only send a request; the matching UI opens when the reply arrives
                // elsewhere.
                UnitySingleton<NetManager>.Instance.SendReqOnlineWelfareMessage();
                break;
            case "Btn_007":
                UnitySingleton<NetManager>.Instance.SendZoneStars();
                break;
            case "Btn_008":
                UnitySingleton<NetManager>.Instance.SendReqActivityInfoMessage();
                break;
            case "Btn_004":
                UnitySingleton<UIManager>.Instance.ShowHideUIMenu(true);
                break;
            case "Btn_MenuClose":
                UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                break;
            case "Btn_Line":
                // Map lines are not requested in single-player or team instances.
                if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ONEPLAYE &&
                SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_TEAM_ZONE)
                {
                    UnitySingleton<NetManager>.Instance.SendReqMapLinesMessage();
                }
                break;
            case "Btn_Email":
                // IsInSpecilScene is tested first, so its tip appears even when clicks are locked.
                if (IsInSpecilScene() && bCanClick)
                {
                    UnitySingleton<UIManager>.Instance.GetMailUI().Show();
                    UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                }
                break;
            case "Btn_Rank":
                if (IsInSpecilScene() && bCanClick && UnitySingleton<DataManager>.Instance.FunctionCanUse(10))
                {
                    UnitySingleton<UIManager>.Instance.GetRankUI().Show();
                    UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                }
                break;
            case "Btn_011":
                UnitySingleton<NetManager>.Instance.SendReqShowBossListMessage();
                break;
            case "Btn_Setting":
                if (bCanClick)
                {
                   
                    UnitySingleton<UIManager>.Instance.ShowSysSetting();
                    UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                }
                break;
            case "Btn_Help":
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(18))
                {
                }
                break;
            case "Btn_AutoFightSet":
                if (bCanClick && UnitySingleton<DataManager>.Instance.FunctionCanUse(14))
                {
                    UnitySingleton<UIManager>.Instance.ShowAutoFight();
                    ShowFountion();
                    UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                }
                break;
            case "Btn_Notice":
                if (bCanClick)
                {
                    UnitySingleton<UIManager>.Instance.ShowUINotice();
                    ShowFountion();
                    UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                }
                break;
            case "Btn_Mount":
                // An occupation of 0 makes the mount button do nothing.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation != 0)
                {
                    UnitySingleton<NetManager>.Instance.MountAsk();
                }
                break;
            case "Btn_ReturnCity":
                // While cross-server, returning to the city is refused with a tip.
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));  
                    return;
                }
                // In STATE_GUAGE nothing happens; otherwise the confirmation id 700229 is handled
                // by OnMessageBox, which sends the back-to-city request on OK.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState != RoleState.STATE_GUAGE)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700229, UnitySingleton<DataManager>.Instance.GetString(700229), this);

                }
                break;
            case "MapName":
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));  
                    return;
                }
                if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ONEPLAYE &&
                SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_TEAM_ZONE)
                {
                    UnitySingleton<NetManager>.Instance.SendReqMapLinesMessage();
                }
                break;
            case "Btn_010":
                // The refresh-time tip is hidden before any leave path, including the cross-server
                // return.
                UnitySingleton<UIManager>.Instance.HideRefTimeTip();
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                {
                    // Cross-server, only the war scene triggers a return to the normal server;
                    // every other scene exits the case silently.
                    if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
                    {
                        UnitySingleton<NetManager>.Instance.OnReqBackNormalServerLogin();   
                    }
                    return;
                }
                if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WORLD_BOSS)
                {
                    UnitySingleton<NetManager>.Instance.SendReqWorldBossExit((int)SceneManager.Instance.CurMapID);
                }
                else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
                {
                    UnitySingleton<NetManager>.Instance.SendLevelWarScene();
                }
                else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR ||
                  SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
                {
                    UnitySingleton<NetManager>.Instance.SendLevelWarScene();
                }
                else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
                {
                    UnitySingleton<NetManager>.Instance.SendLevelMining();
                    // Mining leaves at once and hides its own leave button, with no confirmation.
                    Btn_Leaveroom.SetActive(false);
                }
                else
                {
                    // Every other scene, city war included, asks for confirmation with id 1111221;
                    // OnMessageBox then picks the city war exit or SendOutZone by scene type.
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 1111221,UnitySingleton<DataManager>.Instance.GetString(720333), this);

                }
                break;
            case "Btn_Meditation":
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(31))
                {
                    if(UnitySingleton<DataManager>.Instance.IsMeditation)
                    {
                        UnitySingleton<UIManager>.Instance.ShowMeditation();
                    }
                    else
                    {
                        UnitySingleton<NetManager>.Instance.SendReqMeditationTimers();
                    }
                    
                    UnitySingleton<UIManager>.Instance.ShowHideUIMenu(false);
                }
                break;
            case "Btn_009":
                if (UnitySingleton<UIManager>.Instance.GetUIBuyBuff() != null && UnitySingleton<UIManager>.Instance.GetUIBrushTower() != null)
                {
                    int passNum = UnitySingleton<UIManager>.Instance.GetUIBrushTower().GetCurPassNum();//获取通关数
                    // A pass count of 0 is treated as 1, so before any floor is cleared the first
                    // entry is used. For example 0 becomes 1 and reads BrushList[0]; a count equal
                    // to BrushList.Count reads the last entry; anything larger sets nothing.
                    if (passNum == 0) passNum = 1;
                    
                    if (passNum >= 1 && passNum <= UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count)
                    {
                        UnitySingleton<UIManager>.Instance.GetUIBuyBuff().SetInfo(UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[passNum - 1]);
                    }
                }
                break;
            case "PlayerHide":
                // The toggle's new value is passed to the shield setting, and the tip string is
                // chosen by whether players are now hidden or shown.
                LocalSetting.SysSetting.OneKeyShield(PlayerHide.value);
                if (PlayerHide.value)
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(750101));
                else
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(750102));
                break;
            case "Btn_012"://攻略
                if (UnitySingleton<UIManager>.Instance.GetUIZoneStrategy() != null)
                {
                    UnitySingleton<UIManager>.Instance.GetUIZoneStrategy().Show();
                }
                break;
            case "Btn_013"://fb
                UnitySingleton<AllSDKManager>.Instance.StartFaceBookActivity();
                UnitySingleton<UIManager>.Instance.ShowFaceBookActivity(false);
                break;
        }

    }

    /// <summary>
    /// Handles the OK button only; the index is the id given to CreateTip in _Onclick, so cancel
    /// does nothing for either box.
    /// </summary>
    public override void OnMessageBox(int index,EBtnType btnType)
    {
        if (btnType == EBtnType.OK)
        {
            switch (index)
            {
                case 700229:

                    com.game.proto.ReqBackCityMessage req = new com.game.proto.ReqBackCityMessage();

                    // The request is serialized with its own msgID and sent straight through the
                    // game connection.
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, (int)req.msgID));

                    break;
                case 1111221:
                    // City war reaches this box because it falls into the confirmation branch of
                    // Btn_010, so its exit is chosen here.
                    if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                    {
                        UnitySingleton<NetManager>.Instance.SendLevelWarScene();  //退出据点战

                    }
                    else
                    {
                        UnitySingleton<NetManager>.Instance.SendOutZone((int)SceneManager.Instance.CurMapID);
                    }
                    break;
            }
        }

    }
    //显示工具按钮
    void ShowFountion()
    {
        // Toggles the Function group: hiding also hides Btn_Hide; showing brings both back and
        // re-runs SetFunctionShow so the buttons match the current scene.
        if (bShowBtn)
        {
            bShowBtn = false;
            // The rotation set on Btn_Function differs between the two states, marking which way
            // the group is toggled.
            Btn_Function.transform.localRotation = new Quaternion(0, 0, 180, 0);
            FunctionBtn.gameObject.SetActive(false);
            Btn_Hide.SetActive(false);
        }
        else
        {
            bShowBtn = true;
            Btn_Function.transform.localRotation = new Quaternion(0, 0, 0, 0);
            FunctionBtn.gameObject.SetActive(true);
            Btn_Hide.SetActive(true);
            SetFunctionShow();
        }
        Btn_Grid.repositionNow = true;
    }
    /// <summary>
    /// Chooses the visible buttons by the current scene type. Each branch sets only the objects it
    /// lists, so anything it omits keeps the state an earlier call left; scene types outside every
    /// branch only get the grid reposition.
    /// </summary>
    private void SetFunctionShow()
    {
        // Hunting, bloodstone and family boss scenes restore the full field layout; this is the
        // only branch here that turns the minimap, miniflag, grid, Btn_Hide and Btn_Function back
        // on after the arena branch hid them.
        if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_HUNTING || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_BLOODSTONE || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_BOSS_FAMILY)
        {

            bufflistui.SetActive(false);
            //活动按钮
            if (UnitySingleton<DataManager>.Instance._FunctionCanUse(19, false))
            {
                Btn_Active.SetActive(true);
            }
            else
            {
                Btn_Active.SetActive(false);
            }
            //区域按钮
            if (UnitySingleton<DataManager>.Instance._FunctionCanUse(56, false))
            {
                Btn_Zone.SetActive(true);
            }
            else
            {
                Btn_Zone.SetActive(false);
            }
            if (UnitySingleton<DataManager>.Instance._FunctionCanUse(20, false))
            {
                UnitySingleton<UIManager>.Instance.SetPKButtonShow(true);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.SetPKButtonShow(false);
            }
            Btn_Grid.gameObject.SetActive(true);
            Btn_Hide.SetActive(true);
            Btn_Fuli.SetActive(true);
            Btn_Menu.SetActive(true);
            Btn_FirstBuy.SetActive(true);
            Btn_CallBoss.SetActive(false);
            Btn_ZoneStrategy.SetActive(false);
            Btn_Leaveroom.SetActive(false);
            minimap.gameObject.SetActive(true);
            miniflag.SetActive(true);
            Btn_Function.SetActive(true);
            uiRobotInfo.gameObject.SetActive(false);
            Btn_BuyBUff.SetActive(false);
            Btn_ToStrong.SetActive(true);
            Btn_LevelReward.SetActive(true);
            UnitySingleton<UIManager>.Instance.PlayerInSimpleScenseBtnPositon();
        }
        else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ONEPLAYE
            || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_GOLDMORE_ZONE
            || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_EXPMORE_ZONE
            || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_GODCEMETERY
            || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE
            || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
        {
            Btn_Menu.SetActive(true);
            Btn_Leaveroom.SetActive(true);
            Btn_Active.SetActive(false);
            Btn_Zone.SetActive(false);
            Btn_Fuli.SetActive(false);
            Btn_CallBoss.SetActive(false);
            Btn_ToStrong.SetActive(false);
            Btn_LevelReward.SetActive(false);
            UnitySingleton<UIManager>.Instance.PlayerToCopyScenseBtnPosition();
            UnitySingleton<UIManager>.Instance.SetPKButtonShow(false);
            // Only the GODCEMETERY scene gets Btn_BuyBUff in this group.
            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_GODCEMETERY)
            {
                Btn_BuyBUff.SetActive(true);
            }else
            Btn_BuyBUff.SetActive(false);
            // Team zones turn on Btn_ZoneStrategy; the other scenes in this branch leave it in
            // whatever state it already had.
            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE)
            {
                
                Btn_ZoneStrategy.SetActive(true);
            }
        }
        else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WORLD_BOSS)
        {
            Btn_Menu.SetActive(true);
            Btn_Leaveroom.SetActive(true);
            Btn_Active.SetActive(false);
            Btn_Zone.SetActive(false);
            Btn_Fuli.SetActive(false);
            Btn_CallBoss.SetActive(false);
            Btn_ZoneStrategy.SetActive(false);
            Btn_FirstBuy.SetActive(false);
            UnitySingleton<UIManager>.Instance.SetPKButtonShow(true);
            Btn_BuyBUff.SetActive(false);
        }
        else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_GUILD_BOSS)
        {
            UnitySingleton<UIManager>.Instance.CloseMenBtn();
            Btn_Menu.SetActive(true);
            Btn_Leaveroom.SetActive(true);
            Btn_CallBoss.SetActive(true);
            Btn_ZoneStrategy.SetActive(false);
            Btn_Active.SetActive(false);
            Btn_Zone.SetActive(false);
            Btn_Fuli.SetActive(false);
            Btn_FirstBuy.SetActive(false);
            UnitySingleton<UIManager>.Instance.SetPKButtonShow(false);
            Btn_BuyBUff.SetActive(false);
        }
        else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
        {
            // The level arena hides the map, flags, grid and Function controls and shows the robot
            // info panel instead.
            UnitySingleton<UIManager>.Instance.ShowMidPanelInFightScense();
            minimap.gameObject.SetActive(false);
            miniflag.SetActive(false);
            FunctionBtn.SetActive(false);
            Btn_Function.SetActive(false);
            Btn_ZoneStrategy.SetActive(false);
            bufflistui.SetActive(false);
            uiRobotInfo.gameObject.SetActive(true);
            Btn_Grid.gameObject.SetActive(false);
            Btn_Hide.SetActive(false);
            UnitySingleton<UIManager>.Instance.SetPKButtonShow(false);
            Btn_BuyBUff.SetActive(false);
            UnitySingleton<UIManager>.Instance.PlayerInColiseumUIShow();
        }
        else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE ||
          SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR ||
            SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR ||
          SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
        {
            Btn_Menu.SetActive(true);
            Btn_ToStrong.SetActive(false);
            Btn_Leaveroom.SetActive(true);
            Btn_Active.SetActive(false);
            Btn_Zone.SetActive(false);
            Btn_Fuli.SetActive(false);
            Btn_CallBoss.SetActive(false);
            Btn_ZoneStrategy.SetActive(false);
            Btn_FirstBuy.SetActive(false);
            UnitySingleton<UIManager>.Instance.SetPKButtonShow(false);
            Btn_BuyBUff.SetActive(false);
            UnitySingleton<UIManager>.Instance.SetAutoFightState(false);
            // War scenes also turn auto-fight off, unlike every other branch.
            UnitySingleton<UIManager>.Instance.PlayerInFightingScenseUIPosi();
        }
        Btn_Grid.repositionNow = true;
    }
    
    IEnumerator ShowTopRightBtn()
    {
        yield return new WaitForSeconds(0.5f);
        UnitySingleton<UIManager>.Instance.PlayerInSocialScenseBtnPositionseL();
    }
    //外面主按钮移动完毕调用
    void FountionMoveEnd()
    {
        // Releases the click lock; if the group was toggled off meanwhile, it is hidden again.
        bCanClick = true;
        if (!bShowBtn)
        {
            FunctionBtn.gameObject.SetActive(false);
        }

    }
    
    public void ShowFaceBookActivity(bool boo)
    {
        // The null check lets this run before InitComponent has cached Btn_13Push.
        if (Btn_13Push != null)
        {
            Btn_13Push.SetActive(boo);
        }
    }
    //获取Btn_ShowList是否可见
    public bool GetShowBtnlist()
    {
        return bShowBtnlist;
        
    }
    private bool IsInSpecilScene()
    {
        // Returns false and shows a tip in the public arena and leader war scenes; callers test
        // this before opening mail or rankings.
        if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC || 
            SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEADERWAR)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700227));  
            return false;
        }
        return true;
    }
    //显示邮件数量
    public void ShowEmailNum()
    {
    }

    //触发提示
    IEnumerator ShowTip(float time, bool isShow)
    {
        // Showing waits the given delay and lights the red effect on Btn_Active only if
        // bshowActive is set; hiding turns it off after the delay.
        if (isShow)
        {
            yield return new WaitForSeconds(time);
            Btn_Active.transform.FindChild("effect_Active_Tip_red").gameObject.SetActive(bshowActive);
        }
        else
        {
            yield return new WaitForSeconds(time);
            Btn_Active.transform.FindChild("effect_Active_Tip_red").gameObject.SetActive(isShow);
        }
    }
    //获取相应按钮坐标
    public Vector3 GetFountBtnPostion(int fountionindex)
    {
        // Returns this window's own local position for any index.
        return this.transform.localPosition;
    }

    public void ShowActiveByState(int type, bool bshow)
    {
    }
    /// <summary>
    /// Shows or hides obj and keeps listActive in step: a newly shown button is placed at slot pos
    /// and inserted at that index, or appended when pos is past the end; a hidden button already in
    /// the list is taken out through DelActiveInList.
    /// </summary>
    private void SetOtherBtnInRight(GameObject obj, bool bshow, int pos)
    {
        GameObject btnsearch = null;
        if (obj == null)
        {
            return;
        }
        obj.SetActive(bshow);
        // Entries are matched by name, so a different object with the same name counts as already
        // present and is not added again.
        btnsearch = checkActive(obj.name);
        if (bshow)
        {
            obj.transform.localScale = Vector3.one;
            if (btnsearch == null)
            {
                obj.transform.localPosition = GetActivePosition(pos);
                // Only pos greater than Count appends; pos equal to Count also lands at the end
                // through Insert.
                if (pos > listActive.Count)
                    listActive.Add(obj);
                else
                    listActive.Insert(pos, obj);
            }
        }
        else
        {
            obj.transform.localScale = Vector3.zero;
            if (btnsearch != null)
            {
                DelActiveInList(btnsearch);
            }
        }
    }

    /// <summary>
    /// Same as the overload above, but a new button is always appended at the next free slot; with
    /// three entries it goes to slot 3, at (-461, -18, 0).
    /// </summary>
    private void SetOtherBtnInRight(GameObject obj, bool bshow)
    {
        GameObject btnsearch = null;
        if (obj == null)
        {
            return;
        }
        obj.SetActive(bshow);
        btnsearch = checkActive(obj.name);
        if (bshow)
        {
            obj.transform.localScale = Vector3.one;
            if (btnsearch == null)
            {
                obj.transform.localPosition = GetActivePosition(listActive.Count);
                listActive.Add(obj);
            }
        }
        else
        {
            obj.transform.localScale = Vector3.zero;
            if (btnsearch != null)
            {
                DelActiveInList(btnsearch);
            }
        }
    }

    /// <summary>
    /// Maps a list index to a four-column grid growing left and down: 82 units per column, 85 per
    /// row. For pos 5, a = 1 and b = 1, giving (-297, -103, 0); pos 0 gives (-215, -18, 0).
    /// </summary>
    private Vector3 GetActivePosition(int pos)
    {
        int a = pos % 4;
        int b = pos / 4;
        Vector3 finalpos = new Vector3(-215 - 82 * a, -18 - 85 * b, 0);
        return finalpos;
    }
    /// <summary>
    /// Destroys and removes every entry whose name starts with Btn_Act_; the others stay.
    /// </summary>
    public void ClearAllTopRight()
    {
        for (int i = 0; i < listActive.Count; i++)
        {
            if (listActive[i] != null && listActive[i].name.StartsWith("Btn_Act_"))
            {
                Destroy(listActive[i]);
                listActive.Remove(listActive[i]);
                // Stepping i back revisits the index that the next entry shifted into after the
                // removal.
                i--;
            }
        }
    }
    /// <summary>
    /// Finds obj by name and moves each later entry one slot back; removing index 2 of five moves
    /// entries 3 and 4 to slots 2 and 3. The entry is then removed by reference, and destroyed only
    /// if its name starts with Btn_Act_.
    /// </summary>
    private void DelActiveInList(GameObject obj)
    {
        int realpos = -1;
        for (int i = 0; i < listActive.Count; i++)
        {
            if (listActive[i].name == obj.name)
            {
                realpos = i;
            }
            if (realpos != -1 && i > realpos)
            {
                int b = i - 1;
                listActive[i].transform.localPosition = GetActivePosition(b);
            }
        }
        if (realpos != -1)
        {
            listActive.Remove(obj);
            if (obj != null && obj.name.StartsWith("Btn_Act_"))
            {
                Destroy(obj);
                
            }
        }
    }

    /// <summary>
    /// Returns the first non-null entry with the given name, or null when none matches.
    /// </summary>
    private GameObject checkActive(string aname)
    {
        for (int i = 0; i < listActive.Count; i++)
        {
            if (listActive[i] != null && listActive[i].name == aname)
            {
                return listActive[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Places entries from index 1 without tweens: on their own slots when the list is expanded,
    /// stacked on slot 0 at zero scale when it is collapsed. Null entries are skipped.
    /// </summary>
    public void ResetTopRightPos()
    {
        Vector3 pos = GetActivePosition(0);
        for (int i = 1; i < listActive.Count; i++)
        {
            if (listActive[i] != null)
            {
                if (bShowBtnlist)
                {
                    listActive[i].transform.localPosition = GetActivePosition(i);
                }
                else
                {
                    listActive[i].transform.localPosition = pos;
                    listActive[i].transform.localScale = Vector3.zero;
                }
            }
        }
    }
    public void ReachEffectFly()
    {

    }

    private void PreSetting()
    {
    }
    /// <summary>
    /// 是否做掉按钮
    /// </summary>
    private void RideMount()
    {

    }
    /// <summary>
    /// 设置机器人信息
    /// </summary>
    public void SetRobotInfo(Player player)
    {
        // Does nothing until InitComponent has cached uiRobotInfo.
        if (uiRobotInfo != null)
        {
            uiRobotInfo.SetRobotInfo(player);
        }
    }

    //显示特殊btn
    public void ShowBtnByType(int type)
    {
        // Makes sure the Function group is visible first; that toggle also re-runs
        // SetFunctionShow, and the requested button is then turned on whatever that pass decided.
        if (!bShowBtn)
            ShowFountion();
        switch (type)
        {
            case 56://区域
                Btn_Zone.SetActive(true);
                break;
            case 19://活动
                Btn_Active.SetActive(true);
                break;
            case 20://pk按钮
                UnitySingleton<UIManager>.Instance.SetPKButtonShow(true);
                break;
        }
        Btn_Grid.repositionNow = true;
    }

    public void FullPackgeTip(bool bo)//强制清理背包
    {
        // Only toggles the button; it starts hidden from InitComponent.
        Btn_FullPackge.SetActive(bo);
    }

    public void ShowMainBtn(bool _bShow)
    {
        ShowMain_Btn.SetActive(_bShow);
    }

    public void SetPlayerHide(bool bhide)
    {
        // Sets the toggle's displayed state only; the shield setting and tip are applied in
        // _Onclick when the toggle is clicked.
        PlayerHide.value = bhide;
    }
}
