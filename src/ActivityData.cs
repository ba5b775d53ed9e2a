/*
 * Holds the activity record read from q_activity elements, plus small helper types for rewards and
 * time windows. ActivityData maps XML attributes onto properties. RewardIcons is ignored by the
 * serializer and is keyed by occupation. GetReardData and GerAllRewardNum read RewardIcons through
 * the main player's byOccupation on each call. RewardData pairs an item ID with a count,
 * ActivityOpenCloseTime pairs two ActivityTimer values, and ActivityTimer keeps its date and time
 * parts as plain integers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("q_activity")]
public class ActivityData
{
    private int activeID;

    private int zoneID;

    private int activeName;

    private string activeIcon;

    private int activeType;

    private int q_thermap;

    private int activeZoneType;

    private int activeLv;

    private int instruction;

    private int openTimeDesc;

    private string openTime;

    private string reward;

    private int findzy;

    private int activityCiShu;

    private int canjionMax;

    private int jionNum;

    private int maxNum;

    private int freeNum;

    private string useCost;

    private int pathFind;

    /// <summary>
    /// XmlSerializer skips this field; each key is an occupation value holding that occupation's
    /// reward list, and the helpers below find nothing until it is filled.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, List<RewardData>> RewardIcons = new Dictionary<int, List<RewardData>>();

    /// <summary>
    /// This list has no XmlIgnore or XmlAttribute, so XmlSerializer reads and writes it as a child
    /// element named OpenCloseTime, not as an attribute.
    /// </summary>
    public List<ActivityOpenCloseTime> OpenCloseTime = new List<ActivityOpenCloseTime>();

    [XmlAttribute("q_id")]
    public int ActiveID
    {
        get
        {
            return activeID;
        }

        set
        {
            activeID = value;
        }
    }

    [XmlAttribute("q_zones")]
    public int ZoneID
    {
        get
        {
            return zoneID;
        }

        set
        {
            zoneID = value;
        }
    }

    [XmlAttribute("q_name")]
    public int ActiveName
    {
        get
        {
            return activeName;
        }

        set
        {
            activeName = value;
        }
    }

    [XmlAttribute("q_icon")]
    public string ActiveIcon
    {
        get
        {
            return activeIcon;
        }

        set
        {
            activeIcon = value;
        }
    }

    [XmlAttribute("q_activityType")]
    public int ActiveType
    {
        get
        {
            return activeType;
        }

        set
        {
            activeType = value;
        }
    }

    /// <summary>
    /// The property keeps the attribute's spelling, while its backing field is q_thermap.
    /// </summary>
    [XmlAttribute("q_Themap")]
    public int q_Themap 
    {
        get
        {
           return q_thermap;
        }
        set
        {
            q_thermap=value;
        }
    }

    [XmlAttribute("q_transcriptType")]
    public int ActiveZoneType
    {
        get
        {
            return activeZoneType;
        }

        set
        {
            activeZoneType = value;
        }
    }

    [XmlAttribute("q_Lv")]
    public int ActiveLv
    {
        get
        {
            return activeLv;
        }

        set
        {
            activeLv = value;
        }
    }

    [XmlAttribute("q_instructions")]
    public int Instruction
    {
        get
        {
            return instruction;
        }

        set
        {
            instruction = value;
        }
    }

    [XmlAttribute("q_timedesc")]
    public int OpenTimeDesc
    {
        get
        {
            return openTimeDesc;
        }

        set
        {
            openTimeDesc = value;
        }
    }

    /// <summary>
    /// Keeps the q_time text unparsed; this class does not turn it into OpenCloseTime entries.
    /// </summary>
    [XmlAttribute("q_time")]
    public string OpenTime
    {
        get
        {
            return openTime;
        }

        set
        {
            openTime = value;
        }
    }

    /// <summary>
    /// Raw reward text; RewardIcons is not derived from it here.
    /// </summary>
    [XmlAttribute("q_reward")]
    public string Reward
    {
        get
        {
            return reward;
        }

        set
        {
            reward = value;
        }
    }

    [XmlAttribute("q_findzy")]
    public int Findzy
    {
        get
        {
            return findzy;
        }

        set
        {
            findzy = value;
        }
    }

    [XmlAttribute("q_activitycishu")]
    public int ActivityCiShu
    {
        get
        {
            return activityCiShu;
        }

        set
        {
            activityCiShu = value;
        }
    }

    [XmlAttribute("q_jionMax")]
    public int CanJionMax
    {
        get
        {
            return canjionMax;
        }

        set
        {
            canjionMax = value;
        }
    }

    /// <summary>
    /// With no XmlAttribute, XmlSerializer maps JionNum to a child element of the same name; MaxNum
    /// below is handled the same way.
    /// </summary>
    public int JionNum
    {
        get
        {
            return jionNum;
        }

        set
        {
            jionNum = value;
        }
    }

    public int MaxNum
    {
        get
        {
            return maxNum;
        }

        set
        {
            maxNum = value;
        }
    }

    [XmlAttribute("q_freenum")]
    public int FreeNum
    {
        get
        {
            return freeNum;
        }

        set
        {
            freeNum = value;
        }
    }

    [XmlAttribute("q_cost")]
    public string UseCost
    {
        get
        {
            return useCost;
        }

        set
        {
            useCost = value;
        }
    }

    [XmlAttribute("q_pathfinding")]
    public int PathFind
    {
        get
        {
            return pathFind;
        }
        set
        {
            pathFind = value;
        }
    }

    /// <summary>
    /// 根据当前职业和序号获取奖励数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public RewardData GetReardData(int index)
    {
        // A present key still needs index below that list's Count, e.g. index 3 on a three-item
        // list makes the indexer throw.
        if (RewardIcons.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardIcons[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation][index];
        }
        else
        {
            Helper.LogError.Invoke("没有找到:" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation + ":" + index);
            // After logging, callers get a new RewardData whose rewardModelId and rewardNum are
            // both 0.
            return new RewardData { };
        }
    }

    public int GerAllRewardNum()
    {
        if (RewardIcons.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardIcons[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation].Count;
        }
        else
        {
            // Logs how many occupations the dictionary holds, not which occupation was missing.
            Helper.LogError.Invoke("数量不够:" + RewardIcons.Count);
            return 0;
        }
    }
}

/// <summary>
/// 奖励
/// </summary>
public class RewardData
{
    /// <summary>
    /// 物品ID
    /// </summary>
    public int rewardModelId;

    /// <summary>
    /// 物品数量
    /// </summary>
    public int rewardNum;

    /// <summary>
    /// Ignores this instance's fields and returns whatever Helper's GetAddionString gives for the
    /// id passed in.
    /// </summary>
    public string backname(int id)
    {
        return MySingleton<Helper>.Instance.GetAddionString(id);
    }
}

public class RewardSuccess
{
    /// <summary>
    /// 物品ID
    /// </summary>
    public int rewardId;

    /// <summary>
    /// 是否激活
    /// </summary>
    public bool IsActive;
}

/// <summary>
/// Both timers are created up front, so OpenTime and CloseTime are never null and start with every
/// field at 0.
/// </summary>
public class ActivityOpenCloseTime
{
    public ActivityTimer OpenTime = new ActivityTimer();
    public ActivityTimer CloseTime = new ActivityTimer();
}

/// <summary>
/// Stores year, month, day, week, hour and minute as plain ints with no range checks, so Month 13
/// is stored exactly as given.
/// </summary>
public class ActivityTimer
{
    private int year;
    private int month;
    private int day;
    private int week;
    private int hour;
    private int min;

    public int Year
    {
        get
        {
            return year;
        }

        set
        {
            year = value;
        }
    }

    public int Month
    {
        get
        {
            return month;
        }

        set
        {
            month = value;
        }
    }

    public int Day
    {
        get
        {
            return day;
        }

        set
        {
            day = value;
        }
    }

    public int Week
    {
        get
        {
            return week;
        }

        set
        {
            week = value;
        }
    }

    public int Hour
    {
        get
        {
            return hour;
        }

        set
        {
            hour = value;
        }
    }

    public int Min
    {
        get
        {
            return min;
        }

        set
        {
            min = value;
        }
    }
}
