using com.game;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.game.proto;

/// <summary>
/// One scene-wide singleton component; because it is a MonoBehaviour it can run coroutines and
/// receives FixedUpdate, and Init is the IManager setup entry that prepares the tip list and the
/// wait overlay pool.
/// </summary>
public class UIManager : UnitySingleton<UIManager>, IManager
{
    /// <summary>
    /// ShowTip type values (TIPS_TYPE as int): Notice is the plain floating tip.
    /// </summary>
    public static class TipType { public const int Notice = (int)TIPS_TYPE.ENOTICE_SYSBASE; }
    /// <summary>
    /// ShowTradeInType pages: UITRADEINFOR is the guild's own info page.
    /// </summary>
    public static class TradeShowType { public const int UITRADEINFOR = 0; }
    
    /// <summary>
    /// 界面是否点中界面阻止层
    /// </summary>
    public bool isshowwindow = false;

    /// <summary>
    /// 是否找寻去愤怒神庙的路
    /// 打不过BOSS 会弹窗
    /// </summary>
    public bool isFindingRoad = false;

    /// <summary>
    /// 当前打开的窗口的类型
    /// </summary>
    public EUIType CurUIType = EUIType.Unknow;
    /// <summary>
    /// 打开窗口时是否需要
    /// </summary>
    private bool needShowAction = false;

    /// <summary>
    /// The single window HideOtherUI treats as current. Opening a window of another type hides this
    /// one, and ClearSList forgets it without hiding it.
    /// </summary>
    private UIWindow sWindow = null;

    /// <summary>
    /// 自动点击
    /// </summary>
    public bool IsAutoClick = false;

    /// <summary>
    /// 选择特效下标
    /// </summary>
    private int selectEffectIndex = 0;
    /// <summary>
    /// 选择对象
    /// </summary>
    private BaseObject selectObjcet = null;



    #region 社交合并
    /// <summary>
    /// Public flag held here for other code to read and write; nothing in this class changes it.
    /// </summary>
    public bool bOpenSocial = false;
    #endregion
    /// <summary>
    /// Root object of the character showcase. ShowCharacter creates it on first use and reuses it
    /// afterwards; its first child is the current model.
    /// </summary>
    private GameObject ObjShow;
    /// <summary>
    /// Wait overlay borrowed from the WaitForServer pool while it is shown, and null while hidden.
    /// _ShowServerWait uses that null state to decide whether to fetch an overlay or return one.
    /// </summary>
    private UIWaitServer objWaitForServer;
    /// <summary>
    /// Becomes true the first time InitMainController runs, so MainUIScene is loaded additively
    /// only once per session of this component.
    /// </summary>
    private bool bInitUIRootMain = false;

    /// <summary>
    /// 加载UI
    /// </summary>
    public bool IsMainScene = false;
    /// <summary>
    /// 记录Icon的状态
    /// </summary>
    public UIMainController uiMainController = null;

    /// <summary>
    /// True from OnChangeScene("LoginScene") until the next scene change or OnEnterMap; every login
    /// forwarding method checks it before touching uiLoginController.
    /// </summary>
    public bool IsLoginScene = false;
    /// <summary>
    /// Found by tag on the UIRoot object when the login scene starts; the reference stays set
    /// afterwards.
    /// </summary>
    public UILoginController uiLoginController = null;

    /// <summary>
    /// 是否加载了登陆界面
    /// </summary>
    public bool IsLoginUI = false;
    /// <summary>
    /// 是否加载了选择pkui
    /// </summary>
    public bool IsChoisePKStateUI = false;

    /// <summary>
    /// Camera on the first child of the active UIRoot, refreshed on entering the login scene or a
    /// map. Tips, the wait overlay and dialogs are parented to it, and most of those paths return
    /// early while it is null.
    /// </summary>
    public Camera uiCamera = null;
    /// <summary>
    /// First child of the current UIRoot, kept only to read the camera from it.
    /// </summary>
    private Transform curUITran = null;

    /// <summary>
    /// 等待弹出的消息队列
    /// </summary>
    private List<TipQuene> tipQueneList = null;

    #region 诅咒复仇之日
    private float t1 = 0.25f;
    private float t2 = 0.75f;
    private float t3 = 1.3f;

    /// <summary>
    /// Vortex timers used by FixedUpdate: maxtime is half the requested duration, showtime counts
    /// the forward spin up to it, waittime is the hold at full spin, and retime counts the reverse
    /// spin down.
    /// </summary>
    public float maxtime = 0;
    public float showtime = 0;
    public float retime = 0;
    public float waittime = 0;
    /// <summary>
    /// Set for one physics tick when the hold ends, so the second ShowBlack call is made exactly
    /// once.
    /// </summary>
    public bool isReplay = false;

    /// <summary>
    /// VortexEffect on the main UI camera, fetched by ShowEffect; FixedUpdate writes its angle and
    /// finally disables it.
    /// </summary>
    private VortexEffect veffect;
    #endregion

    /// <summary>
    /// While true, CreateTip refuses tip type 700270, and the two-argument overload also refuses
    /// 700438.
    /// </summary>
    public bool bShowNetError = false;



    /// <summary>
    /// Shared message tip instance used by every CreatMessageTip overload and by the trade and team
    /// invite tips; _CreateObjTip makes it lazily.
    /// </summary>
    private UIMessageTip messageTip = null;
    /// <summary>
    /// Dialogs instantiated once on first request and then reused by CreateTiedPhone and
    /// CreateChangePass.
    /// </summary>
    private UI_TiedPhone uiTiedPhone = null;
    private UI_ChangePasswrod uiChangePass = null;

    /// <summary>
    /// Guard used by CreatCheckTips: while it is true, no new check tip is shown.
    /// </summary>
    public bool bShowCheckTips = false;
    /// <summary>
    /// Check-tip dialog created on the first CreatCheckTips call and reused afterwards.
    /// </summary>
    private UICheckTips CloneCheckTips = null;

    /// <summary>
    /// Raycast scratch state kept in fields and overwritten by every ClickLayer and CilckInOther
    /// call, so its values are only meaningful right after such a call.
    /// </summary>
    Ray ray;  //屏幕点转换为向量
    RaycastHit[] hits; // 保存射线碰到的物体
    RaycastHit hit;    // 保存射线碰到的物体
    Transform clickTran;    // 射线碰到的物体

    #region 拖动坐骑
    /// <summary>
    /// Vertical distance gathered by DragEvent since DragStartEvent; DragEndEvent asks for the
    /// mount once it reaches 200.
    /// </summary>
    private float moveoffy = 0;
    /// <summary>
    /// True only while a mount drag started in the central screen area with a mount present in
    /// CurMountList; DragEvent and DragEndEvent do nothing otherwise.
    /// </summary>
    private bool hasmount = false;
    /// <summary>
    /// Ground point returned by the last ClickLayer call, used as the walk target.
    /// </summary>
    private Vector3 hitPoint = Vector3.zero;
    /// <summary>
    /// Start and end of a skill-panel drag, each recorded only inside the right-quarter,
    /// upper-two-thirds zone.
    /// </summary>
    private Vector2 startPos = new Vector2(0, 0);
    private Vector2 overPos = new Vector2(0, 0);
    private Vector2 stayPos = new Vector2(0, 0);
    #endregion

    #region UIcheck
    /// <summary>
    /// Previous drag position, so each DragEvent adds only the step made since the event before it.
    /// </summary>
    Vector2 bPos = new Vector2(0, 0);
    #endregion

    /// <summary>
    /// Public flag for other code; this class never reads or writes it.
    /// </summary>
    public bool skillCanTween = true;

    #region 交易技巧
    public bool isAutoTradeTasks = false;
    #endregion

    #region 引导
    public bool IsShowGuide = false;
    /// <summary>
    /// NPC that TouchNPC clicks when a guide finishes. 0 means none, and TouchNPC resets it after
    /// each use.
    /// </summary>
    private long nextNpc = 0;
    #endregion

    #region 技能升级
    /// <summary>
    /// Public skill-upgrade state kept here for other code; this class only holds the values.
    /// </summary>
    public int CanUpSkillID = 0;
    public bool NeedShowSkillUP = false;
    #endregion
    #region 击杀奖励
    /// <summary>
    /// Absolute server time at which the zone ends; ZoneLifeTime converts it to and from a
    /// remaining amount.
    /// </summary>
    private long zoneLifeTime = 0;
    /// <summary>
    /// Plain counter exposed through ZoneMonsterNum without any logic.
    /// </summary>
    private int zoneMonsterNum = 0;
    #endregion

    #region 点选夺宝图提示
    /// <summary>
    /// Open and close sound clips, plus the AudioSource that plays them; PlaySoundShowOrHide loads
    /// and creates them on demand.
    /// </summary>
    private AudioClip uiSoundShow;
    private AudioClip uiSoundHide;
    private AudioSource audioSource;
    #endregion


    /// <summary>
    /// Called when the game session is entered. It starts the NetManager heartbeat and delay
    /// display, runs GameApp.CheckWlane, and arms the first sign-in UI.
    /// </summary>
    public void OnLoginGame()
    {
        NetManager.Instance.StartHeartbeat();
        NetManager.Instance.StartShowDelayTime();
        GameApp.Instance.CheckWlane();
        GameApp.Instance.bFirstShowSignInUI = true;
    }

    /// <summary>
    /// 死亡时隐藏所有已开启ui界面
    /// </summary>
    public void HideAll()
    {
        // The keys are copied first, so a removal from uiList while a window hides (such as
        // through OnHide) cannot disturb enumeration of the Hashtable.
        EUIType[] keys = new EUIType[uiList.Count];
        uiList.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            // The Unknow placeholder is skipped. Every other entry is cast to UIWindow, marked
            // with SetHideState and then hidden.
            if (keys[i] == EUIType.Unknow) continue;
            ((UIWindow)uiList[keys[i]]).SetHideState();
            ((UIWindow)uiList[keys[i]]).Hide();
        }
        keys = null;
    }
    /// <summary>
    /// 去除npc对话界面,剧情引导不隐藏
    /// </summary>
    public void HideNotGuide()
    {
        // Same snapshot approach as HideAll, but NPC talk windows are kept open, and Hide is
        // called without SetHideState first.
        EUIType[] keys = new EUIType[uiList.Count];
        uiList.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            switch (keys[i])
            {
                case EUIType.Unknow:
                case EUIType.UINPCTalk:
                    continue;
            }
            ((UIWindow)uiList[keys[i]]).Hide();
        }
        keys = null;
    }

    /// <summary>
    /// 隐藏其他界面
    /// </summary>
    /// <param name="ui"></param>
    public void HideOtherUI(UIWindow ui)
    {
        // The previous window is hidden only when one is recorded and its type differs; reopening
        // the same type just replaces the reference.
        if (sWindow != null && sWindow.GetUIType() != ui.GetUIType())
        {
            // Opening an NPC talk window also closes any UICheckInfo window and removes that entry
            // from uiList directly, without waiting for OnHide.
            if (ui.GetUIType() == EUIType.UINPCTalk)
            {
                if (uiList.Contains(EUIType.UICheckInfo))
                {
                    ((UIWindow)uiList[EUIType.UICheckInfo]).Hide();
                    uiList.Remove(EUIType.UICheckInfo);
                }
            }
            sWindow.Hide();
        }
        // The new window becomes current even when nothing had to be hidden.
        sWindow = ui;
    }

    /// <summary>
    /// Forgets the current window without hiding it, so the next HideOtherUI call has nothing to
    /// hide.
    /// </summary>
    public void ClearSList()
    {
        sWindow = null;
    }
    /// <summary>
    /// Records a window that has just been shown under its type, replacing any earlier entry of the
    /// same type, and adjusts the depth of NPC talk windows.
    /// </summary>
    public void OnShow(UIWindow ui, EUIType type)
    {
        switch (type)
        {
            // An NPC talk window itself is placed at local z 200.
            case EUIType.UINPCTalk:
                ui.transform.localPosition = new Vector3(ui.transform.localPosition.x, ui.transform.localPosition.y, 200);
                break;
            default:
                // Any other window pushes an open NPC talk window to local z 800, so the talk
                // window and the new window sit at different depths.
                if (uiList.Contains(EUIType.UINPCTalk))
                {
                    Vector3 pos = ((UIWindow)uiList[EUIType.UINPCTalk]).transform.localPosition;
                    ((UIWindow)uiList[EUIType.UINPCTalk]).transform.localPosition = new Vector3(pos.x, pos.y, 800);
                }
                break;
        }
        uiList[type] = ui;
    }
    /// <summary>
    /// Removes the entry of a hidden window; a type that is not tracked is ignored.
    /// </summary>
    public void OnHide(EUIType type)
    {
        if (uiList.Contains(type))
        {
            uiList.Remove(type);
        }
    }

    /// <summary>
    /// Treats the list as empty when it has no entries or only the Unknow placeholder. For example
    /// {Unknow} gives true, {UIMail} gives false, and {Unknow, UINPCTalk} gives false.
    /// </summary>
    public bool UiListEmpty()
    {
        if (uiList.Count == 1)
        {
            if (uiList.ContainsKey(EUIType.Unknow))
            {
                return true;
            }
            else
                return false;
        }
        else if (uiList.Count == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Forgets every tracked window without hiding any of them; OnEnterMap calls it while
    /// rebuilding the main UI.
    /// </summary>
    private void ClearUIList()
    {
        uiList.Clear();
    }

    /// <summary>
    /// Open windows keyed by EUIType, with UIWindow values. OnShow adds entries, OnHide and
    /// HideOtherUI remove them, and the Hide methods walk through them.
    /// </summary>
    private Hashtable uiList = new Hashtable();

    /// <summary>
    /// Setting a non-null target also closes the auto-fight menu button if it is showing, which
    /// requires uiMainController to be set. Setting null only clears the field; markers and the
    /// head panel are handled by OnSelectObject and CancelSelectObject.
    /// </summary>
    public BaseObject SelectObject
    { get { return selectObjcet; } set { selectObjcet = value; if (selectObjcet != null && uiMainController.GetMenBtnState()) { uiMainController.MenBtnShow(false); } } }

    /// <summary>
    /// 关掉自动战斗菜单
    /// </summary>
    public void CloseMenBtn()
    {
        // Needs uiMainController to be set, because nothing here checks the scene or null.
        if (uiMainController.GetMenBtnState())
        {
            uiMainController.MenBtnShow(false);
        }
    }

    /// <summary>
    /// 设置选择特效下标
    /// </summary>
    /// <param name="index"></param>
    public void SetSelectEffect(int index)
    {
        // Only stores the index; the effect itself is created by other code.
        selectEffectIndex = index;
    }
    /// <summary>
    /// Public list held for other code; nothing in this class touches it.
    /// </summary>
    public List<Goods> ShowDrugGoods = new List<Goods>();
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    public bool Init()
    {
        // Must run before any tip is requested, because every CreatMessageTip overload, DelTip and
        // haveTip use this list.
        tipQueneList = new List<TipQuene>();
        ///创建器ui
        UnitySingleton<PoolManager>.Instance.CreatePool("WaitForServer", Resources.Load("WaitForServer") as GameObject, 1, false);
        // Init always reports success.
        return true;
    }
    /// <summary>
    /// Calls the controller directly, so uiMainController must already be set.
    /// </summary>
    public void CloseMapUI()
    {
        uiMainController.CloseMapUI();
    }
    /// <summary>
    /// Drops every queued tip, including the head entry that stands for the tip on screen, but
    /// leaves the shared tip object as it is.
    /// </summary>
    public void clearTipList()
    {
        tipQueneList.Clear();
    }
    /// <summary>
    /// True while a tip is showing or waiting, because the head of the list is the tip currently on
    /// screen.
    /// </summary>
    public bool haveTip()
    {
        return tipQueneList.Count != 0;
    }
    /// <summary>
    /// 切换展示模型
    /// </summary>
    public void ChangeModel()
    {
        // Does nothing until a login controller has been found.
        if (uiLoginController != null)
            uiLoginController.ChangeModel();
    }

    /// <summary>
    /// Scales the showcase root by Helper.GetStature for the given stature byte; it does nothing
    /// before a showcase exists.
    /// </summary>
    public void ChangeModelScale(byte stature)
    {
        if (ObjShow != null)
            ObjShow.transform.localScale = MySingleton<Helper>.Instance.GetStature(stature);
    }
    /// <summary>
    /// Returns UINULL outside a map scene, so callers never reach a missing controller.
    /// </summary>
    public MainMenuType getCurOpenUI()
    {
        if (IsMainScene)
        {
            return uiMainController.getCurOpenUI();
        }
        else
            return MainMenuType.UINULL;
    }
    /// <summary>
    /// Returns null outside a map scene; callers must handle null.
    /// </summary>
    public UIChat GetUIChat()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIChat();
        }
        return null;
    }

    /// <summary>
    /// False outside a map scene.
    /// </summary>
    public bool GetUIRideIsOpen()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIRideIsOpen();
        }

        return false;
    }
    public void ReShowQuest()
    {
        if (IsMainScene)
        {
            uiMainController.ReShowQuest();
        }
    }

    /// <summary>
    /// 自定义切换人物模型
    /// </summary>
    /// <param name="pd"></param>
    /// <param name="needShow"></param>
    public void ChangeModel(PlayerDisplay pd, bool needShow)
    {
        // Records needShow, then rebuilds the showcase through ShowCharacter.
        needShowAction = needShow;
        ShowCharacter(pd);
    }

    /// <summary>
    /// 自定义切换人物模型
    /// </summary>
    /// <param name="pd"></param>
    public void ChangeModel(PlayerDisplay pd)
    {
        ChangeModel(pd, false);
    }

    /// <summary>
    /// 展示人物模型
    /// </summary>
    /// <param name="pd"></param>
    public void ShowCharacter(PlayerDisplay pd)
    {
        // CONST.SHOW_POS is the world position used only when no scene object named Creat is
        // found.
        ShowCharacter(pd, CONST.SHOW_POS);
    }

    /// <summary>
    /// Sends the current showcase model back to its pool but keeps the ObjShow root for reuse.
    /// </summary>
    public void DestroyCharacter()
    {
        if (ObjShow != null)
        {
            BcakRoleModel(ObjShow);
        }
    }

    private void ShowCharacter(PlayerDisplay pd, Vector3 pos)
    {
        // StopAllCoroutines stops every coroutine running on this component, not only earlier
        // showcase loads, so an older ShowCharacter cannot finish after this one.
        StopAllCoroutines();
        // The model is built from Equipment.MaxEquip for the occupation, with the intro animation
        // enabled.
        StartCoroutine(ShowCharacter(Equipment.MaxEquip(pd.Occupation), pd, pos, true));
    }

    /// <summary>
    /// Swaps the model under any holder object: the old child goes back to its pool, the holder is
    /// emptied, and the new model is loaded for the player's model ID and occupation.
    /// </summary>
    public IEnumerator ShowUICharacter(Equipment equip, PlayerDisplay pd, GameObject Obj)
    {
        BcakRoleModel(Obj);
        // DetachChildren empties the holder at once, so GetChild(0) after the load refers to the
        // new model rather than the one just released.
        Obj.transform.DetachChildren();
        // When MagcIndex is 0, the weapon slot ID is passed to GetChaterModel; any other MagcIndex
        // is passed in its place.
        if (equip.MagcIndex == 0)
        {
            yield return StartCoroutine(EquipAssetsManager.Instance.GetChaterModel(pd.ModelId, pd.Occupation, equip.CharEuipID[(int)EQUIPSEAT.ES_WEAPON], Obj));
        }
        else
        {
            yield return StartCoroutine(EquipAssetsManager.Instance.GetChaterModel(pd.ModelId, pd.Occupation, equip.MagcIndex, Obj));
        }
        // Setup is skipped when the holder was destroyed or deactivated while the model was
        // loading.
        if (Obj != null)
        {
            if (Obj.activeSelf)
            {
                GameObject ChildObj = Obj.transform.GetChild(0).gameObject;
                if (ChildObj != null)
                {
                    // An AnimatorController is added only when the model does not carry one yet,
                    // so a reused pooled model keeps its existing component.
                    if (ChildObj.GetComponent<AnimatorController>() == null)
                    {
                        ChildObj.AddComponent<AnimatorController>();
                    }

                    ChildObj.SetActive(true);
                }
                // In the login scene the model is handed to the login controller for spinning;
                // elsewhere its transform is reset to the origin with unit scale.
                if (IsLoginScene)
                {
                    uiLoginController.SetSpinTransform(ChildObj.transform);
                }
                else
                {
                    ChildObj.transform.localPosition = Vector3.zero;
                    ChildObj.transform.localScale = Vector3.one;
                    // The components (0,180,0,0) have w 0 and an axis along Y, which as a rotation
                    // is a half turn about Y.
                    ChildObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
                }
                // The weapon ID stays 0 when equip is null and is passed with the occupation to
                // ChangeAnimator.
                long weapon = 0;
                if (equip != null)
                {
                    weapon = equip.CharEuipID[(int)EQUIPSEAT.ES_WEAPON];
                }
                ChildObj.GetComponent<AnimatorController>().Init(ChildObj);
                ChildObj.GetComponent<AnimatorController>().ChangeAnimator((byte)pd.Occupation, weapon);
                ModelPos npos = Obj.transform.GetComponent<ModelPos>();
            }
        }
        yield break;
    }

    /// <summary>
    /// Releases the first child of Obj. Its weapon, shield and effects are released first, then the
    /// child goes back to the pool named by the first 9 characters of its name. For example, a
    /// child whose name has 16 characters returns to the pool keyed by its first 9; a name of 9
    /// characters or fewer is destroyed and logged instead.
    /// </summary>
    private void BcakRoleModel(GameObject Obj)
    {
        // An empty holder needs nothing released.
        if (Obj.transform.childCount > 0)
        {
            string oldname = Obj.transform.GetChild(0).name;
            if (oldname.Length > 9)
            {

                BackWeapen(Obj.transform.GetChild(0).transform);
                oldname = oldname.Substring(0, 9);
                UnitySingleton<PoolManager>.Instance.BackPool(oldname, Obj.transform.GetChild(0).gameObject);
            }
            else
            {
                Object.Destroy(Obj.transform.GetChild(0).gameObject);
                Helper.LogError("美术模型名称不对 " + Obj.transform.GetChild(0).name);
            }
        }
    }

    /// <summary>
    /// 释放武器
    /// </summary>
    /// <param name="_tran"></param>
    private void BackWeapen(Transform _tran)
    {
        // Weapon and shield hang under fixed bone paths. Each attached child returns to the pool
        // keyed by its full name, or is destroyed and logged when the name is empty.
        Transform weapen = _tran.Find("Bip001/Bip001_Prop1");
        string name;
        if (weapen != null && weapen.childCount > 0)
        {
            name = weapen.GetChild(0).gameObject.name;
            if (name.Length > 0)
                UnitySingleton<PoolManager>.Instance.BackPool(name, weapen.GetChild(0).gameObject);
            else
            {
                Helper.LogError("武器模型命名错误 " + name);
                Object.Destroy(weapen.GetChild(0).gameObject);
            }
        }
        Transform shield = _tran.Find("Bip001/Bip001_Prop2");
        if (shield != null && shield.childCount > 0)
        {
            string shieldName = shield.GetChild(0).gameObject.name;
            if (shieldName.Length > 0)
                UnitySingleton<PoolManager>.Instance.BackPool(shieldName, shield.GetChild(0).gameObject);
            else
            {
                Helper.LogError("盾牌模型命名错误 " + shieldName);
                Object.Destroy(shield.GetChild(0).gameObject);
            }
        }
        // Effects on the model are cleared after the props.
        BackEffect(_tran);
    }
    /// <summary>
    /// 释放人物身上的特效
    /// </summary>
    /// <param name="_tran"></param>
    private void BackEffect(Transform _tran)
    {
        // Effect children under the Down and Up anchors are destroyed, not pooled.
        Transform tran = _tran.Find("Down");
        if (tran != null && tran.childCount > 0)
        {
            for (int i = 0; i < tran.childCount; i++)
            {
                Object.Destroy(tran.GetChild(i).gameObject);
            }
            // Destroy takes effect only at the end of the frame, so detaching takes the children
            // out of the hierarchy now and leaves the anchor empty for anything added in the same
            // frame.
            tran.DetachChildren();
        }
        tran = _tran.Find("Up");
        if (tran != null && tran.childCount > 0)
        {
            for (int i = 0; i < tran.childCount; i++)
            {
                Object.Destroy(tran.GetChild(i).gameObject);
            }
            tran.DetachChildren();
        }
    }

    /// <summary>
    /// Forwarders in this group check only that the controller exists, not IsMainScene.
    /// </summary>
    public void ShowMountCollectUI()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowMountCollectUI();
        }
    }

    public void GroupIsActivedWhenBtnClick(int id)
    {
        if (uiMainController != null)
        {
            uiMainController.GroupIsActivedWhenBtnClick(id);
        }
    }

    /// <summary>
    /// Returns the controller's answer, or false when there is no controller.
    /// </summary>
    public bool OpenMountCollect()
    {
        if (uiMainController != null)
        {
            if (uiMainController.OpenMountCollect() == true)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Variant that takes occupation, model ID and weapon ID directly. It shows the wait overlay
    /// for the whole load and hides it at the end. Unlike the Equipment overload, it sets up the
    /// model even if the holder is inactive, and it does not initialise the animator set.
    /// </summary>
    public IEnumerator ShowUICharacter(int occ,int modelid, GameObject Obj, long wpnID)
    {

        ShowServerWait(true);
        BcakRoleModel(Obj);
        // Emptied before loading for the same reason as in the Equipment overload.
        Obj.transform.DetachChildren();

        yield return StartCoroutine(EquipAssetsManager.Instance.GetChaterModel(modelid, occ, wpnID, Obj));

        // Assumes the load left a child under Obj.
        GameObject ChildObj = Obj.transform.GetChild(0).gameObject;
        if (ChildObj != null)
        {
            if (ChildObj.GetComponent<AnimatorController>() == null)
            {
                ChildObj.AddComponent<AnimatorController>();
            }

            ChildObj.SetActive(true);
        }
        if (IsLoginScene)
        {
            uiLoginController.SetSpinTransform(ChildObj.transform);
        }
        else
        {
            ChildObj.transform.localPosition = Vector3.zero;

            ChildObj.transform.localScale = Vector3.one;
            ChildObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
        }
        ShowServerWait(false);
        yield break;
    }
    /// <summary>
    /// Builds the showcase character. It reuses or creates ObjShow, places it, loads the model, and
    /// sets up the show animator; when bCreate is true it then plays an occupation-specific intro
    /// with its effect, waits for it, and loops action 1001.
    /// </summary>
    public IEnumerator ShowCharacter(Equipment equip, PlayerDisplay pd, Vector3 pos, bool bCreate = true)
    {
        // An existing root is emptied (model pooled, children detached) before reuse, so the new
        // model becomes child 0.
        if (ObjShow != null)
        {
            BcakRoleModel(ObjShow);
            ObjShow.transform.DetachChildren();
        }
        else
        {
            ObjShow = new GameObject();
        }
        ObjShow.name = "Player";
        // If a scene object named Creat exists, the root goes under its rolebg/changjing child at
        // scale 1.2; otherwise it has no parent and stands at pos.
        GameObject ObjSelcectCharacter = GameObject.Find("Creat");
        if (ObjSelcectCharacter != null)
        {
            ObjShow.transform.parent = ObjSelcectCharacter.transform.FindChild("rolebg/changjing");
            ObjShow.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            ObjShow.transform.localPosition = Vector3.zero;
        }
        else
        {
            ObjShow.transform.parent = null;
            ObjShow.transform.localPosition = pos;
        }
        // Same MagcIndex rule as in ShowUICharacter: 0 sends the weapon slot ID, any other value
        // is sent instead.
        if (equip.MagcIndex == 0)
        {
            yield return StartCoroutine(EquipAssetsManager.Instance.GetChaterModel(pd.ModelId, pd.Occupation, equip.CharEuipID[(int)EQUIPSEAT.ES_WEAPON], ObjShow));
        }
        else
        {
            yield return StartCoroutine(EquipAssetsManager.Instance.GetChaterModel(pd.ModelId, pd.Occupation, equip.MagcIndex, ObjShow));
        }
        // The freshly loaded model is the root's only child after the detach above.
        GameObject playerObj = ObjShow.transform.GetChild(0).gameObject;
        playerObj.transform.localScale = Vector3.one;
        playerObj.transform.localPosition = Vector3.zero;
        if (playerObj.GetComponent<AnimatorController>() == null)
        {
            playerObj.AddComponent<AnimatorController>();
        }
        playerObj.SetActive(true);

        playerObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
        if (IsLoginScene)
        {
            uiLoginController.SetSpinTransform(playerObj.transform);
        }
        long weapon = 0;
        if (equip != null)
        {
            weapon = equip.CharEuipID[(int)EQUIPSEAT.ES_WEAPON];
        }
        // ChangeAnimatorToShow is used here instead of ChangeAnimator, and gets the same
        // occupation and weapon pair.
        AnimatorController an = playerObj.GetComponent<AnimatorController>();
        an.Init(playerObj);
        an.ChangeAnimatorToShow((byte)pd.Occupation, weapon);
        // Each occupation has its own action, effect key and wait: 1 waits 1.4 s, 2 waits 1.167 s,
        // 3 waits 1.067 s, 5 waits 3 s and 4 waits 2 s, with occupation 4 passing effect key 6.
        // Effects run in their own coroutines. After the wait, or at once for any other
        // occupation, action 1001 loops.
        if (bCreate)
        {
            if (pd.Occupation == 1)
            {
                an.Play(ACTION_ID.CREATE);
                StartCoroutine(ShowChacterEffect(1, playerObj.transform));
                yield return new WaitForSeconds(1.4f); //调整时间
            }
            if (pd.Occupation == 2)
            {
                an.Play(ACTION_ID.ATTACK_1);
                StartCoroutine(ShowChacterEffect(2, playerObj.transform));
                yield return new WaitForSeconds(1.167f); //调整时间
            }
            if (pd.Occupation == 3)
            {
                an.Play(ACTION_ID.ATTACK_3);
                StartCoroutine(ShowChacterEffect(3, playerObj.transform));
                yield return new WaitForSeconds(1.067f); //调整时间
            }
            if (pd.Occupation == 5)
            {
                an.PlayLoop(7);
                StartCoroutine(ShowChacterEffect(5, playerObj.transform));
                yield return new WaitForSeconds(3f); //调整时间

            }
            if (pd.Occupation == 4)
            {
                an.PlayLoop(ACTION_ID.ATTACK_3);
                StartCoroutine(ShowChacterEffect(6, playerObj.transform));
                yield return new WaitForSeconds(2f); //调整时间
            }
            an.PlayLoop(1001);
        }
        yield break;
    }

    /// <summary>
    /// Plays intro effects on the model's Up or Down anchor according to the occupation key, each
    /// through EffectManager.PlayerEffect with a 10 s lifetime. A key that matches no listed
    /// occupation plays nothing.
    /// </summary>
    private IEnumerator ShowChacterEffect(byte occ, Transform transRoot)
    {
        if (transRoot == null)
        {
            yield break;
        }
        switch ((EOCCUPATION)occ)
        {
            case EOCCUPATION.OC_BERSERKER://战神
                if (transRoot.gameObject.activeSelf && transRoot != null)
                {
                    StartCoroutine(EffectManager.Instance.PlayerEffect(235, transRoot.FindChild("Up"), 10f, false, Quaternion.identity, null, 0f, null, 0, 0, 1));
                }
                break;
            // The second effect follows 0.15 s later, and the root is checked again after the wait
            // because the model may have been removed in between.
            case EOCCUPATION.OC_ASSASSIN://狂武
                if (transRoot.gameObject.activeSelf && transRoot != null)
                {
                    StartCoroutine(EffectManager.Instance.PlayerEffect(225, transRoot.FindChild("Down"), 10f, false, Quaternion.identity, null, 0f, null, 0, 0, 1));
                }
                yield return new WaitForSeconds(0.15f);

                if (transRoot != null && transRoot.gameObject.activeSelf)
                {
                    StartCoroutine(EffectManager.Instance.PlayerEffect(227, transRoot.FindChild("Down"), 10f, false, Quaternion.identity, null, 0f, null, 0, 0, 1));
                }
                break;
            // Waits 1 s before the effect and checks that the root still exists after the wait.
            case EOCCUPATION.OC_MAGE://元素
                if (transRoot.gameObject.activeSelf)
                {
                    yield return new WaitForSeconds(1f);
                    if (transRoot != null)
                    {
                        StartCoroutine(EffectManager.Instance.PlayerEffect(159, transRoot.FindChild("Down"), 10f, false, Quaternion.identity, null, 0f, null, 0, 0, 1));
                    }
                }
                break;
            case EOCCUPATION.OC_MADWARRIOR://狂战士
                if (transRoot.gameObject.activeSelf && transRoot != null)
                {
                    StartCoroutine(EffectManager.Instance.PlayerEffect(286, transRoot.FindChild("Down"), 10f, false, Quaternion.identity, null, 0f, null, 0, 0, 1));
                }
                break;
            case EOCCUPATION.OC_SHAMAN://通灵法師
                if (transRoot.gameObject.activeSelf && transRoot != null)
                {
                    StartCoroutine(EffectManager.Instance.PlayerEffect(286, transRoot.FindChild("Down"), 10f, false, Quaternion.identity, null, 0f, null, 0, 0, 1));
                }
                break;
        }
    }

    /// <summary>
    /// The first call loads MainUIScene additively in the background. Later calls, with the main UI
    /// already loaded, only hide every tracked window.
    /// </summary>
    public void InitMainController()
    {
        if (bInitUIRootMain)
        {
            UnitySingleton<UIManager>.Instance.HideAll();
        }
        else
        {
            bInitUIRootMain = true;
            Application.LoadLevelAdditiveAsync("MainUIScene");
        }
    }

    /// <summary>
    /// Deactivates the main UI object; OnEnterMap activates it again.
    /// </summary>
    public void HideMainController()
    {
        if (uiMainController != null)
        {
            uiMainController.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 展示一个特殊的效果(type 1.旋转0-180度)
    /// </summary>
    /// <param name="nTime"></param>
    /// <param name="type"></param>
    public void ShowEffect(float nTime, int type)
    {
        // Only type 1 is handled. It enables the camera VortexEffect and starts the FixedUpdate
        // sequence with maxtime set to half of nTime, because the spin runs forward and then back.
        // For example, nTime 3 gives 1.5 s forward, a 0.5 s hold, and 1.5 s back.
        int index = type;
        switch (index)
        {
            case 1:
                // The camera is looked up by the child name Camera under the main controller on
                // every call.
                veffect = uiMainController.transform.FindChild("Camera").GetComponent<VortexEffect>();
                veffect.enabled = true;
                maxtime = nTime / 2f;
                showtime = 0;
                retime = 0;
                waittime = 0;
                isReplay = false;
                // The white overlay is started for the same forward duration.
                uiMainController.ShowWhite(maxtime, false);
                break;
        }
    }
    /// <summary>
    /// Drives the vortex in phases, one step per physics tick: a forward spin from 0 toward 1080
    /// degrees over maxtime, a 0.5 s hold once past 1079 degrees, a one-time ShowBlack, then a
    /// reverse spin back to 0, after which the effect is disabled. Before any effect, maxtime and
    /// showtime are both 0, so no phase runs.
    /// </summary>
    void FixedUpdate()
    {
        if (showtime < maxtime)
        {
            showtime += Time.fixedDeltaTime;
            // Angle is proportional to elapsed time; for example, maxtime 1.5 and showtime 0.75
            // give 540 degrees.
            veffect.angle = (showtime / maxtime) * 1080f;
            if (veffect.angle > 1079)
            {
                // Crossing 1079 degrees starts the 0.5 s hold and blacks the screen.
                waittime = 0.5f;
                uiMainController.ShowBlack();
            }
        }
        if (waittime > 0)
        {
            waittime -= Time.fixedDeltaTime;
            // When the hold runs out, the reverse phase starts from the full maxtime.
            if (waittime < 0)
            {
                retime = maxtime;
                isReplay = true;
            }
        }
        if (isReplay)
        {
            // Second black overlay, lasting as long as the reverse spin.
            uiMainController.ShowBlack(maxtime, false);
            isReplay = false;

        }

        if (retime > 0)
        {
            retime -= Time.fixedDeltaTime;
            // The angle falls from 1080 toward 0 as retime runs out. It only goes negative on the
            // tick where retime passes 0, and that tick disables the effect.
            veffect.angle = (retime / maxtime) * 1080f;
            if (veffect.angle < 0)
            {
                veffect.enabled = false;

            }
        }
    }

    #region 一些UI相关的事件
    /// <summary>
    /// 更换场景时
    /// </summary>
    /// <param name="curScene"></param>
    public void OnChangeScene(string curScene)
    {
        // Guide state is reset before the scene flags change, so ClearGuide still sees the old
        // IsMainScene when deciding whether to hide the guide button.
        UnitySingleton<UIManager>.Instance.ClearGuide();
        // In the login scene the UIRoot-tagged object holds the login controller, and its first
        // child supplies uiCamera.
        if (curScene == "LoginScene")
        {
            uiLoginController = GameObject.FindGameObjectWithTag("UIRoot").GetComponent<UILoginController>();
            curUITran = uiLoginController.transform.GetChild(0);
            if (curUITran != null)
            {
                uiCamera = curUITran.GetComponent<Camera>();
            }
            IsMainScene = false;
            IsLoginScene = true;
        }
        else if (curScene.StartsWith("map"))
        {
            // Any scene whose name starts with map counts as a main scene; every other name clears
            // both flags.
            IsMainScene = true;
            IsLoginScene = false;
        }
        else
        {
            IsMainScene = false;
            IsLoginScene = false;
        }
    }

    /// <summary>
    /// 进入地图时（进入副本一定是地图到地图）
    /// </summary>
    public void OnEnterMap()
    {

        // The controller is looked up on the UIRoot-tagged object only while the field is null;
        // the same instance is then reused across maps.
        if (uiMainController == null)
        {
            uiMainController = GameObject.FindGameObjectWithTag("UIRoot").GetComponent<UIMainController>();
        }
        if (uiMainController != null)
        {
            // Forgets tracked windows, reactivates and reinitialises the main UI, then takes
            // uiCamera from its first child.
            ClearUIList();
            uiMainController.gameObject.SetActive(true);
            uiMainController.InitCompnent();
            uiMainController.InitMainScene();
            curUITran = uiMainController.transform.GetChild(0);
            if (curUITran != null)
            {
                uiCamera = curUITran.GetComponent<Camera>();
            }
            // The controller is told the scene type before any mining-specific setup.
            uiMainController.SetSceneType(SceneManager.Instance.CurSceneType);
            // In the mining scene, the remaining-count display is set from MiningConfig.Num.
            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
            {
                UIMiningResidue residue = GetMiningResidue();
                residue.ChangeResidue(MiningConfig.Num);
            }
        }
        // The flags are set even when no controller was found.
        IsMainScene = true;
        IsLoginScene = false;
    }

    /// <summary>
    /// 显示登录界面
    /// </summary>
    public void EnterGame(int _type)
    {
        // The value passed to ShowByType is the login controller's page index.
        if (IsLoginScene)
        {
            uiLoginController.ShowByType(_type);
        }
    }

    /// <summary>
    /// 得到当前登录界面的值
    /// </summary>
    public int GetCurShowType()
    {
        // Returns 0 outside the login scene.
        if (IsLoginScene)
        {
            return uiLoginController.GetCurShowType();
        }
        return 0;
    }
    /// <summary>
    /// 根据类型显示界面
    /// </summary>
    /// <param name="type"></param>
    public void ShowLoginUIByType(int type)
    {
        if (IsLoginScene)
        {
            uiLoginController.ShowByType(type);

        }
    }

    /// <summary>
    /// 从注册界面跳回登陆界面
    /// </summary>
    public void SetLoginIDByRegister()
    {
        if (IsLoginScene)
        {
            // Fills the login form from the registration data, then switches to page 0.
            uiLoginController.uiLogin.SetLoginOnRegister();
            uiLoginController.ShowByType(0);
        }
    }

    /// <summary>
    /// 增加登录界面键盘输入
    /// </summary>
    public void AddLoginKey(bool bLogin = false)
    {
        if (IsLoginScene)
        {
            // bLogin is passed through unchanged; nothing happens outside the login scene.
            uiLoginController.uiLogin.AddGameKey(bLogin);
        }
    }

    public void SetReristerByObsarix(string iname, string ipassward)
    {
        // Checks only that a login controller exists, not the scene flag.
        if (uiLoginController != null)
        {
            uiLoginController.SetReristerByObsarix(iname, ipassward);
        }
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    public void CreateRole()
    {
        if (IsLoginScene)
        {
            // Page 3 of the login controller.
            uiLoginController.ShowByType(3);
        }
    }

    /// <summary>
    /// 创建角色数据
    /// </summary>
    public void CreateRoleToServer()
    {
        if (IsLoginScene)
        {
            // Sends the role data through the creation page's CreateRole.
            uiLoginController.uiCreat.CreateRole();
        }
    }
    /// <summary>
    /// 显示服务器列表
    /// </summary>
    public void ShowServer()
    {
        if (IsLoginScene)
        {
            // Page 1 of the login controller.
            uiLoginController.ShowByType(1);
        }
    }
    /// <summary>
    /// 退出到登陆界面
    /// </summary>
    public void ShowLogin()
    {
        // Always page 7.
        int i = 0;
        i = 7;
        if (IsLoginScene)
        {
            uiLoginController.ShowByType(i);
        }
    }

    /// <summary>
    /// SDK回调 SDK 登录回调函数
    /// </summary>
    public void SDKLoginCallBack(string callbackInfo)
    {
        // Shows the wait overlay before handing the SDK result to the login controller, then
        // clears KYChangeSubToken. Nothing happens outside the login scene.
        if (IsLoginScene)
        {
            UnitySingleton<UIManager>.Instance.ShowServerWait(true);
            uiLoginController.SDKLoginCallBack(callbackInfo);
            UnitySingleton<AllSDKManager>.Instance.KYChangeSubToken = string.Empty;
        }
    }
    /// <summary>
    /// 得到摇杆移动方向
    /// </summary>
    /// <returns></returns>
    public Vector3 GetMoveDir()
    {
        // Vector3.zero outside a map scene, so callers see no joystick input.
        if (IsMainScene)
        {
            return uiMainController.GetMovDir();
        }
        return Vector3.zero;
    }

    /// <summary>
    /// 显示地图怪物名字
    /// </summary>
    /// <param name="name"></param>
    public void ShowMapTip(string name)
    {
        if (IsMainScene)
        {
            uiMainController.ShowMapName(name);
        }
    }
    public void CloseUIMain()
    {
        if (IsMainScene)
        {
            uiMainController.CloseUIMain();
        }
    }

    /// <summary>
    /// Checks only that the controller exists.
    /// </summary>
    public void SendBuildLv(int lv)
    {
        if (uiMainController != null)
        {
            uiMainController.SendBuildLv(lv);
        }
    }

    /// <summary>
    /// 展示等级奖励小手
    /// </summary>
    public void ShowLevelFiger()
    {
        if (IsMainScene)
        {
            uiMainController.ShowLevelFiger();
        }
    }

    public void SetMountIcon()
    {
        if (IsMainScene)
        {
            uiMainController.SetMountIcon();
        }
    }

    public void PresigeteFunctionManager()
    {
        if (uiMainController != null)
        {
            // The controller's coroutine runs on this component, so a StopAllCoroutines call here,
            // as made by ShowCharacter, also stops it.
            StartCoroutine(uiMainController.PresigeteFunctionManager1());
        }
    }

    public void Btn_KingBroadFunctionManager()
    {
        if (uiMainController != null)
        {
            StartCoroutine(uiMainController.Btn_KingBroadFunctionManager1());
        }
    }

    #region 进度条
    /// <summary>
    /// 显示进度条
    /// </summary>
    public void ShowProgressbar(float showtime, int strid, int times, bool bshowarms)
    {
        if (IsMainScene)
        {
            // All four arguments go straight through to the controller.
            uiMainController.ShowProgressBar(showtime, strid, times, bshowarms);
        }
    }

    /// <summary>
    /// 隐藏进度条
    /// </summary>
    public void HideProgressbar()
    {
        if (IsMainScene)
        {
            uiMainController.HideProgressbar();
        }
    }
    #endregion

    #endregion
    public void ShowUIBlackEnd()
    {
        // Main-scene forwarders like this one do nothing on the login screen or in non-map scenes.
        if (IsMainScene)
        {
            uiMainController.ShowUIBlackEnd();
        }
    }


    #region 引导表
    /// <summary>
    /// Guide flags read by other code; ClearGuide restores all four to true.
    /// </summary>
    public bool AutoOpenNPC = true;
    public bool AutoMoveNPC = true;
    public bool AutoUseSkill = true;
    public bool bCanMoveGuide = true;
    #endregion

    /// <summary>
    /// Checks the controller rather than the scene, so it can return the panel outside map scenes
    /// once a controller was found.
    /// </summary>
    public UILevelLimit GetLevelLimit()
    {
        if (uiMainController != null)
        {
            return uiMainController.GetLevelLimit();
        }
        return null;
    }




    #region 交易同行
    /// <summary>
    /// 交易设置
    /// </summary>
    /// <param name="creatM"></param>
    public void OpenCreateTrade(TradeCreateNeed creatM)
    {
        // Trade forwarders act only in a map scene while the trade window's showWindow is true, so
        // updates meant for a closed trade window are not applied.
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeList().OpenCreate(creatM);
        }
    }

    /// <summary>
    /// Trade page that ShowTrade opens.
    /// </summary>
    public int CurType = (int)EUITEAD_TYPE.EUITEAD_JOINTRADE;




    public void ShowInviteList(TradeRecommendList inviteList)
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().ShowInviteList(inviteList);
        }
    }
    public void UpdateTradeDeedForGod()
    {
        // Unity's object truth test: false when the controller is missing or destroyed.
        if (uiMainController)
        {
            uiMainController.UpdateTradeDeedForGod();
        }

    }

    /// <summary>
    /// 设置受到的邀请信息
    /// </summary>
    /// <param name="info"></param>
    public void SetTradeInvite(InviteInformation info)
    {
        // Invite data reaches the controller only in a map scene.
        if (IsMainScene)
        {
            uiMainController.SetTradeInvite(info); ;
        }
    }

    public void ShowTradeInvite(bool show)
    {
        if (IsMainScene)
        {
            uiMainController.ShowTradeInvite(show);
        }
    }

    public void UpdateTradeList()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeList().UpdateTradeList();
        }
    }

    /// <summary>
    /// 显示公会人数变化效果
    /// </summary>
    public void JoinGuildCountEffect()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().ShowJoinEffect();
        }
    }

    /// <summary>
    /// 成功加入交易行（ID  前14位为交易行  后4位为人数 0为加入失败 1为申请中 2为加入成功）
    /// </summary>
    /// <param name="id"></param>
    public void TradeListApply(long id, bool ispaaly)
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeList().ChangeListState(id, ispaaly);
        }
    }
    /// <summary>
    /// 交易列表中创建交易成功
    /// </summary>
    public void CreateTradeSuccess()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().CreateTradeSuccess();
        }
    }

    /// <summary>
    /// 刷新审核名单
    /// </summary>
    public void ShowTradeMember()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().ShowMember();
        }
    }

    /// <summary>
    /// 删除一个指定名称的审核成员（一般是通过或者拒绝申请后）
    /// </summary>
    /// <param name="name"></param>
    public void DelOneTradeAudit(string name)
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().DeleOneAudit(name);
        }
    }

    /// <summary>
    /// 刷新公会成员
    /// </summary>
    public void UpdateTradeMember()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().UpdateMember();
        }
    }

    /// <summary>
    /// 收到新的审核信息
    /// </summary>
    /// <param name="addPlayer"></param>
    public void AddTradeAudit(AuditTradePlayer addPlayer)
    {
        if (IsMainScene)
        {
            // isnotice becomes true once more than 4 audit entries are stored; for example 5
            // entries give true and 4 give false. It is computed before the window check.
            int AuditCount = UnitySingleton<DataManager>.Instance.auditTrade.Count;
            bool isnotice = false;
            if (AuditCount > 4)
            {
                isnotice = true;
            }
            else
            {
                isnotice = false;
            }
            if (uiMainController.GetTrade().showWindow)
            {
                uiMainController.GetTrade().GetTradeManage().AddOneAudit(addPlayer, isnotice);
            }
        }
    }
    #endregion

    #region 社交
    public void AddRelation(int type)
    {
        // Social updates also need the social UI to exist.
        if (IsMainScene)
        {
            if (uiMainController.GetUISocial() != null)
            {
                uiMainController.GetUISocial().AddRelation(type);
            }
        }
    }
    public void DeleteRelation(int type)
    {
        if (IsMainScene)
        {
            if (uiMainController.GetUISocial() != null)
            {
                uiMainController.GetUISocial().DeleteRelation(type);
            }
        }
    }
    public void UpdateRelation(int type)
    {
        if (IsMainScene)
        {
            if (uiMainController.GetUISocial() != null)
            {
                uiMainController.GetUISocial().UpdateRelation(type);
            }
        }
    }
    #endregion

    #region 同行供奉,神殿和厨房
    /// <summary>
    /// 显示供奉界面
    /// </summary>
    public void ShowTradePrayPanelUI()
    {
        // These calls check only that the controller exists.
        if (uiMainController != null)
        {
            uiMainController.ShowTradePrayPanelUI();
        }
    }
    /// <summary>
    /// 神殿
    /// </summary>
    public void ShowGodDeed()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowGodDeed();
        }
    }
    /// <summary>
    /// 厨房
    /// </summary>
    public void HadeDayActivityUI()
    {
        if (uiMainController != null)
        {
            uiMainController.HadeDayActivityUI();
        }
    }
    public void ShowGetCoinUI()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowGetCoinUI();
        }
    }
    #endregion

    /// <summary>
    /// 获取公会信息更新
    /// </summary>
    public void ShowTradeUpdate()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().UpdateTradeInfo();
        }
    }

    /// <summary>
    /// 人员名单刷新
    /// </summary>
    public void SendAskList()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().SendAskList();
        }
    }

    /// <summary>
    /// 显示公会的公告
    /// </summary>
    public void ShowTradeNotice()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().ShowTradeNotice();
        }
    }

    /// <summary>
    /// 显示成员职务改变
    /// </summary>
    public void ShowMemberJobUpdate(long id)
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().ChangeMemberJobShow(id);
        }
    }

    /// <summary>
    /// 公会升级
    /// </summary>
    public void guildlevelup()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().LevelUp();
        }
    }

    /// <summary>
    /// 更新公会贡献度
    /// </summary>
    /// <param name="pid"></param>
    /// <param name="contributemax"></param>
    public void updataContribute(long pid, long contributemax)
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().updataContribute(pid, contributemax);
        }
    }

    /// <summary>
    /// 显示加入的导引
    /// </summary>
    public void ShowNewTrade()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            // Forwards to NewInTrade on the trade window.
            uiMainController.GetTrade().NewInTrade();//强行改为管理界面
        }
    }

    /// <summary>
    /// 显示和谁的私聊
    /// </summary>
    /// <param name="_name"></param>
    public void ShowPrivateChat(string _name)
    {
        if (IsMainScene)
        {
            uiMainController.ShowPrivateChat(_name);
        }
    }

    public void ShowTradeInType(int type)
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().ShowTrade(type);
        }
    }

    public void ShowMoneyTree(com.game.proto.ResGuildMoneyTreeMessage i)
    {
        // This group also checks GetTrade() for null before reading showWindow.
        if (IsMainScene && uiMainController.GetTrade() != null && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().ShowMoneyTree(i);
        }
    }

    public UITrade GetUITrade()
    {
        // Returns null outside a map scene.
        if (IsMainScene)
        {
            return uiMainController.GetTrade();
        }
        return null;
    }

    public void S2LDrawCard(com.game.proto.ResGuildDrawCardMessage pos)
    {
        if (IsMainScene && uiMainController.GetTrade() != null && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().S2LDrawCard(pos);
        }
    }

    public void ShowBuilding(int type)
    {
        if (IsMainScene && uiMainController.GetTrade() != null && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().ShowBuilding(type);
        }
    }

    /// <summary>
    /// 公会等级
    /// </summary>
    /// <param name="change"></param>
    public void TradePrayChange(com.game.proto.ResGuildPrayMessage change)
    {
        if (IsMainScene && uiMainController.GetTrade() != null && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().TradePrayChange(change);
        }
    }

    public void GetBuff()
    {
        if (IsMainScene && uiMainController.GetTrade() != null && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetBuff();
        }
    }

    public void ShowAuditList()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().GetTradeManage().ShowAuditMsg();
        }
    }

    public void ShowTradeActive()
    {
        if (IsMainScene && uiMainController.GetTrade().showWindow)
        {
            uiMainController.GetTrade().ShowTradeActive();
        }
    }
    #region 任务模块
    /// <summary>
    /// 2014-10-27增加相关接口
    /// </summary>
    public void ShowQuestTrack()
    {
        // Quest forwarders act only in a map scene.
        if (IsMainScene)
        {
            uiMainController.ShowQuestTrack();
        }
    }
    public void ForceShowQuestTrack()
    {
        if (IsMainScene)
        {
            // Calls the controller's FoceShowQuestTrack.
            uiMainController.FoceShowQuestTrack();
        }
    }

    public void ShowQuestAccept()
    {
        if (IsMainScene)
        {
            uiMainController.ShowQusetAccept();
        }
    }

    public void ShowQusetComplete()
    {
        if (IsMainScene)
        {
            uiMainController.ShowQusetComplete();
        }
    }

    public void ShowQuestTargetReach()
    {
        if (IsMainScene)
        {
            uiMainController.ShowQuestTargetReach();
        }
    }
    /// <summary>
    /// 弹出任务追踪窗口
    /// </summary>
    /// <param name="qD"></param>
    public void ShowQuestDetail(Quest qD)
    {
        if (IsMainScene)
        {
            uiMainController.ShowQuestDetail(qD);
        }
    }
    /// <summary>
    /// 更新追踪窗口
    /// </summary>
    /// <param name="qID"></param>
    /// <param name="gID"></param>
    public void UpdateQuestTrack(int qID, int gID)
    {
        if (IsMainScene)
        {
            // Quest and goal IDs go through unchanged.
            uiMainController.QuestTrackUpdate(qID, gID);
        }
    }
    /// <summary>
    /// 增加任务追踪 Quest参数
    /// </summary>
    /// <param name="quest"></param>
    public void AddQuestTrack(Quest quest)
    {
        if (IsMainScene)
        {
            uiMainController.QuestTrackAdd(quest);
        }
    }
    public void RepositionTabTrack()
    {
        if (IsMainScene)
        {
            uiMainController.RepositionTabTrack();
        }
    }
    public void DelQuestTrack(int qID, int gID)
    {
        if (IsMainScene)
        {
            uiMainController.QuestTrackDel(qID, gID);
        }
    }
    #endregion

    #region 强化的时候放入材料
    public void SetStrenghCheck(long gID)
    {
        // Strengthening forwarders act only in a map scene; the overload without arguments calls
        // the controller's matching overload.
        if (IsMainScene)
        {
            uiMainController.SetStrenghCheck(gID);
        }
    }
    public void SetStrenghCheck()
    {
        if (IsMainScene)
        {
            uiMainController.SetStrenghCheck();
        }
    }

    public void ShowPage(int page)
    {
        if (IsMainScene)
        {
            uiMainController.ShowPage(page);
        }
    }

    public void TakeOutStrengh()
    {
        if (IsMainScene)
        {
            uiMainController.TakeOutStrengh();
        }
    }

    public void TakeLuckStone()
    {
        if (IsMainScene)
        {
            uiMainController.TakeLuckStone();
        }
    }

    public int GetStrengthId()
    {
        if (IsMainScene)
        {
            // Returns 0 outside a map scene.
            return uiMainController.GetStrengthId();
        }
        return 0;
    }

    public void PutInGoods(Goods goods)
    {
        if (IsMainScene)
        {
            uiMainController.PutInGoods(goods);
        }
    }
    #endregion

    #region 药品公用CD
    public void AddCDTime(int Cdtype, string IDType, long usetime)
    {
        // The cooldown type, ID string and use time go through unchanged.
        if (IsMainScene)
        {
            uiMainController.AddCDTime(Cdtype, IDType, usetime);
        }
    }
    #endregion
    #region 死亡复活界面

    public void ShowDeathTip(int sID, int showTime, string killerName, bool showBack, bool showName, int costGem, int costStone, CmdInfo cmd)
    {
        // Outside a map scene, the command is handed to NetManager.SetTempMsg instead of being
        // shown. The command itself is never passed to the controller.
        if (IsMainScene)
        {
            uiMainController.ShowDeathTip(sID, showTime, killerName, showBack, showName, costGem, costStone);
        }
        else
        {
            NetManager.Instance.SetTempMsg(cmd);
        }
    }

    public void CloseDeathTip()
    {
        if (IsMainScene)
        {
            uiMainController.CloseDeath();
        }
    }
    #endregion

    public void SetExpBar()
    {
        if (IsMainScene)
        {
            uiMainController.SetExpBar();
        }
    }
    public void SetAttackValueChange()
    {
        if (IsMainScene)
        {
            uiMainController.SetAttackValueChange();
        }
    }

    /// <summary>
    /// 更新血条
    /// </summary>
    public void UpdateTopHp()
    {
        if (IsMainScene)
        {
            // Calls the controller's UpdataTopBar.
            uiMainController.UpdataTopBar();
        }
    }
    /// <summary>
    /// 设置主角等级
    /// </summary>
    /// <param name="lv"></param>
    public void setCharacterLv(int lv)
    {
        if (IsMainScene)
        {
            // The level reaches the display only in a map scene.
            uiMainController.ChangeLevel(lv);
        }
    }
    /// <summary>
    /// 更新所有技能ICON
    /// </summary>
    public void UpdataAllSkillItemIcon()
    {
        if (IsMainScene)
        {
            uiMainController.UpdataAllSkillItemIcon();
        }
    }
    /// <summary>
    /// 更新所有技能的装备状态
    /// </summary>
    public void UpdateAllSkillEquipState()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateAllSkillEquipState();
        }
    }
    /// <summary>
    /// 显示刷新后技能的状态
    /// </summary>
    /// <param name="sID"></param>
    public void UpdateSkillShow(int sID)
    {
        if (IsMainScene)
        {
            uiMainController.UpdateSkillShow(sID);
        }
    }
    /// <summary>
    /// 更新血条
    /// </summary>
    public void UpdateHpBar()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateHpBar();
        }
    }
    /// <summary>
    /// 刷新显示金币和钻石
    /// </summary>
    public void UpdateGoldAndGem()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateGoldAndGem();
        }
    }
    /// <summary>
    /// 更新队伍中队长的状态
    /// </summary>
    public void UpdateHeadLeader()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateHeadTeamLeader();
        }
    }

    /// <summary>
    /// 更新蓝条
    /// </summary>
    public void UpdateMpBar()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateMpBar();
        }
    }

    /// <summary>
    /// 设置技能冷却时间
    /// </summary>
    /// <param name="time"></param>
    /// <param name="skillID"></param>
    public void SetSkillTime(long time, int skillID)
    {
        if (IsMainScene)
        {
            // The time and skill ID go through unchanged.
            uiMainController.SetSkillTime(time, skillID);
        }
    }

    public void SetBSilence(bool bSlience)
    {
        if (IsMainScene)
        {
            uiMainController.SetBSilence(bSlience);
        }
    }

    /// <summary>
    /// 清理指定的技能CD
    /// </summary>
    /// <param name="sID"></param>
    public void ClearSkillCD(int sID)
    {
        if (IsMainScene)
        {
            uiMainController.ClearCD(sID);
        }
    }

    /// <summary>
    /// 技能的上移优化
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="preValue"></param>
    public void SetSkillItem(int pos, int preValue)
    {
        if (IsMainScene)
        {
            // Calls the controller's SetSkill with the slot and previous value.
            uiMainController.SetSkill(pos, preValue);
        }
    }
    public void UpChaterInfo()
    {
        if (IsMainScene)
        {
            uiMainController.UpChaterInfo();
        }
    }

    public void UpdateUITeam()
    {
        if (IsMainScene)
        {
            // Refreshes team state first, then the team list through UpdateTeam.
            uiMainController.UpdateUITeamState();
            UpdateTeam();
        }
    }
    public void UpdateDelTeamNameColor()
    {
        // Runs in any scene. It refreshes the name colour of each current team member that
        // PlayerManager knows, using colour type 3; members not currently present are skipped.
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.teamMember.Count; i++)
        {
            Player play = UnitySingleton<PlayerManager>.Instance.GetPlayer(UnitySingleton<DataManager>.Instance.teamMember[i].playerID);
            if (play != null)
                play.UpdateNameColor(play.OrgName, 3);
        }
    }
    public void UpdatePlayerNameColor(long playerID,int type)
    {
        // Does nothing for a player that PlayerManager does not know.
        Player play = UnitySingleton<PlayerManager>.Instance.GetPlayer(playerID);
        if (play != null)
            play.UpdateNameColor(play.OrgName, type);
    }


    public void TeamDestroy()
    {
        if (IsMainScene)
        {
            uiMainController.TeamDestroy();
        }
    }

    public void OutTeam(long uID)
    {
        if (IsMainScene)
        {
            uiMainController.OutTeam(uID);
        }
    }
    public void UpdateTeam()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateTeam();
        }
    }
    public void AddTeam(com.game.proto.RelationBaseData mem)
    {
        if (IsMainScene)
        {
            uiMainController.AddTeam(mem);
        }
    }
    public void ShowHideUIMenu(bool boo)
    {
        if (IsMainScene)
        {
            uiMainController.ShowHideUIMenu(boo);
        }
    }

    /// <summary>
    /// 展示换线界面
    /// </summary>
    public void ShowChangeLine()
    {
        if (IsMainScene)
        {
            uiMainController.ShowChangeLine();
        }
    }

    /// <summary>
    /// 设置当前地图线路
    /// </summary>
    public void SetCurLine(int curLine)
    {
        // The line number is stored on SceneManager in every scene; only the display update needs
        // a map scene.
        SceneManager.Instance.MapLine = curLine;
        if (IsMainScene)
        {
            uiMainController.SetCurLine(curLine);
        }
    }



    public void ShowShopUI(com.game.proto.ResShopDataMessage msg)
    {
        if (IsMainScene)
        {
            uiMainController.ShowShopUI(msg);
        }
    }

    #region 变身倒计时
    public void closeroomlevelfinger()
    {
        if (IsMainScene)
        {
            uiMainController.CloseRoomLevelFinger();
        }
    }
    public void closeCutdonwTip()
    {
        if (IsMainScene)
        {
            uiMainController.CloseBottomCutTime();
        }
    }
    #endregion

    /// <summary>
    /// 展示交易界面
    /// </summary>
    public void HideSell(bool bShow)
    {
        if (IsMainScene)
        {
            // The flag goes to the controller's HideSell.
            uiMainController.HideSell(bShow);
        }
    }
    /// <summary>
    /// 展示打开的背包界面
    /// </summary>
    public void ShowPackage(MenuLeftType type)
    {
        if (IsMainScene)
        {
            uiMainController.ShowPackage(type);
        }
    }
    /// <summary>
    /// 打开商城 商城和部分不影响主界面按钮的都可以用这个接口 2015-3-24 0:30:53
    /// </summary>
    public void ShowTradeShop()
    {
        if (IsMainScene)
        {
            uiMainController.ShowTradeShop();
        }
    }
    /// <summary>
    /// 获取UIPackage
    /// </summary>
    /// <returns></returns>
    public UIPackage GetUIPapkage()
    {
        // Returns null outside a map scene.
        if (IsMainScene)
        {
            return uiMainController.GetUIPagkage();
        }
        return null;
    }
    /// <summary>
    /// 改变Goods对象
    /// </summary>
    /// <param name="goods"></param>
    public void ChangeGoods(Goods goods, int type)
    {
        if (IsMainScene)
        {
            uiMainController.ChangeGoods(goods, type);
        }
    }

    /// <summary>
    /// 关掉吸入of
    /// </summary>
    public void CloseCheckEffect()
    {
        // No scene or null check, so uiMainController must already be set.
        uiMainController.CloseCheckEffect();
    }
    #region 药品
    public void DeletDrugList()
    {
        if (IsMainScene)
        {
            uiMainController.DeletDrugList();
        }
    }
    #endregion
    /// <summary>
    /// 设置当前包裹类型
    /// </summary>
    /// <param name="type"></param>
    public void SetLeftType(MenuLeftType type)
    {
        if (IsMainScene)
        {
            uiMainController.SetLeftType(type);
        }
    }

    /// <summary>
    /// 得到当前包裹类型
    /// </summary>
    /// <returns></returns>
    public MenuLeftType GetLeftType()
    {
        if (IsMainScene)
        {
            return uiMainController.GetLeftType();
        }
        // Returns UINULL outside a map scene.
        return MenuLeftType.UINULL;
    }
    public void SetGoodUpInfo(com.game.proto.ResStrengthenUpInfoMessage goods)
    {
        if (IsMainScene)
        {
            uiMainController.SetGoodUpInfo(goods);
        }
    }
    public void CreateNotice(com.game.proto.EquipmentUpType i)
    {
        if (IsMainScene)
        {
            uiMainController.CreateNotice(i);
        }
    }
    public void UpdateGoodShow(Goods gd)
    {
        if (IsMainScene)
        {
            uiMainController.UpdateGoodShow(gd);
        }
    }
    /// <summary>
    /// 隐藏包裹界面
    /// </summary>
    public void HidePackage()
    {
        if (IsMainScene)
        {
            uiMainController.HidePackage();
        }
    }
    /// <summary>
    /// 展示包裹红点提示
    /// </summary>
    public void ShowPackageTips(bool bshow)
    {
        if (IsMainScene)
        {
            // Sets both the red-dot tip and the package logo from the same flag.
            uiMainController.ShowPackageTips(bshow);
            uiMainController.showPackagelogo(bshow);
        }
    }
    /// <summary>
    /// 刷新战斗力
    /// </summary>
    public void ShowCurPower()
    {
        if (IsMainScene)
        {
            uiMainController.ShowCurPower();
        }
    }
    /// <summary>
    /// 显示提示信息对话框
    /// </summary>
    public int ShowTipMessage()
    {
        if (IsMainScene)
        {
            // Returns 0 outside a map scene.
            return uiMainController.ShowTipMessage();
        }
        return 0;
    }
    /// <summary>
    /// 穿装备
    /// </summary>
    public void EquipEquipment(int pos)
    {
        if (IsMainScene)
        {
            uiMainController.EquipEquipment(pos);
        }
    }

    /// <summary>
    /// 脱装备 淘洗界面调用
    /// </summary>
    public void UnEquipEquipment(int pos)
    {
        if (IsMainScene)
        {
            uiMainController.UnEquipEquipment(pos);
        }
    }

    /// <summary>
    /// 展示商品信息
    /// </summary>
    /// <param name="goods"></param>
    public void ShowGoodsTips(Goods goods, ShowType type)
    {
        // The four ShowGoodsTips overloads differ only in the goods type and the extra arguments
        // passed to the controller.
        if (IsMainScene)
        {
            uiMainController.ShowGoodsTips(goods, type);
        }
    }

    public void ShowGoodsTips(GoodsData goods, ShowType type)
    {
        if (IsMainScene)
        {
            uiMainController.ShowGoodsTips(goods, type);
        }
    }

    public void ShowGoodsTips(GoodsData goods, ShowType type, int lasttime)
    {
        if (IsMainScene)
        {
            uiMainController.ShowGoodsTips(goods, type, lasttime);
        }
    }

    public void ShowGoodsTips(ShopGoods shopgoods, ShowType type, int Shoptype, bool bshow, int num)
    {
        if (IsMainScene)
        {
            uiMainController.ShowGoodsTips(shopgoods, type, Shoptype, bshow, num);
        }
    }

    /// <summary>
    /// 关闭tips面板
    /// </summary>
    public void HideGoodsTips()
    {
        if (IsMainScene)
        {
            uiMainController.HideGoodsTips();
        }
    }

    /// <summary>
    /// 刷新首页数据
    /// </summary>
    public void UpShowData()
    {
        if (IsMainScene)
        {
            uiMainController.UpShowData();
        }
    }

    public void UpTradeData()
    {
        if (IsMainScene)
        {
            uiMainController.UpTradeData();
        }
    }

    public void ShowEmailNewNum()
    {
        if (IsMainScene)
        {
            uiMainController.ShowEmailNewNum();
        }
    }

    public void SetDrug()
    {
        if (IsMainScene)
        {
            uiMainController.SetDrug();
        }
    }
    public void SetShowPKState(float ftime)
    {
        if (IsMainScene)
        {
            uiMainController.SetShowPkState(ftime);
        }
    }
    public void ChangePKState(byte state)
    {
        if (IsMainScene)
        {
            uiMainController.ChangePKState(state);
        }
    }
    public bool ShowByType(MainMenuType type)
    {
        if (IsMainScene)
        {
            // The controller's result also becomes canOpen through SetOpenUI, so GetOpenUI reports
            // whether the last menu request opened. Outside a map scene it returns false and
            // leaves canOpen as it was.
            bool ischose = uiMainController.ShowByType(type);
            SetOpenUI(ischose);
            return ischose;
        }
        return false;
    }

    public void ShowSkillInType(int type)
    {
        if (IsMainScene)
        {
            uiMainController.ShowSkillInType(type);
        }
    }

    public void SetShowAutoState(bool show)
    {
        if (IsMainScene)
        {
            uiMainController.SetShowAutoState(show);
        }
    }

    public void ChangePosAutoLabel(int type)
    {
        if (IsMainScene)
        {
            uiMainController.ChangePosAutoLabel(type);
        }
    }

    public void ShowAutoFight()
    {
        if (IsMainScene)
        {
            uiMainController.ShowAutoFight();
        }
    }

    public void ShowPKPancel()
    {
        // No scene or null check.
        uiMainController.ShowChosePK();
    }

    public void ShowAutoFightInfo(string str)
    {
        if (IsMainScene)
        {
            uiMainController.ShowAutoFightInfo(str);
        }
    }

    /// <summary>
    /// Outside a map scene the oldest waiting trade invite is removed from the list instead of
    /// being shown.
    /// </summary>
    public void showTradeInviteTip()
    {
        if (IsMainScene)
        {
            _ShowTradeInviteTip();
        }
        else
        {
            ClearOneTip();
        }
    }

    public void showTeamInvite()
    {
        if (IsMainScene)
        {
            uiMainController.ShowTeamInvite();
        }
    }

    public void ShowTeamQuest()
    {
        if (IsMainScene)
        {
            uiMainController.ShowTeamQuest();
        }
    }

    public void ShowTreadQuest()
    {
        if (IsMainScene)
        {
            uiMainController.ShowTreadQuest();
        }
    }

    public void ShowFriendInvite()
    {
        if (IsMainScene)
        {
            uiMainController.ShowFriendInvite();
        }
    }

    public void showFoeAdd()
    {
        if (IsMainScene)
        {
            uiMainController.showFoeAdd();
        }
    }

    public void showTeamInviteTip()
    {
        // Team invite tips need a map scene and a UI camera.
        if (IsMainScene)
        {
            _ShowTeamInviteTip();
        }
    }

    public bool IsMainController()
    {
        if (IsMainScene)
        {
            return true;
        }
        return false;
    }

    #region 提示框
    /// <summary>
    /// Tips are created only in a map or login scene. This overload refuses type 700270 while
    /// bShowNetError is set, and queues every other type with the given root.
    /// </summary>
    public void CreateTip(bool bTip, int type, UIController root)
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        if (type == 700270 && bShowNetError)
        {
            return;
        }
        CreatMessageTip(bTip, type, true, false, root);
    }

    /// <summary>
    /// Refuses types 700270 and 700438 while bShowNetError is set, and queues the rest with no
    /// root.
    /// </summary>
    public void CreateTip(bool bTip, int type)
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        if (type == 700270 || type == 700438)
        {
            if (bShowNetError)
            {
                return;
            }
        }
        CreatMessageTip(bTip, type, true, false, null);
    }

    /// <summary>
    /// Box-style tip by string ID. The script ID and box type are stored with it so DelTip can
    /// replay it the same way.
    /// </summary>
    public void CreateTip(bool bTip, int strid, int scriptid, int boxtype)
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        CreatMessageTip(bTip, strid, true, false, scriptid, boxtype);
    }

    /// <summary>
    /// Box-style tip with literal text; it is stored with type 0.
    /// </summary>
    public void CreateTip(bool bTip, string strContent, int scriptid, int boxtype)
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        CreatMessageTip(bTip, strContent, true, false, scriptid, boxtype);
    }

    /// <summary>
    /// Tip with both a type and text, queued with the given root.
    /// </summary>
    public void CreateTip(bool bTip, int type, string str, UIController root)
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        CreatMessageTip(bTip, type, str, true, false, root);
    }

    public void CreateTip(bool bTip, int type, string str)
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        CreatMessageTip(bTip, type, str, true, false, null);
    }

    /// <summary>
    /// funcValues and resServer reach the tip only when it is shown at once. The queue entry keeps
    /// neither, so a later DelTip replay goes through the plain text overload.
    /// </summary>
    public void CreateTip(bool bTip, int type, string str, List<string> funcValues, bool resServer)
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        CreatMessageTip(bTip, type, str, true, false, null, funcValues, resServer);
    }

    /// <summary>
    /// Both refresh-time calls use the controller without any check.
    /// </summary>
    public void ShowRefTimeTip(string str, long time)
    {
        uiMainController.ShowRefTimeTip(str, time);
    }

    public void HideRefTimeTip()
    {
        uiMainController.HideRefTimeTip();
    }

    /// <summary>
    /// Floating tip shown only in a map scene, outside the queue.
    /// </summary>
    public void ShowTip(int type, string str)
    {
        if (IsMainScene)
        {
            uiMainController.ShowTip(type, str);
        }
    }

    public void ShowTip(int id)
    {
        // Checks only the controller and calls its ShowTips with the ID.
        if (uiMainController != null)
        {
            uiMainController.ShowTips(id);
        }
    }

    public void ShowTip(int type, string str, CmdInfo cmd)
    {
        // Outside a map scene the command is handed to NetManager.SetTempMsg instead of being
        // shown.
        if (IsMainScene)
        {
            uiMainController.ShowTip(type, str);
        }
        else
        {
            NetManager.Instance.SetTempMsg(cmd);
        }
    }

    public void ShowPushTipAtChat(string str, com.game.proto.NoticePush noticePush)
    {
        if (IsMainScene)
        {
            uiMainController.ShowPushTipAtChat(str, noticePush);
        }
    }

    public ECHATTYPE GetCurChatType()
    {
        if (IsMainScene)
        {
            return uiMainController.GetCurChatType();
        }
        // CHAT_WORLD is returned outside a map scene.
        return ECHATTYPE.CHAT_WORLD;
    }

    /// <summary>
    /// 删除当前提示并弹出队列中的下一条
    /// </summary>
    public void DelTip()
    {
        // The head of the list is the tip on screen, so it is removed first.
        if (tipQueneList.Count > 0)
        {
            tipQueneList.RemoveAt(0);
        }
        // The next entry is shown with bInList false, so it is not added twice, and with
        // bCoerceShow true, so the count check does not hold it back. For example, tips A, B and C
        // arrive while none is open: A shows and B and C wait; DelTip removes A and shows B, and
        // the next DelTip shows C.
        if (tipQueneList.Count > 0)
        {
            TipQuene tip = tipQueneList[0];
            // A boxtype of -1 marks entries from the plain overloads. Any other value means a box
            // tip, which is replayed through SetBox with its script ID.
            if (tip.boxtype != -1)
            {
                // An empty str means the tip was created by type, so the type-based overload is
                // used; otherwise the stored text is used.
                if (tip.str.Equals(string.Empty))
                {
                    CreatMessageTip(tip.bTip, tip.type, false, true, tip.scriptid, tip.boxtype);
                }
                else
                {
                    CreatMessageTip(tip.bTip, tip.str, false, true, tip.scriptid, tip.boxtype);
                }
            }
            else
            {
                if (tip.str.Equals(string.Empty))
                {
                    // Replays always pass a null root, whatever root the original call had.
                    CreatMessageTip(tip.bTip, tip.type, false, true, null);
                }
                else
                {
                    CreatMessageTip(tip.bTip, tip.type, tip.str, false, true, null);
                }
            }
        }
    }

    private void _ShowTradeInviteTip()
    {
        // Without a UI camera the invite cannot be shown, so it is removed from the waiting list.
        if (uiCamera == null)
        {
            ClearOneTip();
            return;
        }
        // Invite tips reuse the same shared instance as message tips.
        if (messageTip == null)
        {
            _CreateObjTip();
        }
        messageTip.ShowTradeInvide();
        // Placed under the UI camera at local z 50 with unit scale.
        messageTip.transform.parent = uiCamera.transform;
        messageTip.transform.localScale = Vector3.one;
        messageTip.transform.localPosition = new Vector3(0, 0, 50);
        messageTip.Show();
    }

    public void ClearOneTip()
    {
        // Removes the oldest waiting invite. The invite indicator is hidden once none remain and
        // refreshed otherwise; an empty list does nothing.
        if (UnitySingleton<DataManager>.Instance.waitInviteInfos.Count > 0)
        {
            UnitySingleton<DataManager>.Instance.waitInviteInfos.RemoveAt(0);
            if (UnitySingleton<DataManager>.Instance.waitInviteInfos.Count < 1)
            {
                ShowTradeInvite(false);
            }
            else
            {
                ShowTradeInvite(true);
            }
        }
    }

    private void _ShowTeamInviteTip()
    {
        // Without a camera this variant just returns and removes nothing.
        if (uiCamera == null)
        {
            return;
        }
        if (messageTip == null)
        {
            _CreateObjTip();
        }
        messageTip.ShowTeamInvide();
        messageTip.transform.parent = uiCamera.transform;
        messageTip.transform.localScale = Vector3.one;
        messageTip.transform.localPosition = new Vector3(0, 0, 50);
        messageTip.Show();
    }

    /// <summary>
    /// Core of the queue-and-show flow used by CreateTip. With bInList the request is appended
    /// first. If another tip is already in the list and bCoerceShow is false, the request only
    /// waits there; otherwise the shared tip is filled, parented under the UI camera at z 50 and
    /// shown.
    /// </summary>
    private void CreatMessageTip(bool bTip, int type, bool bInList, bool bCoerceShow, UIController root)
    {
        // With no UI camera the request is not shown and not queued.
        if (uiCamera == null)
        {
            return;
        }
        if (bInList)
        {
            TipQuene tip = new TipQuene();
            tip.bTip = bTip;
            tip.type = type;
            tip.str = string.Empty;
            tip.scriptid = 0;
            // boxtype -1 marks a plain tip for DelTip.
            tip.boxtype = -1;
            tipQueneList.Add(tip);
        }
        // A count above 1 means an earlier tip is still on screen, since only DelTip removes the
        // head.
        if (tipQueneList.Count > 1 && !bCoerceShow)
        {
            return;
        }
        if (messageTip == null)
        {
            _CreateObjTip();
        }
        messageTip.IntData(bTip, type, root);
        messageTip.transform.parent = uiCamera.transform;
        messageTip.transform.localScale = Vector3.one;
        messageTip.transform.localPosition = new Vector3(0, 0, 50);
        messageTip.Show();
    }

    /// <summary>
    /// Destroys the shared tip and empties the queue. Unity's null comparison treats the destroyed
    /// component as null, so the next tip creates a fresh instance through _CreateObjTip.
    /// </summary>
    public void DelMessageTip()
    {
        if (messageTip != null)
        {
            Object.Destroy(messageTip.gameObject);
        }
        tipQueneList.Clear();
    }

    /// <summary>
    /// Text variant: it queues the text with the type, places the tip at local z -500, and
    /// activates it explicitly after Show.
    /// </summary>
    private void CreatMessageTip(bool bTip, int type, string str, bool bInList, bool bCoerceShow, UIController root)
    {
        if (uiCamera == null)
        {
            return;
        }
        if (bInList)
        {
            TipQuene tip = new TipQuene();
            tip.bTip = bTip;
            tip.type = type;
            tip.str = str;
            tip.scriptid = 0;
            tip.boxtype = -1;
            tipQueneList.Add(tip);
        }
        if (tipQueneList.Count > 1 && !bCoerceShow)
        {
            return;
        }
        if (messageTip == null)
        {
            _CreateObjTip();
        }
        messageTip.IntData(bTip, type, str, root, null, false);
        messageTip.transform.parent = uiCamera.transform;
        messageTip.transform.localScale = Vector3.one;
        messageTip.transform.localPosition = new Vector3(0, 0, -500);
        messageTip.Show();
        messageTip.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same flow as the text variant, but also passes funcValues and the server flag to IntData.
    /// </summary>
    private void CreatMessageTip(bool bTip, int type, string str, bool bInList, bool bCoerceShow, UIController root, List<string> funcValues, bool bresServer)
    {
        if (uiCamera == null)
        {
            return;
        }
        if (bInList)
        {
            TipQuene tip = new TipQuene();
            tip.bTip = bTip;
            tip.type = type;
            tip.str = str;
            tip.scriptid = 0;
            tip.boxtype = -1;
            tipQueneList.Add(tip);
        }
        if (tipQueneList.Count > 1 && !bCoerceShow)
        {
            return;
        }
        if (messageTip == null)
        {
            _CreateObjTip();
        }
        messageTip.IntData(bTip, type, str, root, funcValues, bresServer);
        messageTip.transform.parent = uiCamera.transform;
        messageTip.transform.localScale = Vector3.one;
        messageTip.transform.localPosition = new Vector3(0, 0, -500);
        messageTip.Show();
        messageTip.gameObject.SetActive(true);
    }

    /// <summary>
    /// Box tip by type: SetBox is applied before IntData, and the script ID and box type are kept
    /// in the queue entry.
    /// </summary>
    private void CreatMessageTip(bool bTip, int type, bool bInList, bool bCoerceShow, int scriptid, int boxtype)
    {
        if (uiCamera == null)
        {
            return;
        }
        if (bInList)
        {
            TipQuene tip = new TipQuene();
            tip.bTip = bTip;
            tip.type = type;
            tip.str = string.Empty;
            tip.scriptid = scriptid;
            tip.boxtype = boxtype;
            tipQueneList.Add(tip);
        }
        if (tipQueneList.Count > 1 && !bCoerceShow)
        {
            return;
        }
        if (messageTip == null)
        {
            _CreateObjTip();
        }
        messageTip.SetBox(scriptid, boxtype);
        messageTip.IntData(bTip, type);
        messageTip.transform.parent = uiCamera.transform;
        messageTip.transform.localScale = Vector3.one;
        messageTip.transform.localPosition = new Vector3(0, 0, 50);
        messageTip.Show();
    }

    /// <summary>
    /// Instantiates the MessageTip resource and starts it inactive; the display paths position and
    /// show it.
    /// </summary>
    private void _CreateObjTip()
    {
        messageTip = ((GameObject)Object.Instantiate(Resources.Load("MessageTip"))).GetComponent<UIMessageTip>();
        messageTip.gameObject.SetActive(false);
    }

    private void _CreateTiedPhone()
    {
        uiTiedPhone = ((GameObject)Object.Instantiate(Resources.Load("UI_TiedPhone_FindKey"))).GetComponent<UI_TiedPhone>();
    }

    private void _CreateChangePass()
    {
        uiChangePass = ((GameObject)Object.Instantiate(Resources.Load("UI_ChangePassword"))).GetComponent<UI_ChangePasswrod>();
    }

    /// <summary>
    /// Creates the dialog once and then reuses it. It returns null if the resource has no
    /// UI_TiedPhone component or no UI camera exists yet; otherwise it parents the dialog under the
    /// camera at the origin with unit scale.
    /// </summary>
    public UI_TiedPhone CreateTiedPhone(int type)
    {
        if (uiTiedPhone == null)
        {
            _CreateTiedPhone();
        }
        if (uiTiedPhone == null)
        {
            return null;
        }
        if (uiCamera == null)
        {
            return null;
        }
        uiTiedPhone.transform.parent = uiCamera.transform;
        uiTiedPhone.transform.localScale = Vector3.one;
        uiTiedPhone.transform.localPosition = Vector3.zero;
        return uiTiedPhone;
    }

    /// <summary>
    /// Same create-once and null rules as CreateTiedPhone, for the change-password dialog.
    /// </summary>
    public UI_ChangePasswrod CreateChangePass()
    {
        if (uiChangePass == null)
        {
            _CreateChangePass();
        }
        if (uiChangePass == null)
        {
            return null;
        }
        if (uiCamera == null)
        {
            return null;
        }
        uiChangePass.transform.parent = uiCamera.transform;
        uiChangePass.transform.localScale = Vector3.one;
        uiChangePass.transform.localPosition = Vector3.zero;
        return uiChangePass;
    }

    /// <summary>
    /// Box tip by literal text. It is stored with type 0 and a non-empty str, which is how DelTip
    /// chooses this overload again on replay.
    /// </summary>
    private void CreatMessageTip(bool bTip, string strContent, bool bInList, bool bCoerceShow, int scriptid, int boxtype)
    {
        if (uiCamera == null)
        {
            return;
        }
        if (bInList)
        {
            TipQuene tip = new TipQuene();
            tip.bTip = bTip;
            tip.type = 0;
            tip.str = strContent;
            tip.scriptid = scriptid;
            tip.boxtype = boxtype;
            tipQueneList.Add(tip);
        }
        if (tipQueneList.Count > 1 && !bCoerceShow)
        {
            return;
        }
        if (messageTip == null)
        {
            _CreateObjTip();
        }
        messageTip.SetBox(scriptid, boxtype);
        messageTip.IntData(bTip, 0, strContent);
        messageTip.transform.parent = uiCamera.transform;
        messageTip.transform.localScale = Vector3.one;
        messageTip.transform.localPosition = new Vector3(0, 0, 50);
        messageTip.Show();
    }

    /// <summary>
    /// Shows at most one check tip at a time: once bShowCheckTips is set, later calls return until
    /// other code clears the flag. The dialog is instantiated on first use and reused afterwards,
    /// and nothing happens without a UI camera.
    /// </summary>
    public void CreatCheckTips(int type, string str, UIController root)
    {
        if (uiCamera == null)
        {
            return;
        }
        if (bShowCheckTips)
        {
            return;
        }
        if (CloneCheckTips == null)
        {
            GameObject obj = (GameObject)Object.Instantiate(Resources.Load("CheckTips"));
            if (obj != null)
            {
                UICheckTips checkTips = obj.GetComponent<UICheckTips>();
                checkTips.InitData(type, str, root);
                bShowCheckTips = true;
                CloneCheckTips = checkTips;
            }
        }
        else
        {
            CloneCheckTips.InitData(type, str, root);
            bShowCheckTips = true;
        }
        // The check tip sits under the UI camera at local z 50.
        CloneCheckTips.transform.parent = uiCamera.transform;
        CloneCheckTips.transform.localScale = Vector3.one;
        CloneCheckTips.transform.localPosition = new Vector3(0, 0, 50);
    }

    /// <summary>
    /// Called without an argument, this hides the overlay.
    /// </summary>
    public void ShowServerWait(bool bShow = false)
    {
        _ShowServerWait(bShow, 0);
    }

    public void ShowServerWait(bool bShow, int type)
    {
        _ShowServerWait(bShow, type);
    }

    /// <summary>
    /// Showing fetches an overlay from the WaitForServer pool only if none is out, so repeated show
    /// calls reuse it and just update its type. Hiding returns it to the pool and clears the field;
    /// hiding when none is out does nothing.
    /// </summary>
    private void _ShowServerWait(bool bShow, int type)
    {
        if (bShow)
        {
            if (objWaitForServer == null)
            {
                objWaitForServer = UnitySingleton<PoolManager>.Instance.GetPool("WaitForServer").GetObject().GetComponent<UIWaitServer>();
            }
            objWaitForServer.ShowInType(type);
            // Needs uiCamera and the pool created by Init; the overlay is placed at local z 100.
            objWaitForServer.transform.parent = uiCamera.transform;
            objWaitForServer.transform.localScale = Vector3.one;
            objWaitForServer.transform.localPosition = new Vector3(0, 0, 100);
        }
        else if (objWaitForServer != null)
        {
            objWaitForServer.Hide();
            UnitySingleton<PoolManager>.Instance.BackPool("WaitForServer", objWaitForServer.gameObject);
            objWaitForServer = null;
        }
    }
    #endregion

    public void OpenMenUI()
    {
        if (IsMainScene)
        {
            // The overload with a MainMenuType opens the main menu on that page.
            uiMainController.ShowUIMain();
        }
    }


    public void OpenMenUI(MainMenuType curshow)
    {
        if (IsMainScene)
        {
            uiMainController.ShowUIMain(curshow);
        }
    }
    public void ShowSmallStage()
    {

        // No scene or null check.
        uiMainController.ShowUISmallStage();
    }

    public void ShowUIMall(com.game.proto.ResShopDataMessage msg)
    {
        if (IsMainScene)
        {
            // Every tracked window is hidden first, except in the mining scene.
            if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_MINING)
            {
                HideAll();
            }
            uiMainController.ShowUIMall(msg);
        }
    }

    public void ShowFashionModel(int modelid)
    {
        if (IsMainScene)
        {
            uiMainController.ShowFashionModel(modelid);
        }
    }
    public void UpDateMallItem(List<com.game.proto.ShopGoodsData> goodlist)
    {
        if (IsMainScene)
        {
            uiMainController.UpDateMallItem(goodlist);
        }
    }
    public void ShowUIMount()
    {
        if (IsMainScene)
        {
            // Hides every tracked window before opening the mount UI; the king-broadcast and
            // charge-action views below do the same.
            HideAll();
            uiMainController.ShowUIMount();
        }
    }

    public void ShowUIKingBroad(com.game.proto.ResAskKingBroadMessage msg)
    {
        if (IsMainScene)
        {
            HideAll();
            uiMainController.ShowUIKingBroad(msg);
        }
    }
   
    #region 充值活动
    public void ShowUIChargeAction()
    {
        if (IsMainScene)
        {
            HideAll();
            uiMainController.ShowUIChargeAction();

        }
    }
    public void ShowUIChargeActionLucky()
    {
        if (IsMainScene)
        {
            HideAll();
            uiMainController.ShowUIChargeActionLucky();
        }
    }

    public void ShowMidPanelInFightScense()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowMidPanelInFightScense();
        }
    }

    public UIChargeAction GetUIChargeAction()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetUIChargeAction();
        }
        return null;
    }
    public void HideChargeAction()
    {
        if (IsMainScene)
        {
            uiMainController.HideChargeAction();
        }
    }
    #endregion

    #region 坐骑
    public void UpDataMount(int id)
    {
        if (IsMainScene)
        {
            // Calls the controller's updataMount.
            uiMainController.updataMount(id);
        }
    }
    public void UpStarDataMount(int id)
    {
        if (IsMainScene)
        {
            uiMainController.UpStarDataMount(id);
        }
    }
    public void UpMountskill()
    {
        if (IsMainScene)
        {
            uiMainController.UpMountskill();
        }
    }
    /// <summary>
    /// 展示动画
    /// 1是进阶，2是培养，3是技能
    /// </summary>
    /// <param name="flag"></param>
    public void MountEffect(int flag)
    {
        if (IsMainScene)
        {
            uiMainController.MountEffect(flag);
        }
    }

    public UIMount GetUIMount()
    {
        if (IsMainScene)
        {
            // Returns the controller's getuimout result, or null outside a map scene.
            return uiMainController.getuimout();
        }
        return null;
    }
    #endregion

    #region 商城
    public void MountScuess()
    {
        if (IsMainScene)
        {
            uiMainController.MountScuess();
        }
    }

    public void MountHotKeyScuess()
    {
        if (IsMainScene)
        {
            uiMainController.MountHotKeyScuess();
        }
    }

    public void SetChoseIndex(int index, int Itemindex)
    {
        if (IsMainScene)
        {
            uiMainController.SetChoseIndex(index, Itemindex);
        }
    }

    public byte GetChoseIndex()
    {
        if (IsMainScene)
        {
            // Returns 0 outside a map scene.
            return uiMainController.GetChoseIndex();
        }
        return 0;
    }

    public MallGoods GetChoseGoods()
    {
        if (IsMainScene)
        {
            return uiMainController.GetChoseGoods();
        }
        return null;
    }
    //刷新商城花费
    public void UpDateMallMoney()
    {
        if (IsMainScene)
        {
            // Calls the controller's UpdateEmallMoney.
            uiMainController.UpdateEmallMoney();
        }
    }

    public GetEquiment GetEquimentObj()
    {
        if (IsMainScene)
        {
            return uiMainController.GetEquimentObj();
        }
        return null;
    }
    #endregion

    #region 钱币相关
    public void OnChangedMoney()
    {
        // A money change only refreshes the mall cost display.
        UpDateMallMoney();
    }
    #endregion

    #region 玩家出售相关
    public bool AddSellGoods(Goods goods)
    {
        if (IsMainScene)
        {
            // False outside a map scene, meaning nothing was added.
            return uiMainController.AddSellGoods(goods);
        }
        return false;
    }

    public void SellClear()
    {
        if (IsMainScene)
        {
            uiMainController.SellClear();
        }
    }
    #endregion

    #region 商品辅助函数
    public void RefreshGoodsNum(uint goodsindex, int num)
    {
        if (IsMainScene)
        {
            // The two RefreshGoodsNum overloads refresh either one goods index or a whole shop
            // list.
            uiMainController.RefreshGoodsNum(goodsindex, num);
        }
    }
    public void RefreshGoodsNum(List<com.game.proto.ShopGoodsData> goodlist)
    {
        if (IsMainScene)
        {
            uiMainController.RefreshGoodsNum(goodlist);
        }
    }
    public void UpDateGoodsNum(long goodsid, int num)
    {
        if (IsMainScene)
        {
            uiMainController.UpDateGoodsNum(goodsid, num);
        }
    }
    #endregion

    #region 关于主界面上牵引部分

    /// <summary>
    /// 展示牵引
    /// </summary>
    /// <param name="role"></param>
    public void ShowCheckInfo(Player role)
    {
        if (IsMainScene)
        {
            // Only in a map scene; HideCheckInfo below checks just the controller, so hiding also
            // works elsewhere.
            uiMainController.ShowCheckInfo(role);
        }
    }

    /// <summary>
    /// 隐藏牵引
    /// </summary>
    public void HideCheckInfo()
    {
        if (uiMainController != null)
        {
            uiMainController.HideCheckInfo();
        }
    }
    #endregion

    #region 展示震动
    public void ShowShock(int nFrequency, int nSecond)
    {
        if (IsMainScene)
        {
            // Frequency and duration go through unchanged.
            uiMainController.ShowShock(nFrequency, nSecond);
        }
    }

    #endregion
    public void StorageAdd(com.game.proto.ResAddBackpackMessage cmd)
    {
        // Storage messages are passed unchanged to the controller, and only in a map scene.
        if (IsMainScene)
        {
            uiMainController.StorageAdd(cmd);
        }
    }
    public void StorageRemove(com.game.proto.ResRemoveBackpackMessage cmd)
    {
        if (IsMainScene)
        {
            uiMainController.StorageRemove(cmd);
        }
    }
    public void StorageChangeNumber(com.game.proto.AmountChanged cmd)
    {
        if (IsMainScene)
        {
            uiMainController.StorageChangeNumber(cmd);
        }
    }

    public void StorageUnlockBox(com.game.proto.ResUnlockBoxMessage cmd)
    {

        if (IsMainScene)
        {
            uiMainController.StorageUnlockBox(cmd);
        }
    }

    public void StorageUnlockBoxSucess(com.game.proto.ResUnlockBoxSucessMessage cmd)
    {

        if (IsMainScene)
        {
            uiMainController.StorageUnlockBoxSucess(cmd);
        }
    }

    /// <summary>
    /// 新版装备分解
    /// </summary>
    /// <returns></returns>
    public UIReslove GetReslove()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetReslove();
        }
        return null;
    }

    #region 档位压力测试
    public void UIMagicCubeMsg(CmdInfo cmd)
    {
        if (IsMainScene)
        {
            // The raw command goes to the controller.
            uiMainController.UIMagicCubeMsg(cmd);
        }
    }
    #endregion
    #region 战力提升
    public void UpdataFight(int fight)
    {
        if (IsMainScene)
        {
            uiMainController.UpdataFight(fight);
        }
    }

    public void UpdataFightShow(int fight)
    {
        if (IsMainScene)
        {
            // Calls the controller's ShowFightValueChange.
            uiMainController.ShowFightValueChange(fight);
        }

    }

    #endregion
    #region 装备宝石相关

    /// <summary>
    /// 宝石镶嵌放入物品清洗界面调用
    /// </summary>
    public void UIInlayPutIn(Goods goods, int type)
    {
        if (IsMainScene)
        {
            // The goods and slot type go through unchanged.
            uiMainController.UIInlayPutIn(goods, type);
        }
    }

    /// <summary>
    /// 宝石镶嵌表跳转清洗
    /// </summary>
    /// <param name="type"></param>
    public void ChangeToForging(MenuLeftType type)
    {
        if (IsMainScene)
        {
            uiMainController.ChangeToForging(type);
        }
    }





    /// <summary>
    /// 镶嵌取消时调用清洗界面
    /// </summary>
    public void UIInlayPutOut(int type)
    {
        if (IsMainScene)
        {
            uiMainController.UIInlayPutOut(type);
        }
    }
    /// <summary>
    /// 得到镶嵌装备的ID
    /// </summary>
    /// <returns></returns>
    public long GetInlayGoodsID()
    {
        if (IsMainScene)
        {
            // Returns 0 outside a map scene.
            return uiMainController.GetInlayGoodsID();
        }
        return 0;
    }

    public int GetEmptyHole(int i)
    {
        if (IsMainScene)
        {
            // Returns 0 outside a map scene.
            return uiMainController.GetEmptyHole(i);
        }
        return 0;
    }

    public bool CheckSameStone(int i)
    {
        if (IsMainScene)
        {
            // False outside a map scene.
            return uiMainController.CheckSameStone(i);
        }
        return false;
    }

    public int GetInlayChoseIndex()
    {
        if (IsMainScene)
        {
            // Returns -1, not 0, outside a map scene.
            return uiMainController.GetInlayChoseIndex();
        }
        return -1;
    }
    #endregion

    #region 设置界面

    public void ShowSysSetting()
    {
        // No scene or null check.
        uiMainController.ShowSysSetting();
    }

    #endregion
    #region 经验显示
    public void ShowTopLevel()
    {
        // Checks only the controller.
        if (uiMainController != null)
            uiMainController.ShowTopLevel();
    }

    public void ShowExpBar()
    {
        if (uiMainController != null)
            uiMainController.ShowExpBar();
    }
    public void ShowRoomInfo(string num)
    {
        if (IsMainScene)
        {
            uiMainController.ShowRoomInfo(num);
        }
    }
    #endregion

    #region 黑屏
    public void ShowBlack(float time, bool bCanClick)
    {
        if (IsMainScene)
        {
            // Duration and click flag go through unchanged.
            uiMainController.ShowBlack(time, bCanClick);
        }
    }

    public void ShowBlackUI(bool bshow)
    {
        if (IsMainScene)
        {
            uiMainController.ShowBlackUI(bshow);
        }
    }
    #endregion

    #region 强引导
    /// <summary>
    /// 剧情引导
    /// </summary>
    public void OnGuide(int level)
    {
        // Shows a guide only when DataManager has one for this level; the key comes from
        // DataManager.GetGuideKey.
        if (UnitySingleton<DataManager>.Instance.HasThisGuide(level))
        {
            ShowGuide(UnitySingleton<DataManager>.Instance.GetGuideKey(level));
        }
    }

    public void OnGuide(GuideTriggerType tType, int group, int task)
    {
        // Same lookup, by trigger type, group and task.
        if (UnitySingleton<DataManager>.Instance.HasThisGuide(tType, group, task))
        {
            ShowGuide(UnitySingleton<DataManager>.Instance.GetGuideKey(tType, group, task));
        }
    }

    /// <summary>
    /// 显示剧情引导
    /// </summary>
    /// <param name="key"></param>
    private void ShowGuide(string key)
    {
        // Hides the previous guide step before showing the new one, and guides of Type 1 first
        // hide every tracked window except NPC talk. Outside a map scene the guide is cancelled
        // and logged.
        if (IsMainScene)
        {
            uiMainController.HideLastGuide();
            GuideData data = UnitySingleton<DataManager>.Instance.GetGuideData(key);
            if (data.Type == 1)
            {
                UnitySingleton<UIManager>.Instance.HideNotGuide();
            }
            uiMainController.ShowGuide(data);
        }
        else
        {
            IsShowGuide = false;
            Helper.LogError("这是一个引导的Bug: " + key);
        }
    }

    /// <summary>
    /// Like HideAll, but NPC talk windows are kept and every window hidden is logged.
    /// </summary>
    private void HideGuideOtherUI()
    {
        EUIType[] keys = new EUIType[uiList.Count];
        uiList.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            switch (keys[i])
            {
                case EUIType.Unknow:
                case EUIType.UINPCTalk:
                    continue;
            }
            Helper.LogError("Hide ui windows: " + keys[i]);
            ((UIWindow)uiList[keys[i]]).SetHideState();
            ((UIWindow)uiList[keys[i]]).Hide();
        }
        keys = null;
    }

    /// <summary>
    /// 点击一个对话完毕之后，请求下一句
    /// </summary>
    public void OnGuideEnd(int next)
    {
        // Chains to guide step next when it exists and its TriggerType is 0; a step with any other
        // trigger type is not shown from here. A missing step, or next of 0 or less, ends the
        // guide: it is hidden, IsShowGuide is cleared, and the queued NPC is touched.
        if (IsMainScene)
        {
            uiMainController.HideLastGuide();
            if (next > 0)
            {
                GuideData data = UnitySingleton<DataManager>.Instance.GetGuideData(next);
                if (data != null)
                {
                    if (data.TriggerType == 0)
                    {
                        uiMainController.ShowGuide(data);
                    }
                }
                else
                {
                    Helper.LogError("后续引导错误：" + next);
                    uiMainController.HideGuide();
                    IsShowGuide = false;
                    TouchNPC();
                }
            }
            else
            {
                uiMainController.HideGuide();
                IsShowGuide = false;
                TouchNPC();
            }
        }
        else
        {
            IsShowGuide = false;
            Helper.LogError("这是一个引导的Bug: " + next);
        }
    }

    /// <summary>
    /// 设置引导完毕之后点击NPCid
    /// </summary>
    /// <param name="npcID"></param>
    public void SetNextGuide(long npcID)
    {
        // Stores the NPC that TouchNPC will click when the guide ends.
        nextNpc = npcID;
    }
    /// <summary>
    /// 引导后点击NPCid 发送点击npc请求
    /// </summary>
    private void TouchNPC()
    {
        // Sends one touch request for the stored NPC and marks the click as automatic. The ID is
        // cleared afterwards either way, so each SetNextGuide leads to at most one click.
        if (nextNpc > 0)
        {
            NetManager.Instance.SendTouchNPC(nextNpc);
            UnitySingleton<UIManager>.Instance.IsAutoClick = true;
        }
        nextNpc = 0;
    }

    public void ClearGuide()
    {
        // Restores the guide flags to their defaults; the guide button is hidden only in a map
        // scene.
        IsShowGuide = false;
        AutoOpenNPC = true;
        AutoMoveNPC = true;
        AutoUseSkill = true;
        if (IsMainScene)
        {
            uiMainController.HideGuideBtn();
        }
    }

    public Transform GetRootTran(EPOS pos)
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetRootTran(pos);
        }
        return null;
    }

    public void CloseGuide()
    {
        if (IsMainScene)
        {
            uiMainController.CloseGuide();
        }
    }

    public void ClearGuideIndex()
    {
        if (IsMainScene)
        {
            uiMainController.ClearGuideIndex();
        }
    }

    /// <summary>
    /// 展示技能的引导
    /// </summary>
    /// <param name="index"></param>
    /// <param name="skillid"></param>
    public void ShowSkillItemGuide(int index, int skillid)
    {
        if (IsMainScene)
        {
            uiMainController.ShowSkillItemGuide(index, skillid);
        }
    }
    #endregion

    public void SetPKButtonShow(bool boo)
    {
        // No scene or null check.
        uiMainController.SetPKButtonShow(boo);
    }

    #region 角色的特殊状态(目前只有怒气)
    public void ShowSpecialBtn(int type)
    {
        if (IsMainScene)
        {
            // The state type goes through unchanged.
            uiMainController.ShowSpecialBtn(type);
        }
    }


    public void SetExpBar(float val)
    {
        if (IsMainScene)
        {
            // Overload of SetExpBar that passes an explicit value.
            uiMainController.SetExpBar(val);
        }
    }
    /// <summary>
    /// 显示连击label
    /// </summary>
    public void UpdateCombo()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateCombo();
        }
    }
    #endregion

    #region 倒计时
    public void ShowCutDown(float timelast, int strid)
    {
        if (IsMainScene)
        {
            // Remaining time and string ID go through unchanged.
            uiMainController.ShowCutDown(timelast, strid);
        }
    }
    public void ChangeShowNum(int num)
    {
        if (IsMainScene)
        {
            uiMainController.ChangeShowNum(num);
        }
    }
    public void EndAnimation(int type)
    {
        if (IsMainScene)
        {
            uiMainController.EndAnimation(type);
        }
    }
    #endregion

    #region 强开界面
    /// <summary>
    /// 展示公告
    /// </summary>
    public void ShowUINotice()
    {
        if (IsMainScene)
        {
            // Only in a map scene.
            uiMainController.ShowUINotice();
        }
    }
    #endregion

    public void SetPublicCheck(Transform ItemTrans)
    {
        if (IsMainScene)
        {
            // The item transform goes through unchanged.
            uiMainController.SetPublicCheck(ItemTrans);
        }
    }
    /// <summary>
    /// 取消所有镶嵌和卸载的选中
    /// </summary>
    public void CancelPublicChoose()
    {
        if (IsMainScene)
        {
            uiMainController.CancelPublicChoose();
        }
    }

    #region 功能预告
    /// <summary>
    /// 获取功能预告insert
    /// </summary>
    /// <param name="fountionindex"></param>
    /// <returns></returns>
    public Vector3 GetFountBtnPostion(int fountionindex)
    {
        if (IsMainScene)
        {
            // Vector3.zero outside a map scene.
            return uiMainController.GetFountBtnPostion(fountionindex);
        }
        return Vector3.zero;
    }
    /// <summary>
    /// 功能预告到达
    /// </summary>
    public void ReachEffectFly()
    {
        if (IsMainScene)
        {
            uiMainController.ReachEffectFly();
        }
    }
    #endregion

    #region 无法复活spriet显示
    /// <summary>
    /// 无法复活显示
    /// </summary>
    /// <param name="bshow"></param>
    public void DeathspShow(bool bshow)
    {
        if (IsMainScene)
        {
            // The flag goes through unchanged.
            uiMainController.DeathspShow(bshow);
        }
    }
    #endregion
    #region 展示死亡界面
    /// <summary>
    /// 玩家在副本死亡
    /// </summary>
    public void ShowDeathUI()
    {
        if (IsMainScene)
        {
            // Calls the controller's ShowDeath.
            uiMainController.ShowDeath();
        }
    }
    #endregion

    #region
    public void ShowEndMovieButton(bool show)
    {
        if (IsMainScene)
        {
            uiMainController.ShowEndMovieButton(show);
        }
    }
    #endregion
    #region 关掉随机属性label
    public void ClearAllTopRightDymi()
    {
        if (IsMainScene)
        {
            uiMainController.ClearAllTopRightDymi();
        }
    }

    #endregion

    #region 屏蔽层
    /// <summary>
    /// 屏蔽层控制
    /// </summary>
    /// <param name="bshow"></param>
    public void ShieldUI(bool bshow)
    {
        // Also forwards while GameApp reports a cross-server session, even when IsMainScene is
        // false.
        if (IsMainScene)
        {
            uiMainController.ShieldUI(bshow);
        }
        else if (GameApp.Instance.isCrossServerNow)
        {
            uiMainController.ShieldUI(bshow);
        }
    }
    #endregion

    #region
    /// <summary>
    /// 玩家被击时控制界面是否关闭
    /// </summary>
    /// <param name="bclose"></param>
    public void BCloseHit(bool bclose)
    {
        if (IsMainScene)
        {
            // The flag goes through unchanged.
            uiMainController.BCloseHit(bclose);
        }
    }
    #endregion
    #region 药品
    public void ShowDoneCount(int usecount, string playername, int Goodsid, int goodsCount)
    {
        // These calls check only that the controller exists.
        if (uiMainController != null)
        {
            uiMainController.ShowDoneCount(usecount, playername, Goodsid, goodsCount);
        }
    }

    public void ShowMaxDoneCount(int UseCount)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowMaxDoneCount(UseCount);
        }
    }

    #endregion

    #region 弹窗显示
    public void ShowBarrage(string str, float lasttime)
    {
        if (IsMainScene)
        {
            // Text and duration go through unchanged.
            uiMainController.ShowBarrage(str, lasttime);
        }
    }
    #endregion
    #region 弹窗控制
    /// <summary>
    /// 控制弹窗显示
    /// </summary>
    /// <param name="bshow"></param>
    public void ShowUIBarrage(bool bshow)
    {
        if (IsMainScene)
        {
            uiMainController.ShowUIBarrage(bshow);
        }
    }

    /// <summary>
    /// 弹窗淡入淡出
    /// </summary>
    public void ShowBarrageBlack()
    {
        if (IsMainScene)
        {
            uiMainController.ShowBarrageBlack();
        }
    }
    #endregion

    #region 公会战 隐藏公会UI
    public void HideGuildUI()
    {
        // No scene or null check.
        uiMainController.HideGuild();
    }
    #endregion
    #region 免费等级奖励
    public void ShowEnqueueNum(uint num)
    {
        // Queue number reaches the login controller only in the login scene.
        if (IsLoginScene)
        {
            uiLoginController.ShowEnqueueNum(num);
        }
    } 
    #endregion
    #region 游戏显示
    public void ShowActivePanel()
    {
        if (IsMainScene)
        {
            // Checks both the scene and the controller.
            if (uiMainController != null)
            {
                uiMainController.ShowActivePanel();
            }
        }
    }
    #endregion

    #region 商城倒计时
    /// <summary>
    /// 展示倒计时
    /// </summary>
    public void ShowShoppingMall()
    {
        // Checks only the controller.
        if (uiMainController != null)
        {
            uiMainController.ShowShoppingMall();
        }
    }
    #endregion

    public void ShowBStrong()
    {
        if (IsMainScene)
        {
            if (uiMainController != null)
            {
                uiMainController.ShowBStrong();
            }
        }
    }

    /// <summary>
    /// 显示召唤BOSS界面
    /// </summary>
    public void ShowBossCall()
    {
        // No scene or null check.
        uiMainController.ShowBossCall();
    }


    #region 炼金
    #region 新版炼金
    public void ShowAlchemy(ActivityData activity)
    {
        if (IsMainScene)
        {
            // Activity data goes through unchanged.
            uiMainController.ShowAlchemy(activity);
        }
    }

    public void UpdateAlchemyDesc(ActivityData activity)
    {
        if (IsMainScene)
        {
            uiMainController.UpdateAlchemyDesc(activity);
        }
    }
    public void ShowGetGold()
    {
        if (IsMainScene)
        {
            uiMainController.ShowGetGold();
        }
    }

    public void HideAlchemy()
    {
        if (IsMainScene)
        {
            uiMainController.HideAlchemy();
        }
    }

    #region 活动任务
    public void ShowActiveQuest()
    {
        if (IsMainScene)
        {
            // Calls the controller's ShowActivityQuest.
            uiMainController.ShowActivityQuest();
        }
    }

    public void HideActivityQuest()
    {
        if (IsMainScene)
        {
            uiMainController.HideActivityQuest();
        }
    }
    /// <summary>
    /// 新版炼金活动数据加载
    /// </summary>
    public void ActivityQuestDataSet()
    {
        if (IsMainScene)
        {
            uiMainController.ActivityQuestDataSet();
        }
    }

    public void ActivityQuestGiveUp(int gid, int qid)
    {
        if (IsMainScene)
        {
            uiMainController.ActivityQuestGiveUp(gid, qid);
        }
    }

    public void ActivityQuestRefresh(Quest que)
    {
        if (IsMainScene)
        {
            uiMainController.ActivityQuestRefresh(que);
        }
    }

    public void ChangeQuestState(Quest que)
    {
        if (IsMainScene)
        {
            uiMainController.ChangeQuestState(que);
        }
    }

    #endregion
    #endregion
    #endregion

    #region 击杀奖励


    /// <summary>
    /// The setter stores an absolute deadline as ServerTime plus value; the getter returns what
    /// remains, divided by 1000. For example, ServerTime 10000 and value 30000 store 40000, and at
    /// ServerTime 15000 the getter returns 25.
    /// </summary>
    public long ZoneLifeTime
    {
        set { zoneLifeTime = GameApp.Instance.ServerTime + value; }
        get { return (zoneLifeTime - GameApp.Instance.ServerTime) / 1000; }
    }

    public int ZoneMonsterNum
    {
        get { return zoneMonsterNum; }
        set { zoneMonsterNum = value;}
    }

    /// <summary>
    /// No scene or null check, so uiMainController must already be set.
    /// </summary>
    public void SetZoneSweepReward(int zoneModelID, List<com.game.proto.RewardGoods> rewardList, int need)
    {
        uiMainController.SetZoneSweepReward(zoneModelID, rewardList, need);
    }
    public void ShowZoneSweep(int zoneModelID)
    {
        uiMainController.ZoneSweep(zoneModelID);
    }
    #endregion

    #region 天气预报
    /// <summary>
    /// 原天气预报
    /// </summary>
    public void SetZoneRewardData(int rewardNum, int lotteryIndex, int indexConsumeType, int indexConsumeValue, int starLv, int useTime, int gold, int exp,int experience)
    {
        // All nine reward values go through unchanged, with no check.
        uiMainController.SetZoneRewardData(rewardNum, lotteryIndex, indexConsumeType, indexConsumeValue, starLv, useTime, gold,exp,experience);
    }

    public void HideZoneReward()
    {
        uiMainController.HideZoneReward();
    }

    public void SetZoneTurnCard(long goodID, int goodNum, int curentIndex, int nextConsumeType, int nextConsumeValue)
    {
        uiMainController.SetZoneTurnCard(goodID, goodNum, curentIndex, nextConsumeType, nextConsumeValue);
    }
    public void ShowTurnAll(List<com.game.proto.RewardGoods> rewardGoods)
    {
        uiMainController.ShowTurnAll(rewardGoods);
    }
    #endregion


    #region Buff图标显示
    public void ShowBuffListUI()
    {
        // Buff icon calls use the controller without any check.
        uiMainController.ShowBuffListUI();
    }

    public void HideBuffListUI()
    {
        uiMainController.HideBuffListUI();
    }

    public void DelBuffByID(long id)
    {
        uiMainController.DelBuffByID(id);
    }
    #endregion
    public void HideChatUI()
    {
        if (IsMainScene)
        {
            uiMainController.HideChatUI();
        }
    }

    public void RoomLifeTime()
    {
        if (IsMainScene)
        {
            uiMainController.RoomLifeTime();
        }
    }

    #region 交易
    public void ShowTrade()
    {
        // Opens the trade menu through ShowByType, then the active view and the page stored in
        // CurType. It needs uiMainController to be set.
        ShowByType(MainMenuType.UITRADE);
        uiMainController.GetTrade().ShowTradeActive();
        uiMainController.GetTrade().GetTradeManage().ShowTradeUIByType(CurType);
    }
    #endregion

    #region 新版充赠
    public void BuyInMall(MallGoods mallgoods)
    {
        if (IsMainScene)
        {
            // The mall goods go through unchanged.
            uiMainController.BuyInMall(mallgoods);
        }
    }

    public void BuyInShop(ShopGoods shopgoods,int shoptype,int CurNum)
    {
        if (IsMainScene)
        {
            uiMainController.BuyInShop(shopgoods, shoptype, CurNum);
        }
    }
    #endregion

    #region 关闭主面板
    public void ShowUIBg(bool bshow)
    {
        // Showing requires a map scene, but hiding only requires the controller, so the background
        // can also be hidden outside a map.
        if (bshow)
        {
            if (IsMainScene)
            {
                uiMainController.ShowUIBg(true);
            }
        }
        else
        {
            if (uiMainController != null)
            {
                uiMainController.ShowUIBg(false);
            }
        }
    }
    #endregion
    #region 人物主界面上的挂机模块
    /// <summary>
    /// 展示挂机按钮上的lable
    /// </summary>
    public void SetBtnAutoFightLabel()
    {
        if (IsMainScene)
        {
            // Only in a map scene.
            uiMainController.SetBtnAutoFightLabel();
        }
    }

    public void SetAutoFightState(bool bshow)
    {
        if (IsMainScene)
        {
            uiMainController.SetAutoFightState(bshow);
        }
    }
    #endregion

    #region 制作几个主界面定制称号的地方
    public void ChangeTopLeftPower(int power)
    {
        if (IsMainScene)
        {
            uiMainController.ChangeTopLeftPower(power);
        }
    }
    #endregion

    #region 10.28重写选择账号界面和更改名字界面
    /// <summary>
    /// 改名字
    /// </summary>
    /// <param name="userid"></param>
    public void ShowChangeName(long userid)
    {
        if (IsLoginScene)
        {
            // User ID reaches the login controller only in the login scene.
            uiLoginController.ShowChangeName(userid);
        }
    }
    /// <summary>
    /// 外部调用刷新选择界面
    /// </summary>
    public void UpDateUserInfo(uint userid, string username)
    {
        if (IsLoginScene)
        {
            uiLoginController.UpDateUserInfo(userid, username);
        }
    }
    #endregion
    #region 招聘员
    /// <summary>
    /// 收益
    /// </summary>
    /// <param name="str"></param>
    public void ShowProceeds(string str)
    {
        if (IsMainScene)
        {
            // Text goes through unchanged.
            uiMainController.ShowProceeds(str);
        }
    }


    public void CheckShieldState()
    {
        if (IsMainScene)
        {
            uiMainController.CheckShieldState();
        }
    }

    public void ShowZoneQueuePanel(long zoneApplyID, int zoneModelID)
    {
        if (IsMainScene)
        {
            // Zone application and model IDs go through unchanged.
            uiMainController.ShowZoneQueuePanel(zoneApplyID, zoneModelID);
        }
    }

    public void ShowZoneTeamEnter(bool boo)
    {
        if (IsMainScene)
        {
            uiMainController.ShowTeamEnter(boo);
        }
    }

    public void ShowZoneLeaderEnter(bool boo)
    {
        if (IsMainScene)
        {
            uiMainController.ShowLeaderEnter(boo);
        }
    }

    public void UpdateZoneQueueTeamInfo()
    {
        if (IsMainScene)
        {
            uiMainController.UpdateZoneQueueTeamInfo();

        }
    }

    public void HideUIZoneQueuingPanel()
    {
        if (IsMainScene)
        {
            uiMainController.HideUIZoneQueuingPanel();
        }
    }

    public void HideUIZonePanel()
    {
        if (IsMainScene)
        {
            uiMainController.HideUIZonePanel();
        }
    }

    public void ShowZoneByQuest()
    {
        if (IsMainScene)
        {
            uiMainController.ShowZoneByQuest();
        }
    }

    public void CheckZone(int id)
    {
        if (IsMainScene)
        {
            uiMainController.CheckZone(id);
        }
    }

    public void UpdatePowerAtZone()
    {
        if (IsMainScene)
        {
            uiMainController.UpdatePowerAtZone();
        }
    }

    public void ShowBuyPowerpanelAtZone()
    {
        if (IsMainScene)
        {
            uiMainController.ShowBuyPowerpanelAtZone();
        }
    }

    public void ShowSweepEffectAtZone(int zoneModelID, List<com.game.proto.RewardGoods> rewardList, int need)
    {
        if (IsMainScene)
        {
            uiMainController.ShowSweepEffectAtZone(zoneModelID, rewardList, need);
        }
    }
    #endregion

    #region 整合福利达到
    public void ShowWelfare()
    {
        // Welfare, achievement and login-reward calls below use the controller without any check.
        uiMainController.ShowWelfare();
    }
    public void HideWelfare()
    {
        uiMainController.HideWelfare();
    }
    #endregion



    #region 成就
    public void ShowAchieveMentUI(int type)
    {
        uiMainController.ShowAchieveMentUI(type);
    }


    public void UpdateTittleUI(com.game.proto.TitleInfo titleInfo)
    {
        uiMainController.UpdateTittleUI(titleInfo);
    }
    public void UpdateAchItemData(int id)
    {
        uiMainController.UpdateAchItemData(id);
    }
    #endregion

    #region 七天登陆奖励活动
    /// <summary>
    /// 显示界面
    /// </summary>
    public void ShowSevenDay()
    {
        uiMainController.ShowSevenDay();
    }
    /// <summary>
    /// 刷新界面显示
    /// </summary>
    /// <param name="onlineTime"></param>
    public void UpdateSevenDayItem(com.game.proto.OnlineTime onlineTime)
    {
        uiMainController.UpdateSevenDayItem(onlineTime);
    }

    #endregion

    #region 30天登陆
    /// <summary>
    /// 显示界面
    /// </summary>
    public void ShowThirtyDay()
    {
        uiMainController.ShowThirtyDay();
    }
    /// <summary>
    /// 刷新界面显示
    /// </summary>
    /// <param name="onlineTime"></param>
    public void UpdateThirtyDayItem(com.game.proto.OnlineTime onlineTime)
    {
        uiMainController.UpdateThirtyDayItem(onlineTime);
    }
    #endregion

    #region 在线奖励
    /// <summary>
    /// 显示界面
    /// </summary>
    public void ShowOnlineReward(int dayOnlineTime)
    {
        uiMainController.ShowOnlineReward(dayOnlineTime);
    }
    /// <summary>
    /// 刷新界面显示
    /// </summary>
    /// <param name="onlineTime"></param>
    public void UpdateOnlineItem(com.game.proto.OnlineTime onlineTime)
    {
        uiMainController.UpdateOnlineItem(onlineTime);
    }
    #endregion

    #region
    public void SetWelfarePush()
    {
        // Checks only the controller.
        if (null != uiMainController)
        {
            uiMainController.SetWelfarePush();
        }
    }
    #endregion

    #region 成就系统已改提醒规则
    public void SetAchTipPush(List<int> achLeftPush)
    {
        if (null != uiMainController)
        {
            uiMainController.SetAchTipPush(achLeftPush);
        }
    }
    #endregion
    /// <summary>
    /// 创建界面人口
    /// </summary>
    /// <param name="postype"></param>
    /// <param name="traget"></param>
    public void SetUIRoleSpin(int postype, Transform traget)
    {
        if (IsMainScene)
        {
            // Position type and target go through unchanged.
            uiMainController.SetUIRoleSpin(postype, traget);
        }
    }


    public void SetRobotInfo(Player player)
    {
        if (IsMainScene)
        {
            uiMainController.SetRobotInfo(player);
        }
    }


    #region 界面显示人口
    public UIContest GetConstestUI()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetConstestUI();
        }
        return null;
    }

    public UIConstestEnding GetConstestEnding()
    {
        if (IsMainScene)
        {
            return uiMainController.GetConstestEnding();
        }
        return null;
    }
    #endregion
    #region 红点提醒
    public void SetPingSpr()
    {
        // Checks only the controller.
        if (uiMainController != null)
        {
            uiMainController.SetPingSpr();
        }
    }

    #endregion

    #region 剧情对话
    /// <summary>
    /// 新剧情对话
    /// </summary>
    /// <param name="info"></param>
    public void ShowNewNpcTalk(QuestNewTalkBox info)
    {
        if (IsMainScene)
        {
            //预处理--打开界面时会关闭所有界面-所以不准动此条代码
            Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(info.nNpcID);
            // The talk is shown at the NPC's position, so nothing appears when MonsterManager has
            // no monster with that ID.
            if (null != monster)
            {
                uiMainController.ShowNpcTalk(info, monster.GetPosition());
            }

        }
    }

    /// <summary>
    /// 随机剧情对话
    /// </summary>
    /// <param name="info"></param>
    public void ShowNewNpcTalk(com.game.proto.ResNpcServicesMessage info)
    {
        if (IsMainScene)
        {
            //预处理--打开界面时会关闭所有界面-所以不准动此条代码
            Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(info.npcId);
            // Same position lookup for the service message's NPC.
            if (null != monster)
            {
                uiMainController.ShowNpcTalk(info, monster.GetPosition());
            }
        }
    }
    #endregion

    public void ShowHitTip(int goodsindex, long num)
    {
        // An unknown goods index shows no tip.
        GoodsData good = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);
        if (good != null)
            ShowHitTip(good, num);
    }
    public void ShowHitTip(GoodsData goodsdata, long num)
    {
        // Checks only the controller.
        if (null != uiMainController)
        {
            uiMainController.ShowHitTip(goodsdata, num);
        }
    }
    /// <summary>
    /// 剧情对话
    /// </summary>
    /// <param name="info"></param>
    public void ShowNewScriptTalk(QuestNewTalkBox info)
    {
        if (IsMainScene)
        {
            // Only in a map scene.
            uiMainController.ShowScriptTalk(info);
        }
    }

    public void ShowTalkDetail(QuestDetail detail)
    {
        // No scene or null check.
        uiMainController.ShowTalkDetail(detail);
    }
    #region 聊天

    /// <summary>
    /// 有消息
    /// </summary>
    /// <param name="chat"></param>
    public void OnChat(com.game.proto.ResChatMessage chat)
    {
        if (IsMainScene)
        {
            // Chat messages reach the controller only in a map scene.
            uiMainController.OnChat(chat);
        }
    }
    /// <summary>
    /// 添加私聊玩家
    /// </summary>
    /// <param name="PlayerID"></param>
    /// <param name="playername"></param>
    public void ShowChatBtnList(long PlayerID, string playername, int index)
    {
        if (IsMainScene)
        {
            uiMainController.ShowChatBtnList(PlayerID, playername, index);
        }
    }

    /// <summary>
    /// 自动清除聊天
    /// </summary>
    public void ClearChat()
    {
        // Checks only the controller.
        if (uiMainController != null)
        {
            uiMainController.ClearChatData();
        }
    }
    #endregion

    #region 获取指向引导
    public UI_Forging GetUIForgin()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetUIForgin();
        }
        return null;
    }
    #endregion  
    #region 获取当前邮件界面
    /// <summary>
    /// 获取当前邮件界面
    /// </summary>
    /// <returns></returns>
    public UIMail GetMailUI()
    {
        if (IsMainScene)
        {
            return uiMainController.GetEmailUI();
        }
        return null;
    }
    #endregion

    #region 榜单
    /// <summary>
    /// 获取榜单UI
    /// </summary>
    /// <returns></returns>
    public UIRankList GetRankUI()
    {
        if (IsMainScene)
        {
            return uiMainController.GetRankUI();
        }
        return null;
    }
    #endregion

    /// <summary>
    /// 面板关闭才会切换菜单面板
    /// </summary>
    private bool canOpen = true;
    /// <summary>
    /// Reports whether the last menu request through ShowByType or OpenUI could open.
    /// </summary>
    public bool GetOpenUI()
    {
        return canOpen;
    }
    public void SetOpenUI(bool bcan)
    {
        canOpen = bcan;
    }
    #region 指引用的特殊界面
    public UIZoneStrategy GetUIZoneStrategy()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIZoneStrategy();
        }
        return null;
    }
    #endregion

    /// <summary>
    /// canOpen starts true. A branch that calls ShowByType overwrites it with whether the menu
    /// opened, the guarded branches set it false, and types without a case body leave it true.
    /// </summary>
    public void OpenUI(INTERFACE_TYPE type)
    {
        SetOpenUI(true);
        switch (type)
        {
            case INTERFACE_TYPE.INTERFACE_TYPE_UNKNOWN:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_EQUIP:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_PROP:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_TITLE:
                ShowByType(MainMenuType.UITITLE);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_SKILL:
                ShowByType(MainMenuType.UISKILL);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_TASK:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_TASK_CAN_ACCEPT:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_UPGRADE:
                ShowByType(MainMenuType.UIGRADE);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_REFINING:
                ShowByType(MainMenuType.UIREFINE);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_FORGE:
                ShowByType(MainMenuType.UIFORGE);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_HORSE:
                ShowByType(MainMenuType.UIPET);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_PET:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_FAMILY:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_CAMP:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_DEPOT:
                ShowByType(MainMenuType.UISTORAGE);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_EQUIP_SHOP:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_GROCERY_SHOP:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_REWARD_INFO:
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_COPYROOM:
                // The copy-room branch only records failure when function 58 is unavailable; it
                // opens nothing itself.
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(58))
                {
                }
                else
                {
                    SetOpenUI(false);
                }
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_RUNES:
                ShowByType(MainMenuType.UIINLAY);
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_TRADE_INSCENE:
                // Trade page 2 is selected only if the trade menu actually opened.
                if (ShowByType(MainMenuType.UITRADE))
                {
                    uiMainController.GetTrade().GetTradeManage().ShowTradeUIByType(2);
                }
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_TRADE_DEEDFORGOD:
                // A player with unFamilyID 0 gets tip string 700076 and canOpen is set to false.
                if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID == 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700076));
                    SetOpenUI(false);
                }
                else
                {
                    if (ShowByType(MainMenuType.UITRADE))
                    {
                        uiMainController.GetTrade().ShowTradeActive();
                        uiMainController.GetTrade().GetTradeManage().ShowTradeUIByType(2);
                        uiMainController.GetTrade().GetTradeManage().ShowGodDeed();
                    }
                }
                break;
            case INTERFACE_TYPE.INTERFACE_TYPE_GEMNOTENOUGH:
                // The gem shortage tip goes through the queued tip flow.
                GemNotEnough();
                break;
        }
    }

    public bool IsLvl(int lvl)
    {
        // True at or above the level; for example level 30 passes a check for 30 and fails a check
        // for 31.
        if (PlayerManager.Instance.GetMainPlayer().byLevel >= lvl)
        {
            return true;
        }
        return false;
    }

    #region 功能开启弹窗
    public void GemNotEnough()
    {
        if (!IsMainScene && !IsLoginScene)
        {
            return;
        }
        // Shows the text of string 700075 as a queued tip of type 95533, under the same scene rule
        // as CreateTip.
        CreatMessageTip(false, 95533, UnitySingleton<DataManager>.Instance.GetString(700075), true, false, null);
    }
    #endregion

    public void CheckUIMenuPush()
    {
        // Only in a map scene.
        if (IsMainScene)
        {
            uiMainController.CheckUIMenuPush();
        }
    }

    public void SetMeditatonPush()
    {
        if (IsMainScene)
        {
            uiMainController.SetMeditatonPush();
        }
    }

    public void CheckEquimentWeared(Goods obj)
    {
        if (IsMainScene)
        {
            uiMainController.CheckEquimentWeared(obj);
        }
    }

    public void ClearCheckEquiment()
    {
        if (IsMainScene)
        {
            uiMainController.ClearCheckEquiment();
        }
    }

    #region 成长基金
    public void ShowBtnByType(int type)
    {
        if (IsMainScene)
        {
            // The type goes through unchanged.
            uiMainController.ShowBtnByType(type);
        }
    }

    /// <summary>
    /// 所有界面播放音效的通用接口
    /// </summary>
    /// <param name="isShow"></param>
    public void PlaySoundShowOrHide(bool isShow)
    {
        // Nothing plays when music is turned off in the local settings.
        if (LocalSetting.SysSetting.CloseMusic)
        {
            return;
        }
        // Both clips are reloaded if either one is missing.
        if (null == uiSoundShow || null == uiSoundHide )
        {
            uiSoundShow = Resources.Load("sound/ui_dakaichuangkou") as AudioClip;
            uiSoundHide = Resources.Load("sound/ui_guanbichuankou") as AudioClip;
        }
        // An AudioSource is added to the MainCamera-tagged object once and then reused; if that
        // camera is missing, no sound plays.
        if (null == audioSource)
        {
            GameObject cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
            if (null != cameraObj && null == audioSource)
            {
                audioSource = cameraObj.AddComponent<AudioSource>();
            }
        }
        // A sound that is still playing is not cut off; the new request is skipped.
        if (null != audioSource && !audioSource.isPlaying)
        {
            audioSource.clip = isShow ? uiSoundShow : uiSoundHide;
            audioSource.Play();
        }
    }
    #endregion

    #region 自动药水
    public void CheckBtnDrug(bool mm)
    {
        // No scene or null check.
        uiMainController.CheckBtnDrug(mm);
    }
    #endregion

    public void ShowAchieveTip(string sprname, string label, string desc, bool bLink)
    {
        // Checks both the controller and the scene.
        if (uiMainController != null && IsMainScene)
        {
            uiMainController.ShowAchieveTip(sprname, label, desc, bLink);
        }
    }

    #region 充值福利
    public UIVipAndRecharge GetUIVipAndRecharge()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetUIVipAndRecharge();
        }
        return null;
    }
    #endregion

    public UIWar GetUIWar()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIWar();
        }
        return null;
    }

    public UIWarRankInfo GetUIWarRankInfo()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIWarRankInfo();
        }
        return null;
    }

    public void CreateWarKillInfo(com.game.proto.ResKilledInfoMessage msg)
    {
        if (IsMainScene)
        {
            // The kill message goes through unchanged.
            uiMainController.CreateWarKillInfo(msg);
        }
    }

    #region 合成小铺
    public void ShowCurPageSmallStage(int flag, Goods good)
    {
        if (IsMainScene)
        {
            // Flag and goods go through unchanged.
            uiMainController.ShowCurPageSmallStage(flag, good);
        }
    }
    #endregion
    #region 冥想系统
    public void ShowMeditation()
    {
        // Meditation calls check only the controller.
        if (uiMainController != null)
        {
            uiMainController.ShowMeditation();
        }
    }

    public void ShowMeditationTip()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowMeditationTip();
        }
    }

    public void HideMeditation()
    {
        if (uiMainController != null)
        {
            uiMainController.HideMeditation();
        }
    }

    public void HideMediataionTip()
    {
        if (uiMainController != null)
        {
            uiMainController.HideMediataionTip();
        }
    }

    public void UpdateMeditationInfo()
    {
        if (uiMainController != null)
        {
            uiMainController.UpdateMeditationInfo();
        }
    }
    public void UpdateMeditationBtnState()
    {
        if (uiMainController != null)
        {
            uiMainController.UpdateMeditationBtnState();
        }
    }
    public void SetFuliPush()
    {
        if (null != uiMainController)
        {
            uiMainController.SetFuliPush();
        }
    }
    #endregion
        
    #region 工会设置图标变化
    public void SetGuildTipPic()
    {
        // Checks only the controller.
        if (null != uiMainController)
        {
            uiMainController.SetGuildTipPic();
        }
    }
    #endregion

    #region 玩家界面小红点
    public void SetHeadPushUI()
    {
        if (null != uiMainController)
        {
            uiMainController.SetHeadPushUI();
        }
    }
    #endregion
    public void updataviptran(int i)
    {
        if (IsMainScene)
        {
            // Only in a map scene.
            uiMainController.updataviptran(i);
        }
    }
    #region 界面指引(不是强引导)
    public UIGuideSp GetUIGuideSp()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetUIGuideSp();
        }
        return null;
    }

    /// <summary>
    /// 设置界面指引
    /// </summary>
    /// <param name="data"></param>
    public void SetGuideSp(GuideData data)
    {
        if (IsMainScene)
        {
            uiMainController.SetGuideSp(data);
        }
    }

    /// <summary>
    /// 隐藏guidesp
    /// </summary>
    public void HideGuideSp()
    {
        if (IsMainScene)
        {
            // Hides the guide sprite only when the controller has one.
            if (uiMainController.GetUIGuideSp() != null)
            {
                uiMainController.GetUIGuideSp().Hide();
            }
        }
    }
    #endregion
    #region 圆桌会议
    public void ShowRoundTeam(List<com.game.proto.RoundPlayerTeam> roundPlayerTeamList)
    {
        if (IsMainScene)
        {
            // The team list goes through unchanged.
            uiMainController.ShowRoundTeam(roundPlayerTeamList);
        }
    }
    #endregion


    #region 活动界面
    /// <summary>
    /// 获取回归活动界面
    /// </summary>
    public UICallBackAction GetuiCallBackAction()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetuiCallBackAction();
        }
        return null;
    }
    public UIDayAction GetUIDayAction()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIDayAction();
        }
        return null;
    }
    #endregion

    /// <summary>
    /// Replaces the first child of tran with a pooled instance of the model that DataManager names
    /// for modelid. The old child goes back to the pool named by its full object name.
    /// </summary>
    public IEnumerator ShowAnyModel(Transform tran, int modelid)
    {
        if (tran == null)
        {
            // A null parent ends the coroutine immediately.
            yield break;
        }

        string modelname = UnitySingleton<DataManager>.Instance.GetModelName(modelid);
        if (tran.childCount > 0)
        {
            string oldname = tran.GetChild(0).name;
            UnitySingleton<PoolManager>.Instance.BackPool(oldname, tran.GetChild(0).gameObject);
        }
        // If the pool does not exist yet, it is created with 4 objects and the coroutine yields
        // one frame at a time until PoolManager reports it, since creation can complete later.
        Pool ObjPool = UnitySingleton<PoolManager>.Instance.GetPool(modelname);
        if (ObjPool == null)
        {
            if (!UnitySingleton<PoolManager>.Instance.HasThisPool(modelname))
            {
                UnitySingleton<PoolManager>.Instance.CreatePool(modelname, modelname, AssetType.MODEL, 4, true);
            }
            while (!UnitySingleton<PoolManager>.Instance.HasThisPool(modelname))
            {
                yield return null;
            }
        }
        ObjPool = UnitySingleton<PoolManager>.Instance.GetPool(modelname);
        GameObject myObj = ObjPool.GetObject();
        // A null object from the pool leaves tran empty.
        if (myObj != null)
        {
            myObj.SetActive(true);
            myObj.transform.parent = tran;
            myObj.transform.localScale = Vector3.one;

            myObj.transform.localPosition = Vector3.zero;
            // Same half turn about Y as the other model setups.
            myObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
        }
    }

    #region 膜拜

    public UIWorship GetUIWorship()
    {
        if (IsMainScene)
        {
            // Returns null outside a map scene.
            return uiMainController.GetUIWorship();
        }
        return null;
    }


    #endregion
    #region 镇妖塔组队
    public UIBrushTower GetUIBrushTower()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIBrushTower();
        }
        return null;
    }

    public UIBuyBuff GetUIBuyBuff()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIBuyBuff();
        }
        return null;
    }



    #endregion

    #region 镇妖塔每日奖励
    public UITowerReword GetUITowerReword()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUITowerReword();
        }
        return null;
    }
    #endregion

    #region 明雷地图打开界面
    public UIMapProgress GetUIMapProgress()
    {
        if (IsMainScene)
        {
            return uiMainController.GetUIMapProgress();
        }
        return null;
    }

    #endregion
    #region 人物模型界面中的三维显示部分
    public void SetPlayerHide(bool bhide)
    {
        // These model-display calls check only the controller.
        if (uiMainController != null)
        {
            uiMainController.SetPlayerHide(bhide);
        }
    }
    public void UpdeateModelShow()
    {
        if (uiMainController != null)
        {
            uiMainController.UpdeateModelShow();
        }
    }

    public GameObject CreatSkipBtn()
    {
        if (uiMainController != null)
        {
            // Returns null when there is no controller.
            return uiMainController.CreatSkipBtn();
        }
        return null;
    }
    public void ShowOutSideBoss()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowOutSideBoss();
        }
    }
    #endregion
    #region 野外BOSS
    public void HideOutSideBoss()
    {
        if (uiMainController != null)
        {
            uiMainController.HideOutSideBoss();
        }
    }
    #endregion


    public void ShowNotice(string str, Vector3 pos)
    {
        if (uiMainController != null)
        {
            // Text and position go through unchanged.
            uiMainController.ShowNotice(str, pos);
        }
    }
    #region 技能推送
    public void ShowSkillPush(bool boo)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowSkillPush(boo);
        }
    }

    public UICharacter GetUICharacter()
    {
        if (uiMainController != null)
        {
            // Returns null when there is no controller.
            return uiMainController.GetUICharacter();
        }
        return null;
    }
    #endregion

    public void ShowLotteryCard()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowLotteryCard();
        }
    }


    public void HideLotteryCard()
    {
        if (uiMainController != null)
        {
            uiMainController.HideLotteryCard();
        }
    }


    #region 玩家升级界面展示部分
    public void IsPlayBtn_LevelRewardAnima(bool isplay)
    {
        if (uiMainController != null)
        {
            // Checks only the controller.
            uiMainController.IsPlayBtn_LevelRewardAnima(isplay);
        }
    }
    #endregion



    public void ShowRoomInfoTime(long time)
    {
        if (uiMainController != null)
        {
            // The time goes through unchanged.
            uiMainController.ShowRoomInfoTime(time);
        }
    }
    public void SetTeamPointAtUIMap(long playerid, Vector3 point)
    {
        if (uiMainController != null)
        {
            uiMainController.SetTeamPointAtUIMap(playerid, point);
        }
    }
    #region 悬赏榜单数据
    public void ShowWanted(int currentPage, int totalPage, int joinNum, List<com.game.proto.BountyInfo> bountyInfoList)
    {
        if (uiMainController != null)
        {
            // Page data and the bounty list go through unchanged.
            uiMainController.ShowWanted(currentPage, totalPage, joinNum, bountyInfoList);
        }
    }

    /// <summary>
    /// 悬赏榜单数据
    /// </summary>
    /// <param name="name"></param>
    public void SetWantedPanelInputPerson(string name)
    {
        if (uiMainController != null)
        {
            uiMainController.SetWantedPanelInputPerson(name);
        }
    }

    public void SetWantedPanelInputMoney(int money, int moneyType)
    {
        if (uiMainController != null)
        {
            uiMainController.SetWantedPanelInputMoney(money, moneyType);
        }
    }

    public void HideFoeMoneyPanel()
    {
        if (uiMainController != null)
        {
            uiMainController.HideFoeMoneyPanel();
        }
    }
    #endregion

    public void ShowWarStartTips()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowWarStart();
        }
    }

    public void ShowLevelReward(bool bo, bool isscale)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowLevelReward(bo, isscale);
        }
    }

    public void ReShowLevelRewardPanel()
    {
        if (uiMainController != null)
        {
            uiMainController.ReShowLevelRewardPanel();
        }
    }

    public void PlayerInColiseumUIShow()
    {
        if (uiMainController != null)
        {
            uiMainController.PlayerInColiseumUIShow();
        }
    }

    #region 等级奖励
    public void ShowLevelRewardPanel()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowLevelRewardPanel();
        }
    }

    public void HideLevelRewardPanel()
    {
        if (uiMainController != null)
        {
            uiMainController.HideLevelRewardPanel();
        }
    }
    #endregion

    #region 交易战场开启提醒
    public TradeWarBroad GetTradeWarBroad()
    {
        if (uiMainController != null)
        {
            // Returns null when there is no controller.
            return uiMainController.GetTradeWarBroad();
        }
        return null;
    }
    #endregion

    public void ShowFindTeam()
    {
        if (uiMainController != null)
        {
            // Team finder calls check only the controller.
            uiMainController.ShowFindTeam();
        }
    }

    public void HideFindTeam()
    {
        if (uiMainController != null)
        {
            uiMainController.HideFindTeam();
        }
    }

    public void ShowTeamZone(List<com.game.proto.TeamZoneInfo> teamZoneList)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowTeamZone(teamZoneList);
        }
    }

    public void HideCreateTeamPanel()
    {
        if (uiMainController != null)
        {
            uiMainController.HideCreateTeamPanel();
        }
    }

    public void ShowRollUI()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowRollUI();
        }
    }

    public void HideRollUI()
    {
        if (uiMainController != null)
        {
            uiMainController.HideRollUI();
        }
    }

    public void SetRollActive(long goodid)
    {
        if (uiMainController != null)
        {
            // The goods ID goes through unchanged.
            uiMainController.SetRollActive(goodid);
        }
    }
    public void ShowAuction()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowAuction();
        }
    }
    public void ShowAuctionSell()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowAuctionSell();
        }
    }
    public UIAuctionSell GetUIAuctionSell()
    {
        if (uiMainController != null)
        {
            // Returns null when there is no controller.
            return uiMainController.GetUIAuctionSell();
        }
        return null;
    }
    public UIAuction GetUIAuction()
    {
        if (uiMainController != null)
        {
            return uiMainController.GetUIAuction();
        }
        return null;
    }
    public void ShowBuyAuctionPanel(Goods good)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowBuyAuctionPanel(good);
        }
    }


    #region
    public void ShowOrHideTeamZoneDeatPanel(bool boo)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowOrHideTeamZoneDeatPanel(boo);
        }
    }
    #endregion
    #region 圣晶矿场
    public void ShowMiningPanel(int activityType)
    {
        // No scene or null check.
        uiMainController.ShowMiningPanel(activityType);
    }
    public UIMiningResidue GetMiningResidue()
    {
        if (uiMainController != null)
        {
            // Returns null when there is no controller; OnEnterMap reads it in the mining scene.
            return uiMainController.GetMiningResidue();
        }
        return null;
    }
    #endregion

    public void ShowCitWarMessage(com.game.proto.ResSignupMessage war)
    {
        if (uiMainController != null)
        {
            // City war messages go through unchanged, with only a controller check.
            uiMainController.ShowCityWarMessage(war);
        }
    }
    /// <summary>
    /// 展示皇宫争霸详情
    /// </summary>
    /// <param name="war"></param>
    public void OnResCityWarListMessage(com.game.proto.ResCityWarListMessage war)
    {
        if (uiMainController != null)
        {
            uiMainController.OnResCityWarListMessage(war);
        }
    }

    /// <summary>
    /// 皇宫战历史伤害
    /// </summary>
    /// <param name="msg"></param>
    public void ShowCityWarHurtRank(com.game.proto.ResCityWarRankListMessage msg)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowCityWarHurtRank(msg);
        }
    }
    /// <summary>
    /// 皇位争霸领取国王 设置管理位置
    /// </summary>
    /// <param name="msg"></param>
    public void OnSetpositionMessage(com.game.proto.ResSetpositionMessage msg)
    {
        if (uiMainController != null)
        {
            uiMainController.OnSetposition(msg);
        }
    }

    /// <summary>
    /// 皇位竞选蛋击玫瑰刷新
    /// </summary>
    /// <param name="msg"></param>
    public void OnResEggsAndRoseMessage(com.game.proto.ResEggsAndRoseMessage msg)
    {
        if (uiMainController != null)
        {
            uiMainController.OnResEggsAndRoseMessage(msg);
        }
    }
    /// <summary>
    /// 隐藏皇宫战历史伤害
    /// </summary>
    public void HideCityWarHurtRank()
    {
        if (uiMainController != null)
        {
            uiMainController.HideCityWarHurtRank();
        }
    }

    public void ShowJoinCityWarButton()
    {
        if (uiMainController != null)
        {
            uiMainController.ShowJoinCityWarButton();
        }
    }

    #region 声望
    /// <summary>
    /// 声望界面
    /// </summary>
    public void ClosePresitige()
    {
        if (uiMainController != null)
        {
            // Checks only the controller.
            uiMainController.ClosePresitige();
        }
    }
    /// <summary>
    /// 显示声望
    /// </summary>
    /// <param name="reputationList"></param>
    public void ShowPresPanel(List<com.game.proto.ReputationInfo> reputationList)
    {
        if (uiMainController != null)
        {
            uiMainController.ShowPresPanel(reputationList);
        }
    }
    #endregion

    /// <summary>
    /// 领土战
    /// </summary>
    public void PlayerInFightingScenseUIPosi()
    {
        if (uiMainController != null)
        {
            // Checks only the controller.
            uiMainController.PlayerInFightingScenseUIPosi();
        }
    }

    /// <summary>
    /// 领土战-隐藏失败按钮
    /// </summary>
    public void HadeTheLoseBtn()
    {
        if (uiMainController != null)
        {
            uiMainController.HadeTheLoseBtn();
        }
    }

    #region 社交
    public void ToOnHorseL()
    {
        if (uiMainController != null)
        {
            // Horse and scene-layout calls check only the controller.
            uiMainController.ToOnHorseL();
        }
    }

    public void PlayerInSocialScenseBtnPositionseL()
    {
        if (uiMainController != null)
        {
            uiMainController.PlayerInSocialScenseBtnPosition();
        }
    }


    public void ToDownHorseL()
    {
        if (uiMainController != null)
        {
            uiMainController.ToDownHorseL();
        }
    }

    public void PlayerToCopyScenseBtnPosition()
    {
        if (uiMainController != null)
        {
            uiMainController.PlayerToCopyScenseBtnPosition();
        }
    }

    public void PlayerInSimpleScenseBtnPositon()
    {
        if (uiMainController != null)
        {
            uiMainController.PlayerInSimpleScenseBtnPositon();
        }
    }
    #endregion
    #region 技能刷新
    public void CheckSkillItem()
    {
        if (uiMainController != null)
        {
            // Checks only the controller.
            uiMainController.CheckSkillItem();
        }
    }
    #endregion

    public void ShowFaceBookActivity(bool boo)
    {
        if (uiMainController != null)
        {
            // The flag goes through unchanged.
            uiMainController.ShowFaceBookActivity(boo);
        }
    }

    public void Switch3DCam(bool cc)
    {
        if (uiMainController != null)
        {
            uiMainController.Switch3DCam(cc);
        }
    }
    /// <summary>
    /// 拖拽坐骑
    /// </summary>
    /// <param name="pos"></param>
    public void DragStartEvent(Vector2 pos)
    {
        // A mount drag starts only when the main player has a HorseID, exactly one finger touches,
        // and the touch lies in the central area: x between a quarter and three quarters of the
        // width, and y between a tenth and five sixths of the height. On a 1280x720 screen that is
        // x 320 to 960 and y 72 to 600.
        if (PlayerManager.Instance.GetMainPlayer().HorseID == 0)
        {
            return;
        }
        if (Input.touchCount > 1)
        {
            return;
        }
        float width = Screen.width;
        float height = Screen.height;
        if (pos.x < width / 4 || pos.x > width * 3 / 4)
        {
            return;
        }
        if (pos.y < height / 10 || pos.y > height * 5 / 6)
        {
            return;
        }
        moveoffy = 0;
        // With no mount in CurMountList the drag is ignored; otherwise the start point is
        // recorded.
        if (DataManager.Instance.CurMountList.ID == 0)
        {
            hasmount = false;
        }
        else
        {
            hasmount = true;
            bPos = pos;
        }
    }

    public void DragEvent(Vector2 pos)
    {
        if (hasmount)
        {
            // Adds the vertical step since the last event, so downward movement subtracts from the
            // total.
            moveoffy += (pos.y - bPos.y);
            bPos = pos;
        }
    }
    #region 技能拖动
    public void DragEndEvent(Vector2 pos)
    {
        if (hasmount)
        {
            // A total upward drag of 200 or more asks the server for the mount; anything less is
            // discarded. Both paths end the drag.
            if (moveoffy < 200)
            {
                hasmount = false;
                moveoffy = 0;
            }
            else
            {
                hasmount = false;
                moveoffy = 0;
                NetManager.Instance.MountAsk();
            }
        }
    }

    public void SkillDragStart(Vector2 pos)
    {
        // Screen size is held as int, so the bounds use integer division; on 1280x720 the zone is
        // x above 960 and y below 480.
        int width = Screen.width;
        int height = Screen.height;
        if ((pos.x > width * 3 / 4) && (pos.y < height * 2 / 3))
        {
            startPos = pos;
        }
    }

    public void SkillDragStay(Vector2 pos)
    {

    }

    public void SkillDragOver(Vector2 pos)
    {
        int width = Screen.width;
        int height = Screen.height;
        // The end point is recorded only inside the same zone.
        if ((pos.x > width * 3 / 4) && (pos.y < height * 2 / 3))
        {
            overPos = pos;
            if ((overPos.x > startPos.x) && (overPos.y > startPos.y) && (Vector2.Distance(startPos, overPos) > 190f))
            {
            }
        }
    }
    public void SkillPanelDrag()
    {

        if (uiMainController != null)
        {
            // Checks only the controller.
            uiMainController.SkillPanelDrag();
        }
    }
    #endregion

    #region 点击事件
    /// <summary>
    /// 界面按键响应
    /// </summary>
    /// <param name="target"></param>
    /// <param name="_event"></param>
    /// <param name="obj"></param>
    public void TouchEvent(string target, string _event, object obj, Vector2 pos)
    {
        // Routes scene touches by event name. Presses and clicks are both ignored while GameApp
        // needs to play a movie, and for OnPress obj must be the boxed pressed flag.
        switch (_event)
        {
            case "OnPress":
                if (!UnitySingleton<GameApp>.Instance.NeedPlayMovie)
                {
                    OnPress(target, (bool)obj, pos);
                }
                break;
            case "OnClick":
                if (UnitySingleton<GameApp>.Instance.NeedPlayMovie)
                {
                    break;
                }
                OnClick(target, pos);
                break;
        }
    }

    /// <summary>
    /// 取消选取对象
    /// </summary>
    public void CancelSelectObject(long id)
    {
        // Clears the selection only when the given ID is the current target; a null target or
        // another ID is ignored.
        if (null == SelectObject)
            return;
        if (id == SelectObject.ID)
            CancelSelectObject();
    }
    /// <summary>
    /// 取消选择对象
    /// </summary>
    public void CancelSelectObject()
    {
        // Clears the target, removes its marker effect and hides the head panel.
        SelectObject = null;
        EffectManager.Instance.DestroyEffectInIndex(selectEffectIndex);
        HideSelectHead();
    }

    /// <summary>
    /// 点击UIOther响应
    /// </summary>
    /// <param name="pressed"></param>
    /// <param name="pos"></param>
    private void OnPressUIOther(bool pressed, Vector2 pos)
    {
        // Acts only on press down.
        if (!pressed)
        {
            return;
        }
        int layerType = 0;
        // ClickLayer returns the hit transform (null for ground) and the layer. Layer 0 is named
        // Default and matches no case, so a miss does nothing here.
        clickTran = ClickLayer(pos, out layerType, out hitPoint);
        switch (LayerMask.LayerToName(layerType))
        {
            case "Monster":
                {
                    // The monster becomes SelectObject before the side checks, so an own-side
                    // target still ends up selected, only without OnSelectObject running.
                    SelectObject = clickTran.gameObject.GetComponent<Monster>();
                    if (SelectObject != null)
                    {
                        MONSTERTYPE mType = (MONSTERTYPE)((Monster)SelectObject).m_MonsterType;
                        // Server types 11 and 12 are checked against the player's war side. In the
                        // trade war and the balance war, an own-side target gets no selection
                        // handling; elsewhere, and for the other side, OnSelectObject runs.
                        if (((Monster)SelectObject).ServerType == 11 || ((Monster)SelectObject).ServerType == 12)
                        {
                            Player myPlayer = PlayerManager.Instance.GetMainPlayer();
                            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR && myPlayer.WarType == ((Monster)SelectObject).ServerType)
                            {
                                //属于己方
                            }
                            else if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
                            {
                                if (myPlayer.WarType == ((Monster)SelectObject).ServerType)
                                {
                                    //属于己方
                                    break;
                                }
                                OnSelectObject();
                            }
                            else
                            {
                                OnSelectObject();
                            }
                        }
                        else if (mType == MONSTERTYPE.EEMTYPE_FUNCTION || mType == MONSTERTYPE.EEMTYPE_GATHERNPC)
                        {
                            // Function and gather NPCs farther than 1.5 units make the player walk
                            // to them by name; closer ones are selected, which also touches them
                            // in OnSelectObject.
                            if (Vector3.Distance(SelectObject.transform.localPosition,
                                   PlayerManager.Instance.GetMainPlayer().transform.localPosition) > 1.5f)
                            {
                                PlayerManager.Instance.GetMainPlayer().FindRole(SelectObject.OrgName);
                            }
                            else
                            {
                                OnSelectObject();
                            }
                        }
                        else
                        {
                            OnSelectObject();
                        }
                    }
                    break;
                }
            case "Player":
                {
                    // Tapping the main player selects nothing.
                    if (!clickTran.gameObject.GetComponent<Player>().IsMain)
                    {
                        SelectObject = clickTran.gameObject.GetComponent<Player>();
                        OnSelectObject();
                    }
                    break;
                }
            case "Walk":
                {
                    // Presses walk only while the camera is not moving, and OnClickUIOther walks
                    // only while it is, so each tap leads to at most one walk.
                    if (!SceneManager.Instance.bCamMove)
                    {
                        OnWalk(hitPoint);
                    }
                    break;
                }
        }
        // Any manual press clears IsAutoClick.
        IsAutoClick = false;
    }

    /// <summary>
    /// 点击UIOther响应
    /// </summary>  
    /// <param name="pos"></param>
    private void OnClickUIOther(Vector2 pos)
    {
        int layerType = 0;
        // Only ground hits matter for a click.
        clickTran = ClickLayer(pos, out layerType, out hitPoint);
        switch (LayerMask.LayerToName(layerType))
        {
            case "Walk":
                {
                    if (SceneManager.Instance.bCamMove)
                    {
                        OnWalk(hitPoint);
                    }
                    break;
                }
        }
        IsAutoClick = false;
    }

    private void OnPressUIMap(bool pressed, Vector2 pos)
    {
        if (!pressed)
        {
            return;
        }
        // Press down on the map is passed to the controller as a map click.
        uiMainController.ClickMap(pos);
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="target"></param>
    /// <param name="pressed"></param>
    private void OnPress(string target, bool pressed, Vector2 pos)
    {
        // Only the UIOther and UIMAP targets are handled; other names are ignored.
        switch (target)
        {
            case "UIOther":
                OnPressUIOther(pressed, pos);
                break;
            case "UIMAP":
                OnPressUIMap(pressed, pos);
                break;
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="target"></param>
    private void OnClick(string target, Vector2 pos)
    {
        // Clicks are handled only for UIOther.
        switch (target)
        {
            case "UIOther":
                OnClickUIOther(pos);
                break;
        }
    }

    /// <summary>
    /// 点击地面后移动主角
    /// </summary>
    /// <param name="pos"></param>
    private void OnWalk(Vector3 pos)
    {
        // Ignored in the level arena until the fight begins.
        if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA && !SceneManager.Instance.isBeginFight)
        {
            return;
        }
        // Marks the destination with effect 2002, placed 0.1 above the ground point.
        EffectManager.Instance.PlaySimplePoint(2002, pos + 0.1f * Vector3.up, 1f, false);
        Player mainPlayer = PlayerManager.Instance.GetMainPlayer();
        if (mainPlayer != null)
        {
            // A gauge action is stopped by walking except in the mining scene; path finding and
            // auto fight are also stopped before the new end point is set.
            if (mainPlayer.RState == RoleState.STATE_GUAGE && SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_MINING)
            {
                mainPlayer.StopAction();
            }
            if (mainPlayer.IsFindWay)
            {
                mainPlayer.StopFindWay();
            }
            if (mainPlayer.bAutoFight || mainPlayer.bAutoMove)
            {
                mainPlayer.SetAutoFight(false);
            }
            mainPlayer.SetMoveEndPoint(pos);
        }
        // A manual walk also clears the normal-skill flag.
        DataManager.Instance.bNomalSkill = false;
    }

    /// <summary>
    /// 求射线触碰物体的层
    /// </summary>
    /// <param name="inPos"></param>
    /// <param name="layerType"></param>
    /// <returns></returns>
    private Transform ClickLayer(Vector3 inPos, out int layerType, out Vector3 walkPoint)
    {

        // Casts a ray from the main camera up to 100 units against the Walk, Player and Monster
        // layers. Priority goes to the first attackable monster found in the hit array, which
        // returns at once, then to the first player hit, and otherwise to the highest ground
        // point; for example, ground hits at y 0.2 and 1.5 give 1.5.
        ray = Camera.main.ScreenPointToRay(inPos);
        int nLayer = Helper.GetLayerMask("Walk,Player,Monster");
        float offset = 100;

        hits = null;
        hits = UnityEngine.Physics.RaycastAll(ray, offset, nLayer);
        bool bPlayerClicked = false; //是否点中了人物
        int nPlayerInx = -1;         //点中人物的下标
        Vector3 bHitPoint = Vector3.zero;
        if (hits != null && hits.Length > 0)
        {
            for (int i = 0; i < hits.Length; i++)
            {
                switch (LayerMask.LayerToName(hits[i].transform.gameObject.layer))
                {
                    case "Monster":
                        if (hits[i].transform.gameObject.layer == LayerMask.NameToLayer("Monster"))
                        {
                            Monster mon = hits[i].transform.GetComponent<Monster>();
                            if (mon == null)
                            {
                                continue;
                            }
                            // Skipping this type lets a player or ground point behind it be chosen
                            // instead.
                            if (mon.m_MonsterType == 9)//过滤到采集类型的怪物
                            {
                                continue;
                            }
                            layerType = LayerMask.NameToLayer("Monster");
                            walkPoint = Vector3.zero;
                            return hits[i].transform;
                        }
                        break;
                    case "Player":
                        if (!bPlayerClicked && hits[i].transform.gameObject.layer == LayerMask.NameToLayer("Player"))
                        {
                            bPlayerClicked = true;
                            nPlayerInx = i;

                        }
                        break;
                    case "Walk":
                        // The first ground hit is taken, then replaced by any higher one; a hit
                        // lying exactly at the zero vector counts as unset.
                        if (bHitPoint.Equals(Vector3.zero))
                        {
                            bHitPoint = hits[i].point;
                        }
                        else if(bHitPoint.y<hits[i].point.y)
                        {
                            bHitPoint = hits[i].point;
                        }
                        break;
                }
            }
            // A player is returned only when no qualifying monster was hit, and walkPoint is zero
            // in that case.
            if (nPlayerInx != -1)
            {
                layerType = LayerMask.NameToLayer("Player");
                walkPoint = Vector3.zero;
                return hits[nPlayerInx].transform;
            }
            walkPoint = bHitPoint;
            layerType = LayerMask.NameToLayer("Walk");
            return null;
        }

        // A miss also clears the hitPoint field directly and reports layer 0.
        hitPoint = Vector3.zero;
        hits = null;
        layerType = 0;
        walkPoint = Vector3.zero;
        return null;
    }

    /// <summary>
    /// 鼠标点中了uiother
    /// </summary>
    /// <param name="inPos"></param>
    /// <returns></returns>
    private bool CilckInOther(Vector3 inPos)
    {
        // Rejects points outside the UI camera's viewport (0 to 1 on both axes), then raycasts 20
        // units on the UI layer. The result is true only if the first collider hit is named
        // UIOther, and clickTran is cleared regardless.
        clickTran = null;
        if (uiCamera != null)
        {
            Vector3 hitPot = uiCamera.ScreenToViewportPoint(inPos);
            if (hitPot.x < 0 || hitPot.x > 1 || hitPot.y < 0 || hitPot.y > 1)
            {
                return false;
            }


            ray = uiCamera.ScreenPointToRay(inPos);  //屏幕点转换为向量
            int nLayer = Helper.GetLayerMask("UI");
            float offset = 20;
            if (Physics.Raycast(ray, out hit, offset, nLayer))
            {
                if (hit.collider.name == "UIOther")
                    return true;
            }
        }
        return false;
    }

    public void TouchLimit(bool bTouch)
    {
        if (IsMainScene)
        {
            // Only in a map scene.
            uiMainController.SetTouchLimit(bTouch);
        }
    }
    #endregion

    #region 各种特殊处理的针对靠近选取和缓慢减速
    #region 自动选择怪物
    #region 选择离玩家距离最近的怪
    public void OnSelectObject(BaseObject obj)
    {
        // Selection made by code marks IsAutoClick, unlike OnSelectObj.
        IsAutoClick = true;
        SelectObject = obj;
        OnSelectObject();
    }
    public void OnSelectObj(BaseObject obj)
    {
        SelectObject = obj;
        OnSelectObject();
    }


    /// <summary>
    /// Applies the current SelectObject. It removes the old marker, resets the normal-attack target
    /// if it names a different object, plays a marker by target kind, shows the head panel and
    /// calls SetSelected. A null target only hides the head panel.
    /// </summary>
    private void OnSelectObject()
    {
        EffectManager.Instance.DestroyEffectInIndex(selectEffectIndex);
        if (null != SelectObject)
        {
            if (DataManager.Instance.objNormalTarget != SelectObject.DisName)
            {
                DataManager.Instance.objNormalTarget = string.Empty;
                DataManager.Instance.bNomalSkill = false;
            }
            if (SelectObject.Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                ServerMonsterType svrType = (ServerMonsterType)((Monster)SelectObject).ServerType;
                // Neutral server monsters get marker 2017 and no NPC or area handling.
                if (svrType == ServerMonsterType.MONSTER_TYPE_NEUTARL)
                {
                    EffectManager.Instance.PlaySimpleOnRole(2017, (Role)SelectObject, 3, -1f, true, 2, true);
                }
                else
                {
                    MONSTERTYPE mType = (MONSTERTYPE)((Monster)SelectObject).m_MonsterType;
                    // Environment objects and the Other type are not really selected: the head
                    // panel is hidden and SetSelected is skipped.
                    if (mType == MONSTERTYPE.EEMTYPE_ENVOBJECT || mType == MONSTERTYPE.Other)
                    {
                        HideSelectHead();
                        return;
                    }

                    switch (mType)
                    {
                        // Function, gather and statue NPCs are touched through NetManager as soon
                        // as they are selected.
                        case MONSTERTYPE.EEMTYPE_FUNCTION://方法NPC
                        case MONSTERTYPE.EEMTYPE_GATHERNPC://采集NPC

                        case MONSTERTYPE.EEMTYPE_STATUE://雕像
                            {
                                UnitySingleton<NetManager>.Instance.TouchNPC(SelectObject);
                                EffectManager.Instance.PlaySimpleOnRole(2005, (Role)SelectObject, 3, -1f, true, 2, true);
                                break;
                            }
                        case MONSTERTYPE.NEMTYPE_MONSERT:
                            {
                                EffectManager.Instance.PlaySimpleOnRole(2006, (Role)SelectObject, 3, -1f, true, 2, true);
                                break;
                            }
                        case MONSTERTYPE.EEMTYPE_TradeWarArea:
                            {
                                // Trade war areas are claimed with AskTradeWarOcc only within 5
                                // units on the ground plane, comparing x and z.
                                Transform roletrans = PlayerManager.Instance.GetMainPlayer().transform;
                                Vector2 currPos = new Vector2(roletrans.localPosition.x, roletrans.localPosition.z);
                                Vector2 targetPos = new Vector2(SelectObject.transform.localPosition.x, SelectObject.transform.localPosition.z);
                                if (Vector2.Distance(currPos, targetPos) <= 5.0f)
                                {
                                    UnitySingleton<NetManager>.Instance.AskTradeWarOcc(SelectObject.ID);
                                }
                                break;
                            }
                    }
                }
            }
            else if (SelectObject.Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
            {
                // Every PK-mode branch leaves the player marker at 2006.
                int modelID = 2006;
                if (PlayerManager.Instance.GetMainPlayer().bAttackModel == (byte)PKSTATE.ATTACK_TEAM)
                {
                    if (DataManager.Instance.TeamHaveMember(((Player)SelectObject).ID))
                    {
                        modelID = 2006;
                    }
                }
                else if (PlayerManager.Instance.GetMainPlayer().bAttackModel == (byte)PKSTATE.ATTACK_TRANDE)
                {
                    if (!DataManager.Instance.checkTrade(((Player)SelectObject).myTrade.tradeID))
                    {
                        modelID = 2006;
                    }
                }
                else if (PlayerManager.Instance.GetMainPlayer().bAttackModel == (byte)PKSTATE.ATTACK_TAG)
                {
                    modelID = 2006;
                }

                EffectManager.Instance.PlaySimpleOnRole(modelID, (Role)SelectObject, 3, -1f, true, 2, true);
            }

            // No head panel in ARENAPUBLIC scenes.
            if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ARENAPUBLIC)
            {
                ShowSelectHead();
            }

            // SetSelected runs for every target that reaches here, including neutral monsters.
            SelectObject.SetSelected();
        }
        else
        {
            HideSelectHead();
        }
    }

    public void ShowSelectHead()
    {
        // Only in a map scene.
        if (IsMainScene)
        {
            uiMainController.ShowSelectHead();
        }
    }

    private void HideSelectHead()
    {
        if (IsMainScene)
        {
            uiMainController.HideSelectHead();
        }
    }

    #region 交易战场对方主城提示
    public void Showtradewarbar()
    {
        // Checks only the controller.
        if (uiMainController != null)
        {
            uiMainController.Showtradewarbar();
        }
    }

    public TradeWarBar GetTradeWarBar()
    {
        if (uiMainController != null)
        {
            return uiMainController.GetTradeWarBar();
        }
        return null;
    }
    #endregion
    #endregion

    public void SwichTarget()
    {
        // With a current target, the search excludes its ID so a different object is picked; with
        // none, any target qualifies. A null result clears the selection.
        if (null == SelectObject)
        {
            OnSelectObj(AutoSelectObject());
        }
        else
        {
            OnSelectObj(AutoSelectObject(SelectObject.ID));
        }
    }

    #region 自动选择目标
    /// <summary>
    /// 自动技能释放目标
    /// </summary>
    public void AutoSelect()
    {
        // Picks the nearest target with no exclusion.
        OnSelectObj(AutoSelectObject());
    }
    #endregion

    /// <summary>
    /// Searches monsters first, except in war scenes and the level arena, then hostile players, and
    /// returns null when neither search finds one.
    /// </summary>
    private BaseObject AutoSelectObject(long notThisID)
    {
        Vector3 posi = PlayerManager.Instance.GetMainPlayer().GetPosition();
        //计算距离
        float distence = 7f;

        BaseObject outObj = null;
        if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_WAR_SCENE
            && SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEVELARENA
            && FindNearerMonster(notThisID, posi, distence, out outObj))
        {
            return outObj;
        }
        if (FindNearerPlayer(notThisID, posi, distence, out outObj, false))
        {
            
            return outObj;
        }

        return null;
    }

    private BaseObject AutoSelectObject()
    {
        return AutoSelectObject(0);
    }


    /// <summary>
    /// Returns the nearest live, attackable monster. minDis starts at 99, so a monster 99 units or
    /// more away is never picked; for example, candidates at 12 and 4 units give the one at 4.
    /// </summary>
    private bool FindNearerMonster(long notThisID, Vector3 pos, float dis, out BaseObject selectObj)
    {
        List<Monster> mons = UnitySingleton<MonsterManager>.Instance.GetAllMonster();

        float dist = 99;
        float minDis = 99;
        Monster outObj = null;
        for (int i = 0; i < mons.Count; i++)
        {
            if (mons[i] == null)
            {
                continue;
            }
            if (!mons[i].IsAlive)
            {
                continue;
            }
            // Monsters missing from the monster table, or with CanBeAttacked 0, are skipped.
            MonsterBase monsterinfo = DataManager.Instance.GetMonster(mons[i].OrgName);
            if (monsterinfo == null)
            {
                continue;
            }
            if (monsterinfo.CanBeAttacked == 0)
            {
                continue;
            }

            // Taken together, only monsters with m_MonsterType 2 that are alive and not of the
            // dead server type pass this check.
            if (mons[i].m_MonsterType != 2 && mons[i].m_MonsterType != 3 || mons[i].m_MonsterType == 3 || !mons[i].IsAlive || mons[i].ServerType == (byte)ServerMonsterType.MONSTER_TYPE_DEAD)
            {
                continue;
            }

            // A notThisID of 0 excludes nothing.
            if (notThisID > 0 && mons[i].ID == notThisID)
            {
                continue;
            }

            // Positions that the main player cannot auto-attack are left out.
            if (!PlayerManager.Instance.GetMainPlayer().CanAutoAttack(mons[i].transform.localPosition))
            {
                //屏蔽顽石
                continue;
                
            }
            // Distance uses world positions, while the attack check above used local positions.
            dist = Vector3.Distance(pos, mons[i].transform.position);
            if (dist < minDis)
            {
                minDis = dist;
                outObj = mons[i];
            }
        }
        mons = null;
        selectObj = outObj;
        return null != outObj;
    }

    private bool FindNearerMonster(Vector3 pos, float dis, out BaseObject selectObj)
    {
        return FindNearerMonster(0, pos, dis, out selectObj);
    }

    /// <summary>
    /// Returns the nearest live player other than the main one who is not on the player's side for
    /// the current scene and PK mode. With btable true it also skips IDs in HaveChoseID, adds the
    /// result there, and clears the list when nothing is left, so repeated calls step through
    /// players nearest-first and then start over.
    /// </summary>
    private bool FindNearerPlayer(long notThisID, Vector3 pos, float dis, out BaseObject selectObj, bool btable)
    {
        List<Player> players = UnitySingleton<PlayerManager>.Instance.GetAllPlayer();

        float dist = 99;
        float minDis = 99;
        Player outObj = null;
        bool bHave = false;
        byte _pkstate = PlayerManager.Instance.GetMainPlayer().bAttackModel;
        // PK mode 0 finds no player unless btable is set.
        if (_pkstate == 0 && !btable)
        {
            selectObj = null;
            return false;
        }
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i] == null)
            {
                continue;
            }
            if (!players[i].IsAlive)
            {
                continue;
            }

            if (players[i].IsMain)
            {
                continue;
            }

            if (players[i].ID == notThisID)
            {
                continue;
            }
            if (btable)
            {
                if (bHasChose(players[i].ID))
                {
                    continue;
                }
            }
            // Own side means: in the war scene the same bAttackModel, in city war the same
            // isattack(), in balance war the same WarType, in trade war or under trade PK the same
            // tradeID, and under team PK a team member.
            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
            {
                if (players[i].bAttackModel == PlayerManager.Instance.GetMainPlayer().bAttackModel)
                {
                    continue;
                }
            }
            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
            {
                if (players[i].myTrade.isattack() == PlayerManager.Instance.GetMainPlayer().myTrade.isattack())
                {
                    continue;
                }
            }
            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
            {
                //屏蔽城战相同阵营
                if (players[i].WarType == PlayerManager.Instance.GetMainPlayer().WarType)
                {
                    continue;
                }
            }
            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || _pkstate == (byte)PKSTATE.ATTACK_TRANDE)
            {
                if (players[i].myTrade != null && PlayerManager.Instance.GetMainPlayer().myTrade != null)
                {
                    if (players[i].myTrade.tradeID == PlayerManager.Instance.GetMainPlayer().myTrade.tradeID)
                    {
                        continue;
                    }
                }
            }
            if (_pkstate == (byte)PKSTATE.ATTACK_TEAM)
            {
                if (DataManager.Instance.TeamHaveMember(players[i].ID))
                {
                    //屏蔽队伍
                    continue;
                }
            }
            bHave = true;
            dist = Vector3.Distance(pos, players[i].transform.position);
            if (dist < minDis||!bHave)
            {
                minDis = dist;
                outObj = players[i];
            }
        }
        players = null;
        selectObj = outObj;

        if (btable)
        {
            if (null != selectObj)
            {
                // For example, with players at 3 and 6 units the first call picks the one at 3,
                // the next the one at 6, and the third finds none and clears the list.
                HaveChoseID.Add(selectObj.ID);
            }
            else
            {
                HaveChoseID.Clear();
            }
        }
        return null != outObj;
    }

    /// <summary>
    /// IDs already picked in the current cycle of FindNearerPlayer(). The list is cleared when a
    /// cycle ends or through ClearChoseList.
    /// </summary>
    List<long> HaveChoseID = new List<long>();
    /// <summary>
    /// Linear search through the chosen IDs.
    /// </summary>
    private bool bHasChose(long playerid)
    {
        for (int i = 0; i < HaveChoseID.Count; i++)
        {
            if (HaveChoseID[i] == playerid)
            { return true; }
        }
        return false;
    }

    public void ClearChoseList()
    {
        HaveChoseID.Clear();
    }

    /// <summary>
    /// With no players it shows tip 700469. Otherwise it tries once; if that search cleared
    /// HaveChoseID because the cycle was used up, it tries again from the start. If there is still
    /// no target, a tip is shown for the team or trade PK modes.
    /// </summary>
    public void FindNearerPlayer()
    {
        if (PlayerManager.Instance.PlayerCount() == 0)
        {
            ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700469));
            return;
        }
        BaseObject selectObj;
        if (FindNearerPlayer(0, PlayerManager.Instance.GetMainPlayer().GetPosition(), 10.0f, out selectObj,true))
        {
            if (null != selectObj)
            {
                OnSelectObj(selectObj);
            }
        }
        if (null == selectObj)
        {
            if (PlayerManager.Instance.PlayerCount() != 0 && FindNearerPlayer(0, PlayerManager.Instance.GetMainPlayer().GetPosition(), 10.0f, out selectObj, true))
            {
                if (null != selectObj)
                {
                    OnSelectObj(selectObj);
                }
            }
            if (null == selectObj)
            {
                byte _pkstate = PlayerManager.Instance.GetMainPlayer().bAttackModel;
                if (_pkstate == (byte)PKSTATE.ATTACK_TEAM)
                {
                    ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700481));
                }
                else if (_pkstate == (byte)PKSTATE.ATTACK_TRANDE)
                {
                    ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700482));
                }
            }
        }

    }


    #region 以玩家为半径的制定对象选择
    /// <summary>
    /// 在半径选择范围内
    /// </summary>
    /// <returns></returns>
    public UnityEngine.Collider[] GetNearObj(Vector3 pos, float dis)
    {

        // Colliders on every layer within dis of pos.
        return Physics.OverlapSphere(pos, dis);
    }
    /// <summary>
    /// 在半径选择范围内
    /// </summary>
    /// <returns></returns>
    public UnityEngine.Collider[] GetNearObj(Vector3 pos, float dis, string mask)
    {
        // Mask with the single layer named by mask.
        return Physics.OverlapSphere(pos, dis, 1 << LayerMask.NameToLayer(mask));
    }

    /// <summary>
    /// 在半径选择范围内
    /// </summary>
    /// <returns></returns>
    public UnityEngine.Collider[] GetNearObj(Vector3 pos, float dis, string[] masks)
    {
        int layerMask = 0x0;
        if (null != masks)
        {
            for (int i = 0; i < masks.Length; i++)
            {

                // Each name sets its layer's bit. The & 31 keeps the shift within 0 to 31, so an
                // unknown name, which NameToLayer reports as -1, sets bit 31.
                layerMask |= 1 << (LayerMask.NameToLayer(masks[i]) & 31);
            }
        }

        return Physics.OverlapSphere(pos, dis, layerMask);
    }

    #endregion
    #endregion
    #endregion

    #region 世界BOSS
    /// <summary>
    /// 展示boss伤害排名
    /// </summary>
    public void ShowBossHurtRank()
    {
        // World boss ranking calls act only in a map scene.
        if (IsMainScene)
        {
            uiMainController.ShowBossHurtRank();
        }
    }
    /// <summary>
    /// 隐藏boss伤害排名
    /// </summary>
    public void HideBossHurtRank()
    {
        if (IsMainScene)
        {
            uiMainController.HideBossHurtRank();
        }
    }
    /// <summary>
    /// 刷新boss伤害排名
    /// </summary>
    /// <param name="worldBossHurtList"></param>
    public void ShowUpdateWorldBossHurtRank(List<com.game.proto.WorldBossHurt> worldBossHurtList)
    {
        if (IsMainScene)
        {
            // The damage list goes through unchanged.
            uiMainController.ShowUpdateWorldBossHurtRank(worldBossHurtList);
        }
    }
    #endregion
}
