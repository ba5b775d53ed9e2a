/*
 * Holds game configuration tables as classes that XmlSerializer can load. Each manager class is a
 * document root whose list field collects the repeated child elements, and each item class maps
 * the child's q_ attributes onto fields. Fields marked XmlIgnore are built after loading:
 * Chargemoney.Deserialize uses Helper to parse its time strings and reward strings into lists and
 * dictionaries, and PeakedAbiltyItem.SetPropertyList parses its property string the same way.
 * Chargemoney.ClearReward resets the per-player counters and claim flags without parsing again.
 * FestivalItem and DelayEffectList are plain holders with no XML attributes.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// XmlElement on the list field makes every q_suit child of the root one list entry, with no
/// wrapping element; the other manager classes below follow the same pattern.
/// </summary>
[XmlRoot("q_suitManager")]
public class ItemtpscrollManager
{
    [XmlElement("q_suit")]
    public List<Itemtpscroll> ItemtpscrollList = new List<Itemtpscroll>();
}
[XmlRoot("q_suit")]
public class Itemtpscroll
{
    /// <summary>
    /// Attributes bound to Int32 fields must hold integer text, or the serializer fails on that
    /// record.
    /// </summary>
    [XmlAttribute("q_id")]
    public Int32 ID;

    [XmlAttribute("q_number")]
    public string number;

    [XmlAttribute("q_desc")]
    public string desc;
    
    //装备套装列表 
    public List<Int32> PartEquipmentList = new List<Int32>();
    
    //奖励道具列表： Key：道具编号， Value：数量
    [XmlIgnore]
    public Dictionary<Int32, Int32> EquipmentRewardList = new Dictionary<int, int>();
}

//n 界面上姿态选择
//**************************************
[XmlRoot("q_lightManager")]
public class UseLightingManager
{
    /// <summary>
    /// Each q_light child of q_lightManager becomes one UseLighting entry.
    /// </summary>
    [XmlElement("q_light")]
    public List<UseLighting> UseLightingList = new List<UseLighting>();
}
[XmlRoot("q_light")]
public class UseLighting
{
    [XmlAttribute("q_id")]
    public Int32 ID;


    [XmlAttribute("q_type")]
    public Int32 type;

    [XmlAttribute("q_Lv")]
    public Int32 lvvalue;

    [XmlAttribute("q_Equiptype")]
    public string q_Equiptype;

    [XmlAttribute("q_Noread")]
    public string Noread;

    //在多少级装多少件装备，点亮姿态
    [XmlIgnore]
    public List<Dictionary<Int32, string>>EquipmentUseLight= new List<Dictionary<int, string>>() ;
    //在多少级，可以用的武器总和
    [XmlIgnore]
    public Dictionary<Int32, Int32> CantUseLightWeapon = new Dictionary<int, int>();
}
//**************************************支付
[XmlRoot("q_chargemoneyManager")]
public class ChargemoneyManager
{
    [XmlElement("q_chargemoney")]
    public List<Chargemoney> ChargemoneyList = new List<Chargemoney>();
}
[XmlRoot("q_chargemoney")]
public class Chargemoney
{
    /// <summary>
    /// Field names do not match attribute names: ZoneID reads q_agents, ServerID reads q_zones and
    /// PatchID reads q_ditch.
    /// </summary>
    [XmlAttribute("q_agents")]
    public Int32 ZoneID;//渠道

    [XmlAttribute("q_zones")]
    public Int32 ServerID;//服务器（区编号）

    [XmlAttribute("q_ditch")]
    public Int32 PatchID;//平台编号

    [XmlAttribute("q_holeid")]
    public Int32 ID;//ID

    [XmlAttribute("q_type")]
    public Int32 type;//活动类型

    [XmlAttribute("q_name")]
    public string qName;//活动名称

    [XmlAttribute("q_icon")]
    public string Icon;//活动图标显示

    [XmlAttribute("q_appcommodity")]
    public string appcommodity;

    [XmlAttribute("q_appid")]
    public Int32 AppID;

    [XmlAttribute("q_Lv")]
    public Int32 Lv;//等级需求

    [XmlAttribute("q_money")]
    public Int32 money;

    [XmlAttribute("q_gold")]
    public Int32 stone;

    [XmlAttribute("q_time")]
    public string qTime;//活动时间

    [XmlAttribute("q_time1")]
    public string qTimeTotal;//活动总时间

    [XmlAttribute("q_timeend")]
    public Int32 qShowWhenTimeOver;//在奖励时间过后多久显示图标（天数），0则表示都不显示

    [XmlAttribute("q_rebate")]
    public Int32 qRebate;//参与返利比例（百分比）

    [XmlAttribute("q_diamond")]
    public Int32 qDiamond;

    [XmlAttribute("q_describe")]
    public Int32 qDescribe;

    [XmlAttribute("q_xhxianzhicishu")]
    public Int32 qGetRewardTimes;

    [XmlAttribute("q_showaward")]
    public string qShowaward;//奖励预览显示

    [XmlAttribute("q_award")]
    public string qAward;//奖励

    /// <summary>
    /// These three counters have no XML attribute, so XmlSerializer treats them as child elements
    /// rather than q_ attributes; ClearReward sets all three back to 0.
    /// </summary>
    public Int32 UseTimes;
    public Int32 isGetReward;
    public Int32 ReGetRewards;

    [XmlIgnore]
    public Dictionary<Int32, string> EquipmentUseLight = new Dictionary<int, string>();

    [XmlIgnore]
    //奖励预览显示
    public List<List<RewardData>> ShowSpecialRewardList = new List<List<RewardData>>();

    /// <summary>
    /// Filled by Deserialize only when type is 12 or 22, keyed by level, with the reward list for
    /// each level.
    /// </summary>
    [XmlIgnore]//单次充值
    //key为Lv
    public Dictionary<Int32, List<RewardData>> ShowNormalRewardByLvList = new Dictionary<int, List<RewardData>>();
    /// <summary>
    /// Gets the same keys as ShowNormalRewardByLvList, and Deserialize and ClearReward both set
    /// every value to 0.
    /// </summary>
    [XmlIgnore]
    //key为Lv,是否已领取过
    public Dictionary<Int32, Int32> ShowNormalRewardByLvListCanGet = new Dictionary<int, int>();

    /// <summary>
    /// Filled by Deserialize for every type other than 12 and 22; GetUseTime reads it by position.
    /// </summary>
    [XmlIgnore]//连续充值
    public List<List<RewardData>> ShowNormalRewardList = new List<List<RewardData>>();

    //解析后的活动时间
    public List<ActivityOpenCloseTime> OpenCloseTime = new List<ActivityOpenCloseTime>();

    //解析后的活动总时间
    public List<ActivityOpenCloseTime> OpenCloseTimeTotal = new List<ActivityOpenCloseTime>();

    /// <summary>
    /// Call after the serializer has set the attributes. It fills the time lists first, then the
    /// preview rewards, then the normal rewards, and each step replaces its target list or
    /// dictionary.
    /// </summary>
    public void Deserialize()
    {
        SetOpenCloseTime();

        SetShowSpecialRewardList();

        SetShowNormalRewardList();
    }

    /// <summary>
    /// Keeps every level key in ShowNormalRewardByLvListCanGet and only sets its flag to 0, so the
    /// reward layout from Deserialize stays in place.
    /// </summary>
    public void ClearReward()
    {
        UseTimes = 0;
        isGetReward = 0;
        ReGetRewards = 0;

        if (ShowNormalRewardByLvListCanGet.Count > 0)
        {
            // The keys are copied first so the dictionary is never written to while its Keys
            // collection is being enumerated.
            List<Int32> keyList = new List<Int32>();
            foreach (Int32 key in ShowNormalRewardByLvListCanGet.Keys)
            {
                keyList.Add(key);
            }

            for (Int32 index = 0; index < keyList.Count ; ++index)
            {
                ShowNormalRewardByLvListCanGet[keyList[index]] = 0;
            }
        }

    }

    /// <summary>
    /// 设置开启时间
    /// </summary>
    private void SetOpenCloseTime()
    {
        // Only strings longer than three characters are parsed. For example, "" or "0" leaves
        // OpenCloseTime as the empty list from its initializer.
        if (!String.IsNullOrEmpty(qTime) && 3 < qTime.Length)
        {
            OpenCloseTime = Helper.Instance.MaRegOpenCloseTime(qTime);
        }

        if (!String.IsNullOrEmpty(qTimeTotal) && 3 < qTimeTotal.Length)
        {
            OpenCloseTimeTotal = Helper.Instance.MaRegOpenCloseTime(qTimeTotal);
        }
    }

    /// <summary>
    /// 设置特殊显示奖励列表
    /// </summary>
    private void SetShowSpecialRewardList()
    {
        if (!String.IsNullOrEmpty(qTime))
        {
            // The parsed qShowaward groups replace any earlier list instead of being appended to
            // it.
            ShowSpecialRewardList = Helper.Instance.StringToIntReward(qShowaward);
        }
    }

    /// <summary>
    /// 设置正常奖励列表
    /// </summary>
    private void SetShowNormalRewardList()
    {
        if (!String.IsNullOrEmpty(qTime) && !String.IsNullOrEmpty(qTime))
        {
            // Types 12 and 22, the single-payment kind in the inline comment, get rewards keyed by
            // level plus a claim flag for each level; every other type gets an ordered list of
            // reward groups.
            if (type == 12 || type == 22) //单笔
            {
                ShowNormalRewardByLvList = Helper.Instance.StringToIntRewardByLv(qAward);

                foreach (Int32 key in ShowNormalRewardByLvList.Keys)
                {
                    // Both branches store 0. The ContainsKey split keeps Add from throwing when a
                    // key is left over from an earlier Deserialize call. Keys that are missing
                    // from the new parse stay in the dictionary.
                    if (!ShowNormalRewardByLvListCanGet.ContainsKey(key))
                    {
                        ShowNormalRewardByLvListCanGet.Add(key, 0); //单笔奖励默认为不可领取状态
                    }
                    else
                    {
                        ShowNormalRewardByLvListCanGet[key] = 0; //单笔奖励默认为不可领取状态
                    }
                }
            }
            else
            {
                ShowNormalRewardList = Helper.Instance.StringToIntReward(qAward);
            }
        }
    }

    /// <summary>
    /// 一次充值所需要的钻石/仙币
    /// </summary>
    public Int32 GetUseTime(Int32 times)
    {
        // times is a zero-based index into the reward groups, and the result is the rewardNum of
        // the first entry in that group. With two groups, times 1 reads the second group and times
        // 2 returns 0; an empty group also returns 0. For types 12 and 22 the list keeps its empty
        // initial value after Deserialize, so the result is 0.
        if (times < ShowNormalRewardList.Count && 0 < ShowNormalRewardList[times].Count)
        {
            return ShowNormalRewardList[times][0].rewardNum;
        }

        return 0;
    }
}

//n 巅峰排行榜
//******************************************
[XmlRoot("q_peakednessexpManager")]
public class PeakednessexpManager
{
    [XmlElement("q_peakednessexp")]
    public List<peakednessexp> PeakednessexpList = new List<peakednessexp>();
}
[XmlRoot("q_peakednessexp")]
public class peakednessexp
{
    [XmlAttribute("q_id")]
    public Int32 level;

    /// <summary>
    /// q_number is read as Int64, so values above the Int32 range load without failing.
    /// </summary>
    [XmlAttribute("q_number")]
    public Int64 number;

    [XmlAttribute("q_count")]
    public Int32 Score;
}
//***************************************

//n 巅峰排行榜属性表
//***************************************
[XmlRoot("q_peakednessManager")]
public class PeakedAbiltyManager
{
    [XmlElement("q_peakedness")]
    public List<PeakedAbiltyItem> PeakednessexpList = new List<PeakedAbiltyItem>();
}

/// <summary>
/// 巅峰排行属性表中的Item
/// property=作用ID|作用值|损失的巅峰（随机数范围(乱数效果)）|主属性展示|友方群体显示类型|敌方群体显示类型=
/// </summary>
[XmlRoot("q_peakedness")]
public class PeakedAbiltyItem
{
    [XmlAttribute("q_id")]
    public int level;//0~15
    [XmlAttribute("q_property")]
    public string property;

    /// <summary>
    /// Int32 为作用id对应
    /// List of List
    /// [i][0]:作用概率(EG:50%)
    /// [i][1]:作用概率上限(EG:70%)
    /// [i][2]:作用值 (EG:-188)
    /// [i][3]:随机数（乱数效果）下限(EG:5000)
    /// [i][4]:随机数（乱数效果）上限(EG：10000)
    /// [i][5]:主属性展示
    /// [i][6]:友方群体显示类型
    /// [i][7]:敌方群体显示类型
    /// </summary>
    [XmlIgnore]
    public Dictionary<Int32, List<List<Int32>>> PropertyList = new Dictionary<int, List<List<int>>>();

	
	/// <summary>
	/// Hands the raw property string and the existing dictionary to Helper, which fills the
	/// dictionary in place. The dictionary is not cleared first, so a second call passes one that
	/// is already filled.
	/// </summary>
	public void SetPropertyList()
	{
      Helper.Instance.GstStringIntTable(property, PropertyList);
	}
}
//***************************************

//n 月卡商品购买配置
//***************************************
[XmlRoot("q_gpurchaseManager")]
public class GPurchaseManager
{
    [XmlElement("q_gpurchase")]
    public List<Gpurchase> GpurchaseList = new List<Gpurchase>();
}
[XmlRoot("q_gpurchase")]
public class Gpurchase
{
    [XmlAttribute("q_id")]
    public Int32 Id;
    [XmlAttribute("q_type")]
    public Int32 Type;

    [XmlAttribute("q_goods")]
    public Int32 Goodindex;

    [XmlAttribute("q_goodsnumber")]
    public Int32 Goodsnumber;

    [XmlAttribute("q_rmb")]
    public Int32 Rmb;//需求num（根据type类型替换）

    [XmlAttribute("q_pricenumber")]
    public Int32 Pricenumber;//门槛num（根据type类型替换）

    [XmlAttribute("q_price")]
    public string Price;//原价

    /// <summary>
    /// truePrice, curTimes and totalTimes have no XML attribute, so the serializer treats them as
    /// child elements; curTimes is the server-supplied count noted beside it.
    /// </summary>
    public RewardData truePrice;

    public Int32 curTimes; //当前可以购买次数(服务器提供)

    public Int32 totalTimes;//总共可购买次数

    [XmlAttribute("q_number")]
    public Int32 qTimes;

    [XmlAttribute("q_headcount")]
    public string Headcount;//对应tip

    /// <summary>
    /// XmlIgnore keeps this dictionary out of loading, and nothing in this class fills it.
    /// </summary>
    [XmlIgnore]
    public Dictionary<Int32, List<RewardData>> RewardItemList = new Dictionary<Int32, List<RewardData>>();
}
//***************************************

//***************************************
[XmlRoot("Sheet1Manager")]
public class AuctionTypeManager
{
    /// <summary>
    /// The root and element names here are Sheet1Manager and Sheet1 rather than q_ names, so the
    /// XML file must use those names.
    /// </summary>
    [XmlElement("Sheet1")]
    public List<AuctionType> AuctionTypeList = new List<AuctionType>();
}
[XmlRoot("Sheet1")]
public class AuctionType
{
    [XmlAttribute("q_id")]
    public Int32 ID;

    [XmlAttribute("q_bianhao")]
    public Int32 BigType;

    [XmlAttribute("q_name")]
    public string BigTypeName;

    [XmlAttribute("q_namexiao")]
    public Int32 SmallType;

    [XmlAttribute("q_namemiaos")]
    public string SmallTypeName;
}
//***************************************

//***************************************
[XmlRoot("q_intensifyactivateManager")]
public class FullStrengthManager
{
    [XmlElement("q_intensifyactivate")]
    public List<FullStrengthItem> FullStrengthList = new List<FullStrengthItem>();
}
[XmlRoot("q_intensifyactivate")]
public class FullStrengthItem
{
    [XmlAttribute("q_id")]
    public Int32 ID;

    [XmlAttribute("q_level")]
    public Int32 level;

    [XmlAttribute("q_desc")]
    public string Desc;

    /// <summary>
    /// Excluded from XML; nothing in this class fills it, so it stays an empty list until outside
    /// code adds to it.
    /// </summary>
    [XmlIgnore]
    public List<Int32> DescByopp = new List<Int32>(); 
}
//***************************************

//n 节日重置
//***************************************
public class FestivalItem
{
    /// <summary>
    /// The four backing fields are only reached through the matching public properties below.
    /// </summary>
    private Int32 m_id;
    private Int32 m_type;
    private string m_goodsDemand;
    private string m_goodsAfter;

    /// <summary>
    /// Leaves the id and type at 0 and both goods strings null, so an object created this way is
    /// filled through the setters.
    /// </summary>
    public FestivalItem()
    {
    }

    /// <summary>
    /// Sets all four fields at once; the strings are stored as given and are not checked or parsed.
    /// </summary>
    public FestivalItem(Int32 _id, Int32 _type, string _goodsDemand, string _goodsAfter)
    {
        m_id = _id;
        m_type = _type;
        m_goodsDemand = _goodsDemand;
        m_goodsAfter = _goodsAfter;
    }

    public Int32 Id
    {
        get
        {
            return m_id;
        }
        set
        {
            m_id = value;
        }
    }

    public Int32 Type
    {
        get
        {
            return m_type;
        }
        set
        {
            m_type = value;
        }
    }

    public string GoodsDemand
    {
        get
        {
            return m_goodsDemand;
        }
        set
        {
            m_goodsDemand = value;
        }
    }

    public string GoodsAfter
    {
        get
        {
            return m_goodsAfter;
        }
        set
        {
            m_goodsAfter = value;
        }
    }
}
//***************************************

//n 战斗过程延迟
//***************************************
public class DelayEffectList
{
    /// <summary>
    /// A bare index and delay pair with no logic; nothing here validates or orders the delay
    /// values.
    /// </summary>
    public Int32 index;
    public float delayTime;
}
//***************************************
