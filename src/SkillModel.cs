/*
 * Maps several XML configuration tables onto plain objects through System.Xml.Serialization: a
 * skill record with nested effect and action lists, standalone effect and action tables,
 * per-position point caps, an opening cutscene script and a strengthening table. Each class pairs
 * private fields with public properties whose XmlAttribute names must match the attribute names in
 * the data exactly. List fields marked XmlElement collect repeated child elements in the order
 * they appear. The serializer fills objects through the setters, and NeedGoods is the only setter
 * that does more than assign: it also parses its "id=count" text into two extra fields read
 * through NeedGoodID and NeedGoodNum. Several time getters divide the stored value by 1000, so
 * 1500 in the data reads back as 1.5.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using UnityEngine;

//技能数据模型
[XmlRootAttribute("q_skill_model")]
public class SkillModel
{
    /// <summary>
    /// Backing fields hold exactly what the serializer passed to each setter. The exceptions are
    /// needgoodid and needgoodnum, which have no attribute of their own.
    /// </summary>
    private string skillID_grade;
    private int skillID;
    private int study_needgrade;
    private int default_study;
    private int study_needbook;
    private int skill_job;
    private int skill_user;
    private int trigger_type;
    private int skillShowType;
    private float range_limit;
    private int passive_action;
    private int passive_prob;
    private int target;
    private int area_shape;
    private int area_target;
    private int target_max;
    private int cd;
    private int public_cd;
    private int needgradeLv;
    private int needng;
    /// <summary>
    /// Holds the raw q_goodxiaohao text as read, including the "0" or empty values that
    /// SetNeedGoodInfo ignores.
    /// </summary>
    private string needgoods;
    /// <summary>
    /// Written only by SetNeedGoodInfo and never by the serializer directly. It stays 0 when the
    /// attribute is absent, "0", empty, or fails to parse before this assignment.
    /// </summary>
    private long needgoodid;
    /// <summary>
    /// Written only by SetNeedGoodInfo. It keeps its previous value (0 on a fresh object) when the
    /// text has no second part or the second part fails to parse.
    /// </summary>
    private int needgoodnum;
    private int need_mp_type;
    private int needmp;
    private int need_hp_type;
    private int needhp;
    private int showtype;
    private int skilltype;
    private int max_level;
    private int costgold;
    private int skillnameid;
    private int bselect;
    private int skilldesc;
    private string skillIconName;
    private int canmove;
    private int skillCombatState;
    private string sound;
    private string sound1;
    private int skillLastTime;
    private float calculatetimes;
    private int shakeType;
    private float shakeDelayTime;
    private int equipType;
    private int errorDesc;
    private int hit_effectid;
    private float hit_DelayTime;
    private int hit_Bindpos;
    private int hit_TargetType;
    private float hit_lasttime;
    private float hit_speed;
    private int hit_etype;
    private float hit_MaxDistance;
    private int hit_bLoop;
    private string hit_sound;
    private string hit_sound1;
    private float hit_scale;
    private int hit_isFollow;
    private int leveldesc;
    private int levelDescTrue;
    private int rangeMin;
    private int rangeMax;
    private int rangeRadius;
    private string skillEffectID;
    private string skillActionID;
    /// <summary>
    /// Each SkillEffects child element of a q_skill_model becomes one Skilleffect, with no wrapper
    /// element around them. The XmlAttribute also named SkillEffects on SkillEffectID is a separate
    /// string, because XML keeps element and attribute names apart.
    /// </summary>
    [XmlElementAttribute("SkillEffects")]
    public List<Skilleffect> skillEffects = new List<Skilleffect>();
    /// <summary>
    /// Each SkillActionInfo child element becomes one SkillActionInfoM here, in file order. The
    /// same-named attribute is read separately into SkillActionID.
    /// </summary>
    [XmlElementAttribute("SkillActionInfo")]
    public List<SkillActionInfoM> skillActions = new List<SkillActionInfoM>();

    /// <summary>
    /// Kept as unparsed text. Nothing in this class splits it or checks it against SkillID or the
    /// grade fields.
    /// </summary>
    [XmlAttribute("q_skillID_q_grade")]
    public string SkillID_Grade
    {
        get
        {
            return skillID_grade;
        }
        set
        {
            skillID_grade = value;
        }
    }
    [XmlAttribute("q_skillID")]
    public int SkillID
    {
        get
        {
            return skillID;
        }
        set
        {
            skillID = value;
        }
    }
    [XmlAttribute("q_study_needgrade")]
    public int Study_NeedGrade
    {
        get
        {
            return study_needgrade;
        }
        set
        {
            study_needgrade = value;
        }
    }
    [XmlAttribute("q_default_study")]
    public int Default_Study
    {
        get
        {
            return default_study;
        }
        set
        {
            default_study = value;
        }
    }
    [XmlAttribute("q_study_needbook")]
    public int Study_NeedBook
    {
        get
        {
            return study_needbook;
        }
        set
        {
            study_needbook = value;
        }
    }
    [XmlAttribute("q_skill_job")]
    public int Skill_Job
    {
        get
        {
            return skill_job;
        }
        set
        {
            skill_job = value;
        }
    }
    [XmlAttribute("q_skill_user")]
    public int Skill_User
    {
        get
        {
            return skill_user;
        }
        set
        {
            skill_user = value;
        }
    }
    [XmlAttribute("q_trigger_type")]
    public int Trigger_Type
    {
        get
        {
            return trigger_type;
        }
        set
        {
            trigger_type = value;
        }
    }
    [XmlAttribute("q_skill_showType")]
    public int SkillShowType
    {
        get
        {
            return skillShowType;
        }
        set
        {
            skillShowType = value;
        }
    }
    /// <summary>
    /// Float attributes are converted by the serializer with XmlConvert, so the data must use a dot
    /// as decimal separator on any machine locale, e.g. 3.5 rather than 3,5.
    /// </summary>
    [XmlAttribute("q_range_limit")]
    public float Range_Limit
    {
        get
        {
            return range_limit;
        }
        set
        {
            range_limit = value;
        }
    }
    [XmlAttribute("q_passive_action")]
    public int Passive_Action
    {
        get
        {
            return passive_action;
        }
        set
        {
            passive_action = value;
        }
    }
    [XmlAttribute("q_passive_prob")]
    public int Passive_Prob
    {
        get
        {
            return passive_prob;
        }
        set
        {
            passive_prob = value;
        }
    }
    [XmlAttribute("q_target")]
    public int Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
        }
    }
    [XmlAttribute("q_area_shape")]
    public int Area_Shape
    {
        get
        {
            return area_shape;
        }
        set
        {
            area_shape = value;
        }
    }
    [XmlAttribute("q_area_target")]
    public int Area_Target
    {
        get
        {
            return area_target;
        }
        set
        {
            area_target = value;
        }
    }
    [XmlAttribute("q_target_max")]
    public int Target_Max
    {
        get
        {
            return target_max;
        }
        set
        {
            target_max = value;
        }
    }
    /// <summary>
    /// Integer attributes must hold whole numbers. Text such as 1.5 makes Deserialize throw
    /// InvalidOperationException for the whole document, not just this record. An absent attribute
    /// leaves the field at 0.
    /// </summary>
    [XmlAttribute("q_cd")]
    public int CD
    {
        get
        {
            return cd;
        }
        set
        {
            cd = value;
        }
    }
    [XmlAttribute("q_public_cd")]
    public int Public_CD
    {
        get
        {
            return public_cd;
        }
        set
        {
            public_cd = value;
        }
    }
    [XmlAttribute("q_needgrade")]
    public int NeedGradeLv
    {
        get
        {
            return needgradeLv;
        }
        set
        {
            needgradeLv = value;
        }
    }
    [XmlAttribute("q_needng")]
    public int NeedNg
    {
        get
        {
            return needng;
        }
        set
        {
            needng = value;
        }
    }
    /// <summary>
    /// The setter stores the raw text before parsing, so this getter returns the original string
    /// even if parsing fails. The serializer calls the setter only when q_goodxiaohao is present,
    /// so a record without it keeps NeedGoodID and NeedGoodNum at 0.
    /// </summary>
    [XmlAttribute("q_goodxiaohao")]
    public string NeedGoods
    {
        get
        {
            return needgoods;
        }
        set
        {
            // Assigned before parsing, so a failed parse never loses the raw value.
            needgoods = value;
            SetNeedGoodInfo(needgoods);
        }
    }
    /// <summary>
    /// Expects text shaped as id=count: "20101=3" gives needgoodid 20101 and needgoodnum 3. "0" and
    /// the empty string return before either field is touched. The argument must be non-null,
    /// because Equals is called on it directly.
    /// </summary>
    private void SetNeedGoodInfo(string goodsinfo)
    {
        if (goodsinfo.Equals("0") || goodsinfo.Equals(string.Empty))
        {
            return;
        }

        // Split keeps every part, but only parts 0 and 1 are read, so "1=2=3" yields id 1 and
        // count 2.
        string[] infostr = goodsinfo.Split('=');

        // FormatException (non-digits), OverflowException (out-of-range numbers) and
        // IndexOutOfRangeException (no '=') all land in the catch. Assignments already made stay
        // in place: for "20101", needgoodid becomes 20101 before infostr[1] throws, and
        // needgoodnum keeps its old value.
        try
        {
            needgoodid = long.Parse(infostr[0]);
            needgoodnum = int.Parse(infostr[1]);
        }
        catch (Exception)
        {
            // Logs to the Unity console and swallows the exception, so deserialization goes on
            // with the remaining records.
            Debug.LogError("读取技能升级消耗物品出错" + goodsinfo);
        }
    }
    /// <summary>
    /// These are methods rather than properties, so the serializer neither reads nor writes them.
    /// Their values come only from parsing NeedGoods.
    /// </summary>
    public long NeedGoodID()
    {
        return needgoodid;
    }
    public int NeedGoodNum()
    {
        return needgoodnum;
    }
    [XmlAttribute("q_need_mp_type")]
    public int Need_Mp_Type
    {
        get
        {
            return need_mp_type;
        }
        set
        {
            need_mp_type = value;
        }
    }
    [XmlAttribute("q_need_mp")]
    public int NeedMp
    {
        get
        {
            return needmp;
        }
        set
        {
            needmp = value;
        }
    }
    [XmlAttribute("q_need_hp_type")]
    public int Need_Hp_Type
    {
        get
        {
            return need_hp_type;
        }
        set
        {
            need_hp_type = value;
        }
    }
    [XmlAttribute("q_need_hp")]
    public int NeedHp
    {
        get
        {
            return needhp;
        }
        set
        {
            needhp = value;
        }
    }
    [XmlAttribute("q_showtype")]
    public int ShowType
    {
        get
        {
            return showtype;
        }
        set
        {
            showtype = value;
        }
    }
    /// <summary>
    /// The data attribute is spelled q_skiitype. Records using any other spelling leave SkillType
    /// at 0.
    /// </summary>
    [XmlAttribute("q_skiitype")]
    public int SkillType
    {
        get
        {
            return skilltype;
        }
        set
        {
            skilltype = value;
        }
    }
    [XmlAttribute("q_max_level")]
    public int Max_Level
    {
        get
        {
            return max_level;
        }
        set
        {
            max_level = value;
        }
    }
    [XmlAttribute("q_costgold")]
    public int CostGold
    {
        get
        {
            return costgold;
        }
        set
        {
            costgold = value;
        }
    }
    /// <summary>
    /// Attributes whose names end in a double underscore (SkillName__, SkillTypeDesc__,
    /// ErrorDesc__, LevelDesc__) map to int properties here, so their values in the data must be
    /// whole numbers.
    /// </summary>
    [XmlAttribute("SkillName__")]
    public int SkillNameID
    {
        get
        {
            return skillnameid;
        }
        set
        {
            skillnameid = value;
        }
    }
    /// <summary>
    /// The property, and therefore the C# member callers use, has the same lowercase-b name as the
    /// attribute. Only the field differs in case.
    /// </summary>
    [XmlAttribute("bSelect")]
    public int bSelect
    {
        get
        {
            return bselect;
        }
        set
        {
            bselect = value;
        }
    }
    [XmlAttribute("SkillTypeDesc__")]
    public int SkillDesc
    {
        get
        {
            return skilldesc;
        }
        set
        {
            skilldesc = value;
        }
    }
    [XmlAttribute("IconName")]
    public string SkillIconName
    {
        get
        {
            return skillIconName;
        }
        set
        {
            skillIconName = value;
        }
    }
    [XmlAttribute("CanMove")]
    public int CanMove
    {
        get
        {
            return canmove;
        }
        set
        {
            canmove = value;
        }
    }
    [XmlAttribute("SkillCombatState")]
    public int SkillCombatState
    {
        get
        {
            return skillCombatState;
        }
        set
        {
            skillCombatState = value;
        }
    }
    [XmlAttribute("Sound")]
    public string Sound
    {
        get
        {
            return sound;
        }
        set
        {
            sound = value;
        }
    }
    [XmlAttribute("Sound1")]
    public string Sound1
    {
        get
        {
            return sound1;
        }
        set
        {
            sound1 = value;
        }
    }
    /// <summary>
    /// Unlike Hit_DelayTime and Hit_LastTime, this int is returned exactly as stored, with no
    /// division by 1000.
    /// </summary>
    [XmlAttribute("SkillLastTime")]
    public int SkillLastTime
    {
        get
        {
            return skillLastTime;
        }
        set
        {
            skillLastTime = value;
        }
    }
    /// <summary>
    /// Returned unscaled. Only the hit timing getters and Skilleffect's DelayTime and LastTime
    /// divide by 1000.
    /// </summary>
    [XmlAttribute("CalculateTimes")]
    public float CalculateTimes
    {
        get
        {
            return calculatetimes;
        }
        set
        {
            calculatetimes = value;
        }
    }
    [XmlAttribute("ShakeType")]
    public int ShakeType
    {
        get
        {
            return shakeType;
        }
        set
        {
            shakeType = value;
        }
    }
    [XmlAttribute("ShakeDelayTime")]
    public float ShakeDelayTime
    {
        get
        {
            return shakeDelayTime;
        }
        set
        {
            shakeDelayTime = value;
        }
    }
    [XmlAttribute("EquipType")]
    public int EquipType
    {
        get
        {
            return equipType;
        }
        set
        {
            equipType = value;
        }
    }
    [XmlAttribute("ErrorDesc__")]
    public int ErrorDesc
    {
        get
        {
            return errorDesc;
        }
        set
        {
            errorDesc = value;
        }
    }
    [XmlAttribute("Hit_EffectID")]
    public int Hit_EffectID
    {
        get
        {
            return hit_effectid;
        }
        set
        {
            hit_effectid = value;
        }
    }
    /// <summary>
    /// The setter stores the value as given and the getter divides by 1000, so a data value of 250
    /// reads back as 0.25. Setting and getting are therefore not inverses: assigning 0.25 in code
    /// reads back as 0.00025.
    /// </summary>
    [XmlAttribute("Hit_DelayTime")]
    public float Hit_DelayTime
    {
        get
        {
            // 1000.0f keeps the division in floating point, so 1 gives 0.001 rather than 0.
            return hit_DelayTime / 1000.0f;
        }
        set
        {
            hit_DelayTime = value;
        }
    }
    [XmlAttribute("Hit_BindPos")]
    public int Hit_BindPos
    {
        get
        {
            return hit_Bindpos;
        }
        set
        {
            hit_Bindpos = value;
        }
    }
    [XmlAttribute("Hit_TargetType")]
    public int Hit_TargetType
    {
        get
        {
            return hit_TargetType;
        }
        set
        {
            hit_TargetType = value;
        }
    }
    /// <summary>
    /// Same scaling as Hit_DelayTime: a stored 2000 reads back as 2.0, and whatever is set is
    /// divided by 1000 on the next read.
    /// </summary>
    [XmlAttribute("Hit_LastTime")]
    public float Hit_LastTime
    {
        get
        {
            return hit_lasttime / 1000.0f;
        }
        set
        {
            hit_lasttime = value;
        }
    }
    [XmlAttribute("Hit_Speed")]
    public float Hit_Speed
    {
        get
        {
            return hit_speed;
        }
        set
        {
            hit_speed = value;
        }
    }
    [XmlAttribute("Hit_ETYPE")]
    public int Hit_ETYPE
    {
        get
        {
            return hit_etype;
        }
        set
        {
            hit_etype = value;
        }
    }
    /// <summary>
    /// A float here, while Skilleffect.MaxDistance is an int. A fractional value such as 2.5 is
    /// accepted on this attribute but makes deserialization throw on Skilleffect's.
    /// </summary>
    [XmlAttribute("Hit_MaxDistance")]
    public float Hit_MaxDistance
    {
        get
        {
            return hit_MaxDistance;
        }
        set
        {
            hit_MaxDistance = value;
        }
    }
    /// <summary>
    /// Stored as an int rather than bool, so the data can hold any whole number. Nothing here
    /// limits it to 0 or 1.
    /// </summary>
    [XmlAttribute("Hit_bLoop")]
    public int Hit_bLoop
    {
        get
        {
            return hit_bLoop;
        }
        set
        {
            hit_bLoop = value;
        }
    }
    [XmlAttribute("Hit_Sound")]
    public string Hit_Sound
    {
        get
        {
            return hit_sound;
        }
        set
        {
            hit_sound = value;
        }
    }
    [XmlAttribute("Hit_Sound1")]
    public string Hit_Sound1
    {
        get
        {
            return hit_sound1;
        }
        set
        {
            hit_sound1 = value;
        }
    }
    [XmlAttribute("Hit_Scale")]
    public float Hit_Scale
    {
        get
        {
            return hit_scale;
        }
        set
        {
            hit_scale = value;
        }
    }
    /// <summary>
    /// Effect owner type handed to EffectManager.PlayerEffect as useType on a hit (1 and 4 attach
    /// the effect to the struck role, see EffectManager).
    /// </summary>
    [XmlAttribute("Hit_IsFollow")]
    public int Hit_IsFollow
    {
        get
        {
            return hit_isFollow;
        }
        set
        {
            hit_isFollow = value;
        }
    }
    [XmlAttribute("LevelDesc__")]
    public int LevelDesc
    {
        get
        {
            return leveldesc;
        }
        set
        {
            leveldesc = value;
        }
    }
    [XmlAttribute("LevelDescTrue")]
    public int LevelDescTrue
    {
        get
        {
            return levelDescTrue;
        }
        set
        {
            levelDescTrue = value;
        }
    }
    /// <summary>
    /// RangeMin, RangeMax and RangeRadius are independent ints. Nothing here checks that RangeMin
    /// is not greater than RangeMax.
    /// </summary>
    [XmlAttribute("RangeMin")]
    public int RangeMin
    {
        get
        {
            return rangeMin;
        }
        set
        {
            rangeMin = value;
        }
    }
    [XmlAttribute("RangeMax")]
    public int RangeMax
    {
        get
        {
            return rangeMax;
        }
        set
        {
            rangeMax = value;
        }
    }
    [XmlAttribute("RangeRadius")]
    public int RangeRadius
    {
        get
        {
            return rangeRadius;
        }
        set
        {
            rangeRadius = value;
        }
    }
    /// <summary>
    /// Mapped to an attribute named SkillEffects, distinct from the skillEffects element list by
    /// node kind. The string is stored as read, and nothing in this class turns it into entries of
    /// skillEffects.
    /// </summary>
    [XmlAttribute("SkillEffects")]
    public string SkillEffectID
    {
        get
        {
            return skillEffectID;
        }
        set
        {
            skillEffectID = value;
        }
    }
    /// <summary>
    /// Same arrangement as SkillEffectID: an attribute string read alongside, but separate from,
    /// the skillActions element list.
    /// </summary>
    [XmlAttribute("SkillActionInfo")]
    public string SkillActionID
    {
        get
        {
            return skillActionID;
        }
        set
        {
            skillActionID = value;
        }
    }
}

//技能特效配置
[XmlRootAttribute("SkillEffectsManager")]
public class SkillEffectManager
{
    //技能特效
    [XmlElementAttribute("SkillEffects")]
    public List<Skilleffect> skillEffects = new List<Skilleffect>();
}

//特效参数
[XmlRootAttribute("SkillEffects")]
public class Skilleffect
{
    /// <summary>
    /// Backing fields for one effect entry. An entry can appear either nested in a q_skill_model or
    /// under a SkillEffectsManager root, and the same mapping applies in both places.
    /// </summary>
    private int skillEffect_ID;
    private int effectID;
    private float delayTime;
    private int bindPos;
    private int dimiammofa;
    private int targetType;
    private float lastTime;
    private float speed;
    private int type;
    private int maxDistance;
    private int bloop;
    private string sound;
    private string sound1;
    private float scale;
    /// <summary>
    /// The data attribute is SkillEffects_ID, with a plural S, while the property is singular. Only
    /// the attribute string has to match the data.
    /// </summary>
    [XmlAttribute("SkillEffects_ID")]
    public int SkillEffect_ID
    {
        get
        {
            return skillEffect_ID;
        }
        set
        {
            skillEffect_ID = value;
        }
    }
    [XmlAttribute("EffectID")]
    public int EffectID
    {
        get
        {
            return effectID;
        }
        set
        {
            effectID = value;
        }
    }
    /// <summary>
    /// Divides the stored value by 1000: a data value of 500 reads back as 0.5. A value set in code
    /// is divided again on the next read.
    /// </summary>
    [XmlAttribute("DelayTime")]
    public float DelayTime
    {
        get
        {
            return delayTime / 1000.0f;
        }
        set
        {
            delayTime = value;
        }
    }
    [XmlAttribute("BindPos")]
    public int BindPos
    {
        get
        {
            return bindPos;
        }
        set
        {
            bindPos = value;
        }
    }
    /// <summary>
    /// The attribute string is dimianmofa. The backing field's different spelling has no effect on
    /// reading or writing the data.
    /// </summary>
    [XmlAttribute("dimianmofa")]
    public int Dimianmofa
    {
        get
        {
            return dimiammofa;
        }
        set
        {
            dimiammofa = value;
        }
    }
    [XmlAttribute("TargetType")]
    public int TargetType
    {
        get
        {
            return targetType;
        }
        set
        {
            targetType = value;
        }
    }
    /// <summary>
    /// Scaled like DelayTime: 1200 in the data reads back as 1.2. Speed and Scale below are
    /// returned unscaled.
    /// </summary>
    [XmlAttribute("LastTime")]
    public float LastTime
    {
        get
        {
            return lastTime / 1000.0f;
        }
        set
        {
            lastTime = value;
        }
    }
    [XmlAttribute("Speed")]
    public float Speed
    {
        get
        {
            return speed;
        }
        set
        {
            speed = value;
        }
    }
    /// <summary>
    /// Read from the ETYPE attribute, even though the property is named TYPE.
    /// </summary>
    [XmlAttribute("ETYPE")]
    public int TYPE
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }
    /// <summary>
    /// An int, so the data must hold a whole number here. The matching SkillModel.Hit_MaxDistance
    /// accepts fractions.
    /// </summary>
    [XmlAttribute("MaxDistance")]
    public int MaxDistance
    {
        get
        {
            return maxDistance;
        }
        set
        {
            maxDistance = value;
        }
    }
    [XmlAttribute("bLoop")]
    public int bLoop
    {
        get
        {
            return bloop;
        }
        set
        {
            bloop = value;
        }
    }
    [XmlAttribute("Sound")]
    public string Sound
    {
        get
        {
            return sound;
        }
        set
        {
            sound = value;
        }
    }
    [XmlAttribute("Sound1")]
    public string Sound1
    {
        get
        {
            return sound1;
        }
        set
        {
            sound1 = value;
        }
    }
    [XmlAttribute("Scale")]
    public float Scale
    {
        get
        {
            return scale;
        }
        set
        {
            scale = value;
        }
    }
}

//技能动作配置
[XmlRootAttribute("SkillActionInfoManager")]
public class SkillActionInfoManager
{
    /// <summary>
    /// Each SkillActionInfo child of the root becomes one SkillActionInfoM in file order.
    /// SkillModel uses the same element name for its nested list, so one entry shape serves both
    /// places.
    /// </summary>
    [XmlElementAttribute("SkillActionInfo")]
    public List<SkillActionInfoM> skillActionInfos = new List<SkillActionInfoM>();
}
/// <summary>
/// XmlRoot matters only when SkillActionInfoM itself is deserialized as the document root. When
/// nested, the element name comes from the XmlElement on the parent's list.
/// </summary>
[XmlRootAttribute("SkillActionInfo")]
public class SkillActionInfoM
{
    /// <summary>
    /// Three ints with no derived values. Absent attributes leave each at 0.
    /// </summary>
    private int skillActionInfoID;
    private int actionID;
    private int skillAction_bLoop;
    [XmlAttribute("SkillActionInfo_id")]
    public int SkillActionInfoId
    {
        get
        {
            return skillActionInfoID;
        }
        set
        {
            skillActionInfoID = value;
        }
    }
    [XmlAttribute("ActionID")]
    public int ActionID
    {
        get
        {
            return actionID;
        }
        set
        {
            actionID = value;
        }
    }
    [XmlAttribute("SkillAction_bLoop")]
    public int SkillAction_bLoop
    {
        get
        {
            return skillAction_bLoop;
        }
        set
        {
            skillAction_bLoop = value;
        }
    }
}

//技能点上限配置
[XmlRootAttribute("SkillPoint")]
public class SkillPointConfig
{
    /// <summary>
    /// Each SPoint child element becomes one SPoint in file order, with no wrapper element.
    /// </summary>
    [XmlElementAttribute("SPoint")]
    public List<SPoint> sPoints = new List<SPoint>();
}
[XmlRootAttribute("SPoint")]
public class SPoint
{
    private int pos;
    private int qs;
    private int zs;
    private int fs;
    private int ls;
    private int m_sm;
    /// <summary>
    /// Nothing here enforces unique or ordered Pos values. Code that looks entries up by position
    /// must handle duplicates and gaps itself.
    /// </summary>
    [XmlAttribute("Pos")]
    public int Pos
    {
        get
        {
            return pos;
        }
        set
        {
            pos = value;
        }
    }
    /// <summary>
    /// QS, ZS, FS, LS and SM are five independent int columns on the same Pos row. Any attribute
    /// missing from a row leaves its column at 0.
    /// </summary>
    [XmlAttribute("QS")]
    public int QS
    {
        get
        {
            return qs;
        }
        set
        {
            qs = value;
        }
    }
    [XmlAttribute("ZS")]
    public int ZS
    {
        get
        {
            return zs;
        }
        set
        {
            zs = value;
        }
    }
    [XmlAttribute("FS")]
    public int FS
    {
        get
        {
            return fs;
        }
        set
        {
            fs = value;
        }
    }
    [XmlAttribute("LS")]
    public int LS
    {
        get
        {
            return ls;
        }
        set
        {
            ls = value;
        }
    }
    [XmlAttribute("SM")]
    public int SM
    {
        get
        {
            return m_sm;
        }
        set
        {
            m_sm = value;
        }
    }
}

//开始地图动画剧情配置
[XmlRootAttribute("StartMovie")]
public class StartMovieConfig
{
    /// <summary>
    /// The private field shares its name with the XML attribute, while the public property is
    /// called LastTime. The value is returned as stored, with no division by 1000.
    /// </summary>
    private int MovieLastTime;
    [XmlAttribute("MovieLastTime")]
    public int LastTime
    {
        get
        {
            return MovieLastTime;
        }
        set
        {
            MovieLastTime = value;
        }
    }
    /// <summary>
    /// Each RoleItem child of StartMovie becomes one entry in file order. Each RoleItem then holds
    /// its own MovieInfo list, giving a three-level tree.
    /// </summary>
    [XmlElementAttribute("RoleItem")]
    public List<RoleItem> RoleItemList = new List<RoleItem>();
}

/// <summary>
/// One cutscene participant: its identity, model and weapon ids, starting transform and the ordered
/// list of steps it performs.
/// </summary>
[XmlRootAttribute("RoleItem")]
public class RoleItem
{
    private int roleindex;
    private int roletype;
    private int rolenameid;
    private int roleocc;
    /// <summary>
    /// A float returned as stored, unlike the millisecond-style fields in Skilleffect.
    /// </summary>
    private float bothdelaytime;
    private int rolemodelid;
    private int roleweapenid;
    private string bodyeffectname;
    /// <summary>
    /// Position and rotation are kept as separate floats, each mapped to its own attribute. Callers
    /// combine them, e.g. new Vector3(StartPosX, StartPosY, StartPosZ).
    /// </summary>
    private float startposx;
    private float startposy;
    private float startposz;
    private float rotationx;
    private float rotationy;
    private float rotationz;

    [XmlAttribute("roleindex")]
    public int RoleIndex
    {
        get
        {
            return roleindex;
        }
        set
        {
            roleindex = value;
        }
    }
    [XmlAttribute("roletype")]
    public int RoleType
    {
        get
        {
            return roletype;
        }
        set
        {
            roletype = value;
        }
    }
    [XmlAttribute("rolenameid")]
    public int RoleNameID
    {
        get
        {
            return rolenameid;
        }
        set
        {
            rolenameid = value;
        }
    }
    [XmlAttribute("roleocc")]
    public int RoleOcc
    {
        get
        {
            return roleocc;
        }
        set
        {
            roleocc = value;
        }
    }
    [XmlAttribute("bothdelaytime")]
    public float BothDelayTime
    {
        get
        {
            return bothdelaytime;
        }
        set
        {
            bothdelaytime = value;
        }
    }
    [XmlAttribute("rolemodelid")]
    public int RoleModeID
    {
        get
        {
            return rolemodelid;
        }
        set
        {
            rolemodelid = value;
        }
    }
    [XmlAttribute("roleweapenid")]
    public int RoleWeapenID
    {
        get
        {
            return roleweapenid;
        }
        set
        {
            roleweapenid = value;
        }
    }
    [XmlAttribute("bodyeffectname")]
    public string BodyEffectName
    {
        get
        {
            return bodyeffectname;
        }
        set
        {
            bodyeffectname = value;
        }
    }
    [XmlAttribute("startposx")]
    public float StartPosX
    {
        get
        {
            return startposx;
        }
        set
        {
            startposx = value;
        }
    }
    [XmlAttribute("startposy")]
    public float StartPosY
    {
        get
        {
            return startposy;
        }
        set
        {
            startposy = value;
        }
    }
    [XmlAttribute("startposz")]
    public float StartPosZ
    {
        get
        {
            return startposz;
        }
        set
        {
            startposz = value;
        }
    }
    [XmlAttribute("rotationx")]
    public float RotationX
    {
        get
        {
            return rotationx;
        }
        set
        {
            rotationx = value;
        }
    }
    [XmlAttribute("rotationy")]
    public float RotationY
    {
        get
        {
            return rotationy;
        }
        set
        {
            rotationy = value;
        }
    }
    [XmlAttribute("rotationz")]
    public float RotationZ
    {
        get
        {
            return rotationz;
        }
        set
        {
            rotationz = value;
        }
    }
    /// <summary>
    /// MovieInfo children are added in file order. Nothing here sorts them by MovieIndex, so code
    /// that needs index order must sort the list itself.
    /// </summary>
    [XmlElementAttribute("MovieInfo")]
    public List<MovieInfo> MovieList = new List<MovieInfo>();
}

/// <summary>
/// One timed step in a role's cutscene script. Its fields cover timing, position, camera placement,
/// rotation and references to a skill, action, effect, bind point, talk entry, hurt number and
/// sound.
/// </summary>
[XmlRootAttribute("MovieInfo")]
public class MovieInfo
{
    private int movieindex;
    private int movietype;
    /// <summary>
    /// DelayTime and LastTime are returned exactly as stored, unlike Skilleffect.DelayTime and
    /// LastTime, which divide by 1000.
    /// </summary>
    private float delaytime;
    private float lasttime;
    private float posx;
    private float posy;
    private float posz;
    private float camerastartposx;
    private float camerastartposy;
    private float camerastartposz;
    private float turnx;
    private float turny;
    private float turnz;
    /// <summary>
    /// These reference ids are plain ints. Nothing in this class checks them against other tables,
    /// and an absent attribute reads as 0.
    /// </summary>
    private int skillid;
    private int tragetindex;
    private int actionid;
    private int effectid;
    private int bindid;
    private int talkid;
    private int hurtnum;
    private string soundname;
    private float camerahight;
    private float cameradistance;
    private float camerarotation;
    private float startturnx;
    private float startturny;
    private float startturnz;

    [XmlAttribute("movieindex")]
    public int MovieIndex
    {
        get
        {
            return movieindex;
        }
        set
        {
            movieindex = value;
        }
    }
    [XmlAttribute("movietype")]
    public int MovieType
    {
        get
        {
            return movietype;
        }
        set
        {
            movietype = value;
        }
    }
    /// <summary>
    /// Returned unscaled: 1.5 in the data reads back as 1.5.
    /// </summary>
    [XmlAttribute("delaytime")]
    public float DelayTime
    {
        get
        {
            return delaytime;
        }
        set
        {
            delaytime = value;
        }
    }
    [XmlAttribute("lasttime")]
    public float LastTime
    {
        get
        {
            return lasttime;
        }
        set
        {
            lasttime = value;
        }
    }
    [XmlAttribute("posx")]
    public float PosX
    {
        get
        {
            return posx;
        }
        set
        {
            posx = value;
        }
    }
    [XmlAttribute("posy")]
    public float PosY
    {
        get
        {
            return posy;
        }
        set
        {
            posy = value;
        }
    }
    [XmlAttribute("posz")]
    public float PosZ
    {
        get
        {
            return posz;
        }
        set
        {
            posz = value;
        }
    }
    [XmlAttribute("camerastartposx")]
    public float CameraStartPosX
    {
        get
        {
            return camerastartposx;
        }
        set
        {
            camerastartposx = value;
        }
    }
    [XmlAttribute("camerastartposy")]
    public float CameraStartPosY
    {
        get
        {
            return camerastartposy;
        }
        set
        {
            camerastartposy = value;
        }
    }
    [XmlAttribute("camerastartposz")]
    public float CameraStartPosZ
    {
        get
        {
            return camerastartposz;
        }
        set
        {
            camerastartposz = value;
        }
    }
    [XmlAttribute("turnx")]
    public float TurnX
    {
        get
        {
            return turnx;
        }
        set
        {
            turnx = value;
        }
    }
    [XmlAttribute("turny")]
    public float TurnY
    {
        get
        {
            return turny;
        }
        set
        {
            turny = value;
        }
    }
    [XmlAttribute("turnz")]
    public float TurnZ
    {
        get
        {
            return turnz;
        }
        set
        {
            turnz = value;
        }
    }
    [XmlAttribute("skillid")]
    public int SkillID
    {
        get
        {
            return skillid;
        }
        set
        {
            skillid = value;
        }
    }
    /// <summary>
    /// The attribute string tragetindex must match the data spelling exactly, or the value stays 0.
    /// </summary>
    [XmlAttribute("tragetindex")]
    public int TragetIndex
    {
        get
        {
            return tragetindex;
        }
        set
        {
            tragetindex = value;
        }
    }
    [XmlAttribute("actionid")]
    public int ActionID
    {
        get
        {
            return actionid;
        }
        set
        {
            actionid = value;
        }
    }
    [XmlAttribute("effectid")]
    public int EffectID
    {
        get
        {
            return effectid;
        }
        set
        {
            effectid = value;
        }
    }
    [XmlAttribute("bindid")]
    public int BindID
    {
        get
        {
            return bindid;
        }
        set
        {
            bindid = value;
        }
    }
    [XmlAttribute("talkid")]
    public int TalkID
    {
        get
        {
            return talkid;
        }
        set
        {
            talkid = value;
        }
    }
    [XmlAttribute("hurtnum")]
    public int HurtNum
    {
        get
        {
            return hurtnum;
        }
        set
        {
            hurtnum = value;
        }
    }
    [XmlAttribute("soundname")]
    public string SoundName
    {
        get
        {
            return soundname;
        }
        set
        {
            soundname = value;
        }
    }
    /// <summary>
    /// Read from the camerahight attribute. The property names CamHight and CamDistance differ from
    /// their attribute names, and only the attribute strings must match the data.
    /// </summary>
    [XmlAttribute("camerahight")]
    public float CamHight
    {
        get
        {
            return camerahight;
        }
        set
        {
            camerahight = value;
        }
    }
    [XmlAttribute("cameradistance")]
    public float CamDistance
    {
        get
        {
            return cameradistance;
        }
        set
        {
            cameradistance = value;
        }
    }
    [XmlAttribute("camerarotation")]
    public float CameraRotation
    {
        get
        {
            return camerarotation;
        }
        set
        {
            camerarotation = value;
        }
    }
    [XmlAttribute("startturnx")]
    public float StartTurnX
    {
        get
        {
            return startturnx;
        }
        set
        {
            startturnx = value;
        }
    }
    [XmlAttribute("startturny")]
    public float StartTurnY
    {
        get
        {
            return startturny;
        }
        set
        {
            startturny = value;
        }
    }
    [XmlAttribute("startturnz")]
    public float StartTurnZ
    {
        get
        {
            return startturnz;
        }
        set
        {
            startturnz = value;
        }
    }
}

//强化配置
[XmlRootAttribute("q_strengthenManager")]
public class StrengthenConfig
{
    /// <summary>
    /// Each q_strengthen child of the q_strengthenManager root becomes one StrengthenInfo in file
    /// order, with no wrapper element. The list starts empty, so code can add entries without a
    /// null check.
    /// </summary>
    [XmlElementAttribute("q_strengthen")]
    public List<StrengthenInfo> strengThens = new List<StrengthenInfo>();
}
