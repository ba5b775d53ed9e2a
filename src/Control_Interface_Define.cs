/// <summary>
/// Auto-play mode: none, pathfinding or fighting.
/// </summary>
public enum AUTOSTATE
{
    AUTO_NULL,
    AUTO_FINDWAY,
    AUTO_FIGHT,
    NO_AUTO = AUTO_NULL,
    
}

/// <summary>
/// One row of the boss damage ranking, holding the name label and the damage label.
/// </summary>
public struct BossHurtRank
{
    public UILabel label_name;
    public UILabel label_hurtValue;
}

//客户端怪物类型定义
public enum ClientMonsterType
{
    MONSTER_TYPE_COMMON  = 0, //普通
    MONSTER_TYPE_ELITE   = 1, //精英
    MONSTER_TYPE_BOSS    = 2, //BOSS   
}

/// <summary>
/// buff类型定义
/// </summary>
public enum BuffTYPE
{
    /// <summary>
    /// Values after this count up from 1 until the next explicit value.
    /// </summary>
    DEBUFF_PRPAT_NONE = 0,
    BUFF_PRO_MAXHP,//血量上限                          
    BUFF_PRO_MAXMP,//蓝量上限                           
    BUFF_PRO_PHYMINATK,//最小物理攻击力                    
    BUFF_PRO_PHYMAXATK,//最大物理攻击力                      
    BUFF_PRO_ELEMINATK,//最小法术攻击力                     
    BUFF_PRO_ELEMAXATK,//最大法术攻击力                    
    BUFF_PRO_ARMOR,//护甲                              
    BUFF_PRO_RESIST,//抗性                            
    BUFF_PRO_HITVALUE,//命中                             
    BUFF_PRO_DODGEVALUE,//闪避                            
    BUFF_PRO_CTVALUE,//会心几率                          
    BUFF_PRO_TENVALUE,//会心抗性                           
    BUFF_PRO_PHYPEN,//物理穿透                           
    BUFF_PRO_ELEPEN,//法术穿透                            
    BUFF_PRO_PHYREDUCE,//物理减免  
    BUFF_PRO_ELEREDUCE,//法术减免                       
    BUFF_PRO_PHYREBOUND,//物理反弹                       
    BUFF_PRO_ELEREBOUND,//法术反弹                          
    BUFF_PRO_CTPOWER,//会心强度                          
    BUFF_PRO_SPEEDPROPUP,//速度加成百分比(影响跑速)                         
    BUFF_PRO_SPEEDVALUEUP,//移动速度提升固定值(影响跑速)                           
    BUFF_PRO_HPRECOVERPROP,//HP自动回复的百分比                           
    BUFF_PRO_HPRECOVERVALUE,//每次HP自动恢复的数值                           
    BUFF_PRO_MPRECOVERPROP,//MP自动回复的百分比                          
    BUFF_PRO_MPRECOVERVALUE,//每次MP自动恢复的数值                          
    BUFF_PRO_PHYATKPROP,//单次物理伤害的加成                       
    BUFF_PRO_ELEATKPROP,//单次法术伤害的加成                       
    BUFF_PRO_NOWAR,//行会战禁止增益    
    BUFF_PRO_DOUBLE_EXP,//双倍经验
    BUFF_PRO_GOD,      //无敌
    BUFF_PRO_MAXHPPROP,//血量上限万分比
    BUFF_PRO_CTVALUEPROP,  //暴击率加成万分比
    BUFF_PRO_PENPROP,  //穿透率加成万分比
    /// <summary>
    /// Explicit 100 starts the special-effect group. Entries after it continue from 101.
    /// </summary>
    BUFF_PRO_IMMUNE_DEBUFF = 100,//免疫DEBUFF
    BUFF_PRO_SKILL_ADDHURTPROP,//技能加伤
    BUFF_PRO_HARMABSORB,//伤害吸收
    BUFF_PRO_LIFESTEAL,  //吸血
    BUFF_PRO_ATTACK_ADDBUFF,//附带效果
    BUFF_PRO_CHANGEMODEL,//改变模型
    BUFF_PRO_HURTREDUCE_PROP,//受伤减少百分比(不分类型)
    BUFF_PRO_HUMANACTION,//人物假动作类型，执行该类型时，角色表现转后退(种类默认话点击键盘装置无效)
    BUFF_PRO_IMMUNE_CTRLBUFF,//免疫控制类型的buff-like眩晕、恐惧
    /// <summary>
    /// 2000 and 5000 bound the debuff and DOT range. Anything inserted above must stay within its
    /// block.
    /// </summary>
    DEBUFF_PROANDDOT_START = 2000,

    /// <summary>
    /// Numbering jumps to 2007, and the entries that follow count up from there to 2014.
    /// </summary>
    DEBUFF_PRO_ARMOR_DOWN = 2007,//护甲下降    
    DEBUFF_PRO_RESIST_DOWN,//抗性下降     
    DEBUFF_PRO_SPEEDPROPDOWN,//速度降低百分比(不分类型)
    DEBUFF_PRO_SPEEDVALUEDOWN,//速度降低固定值(不分类型)
    DEBUFF_PRO_ARMOR_PROPDOWN, //护甲降低的万分比 
    DEBUFF_PRO_RESIST_PROPDOWN, //抗性降低的万分比 
    DEBUFF_PRO_PHYATKPROP_PROPDOWN, //物理伤害降低万分比
    DEBUFF_PRO_ELEATKPROP_PROPDOWN, //法术伤害降低万分比
    /// <summary>
    /// Starts the DOT sub-range at 3001.
    /// </summary>
    DEBUFF_HP_VALUE_DOTHURT = 3001,//百分比持续伤害

    DEBUFF_PROANDDOT_END = 5000,
    /// <summary>
    /// Heal-over-time values start right after the end marker, at 5001.
    /// </summary>
    HOTBUFF_HP_VALUE_ROTRESTORE = 5001,//DOT恢复生命值
    HOTBUFF_HP_VIPVALUE_RESTORE,       //VIPDOT恢复生命值
    HOTBUFF_MP_VIPVALUE_RESTORE,       //VIPDOT恢复魔法值
    /// <summary>
    /// 5004 and 5005 are explicit, but they also match the implicit count from 5001.
    /// </summary>
    HOTBUFF_HP_PROP_RESTORE = 5004,//TOTDOT恢复生命值
    HOTBUFF_MP_PROP_RESTORE = 5005,
}


/// <summary>
/// 技能表数值类型定义
/// </summary>
public enum EBUFF_TYPE
{
    /// <summary>
    /// The categories are spaced 100 apart.
    /// </summary>
    BT_PROPERTY_AMEND = 100, //属性数值增加 //包括属性和.   
    BT_STATE_CONTROL = 200, //改变状态         
    BT_DOT_BUFF = 300, //DOT         
    BT_ROT_BUFF = 400, //HOT          
}

/// <summary>
/// 任务状态定义
/// </summary>
public enum EQuestState
{
    /// 正在进行
    QUEST_STATE_DOING = 0,
    /// 可完成
    QUEST_STATE_CANDILIVER = 1,
    /// 未完成
    QUEST_STATE_NONE = 2,
    /// 完成
    QUEST_STATE_COMPLETE = 4,
    /// 失败
    QUEST_STATE_FAILED = 5,
    /// 已成功 (the free value between NONE and COMPLETE)
    QUEST_STATE_ACHIEVEMENT = 3,
};

/// <summary>
/// 任务类型定义
/// </summary>
public enum EQuestType
{
    /// 日常任务
    QUESTTYPE_NEW_COMMON = 0,

    /// 常规任务
    QUESTTYPE_COMMON = 1,

    /// 活动任务
    QUESTTYPE_ACTIVE = 2,

    /// 交易任务
    QUESTTYPE_TRADE = 3,

    /// 主线任务入口
    QUESTTYPE_NEW_LOOP = 4,

    /// 隐藏任务
    QUESTTYPE_NEW_HIDE = 5,

    /// 主线任务
    QUESTTYPE_NEW_LOOP2 = 6,

    /// 阵营任务
    QUESTTYPE_CAMP = 8,

    /// 阵营内变色结束任务
    QUESTTYPE_CAMP_NOLOOP = 10,
    /// 主线任务 (same as QUESTTYPE_NEW_LOOP2)
    QUESTTYPE_MAIN = QUESTTYPE_NEW_LOOP2,
};

/// <summary>
/// 地区倒计时
/// </summary>
internal enum EREGIONCOUNTDIALOGTYPE
{
    /// 通用
    ERCDTYPE_COMMON = 1,

    /// 沙城占领战
    ERCDTYPE_LEADERWAR_S,
}

/// <summary>
/// Reward currency codes 1 to 3 for dungeon rewards.
/// </summary>
public enum DuplicateRewardPayType : int
{
    PAY_TYPE_EXP = 1,    //经验
    PAY_TYPE_GOLD = 2,    //金钱
    PAY_TYPE_LILIAN = 3,    //历练
}

/// <summary>
/// 游戏类型
/// </summary>
public enum EGAMETYPE
{
    /// <summary>
    /// 未知
    /// </summary>
    Unknown,
    /// <summary>
    /// 测试
    /// </summary>
    Beta = 1,
    /// <summary>
    /// 正常
    /// </summary>
    Release = 10,
    /// <summary>
    /// 加强版本
    /// </summary>
    Enhance = 20,
}
/// <summary>
/// button类型
/// </summary>
public enum EBTN_TYPE
{
    BTN_GREEN = 1,
    /// <summary>
    /// This continues from 1, so it is 2, and the next member is 3.
    /// </summary>
    BTN_BULE_FRAME,
    BTN_BULE,
}

/// <summary>
/// Button result codes. 0 means unknown.
/// </summary>
public enum EBtnType
{
    Unknow = 0,
    OK = 1,
    Cancel = 2,
    Close = 3,
}

/// <summary>
/// Implicit values from 0 up to 12 for DinoIsland. Inserting a member shifts every value after it.
/// </summary>
public enum ACTIVITYTYPE
{
    NORMAL = 0,
    ZONE,
    TASK,
    ALCHEMY,
    BONFIRE,
    WORLDBOSS,
    GORUPBOSS,
    ARENA,
    War,
    BrushTower,
    OutSideBoss,
    Mining,
    DinoIsland,
}

/// <summary>
/// Starts at 1 and counts up to 14 for ACH_ACT. The order fixes each value.
/// </summary>
public enum ACHIEVETYPE
{
    ACH_LV_UP = 1,
    ACH_KILL_PLAYER,
    ACH_TASK_FINISH,
    ACH_PAY,
    ACH_MONEY_GET,
    ACH_FRIEND,
    ACH_ZONE_FINISH,
    ACH_KILL_MONSTER,
    ACH_CHAT,
    ACH_EQUIP,
    ACH_COST,
    ACH_OPENPACKT,
    ACH_OPENSTORGE,
    ACH_ACT,
};

public enum EMAILTYPE
{
    //系统邮件
    MAILTYPE_NORMAL = 1,
    //HOT修改设置后发送的邮件
    MAILTYPE_SYS,
    //退网，返回角色信息至注册账号
    MAILTYPE_RETURN,
}

/// <summary>
/// EOCC_NUMS is 6, one past the last class, and is used as a count.
/// </summary>
public enum EOCCUPATION
{
    OC_ALL       = 0,
    OC_BERSERKER   = 1, //狂暴战士
    OC_ASSASSIN    = 2, //刺客
    OC_MAGE        = 3, //法师
    OC_SHAMAN      = 4, //圣灵师
    OC_MADWARRIOR  = 5, //邪能战士
    EOCC_NUMS      ,
};


/// <summary>
/// 位置
/// </summary>
public enum EPOS
{
    /// <summary>
    /// 居上
    /// </summary>
    TOP = 0,

    /// <summary>
    /// 居上左
    /// </summary>
    TOP_LEFT=1,

    TOP_RIGHT=2,
    /// <summary>
    /// 居左
    /// </summary>
    LEFT=3,

    RIGHT=4,

    BOTTOM=5,

    BOTTOM_LEFT=6,

    BOTTOM_RIGHT=7,

    CENTER=8,
}

/// <summary>
/// ECN_MAX (14) is one past the last slot and can size slot arrays.
/// </summary>
public enum EQUIPMENT_COLUMN
{
    ECN_UNKNOW = 0,
    ECN_HELM = 1,//头盔
    ECN_SHOULDER = 2,//护肩
    ECN_CUIRASS = 3,//铠甲
    ECN_GLOVE = 4,//手套
    ECN_BELT = 5,//腰带
    ECN_BOOT = 6,//鞋子
    ECN_NECKLACE = 7,//项链
    ECN_BRACELET = 8,//手镯
    ECN_RING = 9,//戒指
    ECN_WEAPON = 10,//武器 
    ECN_MEDAL1 = 11,//勋章
    ECN_MEDAL2 = 12,//勋章
    ECN_FASHION = 13,//时装 
    ECN_MAX = 14,
    /// <summary>
    /// Other names of the slots: the armour runs helmet..cloak (1..6), the jewels necklace..ring
    /// (7..9); the bracer glow sits on the shoulder slot 2.
    /// </summary>
    EC_HELMET = ECN_HELM,
    EC_BRACER = ECN_SHOULDER,
    EC_CLOAK = ECN_BOOT,
    EC_NECKLACE = ECN_NECKLACE,
    EC_RING = ECN_RING,
    EC_WEAPON = ECN_WEAPON,
};
/// <summary>
/// Channels 0 to 5 are implicit. The special channels jump to 98, 99 and 101, and CHAT_TREASURE is
/// 102.
/// </summary>
public enum ECHATTYPE
{
    CHAT_WORLD,     //世界
    CHAT_CAMP,   //阵营
    CHAT_COCIATY,   //公会
    CHAT_TEAM,       //队伍
    CHAT_PRIVATE,//私聊
    CHAT_SYSTEM,    //系统
    CHAT_BOTTOM = 98,//最下方播放
    CHAT_ALL = 99,    //全部
    CHAT_ROOMSYSTEM = 101,
    CHAT_TREASURE, //跨服请求玩家信息
};

/// <summary>
/// -1 means closed. The others count up from 0 to 2.
/// </summary>
public enum ESERVERSTATE
{
    ESERVER_CLOSE = -1,
    ESERVER_FLU = 0,
    ESERVER_BUYS,
    ESERVER_FULL,
}

//状态定义
public enum AnimatorState
{
    Unknow = 0,
    Stand = 1, //站立
    FStand = 2,//战斗站立
    Run = 3,  //跑步
    Attack = 4,//攻击
    Hurt = 5, //受击
    Death = 6,//死亡
    MountRun = 7,//坐骑跑
    MountStand = 8,//坐骑站立
    Other = 9,
}

public enum AssetPath
{
    StreamingPath = 0,
    PersistentPath = 1,
    SDCardPath = 2,
}

//资源类型
public enum AssetType : byte
{
    Unknow = 0,
    Animator = 1,
    Drop = 2,
    Monster = 3,
    Texture = 4,
    UI = 5,
    Weapon = 6,
    Effect = 7,
    XML = 8,
    Scene = 9,
    BaseObject = 10,
    Necessary = 11,
    Sound = 12,
    Character = 13,//人物
    Material = 14,//材质文件
    Map = 15,
    /// <summary>
    /// Model breaks the run at 99. New types go after Map at 16.
    /// </summary>
    Model = 99,
    /// <summary>
    /// Other names callers use for the same kinds: models of roles, NPCs and mounts are Model,
    /// prefabs and magic effects are Effect.
    /// </summary>
    MODEL = Model,
    RoleModel = Model,
    NPCMODEL = Model,
    MOUNT = Model,
    MONSTER = Monster,
    WEAPON = Weapon,
    effect = Effect,
    magiceffect = Effect,
    Prefab = Effect,
    ASSET_PREFAB = Effect,
}

public enum ESceneType
{
    Unknow = 0,
    Loading = 1, //Loading
    Start = 2,   //StartScene
    Fight = 3,   //FighntScene	
}

/// <summary>
/// 游戏类型 Unkonw: 未知
///          WxH_3x2 :  3x2分辨率 640x420 (历史遗留)
///  。。。
///
/// </summary>
public enum EScreenType
{
    Unkonw = 0,
    WxH_3x2 = 1,
    WxH_4x3 = 2,
    WxH_16x9 = 3,
    WxH_16x10 = 4,
}
public enum DragonType
{
    DRAGON_EFEECT_UNKNOWN = 0,
    DRAGON_EFFECT_ADD_HP = 1, //加HP值
    DRAGON_EFFECT_ADD_MP = 2, //加MP值
    DRAGON_EFFECT_ADD_ARMOR = 3, //加护甲
    DRAGON_EFFECT_ADD_RESIST = 4, //加抗性
    DRAGON_EFFECT_ADD_ALL_ATTACK = 5, //加攻击力，包括物理攻击和魔法攻击
    DRAGON_EFFECT_ADD_HIT = 6, //加命中
    DRAGON_EFFECT_ADD_DODGE = 7, //加闪避
    DRAGON_EFFECT_ADD_CRIT = 8, //加暴击
    DRAGON_EFFECT_ADD_TEN = 9, //加坚韧
    DRAGON_EFFECT_ADD_PHY_PEN = 10, //加物理穿透
    DRAGON_EFFECT_ADD_ELE_PEN = 11, //加魔法穿透
    /// <summary>
    /// Value 12 is skipped in this sequence.
    /// </summary>
    DRAGON_EFFECT_ADD_PHY_REDUCE = 13, //加物理吸收
    DRAGON_EFFECT_ADD_ELE_REDUCE = 14, //加魔法吸收
    DRAGON_EFFECT_ADD_PHY_REBOUND = 15, //加物理反伤
    DRAGON_EFFECT_ADD_ELE_REBOUND = 16, //加魔法反伤
    DRAGON_EFFECT_ADD_CTPOWER = 17, //加暴击伤害的点数
}
public enum EShakeType
{
    NONE = 0,
    SHAKE_X = 1,
    SHAKE_Y = 2,
    SHAKE_Z = 3,
}

/// <summary>
/// Sparse codes with gaps. Keep the values as they are when adding new members.
/// </summary>
public enum EGOODS_ADDON_PRO // 物品附加属性
{
    EGAP_UNKNOW = 0,
    EGAP_USE_SCRIPT = 1,	// 使用有什么作用 物品功能id
    EGAP_USE_NUMLIMIT = 2,	// 使用限制数量 每天能使用的次数上限
    EGAP_SELL_LIMIT = 3,	// 买卖限制 0不能买卖1可买卖
    EGAP_UPGRADE_LEVEL = 5,	// 初始强化成功率
    EGAP_RANDOMPROP_CLASS = 6,	// 随机属性类别
    EGAP_LUCKY_VAL = 7,	// 鉴定幸运值
    EGAP_UPGRADE_ADDODDS = 8,	// 强化成功率
    EGAP_RESTORE_HP_VALUE_ADD = 10,	// 恢复HP定值增加
    EGAP_RESTORE_MP_VALUE_ADD = 11,	// 恢复MP定值增加
    EGAP_RESTORE_HP_PROP_ADD = 12,	// 恢复HP千分比
    EGAP_RESTORE_MP_PROP_ADD = 13,	// 恢复MP千分比
    EGAP_ARMOR_VALUE_ADD = 26,	// 护甲增加
    EGAP_ADDTION_ATK_PHY_VALUE_ADD = 32,	// 徽章 -物理攻击加成
    EGAP_ADDTION_ATK_ELE_VALUE_ADD = 33,	// 徽章 -魔法攻击加成
    EGAP_ADDTION_HP_VALUE_ADD = 34,	// 徽章 -HP加成
    EGAP_ADDTION_MP_VALUE_ADD = 35,	// 徽章 -MP加成
    EGAP_ADDTION_RESIST_VALUE_ADD = 37,	// 徽章 -抗性
    EGAP_METAL_ATK_PHY_VALUE_ADD = 40,	// 金属 -物理攻击力增加
    EGAP_METAL_ATK_ELE_VALUE_ADD = 41,	// 金属 -魔法攻击力增加
    EGAP_METAL_ARMOR_VALUE_ADD = 42,	// 金属 -护甲 
    EGAP_METAL_RESIST_VALUE_ADD = 43,	// 金属 -抗性
    EGAP_METAL_HIT_VALUE_ADD = 44,	// 金属 -命中
    EGAP_METAL_DODGE_VALUE_ADD = 45,	// 金属 -闪避
    EGAP_METAL_CT_VALUE_ADD = 46,	// 金属 -暴击
    EGAP_METAL_TEN_VALUE_ADD = 47,	// 金属 -坚韧 
    EGAP_METAL_PHY_PEN_ADD = 48,	// 金属 -物理穿透
    EGAP_METAL_PHY_REDUCE_ADD = 49,	// 金属 -物理吸收
    EGAP_METAL_PHY_REBOUND_ADD = 50,	// 金属 -物理反弹
    EGAP_METAL_ELE_PEN_ADD = 51,	// 金属 -魔法穿透
    EGAP_METAL_ELE_REDUCE_ADD = 52,	// 金属 -魔法吸收
    EGAP_METAL_ELE_REBOUND_ADD = 53,	// 金属 -魔法反弹
    EGAP_METAL_HP_VALUE_ADD = 54,	// 金属 -HP
    EGAP_METAL_MP_VALUE_ADD = 55,	// 金属 -MP
    EGAP_COOLDOWN = 100,	// 冷却时间
    EGAP_DROPDISABLE = 101,	// 丢弃的限制规则
    EGAP_TITLE_RESIST_VALUE_ADD = 114,	// 称号属性-抗性
    EGAP_INLAY_MAX_HOLE = 120,
    EGAP_INLAY_OPEN_HOLE = 121,
    EGAP_INLAY_HOLE_1 = 122,
    EGAP_INLAY_HOLE_2 = 123,
    EGAP_INLAY_HOLE_3 = 124,
    EGAP_INLAY_HOLE_4 = 125,
    EGAP_INLAY_HOLE_5 = 126,
    EGAP_INLAY_SEAL_OPEN_HOLE = 129,
    EGAP_WING_ATK_PHY_VALUE_ADD = 130,	// 翅膀 -物理攻击力增加
    EGAP_WING_ATK_ELE_VALUE_ADD = 131,	// 翅膀 -魔法攻击力增加
    EGAP_WING_ARMOR_VALUE_ADD = 132,	// 翅膀 -护甲
    EGAP_WING_RESIST_VALUE_ADD = 133,	// 翅膀 -抗性
    EGAP_WING_SPEED_VALUE_ADD = 134,	// 翅膀 -加速比
    /// <summary>
    /// The stored value is divided by 10000, so 500 means 5%.
    /// </summary>
    EGAP_GAME_TIMEOUT_VALUE_ADD = 140,	// 装备激活和持续百分比增加 (数值/10000)
    EGAP_ACTUAL_TIMEOUT_VALUE_ADD = 141,	// 各种道具持续百分比增加 (数值/10000)
    EGAP_FASHION_ACTUAL_TIMEOUT_VALUE_ADD = 142,	// 时装时限百分比增加 (数值/10000)
    REFINE_Star_Level = 143,	// 洗练 -星级
    REFINE_Star_Cost = 144,	// 洗练 -需求强化合金
    Bare_Hit = 300,	// 控制所有装备的命中
    Bare_Dodge = 301,	// 控制所有装备的躲避
    Bare_Critpower = 302,	// 控制所有装备的暴击
    Bare_Speed = 303,	// 控制所有装备的速度
    EGAP_HP_VALUE_ADD = 400,	// HP加成
    EGAP_MP_VALUE_ADD = 401,	// MP加成
    EGAP_ATK_PHY_MAX_VALUE_ADD = 402,	// 物理攻击力最大增加
    EGAP_ATK_PHY_MIN_VALUE_ADD = 403,	// 物理攻击力最小增加
    EGAP_ATK_PHY_VALUE_ADD = 404,	// 物理攻击力确定增加
    EGAP_ATK_ELE_MAX_VALUE_ADD = 405,	// 魔法攻击力最大增加
    EGAP_ATK_ELE_MIN_VALUE_ADD = 406,	// 魔法攻击力最小增加
    EGAP_ATK_ELE_VALUE_ADD = 407,	// 魔法攻击力确定增加
    EGAP_ADDTION_ARMOR_VALUE_ADD = 410,	// 护甲增加
    EGAP_RESIST_VALUE_ADD = 413,	// 抗性
    EGAP_HIT_VALUE_ADD = 416,	// 命中
    EGAP_DODGE_VALUE_ADD = 419,	// 闪避
    EGAP_TEN_VALUE_ADD = 425,	// 坚韧
    EGAP_CT_Frame_ADD = 428,	// 暴击帧数
    EGAP_CT_VALUE_ADD = 431,	// 暴击值
    EGAP_GEDANG_ADD = 434,	// 格挡
    EGAP_YIDONGSUD = 435,	// 移动速度
    EGAP_METAL_PHY_ADD = 438,	// 金属物理攻击精炼属性
    EGAP_WULIJIANFEI_ADD = 441,	// 武攻减防属性
    EGAP_MOFAJIANFEI_ADD = 444,	// 魔攻减防属性
    EGAP_WUIFANSHANG_ADD = 447,	// 物免反伤属性
    EGAP_MOFAFANSHANG_ADD = 450,	// 魔免反伤属性
    /// <summary>
    /// Count marker set one past the highest code, 450.
    /// </summary>
    EGAP_NUM = 451,	// 物品最大附加属性数量
    /// <summary>
    /// Used as an Equipment.CharEuipID index: the weapon slot, EQUIPMENT_COLUMN.ECN_WEAPON.
    /// </summary>
    EGP_WEAPON = 10,
};
