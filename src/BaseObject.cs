/*
 * Holds the shared state of a scene object (id, type, model ids, selection, activity) and builds
 * its visible model from a pooled prefab, then wires bind points, the animator, the head display
 * and an optional mount around it. CreateModel starts _CreateModel on the GameApp singleton. That
 * coroutine picks a pool name from GraphicsID, ModelID and Type, waits until PoolManager reports
 * the pool, and takes an instance as MainModel. InitMainComponent then parents that model,
 * initialises the animator and caches bone transforms, which GetBindPos hands out later with the
 * root transform as fallback. CreateHeadUI and InitHeadInfo fill HUDInfo, hurtText, talkText and
 * UpBillboard, which the name, title and icon methods depend on. Many members cast this to Player,
 * Monster or Role, so they require an instance of the matching subclass.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;

public class BaseObject : MonoBehaviour {
    /// <summary>
    /// Numeric kind codes; Type holds one of them, and most branches below use it to decide whether
    /// this may be cast to Player or Monster.
    /// </summary>
    public enum OBJECT_TYPE {
        NTYPE_PLAYER = 1,
        NTYPE_MONSTER = 2,
        NTYPE_NPC = 3,
        NTYPE_PET = 4, //宠物-----新加添入
        NTYPE_GOODS = 500, // 物品
        NTYPE_HORSE = 700, //坐骑
        NTYPE_CARRIAGE = 800, //运镖车
        NTYPE_BUILD = 900, //动态生成出来的NPC
    }
    /// <summary>
    /// Floating image attached for the object; SetFlySprite creates it for a positive id and
    /// returns it to its pool for id 0.
    /// </summary>
    private FlySprite flySprite;

    public OBJECT_TYPE Type {
        set;
        get;
    }

    /// <summary>
    /// Up, chest and down are first looked up under a child named Bind, then replaced by the
    /// model's own Up, Medium and Down children in InitMainComponent. The remaining bind fields are
    /// bone transforms found by path and may stay null when a model lacks that bone.
    /// </summary>
    protected Transform BindUp; //几乎没用到(同Medium)
    protected Transform BindChest; //顶上名字到头部
    protected Transform BindDown; //脚底光圈位置
    protected Transform BindLeftHand;
    protected Transform BindRightHand;
    protected Transform BindRightHandGunKou;
    protected Transform BindDogHeadLeft;
    protected Transform BindDogHeadRight;
    protected Transform BindRightWeapon;
    protected Transform BindLeftWeapon;
    protected Transform BindLongHead;
    protected Transform BindZhongQuanLeftHand;
    protected Transform BindZhongQuanRightHand;

    /// <summary>
    /// Set by setCurBindShoulder from Occupation; occupations not listed there leave the previous
    /// value in place.
    /// </summary>
    public Transform CurBindShoulder;    // 为特效后钉一个金钉
    /// <summary>
    /// Copied from Player.byOccupation during _CreateModel, so it keeps its default of 0 for
    /// non-players and until a player's model is built.
    /// </summary>
    int Occupation;

    #region 武器绑定处理
    /// <summary>
    /// Searches only for fields that are still null, then falls back to the object's own transform,
    /// so after this call BindUp, BindChest and BindDown are never null. CreateHeadUI names the
    /// pooled head object Bind, so these paths resolve into that object's Up, Medium and Down
    /// children when it exists.
    /// </summary>
    private void InitBind() {
        if (BindUp == null) {
            BindUp = transform.Find("Bind/Up");
        }
        if (BindChest == null) {
            BindChest = transform.Find("Bind/Medium");
        }
        if (BindDown == null) {
            BindDown = transform.Find("Bind/Down");
        }
        if (BindUp == null) {
            BindUp = transform;
        }
        if (BindChest == null) {
            BindChest = transform;
        }
        if (BindDown == null) {
            BindDown = transform;
        }
    }


    //给模型道具绑定点
    public Transform GetBindPos(int bindType) {
        // Maps a numeric bind code to a transform: 0 and 2 give the chest, 1 up, 3 down, 4 and 5
        // the hands, 6 the gun muzzle, and 9 and 10 the weapon props. Codes 7, 8, 11, 12 and 13
        // search MainModel's bone hierarchy again on every call, so they need a created model.
        // Unknown codes and missing bones give the root transform, except code 6, which falls back
        // to the chest. Example: GetBindPos(3) on an object with no Bind/Down child returns
        // transform itself through InitBind.
        InitBind();
        Transform p = null;
        switch (bindType) {
            case 0:
                p = BindChest;
                break;
            case 1:
                p = BindUp;
                break;
            case 2:
                p = BindChest;
                break;
            case 3:
                p = BindDown;
                break;
            case 4:
                p = !BindLeftHand ? transform : BindLeftHand;
                break;//左手
            case 5:
                p = !BindRightHand ? transform : BindRightHand;
                break;//right手
            case 6:
                // The muzzle is resolved lazily and cached in the field; GetWeaponEffectBind only
                // returns a transform for players, so other types get the chest here.
                if (BindRightHandGunKou == null)
                    BindRightHandGunKou = GetWeaponEffectBind();
                p = !BindRightHandGunKou ? BindChest : BindRightHandGunKou;
            break;//枪口
            case 7:
                BindDogHeadLeft = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bone001/Bone002/Bone003");
                p = !BindDogHeadLeft ? transform : BindDogHeadLeft;
                break;
            case 8:
                BindDogHeadRight = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_Head/Bip001_HeadNub");
                p = !BindDogHeadRight ? transform : BindDogHeadRight;
                break;
            case 9:
                p = !BindLeftWeapon ? transform : BindLeftWeapon;
                break;//left武器
            case 10:
                p = !BindRightWeapon ? transform : BindRightWeapon;
                break;//right武器
            case 11:
                BindLongHead = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_Neck1/Bip001_Head");
                p = !BindLongHead ? transform : BindLongHead;
                break;//中全嘴
            case 12:
                BindZhongQuanLeftHand = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_L_Clavicle/Bip001_L_UpperArm/Bip001_L_Forearm/Bip001_L_Hand/Bip001_L_Finger0");
                p = !BindZhongQuanLeftHand ? transform : BindZhongQuanLeftHand;
                break;
            //左手
            case 13:
                BindZhongQuanRightHand = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck/Bip001_R_Clavicle/Bip001_R_UpperArm/Bip001_R_Forearm/Bip001_R_Hand/Bip001_R_Finger0");
                p = !BindZhongQuanRightHand ? transform : BindZhongQuanRightHand;
                break;//right手
            default: return transform;
        }
        // Extra fallback that keeps the result non-null for every matched code.
        if (p == null) {
            p = transform;
        }
        return p;
    }


    /// <summary>
    /// For players only, looks for a child named weaponKou under the first child of the
    /// Bip001_Prop1 bone. Any exception, such as GetChild(0) on a prop with no children or a null
    /// MainModel, is caught and yields null. Non-players always get null.
    /// </summary>
    Transform GetWeaponEffectBind() {
        if (Type == OBJECT_TYPE.NTYPE_PLAYER) {
            Transform p = null;
            try {
                // The search only runs while no muzzle is cached. When one is already set, p stays
                // null and null is returned, so assigning the result back to the field clears it.
                if (BindRightHandGunKou == null && MainModel.transform.Find("Bip001/Bip001_Prop1") != null && MainModel.transform.Find("Bip001/Bip001_Prop1").GetChild(0) != null) {
                    p = MainModel.transform.Find("Bip001/Bip001_Prop1").GetChild(0).FindChild("weaponKou");
                }
            } catch (System.Exception) {
                p = null;
            }
            return p;
        }
        return null;
    }
    #endregion


    /// <summary>
    /// Sinks the object 0.9 units in 30 steps of 0.03 units, waiting 0.03 s after each step, so the
    /// whole descent takes at least 0.9 s.
    /// </summary>
    protected IEnumerator GoDown() {
        int i = 0;
        while (i < 30) {
            transform.position += 0.03f * Vector3.down;
            yield return new WaitForSeconds(0.03f);
            i++;
        }
    }

    /// <summary>
    /// Destroys the model object rather than returning it to its pool. Unity defers the destruction
    /// to the end of the frame, and the field keeps referring to the destroyed object until
    /// _CreateModel assigns a new one.
    /// </summary>
    protected void DestroyMainModel() {
        if (MainModel != null) {
            Destroy(MainModel);
        }
    }

    /// <summary>
    /// Gates the per-frame animation and selection checks in Update; buff updates run whatever its
    /// value.
    /// </summary>
    protected bool bActive;

    /// <summary>
    /// Only records the id and kind; building the model is a separate step through CreateModel.
    /// </summary>
    public virtual void Init(long id, OBJECT_TYPE type) {
        ID = id;
        Type = type;
    }

    public void SetActive(bool b) {
        bActive = b;
    }

    public bool IsActive() {
        return bActive;
    }

    //设置飘浮图片的显示
    protected void SetFlySprite(int flyID) {
        // A positive id takes an object from the pool named SP plus the id and adds a FlySprite to
        // it, but only when none exists yet. Later positive ids reuse the existing sprite and only
        // call Init again with the new id. Id 0 returns the sprite to its pool. Negative ids, and
        // positive ids without a model, do nothing. Init casts this to Player, so only players may
        // pass a positive id.
        if (flyID > 0 && MainModel != null) {
            if (flySprite == null) {
                flySprite = UnitySingleton<PoolManager>.Instance.GetPool(
                    "SP" + flyID).GetObject().AddComponent<FlySprite>();
            }
            if (flySprite == null) {
                Helper.LogError("FlySprite is null.");
                return;
            }
            flySprite.Init((Player)this, ((Player)this).UpBillboard, flyID);
        } else if (flyID == 0 && flySprite != null) {
            flySprite.PoolBack();
            flySprite = null;
        }
    }


    //设置飘浮图片的位置
    public void SetFlySpritePos() {
        // Does nothing until both the sprite and the model exist.
        if (flySprite != null && MainModel != null) {
            flySprite.Setpos(transform.position);
        }
    }

    //是否显示飘浮图片，一般都是不显示，公升级以后才显示
    public void IsShowFlySprite(bool bshow) {
        if (flySprite != null && MainModel != null) {
            flySprite.IsShowSprite(bshow);
        }
    }

    public string OrgName = "";
    public string DisName = "";
    /// <summary>
    /// ModelID selects the player model, and the NPC or monster model when non-zero. A non-zero
    /// GraphicsID sends _CreateModel down the non-player branch even for players.
    /// </summary>
    public int ModelID;
    public long ID;
    public int GraphicsID;
    public int HorseID;
    public int HorseModelID;
    public string HorseModelId = "";
    public int HorseLv;
    //几乎没用到
    public int TittleID;
    public int Power;
    /// <summary>
    /// Compared with 1 in _CreateModel to choose the run flag passed to RideMount.
    /// </summary>
    public int isRun;

    //主动态模型,ID=1主角,子模型,ID=2,3,4等
    protected bool IsMainModel;
    /// <summary>
    /// Added to this object by InitMainComponent when absent, and re-initialised with each new
    /// model.
    /// </summary>
    public AnimatorController animator;
    public AnimatorController mountanimator;
    protected bool existMainModel;
    /// <summary>
    /// Pooled model instance; it is parented either to this transform or to a mount's zuoqi001 seat
    /// bone.
    /// </summary>
    protected GameObject MainModel;
    /// <summary>
    /// Mount instance from an M_ pool; its presence decides whether a rebuilt player model is
    /// seated and whether showing the model resumes the mounted loop.
    /// </summary>
    protected GameObject MountModel;
    public bool bMovie;
    //被选择
    protected bool bSelected;

    protected string model = "";

    public float fScale = 1;

    //对话
    protected HUDText hurtText;
    protected HUDHead HUDInfo;
    protected HUDText talkText;
    protected GameObject UpObj;
    public Transform UpBillboard;

    /// <summary>
    /// Name of the last pool used. Both _CreateModel and _CreateMountModel write it, so creating a
    /// mount overwrites the model's pool name.
    /// </summary>
    private string poolmodel = "";
    //是否使用人模动作
    public bool UseHumAction;

    /// <summary>
    /// Buff updates run every frame, even for inactive objects; animation updates and the
    /// distance-based deselection only run while bActive is set.
    /// </summary>
    protected virtual void Update() {
        UpdateBuffList();
        if (!bActive) {
            return;
        }
        UpdateAnimaton();
        if (bSelected) {
            UpdateSelectState();
        }
    }

    protected virtual void UpdateAnimaton() {
    }

    protected virtual void UpdateBuffList() {
    }

    //选中目标距离过远时取消选择
    private void UpdateSelectState() {
        // Players and monsters stay selected at any distance. For other types the main player's
        // distance is checked on every fifth frame, and beyond 10 units the selection is cleared
        // both here and in the UI.
        if (Type == OBJECT_TYPE.NTYPE_PLAYER || Type == OBJECT_TYPE.NTYPE_MONSTER) {
            return;
        }
        if (Time.frameCount % 5 == 0 && Vector3.Distance(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition(), transform.position) > 10f) {
            bSelected = false;
            UnitySingleton<UIManager>.Instance.CancelSelectObject();
        }
    }

    public bool BSelected() {
        return bSelected;
    }

    public void SetSelected() {
        bSelected = true;
    }

    //---------加载模型
    //创建模型出来，加载模型prefab进行处理
    public virtual void CreateModel() {
        // bCreatiing prevents a second build while one is running. The coroutine belongs to the
        // GameApp singleton, so deactivating this object does not stop it.
        if (!bCreatiing) {
            UnitySingleton<GameApp>.Instance.StartCoroutine(_CreateModel());
        }
    }

    public bool bInitEnd = false;
    private string belongName = "";


    public bool HasHeadUI;
    public bool HasModel;
    public bool bShowModel;
    /// <summary>
    /// True from the start of _CreateModel until InitMainComponent has finished; CreateModel,
    /// ChangeModelByMsg and _DiyerModel skip their rebuild while it is set.
    /// </summary>
    private bool bCreatiing;

    public bool GetBCreatiing() {
        return bCreatiing;
    }

    public IEnumerator _CreateModel() {
        // Three paths choose the prefab. Players with GraphicsID 0 use ModelID and a P_ pool. NPCs
        // and monsters with a non-zero ModelID also use a P_ pool. Everything else uses
        // GraphicsID, or the monster name from OrgName when GraphicsID is 0, and an M_ pool. A
        // missing name becomes empty00; for example, an unknown ModelID gives the pool P_empty00.
        bCreatiing = true;
        bInitEnd = false;
        model = "";
        // sex and occ stay 0 in this coroutine, so InitMainComponent's monster ChangeAnimator
        // branch, which needs both non-zero, is not entered from here.
        byte sex = 0;
        byte occ = 0;
        if (GraphicsID == 0 && Type == OBJECT_TYPE.NTYPE_PLAYER) {

          
            model = UnitySingleton<DataManager>.Instance.GetModelName(ModelID);
            if (string.IsNullOrEmpty(model)) {
                Helper.LogError("not found this mode: " + GraphicsID + "," + OrgName);
                model = "empty00";
            }
            poolmodel = "P_" + model;
            if (!UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel)) {
                UnitySingleton<PoolManager>.Instance.CreatePool(poolmodel, model, AssetType.RoleModel, 5);
            }
            // Waits one frame at a time until PoolManager reports the pool. Nothing below runs,
            // and bCreatiing stays set, until the pool exists.
            while ((UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel) == false)) {
                yield return null;
            }

            MainModel = UnitySingleton<PoolManager>.Instance.GetPool(poolmodel).GetObject();
            MainModel.name = poolmodel;
            MainModel.transform.localScale = Vector3.one;

            // Equipment slot 10 holds the weapon. When it is non-zero the model is parented first,
            // then ChangeWepon receives MagcIndex if that is non-zero and the slot-10 id
            // otherwise.
            if (((Player)this).GetCurEquip().CharEuipID[10] != 0) {
                //武器如果有，装到模型身上
                if (MainModel != null) {
					MainModel.transform.parent = this.transform;
                }
                if (((Player)this).GetCurEquip().MagcIndex == 0) {
                    UnitySingleton<EquipAssetsManager>.Instance.ChangeWepon(MainModel, ((Player)this).byOccupation, ((Player)this).GetCurEquip().CharEuipID[10]);
                } else {
                    UnitySingleton<EquipAssetsManager>.Instance.ChangeWepon(MainModel, ((Player)this).byOccupation, ((Player)this).GetCurEquip().MagcIndex);
                }

            }
            // Occupation must be stored here, before InitMainComponent, because setCurBindShoulder
            // reads it there and CreateHeadUI checks it later.
            this.Occupation = ((Player)this).byOccupation;
            ((Player)this).RemoveEffectLightsUI();
            ((Player)this).ForceRemoveEffectLight();
            ((Player)this).ShowLightList();
        } else {
            // GraphicsID takes precedence; with it at zero, the name comes from the monster table
            // keyed by OrgName.
            if (GraphicsID != 0) {
                model = UnitySingleton<DataManager>.Instance.GetModelName(GraphicsID);
            } else {
                model = UnitySingleton<DataManager>.Instance.GetMonsterModelName(OrgName);
            }

            // For NPCs and monsters a non-zero ModelID replaces the name chosen above. The weapon
            // step casts this to Monster, so NPC-typed objects taking this path must be Monster
            // instances.
            if (ModelID != 0 && (Type == OBJECT_TYPE.NTYPE_NPC || Type == OBJECT_TYPE.NTYPE_MONSTER)) {

                model = UnitySingleton<DataManager>.Instance.GetModelName(ModelID);
                if (string.IsNullOrEmpty(model)) {
                    Helper.LogError("not found this mode: " + GraphicsID + "," + OrgName);
                    model = "empty00";
                }

                poolmodel = "P_" + model;
                if (!UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel)) {
                    UnitySingleton<PoolManager>.Instance.CreatePool(poolmodel, model, AssetType.RoleModel, 2);
                }

                while ((UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel) == false)) {
                    yield return null;
                }
                MainModel = UnitySingleton<PoolManager>.Instance.GetPool(poolmodel).GetObject();
                MainModel.name = poolmodel;

                if (((Monster)this).WeaponID != 0) {
                    UnitySingleton<EquipAssetsManager>.Instance.ChangeWepon(MainModel, ((Monster)this).MonsterOCc, ((Monster)this).WeaponID);
                }
            } else {
                if (string.IsNullOrEmpty(model)) {
                    Helper.LogError("not found this mode: " + GraphicsID + "," + OrgName);
                    model = "empty00";
                }
                poolmodel = "M_" + model;

                if (!UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel)) {
                    UnitySingleton<PoolManager>.Instance.CreatePool(poolmodel, model, AssetType.MONSTER, 5);
                }
                while ((UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel) == false)) {
                    yield return null;
                }

                MainModel = UnitySingleton<PoolManager>.Instance.GetPool(poolmodel).GetObject();
                MainModel.name = poolmodel;
            }

            // Monsters of type 11 register their model transform, keyed by ID, with the trade-war
            // bar when that bar exists.
            if (Type == OBJECT_TYPE.NTYPE_MONSTER && ((Monster)this).m_MonsterType == (uint)11) {
                TradeWarBar bar = UnitySingleton<UIManager>.Instance.GetTradeWarBar();
                if (bar != null)
                    bar.LodeNewArea(ID, MainModel.transform);
            }
        }

        // The flags are set in this order so that bInitEnd becomes true and bCreatiing false only
        // after InitMainComponent has wired the model. Code polling either flag therefore sees a
        // finished model.
        HasModel = true;
        bShowModel = true;
        MainModel.SetActive(true);

        InitMainComponent(sex, occ);
        bInitEnd = true;
        bCreatiing = false;

        // If a mount already exists, the rebuilt player model is moved onto the mount's zuoqi001
        // seat bone. This replaces the parenting to this transform that InitMainComponent just
        // applied.
        if (GraphicsID == 0 && Type == OBJECT_TYPE.NTYPE_PLAYER) {
            //骑马需要
            if (MountModel != null) {
                Transform point = MountModel.transform.FindChild("Bip001/Bip001_Pelvis/Bip001_Spine/zuoqi001");
                if (point != null) {
                    MainModel.transform.parent = point;
                    MainModel.transform.localPosition = new Vector3(0f, 0f, 0f);
                    MainModel.transform.localRotation = Quaternion.identity;
                    MainModel.transform.localScale = new Vector3(1, 1, 1);
                }
                if (animator != null) {
                    StartCoroutine(animator.isMountRun(false));
                }
            }

            // For players other than the main player, a horse id or the hidden state requests
            // RideMount. The run flag is true only when isRun is 1, and the request is only made
            // when HorseModelID is non-zero and no mount exists yet.
            if (((Player)this).ID != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID) {
                //开始同屏幕时骑马
                if (((Player)this).HorseID != 0 || ((Player)this).RState == RoleState.STATE_HIDE) {
                    //骑马
                    if (isRun == 1) {
                        if (((Player)this).HorseModelID != 0 && MountModel == null) {
                            UnitySingleton<NetManager>.Instance.RideMount(((Player)this),
                            ((Player)this).HorseModelID,
                            true);
                        }
                    } else {
                        if (((Player)this).HorseModelID != 0 && MountModel == null) {
                            UnitySingleton<NetManager>.Instance.RideMount(((Player)this),
                            ((Player)this).HorseModelID,
                            false);
                        }
                    }
                    
                }
            }
        }

        // Initial actions by state: players in STATE_GUAGE play action 101, and monsters with a
        // non-empty blockStr in state 0 play action 1.
        if (Type == OBJECT_TYPE.NTYPE_PLAYER && ((Player)this).RState == RoleState.STATE_GUAGE) {
            ((Player)this).PlayAction(101);
        }
        if (Type == OBJECT_TYPE.NTYPE_MONSTER && !string.IsNullOrEmpty(((Monster)this).blockStr) && ((Monster)this).State == 0) {
            ((Monster)this).PlayAction(1);
        }
    }

    public void setCurBindShoulder() {
        // Picks a spine or neck bone by occupation. It needs MainModel, and unlisted occupations,
        // including 0 for non-players, leave CurBindShoulder unchanged.
        switch ((EOCCUPATION)Occupation) {
            case EOCCUPATION.OC_BERSERKER:
                CurBindShoulder = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2");
                break;
            case EOCCUPATION.OC_ASSASSIN:
                CurBindShoulder = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2");
                break;
            case EOCCUPATION.OC_MAGE:
                CurBindShoulder = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2");
                break;
            case EOCCUPATION.OC_MADWARRIOR:
                CurBindShoulder = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck");
                break;
            case EOCCUPATION.OC_SHAMAN:
                CurBindShoulder = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2/Bip001_Neck");
                break;
        }
    }
    //当前模型的逻辑相关
    private void InitMainComponent() {
        InitMainComponent(0, 0);
    }

    private void InitMainComponent(byte sex, byte occ) {
        // Puts the model at this object's origin and makes sure an AnimatorController exists. It
        // then replaces the general bind points with the model's own Up, Medium and Down children
        // where present, and looks up the hand, weapon-prop, shoulder and muzzle bones, any of
        // which may come back null.
        if (MainModel != null) {
            if (MainModel.transform.parent != transform) {
                MainModel.transform.parent = transform;
            }
            MainModel.transform.localPosition = Vector3.zero;
            MainModel.transform.localRotation = Quaternion.identity;
            // When the component already exists the field is not reassigned here, so it must
            // already refer to that component before animator.Init runs.
            if (gameObject.GetComponent<AnimatorController>() == null) {
                animator = gameObject.AddComponent<AnimatorController>();
            }
            animator.Init(MainModel);
            if (MainModel.transform.FindChild("Up") != null) {
                BindUp = MainModel.transform.FindChild("Up");
            }
            if (MainModel.transform.FindChild("Medium") != null) {
                BindChest = MainModel.transform.FindChild("Medium");
            }
            if (MainModel.transform.FindChild("Down") != null) {
                BindDown = MainModel.transform.FindChild("Down");
            }
            //显示左右手的时候需要

            BindLeftHand = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2/Bip001_Neck/Bip001_L_Clavicle/Bip001_L_UpperArm/Bip001_L_Forearm/Bip001_L_Hand/texiao002");
            BindRightHand = MainModel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2/Bip001_Neck/Bip001_R_Clavicle/Bip001_R_UpperArm/Bip001_R_Forearm/Bip001_R_Hand/texiao001");

            BindLeftWeapon = MainModel.transform.Find("Bip001/Bip001_Prop2");
            BindRightWeapon = MainModel.transform.Find("Bip001/Bip001_Prop1");

            setCurBindShoulder();
            BindRightHandGunKou = GetWeaponEffectBind();

            // Extras by type. Players get a shadow under BindDown if they are the main player, an
            // animator switch when GraphicsID is 0, and a floating sprite driven by the
            // first-recharge value. Monsters start their birth action and take fScale. Other types
            // only take fScale. Players keep the unit scale set in _CreateModel.
            switch (Type) {
                case OBJECT_TYPE.NTYPE_PLAYER:
                    if (((Player)this).IsMain) {
                        // Instantiated from Resources each time a main-player model is built, and
                        // parented under BindDown so it follows the feet.
                        GameObject g1 = (GameObject)(Instantiate(Resources.Load("shadow")));
                        g1.transform.parent = BindDown;
                        g1.transform.localScale = new Vector3(1, 1, 1);
                        g1.transform.localPosition = Vector3.zero;
                    }
                    if (GraphicsID == 0) {
                        ChangeAnimator();
                    }
                    //主角角色特殊效果的创建

                    int hasFly = ((Player)this).GetIntData("PLAYER_FIRST_RECHARGE");
                    SetFlySprite(hasFly);
                    break;
                case OBJECT_TYPE.NTYPE_MONSTER:
                    if(sex!=0 && occ!=0)
                        animator.ChangeAnimator(occ, 1);
                    StartCoroutine(((Monster)this).SetBirthActionTime());
                    MainModel.transform.localScale = fScale * Vector3.one;
                    break;
                default:
                    MainModel.transform.localScale = fScale * Vector3.one;
                    break;
            }
        }
    }

    #region 动态更改模型
    public void ChangeModelByMsg(int modelid) {
        // Rebuilds from the current GraphicsID and ModelID, destroying the old model first;
        // nothing happens while a build is running.
        if (!bCreatiing) {
            UseHumAction = false;
            DestroyMainModel();
            StartCoroutine(_CreateModel());
        }
    }

    public void DiyerModel(int model_id, bool bAni) {
        StartCoroutine(_DiyerModel(model_id, bAni));
    }
    private IEnumerator _DiyerModel(int model_id, bool bAni) {
        // Sets ModelID, destroys the old model and waits for _CreateModel to finish, so the
        // animator calls that follow act on the new model. With bAni it plays action 3002 and, for
        // occupations 1 to 3, an effect on the role. Without bAni a mounted role loops action
        // 9001. Casts this to Player and Role.
        if (!bCreatiing) {
            ModelID = model_id;
            UseHumAction = false;
            DestroyMainModel();
            yield return StartCoroutine(_CreateModel());
            if (animator != null && bAni) {
                animator.Play(3002);
                switch (((Player)this).byOccupation) {
                    case 1:
                        UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(305, (Role)this, 2, 4f);
                        break;
                    case 2:
                        UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(306, (Role)this, 3, 4f);
                        break;
                    case 3:
                        UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(307, (Role)this, 3, 4f);
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                }
            }
            if (animator != null && !bAni && ((Role)this).RState == RoleState.State_Mount) {
                animator.PlayLoop(9001);
            }
                
        }
    }

    private IEnumerator _TempVideo(int modelid, bool bhum) {
        // Plays action 103 for 1.5 s, then 1001 for 0.2 s, before switching GraphicsID and the
        // human-action flag and rebuilding. Unlike the other rebuilds it does not check
        // bCreatiing.
        animator.PlayLoop(103, 1.5f);
        yield return new WaitForSeconds(1.5f);
        animator.PlayLoop(1001, 0.2f);
        yield return new WaitForSeconds(0.2f);
        GraphicsID = modelid;
        UseHumAction = bhum;
        DestroyMainModel();
        StartCoroutine(_CreateModel());
    }
    #endregion
    public void bShowMainModel(bool bshow) {
        // Acts only on a change of value. Without a model only the flag is stored and applied on
        // the next call. Hiding releases the floating sprite and hides model and mount. Showing
        // restores them and resumes loop 9001 when mounted; that path casts this to Player.
        if (bShowModel == bshow)
            return;

        bShowModel = bshow;
        if (HasModel) {
            if (bShowModel) {
                //特殊效果的创建
                int hasFly = ((Player)this).GetIntData("PLAYER_FIRST_RECHARGE");
                SetFlySprite(hasFly);
				MainModel.SetActive(true);
                if (MountModel != null) {
                    MountModel.SetActive(true);
                    animator.PlayLoop(9001);
                }
            } else {
                //特殊效果的创建
                SetFlySprite(0);
                MainModel.SetActive(false);
                if (MountModel != null) {
                    MountModel.SetActive(false);
                }
            }
        }
    }



    #region 设置头顶名字的显示
    public void CreateHeadUI() {
        // Takes a head object from the HeadUI pool, places it 1 unit above the origin and names it
        // Bind, so InitBind's Bind/Up, Bind/Medium and Bind/Down lookups find its children.
        GameObject headUI = UnitySingleton<PoolManager>.Instance.GetPool("HeadUI").GetObject();
        headUI.transform.parent = transform;
        headUI.transform.localPosition = new Vector3(0f, 1.0f, 0f);
        headUI.name = "Bind";
        headUI.SetActive(true);

        // HasHeadUI must be set before InitHeadInfo, because ShowHUDHead and SetNameHight inside
        // it do nothing while it is false.
        HasHeadUI = true;
        InitHeadInfo(headUI.transform);

        if (Type == OBJECT_TYPE.NTYPE_PLAYER) {
            // Occupation is only filled by _CreateModel, so this raise to 1.3, with a second
            // InitHeadInfo, only takes effect when the model was built first.
            if (Occupation == 4) {
                headUI.transform.localPosition = new Vector3(0f, 1.3f, 0f);
                InitHeadInfo(headUI.transform);
            }
            UnitySingleton<PlayerManager>.Instance.AddHeadUI();
            // Trade-war and balance-war scenes use name colour type 8 and city war uses type 10,
            // both with an empty name string.
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR) {
                UpdateNameColor(string.Empty, 8);
            } else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR) {
                UpdateNameColor(string.Empty, 10);
            }
        }
    }

    //订阅与职业生涯
    public void InitFamilyJob(string job) {
        if (HasHeadUI) {
            HUDInfo.UpdateJob(job);
        }
    }

    //设置个玩家的ui的样式和颜色
    public void UpdateNameColor(string name, int type) {
        // Casts this to Player, so only players may call it; without a head UI it does nothing.
        if (HasHeadUI) {
            ((Player)this).HUDInfo.UpdateNameColor(name, type, (Player)this);
        }
    }
    //设置个玩家的ui的样式和颜色
    public void SetNameColor(Player player) {
        if (HasHeadUI) {
            ((Player)this).HUDInfo.SetNameColor(player, null);
        }
    }
    public void UpVipLevel() {
        if (HasHeadUI) {
            HUDInfo.UpVipLevel(((Player)this));
        }
    }
    public void UpTopLevel() {
        if (HasHeadUI) {
            HUDInfo.UpTopLevel(((Player)this));
        }
    }

    /// <summary>
    /// Rebuilds the name, trade name and title. It fetches HUDInfo from UpBillboard when missing,
    /// so UpBillboard must already be set by InitHeadInfo.
    /// </summary>
    public void ShowTradeHead() {
        string tittlestring = string.Empty;
        TittleInfo tittleinfo = UnitySingleton<DataManager>.Instance.GetTittleInfo(TittleID);
        if (tittleinfo != null) {
            tittlestring = UnitySingleton<DataManager>.Instance.GetString(tittleinfo.TittleName);
        }
        if (HUDInfo == null) {
            HUDInfo = UpBillboard.FindChild("HUDHead").GetComponent<HUDHead>();
        }
        HUDInfo.SetInfo(DisName, ((Player)this).GetTreadName(), tittlestring, string.Empty);
        HUDInfo.SetNameColor((Player)this, DisName);
        if (tittleinfo != null)
            HUDInfo.SetTitleEffect(tittleinfo.GetTitleColor(), tittlestring);
    }

    //初始化Ｕi头顶的位置
    public void InitHeadInfo(Transform head) {
        // Caches the HUD head and damage-text components under Up/Billboard, then fills names by
        // type. Players show name, trade name and title. Monsters show their name and an owner
        // line, or a coloured name for NPCType 3. Other types only get the talk text and the Up
        // object.
        UpBillboard = head.Find("Up/Billboard");
        HUDInfo = UpBillboard.FindChild("HUDHead").GetComponent<HUDHead>();
        hurtText = UpBillboard.FindChild("HUDText").GetComponent<HUDText>();
        HUDInfo.Init();
        //初始化名字跟称号
        if (Type == OBJECT_TYPE.NTYPE_PLAYER) {
            ShowHUDHead(true);
            // The hide-head setting hides the display everywhere except the public arena scene.
            if (LocalSetting.SysSetting.HideHeadShow && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ARENAPUBLIC) {
                HUDInfo.Hide();
            }
            string tittlestring = string.Empty;

            TittleInfo tittleinfo = UnitySingleton<DataManager>.Instance.GetTittleInfo(TittleID);
            if (tittleinfo != null) {
                tittlestring = UnitySingleton<DataManager>.Instance.GetString(tittleinfo.TittleName);
            }
            HUDInfo.SetInfo(DisName, ((Player)this).GetTreadName(), tittlestring, string.Empty);

            HUDInfo.SetNameColor((Player)this, DisName);
            if (tittleinfo != null)
                HUDInfo.SetTitleEffect(tittleinfo.GetTitleColor(), tittlestring);
        } else if (Type == OBJECT_TYPE.NTYPE_MONSTER) {
            MonsterBase baseinfo = ((Monster)this).Baseinfo;
            if (baseinfo != null) {
                belongName = string.Empty;
                // The owner line is only built for ClientType 2 monsters with a positive owner id
                // whose player is known to PlayerManager. String 720279 is formatted with that
                // player's OrgName.
                if (((Monster)this).belongPlayerID > 0 && baseinfo.ClientType == 2) {
                    Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(((Monster)this).belongPlayerID);
                    if (player != null) {
                        belongName = string.Format(UnitySingleton<DataManager>.Instance.GetString(720279), player.OrgName);
                    }
                }
                //任务NPC头顶显示蓝色紫色字体
                if (baseinfo.NPCType == 3) {
                    HUDInfo.SetInfo("[47bdf9]" + DisName + "[-]", string.Empty, string.Empty, string.Empty);
                } else {
                    HUDInfo.SetInfo(DisName, string.Empty, belongName, string.Empty);
                }
                // A non-zero HurtPosY moves the damage text to that Y and keeps its x and z, so it
                // lines up with the health bar.
                if (baseinfo.HurtPosY != 0) {
                    //让血条和伤害飘字的位置正好一样
                    hurtText.transform.localPosition = new Vector3(hurtText.transform.localPosition.x, baseinfo.HurtPosY, hurtText.transform.localPosition.z);
                }
            }
        }

        talkText = UpBillboard.FindChild("TalkText").GetComponent<HUDText>();
        talkText.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);

        // SetNameHight is then called with -1, which matches none of the fly-state cases.
        UpObj = head.FindChild("Up").gameObject;

        //根据飘浮图片设置名字的高度
        SetNameHight(-1);
    }


    ///更新ui
    //初始化Ｕi头顶的位置
    public void UpDateHeadInfo() {
        // Players only. Re-reads components from the existing UpBillboard, so InitHeadInfo must
        // have run before.
        if (Type != OBJECT_TYPE.NTYPE_PLAYER)
            return;

        HUDInfo = UpBillboard.FindChild("HUDHead").GetComponent<HUDHead>();
        hurtText = UpBillboard.FindChild("HUDText").GetComponent<HUDText>();
        HUDInfo.Init();
        //初始化名字跟称号
        ShowHUDHead(true);
        // Unlike InitHeadInfo, the hide setting here exempts the level arena as well as the public
        // arena.
        if (LocalSetting.SysSetting.HideHeadShow && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ARENAPUBLIC && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEVELARENA) {
            HUDInfo.Hide();
        }
        string tittlestring = string.Empty;

        TittleInfo tittleinfo = UnitySingleton<DataManager>.Instance.GetTittleInfo(TittleID);
        if (tittleinfo != null) {
            tittlestring = UnitySingleton<DataManager>.Instance.GetString(tittleinfo.TittleName);
        } else {
            tittlestring = "";
        }

        string belongName = "";
        string familyname = "";

        // The owner and family strings passed here are always empty.
        HUDInfo.UpDateHeadInfo(((Player)this).GetTreadName(), tittlestring, belongName, familyname);
        if (tittleinfo != null)
            HUDInfo.SetTitleEffect(tittleinfo.GetTitleColor(), tittlestring);
    }

    //是否显示ui
    public void ShowHUDHead(bool _show) {
        // In the public arena the head is always shown. Elsewhere it is shown only when asked and
        // the hide-head setting is off.
        if (HasHeadUI) {
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC) {
                //竞技场公共场景名字一直显示
                HUDInfo.gameObject.SetActive(true);
                return;
            }
            if (_show && !LocalSetting.SysSetting.HideHeadShow) {
                HUDInfo.gameObject.SetActive(_show);
            } else {
                HUDInfo.gameObject.SetActive(false);
            }
        }
    }

    public void SetNameShow() {
        // Order of precedence: the hide setting hides, any role that is not the main one shows,
        // and the main player hides during auto-move or auto-fight. Casts this to Role.
        if (HasHeadUI && HUDInfo != null) {
            if (LocalSetting.SysSetting.HideHeadShow) {
                HUDInfo.Hide();
                return;
            }
            if (!((Role)this).isMain) {
                HUDInfo.Show();
                return;
            }

            if (Type == OBJECT_TYPE.NTYPE_PLAYER) {
                if (((Player)this).bAutoMove || ((Player)this).bAutoFight) {
                    HUDInfo.Hide();
                } else {
                    HUDInfo.Show();
                }
            }
        }
    }

    //设置名字的高度
    protected void SetNameHight(int flyState) {
        // Height starts at 0.2. Monsters add their NameOffset, so an offset of 0.5 gives 0.7.
        // Other non-player types keep 0.2.
        if (UpBillboard != null && HasHeadUI) {
            //按照角色的类型，要把特效的那块给预留出来
            float high = 0.2f;  // this is Offset
            float scale = 1;
            float genderOffset = 0;
            switch (Type) {
                case OBJECT_TYPE.NTYPE_MONSTER:
                    MonsterBase baseinfo = ((Monster)this).Baseinfo;
                    if (baseinfo != null) {
                        high += baseinfo.NameOffset;
                    }
                    break;
                case OBJECT_TYPE.NTYPE_PLAYER:
                    if (this is Player) {
                        scale = ((Player)this).byStature / 100f;
                        genderOffset = ((Player)this).byGender == 1 ? 0.1f : 0f;
                        high *= scale;
                    }
                    switch (flyState) {
                        case 0:
                            break;
                        case 1:
                            high += 0.8f;
                            break;
                        case 2:
                            high += 0.3f;
                            break;
                    }
                    high += genderOffset;
                    high = (float)-0.3; //去掉头顶
                    break;
            }
            UpBillboard.localPosition = new Vector3(0f, high, 0f);
        }
    }

    //设置头顶图标位置头顶图标位置
    public void SetHeadIcon(string iconname) {
        // Player icons sit 40 units up, plus 30 for a positive duelHonour and 30 for a non-zero
        // family id; with both, the offset is 100. The family check reads DataManager.MyTradeInfo
        // rather than this player's own fields.
        if (HasHeadUI) {
            HUDInfo.SetHeadIcon(iconname);
            if (Type == OBJECT_TYPE.NTYPE_PLAYER) {
                int addhigh = 40;
                if (((Player)this).duelHonour > 0) {
                    addhigh += 30;
                }
                if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID != 0) {
                    addhigh += 30;
                }
                HUDInfo.SetHeadIconScaleandPos(new Vector3(66.9668F, 66.9668F, 1f), new Vector3(0, addhigh, 0));
            }
        }
    }

    public void UpdateTittleShow(string tittle) {
        if (HUDInfo != null) {
            HUDInfo.UpdateTittleShow(tittle);
        }
    }
    //无任务icon
    public void NoneQuestIcon() {
        if (HUDInfo != null) {
            HUDInfo.setnonequesticon();
        }	
    }

    #endregion

    #region 模型绑定
    public GameObject getMainModel() {
        return MainModel;
    }
    #endregion

    #region 马模型绑定

    public void CreateMountModel(string id,bool isRun,Player pl,int mtype,MountItem imount) {
        StartCoroutine(_CreateMountModel(id,isRun,pl,mtype,imount));
    }
    public IEnumerator _CreateMountModel(string id,bool isRun,Player pl, int mtype, MountItem imount) {
        // Removes any leftover mount child and gives up if the player has no model. Otherwise it
        // polls every 0.5 s until MainModel exists. A null or empty id skips the mount, but
        // FindRoadByMount still runs at the end.
        deletemount();
        if (!pl.HasModel) yield break;
        while(MainModel == null) {//可能在组合时会出现空引用
            yield return new WaitForSeconds(0.5f);
        }
        if (id != "" && id != null) {
            string mountmodel = "";
            mountmodel = id;
            if (string.IsNullOrEmpty(mountmodel)) {
                Helper.LogError("not found this mode: " + GraphicsID + "," + OrgName);
                mountmodel = "empty00";
            }
            // Overwrites the shared poolmodel field with the mount's pool name.
            poolmodel = "M_" + mountmodel;

            if (!UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel)) {
                UnitySingleton<PoolManager>.Instance.CreatePool(poolmodel, mountmodel, AssetType.MOUNT, 2);
            }
            while ((UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodel) == false)) {
                yield return null;
            }
            GameObject gosomdel = UnitySingleton<PoolManager>.Instance.GetPool(poolmodel).GetObject();
            MountModel = gosomdel;
            MountModel.name = gosomdel.name;
            MountModel.SetActive(true);

            // zuoqi001 is the seat bone. Without it the mount is shown and the animator
            // initialised, but the mount is not parented here and the rider is not seated.
            Transform point = MountModel.transform.FindChild("Bip001/Bip001_Pelvis/Bip001_Spine/zuoqi001");
            
            if (animator != null) {
                animator.InitMount(MountModel,isRun,mountmodel,mtype);
            }
            if (point != null) {
                MountModel.transform.parent = transform;
                MountModel.transform.localPosition = Vector3.zero;
                MountModel.transform.localRotation = Quaternion.identity;
                MountModel.transform.localScale = Vector3.one;
                MainModel.transform.parent = point;
                MainModel.transform.localPosition = Vector3.zero;
                MainModel.transform.localRotation = Quaternion.identity;
                MainModel.transform.localScale = Vector3.one;
                // Per-occupation seat offsets apply only when both lists have an entry at that
                // index; occupation 3, for example, needs at least four entries in each list.
                if (pl.Occupation < imount.qPos.Count && pl.Occupation < imount.qRotate.Count) {
                    point.localPosition = imount.qPos[pl.Occupation];
                    point.localRotation = Quaternion.Euler(new Vector3(imount.qRotate[pl.Occupation].x, imount.qRotate[pl.Occupation].y, imount.qRotate[pl.Occupation].z));
                }
            }
        }
        UnitySingleton<NetManager>.Instance.FindRoadByMount(pl);
    }
    public void deletemount() {
        // Destroys the first direct child whose name contains M_mo_zuoqi, then stops. The child
        // count is read once, and Destroy is deferred to the end of the frame, so the indices stay
        // valid during the loop.
        for (int i = 0, count = transform.childCount; i < count; ++i) {
            if (transform.GetChild(i).name.Contains("M_mo_zuoqi")) {
                Destroy(transform.GetChild(i).gameObject);
                break;
            }
        }
    }
    public void RemoveMount(string name) {
        
        if (MountModel != null) {
            // The rider is moved back to this object's origin before the mount goes back to the
            // named pool. The animator leaves mount mode even when no mount existed.
            MainModel.transform.parent = transform;
            MainModel.transform.localScale = Vector3.one;
            MainModel.transform.localPosition = Vector3.zero;
            MainModel.transform.localRotation = Quaternion.identity;
            UnitySingleton<PoolManager>.Instance.BackPool(name, MountModel);
            MountModel = null;
            deletemount();
        }
        if (animator != null) {
            animator.OutMount();
        }
    }
    #endregion

    private void ChangeAnimator() {
        BaseObject obj = this;
        ushort id = 1;
        if (HasModel) {

            // Only runs for a built model with GraphicsID 0 or human actions enabled. It passes
            // occupation and id to the animator, then reapplies the player's current RState
            // through ChangeState.
            if (GraphicsID == 0 || UseHumAction == true) {
                #region   41
                if (((Player)this).isMain) {
                    if (((Player)this).PlayerEquipment.ContainsKey(10))
                        id = 1;
                } else if (((Player)this).EquipQuick.CharEuipID[10] != 0) {
                    id = 1;
                }
                #endregion
                if (animator != null) {
                    animator.ChangeAnimator((byte)((Player)this).byOccupation, id);
                }
                if (UseHumAction == true) {

                    animator.ChangeAnimator((byte)((Player)this).byOccupation, id);
                }
                if (Type == OBJECT_TYPE.NTYPE_PLAYER) {
                    ((Player)obj).ChangeState((int)((Player)obj).RState);
                }
            }
        }
    }
}
