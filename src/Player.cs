/*
 * Keeps the client-side state of one player character, the main player or another player, and
 * drives its per-tick behaviour. Server messages fill its base, fight, guild, backpack and
 * equipment data through the SetBaseInfo, SetFightBaseInfo and ProtoBuf_Deserialize methods; UI
 * and auto-fight code then read and change the goods, cooldown and script-data lists. FixedUpdate
 * does nothing until Init has set bInit; after that it runs height sync, rotation, server
 * corrections, joystick or NavMesh movement, message-driven movement, model checks, skill
 * approach, auto fight, normal attacks and drop pickup in a fixed order each step. The main player
 * reports its movement to the server through sendshapemove, SendNextPos and SendStopMove, while
 * other players follow MoveByMsg and AutotoMoveByMsg. Quest route finding keeps its goal in
 * tragetquest, searches map transfers into SelectWay with SerchMap, walks NavMesh path corners one
 * at a time, and lets CheckTraget decide what to do on arrival.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game.proto;

public partial class Player : Role
{
    /// <summary>
    /// Currency and point totals. SetBaseInfo(ResRoleBasepropertyMessage) overwrites money, gem,
    /// essence, LifeExp, honor, lucky star and magic stone only when the message value is nonzero,
    /// so a zero in the message keeps the previous amount; bindGem is always overwritten.
    /// </summary>
    public int pMoney;
    public int pRune;
    public int LifeExp;
    public int pGem;
    public int bindGem;
    public int Prestige;

    /// <summary>
    /// Exploit is filled from both base-info messages. CheckSkill compares pMoney and LifeExp
    /// against a skill's gold and other costs when deciding whether an upgrade is possible.
    /// </summary>
    public int Exploit;
    public int PhyStrength;
    public int pFeat;
    public int pMorale;
    public int pPremorale;

    public int pTotalExploit;
    public int pHonor;
    public int pLuckyStar;
    public int MagicStone;

    /// <summary>
    /// Toggle used by _FindRole when a long walk should start mounted: the first call asks the
    /// server to mount, sets this and returns; the next call clears it and goes on to path finding.
    /// </summary>
    public bool needridetofindroad;

    public int pEssence;
    //连续签到次数
    public int m_nContinuousNewSign = 0;
    //当前押运镖车
    public int m_BiaoCheID;
    public long qwExp;//角色当前经验值
    public int byOccupation;
    public byte byHead;//头像ID   
    public byte byConstellation;
    /// <summary>
    /// m_Vip receives the vipExp value of the attribute messages, while the level itself is kept in
    /// viplevel.
    /// </summary>
    public int m_Vip = 0;
    public int PowerValue = 0;
    /// <summary>
    /// Stored and returned only through SetNPCid and GetNPCid.
    /// </summary>
    private long npcID;
    public int TowerIntegral;
    public int monthDays;
    public int SitTime;
    public int SitExp;
    public int SitLifeExp;
    public int TopLevel;
    public long TopLevelValue;
    public int TopLvPoint = 0;
    /// <summary>
    /// Added or fetched by InitCameraController for the main player; ReSetRound resets it when
    /// present.
    /// </summary>
    public TestRound testRound;
    /// <summary>
    /// Default height value; both SetBaseInfo overloads replace it from the message.
    /// </summary>
    public byte byStature = 100;
    public TPCameraState tpCameraState;
    public CameraController cameraController;
    /// <summary>
    /// Yaw in degrees applied to joystick input in UpdateMove. InitCameraController sets it from
    /// the map rotation, and each step replaces it with the camera yaw whenever camera control is
    /// allowed.
    /// </summary>
    private float offsetRotationY = 0f;
    /// <summary>
    /// Hotkey and auto-fight settings indexed by slot. SetHotKey accepts slots 0 to 29 only, while
    /// slot 23 is written directly with the normal skill. AutoSkill casts from slots 0-5 and 20-23,
    /// ChekcHpMp reads 6-9 as potion flags and percent thresholds, slot 10 set to 1 bars five skill
    /// IDs from auto casting, and slot 27 set to 1 limits auto attacks to 6 units around
    /// StartFightPos.
    /// </summary>
    public int[] HotKey = new int[32];

    public Vector3 HeadUIPosHigh = new Vector3(0f, 1.5f, 0f);
    public Vector3 HeadUIPosLow = new Vector3(0f, 0.8f, 0f);
    /// <summary>
    /// Set only by Init; FixedUpdate returns at once while it is false, so no movement or AI runs
    /// before initialisation.
    /// </summary>
    private bool bInit = false;
    /// <summary>
    /// Heading in radians last sent by sendshapemove. UpdateMove sends a new move message only when
    /// the current input heading differs from it by more than 0.1; StopMove resets it to 0.
    /// </summary>
    private float PlayerFaceDir;
    /// <summary>
    /// True after a shape-move message has been sent and until SendStopMove or StopMove clears it;
    /// UpdateMove uses it to send the first move once and one stop when input ends.
    /// </summary>
    private bool bMove;
    private float SendOldPosY;
    /// <summary>
    /// Set when MoveControl finds the next step blocked, so the stop message goes out once; cleared
    /// when a free direction is accepted or input is released. UpdateAnimaton keeps the run
    /// animation playing while it is set.
    /// </summary>
    private bool bSendStop;
    private float reaDir;
    /// <summary>
    /// Camera transform cached lazily from CameraController, used by SetCamChangePos to turn input
    /// directions relative to the camera.
    /// </summary>
    private Transform camtran;
    /// <summary>
    /// False while joystick input is nonzero and true otherwise; SetMoveEndPoint(Vector3) refuses
    /// any click or auto move while it is false.
    /// </summary>
    private bool bCanAutoMove;
    /// <summary>
    /// True while quest or map route finding is active. It keeps AutoState from being reset by the
    /// base-info messages, makes StopAutoMove start CheckTraget, and switches several arrival
    /// checks on.
    /// </summary>
    public bool IsFindWay;

    private int viplevel  ;
    private int curvipvalue;

    public int VipLevel
    {
       get{ return viplevel; }
       set { viplevel = value; }
    }

    public int Curvipvalue
    {
        get { return curvipvalue; }
        set { curvipvalue = value; }
    }


    /// <summary>
    /// Cumulative activity records keyed by activity typeID; SetDataChargemoneyActionList adds or
    /// replaces entries and GetChargemoneyTotalNumber reads pushValue2.
    /// </summary>
    public Dictionary<int, CumulativeInfo> ChargemoneyActionList = new Dictionary<int, CumulativeInfo>();
    public AUTOSTATE AutoState = AUTOSTATE.AUTO_NULL;
    public bool bMiniMapFinWay = false;
    public int WarType;
    public int nowWantSkill;
    public Dictionary<int, int> PlayerMountDisguise = new Dictionary<int, int>();
    /// <summary>
    /// Guild membership data; a tradeID of 0 means no guild, in which case GetTreadName returns an
    /// empty string.
    /// </summary>
    public MyTradeInfo myTrade = new MyTradeInfo();

    /// <summary>
    /// Copies only the ID, job and level; the name, alias and other fields set by SetSocialInfo
    /// stay as they were.
    /// </summary>
    public void UpdateMyTrade(TradeMemberInfo trades)
    {
        myTrade.tradeID = trades.charid;
        myTrade.szFamilyJob = trades.byJob;
        myTrade.familylevel = trades.level;
    }

    /// <summary>
    /// A capacity of 0 means the backpack size is not known yet, so the bag never counts as full.
    /// Otherwise only an item count exactly equal to MaxPackegItem returns true.
    /// </summary>
    public bool PackegIsFull()
    {
        if (MaxPackegItem == 0)
        {
            return false;
        }
        if (PackegGoods.Count == MaxPackegItem)
        {
            return true;
        }
        return false;
    }

    public string socialName = string.Empty;
    public string socialAddress = string.Empty;
    public string socialWX = string.Empty;
    public string socialQQ = string.Empty;
    public string socialSina = string.Empty;
    public byte socialSex = 0;
    public byte socialAge = 0;
    public byte socialConstellation = 0;


    public List<DuelRecod> duelFightRecord = new List<DuelRecod>();
    public List<TempleRewardRecord> templeRecord = new List<TempleRewardRecord>();
    // 藏宝图记录宝地goodsCreateID
    public ulong TreasureGoodsCreateID = 0;
    //势力战
    public int OldAttackValue = 0;
    /// <summary>
    /// OldAttackValue is set to the new PowerValue each time SetFightBaseInfo runs.
    /// </summary>
    public int CurAttackValue = 0;
    public int duelHonour;
    public int duelWinNum;
    public int duelFailNum;
    public int duelContineWinNum;

    public long FightFoeID = 0;
    /// <summary>
    /// Backpack items. Lookups scan linearly by ID, name, goods index or grid position;
    /// ProtoBuf_DeserializePackeg rebuilds the list and sorts it by PackegPos.
    /// </summary>
    public List<Goods> PackegGoods = new List<Goods>();
    public List<Goods> SmallPackegGoods = new List<Goods>();
    /// <summary>
    /// Equipped items keyed by equipment column; AddEquipment replaces any item already in a
    /// column.
    /// </summary>
    public Dictionary<int, Goods> PlayerEquipment = new Dictionary<int, Goods>();
    /// <summary>
    /// Per-column equipment snapshot arrays and the weapon illusion index. GetCurEquip returns this
    /// object as-is for players other than the main player, and builds a fresh one from
    /// PlayerEquipment for the main player.
    /// </summary>
    public Equipment EquipQuick = new Equipment();
    /// <summary>
    /// Server script key/value strings, written through AddScripData and ChangeDataValue and read
    /// through GetScriptDataValue and GetIntData.
    /// </summary>
    private Dictionary<string, string> ScriptData = new Dictionary<string, string>();
    /// <summary>
    /// Cooldowns keyed by goods index (CDType 0) and, in the second list, by shared CD type; each
    /// list holds at most one entry per key.
    /// </summary>
    List<CDGoods> GoodsCDList = new List<CDGoods>();
    List<CDGoods> TypeGoodsCDList = new List<CDGoods>();
    /// <summary>
    /// Map IDs of the route found by SerchMap, from the next map to the target map; FindNextWay
    /// drops the head after each map change.
    /// </summary>
    public List<uint> SelectWay = new List<uint>();
    [HideInInspector]
    public NavMeshPath path;
    [HideInInspector]
    public int nextPoint = 0;

    /// <summary>
    /// True while another player is moving by server message; OtherMove does nothing without it.
    /// </summary>
    private bool bMoveByMsg = false;
    private bool bRotation = false;
    private bool bAction = false;
    /// <summary>
    /// True while SetUpdatePos is gliding the character to a server-given position. MoveControl,
    /// OtherMove and SetMoveEndPoint all stand still while it is set.
    /// </summary>
    public bool bUpdatePos = false;
    /// <summary>
    /// Set by FindMap: route finding then ends as soon as the current map equals the target map,
    /// without walking to a point.
    /// </summary>
    private bool bFindMap = false;
    public bool bAutoFight = false;
    /// <summary>
    /// Stop flag for the recursive SerchMap: once a route is found every level of the recursion
    /// breaks out.
    /// </summary>
    private bool bFindWay = false;
    public TragetQuest tragetquest = new TragetQuest();
    public string MountName = string.Empty;
    /// <summary>
    /// Corner index for which SendNextPos was last sent; -1 forces one message for the first corner
    /// of a new path.
    /// </summary>
    private int tempPoint = -1;

    /// <summary>
    /// Backpack capacity from the server; 0 until ProtoBuf_DeserializePackeg has run.
    /// </summary>
    public int MaxPackegItem = 0;
    /// <summary>
    /// Unlock time in seconds, or 0 when that time already lies in the past.
    /// </summary>
    public int nUnlockRemainTime = 0;
    public bool isAskPackage = false;

    private Transform CurWeaponTran;
    private Transform MyTransform;
    private Transform m_SmCurWeaponTwoTran;
    public int StoneAddLv = 0;
    /// <summary>
    /// Goods index remembered while the model is hidden so that ShowModelShowEuqip can apply the
    /// weapon look later; 0 when nothing is pending.
    /// </summary>
    private long oldequipmentindex = 0;
    /// <summary>
    /// Hotkey slot AutoSkill reads next; it steps through 0-5, then 20-23, and wraps back to 0.
    /// </summary>
    private int UseIndex = 0;
    /// <summary>
    /// Server time of the last SetSkillTraget during auto fight; CheckSkillUse switches target when
    /// it becomes too old.
    /// </summary>
    private long useskilllastetime = 0;
    public LightEffectItem lightweapon;
    public LightEffectItem lightequipment;
    private bool bshowAutoinfo = false;
    public bool bAutoUseGoods = false;
    public bool bAutoPickGoods = false;
    private float skillMovejudge = 0.1f; //间隔0.1秒检查是否需要 状态表
    /// <summary>
    /// Seconds left until CheckDrop next scans the drop list; reset to 1.
    /// </summary>
    private float sendtime = 1f;
    /// <summary>
    /// SendPosYTime counts down to the one-second height resend; StartPosY holds -1000 until
    /// CheckPosY records the first height.
    /// </summary>
    private float SendPosYTime = 1f;
    private float StartPosY = -1000f;
    public int nomalSkillID = -1;
    /// <summary>
    /// Attack range of the normal skill, from the skill table; UseNomalAttck adds the monster
    /// radius to it.
    /// </summary>
    private float nomalSkillRange = -1;
    /// <summary>
    /// Last accepted move direction. MoveControl keeps returning it while new input stays within 45
    /// degrees, so small stick wobbles do not change the heading.
    /// </summary>
    private Vector3 Olddir = Vector3.zero;
    private Vector3 OldDirNor = Vector3.zero;
    private Vector3 NewDirNor = Vector3.zero;
    /// <summary>
    /// Final point of the current auto or message move; NextPoint falls back to it after the last
    /// corner, and arrival is detected by comparing curAutoPoint with it.
    /// </summary>
    private Vector3 endPoint = Vector3.zero;
    private Vector3 curAutoDir = Vector3.zero;
    private Vector3 curAutoPoint = Vector3.zero;
    /// <summary>
    /// Direction received by MoveByMsg for another player; OtherMove moves along it each step.
    /// </summary>
    private Vector3 OtherPlayerMoveDir = Vector3.zero;
    /// <summary>
    /// False while another player has a pending end point to reach after a direction move.
    /// </summary>
    private bool bEndMove = true;
    private float fspeed = 6f;
    private Vector3 vdir = Vector3.zero;
    /// <summary>
    /// Target of a SetUpdatePos glide; uppostime is the remaining glide time in seconds and refcity
    /// the velocity SmoothDamp keeps between steps.
    /// </summary>
    private Vector3 tempPos = Vector3.zero;
    private float uppostime = 0.5f;
    private Vector3 refcity = Vector3.zero;

    /// <summary>
    /// Position where auto fight was switched on, or zero when off; CanAutoAttack measures from it.
    /// </summary>
    private Vector3 StartFightPos = Vector3.zero;
    /// <summary>
    /// Countdown in seconds between AutoSkill attempts; reset to 0.1 after a hotkey slot holding a
    /// known skill.
    /// </summary>
    private float skilltime = 0.1f;
    private SkillInfo autoskill = new SkillInfo();
    /// <summary>
    /// Seconds until CheckSkillUse next compares times; reset to 5.
    /// </summary>
    private float checktimecool = 5f;

    private string strAutoinfo = string.Empty;
    /// <summary>
    /// Half-second lock after an automatic potion use, counted down in AutoFightAI.
    /// </summary>
    private float fAutousegoodstime = 0.5f;
    private bool InCamera = false;
    /// <summary>
    /// Landing height and flag for PlayAEffect: while bAeffect is set FixedUpdate lowers the
    /// character until it is within 0.2 of effectpos.y.
    /// </summary>
    private Vector3 effectpos = new Vector3();
    private bool bAeffect = false;
    Vector3 v = Vector3.zero;
  
    /// <summary>
    /// True only while CheckModel calls CreateModel; Create_Model uses it to decide whether a main
    /// player's object is activated or hidden after the model is built.
    /// </summary>
    bool bchekmodelcreate;

    /// <summary>
    /// Lets SetShakeByType run one shake sequence at a time.
    /// </summary>
    bool bInShake = false;

    /// <summary>
    /// Rotation set by SetRoleDir that RotationPH turns toward; RotaTime is the turn length in
    /// milliseconds.
    /// </summary>
    Quaternion targetRotation;
    int RotaTime;

    bool bTurn;

    #region 初始化方法
    /// <summary>
    /// Fills the main player from the full base-property message, then resets auto state and sets
    /// up the normal attack skill.
    /// </summary>
    public void SetBaseInfo(ResRoleBasepropertyMessage data)
    {
        Type = BaseObject.OBJECT_TYPE.NTYPE_PLAYER;
        ID = data.playerAttribute.id;
        GraphicsID = data.playerAttribute.graphicsID;
        OrgName = data.playerAttribute.name;
        DisName = OrgName;
        TittleID = data.playerAttribute.titleid;
        m_lMapID = data.playerAttribute.mapID;
        m_lRegionID = data.playerAttribute.regionID;
        m_fPosX = data.playerAttribute.x;
        m_fPosY = data.playerAttribute.y;
        m_fPosZ = data.playerAttribute.z;
        // The direction vector is turned into one radian value.
        m_lDir = Helper.GetRadian(data.playerAttribute.dir_x, data.playerAttribute.dir_z);
        Speed = data.playerAttribute.speed;
        m_wState = data.playerAttribute.state;
        m_wAction = (short)data.playerAttribute.action;
        byLevel = (byte)data.playerAttribute.level;
        qwExp = data.playerAttribute.exp;
        Exploit = data.playerAttribute.exploit;
        byOccupation = (byte)data.playerAttribute.job;
        byGender = (byte)data.playerAttribute.sex;
        wHp = data.playerAttribute.hp;
        wMp = data.playerAttribute.mp;
        m_btCountry = (byte)data.playerAttribute.country;
        // Each hotkey goes through SetHotKey, so entries past slot 29 are dropped.
        for (int i = 0; i < data.playerAttribute.hotKey.Count; i++)
        {
            SetHotKey(i, (int)data.playerAttribute.hotKey[i]);
        }
        maxHp = data.playerAttribute.maxHp;
        maxMp = data.playerAttribute.maxMp;
        byHead = (byte)data.playerAttribute.icon;
        byStature = (byte)data.playerAttribute.stature;
        ModelID = data.playerAttribute.characterModelId;
        m_Vip = data.playerAttribute.vipExp;
        VipLevel = data.playerAttribute.vipLevel;
        UseHumAction = data.playerAttribute.usehum;
        duelHonour = data.playerAttribute.duelHonour;
        PowerValue = data.playerAttribute.powerValue;
        HorseID = data.playerAttribute.horseID;
        // A horse model ID of 0 falls back to the horse ID itself.
        if (data.playerAttribute.horseModelID == 0)
            HorseModelID = HorseID;
        else
            HorseModelID = data.playerAttribute.horseModelID;
        // Horse level and the current-mount record are set only when the horse is in the mount
        // table.
        if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(HorseID))
        {
            HorseLv = UnitySingleton<DataManager>.Instance.MountDateXML[HorseID].Level;
            UnitySingleton<DataManager>.Instance.CurMountList.ID = HorseID;
            UnitySingleton<DataManager>.Instance.CurMountList.modelID = HorseModelID;
        }
        // The display model is looked up in the mount table first, then in the disguise table; if
        // neither has it, HorseModelId keeps its earlier value.
        if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(HorseModelID))
        {
            HorseModelId = UnitySingleton<DataManager>.Instance.MountDateXML[HorseModelID].ModeId;
        }
        else if (UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(HorseModelID))
        {
            HorseModelId = UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[HorseModelID].ModeId;
        }
        Power = data.playerAttribute.power;

        BattleProperty.MaxHp = maxHp;
        BattleProperty.MaxMp = maxMp;
        // A zero in the message leaves the stored amount unchanged.
        if (data.playerAttribute.money != 0)
        {
            pMoney = data.playerAttribute.money;
        }

        if (data.playerAttribute.gold != 0)
        {
            pGem = data.playerAttribute.gold;
        }

        if (data.playerAttribute.pEssence != 0)
        {
            pEssence = data.playerAttribute.pEssence;
        }

        if (data.playerAttribute.experience != 0)
        {
            LifeExp = data.playerAttribute.experience;
        }

        if (data.playerAttribute.honorValue != 0)
        {
            pHonor = data.playerAttribute.honorValue;
        }


        if (data.playerAttribute.luckyStar != 0)
        {
            pLuckyStar = data.playerAttribute.luckyStar;
        }


        if (data.playerAttribute.magicStone != 0)
        {
            MagicStone = data.playerAttribute.magicStone;
        }

        bindGem = data.playerAttribute.bindgold;
        Helper.LogError(DisName);
        // Each buff goes to BuffManager; a nonzero changeModel replaces GraphicsID, so the last
        // buff with one decides the look.
        for (int i = 0; i < data.playerAttribute.buffs.Count; i++)
        {
            long buffId = data.playerAttribute.buffs[i].buffId;
            int lv = data.playerAttribute.buffs[i].bufflv;
            int modelId = data.playerAttribute.buffs[i].modelId;
            int remain = data.playerAttribute.buffs[i].remain;
            long value = data.playerAttribute.buffs[i].value;
            BasicBuff buff = new BasicBuff(buffId, modelId, lv, remain, value, data.playerAttribute.buffs[i].changeModel);
            if (data.playerAttribute.buffs[i].changeModel != 0)
            {
                GraphicsID = data.playerAttribute.buffs[i].changeModel;
            }
            UnitySingleton<BuffManager>.Instance.AddBuff(this, buff);
            buff = null;
        }


        bAttackModel = (byte)data.playerAttribute.pkState;
        TowerIntegral = data.playerAttribute.towerIntegral;
        if (data.playerAttribute.Lighting.Count > 0)
        {
            Setlightlist(data.playerAttribute.Lighting);
        }
        data = null;
        // Auto state stays as it is while route finding is active, so a refresh during a quest
        // walk does not clear the indicator.
        if (!IsFindWay)
        {
            AutoState = AUTOSTATE.AUTO_NULL;
        }
        bAutoFight = false;
        // The occupation's normal attack is put into hotkey slot 23, and its range comes from the
        // level 1 entry of that skill.
        nomalSkillID = MySingleton<Helper>.Instance.GetPlayerNormalSkillID((byte)byOccupation);
        HotKey[23] = nomalSkillID;
        if (byOccupation == 1)
        {
            HotKey[23] = nomalSkillID;
        }
        nomalSkillRange = UnitySingleton<DataManager>.Instance.GetSkillByID(nomalSkillID, 1).Range_Limit;

        // A level 1 main player gets the default potion settings sent to the server.
        if (IsMain && byLevel == 1)
        {
            SetAutoFightHotKey();
        }
    }

    /// <summary>
    /// Sends the default auto-use settings as slot/value pairs matching the slots ChekcHpMp reads:
    /// slots 6 and 8 switch HP and MP potions on, and slots 7 and 9 set the threshold to 75
    /// percent. With 700 of 1000 HP the rate 0.7 is below 0.75, so a potion would be used during
    /// auto fight.
    /// </summary>
    void SetAutoFightHotKey()
    {
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(6, 1);//生命药品
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(7, 75);//生命快捷设置
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(8, 1);//魔法药品设置
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(9, 75);//魔法快捷设置
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(25, 1);//自动使用药品设置
    }

    /// <summary>
    /// Fills a player from the shorter attribute record, used for players entering view; unlike the
    /// other overload it reads guild data, run state and the battle flag, and currencies are not
    /// touched.
    /// </summary>
    public void SetBaseInfo(PlayerAttribute data)
    {
        Type = BaseObject.OBJECT_TYPE.NTYPE_PLAYER;
        isRun = data.isRun;
        ID = data.id;
        GraphicsID = data.graphicsID;
        OrgName = data.name;
        TittleID = data.titleid;
        DisName = OrgName;
        m_lMapID = data.mapID;
        m_lRegionID = data.regionID;
        m_fPosX = data.x;
        m_fPosZ = data.z;
        m_fPosY = data.y;
        m_lDir = Helper.GetRadian(data.dir_x, data.dir_z);
        // No guild record means no guild: tradeID 0 makes GetTreadName return empty.
        if (data.guildinfo != null)
        {
            myTrade.tradeID = data.guildinfo.guildid;
            myTrade.szFamilyName = data.guildinfo.name;
            myTrade.szFamilyJob = (byte)data.guildinfo.job;
            Helper.LogError(DisName + "  的公会职称:" + data.guildinfo.job);
            myTrade.familylevel = data.guildinfo.level;
            myTrade.citywartradeid = data.guildinfo.citywarid;
        }
        else
        {
            myTrade.tradeID = 0;
        }

        Speed = data.speed;
        HorseID = data.horseID;
        if (data.horseModelID == 0)
            HorseModelID = data.horseID;
        else
            HorseModelID = data.horseModelID;
        if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(HorseID))
        {
            HorseLv = UnitySingleton<DataManager>.Instance.MountDateXML[HorseID].Level;
        }
        if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(HorseModelID))
        {
            HorseModelId = UnitySingleton<DataManager>.Instance.MountDateXML[HorseModelID].ModeId;
        }
        else if (UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(HorseModelID))
        {
            HorseModelId = UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[HorseModelID].ModeId;
        }
        m_wState = data.state;
        m_wAction = (short)data.action;
        byLevel = (byte)data.level;
        qwExp = data.exp;
        byOccupation = data.job;
        byGender = (byte)data.sex;
        wHp = data.hp;
        wMp = data.mp;
        m_btCountry = (byte)data.country;

        for (int i = 0; i < data.hotKey.Count; i++)
        {
            SetHotKey(i, (int)data.hotKey[i]);
        }

        maxHp = data.maxHp;
        maxMp = data.maxMp;
        byHead = (byte)data.icon;
        byStature = (byte)data.stature;
        ModelID = data.characterModelId;
        m_Vip = data.vipExp;
        UseHumAction = data.usehum;
        duelHonour = data.duelHonour;
        PowerValue = data.powerValue;
        if (!IsFindWay)
        {
            AutoState = AUTOSTATE.AUTO_NULL;
        }
        bAutoFight = false;
        nomalSkillID = MySingleton<Helper>.Instance.GetPlayerNormalSkillID((byte)byOccupation);
        HotKey[23] = nomalSkillID;
        if (byOccupation == 1)
        {
            HotKey[23] = nomalSkillID;
        }
        nomalSkillRange = UnitySingleton<DataManager>.Instance.GetSkillByID(nomalSkillID, 1).Range_Limit;
        for (int i = 0; i < data.buffs.Count; i++)
        {
            long buffId = data.buffs[i].buffId;
            int lv = data.buffs[i].bufflv;
            int modelId = data.buffs[i].modelId;
            int remain = data.buffs[i].remain;
            long value = data.buffs[i].value;
            BasicBuff buff = new BasicBuff(buffId, modelId, lv, remain, value,  data.buffs[i].changeModel);
            UnitySingleton<BuffManager>.Instance.AddBuff(this, buff);
            if (data.buffs[i].changeModel != 0)
            {
                GraphicsID = data.buffs[i].changeModel;
            }
            buff = null;
        }


        bAttackModel = (byte)data.pkState;
        viplevel = (int)data.vipLevel;
        if (data.Lighting.Count > 0)
        {
            Setlightlist(data.Lighting);
        }
        // FightState becomes 2 when the battle bit is set in the state flags, otherwise 1.
        if ((data.state & (int)GameState.GS_BATTLE) != 0)
        {
            FightState = 2;
        }
        else
        {
            FightState = 1;
        }
        data = null;
        // Other players shown in the level arena are also passed to the UI as robot info.
        if (!isMain)
        {
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
            {
                UnitySingleton<UIManager>.Instance.SetRobotInfo(this);
            }
        }
    }

    /// <summary>
    /// Fills a selected player's view: level, name and power first, then the fight attributes are
    /// wrapped into a ResPlayerAttributeMessage so SetFightBaseInfo can be reused, and finally the
    /// equipment list is rebuilt.
    /// </summary>
    public void SetOtherPlayerData(ResSelectPlayerAttributeMessage res)
    {
        wHp = res.hp;
        wMp = res.mp;
        byLevel = (byte)res.level;
        qwExp = res.exp;
        byOccupation = res.job;
        byGender = (byte)res.sex;
        ID = res.playerID;
        OrgName = res.playerName;
        DisName = OrgName;
        PowerValue = res.fighting;
        viplevel = res.viplevel;
        ModelID = res.playerModeID;
        ResPlayerAttributeMessage attr = new ResPlayerAttributeMessage();
        attr.ability = res.playerAttribute;
        if (res.Lighting.Count > 0)
        {
            Setlightlist(res.Lighting);
        }
        SetFightBaseInfo(attr);
        DeserializeEquipment(res.equipDataList);
    }

    /// <summary>
    /// Refreshes the head UI, and only when one exists.
    /// </summary>
    public void SetProtectCarState()
    {
        if (HasHeadUI == true)
        {
            UpDateHeadInfo();
        }
    }

    /// <summary>
    /// Stores one hotkey value; positions outside 0 to 29 are ignored, so for example SetHotKey(30,
    /// 5) changes nothing.
    /// </summary>
    public void SetHotKey(int kPos, int keyValue)
    {
        if (kPos > 29 || kPos < 0)
        {
            return;
        }
        HotKey[kPos] = keyValue;
    }

    /// <summary>
    /// Copies every fight attribute from the message into BattleProperty, sets PowerValue and
    /// OldAttackValue from the fight value, and then removes the occupation's bare values.
    /// </summary>
    public void SetFightBaseInfo(ResPlayerAttributeMessage data)
    {
        maxHp = (uint)data.ability.HpMax;
        Speed = (int)data.ability.speed;
        BattleProperty.MaxHp = (uint)data.ability.HpMax;
        BattleProperty.MaxMp = (uint)data.ability.MpMax;
        BattleProperty.PhyMinAtk = (int)data.ability.dcmin;
        BattleProperty.PhyMaxAtk = (int)data.ability.dcmax;
        BattleProperty.EleMinAtk = (int)data.ability.mcmin;
        BattleProperty.EleMaxAtk = (int)data.ability.mcmax;
        BattleProperty.ArmorMax = (int)data.ability.acmax;
        BattleProperty.ArmorMin = (int)data.ability.acmin;
        BattleProperty.ResistMax = (int)data.ability.macmax;
        BattleProperty.ResistMin = (int)data.ability.macmin;
        BattleProperty.DodgeValueMin = (int)data.ability.juckmin;
        BattleProperty.DodgeValueMax = (int)data.ability.juckmax;
        BattleProperty.HitValueMin = (int)data.ability.hitmin;
        BattleProperty.HitValueMax = (int)data.ability.hitmax;
        BattleProperty.AttackSpeed = data.ability.attackSpeed;
        BattleProperty.PhyReduceMin = (int)data.ability.dcharmdelmin;
        BattleProperty.PhyReduceMax = (int)data.ability.dcharmdelmax;
        BattleProperty.EleReduceMax = (int)data.ability.mcharmdelmax;
        BattleProperty.EleReduceMin = (int)data.ability.mcharmdelmin;
        BattleProperty.CtValueMax = (int)data.ability.CtMax;
        BattleProperty.CtValueMin = (int)data.ability.CtMin;
        BattleProperty.CtPowerValueMax = (int)data.ability.CtValueMax;
        BattleProperty.CtPowerValueMin = (int)data.ability.CtValueMin;
        BattleProperty.TenValueMax = (int)data.ability.geDangMax;
        BattleProperty.TenValueMin = (int)data.ability.geDangMin;
        BattleProperty.PhyPenMax = (int)data.ability.Penmax;
        BattleProperty.PhyPenMin = (int)data.ability.Penmin;
        BattleProperty.PhyReboundMax = (int)data.ability.PhyReboundMax;
        BattleProperty.PhyReboundMin = (int)data.ability.PhyReboundMin;
        BattleProperty.EleReboundMax = (int)data.ability.EleReboundMax;
        BattleProperty.EleReboundMin = (int)data.ability.EleReboundMin;
        BattleProperty.ToughnessMax = (int)data.ability.ToughnessMax;
        BattleProperty.ToughnessMin = (int)data.ability.ToughnessMin;

        PowerValue = (int)data.ability.FightValue;
        OldAttackValue = PowerValue;
        data = null;
        // The dictionary is chosen by occupation from the DataManager tables named in each case.
        Dictionary<EGOODS_ADDON_PRO, float> occpudic = new Dictionary<EGOODS_ADDON_PRO, float>();
        switch ((EOCCUPATION)byOccupation)
        {
            case EOCCUPATION.OC_BERSERKER:
                occpudic = UnitySingleton<DataManager>.Instance.GoodForce_Knight;
                break;
            case EOCCUPATION.OC_ASSASSIN:
                occpudic = UnitySingleton<DataManager>.Instance.GoodForce_Magic;
                break;
            case EOCCUPATION.OC_MAGE:
                occpudic = UnitySingleton<DataManager>.Instance.GoodForce_Hunter;
                break;
            case EOCCUPATION.OC_MADWARRIOR:
                occpudic = UnitySingleton<DataManager>.Instance.GoodForce_MadWarrior;
                break;
            case EOCCUPATION.OC_SHAMAN:
                occpudic = UnitySingleton<DataManager>.Instance.GoodForce_Creed;
                break;
            default:
                break;
        }
        // Bare hit, dodge and crit power are subtracted from both ends of each range; for example
        // HitValueMin 120 with a Bare_Hit of 20 becomes 100. The bare speed replaces SpeedStand.
        if (occpudic != null)
        {
            BattleProperty.HitValueMin -= (int)occpudic[EGOODS_ADDON_PRO.Bare_Hit];
            BattleProperty.HitValueMax -= (int)occpudic[EGOODS_ADDON_PRO.Bare_Hit];
            BattleProperty.DodgeValueMin -= (int)occpudic[EGOODS_ADDON_PRO.Bare_Dodge];
            BattleProperty.DodgeValueMax -= (int)occpudic[EGOODS_ADDON_PRO.Bare_Dodge];
            BattleProperty.CtPowerValueMin -= (int)occpudic[EGOODS_ADDON_PRO.Bare_Critpower];
            BattleProperty.CtPowerValueMax -= (int)occpudic[EGOODS_ADDON_PRO.Bare_Critpower];
            SpeedStand = (int)occpudic[EGOODS_ADDON_PRO.Bare_Speed];
        }
    }

    /// <summary>
    /// Returns current MP as a fraction of max; 30 of 120 gives 0.25, and a zero max or zero MP
    /// gives 0. Adding 0.0f makes the division floating point.
    /// </summary>
    public float curMpBarValue()
    {
        if (BattleProperty.MaxMp <= 0 || wMp <= 0)
        {
            return 0.0f;
        }

        return wMp / (BattleProperty.MaxMp + 0.0f);
    }

    public string CurMpMaxMpValue()
    {
        return wMp + "/" + BattleProperty.MaxMp;
    }

    /// <summary>
    /// Replaces all guild fields from the guild message; the member list goes to NetManager only
    /// when it has entries.
    /// </summary>
    public void SetSocialInfo(ResGuildInfoMessage data)
    {
        myTrade.tradeID = data.guildId;
        myTrade.szFamilyName = data.guildName;
        myTrade.szFamilyJob = (byte)data.guildJob;
        myTrade.szFamilyAlias = data.guildAlias;
        myTrade.familylevel = data.guildLevel;
        myTrade.CityJob = (byte)data.cityJob;
        myTrade.mytradevalue = data.guildvalue;
        myTrade.citywartradeid = data.citywartradeid;
        if (data.memberlist.Count > 0)
        {
            UnitySingleton<NetManager>.Instance.SetMyTradeInfoMember(data.memberlist, data.guildId);
        }
    }

    #endregion

    /// <summary>
    /// Adds an item to the backpack or, when an item with the same ID is already there, copies only
    /// the new amount into the stored object, which keeps its position; the UI gets an amount
    /// change or an add.
    /// </summary>
    public void AddPackegGoods(Goods obj)
    {
        Goods goods = GetGoodsPos(obj.ID);
        if (goods != null)
        {
            goods.Amount = obj.Amount;
            UnitySingleton<UIManager>.Instance.ChangeGoods(obj, (int)GOODS_UI_STATE.AMOUNT);
        }
        else
        {
            PackegGoods.Add(obj);
            UnitySingleton<UIManager>.Instance.ChangeGoods(obj, (int)GOODS_UI_STATE.ADD);
        }
    }

    /// <summary>
    /// Same merge rule as AddPackegGoods for the small bag, without UI notice.
    /// </summary>
    public void AddSmallPackegGoods(Goods obj)
    {
        Goods goods = GetSmallGoodsPos(obj.ID);
        if (goods != null)
        {
            goods.Amount = obj.Amount;
        }
        else
        {
            SmallPackegGoods.Add(obj);
        }
    }

    /// <summary>
    /// True for the two leading guild jobs, vice leader and master; false for any other job or when
    /// there is no trade record.
    /// </summary>
    public bool IsTradeBoss()
    {
        if (myTrade == null)
        {
            return false;
        }
        if (myTrade.szFamilyJob == (byte)FACTION_JOB.FJ_VICE_LEADER ||
            myTrade.szFamilyJob == (byte)FACTION_JOB.EJ_FAMILY_MASTER)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Restores HP and MP, marks the player alive and plays the revive effect. The main player also
    /// plays the sound, closes the death tip, forces idle and stops any movement.
    /// </summary>
    public void Relive(uint hp, uint mp)
    {
        ChangeHp(hp);
        ChangeMp(mp);
        SetIsAlive(true);
        UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(2000, this, 3, 10.0f, false, 1);
        if (animator != null)
        {
            animator.SetAlive();
        }
        if (isMain)
        {
            UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_fuhuo", false);
            UnitySingleton<UIManager>.Instance.CloseDeathTip();
            animator.SetIdel();
            StopMove();
        }
    }

    /// <summary>
    /// Sets the grid position of the first item with the ID; the list is not re-sorted, so
    /// SortPackage must be called when order matters.
    /// </summary>
    public void ChangeGoodsPos(uint goodsid, int pos)
    {
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (PackegGoods[i].ID == goodsid)
            {
                PackegGoods[i].PackegPos = pos;
                break;
            }
        }
    }

    public void SortPackage()
    {
        PackegGoods.Sort(ComperPackegPos);
    }

    /// <summary>
    /// Orders by PackegPos ascending: returns 1 when a's position is greater or equal, else -1.
    /// </summary>
    private int ComperPackegPos(Goods a, Goods b)
    {
        return a.PackegPos >= b.PackegPos ? 1 : -1;
    }

    /// <summary>
    /// The UI is told about the removal before the item leaves the list, so it still sees the item.
    /// </summary>
    public void DeletePackegGoods(long goodsid)
    {
        Goods goods = GetGoodsPos(goodsid);

        if (goods != null)
        {
            UnitySingleton<UIManager>.Instance.ChangeGoods(goods, (int)GOODS_UI_STATE.REMOVE);
            for (int i = 0; i < PackegGoods.Count; i++)
            {
                if (PackegGoods[i].ID == goodsid)
                {
                    PackegGoods.RemoveAt(i);
                }
            }
        }
    }

    public void DeleteSmallPackegGoods(long goodsid)
    {
        Goods goods = GetSmallGoodsPos(goodsid);

        if (goods != null)
        {
            for (int i = 0; i < SmallPackegGoods.Count; i++)
            {
                if (SmallPackegGoods[i].ID == goodsid)
                {
                    SmallPackegGoods.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// With bshow other than 1 a gain is shown as a tip; changing an amount from 3 to 5 shows +2,
    /// while a drop shows nothing. The stored amount is always updated and the UI refreshed.
    /// </summary>
    public void ChangeGoodsNum(long goodsid, int num, int bshow)
    {
        Goods goods = GetGoodsPos(goodsid);
        if (goods != null)
        {
            if (bshow != 1)
            {
                long addnum = num - goods.Amount;
                if (addnum > 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowHitTip(goods.goodindex, addnum);
                }
            }
            goods.Amount = num;
            UnitySingleton<UIManager>.Instance.ChangeGoods(goods, (int)GOODS_UI_STATE.AMOUNT);
        }
    }

    /// <summary>
    /// Returns the first backpack item whose ID equals goodsid, or null.
    /// </summary>
    public Goods GetGoodsPos(long goodsid)
    {
        int i = 0;
        for (i = 0; i < PackegGoods.Count; i++)
        {
            if (goodsid.Equals(PackegGoods[i].ID))
            {
                return PackegGoods[i];
            }
        }

        return null;
    }

    public Goods GetSmallGoodsPos(long goodsid)
    {
        for (int i = 0; i < SmallPackegGoods.Count; i++)
        {
            if (goodsid.Equals(SmallPackegGoods[i].ID))
            {
                return SmallPackegGoods[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Finds a small-bag item by grid position rather than by ID.
    /// </summary>
    public Goods GetSmallGoodsFromPos(int pos)
    {
        for (int i = 0; i < SmallPackegGoods.Count; i++)
        {
            if (SmallPackegGoods[i].PackegPos == pos)
            {
                return SmallPackegGoods[i];
            }
        }

        return null;

    }

    public Goods GetGoods(long goodsid)
    {
        Goods goods = GetGoodsPos(goodsid);
        if (goods != null)
        {
            return goods;
        }

        return null;
    }

    /// <summary>
    /// Returns the first backpack stack whose OrgName matches.
    /// </summary>
    public Goods GetGoods(string orgname)
    {
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (orgname.Equals(PackegGoods[i].OrgName))
            {
                return PackegGoods[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Uses one of the first item with this create ID, without tips; false when no backpack item
    /// has it.
    /// </summary>
    public bool UseGoodsByCreateID(ulong createid)
    {
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (createid.Equals(PackegGoods[i].m_CreateID))
            {
                UseGoods(PackegGoods[i], 1, false);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sums all stacks with the name: stacks of 20 and 5 give 25, whereas GetGoodsNumbers below
    /// returns only the first stack's 20.
    /// </summary>
    public int GetGoodsNum(string orgname)
    {
        int num = 0;
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (orgname.Equals(PackegGoods[i].OrgName))
            {
                num += PackegGoods[i].Amount;
            }
        }

        return num;
    }

    /// <summary>
    /// Same sum as above, matched by goods index.
    /// </summary>
    public int GetGoodsNum(int id)
    {
        int num = 0;
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (PackegGoods[i].goodindex == id)
            {
                num += PackegGoods[i].Amount;
            }
        }

        return num;
    }

    public int GetGoodsNumbers(string orgname)
    {
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (orgname.Equals(PackegGoods[i].OrgName))
            {
                return PackegGoods[i].Amount;
            }
        }

        return 0;
    }

    /// <summary>
    /// Searches the backpack, then the equipped columns; returns an empty string when neither holds
    /// the ID.
    /// </summary>
    public string GetGoodsOrgName(long goodsid)
    {
        string orgname = "";
        if (GetPlayerGoods(goodsid) != null)
        {
            orgname = GetPlayerGoods(goodsid).OrgName;
        }

        return orgname;
    }

    /// <summary>
    /// isPos true matches the grid position, false matches the goods index; the first match is
    /// returned.
    /// </summary>
    public Goods GetGoods(int packegpos, bool isPos)
    {
        int i = 0;
        if (isPos)
        {
            for (i = 0; i < PackegGoods.Count; i++)
            {
                if (packegpos.Equals(PackegGoods[i].PackegPos))
                {
                    return PackegGoods[i];
                }
            }
        }
        else
        {
            for (i = 0; i < PackegGoods.Count; i++)
            {
                if (packegpos.Equals(PackegGoods[i].goodindex))
                {
                    return PackegGoods[i];
                }
            }
        }



        return null;
    }

    /// <summary>
    /// Returns the grid position of the first item with this equip type, or -1 after logging.
    /// </summary>
    public int GetFirstTypeGoods(int type)
    {
        foreach (Goods goods in PackegGoods)
        {
            if (goods.GoodsBaseInfo.EquipType == type)
            {
                return goods.PackegPos;
            }
        }

        Helper.LogError("not found this type in packeg " + type);
        return -1;
    }

    /// <summary>
    /// Decides whether an item would be an upgrade. Weapons must match the occupation and any item
    /// must not need a higher level; only equipment-type goods can be better. With the column empty
    /// any positive attack value counts, otherwise GoodsManager must rank it above the equipped
    /// item.
    /// </summary>
    public bool BetterGoods(Goods goods)
    {
        bool better = false;

        if (goods != null)
        {
            GoodsData goodsdata = goods.GoodsBaseInfo;
            if (goodsdata != null)
            {
                if (goodsdata.EquipType == (int)EQUIPMENT_COLUMN.EC_WEAPON)
                {
                    if (goodsdata.OccLimit != byOccupation)
                    {
                        return false;
                    }
                }

                if (goodsdata.LevelLimit > byLevel)
                {
                    return false;
                }
                if (goodsdata.Type == (int)GOODS_TYPE.GOODS_TYPE_EQUIP)
                {
                    Goods equipgoods = GetEquipment(goodsdata.EquipType);
                    if (equipgoods == null)
                    {
                        if (goods.GetAttackValue() > 0)
                        {
                            better = true;
                        }
                        else
                        {
                            better = false;
                        }

                    }
                    else
                    {
                        if (UnitySingleton<GoodsManager>.Instance.ComperGoodsAttack(goods, equipgoods) == 1)
                        {
                            better = true;
                        }
                    }
                }
            }
        }

        return better;
    }

    public void AddEquipment(int pos, Goods item)
    {
        if (!PlayerEquipment.ContainsKey(pos))
        {
            PlayerEquipment.Add(pos, item);
        }
        else
        {
            PlayerEquipment[pos] = item;
        }
    }

    public bool bEquipOnEquipment()
    {
        if (PlayerEquipment.Count == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the item in an equipment column, or null when the column or the whole dictionary is
    /// empty.
    /// </summary>
    public Goods GetEquipment(int pos)
    {
        if (PlayerEquipment.Count == 0)
        {
            return null;
        }
        if (PlayerEquipment.ContainsKey(pos))
        {
            string orgname = PlayerEquipment[pos].OrgName;
            Goods item = PlayerEquipment[pos];
            if (item == null)
            {
                Helper.LogWarning("===PlayerEquipment[pos]==null ====" + orgname);
            }
            return PlayerEquipment[pos];
        }

        return null;
    }
    /// <summary>
    /// Tells the UI before removing the item from the column; a missing column is only logged.
    /// </summary>
    public void DeleteEquip(int pos)
    {
        if (PlayerEquipment.ContainsKey(pos))
        {
            UnitySingleton<UIManager>.Instance.ChangeGoods(PlayerEquipment[pos], (int)GOODS_UI_STATE.REMOVE);
            PlayerEquipment.Remove(pos);
        }
        else
        {
            Helper.LogWarning("卸载装备出错 " + pos);
        }
    }

    public Goods GetEquipmentByID(long goodsid)
    {
        foreach (Goods equip in PlayerEquipment.Values)
        {
            if (equip.ID == goodsid)
            {
                return equip;
            }
        }

        return null;
    }

    /// <summary>
    /// Rebuilds the equipment dictionary from the server list; entries without an attribute are
    /// skipped. For the weapon column the illusion model ID, or 0, becomes EquipQuick.MagcIndex.
    /// </summary>
    public void DeserializeEquipment(ResRoleEquipentListMessage data)
    {
        PlayerEquipment.Clear();
        int count = data.equips.Count;
        for (int i = 0; i < count; i++)
        {
            if (data.equips[i].equipAttribute == null)
                continue;
            int pos = data.equips[i].equipAttribute.equipPos;
            Goods goods = new Goods();
            if (pos == (int)EQUIPMENT_COLUMN.EC_WEAPON)//武器
            {
                if (data.equips[i].IllusionModelId != 0)
                {
                    EquipQuick.MagcIndex = data.equips[i].IllusionModelId;
                }
                else
                {
                    EquipQuick.MagcIndex = 0;
                }
            }
            goods.SetBaseInfo(data.equips[i]);
            AddEquipment(pos, goods);
            goods = null;
        }
    }

    /// <summary>
    /// Updates the weapon model on an equipment change. While the model is hidden the goods index
    /// is remembered for ShowModelShowEuqip. The mesh is swapped only when the player has no
    /// override graphics or uses human actions, has a shown model, and the item is a weapon; the
    /// illusion index is used when nonzero, else the equipped weapon index.
    /// </summary>
    public void ChangeEquipmentShow(GoodsData goodsdata, bool OnOrOff)
    {
        if (!bShowModel)
        {
            oldequipmentindex = goodsdata.GoodIndex;
        }
        else
        {
            oldequipmentindex = 0;
        }
        if (GraphicsID == 0 || (UseHumAction == true && GraphicsID != 0))
        {
            if (HasModel && bShowModel && goodsdata.EquipType == (int)EQUIPMENT_COLUMN.EC_WEAPON)
            {
                if (HasModel && bShowModel)
                {
                    if (GetCurEquip().MagcIndex == 0)
                    {
                        UnitySingleton<EquipAssetsManager>.Instance.ChangeWepon(MainModel, byOccupation, GetCurEquip().CharEuipID[(int)EQUIPMENT_COLUMN.EC_WEAPON]);
                    }
                    else
                    {
                        UnitySingleton<EquipAssetsManager>.Instance.ChangeWepon(MainModel, byOccupation, GetCurEquip().MagcIndex);
                    }
                }


            }
        }
    }

    /// <summary>
    /// Same as the overload above, with the goods looked up by index in GoodsManager.
    /// </summary>
    public void ChangeEquipmentShow(long index, bool OnOrOff)
    {
        if (!bShowModel)
        {
            oldequipmentindex = index;
        }
        else
        {
            oldequipmentindex = 0;
        }
        if (GraphicsID == 0 || (UseHumAction == true && GraphicsID != 0))
        {
            if (HasModel && bShowModel && UnitySingleton<GoodsManager>.Instance.GetGoods(index).EquipType == (int)EQUIPMENT_COLUMN.EC_WEAPON)
            {
                if (HasModel && bShowModel)
                {
                    if (GetCurEquip().MagcIndex == 0)
                    {
                        UnitySingleton<EquipAssetsManager>.Instance.ChangeWepon(MainModel, byOccupation, GetCurEquip().CharEuipID[(int)EQUIPMENT_COLUMN.EC_WEAPON]);
                    }
                    else
                    {
                        UnitySingleton<EquipAssetsManager>.Instance.ChangeWepon(MainModel, byOccupation, GetCurEquip().MagcIndex);
                    }
                }


            }
        }
    }

    /// <summary>
    /// Applies the weapon look once the model is shown: the snapshot weapon if one is set, else the
    /// index remembered while hidden.
    /// </summary>
    public void ShowModelShowEuqip()
    {
        if (EquipQuick.CharEuipID[(int)EQUIPMENT_COLUMN.EC_WEAPON] != 0)
        {
            ChangeEquipmentShow(EquipQuick.CharEuipID[(int)EQUIPMENT_COLUMN.EC_WEAPON], true);
        }
        else if (oldequipmentindex != 0)
        {
            ChangeEquipmentShow(oldequipmentindex, false);
        }
    }

    /// <summary>
    /// Puts the item into the column given by its equip type and refreshes the weapon look; items
    /// without base data are ignored.
    /// </summary>
    public void OnEquip(Goods goods)
    {
        GoodsData data = goods.GoodsBaseInfo;

        if (data != null)
        {
            AddEquipment(data.EquipType, goods);
            ChangeEquipmentShow(data, true);
        }
    }


    public void SetWeaponShow(bool bShow)
    {
    }

    /// <summary>
    /// Convenience overload that drops the location code.
    /// </summary>
    public Goods GetPlayerGoods(long goodsid)
    {
        int i = 0;

        return GetPlayerGoods(goodsid, out i);
    }


    /// <summary>
    /// Checks the castable hotkey slots 0-5 and 20-22: for i above 5 the index gets 14 added, so i
    /// = 6 reads slot 20 and i = 8 reads slot 22.
    /// </summary>
    public bool SkillIsEquip(int sID)
    {
        for (int i = 0; i < 9; i++)
        {
            int index = i;
            if (index > 5)
            {
                index += 20 - 6;
            }

            if (HotKey[index] == sID || HotKey[index] == sID)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Looks in the backpack first and then in equipment columns 0 to 10; pos is 1 for backpack, 2
    /// for equipped, 0 when not found.
    /// </summary>
    public Goods GetPlayerGoods(long goodsid, out int pos)
    {
        pos = 0;
        Goods goods = null;
        //先在物品栏里找
        goods = GetGoods(goodsid);
        if (goods != null)
        {
            pos = 1;
            return goods;
        }
        //物品栏里没找到，在身上找
        for (int i = 0; i < 11; i++)
        {
            Goods equip = GetEquipment(i);
            if (equip != null && equip.ID == goodsid)
            {
                pos = 2;
                return equip;
            }
        }

        return goods;
    }

    /// <summary>
    /// Writes snapshot arrays for each listed column only; columns absent from the list keep their
    /// earlier values.
    /// </summary>
    public void DeserializeEquipQuick(List<PlayerEquipmentSnapshot> bin)
    {
        for (int i = 0; i < bin.Count; i++)
        {
            int pos = bin[i].EuipPOS;
            EquipQuick.CharEuipID[pos] = bin[i].CharEuipID;
            EquipQuick.CharQuipLevel[pos] = bin[i].CharQuipLevel;
            EquipQuick.RefineLevel[pos] = bin[i].RefineLevel;
            EquipQuick.InlayHole1[pos] = bin[i].InlayHole1;
            EquipQuick.InlayHole2[pos] = bin[i].InlayHole2;
            EquipQuick.InlayHole3[pos] = bin[i].InlayHole3;
            EquipQuick.InlayHole4[pos] = bin[i].InlayHole4;
            EquipQuick.InlayHole5[pos] = bin[i].InlayHole5;
            if (pos == (int)EQUIPMENT_COLUMN.EC_WEAPON)//武器
            {
                if (bin[i].IllusionModelId != 0) {
                    EquipQuick.MagcIndex = bin[i].IllusionModelId;
                } else {
                    EquipQuick.MagcIndex = 0;
                }
            }
        }
    }

    /// <summary>
    /// Updates one snapshot column and reports whether its look changed: true when the item index
    /// differs, or for the weapon when its refine or inlay effect changed. A null data clears
    /// refine, inlay and, for the weapon, the illusion index.
    /// </summary>
    public bool ChangeEuqipQuick(int pos, int index, int level, PlayerEquipmentSnapshot data)
    {
        bool bchange = false;
        int oldrefine = EquipQuick.GetRefineEffect((EQUIPMENT_COLUMN)pos);
        int oldininlay = EquipQuick.GetInlayEffect((EQUIPMENT_COLUMN)pos);
        if (EquipQuick.CharEuipID[pos] != index)
        {
            bchange = true;
        }
        EquipQuick.CharEuipID[pos] = index;
        EquipQuick.CharQuipLevel[pos] = level;
        if (data != null)
        {
            if (pos == (int)EQUIPMENT_COLUMN.EC_WEAPON)//武器
            {
                if (data.IllusionModelId != 0)
                {
                    EquipQuick.MagcIndex = data.IllusionModelId;
                }
                else
                {
                    EquipQuick.MagcIndex = 0;
                }
            }
            EquipQuick.RefineLevel[pos] = data.RefineLevel;
            EquipQuick.InlayHole1[pos] = data.InlayHole1;
            EquipQuick.InlayHole2[pos] = data.InlayHole2;
            EquipQuick.InlayHole3[pos] = data.InlayHole3;
            EquipQuick.InlayHole4[pos] = data.InlayHole4;
            EquipQuick.InlayHole5[pos] = data.InlayHole5;
        }
        else
        {
            if (pos == (int)EQUIPMENT_COLUMN.EC_WEAPON)//武器
            {
                EquipQuick.MagcIndex = 0;
            }
            EquipQuick.RefineLevel[pos] = 0;
            EquipQuick.InlayHole1[pos] = 0;
            EquipQuick.InlayHole2[pos] = 0;
            EquipQuick.InlayHole3[pos] = 0;
            EquipQuick.InlayHole4[pos] = 0;
            EquipQuick.InlayHole5[pos] = 0;
        }
        if (!bchange)
        {
            if (pos == (int)EQUIPMENT_COLUMN.EC_WEAPON)
            {
                bchange = oldrefine != EquipQuick.GetRefineEffect((EQUIPMENT_COLUMN)pos) || oldininlay != EquipQuick.GetInlayEffect((EQUIPMENT_COLUMN)pos);
            }
        }
        return bchange;
    }

    #region ScriptData
    /// <summary>
    /// AddScripData and ChangeDataValue hand over to each other when the key is present or missing,
    /// so either one stores the value. The first-recharge key also drives SetFlySprite with the
    /// parsed number; text that does not parse gives 0.
    /// </summary>
    public void AddScripData(string key, string strvalue)
    {
        if (ScriptData.ContainsKey(key) == false)
        {
            ScriptData.Add(key, strvalue);
            if (key == "PLAYER_FIRST_RECHARGE")
            {
                int isflaysprite = 0;
                int.TryParse(strvalue, out isflaysprite);
                SetFlySprite(isflaysprite);
            }
        }
        else
        {
            ChangeDataValue(key, strvalue);
        }

    }

    public void ChangeDataValue(string key, string strvalue)
    {
        if (ScriptData.ContainsKey(key))
        {
            ScriptData[key] = strvalue;
            if (key == "PLAYER_FIRST_RECHARGE")
            {
                int isflaysprite = 0;
                int.TryParse(strvalue, out isflaysprite);
                SetFlySprite(isflaysprite);
            }
        }
        else
        {
            AddScripData(key, strvalue);
        }

    }

    /// <summary>
    /// Null, empty or unknown keys all return an empty string.
    /// </summary>
    public string GetScriptDataValue(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }
        if (ScriptData.ContainsKey(key))
        {
            return ScriptData[key];
        }

        return string.Empty;
    }

    /// <summary>
    /// Missing keys and values that are not integers both give 0.
    /// </summary>
    public int GetIntData(string key)
    {
        string data = GetScriptDataValue(key);
        int result = 0;
        if (int.TryParse(data, out result))
        {
            return result;
        }
        else
        {
            return 0;
        }
    }



    #endregion ScriptData
    #region 物品CD处理

    /// <summary>
    /// A cooldown record: InType is a goods index or a shared CD type, and UseTime is compared with
    /// server time in milliseconds.
    /// </summary>
    public struct CDGoods
    {
        public long InType;
        public long UseTime;
    }

    /// <summary>
    /// Keeps one record per key: an old record with the same InType is removed before the new one
    /// is added.
    /// </summary>
    private void AddGoodsCD(CDGoods addcd)
    {
        for (int i = 0; i < GoodsCDList.Count; i++)
        {
            if (GoodsCDList[i].InType == addcd.InType)
            {
                GoodsCDList.RemoveAt(i);
                break;
            }
        }
        GoodsCDList.Add(addcd);
    }

    private void AddTypeGoodsCD(CDGoods addcd)
    {
        for (int i = 0; i < TypeGoodsCDList.Count; i++)
        {
            if (TypeGoodsCDList[i].InType == addcd.InType)
            {
                TypeGoodsCDList.RemoveAt(i);
                break;
            }
        }
        TypeGoodsCDList.Add(addcd);
    }

    /// <summary>
    /// Removes the goods' own cooldown if one exists and stops there; only otherwise is the shared
    /// cooldown of its CD type removed.
    /// </summary>
    public void DeleteGoodsCD(Goods goods)
    {
        if (goods.GoodsBaseInfo == null)
        {
            return;
        }
        int i = 0;
        for (i = 0; i < GoodsCDList.Count; i++)
        {
            CDGoods goodscd = GoodsCDList[i];
            if (goodscd.InType == goods.GoodsBaseInfo.GoodIndex)
            {
                GoodsCDList.RemoveAt(i);
                return;
            }
        }
        int cdtype = goods.GoodsBaseInfo.CDType;
        if (cdtype == 0)
        {
            return;
        }
        for (i = 0; i < TypeGoodsCDList.Count; i++)
        {
            if (TypeGoodsCDList[i].InType == cdtype)
            {
                TypeGoodsCDList.RemoveAt(i);
                return;
            }
        }
    }


    /// <summary>
    /// Returns whole seconds left on a cooldown. Remaining time is (UseTime - ServerTime) / 1000
    /// with integer truncation, so a UseTime 10,000 ms ahead gives 10 and one 500 ms ahead gives 0.
    /// Goods without CD time always give 0, the goods' own record is checked before the shared
    /// type, and a record found expired is removed.
    /// </summary>
    public int GetGoodsCD(Goods goods)
    {
        int lasttime = 0;
        int CD = goods.GoodsBaseInfo.CDTime;
        if (CD == 0)
        {
            return lasttime;
        }
        int i;
        for (i = 0; i < GoodsCDList.Count; i++)
        {
            CDGoods goodscd = GoodsCDList[i];
            if (goodscd.InType == goods.goodindex)
            {
                int cha = -(int)(UnitySingleton<GameApp>.Instance.ServerTime - GoodsCDList[i].UseTime) / 1000;
                Helper.LogError(goods.ID + " 1当前物品cd时间：" + lasttime + "  cha:" + cha);
                if (cha < 0)
                {
                    cha = 0;
                }
                lasttime = cha;
                if (lasttime <= 0)
                {
                    GoodsCDList.RemoveAt(i);
                    return 0;
                }
                return lasttime;
            }
        }
        int cdtype = goods.GoodsBaseInfo.CDType;
        if (cdtype == 0)
        {
            return lasttime;
        }
        for (i = 0; i < TypeGoodsCDList.Count; i++)
        {
            CDGoods typecd = TypeGoodsCDList[i];
            if (typecd.InType == cdtype)
            {
                lasttime = -(int)(UnitySingleton<GameApp>.Instance.ServerTime - TypeGoodsCDList[i].UseTime) / 1000;
                if (lasttime <= 0)
                {
                    TypeGoodsCDList.RemoveAt(i);
                    return 0;
                }
                return lasttime;
            }
        }
        return lasttime;
    }

    /// <summary>
    /// Records a cooldown from the goods table: CDType 0 uses the goods' own list keyed by index,
    /// any other uses the shared list keyed by CDType. The UI timer gets kind 1 with the goods name
    /// or kind 2 with the CD type; goods that are unknown or have no CD time are ignored.
    /// </summary>
    public void AddNewGoodCD(int goodsindex, long usetime)
    {

        GoodsData gooddata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);
        if (gooddata == null)
        {
            return;
        }
        if (gooddata.CDTime == 0)
        {
            return;
        }
        CDGoods cd = new CDGoods();
        if (gooddata.CDType == 0)
        {
            cd.InType = goodsindex;
            cd.UseTime = usetime;
            AddGoodsCD(cd);
            UnitySingleton<UIManager>.Instance.AddCDTime(1, gooddata.GoodsName, usetime);
        }
        else
        {
            cd.InType = gooddata.CDType;
            cd.UseTime = usetime;
            AddTypeGoodsCD(cd);
            UnitySingleton<UIManager>.Instance.AddCDTime(2, gooddata.CDType.ToString(), usetime);
        }
    }
    #endregion 物品CD处理

    #region 组队相关

    public List<GuildBattleInfo> TradeJoinWarList = new List<GuildBattleInfo>();


    #endregion

    //保存npc的id
    public long GetNPCid()
    {
        return npcID;
    }

    public void SetNPCid(long id)
    {
        npcID = id;
    }

    /// <summary>
    /// In test mode the object initialises itself with ID 1.
    /// </summary>
    void Start()
    {
        if (UnitySingleton<GameApp>.Instance.IsTest)
        {
            Init(1);
        }
    }

    public void SetCamera(bool bshow)
    {
        if (null != cameraController)
        {
            cameraController.cameraTransform.gameObject.SetActive(bshow);
        }
    }

    /// <summary>
    /// bInit must be set and the path created here before FixedUpdate, StopAutoMove or
    /// SetMoveEndPoint are used.
    /// </summary>
    public void Init(long id)
    {
        bInit = true;
        Init(id, BaseObject.OBJECT_TYPE.NTYPE_PLAYER);
        path = new NavMeshPath();
        lightweapon = new LightEffectItem();
        lightequipment = new LightEffectItem();
    }

    /// <summary>
    /// Only the main player gets camera components; existing ones are reused, missing ones are
    /// added, and each is initialised. The map's rotation becomes the starting input yaw.
    /// </summary>
    public void InitCameraController()
    {

        if (isMain == false)
        {
            return;
        }

        cameraController = GetComponent<CameraController>();
        if (cameraController == null)
        {
            cameraController = gameObject.AddComponent<CameraController>();
        }

        cameraController.Init(this);

        offsetRotationY = UnitySingleton<SceneManager>.Instance.GetMapRotationY();

        tpCameraState = GetComponent<TPCameraState>();

        if (tpCameraState == null)
        {
            tpCameraState = gameObject.AddComponent<TPCameraState>();
        }
        tpCameraState.InitDefalut();

        testRound = GetComponent<TestRound>();

        if (testRound == null)
        {
            testRound = gameObject.AddComponent<TestRound>();
        }

        testRound.Init();
    }

    public void SetShake(float x1, float x2, float time, float delay, EShakeType sType)
    {
        if (null != cameraController)
        {
            cameraController.SetShake(x1, x2, time, delay, sType);
        }
    }

    /// <summary>
    /// Activates the player at the given X/Z with its current height, attaches the camera for the
    /// main player, and marks it alive when HP is at least 1.
    /// </summary>
    public void Show(float x, float z)
    {
        SetActive(true);
        gameObject.SetActive(true);
        InitCameraController();
        SetCurPos(x, m_fPosY, z);
        SetFlySpritePos();
        if (wHp >= 1)
        {
            if (animator != null)
            {
                animator.SetAlive();
            }
            SetIsAlive(true);
        }

        ShowBuffEffect();
    }

    private IEnumerator _SetDefault()
    {
        yield return new WaitForSeconds(0.5f);
        if (animator != null)
        {
            animator.SetDefault();
        }
    }

    public void ClearAutoInfo()
    {
        bAutoMove = false;
        bAutoFight = false;
    }

    /// <summary>
    /// Clears skill flags, animator state, attack state and the auto move and fight flags.
    /// </summary>
    public void ClearAnimation()
    {
        bSkillDo = false;
        bSkillMove = false;
        skillAutoPlay = false;
        if (null != animator)
        {
            animator.ClearToScene();
            animator.SetMove(false);
        }

        SetAttack(false);

        ClearAutoInfo();
    }

    public void DeletCamer()
    {
        CameraController cam = GetComponent<CameraController>();
        if (cam != null)
        {
            Destroy(cam);
        }
    }

    //切换场景时广播
    public void OnChangeScene()
    {
        // While a reconnect is in progress the GameObject stays active; only the animation, active
        // flag and camera are cleared.
        ClearAnimation();
        SetActive(false);
        DeletCamer();
        if (UnitySingleton<NetManager>.Instance.bReConnet)
        {
            return;
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Removes the model or head UI through PlayerManager, then the base death. The model goes back
    /// to the pool under its model name before ResValue sets ModelID to 0, so this order must stay.
    /// Destruction is delayed one second while the model is still being created.
    /// </summary>
    public void Death()
    {
        if (HasModel)
        {
            UnitySingleton<PlayerManager>.Instance.DelModel();
        }
        else if (HasHeadUI)
        {
            UnitySingleton<PlayerManager>.Instance.DelHeadUI();
        }

        SetFlySprite(0);

        base.Death();
        UnitySingleton<PoolManager>.Instance.BackPool(UnitySingleton<DataManager>.Instance.GetModelName(ModelID), MainModel);
        ResValue();
        if (GetBCreatiing() == false)
        {
            Destroy(gameObject, 0);
        }
        else
        {
            Destroy(gameObject, 1);
        }
    }

    /// <summary>
    /// Clears movement flags, the model reference and the treasure target.
    /// </summary>
    public void ResValue()
    {
        bUpdatePos = false;
        bMoveByMsg = false;
        bAutoMove = false;
        existMainModel = false;
        MainModel = null;
        ModelID = 0;
        if (moveController != null)
        {
            moveController.StopMove();
        }

        OtherPlayerMoveDir = Vector3.zero;

        endPoint = Vector3.zero;

        TreasureGoodsCreateID = 0;
    }

    #region 停止寻路

    /// <summary>
    /// Main-player movement each physics step, in three cases: walking NavMesh corners on auto
    /// move, walking corners during a fight show, or joystick control otherwise.
    /// </summary>
    private void UpdateMove()
    {
        if (!isMain || !IsAlive)
        {
            return;
        }
        Vector3 dir = MoveControl();
        if (bSkillDo && !curSkillCanMove)
        {
            dir = Vector3.zero;
        }
        // Auto move runs only when no auto skill is playing and the server state allows movement;
        // during a skill-driven route walking is skipped.
        if (bAutoMove && !skillAutoPlay && !LimitState.GetMoveLimit(ServerFightState))
        {
            if (!bSkillFindWay)
            {
                if (!curAutoPoint.Equals(Vector3.zero))
                {
                    // One touch-move message is sent per corner: tempPoint records the corner
                    // already reported.
                    if (tempPoint != nextPoint)
                    {
                        tempPoint = nextPoint;
                        SendNextPos();
                    }
                    // Reaching a corner advances to the next one; arrival at endPoint ends the
                    // auto move.
                    bool bend = moveController.MoveTo(curAutoPoint);
                    if (bend)
                    {

                        nextPoint++;
                        NextPoint();
                        if (curAutoPoint.Equals(endPoint))
                        {
                            StopAutoMove();
                            bMoveByMsg = false;
                        }
                    }

                }
                else
                {
                    StopAutoMove();
                }
            }
        }
        else if (bAutoMove && UnitySingleton<SceneManager>.Instance.InFightShow)
        {
            bool bend = moveController.MoveTo(curAutoPoint);
            if (bend)
            {
                nextPoint++;
                NextPoint();
                if (curAutoPoint.Equals(endPoint))
                {
                    StopAutoMove();
                }
            }
        }
        else
        {
            if (UnitySingleton<GameApp>.Instance.bCanControllerCamera)
            {
                offsetRotationY = cameraController.rotationY;
            }

            // Input is turned by the camera yaw unless the camera-move mode is active, in which
            // case MoveControl already remapped it.
            Quaternion q = Quaternion.Euler(0, offsetRotationY, 0);
            if (UnitySingleton<SceneManager>.Instance.bCamMove)
            {
            }
            else
            {
                dir = q * dir;
            }
            moveController.MoveBy(dir);
            // A move message goes out when movement starts, and again only when the heading
            // changes by more than 0.1 radians, about 6 degrees.
            if (!dir.Equals(Vector3.zero) && !bUpdatePos)
            {
                Vector3 moveDir = dir.normalized;
                if (!bMove)
                {
                    if (bSkillDo == false || (bSkillDo && curSkillCanMove))
                    {
                        sendshapemove(moveDir);
                        bMove = true;
                    }
                }
                else if (bMove || (bSkillDo && curSkillCanMove))
                {
                    if (Mathf.Abs(PlayerFaceDir - Helper.GetRadian(moveDir.normalized.x, moveDir.normalized.z)) > 0.1f)
                    {
                        sendshapemove(moveDir);
                    }

                }
            }
            else
            {
                // Releasing input after moving sends one stop message.
                if (bMove)
                {
                    SendStopMove();
                }
            }
        }
    }
    #endregion 停止寻路
    #region 发送寻路相关
    /// <summary>
    /// Sends the start position, move direction, server time and map ID for joystick movement. It
    /// also resets the idle meditation timer to 1800 seconds and ends meditation if it was on.
    /// </summary>
    public void sendshapemove(Vector3 MoveDir)
    {
        if (LimitState.GetMoveLimit(ServerFightState))
        {
            return;
        }
        bNoSkillAndNoMoveAtTimer = false;
        meditationTimer = 1800f;
        ReqShapeMoveMessage msg = new ReqShapeMoveMessage();
        msg.x = transform.position.x;
        msg.z = transform.position.z;
        msg.v3x = MoveDir.x;
        msg.v3z = MoveDir.z;
        msg.gametime = UnitySingleton<GameApp>.Instance.ServerTime;
        msg.mapid = UnitySingleton<SceneManager>.Instance.CurMapID;
        PlayerFaceDir = Helper.GetRadian(MoveDir.x, MoveDir.z);
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqShapeMoveMessage>(msg, (int)msg.msgID));
        if (msg.x < 0 || msg.z < 0)
        {
            Helper.LogError("Start point is error!");
        }
        if (UnitySingleton<DataManager>.Instance.IsMeditation == true)
        {
            UnitySingleton<DataManager>.Instance.IsMeditation = false;
            UnitySingleton<EffectManager>.Instance.DestoryServerEffect(274);
        }
    }

    /// <summary>
    /// Sends the current position and the next corner with the direction between them; it resets
    /// the idle timer and meditation the same way as sendshapemove.
    /// </summary>
    public void SendNextPos()
    {
        if (LimitState.GetMoveLimit(ServerFightState))
        {
            return;
        }

        bNoSkillAndNoMoveAtTimer = false;
        meditationTimer = 1800f;

        ReqTouchMoveMessage msg = new ReqTouchMoveMessage();
        msg.gametime = UnitySingleton<GameApp>.Instance.ServerTime;
        msg.x1 = transform.position.x;
        msg.z1 = transform.position.z;
        msg.x2 = curAutoPoint.x;
        msg.z2 = curAutoPoint.z;
        Vector3 movedir = (curAutoPoint - transform.position).normalized;
        msg.v3x = movedir.x;
        msg.v3z = movedir.z;
        msg.mapid = UnitySingleton<SceneManager>.Instance.CurMapID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqTouchMoveMessage>(msg, (int)msg.msgID));
        if (UnitySingleton<DataManager>.Instance.IsMeditation == true)
        {
            UnitySingleton<DataManager>.Instance.IsMeditation = false;
            UnitySingleton<EffectManager>.Instance.DestoryServerEffect(274);
        }
    }

    /// <summary>
    /// Main player only; the end position is the current one, and bMove is cleared so the next
    /// input sends a fresh start.
    /// </summary>
    public void SendStopMove()
    {
        if (!isMain || LimitState.GetMoveLimit(ServerFightState))
        {
            return;
        }
        ReqShapeMoveStopMessage msg = new ReqShapeMoveStopMessage();
        msg.gametime = UnitySingleton<GameApp>.Instance.ServerTime;
        msg.endX = transform.position.x;
        msg.endZ = transform.position.z;
        msg.mapid = UnitySingleton<SceneManager>.Instance.CurMapID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqShapeMoveStopMessage>(msg, (int)msg.msgID));
        bMove = false;
    }
    #endregion 发送寻路

    /// <summary>
    /// Every 0.1 seconds while approaching a skill target: a dead or missing target ends the
    /// approach, and coming within SkillRange or within 0.05 of SkillTargetPos stops and casts the
    /// wanted skill, manually or through the auto path.
    /// </summary>
    private void UpdateSkillMove()
    {
        if (bSkillMove)
        {
            if (skillMovejudge <= 0)
            {
                skillMovejudge = 0.1f;
                if (null == SkillTarget || !SkillTarget.IsAlive)
                {
                    bSkillMove = false;
                    if (!UnitySingleton<SceneManager>.Instance.InFightShow)
                    {
                        SkillTarget = null;
                    }
                    StopAutoMove();
                    return;
                }
                if (Vector3.Distance(SkillTarget.transform.localPosition, transform.localPosition) <= SkillRange || Vector3.Distance(transform.localPosition, SkillTargetPos) <= 0.05f)
                {
                    StopAutoMove();
                    bSkillMove = false;
                    if (!skillAutoPlay)
                    {
                        if (curWantSkillID == 0)
                        {
                            bSkillMove = false;
                            SkillTarget = null;
                            return;
                        }
                        UseSkill(curWantSkillID, UnitySingleton<DataManager>.Instance.GetMainPlayerSkill(curWantSkillID).skillLv);
                    }
                    else
                    {
                        if (isMain)
                        {
                            UseAutoSkill(curWantSkillID, 1, SkillTarget);
                        }
                        else
                        {
                            UseAutoSkill(curWantSkillID, 0, SkillTarget);
                        }
                        if (!UnitySingleton<SceneManager>.Instance.InFightShow)
                        {
                            SkillTarget = null;
                        }
                    }
                }
            }
            else
            {
                skillMovejudge -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Replaces the experience with the given total rather than adding to it.
    /// </summary>
    public void AddExp(long exp)
    {
        qwExp = exp;
        UnitySingleton<UIManager>.Instance.SetExpBar();
    }

    public int GetPowerMax()
    {
        return UnitySingleton<DataManager>.Instance.GetPlayerPowerByLv(byLevel);
    }

    /// <summary>
    /// The level table is keyed by the next level; when that key is missing the player is at the
    /// top and 0 is returned.
    /// </summary>
    public ulong GetNextLvNeedExp()
    {
        int nextlv = byLevel + 1;//升级表下标

        if (UnitySingleton<DataManager>.Instance.RolelV.ContainsKey(nextlv) == false)
        {
            nextlv = UnitySingleton<DataManager>.Instance.RolelV.Count;
            return 0;
        }

        if (UnitySingleton<DataManager>.Instance.RolelV.ContainsKey(nextlv) == false)
        {
            Helper.LogError("LV is Error ____ " + nextlv);
        }
        return UnitySingleton<DataManager>.Instance.RolelV[nextlv];
    }

    public long GetCurExp()
    {
        return qwExp;
    }

    /// <summary>
    /// Goal of quest route finding: target name and map, position, required count, quest IDs and an
    /// optional target object ID.
    /// </summary>
    public struct TragetQuest
    {
        public string TragetName;
        public string LastTragetName;
        public uint TragetMapID;
        public Vector3 TragetPos;
        public int TragetNum;
        public int CurQuestGroupID;
        public int CurQuestID;

        public long TragetID;

        public TragetQuest(string name, string lastname, uint id, Vector3 pos, int num, uint tragetid, int groupid, int questid)
        {
            this.TragetName = name;
            this.LastTragetName = lastname;
            this.TragetMapID = id;
            this.TragetPos = pos;
            this.TragetNum = num;
            this.CurQuestGroupID = groupid;
            this.CurQuestID = questid;
            this.TragetID = tragetid;
        }
    }

    /// <summary>
    /// The per-step order matters: server corrections (UpdatePos) run before input movement, and
    /// model checks run before skill approach and auto fight.
    /// </summary>
    void FixedUpdate()
    {
        if (!bActive || !bInit)
        {
            return;
        }
        CheckPosY();
        RotationPH();
        UpdatePos();
        UpdateMove();
        UpdateSkillWait();
        OtherMove();
        CheckModel();
        // Null effects are cleaned up every 100 frames.
        if (Time.frameCount % 100 == 0)
        {
            ClearNullEffect();
        }
        UpdateSkillMove();
        Vector3 pos = transform.position;

        // A character below height 0 is put back onto the scene surface at its X/Z.
        if (pos.y < 0)
        {
            transform.position = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(transform.position.x, transform.position.z);
        }

        FindRloe();

        AutoFightAI();

        UseNomalAttck();

        UpdateNormalCambom();

        // After PlayAEffect the character sinks 10 units per second until it is within 0.2 of the
        // saved height, then control comes back.
        if (bAeffect)
        {
            transform.Translate(Vector3.up * Time.deltaTime * -10f, Space.World);
        }

        if (transform.position.y < (effectpos.y + 0.2f) && bAeffect)
        {
            moveController.enabled = true;
            bAeffect = false;
        }
        CheckDrop();

    }
    float SendCoolTime = 0.1f;
    /// <summary>
    /// Every 0.1 seconds on a 3D map the main player reports height changes. The first call only
    /// records the start height. On cells marked '8' a change of at least 0.1 from the last sent
    /// height is sent at once, and a one-second timer also resends.
    /// </summary>
    private void CheckPosY()
    {
        SendCoolTime -= Time.fixedDeltaTime;
        if (SendCoolTime > 0)
        {
            return;
        }
        SendCoolTime = 0.1f;

        if (IsMain == true && UnitySingleton<SceneManager>.Instance.GetCurMapInfo().Camera3d == 1)//3d且主角
        {
            if (StartPosY == -1000)
            {
                StartPosY = MyTransform.localPosition.y;
            }
            else if (UnitySingleton<SceneManager>.Instance.GetBlockByConfig(MyTransform.localPosition.z, MyTransform.localPosition.x) == '8')
            {
                Vector3 CurPos = MyTransform.localPosition;
                if (Mathf.Abs(CurPos.y - StartPosY) >= 0.1f)
                {
                    StartPosY = MyTransform.localPosition.y;
                    ReqSyncPosYMessage msg = new ReqSyncPosYMessage();
                    msg.y = MyTransform.localPosition.y;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqSyncPosYMessage>(msg, (int)msg.msgID));
                }

                SendPosYTime -= Time.fixedDeltaTime;
                if (SendPosYTime <= 0)
                {
                    SendPosYTime = 1.0f;

                    if (SendOldPosY != MyTransform.localPosition.y)
                    {
                        ReqSyncPosYMessage msg = new ReqSyncPosYMessage();
                        msg.y = MyTransform.localPosition.y;
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqSyncPosYMessage>(msg, (int)msg.msgID));
                    }
                }
            }
        }
    }


    /// <summary>
    /// Once per second the main player asks to pick up drops lying within 20 units. When the bag is
    /// full only drops whose goods name equals one fixed name are requested, and a bag-full tip is
    /// shown; an empty drop list ends auto pickup.
    /// </summary>
    private void CheckDrop()
    {
        if (isMain && IsAlive)
        {
            sendtime -= Time.deltaTime;
            if (sendtime <= 0f)
            {
                sendtime = 1f;
                if (UnitySingleton<NetManager>.Instance.DropList.Count <= 0)
                {
                    bAutoPickGoods = false;
                    return;
                }

                ReqPickUpMessage reqPickupMessage = new ReqPickUpMessage();
                Vector2 myPos = new Vector2(transform.localPosition.x, transform.localPosition.z);
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegIsFull())
                {
                    UnitySingleton<UIManager>.Instance.ShowPackageTips(true);

                    foreach (long key in UnitySingleton<NetManager>.Instance.DropList.Keys)
                    {
                        if (UnitySingleton<GoodsManager>.Instance.InGoodsList(key))
                        {


                            GoodsData goodsdata = UnitySingleton<NetManager>.Instance.DropList[key].GoodsBaseInfo;
                            if (goodsdata.GoodsName.Equals("金币"))
                            {
                                Vector2 dropPos = new Vector2(UnitySingleton<NetManager>.Instance.DropList[key].m_fPosX, UnitySingleton<NetManager>.Instance.DropList[key].m_fPosZ);
                                if (Vector2.Distance(dropPos, myPos) < 20f)
                                {
                                    Vector2 bagPos = new Vector2(UnitySingleton<NetManager>.Instance.DropList[key].m_fPosX, UnitySingleton<NetManager>.Instance.DropList[key].m_fPosZ);
                                    PickUpObject pickupobject = new PickUpObject();
                                    pickupobject.gID = UnitySingleton<NetManager>.Instance.DropList[key].ID;
                                    pickupobject.x = UnitySingleton<NetManager>.Instance.DropList[key].m_fPosX;
                                    pickupobject.z = UnitySingleton<NetManager>.Instance.DropList[key].m_fPosZ;
                                    pickupobject.count = 1;
                                    reqPickupMessage.pickuplist.Add(pickupobject);

                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (long key in UnitySingleton<NetManager>.Instance.DropList.Keys)
                    {
                        if (UnitySingleton<GoodsManager>.Instance.InGoodsList(key))
                        {


                            Vector2 dropPos = new Vector2(UnitySingleton<NetManager>.Instance.DropList[key].m_fPosX, UnitySingleton<NetManager>.Instance.DropList[key].m_fPosZ);
                            if (Vector2.Distance(dropPos, myPos) < 20f)
                            {
                                PickUpObject pickupobject = new PickUpObject();
                                pickupobject.gID = UnitySingleton<NetManager>.Instance.DropList[key].ID;
                                pickupobject.x = UnitySingleton<NetManager>.Instance.DropList[key].m_fPosX;
                                pickupobject.z = UnitySingleton<NetManager>.Instance.DropList[key].m_fPosZ;
                                pickupobject.count = 1;
                                reqPickupMessage.pickuplist.Add(pickupobject);
                            }
                        }
                    }
                }
                if (reqPickupMessage.pickuplist.Count > 0)
                {
                    Helper.LogError("发送掉落物count： " + reqPickupMessage.pickuplist.Count);
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqPickUpMessage>(reqPickupMessage, (int)reqPickupMessage.msgID));
                }
            }
        }
    }

    /// <summary>
    /// A short delay lets the next normal attack start almost at once.
    /// </summary>
    public void SetNormalAttackTime()
    {
        NomalAttck = 0.1f;
    }
    float NomalAttck = 0.1f;
    /// <summary>
    /// Repeats the normal attack on the selected monster while the normal-attack flag is on and
    /// auto fight is off. A change of target name clears the flag, and a pending wanted skill is
    /// used first. Every 0.2 seconds the attack is tried on attackable monsters of type 2 or 3
    /// within range plus monster radius; out of range or a failed cast clears the flag.
    /// </summary>
    private void UseNomalAttck()
    {
        if (!isMain)
        {
            return;
        }
        if (IsAlive == false)
        {
            return;
        }
        if (bSkillDo)
        {
            return;
        }
        if (UnitySingleton<DataManager>.Instance.bNomalSkill == false || UnitySingleton<UIManager>.Instance.SelectObject == null || bAutoFight )
        {
            return;
        }
        if (UnitySingleton<DataManager>.Instance.objNormalTarget != UnitySingleton<UIManager>.Instance.SelectObject.DisName)
        {
            UnitySingleton<DataManager>.Instance.objNormalTarget = string.Empty;
            UnitySingleton<DataManager>.Instance.bNomalSkill = false;
            return;
        }
        if (UnitySingleton<DataManager>.Instance.PlayerWantUse != 0)
        {
            UseSkill(UnitySingleton<DataManager>.Instance.PlayerWantUse, UnitySingleton<DataManager>.Instance.GetMainPlayerSkill(UnitySingleton<DataManager>.Instance.PlayerWantUse).skillLv);
            return;
        }
        // A lost normal skill ID is looked up again for the occupation.
        if (nomalSkillID == 0)
        {
            //不知道为什么平A那个地方有时会变成0
            nomalSkillID = MySingleton<Helper>.Instance.GetPlayerNormalSkillID((byte)byOccupation);//暂时使用基本攻击ID
            nomalSkillRange = UnitySingleton<DataManager>.Instance.GetSkillByID(nomalSkillID, 0).Range_Limit;
        }
        NomalAttck -= Time.deltaTime;
        if (NomalAttck <= 0.01f)
        {
            NomalAttck = 0.2f;
            if (null == UnitySingleton<UIManager>.Instance.SelectObject)
            {
                return;
            }


            if (UnitySingleton<UIManager>.Instance.SelectObject.Type == OBJECT_TYPE.NTYPE_MONSTER)
            {

                MonsterBase temp = ((Monster)UnitySingleton<UIManager>.Instance.SelectObject).Baseinfo;
                if (temp == null)
                {
                    return;
                }
                if (temp.CanBeAttacked == 0)
                {
                    return;
                }
                if (((Monster)UnitySingleton<UIManager>.Instance.SelectObject).m_MonsterType == 2u ||
                    ((Monster)UnitySingleton<UIManager>.Instance.SelectObject).m_MonsterType == 3u)
                {
                    if (Vector3.Distance(((Monster)UnitySingleton<UIManager>.Instance.SelectObject).transform.localPosition, transform.localPosition) <= nomalSkillRange + ((Monster)UnitySingleton<UIManager>.Instance.SelectObject).Baseinfo.Radius)//处理距离信息
                    {
                        if (!UseSkill(nomalSkillID, 1))
                        {
                            UnitySingleton<DataManager>.Instance.bNomalSkill = false;
                        }
                    }
                    else
                    {
                        UnitySingleton<DataManager>.Instance.bNomalSkill = false;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Ends the walk during route finding when within 2 units of the target on its map, unless the
    /// target name contains a fixed substring, which is kept for transfer points.
    /// </summary>
    private void FindRloe()
    {
        if (IsFindWay == true && bAutoMove == true && bSkillMove == false)//动态寻路
        {
            Vector3 vmy = transform.localPosition;
            Vector2 playerpos = new Vector2(vmy.x, transform.localPosition.z);
            Vector2 tragetpos = new Vector2(tragetquest.TragetPos.x, tragetquest.TragetPos.z);
            if (Vector2.Distance(playerpos, tragetpos) <= 2f && UnitySingleton<SceneManager>.Instance.CurMapID == tragetquest.TragetMapID && tragetquest.TragetName.IndexOf("传送") == -1)
            {
                StopAutoMove();
            }
        }
    }

    /// <summary>
    /// Reads joystick input and returns the direction to move, or zero. Any input cancels auto
    /// move, auto fight, route finding and pending skills. Blocked steps send one stop, and input
    /// within 45 degrees of the last direction keeps the old one.
    /// </summary>
    private Vector3 MoveControl()
    {
        // Server limits, a guide that forbids moving, disabled touch movement and an arena that
        // has not started all give no movement.
        if (LimitState.GetMoveLimit(ServerFightState) || (UnitySingleton<UIManager>.Instance.IsShowGuide && !UnitySingleton<UIManager>.Instance.bCanMoveGuide) || !UnitySingleton<DataManager>.Instance.CanTouchMove)
        {
            return Vector3.zero;
        }
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA && !UnitySingleton<SceneManager>.Instance.isBeginFight)
        {
            return Vector3.zero;
        }
        Vector3 dir = Vector3.zero;
        if (UnitySingleton<SceneManager>.Instance.InFightShow || bUpdatePos || !IsAlive)
        {
            return Vector3.zero;
        }
        dir = UnitySingleton<UIManager>.Instance.GetMoveDir();
        if (!dir.Equals(Vector3.zero))
        {
            bCanAutoMove = false;
            if (bAutoMove || bAutoFight)
            {
                StopAutoMove();
                SetAutoFight(false);
            }
            UnitySingleton<DataManager>.Instance.bNomalSkill = false;
            bSkillMove = false;
            curWantSkillID = 0;
            curSkillAction = 0;
            if (IsFindWay)
            {
                StopFindWay();
            }
        }
        else
        {
            bCanAutoMove = true;
        }
        int dirIndex = -1;
        dir = Helper.GetDirection(dir, out dirIndex);
        if (camtran == null && transform.GetComponent<CameraController>().cameraTransform != null)
        {
            camtran = transform.GetComponent<CameraController>().cameraTransform;
        }
        if (UnitySingleton<SceneManager>.Instance.bCamMove && dirIndex != -1)
        {
            dir = SetCamChangePos(dirIndex, dir);
        }
        // The blocked check runs only once per block: after bSendStop is set the angle branch
        // below keeps returning zero until input changes.
        if (dir != Vector3.zero && !bSendStop && CheckBlock(dir))
        {
            bSendStop = true;
            StopAutoMove();
            SendStopMove();
            return Vector3.zero;
        }
        if (Vector3.Angle(Olddir, dir) < 45f)
        {
            OldDirNor.x = Olddir.x;
            OldDirNor.z = Olddir.z;
            NewDirNor.x = CharController.velocity.x;
            NewDirNor.z = CharController.velocity.z;
            if (bSendStop)
            {
                return Vector3.zero;
            }
            return Olddir;
        }
        if (dir != Vector3.zero)
        {
            if (!CheckBlock(dir))
            {
                bSendStop = false;
                Olddir = dir;
            }
            else
            {
                Olddir = Vector3.zero;
                return Vector3.zero;
            }
        }
        else
        {
            bSendStop = false;
        }
        return dir;
    }

    /// <summary>
    /// Maps an eight-way input index so that index 2 means camera forward: the result is index - (2
    /// - camera index), wrapped into 0 to 7. With the camera at index 4, input 1 becomes 3 and
    /// input 7 becomes 9 - 8 = 1. Without a camera transform the input is returned unchanged.
    /// </summary>
    public Vector3 SetCamChangePos(int index, Vector3 cpp)
    {
        if (camtran == null && transform.GetComponent<CameraController>().cameraTransform != null)
        {
            camtran = transform.GetComponent<CameraController>().cameraTransform;
        }
        if (camtran == null)
        {
            return cpp;
        }
        int camIndex = -1;
        Helper.GetDirection(camtran.forward, out camIndex);
        camIndex = index - (2 - camIndex);
        if (camIndex > 7)
        {
            camIndex -= 8;
        }
        else if (camIndex < 0)
        {
            camIndex += 8;
        }
        if (camIndex < 8 && camIndex > -1)
        {
            return new Vector3(UnitySingleton<PlayerManager>.Instance.dir8list[camIndex].x, cpp.y, UnitySingleton<PlayerManager>.Instance.dir8list[camIndex].z);
        }
        return cpp;
    }

    /// <summary>
    /// Tests the cell one physics step ahead, at Speed / 1000 units per second; on rotated maps the
    /// direction is turned 45 degrees first. Cell code '1' counts as blocked.
    /// </summary>
    private bool CheckBlock(Vector3 _dir)
    {
        if (UnitySingleton<SceneManager>.Instance.GetCurMapInfo().RotationY != 0f)
        {
            _dir = MySingleton<Helper>.Instance.Turn45Vec(_dir);
        }
        Vector3 nextpos = _dir.normalized * Time.fixedDeltaTime * Speed / 1000f + transform.localPosition;
        if (UnitySingleton<SceneManager>.Instance.GetBlockByConfig(nextpos.z, nextpos.x) == '1')
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The 2D point is raised onto the scene surface before path finding.
    /// </summary>
    public bool SetMoveEndPoint(Vector2 v)
    {
        return SetMoveEndPoint(UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(v.x, v.y));
    }

    /// <summary>
    /// Starts a NavMesh auto move to v. It is refused during joystick input, a boss movie, blocked
    /// targets, targets within 1.5 units, move limits, non-moving skills outside route and pickup
    /// walks, and server corrections. On success the first corner is chosen, and the find-way
    /// indicator is shown for minimap or quest walks. On failure route finding and auto pickup
    /// stop.
    /// </summary>
    public bool SetMoveEndPoint(Vector3 v)
    {
        if (!bCanAutoMove || cameraController.bBossMovie)
        {
            return false;
        }
        Vector3 mypos = transform.position;
        Vector2 playerpos = new Vector2(mypos.x, transform.position.z);
        // A blocked target during auto fight makes the UI pick another target instead.
        if (UnitySingleton<SceneManager>.Instance.GetBlockByConfig(v.z, v.x) == '1')
        {
            if (bAutoFight)
            {
                UnitySingleton<UIManager>.Instance.AutoSelect();
            }
            return false;
        }
        Vector2 tragetpos = new Vector2(v.x, v.z);
        if (Vector2.Distance(tragetpos, playerpos) < 1.5f || LimitState.GetMoveLimit(ServerFightState) || (bSkillDo && !curSkillCanMove && !IsFindWay && !bAutoPickGoods) || bUpdatePos)
        {
            bMiniMapFinWay = false;
            StopAutoMove();
            return false;
        }
        if (bAutoMove)
        {
            StopAutoMove();
        }
        bool bfind = NavMesh.CalculatePath(transform.position, v, 255, path);
        if (bfind)
        {
            if (bSkillDo && !curSkillCanMove && IsFindWay)
            {
                bSkillFindWay = true;
            }
            UnitySingleton<DataManager>.Instance.bNomalSkill = false;
            if (RState == RoleState.STATE_GUAGE)
            {
                StopAction();
            }
            tempPoint = -1;
            bAutoMove = true;
            endPoint = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(tragetpos.x, tragetpos.y);
            nextPoint = 0;
            if (bMiniMapFinWay || (IsFindWay && !bAutoFight))
            {
                AutoState = AUTOSTATE.AUTO_FINDWAY;
                UnitySingleton<UIManager>.Instance.SetShowAutoState(true);
            }
        }
        else
        {
            bMiniMapFinWay = false;
            StopFindWay();
            if (IsMain && bAutoPickGoods)
            {
                bAutoPickGoods = false;
            }
        }
        // NextPoint runs even when no path was found; with bAutoMove false it only clears
        // curAutoDir.
        NextPoint();
        return bfind;
    }

    /// <summary>
    /// Returns the last path corner of the current auto move; false when not moving or the path is
    /// empty.
    /// </summary>
    public bool GetLastAutoMovePoint(out Vector3 point)
    {
        if (bAutoMove)
        {
            if (path.corners.Length > 0)
            {
                point = path.corners[path.corners.Length - 1];
                return true;
            }
            point = Vector3.zero;
            return false;
        }
        point = Vector3.zero;
        return false;
    }

    /// <summary>
    /// A plain NavMesh move used where the guards of SetMoveEndPoint are not wanted; only targets
    /// closer than 0.5 units are refused.
    /// </summary>
    public bool SetAMoveEndPoint(Vector3 v)
    {
        Vector3 mypos = transform.position;
        Vector2 playerpos = new Vector2(mypos.x, transform.position.z);
        Vector2 tragetpos = new Vector2(v.x, v.z);
        if (Vector2.Distance(tragetpos, playerpos) < 0.5f)
        {
            StopAutoMove();
            return false;
        }
        bool bfind = NavMesh.CalculatePath(transform.position, v, 255, path);
        if (bfind)
        {
            tempPoint = -1;
            bAutoMove = true;
            endPoint = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(tragetpos.x, tragetpos.y);
            nextPoint = 0;
        }
        else
        {
            Helper.LogError("Can not move to this point: " + v);
            if (IsMain && bAutoPickGoods)
            {
                bAutoPickGoods = false;
            }
        }
        NextPoint();
        return bfind;
    }

    /// <summary>
    /// Ends any auto move: a stop is sent only if one was active, and the indicator is cleared
    /// unless auto fight owns it. The path and points are reset, and during route finding
    /// CheckTraget runs to decide what happens at this spot.
    /// </summary>
    public void StopAutoMove()
    {
        if (bAutoMove)
        {
            SendStopMove();
            if (!bAutoFight)
            {
                AutoState = AUTOSTATE.AUTO_NULL;
                UnitySingleton<UIManager>.Instance.SetShowAutoState(false);
            }
        }
        bMoveByMsg = false;
        tempPoint = -1;
        bAutoMove = false;
        bSkillFindWay = false;
        nextPoint = 0;
        endPoint = Vector3.zero;
        path.ClearCorners();
        curAutoPoint = Vector3.zero;
        moveController.StopMove();
        if (IsFindWay)
        {
            StartCoroutine(CheckTraget());
        }
        bAutoPickGoods = false;
    }

    /// <summary>
    /// Stops both auto and manual movement and resets the sent heading, so the next input sends a
    /// fresh move.
    /// </summary>
    public void StopMove()
    {
        if (bAutoMove)
        {
            StopAutoMove();
        }
        bAutoMove = false;
        moveController.StopMove();
        bAutoPickGoods = false;
        PlayerFaceDir = 0f;
        bMove = false;
    }

    /// <summary>
    /// Sends the player back to the last quest target by name; nothing happens if its position is
    /// unknown.
    /// </summary>
    public void GoToQuestDest()
    {
        PosItem positem = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(tragetquest.LastTragetName);
        if (positem != null)
        {
            SetAutoFight(false);
            tragetquest.TragetMapID = positem.mapid;
            tragetquest.TragetPos = new Vector3(positem.posx, 1f, positem.posz);
            tragetquest.TragetName = tragetquest.LastTragetName;
            _FindRole();
        }
    }

    /// <summary>
    /// Runs on arrival during route finding. A map-only search ends on reaching the map. Within 3
    /// units of the target, treasure uses the stored map item, attackable monsters start auto
    /// fight, other monsters are selected, and gathering targets are touched or walked to. The
    /// guide is told the quest end point in every case.
    /// </summary>
    public IEnumerator CheckTraget()
    {
        if (IsFindWay)
        {
            if (bFindMap && UnitySingleton<SceneManager>.Instance.CurMapID == tragetquest.TragetMapID)
            {
                StopFindWay();
                yield break;
            }
            Vector3 v = transform.position;
            Vector2 playerpos = new Vector2(v.x, transform.position.z);
            Vector2 tragetpos = new Vector2(tragetquest.TragetPos.x, tragetquest.TragetPos.z);

            if (UnitySingleton<SceneManager>.Instance.CurMapID.Equals(tragetquest.TragetMapID) && Vector2.Distance(playerpos, tragetpos) <= 3)
            {
                if (tragetquest.TragetName.Equals("宝藏"))
                {
                    StopFindWay();
                    if (TreasureGoodsCreateID != 0)
                    {
                        UseGoodsByCreateID(TreasureGoodsCreateID);
                    }
                }
                else
                {
                    MonsterBase mb = UnitySingleton<DataManager>.Instance.GetMonster(tragetquest.TragetName);
                    if (mb != null)
                    {
                        yield return new WaitForSeconds(0.1f);
                        switch (mb.NPCType)
                        {
                            case (int)MONSTERNPCTYPE.NTYPE_NPC_NORMAL://怪
                                if (mb.CanBeAttacked == 2 || mb.CanBeAttacked == 1)
                                {
                                    if (tragetquest.TragetNum != 0)
                                    {
                                        StopWayAndAutoFight();
                                    }
                                }
                                else
                                {
                                    Monster npc = null;
                                    // While a guide is shown the NPC is looked up up to 15 times,
                                    // 0.15 seconds apart, until it appears; without a guide one
                                    // try is made.
                                    for (int temp = 0; temp < 15; temp++)
                                    {
                                        npc = UnitySingleton<MonsterManager>.Instance.GetMonster(tragetquest.TragetName, 3);
                                        if (UnitySingleton<UIManager>.Instance.IsShowGuide)
                                        {
                                            if (npc != null)
                                            {
                                                break;
                                            }
                                            yield return new WaitForSeconds(0.15f);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    UnitySingleton<UIManager>.Instance.OnSelectObject(npc);
                                    UnitySingleton<MonsterManager>.Instance.ClearOldId();
                                    npc = null;
                                    StopFindWay();
                                }
                                break;
                            case (int)MONSTERNPCTYPE.NTYPE_NPC_PROTECT://保护
                                if (tragetquest.TragetNum != 0)
                                {
                                    StopWayAndAutoFight();
                                }
                                break;
                            case (int)MONSTERNPCTYPE.NTYPE_NPC_COLLECT://采集
                                if (tragetquest.TragetNum != 0 && !bGuagiing)
                                {
                                    Monster npc = null;
                                    if (tragetquest.TragetID != 0)
                                    {
                                        npc = UnitySingleton<MonsterManager>.Instance.GetMonster(tragetquest.TragetID);
                                    }
                                    else
                                    {
                                        npc = UnitySingleton<MonsterManager>.Instance.GetMonster(tragetquest.TragetName, 6);
                                    }

                                    if (npc != null)
                                    {
                                        tragetquest.TragetPos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(npc.transform.position.x, npc.transform.position.z);
                                        tragetquest.TragetPos.y = this.transform.position.y;
                                        tragetquest.TragetID = npc.ID;

                                        // A gathering target within 3 units is touched at once,
                                        // otherwise the player walks to it and this check runs
                                        // again on the next stop.
                                        if (Vector3.Distance(transform.position, tragetquest.TragetPos) <= 3f)
                                        {
                                            UnitySingleton<NetManager>.Instance.TouchNPC(npc);
                                            tragetquest.TragetID = 0;
                                        }
                                        else
                                        {
                                            SetMoveEndPoint(tragetquest.TragetPos);
                                        }
                                    }
                                    npc = null;
                                }
                                else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
                                {
                                    Monster npc = null;
                                    if (tragetquest.TragetID != 0)
                                    {
                                        npc = UnitySingleton<MonsterManager>.Instance.GetMonster(tragetquest.TragetID);
                                    }
                                    else
                                    {
                                        npc = UnitySingleton<MonsterManager>.Instance.GetMonster(tragetquest.TragetName, 6);
                                    }

                                    if (npc != null)
                                    {
                                        UnitySingleton<UIManager>.Instance.OnSelectObject(npc);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            UnitySingleton<UIManager>.Instance.OnGuide(GuideTriggerType.TaskEndPoint, tragetquest.CurQuestGroupID, tragetquest.CurQuestID);
        }
    }

    /// <summary>
    /// Starts auto fight at a quest monster unless already fighting or a guide forbids auto skills.
    /// </summary>
    private void StopWayAndAutoFight()
    {
        if (!bAutoFight)
        {
            if (!UnitySingleton<UIManager>.Instance.IsShowGuide || UnitySingleton<UIManager>.Instance.AutoUseSkill)
            {
                StopFindWay();
                SetAutoFight(true);
            }

        }
    }

    /// <summary>
    /// After one second looks for the next gathering target by name and touches it or walks to it.
    /// </summary>
    public IEnumerator FindNextRole()
    {
        yield return new WaitForSeconds(1);
        Monster npc = UnitySingleton<MonsterManager>.Instance.GetMonster(tragetquest.TragetName, 6);
        if (npc != null)
        {
            tragetquest.TragetPos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(npc.transform.position.x, npc.transform.position.z);
            tragetquest.TragetPos.y = this.transform.position.y;
            tragetquest.TragetID = npc.ID;
            if (Vector3.Distance(transform.position, tragetquest.TragetPos) < 0.1f)
            {
                UnitySingleton<NetManager>.Instance.TouchNPC(npc);
                tragetquest.TragetID = 0;
            }
            else
            {
                SetMoveEndPoint(tragetquest.TragetPos);
            }
        }

    }

    public bool IsSameQuest(int groupid, int questid)
    {
        if (tragetquest.CurQuestGroupID.Equals(groupid) && tragetquest.CurQuestID.Equals(questid))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Chooses the next point to walk to: corner nextPoint + 1, because corner 0 is the start. With
    /// three corners nextPoint 0 walks to corner 1, 1 to corner 2, and 2 to endPoint.
    /// </summary>
    private void NextPoint()
    {
        if (bAutoMove)
        {
            if (path.corners.Length > nextPoint + 1)
            {
                curAutoPoint = path.corners[nextPoint + 1];
            }
            else
            {
                curAutoPoint = endPoint;
            }
        }
        curAutoDir = Vector3.zero;
    }

    /// <summary>
    /// Starts message-driven movement for another player. A start position more than 1 unit from
    /// where the character is gets snapped to; smaller drift is kept.
    /// </summary>
    public void MoveByMsg(Vector3 moverdir, Vector3 startpos)
    {
        OtherSotpMove();
        bUpdatePos = false;
        Vector2 posstart = new Vector2(startpos.x, startpos.z);
        Vector3 v = transform.position;
        Vector2 nwstart = new Vector2(v.x, transform.position.z);
        if (Vector2.Distance(posstart, nwstart) > 1)
        {
            transform.position = startpos;
        }
        OtherPlayerMoveDir = moverdir;
        bMoveByMsg = true;
    }

    /// <summary>
    /// Moves another player each step, either along a path toward endPoint or along the received
    /// direction; reaching a pending end point stops it and clears the direction.
    /// </summary>
    private void OtherMove()
    {
        if (!IsAlive || bUpdatePos || !bMoveByMsg)
        {

            return;
        }
        if (bAutoMove)
        {
            bool bend = moveController.MoveTo(endPoint);
            if (bend)
            {
                moveController.StopMove();
                bAutoMove = false;
                bMoveByMsg = false;
                endPoint = Vector3.zero;
            }
        }
        else
        {
            moveController.MoveBy(OtherPlayerMoveDir);
            if (!bEndMove)
            {
                bool bend = moveController.MoveTo(endPoint);
                if (bend)
                {
                    bEndMove = true;
                    endPoint = Vector3.zero;
                    moveController.StopMove();
                    OtherPlayerMoveDir = Vector3.zero;
                }
            }
        }
    }

    /// <summary>
    /// Stops another player; when it is more than 1 unit from the given end, it walks there instead
    /// of jumping. During a server correction the call is ignored.
    /// </summary>
    public void OtherSotpMove(Vector3 endpos)
    {
        if (bUpdatePos)
        {
            return;
        }

        if (Vector3.Distance(transform.position, endpos) > 1f)
        {
            moveController.StopMove();
            bMoveByMsg = false;
            bEndMove = true;
            bAutoMove = false;
            AutotoMoveByMsg(transform.localPosition, endpos);
        }
        else
        {
            moveController.StopMove();
            bMoveByMsg = false;
            bEndMove = true;
            bAutoMove = false;
        }
    }

    public void OtherSotpMove()
    {
        moveController.StopMove();
        bMoveByMsg = false;
        bEndMove = true;
        bAutoMove = false;
        endPoint = Vector3.zero;
    }

    /// <summary>
    /// Walks another player to a target; starting drift over 0.1 units is snapped first.
    /// </summary>
    public void AutotoMoveByMsg(Vector3 Startpos, Vector3 tragetpos)
    {
        bUpdatePos = false;
        Vector2 posstart = new Vector2(Startpos.x, Startpos.z);
        Vector3 v = transform.position;
        Vector2 nwstart = new Vector2(v.x, transform.position.z);
        if (Vector2.Distance(posstart, nwstart) > 0.1f)
        {
            transform.position = Startpos;
        }
        bMoveByMsg = true;
        bAutoMove = true;
        endPoint = tragetpos;
    }

    /// <summary>
    /// Glides toward tempPos with SmoothDamp for the time left, optionally facing the target. When
    /// the time runs out the position is set exactly, any action started for the glide is stopped,
    /// and the glide ends.
    /// </summary>
    private void UpdatePos()
    {
        if (!IsAlive)
        {
            bUpdatePos = false;
            return;
        }

        if (!bUpdatePos)
        {
            return;
        }

        if (uppostime < 0.001f)
        {
            bUpdatePos = false;

            transform.position = tempPos;

            bRotation = false;
            if (bAction)
            {
                bAction = false;
                StopAction();
            }
            StopUpdateP();
            return;
        }

        if (bRotation)
        {
            Vector3 tempV = (tempPos - transform.position).normalized;
            transform.rotation = Quaternion.LookRotation(tempV - new Vector3(0, tempV.y, 0));
        }

        transform.localPosition = Vector3.SmoothDamp(transform.localPosition, tempPos, ref refcity, uppostime);

        uppostime -= Time.fixedDeltaTime;
    }

    /// <summary>
    /// The vertical part is removed so the character turns only around the Y axis.
    /// </summary>
    public void ChangeRotation(Vector3 _tragetpos)
    {
        Vector3 tempV = (_tragetpos - transform.position).normalized;
        transform.rotation = Quaternion.LookRotation(tempV - new Vector3(0, tempV.y, 0));
    }

    public void StopUpdateP()
    {
        vdir = Vector3.zero;
        bUpdatePos = false;
        tempPos = Vector3.zero;
    }

    /// <summary>
    /// Starts a server correction to pos. time is in milliseconds: 250 gives a 0.25 second glide,
    /// while 0 keeps the current height and uses distance / 6, so 3 units take 0.5 seconds. Other
    /// movement is stopped first; brotaion 2 faces the target and 3 plays action 102.
    /// </summary>
    public void SetUpdatePos(Vector3 pos, byte brotaion, float time)
    {
        uppostime = 0.5f;
        if (time > 0)
        {
            fspeed = Vector3.Distance(pos, transform.localPosition) / (1.0f * time / 1000f);
            uppostime = time / 1000f;
        }
        else
        {
            Vector3 posold = transform.localPosition;
            pos.y = posold.y;
            uppostime = Vector3.Distance(pos, transform.localPosition) / 6f;
        }
        OtherSotpMove();
        StopAutoMove();

        bUpdatePos = true;
        tempPos = pos;

        vdir = (pos - transform.position).normalized;//得到朝向
        if (brotaion == 2)
        {
            bRotation = true;
        }
        else if (brotaion == 3)
        {
            bAction = true;
            PlayAction(102);
        }
    }

    /// <summary>
    /// Glides to pos without rotation, then optionally nudges the move controller toward it.
    /// </summary>
    public void MoveTo(Vector3 pos, bool bface)//纯移动
    {
        Vector3 dir = pos - transform.position;
        SetUpdatePos(pos, (byte)0, 0);

        if (bface)
        {
            moveController.MoveBy(dir);
        }

    }

    #region 巡路寻件部分
    /// <summary>
    /// Starts quest route finding to a named target whose position comes from the monster position
    /// table; unknown names only update the target name.
    /// </summary>
    public void FindRole(string tragetname, string lastname, int num, int groupid, int questid)//通过任务寻路
    {
        tragetquest.TragetName = tragetname;
        PosItem positem = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(tragetname);
        if (positem != null)
        {
            tragetquest.TragetMapID = positem.mapid;
            tragetquest.TragetPos = new Vector3(positem.posx, 1, positem.posz);
            tragetquest.TragetNum = num;
            tragetquest.LastTragetName = lastname;

            tragetquest.CurQuestGroupID = groupid;
            tragetquest.CurQuestID = questid;

            _FindRole();
        }
    }

    public void ReSetRound()
    {
        if (testRound != null)
        {
            testRound.reSetPos();
        }
    }

    /// <summary>
    /// Ends route finding when the target name contains the fixed substring used for transfer
    /// targets.
    /// </summary>
    public void CheckAutoFindWay()
    {
        if (tragetquest.TragetName != null && tragetquest.TragetName.IndexOf("传送") != -1)
        {
            StopFindWay();
        }
    }

    public void FindRole(string oldName)
    {
        Vector3 pos = Vector3.zero;
        FindRole(oldName, out pos);
    }

    /// <summary>
    /// Walks to the role of this original name, as the quest form does with no quest; pos gets
    /// its place, or zero when the name has none.
    /// </summary>
    public void FindRole(string oldName, out Vector3 pos)//通过名字寻路
    {
        // Quest count and IDs are cleared, so CheckTraget will not start auto fight at the target.
        pos = Vector3.zero;
        tragetquest.TragetName = oldName;
        PosItem positem = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(oldName);
        if (positem != null)
        {
            tragetquest.TragetMapID = positem.mapid;
            tragetquest.TragetPos = new Vector3(positem.posx, 1, positem.posz);
            tragetquest.TragetNum = 0;
            tragetquest.LastTragetName = oldName;
            tragetquest.CurQuestGroupID = 0;
            tragetquest.CurQuestID = 0;
            pos = tragetquest.TragetPos;

            _FindRole();
        }
    }

    /// <summary>
    /// Route finding to a map only: reaching the map ends it, because bFindMap is set.
    /// </summary>
    public void FindMap(uint mapid)
    {
        tragetquest.TragetMapID = mapid;
        tragetquest.TragetPos = Vector3.zero;
        tragetquest.TragetNum = 0;
        tragetquest.LastTragetName = string.Empty;
        tragetquest.CurQuestGroupID = 0;
        tragetquest.CurQuestID = 0;

        bFindMap = true;
        _FindRole();
    }

    /// <summary>
    /// Route finding to a treasure point: the fixed target name makes CheckTraget use the stored
    /// item on arrival.
    /// </summary>
    public void GoMapPoint(uint mapid, Vector3 tragetpos, ulong createid)
    {
        TreasureGoodsCreateID = createid;
        tragetquest.TragetMapID = mapid;
        tragetquest.TragetPos = tragetpos;
        tragetquest.TragetNum = 0;
        tragetquest.TragetName = "宝藏";

        tragetquest.CurQuestGroupID = 0;
        tragetquest.CurQuestID = 0;

        _FindRole();
    }

    public void FindRoadByRide()
    {
        _FindRole();
    }

    /// <summary>
    /// Starts route finding from tragetquest. Close targets on the same map go straight to
    /// CheckTraget. Targets over 10 units away ask the server to mount first when a horse exists
    /// and the player is neither mounted nor fighting, and return; the next call continues. Then
    /// the route is found and, when it crosses maps, the walk goes to the transfer point toward
    /// SelectWay[0].
    /// </summary>
    private void _FindRole()//通过目的寻路
    {
        SelectWay.Clear();
        Vector3 v = transform.localPosition;
        Vector2 playerpos = new Vector2(v.x, transform.localPosition.z);
        Vector2 tragetpos = new Vector2(tragetquest.TragetPos.x, tragetquest.TragetPos.z);
        if (Vector2.Distance(playerpos, tragetpos) <= 2f && UnitySingleton<SceneManager>.Instance.CurMapID == tragetquest.TragetMapID && tragetquest.TragetName.IndexOf("传送") == -1)
        {
            IsFindWay = true;
            needridetofindroad = false;
            StartCoroutine(CheckTraget());
            return;
        }
        if (Vector2.Distance(playerpos, tragetpos) > 10f && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_MINING && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HorseID != 0 && RState != RoleState.State_Mount)
        {//大于10m自动骑马
         //HorseID，不为0的时候有马
            Helper.LogError("请求骑马的状态：" + RState);
            if (RState != RoleState.STATE_FIGHT)
            {
                if (needridetofindroad == false)
                {
                    UnitySingleton<NetManager>.Instance.MountAsk();
                    needridetofindroad = true;
                    return;
                }
                else
                {
                    needridetofindroad = false;

                }
            }
        }
        FindWay(tragetquest.TragetMapID, tragetquest.TragetPos);

        if (SelectWay.Count > 0 && UnitySingleton<DataManager>.Instance.MapTransmitInfo.ContainsKey(UnitySingleton<SceneManager>.Instance.CurMapID))
        {
            TransmitItem transmitInfo = UnitySingleton<DataManager>.Instance.GetMapTransmitInfo(UnitySingleton<SceneManager>.Instance.CurMapID, SelectWay[0]);
            if (transmitInfo != null)
            {
                float x = transmitInfo.posx;
                float z = transmitInfo.posz;
                Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(x, z);
                SetMoveEndPoint(pos);
            }
        }
    }

    /// <summary>
    /// Called after a stop or map change to continue the route: it walks to the next transfer when
    /// more than one map is left, or to the target position on the last map. Missing transfer data
    /// ends route finding.
    /// </summary>
    public void FindNextWay()
    {
        StopAutoMove();
        if (IsFindWay)
        {
            if (bFindMap && UnitySingleton<SceneManager>.Instance.CurMapID == tragetquest.TragetMapID)
            {
                StopFindWay();
                return;
            }
            if (SelectWay.Count > 1)
            {
                SelectWay.RemoveAt(0);

                if (!UnitySingleton<DataManager>.Instance.MapTransmitInfo.ContainsKey(UnitySingleton<SceneManager>.Instance.CurMapID))
                {
                    StopFindWay();
                    return;
                }
                TransmitItem transmitInfo = UnitySingleton<DataManager>.Instance.GetMapTransmitInfo(UnitySingleton<SceneManager>.Instance.CurMapID, SelectWay[0]);
                if (transmitInfo == null)
                {
                    StopFindWay();
                    return;
                }
                float x = transmitInfo.posx;
                float z = transmitInfo.posz;
                Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(x, z);
                SetMoveEndPoint(pos);
            }
            else
            {
                Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(tragetquest.TragetPos.x, tragetquest.TragetPos.z);
                SetMoveEndPoint(pos);
            }
        }
        else
        {
            StopFindWay();
        }
    }

    /// <summary>
    /// Ends auto fight and fails with a tip when either map has no transfer data. On the same map
    /// it walks directly; otherwise SerchMap fills SelectWay and the caller walks to the first
    /// transfer.
    /// </summary>
    private void FindWay(uint mapid, Vector3 pos)
    {
        if (bAutoFight == true)
        {
            bAutoFight = false;
        }
        if (!UnitySingleton<DataManager>.Instance.MapTransmitInfo.ContainsKey(UnitySingleton<SceneManager>.Instance.CurMapID) || !UnitySingleton<DataManager>.Instance.MapTransmitInfo.ContainsKey(mapid))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700268);
            return;
        }
        if (UnitySingleton<SceneManager>.Instance.CurMapID == mapid)
        {
            Vector3 vc = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(pos.x, pos.z);
            IsFindWay = true;
            SetMoveEndPoint(vc);
        }
        else
        {
            List<uint> haveSoch = new List<uint>();
            List<uint> FindWayList = new List<uint>();

            haveSoch.Add(UnitySingleton<SceneManager>.Instance.CurMapID);
            bFindWay = false;
            SerchMap(UnitySingleton<DataManager>.Instance.MapTransmitInfo[UnitySingleton<SceneManager>.Instance.CurMapID], haveSoch, FindWayList);
            haveSoch = null;
            IsFindWay = true;
        }
    }

    /// <summary>
    /// Depth-first search over transfer links, starting with the current map visited. Each level
    /// adds all sibling maps to the visited list before going deeper, and the first route reaching
    /// the target map in list order is kept in SelectWay.
    /// </summary>
    private void SerchMap(List<TransmitItem> Item, List<uint> havefind, List<uint> findlist)
    {
        foreach (TransmitItem it in Item)
        {
            if (bFindWay)
            {
                break;
            }

            List<uint> tempfindlist = new List<uint>(findlist.ToArray());

            uint mapid = it.nextid;
            if (!havefind.Contains(mapid))
            {

                if (mapid == tragetquest.TragetMapID)
                {
                    tempfindlist.Add(mapid);
                    SelectWay = new List<uint>(tempfindlist.ToArray());
                    bFindWay = true;
                    break;
                }

                List<uint> tempHavefind = new List<uint>(havefind.ToArray());
                foreach (TransmitItem transmitInfo in Item)
                {
                    tempHavefind.Add(transmitInfo.nextid);
                }

                List<uint> tempmapidlist = new List<uint>(findlist.ToArray());

                tempmapidlist.Add(mapid);
                if (UnitySingleton<DataManager>.Instance.MapTransmitInfo.ContainsKey(mapid))
                {
                    SerchMap(UnitySingleton<DataManager>.Instance.MapTransmitInfo[mapid], tempHavefind, tempmapidlist);
                }
                tempHavefind = null;
                tempmapidlist = null;
            }

            tempfindlist = null;
        }
        havefind = null;
        findlist = null;
    }

    /// <summary>
    /// Clears all route-finding state, the quest target and the auto indicator.
    /// </summary>
    public void StopFindWay()
    {
        IsFindWay = false;
        bFindMap = false;
        tragetquest = new TragetQuest(string.Empty, string.Empty, 0u, Vector3.zero, 0, 0u, 0, 0);
        SelectWay.Clear();
        AutoState = AUTOSTATE.AUTO_NULL;
        UnitySingleton<UIManager>.Instance.SetShowAutoState(false);
    }

    #endregion
    /// <summary>
    /// Power estimate from weighted fight attributes. Occupation 3 counts elemental attack and
    /// elemental penetration instead of physical ones; for example 100 max physical attack adds 200
    /// for other occupations and 0 for occupation 3. The sum is rounded up.
    /// </summary>
    public int GetAtckValue()
    {
        int value = 0;
        value = Mathf.CeilToInt(BattleProperty.PhyMaxAtk * (byOccupation == 3 ? 0 : 1) * 2 + BattleProperty.EleMaxAtk * 2 * (byOccupation != 3 ? 0 : 1) + BattleProperty.ArmorMax * 2 + BattleProperty.CtValueMax * 3
            + BattleProperty.CtPowerValueMax * 100f + BattleProperty.DodgeValueMax * 4 + BattleProperty.ElePen * (byOccupation != 3 ? 0 : 1) * 1000f * 10f + BattleProperty.EleReduceMax * 1000f * 4f + (float)BattleProperty.MaxHp * 0.2f
            + (float)BattleProperty.MaxMp * 0.02f + BattleProperty.PhyPenMax * (byOccupation == 3 ? 0 : 1) * 1000f * 10f + BattleProperty.PhyReduceMax * 1000f * 4f + BattleProperty.ResistMax * 2 + BattleProperty.TenValueMax * 3 + BattleProperty.HitValueMin * 4f + BattleProperty.PhyReboundMax * 1000f * 5f + BattleProperty.EleReboundMax * 1000f * 5f);
        return value;
    }

    /// <summary>
    /// Each step checks that auto fight still has a weapon, counts down the potion lock, and tries
    /// skills when monsters are around or in the arena and war scenes, but not while a skill or
    /// auto move runs.
    /// </summary>
    private void AutoFightAI()
    {
        if (bAutoFight && null == GetEquipment((int)EQUIPMENT_COLUMN.EC_WEAPON))
        {
            SetAutoFight(false);

            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700057));
        }

        if (bAutoUseGoods)
        {
            fAutousegoodstime -= Time.fixedDeltaTime;
            if (fAutousegoodstime <= 0f)
            {
                fAutousegoodstime = 0.5f;
                bAutoUseGoods = false;
            }
        }

        if (false == bAutoFight || false == IsAlive)
        {
            return;
        }
        if (bSkillDo || bAutoMove)//使用技能时跳出
        {
            return;
        }

        if (UnitySingleton<MonsterManager>.Instance.GetAroundHaveMonster())
        {
            AutoSkill();
        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
        {
            AutoSkill();
        }
    }

    /// <summary>
    /// Tries one hotkey slot per call, at most every 0.1 seconds: the skill is used when its
    /// cooldown is done and MP suffices. Slots cycle 0-5, 20-23, then back to 0; with slot 10 set
    /// to 1 five fixed skill IDs are skipped.
    /// </summary>
    private void AutoSkill()
    {
        if (skilltime > 0f)
        {
            skilltime -= Time.fixedDeltaTime;
            return;
        }
        if (!IsAlive)
        {
            return;
        }
        CheckSkillUse();
        autoskill = UnitySingleton<DataManager>.Instance.GetMainPlayerSkill(HotKey[UseIndex]);
        if (autoskill != null)
        {
            skilltime = 0.1f;
            bool bcanuse = true;
            if (HotKey[10] == 1)
            {
                if (autoskill.skillID != 70190 && autoskill.skillID != 70191 && autoskill.skillID != 70192 && autoskill.skillID != 70193 && autoskill.skillID != 70194)
                {
                    bcanuse = true;
                }
                else
                {
                    bcanuse = false;
                }
            }
            if (GetSkillLastCD(autoskill.skillID) < 0.01f && GetSkillLastMP(autoskill.skillID))
            {
                if (bcanuse)
                {
                    UseSkill(autoskill.skillID, autoskill.skillLv);
                }
            }
        }
        if (UseIndex < 5)
        {
            UseIndex++;
        }
        else if (UseIndex == 5)
        {
            UseIndex = 20;
        }
        else if (UseIndex < 23)
        {
            UseIndex++;
        }
        else
        {
            UseIndex = 0;
        }
    }

    public void SetSkillTraget()
    {
        if (bAutoFight)
        {
            useskilllastetime = UnitySingleton<GameApp>.Instance.ServerTime;
        }
    }

    /// <summary>
    /// Every 5 seconds checks whether 300,000 ms, five minutes, have passed since the last target
    /// mark during auto fight, and if so switches target and restarts the count.
    /// </summary>
    private void CheckSkillUse()
    {
        if (useskilllastetime != 0)
        {
            checktimecool -= Time.fixedDeltaTime;
            if (checktimecool <= 0f)
            {
                checktimecool = 5f;
                if (UnitySingleton<GameApp>.Instance.ServerTime - useskilllastetime >= 300000)
                {
                    useskilllastetime = UnitySingleton<GameApp>.Instance.ServerTime;
                    UnitySingleton<UIManager>.Instance.SwichTarget();
                }
            }
        }
    }

    /// <summary>
    /// Returns seconds left on a skill's cooldown: an 8000 ms cooldown 3000 ms after use gives 5.0.
    /// Unknown skills give 0.
    /// </summary>
    public float GetSkillLastCD(int sID)
    {
        SkillInfo skill = UnitySingleton<DataManager>.Instance.GetMainPlayerSkill(sID);
        if (skill == null)
        {
            Helper.LogError("No skill In ID" + sID);
            return 0f;
        }
        float passtime = UnitySingleton<GameApp>.Instance.ServerTime - skill.skillCoolDownTime;
        if (passtime >= skill.skillCDTime)
        {
            return 0f;
        }
        return (skill.skillCDTime - passtime) / 1000f;
    }

    public bool GetSkillLastMP(int sID)
    {
        SkillModel model = UnitySingleton<DataManager>.Instance.GetSkillByID(sID);
        if (model == null)
        {
            Helper.LogError("No skill In ID" + sID);
            return false;
        }
        if (wMp < model.NeedMp)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// During auto fight, uses a potion when HP or MP falls below the percent in hotkey slots 7 or
    /// 9 with slots 6 or 8 on; fight shows and two battle scene types skip this.
    /// </summary>
    public void ChekcHpMp()
    {
        if (UnitySingleton<SceneManager>.Instance.InFightShow || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CAMPBATTLE || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC)
        {
            return;
        }
        if (!IsAlive)
        {
            return;
        }
        if (HotKey[6] == 1 && HotKey[7] > 0)
        {
            float hprate = (float)wHp * 1f / (float)MaxHP;
            if (hprate < HotKey[7] * 1f / 100f && bAutoFight)
            {
                UseGoods(1);
            }
        }
        if (HotKey[8] == 1 && HotKey[9] > 0)
        {
            float mprate = (float)wMp * 1f / (float)MaxMP;
            if (mprate < HotKey[9] * 1f / 100f && bAutoFight)
            {
                UseGoods(2);
            }
        }
    }

    /// <summary>
    /// Only type 1 acts. Potion names are tried in list order until one is used; when none is
    /// carried at all, an info text is shown once, and it is cleared again once a potion is
    /// carried.
    /// </summary>
    private void UseGoods(int type)
    {
        if (type != 1 || bAutoUseGoods)
        {
            return;
        }
        string[] hpgoods = { "神效治疗药水", "超级治疗药水", "特效治疗药水", "强效治疗药水", "优质治疗药水", "高级治疗药水", "中级治疗药水", "次级治疗药水", "初级治疗药水" };
        bool bused = false;
        for (int i = 0; i < hpgoods.Length && !bused; i++)
        {
            bused = UseGoods(hpgoods[i]);
        }
        bool bhave = false;
        for (int i = 0; i < hpgoods.Length; i++)
        {
            if (GetGoodsNum(hpgoods[i]) != 0)
            {
                bhave = true;
                break;
            }
        }
        if (!bused && !bshowAutoinfo && bAutoFight && !bhave)
        {
            if (strAutoinfo.Equals(string.Empty))
            {
                strAutoinfo = UnitySingleton<DataManager>.Instance.GetString(700059);
            }
            UnitySingleton<UIManager>.Instance.ShowAutoFightInfo(strAutoinfo);
            bshowAutoinfo = true;
        }
        if (bshowAutoinfo && bhave)
        {
            bshowAutoinfo = false;
            UnitySingleton<UIManager>.Instance.ShowAutoFightInfo(string.Empty);
        }
    }

    /// <summary>
    /// Uses the first stack with the name when the level allows and no cooldown is left; the
    /// half-second lock prevents a second use before AutoFightAI clears it.
    /// </summary>
    private bool UseGoods(string goodsname)
    {
        if (bAutoUseGoods)
        {
            return false;
        }
        Goods goods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(goodsname);
        if (goods != null)
        {
            GoodsData goodsdata = goods.GoodsBaseInfo;
            if (goodsdata.LevelLimit > byLevel)
            {
                return false;
            }
            if (GetGoodsCD(goods) > 0)
            {
                return false;
            }
            bAutoUseGoods = true;
            UseGoods(goods, 1, false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stops movement, then switches auto fight and the indicator; switching on records the start
    /// position used by CanAutoAttack.
    /// </summary>
    public void SetAutoFight(bool bauto)
    {
        StopMove();
        bAutoFight = bauto;
        if (bAutoFight)
        {
            StartFightPos = transform.localPosition;
            AutoState = AUTOSTATE.AUTO_FIGHT;
            UnitySingleton<UIManager>.Instance.SetShowAutoState(true);
        }
        else
        {
            StartFightPos = Vector3.zero;
            AutoState = AUTOSTATE.AUTO_NULL;
            UnitySingleton<UIManager>.Instance.ShowAutoFightInfo(string.Empty);
            UnitySingleton<UIManager>.Instance.SetShowAutoState(false);
        }
    }

    /// <summary>
    /// With auto fight and slot 27 on, targets must be within 6 units of the start position; a zero
    /// start allows any target.
    /// </summary>
    public bool CanAutoAttack(Vector3 v3)
    {
        if (bAutoFight)
        {
            if (HotKey[27] == 1)
            {
                if (Vector3.Distance(v3, StartFightPos) <= 6f || StartFightPos.Equals(Vector3.zero))
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        return true;
    }

    /// <summary>
    /// During auto fight, starts an auto-pickup walk to goods farther than 20 units; nearer drops
    /// are requested by CheckDrop.
    /// </summary>
    public void PickGoods(Vector2 pos)
    {
        if (bAutoFight && !bAutoPickGoods)
        {
            Vector3 goodspos = new Vector3(pos.x, transform.localPosition.y, pos.y);
            if (Vector3.Distance(transform.localPosition, goodspos) > 20f && !bSkillDo)
            {
                bAutoPickGoods = true;
                SetMoveEndPoint(pos);
            }
        }
    }

    /// <summary>
    /// Refuses under a use-item limit, with an optional tip, or while on cooldown. Goods index
    /// 34105 opens the lottery card UI instead of a backpack use request.
    /// </summary>
    public void UseGoods(Goods goods, int num, bool btips)
    {
        if (LimitState.GetUseitemLimit(ServerFightState))
        {
            if (btips)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700058));
            }
            return;
        }
        if (GetGoodsCD(goods) > 0)
        {
            return;
        }
        Helper.LogError("使用物品：" + goods.DisName + "剩余数量：" + goods.Amount.ToString());
        if (goods.goodindex == 34105)
        {
            UnitySingleton<DataManager>.Instance.lotteryGoods = goods;
            UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_shiquyaoshui", false);
            UnitySingleton<UIManager>.Instance.ShowLotteryCard();
        }
        else
        {
            MySingleton<Helper>.Instance.ReqUseGoodBackpack(goods, GoodUseType.Use, num);
            UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_shiquyaoshui", false);
        }
    }

    public void UseGoods(int goodsindex, int num, bool btips)
    {
        Goods goods = GetGoodsbyIndex(goodsindex);
        if (goods != null)
        {
            UseGoods(goods, num, btips);
        }
    }

    /// <summary>
    /// Finds the goods name from the table, then the first backpack stack with that name.
    /// </summary>
    public Goods GetGoodsbyIndex(int goodsindex)
    {
        GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);
        if (goodsdata != null)
        {
            return GetGoods(goodsdata.GoodsName);
        }
        return null;
    }

    /// <summary>
    /// For the main player builds a fresh snapshot from equipped items; other players get
    /// EquipQuick. Column 13 gets level 1 when the fashion timeout addon is positive and -1
    /// otherwise.
    /// </summary>
    public Equipment GetCurEquip()
    {
        if (isMain)
        {
            Equipment equip = new Equipment();
            GoodsData goodsdata = null;
            foreach (Goods goods in PlayerEquipment.Values)
            {
                goodsdata = goods.GoodsBaseInfo;
                if (goodsdata == null)
                {
                    Helper.LogError("找不到物品:" + goods.OrgName);
                }
                else
                {
                    int pos = goodsdata.EquipType;
                    if (pos == 13)
                    {
                        if (goods.GetAddValue2(EGOODS_ADDON_PRO.EGAP_FASHION_ACTUAL_TIMEOUT_VALUE_ADD) > 0)
                        {
                            equip.CharQuipLevel[pos] = 1;
                        }
                        else
                        {
                            equip.CharQuipLevel[pos] = -1;
                        }
                    }
                    equip.CharEuipID[pos] = goodsdata.GoodIndex;
                    equip.RefineLevel[pos] = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_RANDOMPROP_CLASS);
                    equip.InlayHole1[pos] = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1);
                    equip.InlayHole2[pos] = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2);
                    equip.InlayHole3[pos] = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3);
                    equip.InlayHole4[pos] = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4);
                    equip.InlayHole5[pos] = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5);
                    if (pos == (int)EQUIPMENT_COLUMN.EC_WEAPON)//武器
                    {
                        if (goods.MagcIndex != 0)
                        {
                            equip.MagcIndex = goods.MagcIndex;
                        }
                        else
                        {
                            equip.MagcIndex = 0;
                        }
                    }
                }
            }
            return equip;
        }
        return EquipQuick;
    }

    private IEnumerator _StopAction()
    {
        yield return 1;
        if (HasModel)
        {
            animator.StopAction();
        }
    }

    public void StopAction()
    {
        if (HasModel)
        {
            animator.StopAction();
        }
    }

    /// <summary>
    /// Returns the guild name with the job in colour markup when the player has no city job; job
    /// codes 1 to 4 map to fixed strings and others leave the job empty. With a city job an empty
    /// string is returned.
    /// </summary>
    public string GetTreadName()
    {
        if (myTrade.tradeID != 0)
        {
            string jobname = string.Empty;
            if (myTrade.CityJob == 0)
            {
                switch (myTrade.szFamilyJob)
                {
                    case 1:
                        jobname = UnitySingleton<DataManager>.Instance.GetString(710206);
                        break;
                    case 2:
                        jobname = UnitySingleton<DataManager>.Instance.GetString(710207);
                        break;
                    case 3:
                        jobname = UnitySingleton<DataManager>.Instance.GetString(710209);
                        break;
                    case 4:
                        jobname = UnitySingleton<DataManager>.Instance.GetString(710211);
                        break;
                }
                return "[00cc00]" + myTrade.szFamilyName + "(" + jobname + ")[-]";
            }
            return jobname;
        }
        return string.Empty;
    }

    /// <summary>
    /// For the main player: counts meditation intervals, starts meditation after the 1800 second
    /// idle timer runs out (level 20 and up, in a meditation scene, not gathering), and resets the
    /// combo count when its timer runs out.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        if (IsMain && UnitySingleton<DataManager>.Instance.IsMeditation)
        {
            UnitySingleton<DataManager>.Instance.MeditationDeltaTime += Time.deltaTime;
            if (UnitySingleton<DataManager>.Instance.MeditationDeltaTime >= UnitySingleton<DataManager>.Instance.Meditationinfo.Intervaltime)
            {
                UnitySingleton<DataManager>.Instance.MeditationNumAll++;
                UnitySingleton<DataManager>.Instance.MeditationDeltaTime = 0f;
                UnitySingleton<UIManager>.Instance.UpdateMeditationInfo();
            }
        }
        if (IsMain && UnitySingleton<SceneManager>.Instance.GetMeditationSceneInfo() && !UnitySingleton<DataManager>.Instance.IsMeditation && byLevel >= 20 && RState != RoleState.STATE_GUAGE)
        {
            meditationTimer -= Time.deltaTime;
            if (meditationTimer <= 0f)
            {
                bNoSkillAndNoMoveAtTimer = true;
                meditationTimer = 1800f;
                UnitySingleton<DataManager>.Instance.MeditationDeltaTime = 0f;
                UnitySingleton<NetManager>.Instance.SendReqStartMeditationMessage();
            }
        }
        if (IsMain)
        {
            if (UnitySingleton<DataManager>.Instance.ComboRefTime > 0f)
            {
                UnitySingleton<DataManager>.Instance.ComboRefTime -= Time.deltaTime;
            }
            else
            {
                UnitySingleton<DataManager>.Instance.ComboRefTime = 0f;
                UnitySingleton<DataManager>.Instance.ComboNum = 0;
                UnitySingleton<UIManager>.Instance.UpdateCombo();
            }
        }
    }

    public List<byte> UpList = new List<byte>();

    /// <summary>
    /// Counts upgrade hints, with strengthen, refine and inlay together counted once: a list
    /// holding strengthen, refine and skill gives 2.
    /// </summary>
    public int GetUpListCount()
    {
        int count = 0;
        bool bforge = false;
        for (int i = 0; i < UpList.Count; i++)
        {
            if (UpList[i] == (byte)FunFountion.FF_Strengthen || UpList[i] == (byte)FunFountion.FF_Refine || UpList[i] == (byte)FunFountion.FF_Inlay)
            {
                if (!bforge)
                {
                    bforge = true;
                    count++;
                }
            }
            else
            {
                count++;
            }
        }
        return count;
    }

    public void CheckCanFountion()
    {
    }

    /// <summary>
    /// Routes a function type to its check; unknown types give false.
    /// </summary>
    public bool CanUpFountion(int type)
    {
        switch (type)
        {
            case (int)FunFountion.FF_Strengthen:
                {
                    return CheckStrengthen();
                }
            case (int)FunFountion.FF_Refine:
                {
                    return CheckRefine();
                }
            case (int)FunFountion.FF_Title:
                {
                    return CheckTitle();
                }
            case (int)FunFountion.FF_Skill:
                {
                    return CheckSkill();
                }
            case (int)FunFountion.FF_Wing:
                {
                    return CheckWing();
                }
            case (int)FunFountion.FF_Dragon:
                {
                    return CheckDragon();
                }
            case (int)FunFountion.FF_Inlay:
                {
                    return CheckInlay();
                }
            case (int)FunFountion.FF_Demon:
                {
                    return CheckDemon();
                }
            default:
                {
                    break;
                }
        }
        return false;
    }

    public void UpFountion(byte type)
    {
    }

    void UpListAdd(byte type)
    {
        if (!UpList.Contains(type))
        {
            UpList.Add(type);
        }
    }

    void UpListDelt(byte type)
    {
        if (UpList.Contains(type))
        {
            UpList.Remove(type);
        }
    }

    /// <summary>
    /// True when the function is open and any equipped piece from helmet to weapon has an upgrade
    /// level below the player level.
    /// </summary>
    bool CheckStrengthen()
    {
        if (!UnitySingleton<DataManager>.Instance._FunctionCanUse((int)EFunctionPlay.EFP_EQUIP_STENGTH))
        {
            return false;
        }
        for (int i = (int)EQUIPMENT_COLUMN.EC_HELMET; i <= (int)EQUIPMENT_COLUMN.EC_WEAPON; i++)
        {
            Goods goods = GetEquipment(i);
            if (goods != null)
            {
                if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL) < byLevel)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when both functions are open and any equipped piece has a random-property class below
    /// 5.
    /// </summary>
    bool CheckRefine()
    {
        if (!UnitySingleton<DataManager>.Instance._FunctionCanUse((int)EFunctionPlay.EFP_REFINE)|| !UnitySingleton<DataManager>.Instance._FunctionCanUse((int)EFunctionPlay.EFP_EQUIP_STENGTH))
        {
            return false;
        }
        for (int i = (int)EQUIPMENT_COLUMN.EC_HELMET; i <= (int)EQUIPMENT_COLUMN.EC_WEAPON; i++)
        {
            Goods goods = GetEquipment(i);
            if (goods != null)
            {
                if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_RANDOMPROP_CLASS) < 5)
                {
                    return true;
                }
            }
        }
        return false;
    }

    bool CheckTitle()
    {
        return false;
    }

    /// <summary>
    /// Finds the first learned skill whose next level exists and whose level, gold and LifeExp
    /// costs are met, and stores its ID for the UI; 0 when none.
    /// </summary>
    bool CheckSkill()
    {
        foreach (SkillInfo info in UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.Values)
        {
            SkillModel model = UnitySingleton<DataManager>.Instance.GetSkillByID(info.skillID, info.skillLv);
            if (model == null)
            {
                continue;
            }
            int skillLv = info.skillLv + 1;
            if (UnitySingleton<DataManager>.Instance.GetSkillLvNumByID(info.skillID) >= skillLv && model.NeedGradeLv <= byLevel && model.CostGold <= pMoney && model.NeedNg <= LifeExp)//技能升级
            {
                UnitySingleton<UIManager>.Instance.CanUpSkillID = info.skillID;
                return true;
            }
        }
        UnitySingleton<UIManager>.Instance.CanUpSkillID = 0;
        return false;
    }
    bool CheckWing()
    {
        return false;
    }
    bool CheckDragon()
    {

        return false;
    }
    bool CheckCompos()
    {
        if (!UnitySingleton<DataManager>.Instance._FunctionCanUse((int)EFunctionPlay.EFP_CRYSTAL_DEITY) || !UnitySingleton<DataManager>.Instance._FunctionCanUse((int)EFunctionPlay.EFP_FORGE))
        {
            return false;
        }
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (PackegGoods[i].OrgName.IndexOf("晶石") != -1 && GetGoodsNum(PackegGoods[i].OrgName) >= 4 && pMoney >= PackegGoods[i].GoodsBaseInfo.ComposeCost && PackegGoods[i].GoodsBaseInfo.GoodLevel < 10)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True when inlay is open, a backpack item's name contains the fixed gem substring, and some
    /// equipped piece has fewer filled holes than open holes.
    /// </summary>
    bool CheckInlay()
    {
        if (!UnitySingleton<DataManager>.Instance._FunctionCanUse((int)EFunctionPlay.EFP_INLAY) || !UnitySingleton<DataManager>.Instance._FunctionCanUse((int)EFunctionPlay.EFP_FORGE))
        {
            return false;
        }
        bool hav = false;
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            if (PackegGoods[i].OrgName.IndexOf("晶石") != -1)
            {
                hav = true;
                break;
            }
        }
        if (!hav)
        {
            return false;
        }
        for (int i = (int)EQUIPMENT_COLUMN.EC_HELMET; i <= (int)EQUIPMENT_COLUMN.EC_WEAPON; i++)
        {
            Goods goods = GetEquipment(i);
            if (goods != null)
            {
                if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE) > 0)
                {
                    int openholdnumber = 0;
                    if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1) != 0)
                    {
                        openholdnumber++;
                    }
                    if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2) != 0)
                    {
                        openholdnumber++;
                    }

                    if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3) != 0)
                    {
                        openholdnumber++;
                    }

                    if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4) != 0)
                    {
                        openholdnumber++;
                    }

                    if (goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5) != 0)
                    {
                        openholdnumber++;
                    }

                    if (openholdnumber < goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    bool CheckDemon()
    {
        return false;
    }



    /// <summary>
    /// Lifts the character 10 units, faces it round and disables the move controller; after 1.5
    /// seconds FixedUpdate lowers it and re-enables movement.
    /// </summary>
    public IEnumerator PlayAEffect()
    {
        effectpos = transform.position;
        moveController.enabled = false;
        transform.position = new Vector3(effectpos.x, effectpos.y + 10f, effectpos.z);
        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        yield return new WaitForSeconds(1.5f);

        bAeffect = true;


    }

    float checkmodeltime = 1.0f;
    /// <summary>
    /// Once per second restores the model: rebuilds a missing one, reactivates a hidden one and
    /// resets its scale to 1. For other players rebuilding and reactivation happen only when
    /// PlayerManager wants them shown and they are not queued for deletion.
    /// </summary>
    private void CheckModel()
    {
        checkmodeltime -= Time.fixedDeltaTime;
        if (checkmodeltime > 0)
        {
            return;
        }
        checkmodeltime = 1.0f;
        if (MainModel != null && MainModel.activeSelf && gameObject.layer == LayerMask.NameToLayer("HidePlayer"))
        {
            gameObject.layer = LayerMask.NameToLayer("Player");
        }
        if (IsMain)
        {
            if (null == MainModel)
            {
                HasModel = false;
                bchekmodelcreate = true;
                CreateModel();
                bchekmodelcreate = false;
            }
            else if (!MainModel.activeSelf)
            {
                MainModel.SetActive(true);
            }
            else if (!MainModel.transform.localScale.Equals(Vector3.one))
            {
                MainModel.transform.localScale = Vector3.one;
            }
        }
        else
        {
            if (null == MainModel)
            {
                HasModel = false;
                if (UnitySingleton<PlayerManager>.Instance.NeedShow(ID) && !MySingleton<RoleManager>.Instance.bInDeleList(ID))
                {
                    bchekmodelcreate = true;
                    CreateModel();
                    bchekmodelcreate = false;
                }
            }
            else if (!MainModel.activeSelf)
            {
                if (UnitySingleton<PlayerManager>.Instance.NeedShow(ID))
                {
                    MainModel.SetActive(true);
                }
            }
            else if (!MainModel.transform.localScale.Equals(Vector3.one))
            {
                MainModel.transform.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Builds the model and, while fewer than 70 head UIs exist, a head UI. When head UIs cannot be
    /// created, the player goes to the hidden layer and a model is built only if a head UI already
    /// exists.
    /// </summary>
    public override void CreateModel()
    {
        if (UnitySingleton<PlayerManager>.Instance.CanCreateHeadUI)
        {
            if (isMain)
            {
                if (HasModel)
                {
                    return;
                }
            }
            Create_Model();
            if (HasHeadUI == false && UnitySingleton<PlayerManager>.Instance.headShowNum < 70)
            {
                CreateHeadUI();
                SetProtectCarState();

            }

        }
        else
        {
            if (isMain)
            {
                if (HasModel)
                {
                    return;
                }
            }
            gameObject.layer = LayerMask.NameToLayer("HidePlayer");
            if (HasHeadUI)
            {
                Create_Model();
            }
            else
            {
                HasHeadUI = false;
            }
        }
    }

    /// <summary>
    /// Builds the model only for players PlayerManager wants shown, counts it, and sets alive or
    /// dead from HP. A main-player object built outside CheckModel is deactivated; otherwise the
    /// player is activated. Players not shown move to the hidden layer.
    /// </summary>
    private void Create_Model()
    {
        if (HasModel)
        {
            return;
        }
        if (UnitySingleton<PlayerManager>.Instance.NeedShow(ID))
        {
            base.CreateModel();
            UnitySingleton<PlayerManager>.Instance.CurShowNum += 1;
            transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
            ShowBuffEffect();
            if (wHp >= 1)
            {
                if (animator != null)
                {
                    animator.SetAlive();
                }
                SetIsAlive(true);
            }
            else
            {
                OnDeath();
            }
            if (RState == RoleState.STATE_SITDOWN)
            {
                SetWeaponShow(false);
            }
            if (isMain)
            {
                if (bchekmodelcreate == false)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    SetActive(true);
                }
            }
            else
            {
                SetActive(true);
            }

        }
        else
        {
            gameObject.layer = LayerMask.NameToLayer("HidePlayer");
            HasModel = false;
        }
        MyTransform = transform;
    }

    /// <summary>
    /// Later calls are ignored until the running sequence finishes.
    /// </summary>
    public void SetShakeByType(int type, float delaytime)
    {
        if (!bInShake)
        {
            bInShake = true;
            StartCoroutine(SetShake(type, delaytime));
        }

    }

    /// <summary>
    /// After the delay plays one of three vertical shake patterns, each made of staggered shakes of
    /// falling strength; type 0 does nothing.
    /// </summary>
    private IEnumerator SetShake(int type, float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        switch (type)
        {
            case 1:
                {
                    SetShake(-0.1f, 0.1f, 0.02f, 0f, EShakeType.SHAKE_Y);
                }
                break;
            case 2:
                {
                    SetShake(-0.3f, 0.3f, 0.08f, 0f, EShakeType.SHAKE_Y);
                    SetShake(-0.2f, 0.2f, 0.03f, 0.08f, EShakeType.SHAKE_Y);
                    SetShake(-0.1f, 0.1f, 0.04f, 0.11f, EShakeType.SHAKE_Y);
                }
                break;
            case 3:
                {
                    SetShake(-0.5f, 0.5f, 0.05f, 0f, EShakeType.SHAKE_Y);
                    SetShake(-0.2f, 0.2f, 0.15f, 0.05f, EShakeType.SHAKE_Y);
                    SetShake(-0.1f, 0.1f, 0.1f, 0.2f, EShakeType.SHAKE_Y);
                    SetShake(-0.05f, 0.05f, 0.1f, 0.30f, EShakeType.SHAKE_Y);
                }
                break;
            default:
                if (type != 0)
                {
                    Helper.LogError("震屏效果问题");
                }
                break;
        }
        bInShake = false;
    }

    public void HideTemp()
    {
        MainModel.SetActive(false);
        HUDInfo.gameObject.SetActive(false);
    }

    public void ShowTemp()
    {
        MainModel.SetActive(true);
        HUDInfo.gameObject.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the backpack from the server list. The unlock time is compared in seconds with
    /// server time, and a past time becomes 0. Items are merged through AddPackegGoods, so a
    /// repeated ID keeps one entry, and the list is sorted by grid position.
    /// </summary>
    public void ProtoBuf_DeserializePackeg(ResBackpackListMessage data)
    {
        MaxPackegItem = data.MaxStorageNumber;
        nUnlockRemainTime = (int)(data.UnlockRemainTime / 1000);
        if (nUnlockRemainTime <= (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000))
        {
            nUnlockRemainTime = 0;
        }
        PackegGoods.Clear();
        int count = data.GoodList.Count;

        for (int i = 0; i < count; i++)
        {
            Goods pakcgesd = new Goods();

            pakcgesd.PackegPos = data.GoodList[i].gridId;
            pakcgesd.SetBaseInfo(data.GoodList[i]);
            pakcgesd.isShowNewIcon = false;
            AddPackegGoods(pakcgesd);
            pakcgesd = null;
        }
        data = null;
        PackegGoods.Sort(ComperPackegPos);
    }

    public void ProtoBuf_DeserializeSmallPackeg(ResBackpackListMessage data)
    {
        SmallPackegGoods.Clear();
        int count = data.GoodList.Count;
        for (int i = 0; i < count; i++)
        {
            Goods pakcgesd = new Goods();

            pakcgesd.PackegPos = data.GoodList[i].gridId;
            pakcgesd.SetBaseInfo(data.GoodList[i]);
            pakcgesd.isShowNewIcon = false;
            AddSmallPackegGoods(pakcgesd);
            pakcgesd = null;
        }
        data = null;
        SmallPackegGoods.Sort(ComperPackegPos);
    }

    /// <summary>
    /// Plays a sound by slot group and applies the server result. On equip success the old item
    /// goes to the given backpack position and the new one takes its column; on the other success
    /// code the item goes into the column and leaves the backpack. A weapon refreshes its look.
    /// </summary>
    public void ChangeEquipment(ResEquipmentGoodMessage msg)
    {
        Goods goods = GetGoods(msg.EquipID);
        GoodsData gd = goods.GoodsBaseInfo;
        if (gd != null)
        {
            if (gd.EquipType == (int)EQUIPMENT_COLUMN.EC_WEAPON)//武器
            {
                UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_wuqi", false);
            }
            else if (gd.EquipType >= (int)EQUIPMENT_COLUMN.EC_HELMET && gd.EquipType <= (int)EQUIPMENT_COLUMN.EC_CLOAK)
            {
                UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_fangjv", false);

            }
            else if (gd.EquipType >= (int)EQUIPMENT_COLUMN.EC_NECKLACE && gd.EquipType <= (int)EQUIPMENT_COLUMN.EC_RING)
            {
                UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_shipin", false);
            }
        }
        if (msg.Status == (int)SUCCESSORFAIL.EquipSuccess)
        {
            Goods olditem = GetEquipment(msg.EquipPosType);
            if (null != olditem && null != goods)
            {
                olditem.PackegPos = msg.AddBackPackPos;
                DeleteEquip(msg.EquipPosType);
                AddEquipment(msg.EquipPosType, goods);
                UnitySingleton<UIManager>.Instance.EquipEquipment(msg.EquipPosType);
                DeletePackegGoods(msg.EquipID);
                AddPackegGoods(olditem);
            }
        }
        else if (msg.Status == (int)SUCCESSORFAIL.UnEquipSuccess)
        {
            AddEquipment(msg.EquipPosType, goods);
            DeletePackegGoods(msg.EquipID);
            UnitySingleton<UIManager>.Instance.EquipEquipment(msg.EquipPosType);
        }
        if (gd.EquipType == (int)EQUIPMENT_COLUMN.EC_WEAPON)//武器
        {
            ChangeEquipmentShow(gd, true);
        }
        goods = null;
    }

    /// <summary>
    /// Applies an unequip only when the column still holds the named item; a RemoveBackPackPos of
    /// -1 removes it without putting it into the backpack.
    /// </summary>
    public void UnEquip(ResEquipmentGoodMessage msg)
    {
        Goods goods = GetEquipment(msg.EquipPosType);
        if (goods != null && goods.ID.Equals(msg.EquipID))
        {
            if (msg.RemoveBackPackPos != -1)
            {
                goods.PackegPos = msg.RemoveBackPackPos;
                DeleteEquip(msg.EquipPosType);
                UnitySingleton<UIManager>.Instance.EquipEquipment(msg.EquipPosType);
                AddPackegGoods(goods);
                ChangeEquipmentShow(goods.GoodsBaseInfo, false);
                UnitySingleton<UIManager>.Instance.UnEquipEquipment(msg.EquipPosType);
                goods = null;
            }
            else
            {
                DeleteEquip(msg.EquipPosType);
                UnitySingleton<UIManager>.Instance.EquipEquipment(msg.EquipPosType);
                ChangeEquipmentShow(goods.GoodsBaseInfo, false);
                goods = null;
            }
        }
    }

    /// <summary>
    /// Maps a direction index to a yaw of (2 - dir) * 45 degrees: 2 faces 0, 0 faces 90, 6 faces
    /// 180 and 7 faces 135; other values face 0 and log.
    /// </summary>
    public void SetRoleDir(int dir, int rotaTime)
    {
        RotaTime = rotaTime;

        switch (dir)
        {
            case 0:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, 90f, 0));
                }
                break;
            case 7:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, 135f, 0));
                }
                break;
            case 6:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                }
                break;
            case 5:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, -135f, 0));
                }
                break;
            case 4:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, -90, 0));
                }
                break;
            case 3:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, -45f, 0));
                }
                break;
            case 2:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                }
                break;
            case 1:
                {
                    targetRotation = Quaternion.Euler(new Vector3(0, 45f, 0));
                }
                break;
            default:
                {
                    targetRotation = Quaternion.Euler(Vector3.zero);
                    Helper.LogError("设置方向 出  错");
                }
                break;
        }
        bTurn = true;
    }

    /// <summary>
    /// Turns toward targetRotation with a step of fixed time * 1000 / RotaTime; with RotaTime 200
    /// and a 0.02 s step each call moves 0.1 of the way. Turning stops once the rotations are
    /// equal.
    /// </summary>
    void RotationPH()
    {
        if (bTurn)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.fixedDeltaTime * (1000f / RotaTime));
        }
        if (transform.rotation == targetRotation)
        {
            bTurn = false;
        }
    }

    /// <summary>
    /// Sets the run blend from movement unless attacking, in a movie or casting a non-moving skill;
    /// auto move and a blocked stop play full run.
    /// </summary>
    protected override void UpdateAnimaton()
    {
        if (bInitEnd)
        {
            if (isMain && UnitySingleton<GameApp>.Instance.bCameraMove)
            {
                return;
            }
            if (!bAttack && null != animator && !bMovie)
            {
                if (false == bSkillDo || (true == bSkillMove))
                {
                    if (false == UnitySingleton<DataManager>.Instance.bNomalSkill || false == isMain)
                    {
                        if (true == bAutoMove || bSendStop)
                        {
                            animator.SetMove(1.0f);
                        }
                        else if (null != moveController)
                        {
                            animator.SetMove(moveController.GetRealMove().magnitude);
                        }
                    }
                }
            }
        }
    }

    //人物 头顶的UI大小
    public void SetHeadUI(float hei)
    {
        // Moves the head UI anchor to the given height.
        Transform hud = transform.FindChild("Bind/Up");
        if (hud != null)
        {
            hud.localPosition = new Vector3(0.0f, hei, 0.0f);
        }
    }

    public void SetWeapon(Transform obj)
    {
        CurWeaponTran = obj;
    }

    public void SetSmTwoWeapon(Transform obj)
    {
        m_SmCurWeaponTwoTran = obj;
    }


    /// <summary>
    /// Attaches a glow effect: type 10 to the weapon, and to the second weapon when one exists;
    /// type 2 to the shoulder bind. The same effect already shown is left as is; otherwise the old
    /// one is removed first.
    /// </summary>
    public void SetEquimentLighting(string effectname, int type)
    {
        if (CurBindShoulder == null)
        {
            setCurBindShoulder();
        }

        if (type == 10)
        {
            if (lightweapon.iName.Equals(effectname) && lightweapon.isuse)
            {
                return;
            }
            RemoveEffectLight(type);
            if (null != CurWeaponTran)
            {
                if (!lightweapon.isuse)
                {
                    lightweapon.isuse = true;
                    UnitySingleton<GameApp>.Instance.StartCoroutine(MySingleton<Helper>.Instance.LightEffect(effectname, CurWeaponTran, this, 10));
                    if (null != m_SmCurWeaponTwoTran)
                    {
                        UnitySingleton<GameApp>.Instance.StartCoroutine(MySingleton<Helper>.Instance.LightEffect(effectname, m_SmCurWeaponTwoTran, this, 10));
                    }
                }
            }
        }
        else if (type == 2)
        {
            if (lightequipment.iName.Equals(effectname) && lightequipment.isuse)
            {
                return;
            }
            RemoveEffectLight(type);
            if (null != CurBindShoulder)
            {
                if (!lightequipment.isuse)
                {
                    lightequipment.isuse = true;
                    UnitySingleton<GameApp>.Instance.StartCoroutine(MySingleton<Helper>.Instance.LightEffect(effectname, CurBindShoulder, this, 2));
                }
            }
        }
    }

    public void RemoveEffectLightsUI()
    {
        UICharacter ch = UnitySingleton<UIManager>.Instance.GetUICharacter();
        if (ch != null && ch.showWindow)
        {
            ch.RemoveEffectLightsUI(this);
        }
    }

    /// <summary>
    /// Removes the shown effect of type 10 or 2 and clears its name.
    /// </summary>
    public void RemoveEffectLight(int type)
    {
        if (type == 10 && lightweapon.isuse && !string.IsNullOrEmpty(lightweapon.iName))
        {
            lightweapon.isuse = false;
            DestoryEffect(lightweapon.iName, lightweapon.obj);
            lightweapon.iName = string.Empty;
        }
        if (type == 2 && lightequipment.isuse && !string.IsNullOrEmpty(lightequipment.iName))
        {
            lightequipment.isuse = false;
            DestoryEffect(lightequipment.iName, lightequipment.obj);
            lightequipment.iName = string.Empty;
        }
    }

    /// <summary>
    /// Only clears the in-use flag, so the next SetEquimentLighting can attach again.
    /// </summary>
    public void ForceRemoveEffectLight(int type)
    {
        if (type == 10 && lightweapon.isuse)
        {
            lightweapon.isuse = false;
        }
        if (type == 2 && lightequipment.isuse)
        {
            lightequipment.isuse = false;
        }
    }

    public void ForceRemoveEffectLight()
    {
        ForceRemoveEffectLight(10);
        ForceRemoveEffectLight(2);
    }

    /// <summary>
    /// Returns the effect to its pool or destroys it, then disables and destroys all particle
    /// children under its former parent; errors are logged.
    /// </summary>
    public void DestoryEffect(string effectName, GameObject obj)
    {
        try
        {
            if (obj == null)
            {
                return;
            }
            Pool tempPool = UnitySingleton<PoolManager>.Instance.GetPool(effectName);
            Transform parent = obj.transform.parent;
            if (tempPool == null)
            {
                Destroy(obj);
            }
            else
            {
                tempPool.BackPool(obj);
            }
            for (int i = 0; i < parent.childCount; i++)
            {
                if (parent.GetChild(i).GetComponent<ParticleSystem>() != null)
                {
                    parent.GetChild(i).gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < parent.childCount; i++)
            {
                if (parent.GetChild(i).GetComponent<ParticleSystem>() != null)
                {
                    Destroy(parent.GetChild(i).gameObject);
                }
            }

        }
        catch (System.Exception e)
        {
            Helper.LogError("Error DestroyEffect: " + effectName);
            Helper.LogException(e);
        }
    }

    public List<LightingEffect> lighteffectlist = new List<LightingEffect>();

    /// <summary>
    /// Copies the server light list; ShowLightList applies it later.
    /// </summary>
    public void Setlightlist(List<LightingEffect> elist)
    {
        lighteffectlist.Clear();
        for (int i = elist.Count, j = 0; j < i; j++)
        {
            lighteffectlist.Add(elist[j]);
        }
    }

    /// <summary>
    /// Applies each light entry. Non-weapon lights are removed while column 13 holds an item, value
    /// 0 removes the light, and weapon lights are skipped when the weapon's illusion shows its own
    /// light. Otherwise the effect name comes from the stone table by occupation and position.
    /// </summary>
    public void ShowLightList()
    {
        for (int i = lighteffectlist.Count, j = 0; j < i; j++)
        {
            if (lighteffectlist[j].pos != (int)EQUIPMENT_COLUMN.EC_WEAPON)
            {
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID == ID)
                {
                    if (PlayerEquipment.ContainsKey(13) && PlayerEquipment[13].ID != 0)
                    {
                        RemoveEffectLight(2);
                        continue;
                    }
                }
                else if (EquipQuick != null && EquipQuick.CharEuipID[13] != 0)
                {
                    RemoveEffectLight(2);
                    continue;
                }
            }
            if (lighteffectlist[j].value == 0)
            {
                RemoveEffectLight(lighteffectlist[j].pos);
                ForceRemoveEffectLight(lighteffectlist[j].pos);
            }
            else
            {
                if (UnitySingleton<DataManager>.Instance.StoneUseLightingList.ContainsKey(lighteffectlist[j].value))
                {
                    if (lighteffectlist[j].pos == (int)EQUIPMENT_COLUMN.EC_WEAPON)
                    {
                        if (ID == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID && PlayerEquipment.ContainsKey((int)EQUIPMENT_COLUMN.EC_WEAPON))
                        {
                            Goods goodwq = PlayerEquipment[(int)EQUIPMENT_COLUMN.EC_WEAPON];
                            if (goodwq != null)
                            {
                                Equipment nweq = GetCurEquip();
                                if (UnitySingleton<DataManager>.Instance.bMagcShowLight(GetCurEquip()))
                                {
                                    continue;
                                }
                            }
                        }
                        else if (EquipQuick.CharEuipID[(int)EQUIPMENT_COLUMN.EC_WEAPON] != 0 && UnitySingleton<DataManager>.Instance.bMagcShowLight(EquipQuick))
                        {
                            continue;
                        }
                    }
                    if (UnitySingleton<DataManager>.Instance.StoneUseLightingList[lighteffectlist[j].value].EquipmentUseLight.Count > byOccupation && UnitySingleton<DataManager>.Instance.StoneUseLightingList.ContainsKey(lighteffectlist[j].value) && UnitySingleton<DataManager>.Instance.StoneUseLightingList[lighteffectlist[j].value].EquipmentUseLight[byOccupation].ContainsKey(lighteffectlist[j].pos))
                    {
                        string effectname = UnitySingleton<DataManager>.Instance.StoneUseLightingList[lighteffectlist[j].value].EquipmentUseLight[byOccupation][lighteffectlist[j].pos];
                        SetEquimentLighting(effectname, lighteffectlist[j].pos);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the light list with sample entries for the bracer and weapon; the second method below
    /// uses value 0 to remove them.
    /// </summary>
    public void lighteffecttest1()
    {
        lighteffectlist.Clear();
        LightingEffect lighteffect_hufu = new LightingEffect();
        lighteffect_hufu.pos = (int)EQUIPMENT_COLUMN.EC_BRACER;
        lighteffect_hufu.value = 1;
        lighteffect_hufu.tyep = (int)LightingType.LIGHTING_STONE;
        lighteffectlist.Add(lighteffect_hufu);

        LightingEffect lighteffect_weapon = new LightingEffect();
        lighteffect_weapon.pos = (int)EQUIPMENT_COLUMN.EC_WEAPON;
        lighteffect_weapon.value = 1;
        lighteffect_weapon.tyep = (int)LightingType.LIGHTING_STONE;
        lighteffectlist.Add(lighteffect_weapon);
    }

    public void lighteffecttest2()
    {
        lighteffectlist.Clear();
        LightingEffect lighteffect_hufu = new LightingEffect();
        lighteffect_hufu.pos = (int)EQUIPMENT_COLUMN.EC_BRACER;
        lighteffect_hufu.value = 0;
        lighteffect_hufu.tyep = (int)LightingType.LIGHTING_STONE;
        lighteffectlist.Add(lighteffect_hufu);

        LightingEffect lighteffect_weapon = new LightingEffect();
        lighteffect_weapon.pos = (int)EQUIPMENT_COLUMN.EC_WEAPON;
        lighteffect_weapon.value = 0;
        lighteffect_weapon.tyep = (int)LightingType.LIGHTING_STONE;
        lighteffectlist.Add(lighteffect_weapon);
    }

    /// <summary>
    /// Stores cumulative records by type, then updates the charge table entry whose ID matches each
    /// history record. The table is indexed by typeID - 1, so type 1 reads entry 0. isGetReward
    /// becomes 1 when received and 2 when not; privilege types also mark reward levels.
    /// </summary>
    public void SetDataChargemoneyActionList(List<CumulativeInfo> cres, List<HInfo> hres)
    {
        int count = cres.Count;
        int model = 0;
        for (int i = 0; i < count; i++)
        {
            model = cres[i].typeID;
            if (ChargemoneyActionList.ContainsKey(model) == false)
            {
                ChargemoneyActionList.Add(model, cres[i]);
            }
            else
            {
                ChargemoneyActionList[model] = cres[i];
            }
        }
        count = hres.Count;
        for (int i = 0; i < count; i++)
        {
            if (hres[i].typeID == (int)ACTIVITYTYPES.YYHD_CHONGZHI_RANKING)
            {
                Helper.LogError(" 对比前 运营活动类型：" + hres[i].typeID + "  运营活动id：" + hres[i].hID + "  运营活动是否领奖：" + hres[i].receive);
            }
        }
        for (int i = 0; i < count; i++)
        {
            model = hres[i].typeID;
            if (model <= UnitySingleton<DataManager>.Instance.ChargemoneyTable.Count)
            {
                foreach (int id in UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1].Keys)
                {
                    if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].ID == hres[i].hID)
                    {
                        UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].UseTimes = hres[i].num;
                        if (hres[i].typeID == (int)ACTIVITYTYPES.YYHD_PRIVILEGE
                            || hres[i].typeID == (int)ACTIVITYTYPES.YYHD_SHOP_PRIVILEGE)
                        {
                            if (hres[i].receive)
                            {
                                UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].isGetReward = 1;
                            }
                            else
                            {
                                UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].isGetReward = 2;
                            }
                            for (int j = 0; j < hres[i].param1.Count; j++)
                            {
                                if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].ShowNormalRewardByLvListCanGet.ContainsKey(hres[i].param1[j]))
                                {
                                    UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].ShowNormalRewardByLvListCanGet[hres[i].param1[j]] = 1;
                                }
                            }
                        }
                        else
                        {
                            if (hres[i].pushValue3 != 0)
                            {
                                UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].ReGetRewards = hres[i].pushValue3;
                            }
                            if (hres[i].receive)
                            {
                                UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].isGetReward = 1;
                            }
                            else
                            {
                                UnitySingleton<DataManager>.Instance.ChargemoneyTable[model - 1][id].isGetReward = 2;
                            }
                        }
                        break;
                    }
                }
            }
        }
    }
    /// 获取累计活动所有数值
    public int GetChargemoneyTotalNumber(int type)
    {
        // Unknown types give 0.
        if (ChargemoneyActionList.ContainsKey(type))
        {
            return (int)ChargemoneyActionList[type].pushValue2;
        }
        return 0;
    }

    public void SetCameraMovie(bool bmoive)
    {
        if (IsMain && cameraController != null)
        {
            cameraController.bCamerMoive = bmoive;
        }
    }

    /// <summary>
    /// Plays the intro camera animation once per character name, stored in local settings, and only
    /// up to level 10.
    /// </summary>
    public void StartMapMoive()
    {
        if (LocalSetting.GetString("Map200" + DisName).Equals("1") == false && byLevel <= 10)
        {
            UnitySingleton<GameApp>.Instance.StartCoroutine(ShowMapMoive());
        }
    }

    /// <summary>
    /// Stops auto move, hides the UI and runs the camera animator for 5 seconds, then restores
    /// everything and stores the flag; without a main camera or animator nothing happens and the
    /// flag stays unset.
    /// </summary>
    IEnumerator ShowMapMoive()
    {
        Camera temp = UnityEngine.Camera.main;
        if (null != temp)
        {
            Animator cameraani = temp.GetComponent<Animator>();
            if (null != cameraani)
            {
                StopAutoMove();
                UnitySingleton<UIManager>.Instance.ShieldUI(false);
                SetCameraMovie(true);
                cameraani.enabled = true;
                yield return new WaitForSeconds(5f);
                cameraani.enabled = false;
                SetCameraMovie(false);
                UnitySingleton<UIManager>.Instance.ShieldUI(true);
                LocalSetting.SetString("Map200" + DisName, "1");
            }
        }
        yield break;
    }

    #region 摊位
    public List<Goods> AuctionSellList = new List<Goods>();
    /// <summary>
    /// Replaces an existing entry with the same ID, so each item appears once.
    /// </summary>
    public void AddAuctionGood(Goods good)
    {
        for (int i = AuctionSellList.Count, j = 0; j < i; j++)
        {
            if (good.ID == AuctionSellList[j].ID)
            {
                AuctionSellList.RemoveAt(j);
                break;
            }
        }
        AuctionSellList.Add(good);
    }

    public void ClearAuctionGood()
    {
        AuctionSellList.Clear();
    }

    public void RemoveAuctionItem(long id)
    {
        for (int i = AuctionSellList.Count, j = 0; j < i; j++)
        {
            if (id == AuctionSellList[j].ID)
            {
                AuctionSellList.RemoveAt(j);
                break;
            }
        }
    }

    public bool BCrazyState()
    {
        return LimitState.GetCrazyState(ServerFightState);
    }

    #endregion 摊位
}
