/*
 * Holds the data classes that XmlSerializer fills from the game's XML config tables: strengthen
 * modes, random tips, titles, transfers, VIP levels, bounties, battles, login and online welfare
 * rewards, boss displays and dungeons. Most tables pair a manager class, whose root element holds
 * a list of row elements, with a row class whose properties map to XML attributes. Some setters
 * also parse packed strings into lists while deserialization runs. This happens in
 * StrengthenInfo.Mode, VipInfo.RewardGoods, VipInfo.Rivilege and WarInfoItem.RewardGoods, so those
 * lists are ready as soon as loading ends. The welfare and dungeon rows pick their reward list by
 * the main player's occupation from the PlayerManager singleton.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// 我要变强配置表。
[System.Xml.Serialization.XmlRootAttribute("q_strengthen", IsNullable=false)]
public class StrengthenInfo
{
	/// <summary>
	/// Backing field for q_icon; StrengthenInfo maps one q_strengthen element and has no manager
	/// list class of its own.
	/// </summary>
	private string iconName;
	/// <summary>
	/// 图标资源名
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_icon")]
	public string IconName
	{
	    get { return this.iconName; }
	    set { this.iconName = value; }
	}
	/// <summary>
	/// Read from q_typename and stored as an int, not as display text.
	/// </summary>
	private int typeNameId;
	/// <summary>
	/// 类型名称ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_typename")]
	public int TypeNameID
	{
	    get { return this.typeNameId; }
	    set { this.typeNameId = value; }
	}
	private string mode;
	/// <summary>
	/// 玩法数据
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_mode")]
	public string Mode
	{
	    get { return this.mode; }
	    set
        {
            // The raw string is stored before parsing, so the Mode getter returns the attribute
            // text even if parsing below fails.
            this.mode = value;
            // Parsing runs inside the setter, so strengThenModeInfos is rebuilt whenever
            // XmlSerializer or any caller assigns Mode, and no separate initialization call is
            // needed.
            SetModeInfo(this.mode);
        }
	}

    //玩法数据
    public List<StrengThenModeInfo> strengThenModeInfos;

    /// <summary>
    /// Rebuilds strengThenModeInfos from a packed string whose entries are separated by ';'. Each
    /// entry holds three comma-separated ints in the order modeId, descId, mapId. For example
    /// "1,100,2001;2,101,2002" yields two entries, the first with modeId 1, descId 100 and mapId
    /// 2001.
    /// </summary>
    public void SetModeInfo(string mode)
    {
        // A new list replaces the old one before any check, so a repeat call discards earlier
        // entries and the value "0" leaves an empty list rather than null.
        strengThenModeInfos = new List<StrengThenModeInfo>();

        // Only the exact text "0" marks a row without mode data; anything else, including an empty
        // string, goes on to parsing.
        if (mode == "0")
        {
            return;
        }

        try
        {
            // A trailing ';' produces an empty last segment, which fails int.Parse and lands in
            // the catch block.
            string[] modes = mode.Split(';');
            foreach (var md in modes)
            {
                // An entry with fewer than three comma parts makes data[1] or data[2] throw
                // IndexOutOfRangeException; parts after the third are ignored.
                string[] data = md.Split(',');
                StrengThenModeInfo info = new StrengThenModeInfo();
                info.modeId = int.Parse(data[0]);
                info.descId = int.Parse(data[1]);
                info.mapId = int.Parse(data[2]);
                // An entry is added only after all three fields parse, so a bad segment is never
                // half-added.
                strengThenModeInfos.Add(info);
            }
        }
        catch (Exception e)
        {
            // Any failure stops the loop here, including a null mode or a non-numeric field.
            // Entries parsed before the bad one stay in the list, later ones are dropped, and the
            // raw string is logged with the exception.
            Debug.LogError("读取我要变强出错:" + e + "Value:" + mode);
        }
    }
}

// 随机提示消息表。
[System.Xml.Serialization.XmlRootAttribute("tipmessage", IsNullable=false)]
public class TipMessageConfig
{
	/// <summary>
	/// 消息列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("tip")]
	public List<TipItem> TipList=new List<TipItem>();
}

// 随机提示消息表。
[System.Xml.Serialization.XmlRootAttribute("tip", IsNullable=false)]
public class TipItem
{
	/// <summary>
	/// Stores the level bounds and the message index exactly as read from levelStart, levelEnd and
	/// tipIndex; no checks are applied.
	/// </summary>
	private int levelstart;
	/// <summary>
	/// 起始等级
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("levelStart")]
	public int LevelStart
	{
	    get { return this.levelstart; }
	    set { this.levelstart = value; }
	}
	private int levelend;
	/// <summary>
	/// 结束等级
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("levelEnd")]
	public int LevelEnd
	{
	    get { return this.levelend; }
	    set { this.levelend = value; }
	}
	private int tipindex;
	/// <summary>
	/// 随机消息索引
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("tipIndex")]
	public int TipIndex
	{
	    get { return this.tipindex; }
	    set { this.tipindex = value; }
	}
}

// 称号配置表。
[System.Xml.Serialization.XmlRootAttribute("q_titleManager", IsNullable=false)]
public class TittleConfig
{
	/// <summary>
	/// 称号列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_title")]
	public List<TittleInfo> tittleInfoList=new List<TittleInfo>();
}

// 称号配置表。
[System.Xml.Serialization.XmlRootAttribute("q_title", IsNullable=false)]
public class TittleInfo
{
	/// <summary>
	/// One title row; name, description and property-description are read as ints, not text.
	/// </summary>
	private int tittleID;
	/// <summary>
	/// 称号ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_id")]
	public int TittleID
	{
	    get { return this.tittleID; }
	    set { this.tittleID = value; }
	}
	private int tittleName;
	/// <summary>
	/// 称号名称
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_name")]
	public int TittleName
	{
	    get { return this.tittleName; }
	    set { this.tittleName = value; }
	}
	private int describe;
	/// <summary>
	/// 称号描述
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_describe")]
	public int Describe
	{
	    get { return this.describe; }
	    set { this.describe = value; }
	}
	private int desproperty;
	/// <summary>
	/// 属性描述
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_desproperty")]
	public int Desproperty
	{
	    get { return this.desproperty; }
	    set { this.desproperty = value; }
	}
	private string icon;
	/// <summary>
	/// 称号icon
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_icon")]
	public string Icon
	{
	    get { return this.icon; }
	    set { this.icon = value; }
	}
	/// <summary>
	/// The colour channels are kept as separate floats and are combined only in GetTitleColor.
	/// </summary>
	private float color_r;
	/// <summary>
	/// color_r
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("color_r")]
	public float Color_R
	{
	    get { return this.color_r; }
	    set { this.color_r = value; }
	}
	private float color_g;
	/// <summary>
	/// color_g
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("color_g")]
	public float Color_G
	{
	    get { return this.color_g; }
	    set { this.color_g = value; }
	}
	private float color_b;
	/// <summary>
	/// color_b
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("color_b")]
	public float Color_B
	{
	    get { return this.color_b; }
	    set { this.color_b = value; }
	}
    /// <summary>
    /// Builds a Unity Color from the three stored channels, and the three-argument constructor sets
    /// alpha to 1. Unity colours use components in 0..1, so a table value such as 255 is passed
    /// through unscaled.
    /// </summary>
    public Color GetTitleColor()
    {
        return new Color(this.Color_R, this.Color_G, this.Color_B);
    }

	/// <summary>
	/// Title type from q_type, stored as read.
	/// </summary>
	private int type;
	/// <summary>
	/// 称号类型
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_type")]
	public int Type
	{
	    get { return this.type; }
	    set { this.type = value; }
	}
}

// 传送配置表。
[System.Xml.Serialization.XmlRootAttribute("q_transferManager", IsNullable=false)]
public class TransferConfig
{
	/// <summary>
	/// 传送类型列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_transfer")]
	public List<TransfInfo> transfInfoList=new List<TransfInfo>();
}

// 传送配置表。
[System.Xml.Serialization.XmlRootAttribute("q_transfer", IsNullable=false)]
public class TransfInfo
{
	/// <summary>
	/// One transfer row keyed by q_tran_id; ZoneName holds the int read from q_name, not the name
	/// text.
	/// </summary>
	private int tranid;
	/// <summary>
	/// 传送ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_tran_id")]
	public int TranID
	{
	    get { return this.tranid; }
	    set { this.tranid = value; }
	}
	private int tranType;
	/// <summary>
	/// 传送类型
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_tran_type")]
	public int TranType
	{
	    get { return this.tranType; }
	    set { this.tranType = value; }
	}
	private int tran_to_map;
	/// <summary>
	/// 传送目标地图
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_tran_to_map")]
	public int TranToMap
	{
	    get { return this.tran_to_map; }
	    set { this.tran_to_map = value; }
	}
	private int zoneName;
	/// <summary>
	/// 地图名字
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_name")]
	public int ZoneName
	{
	    get { return this.zoneName; }
	    set { this.zoneName = value; }
	}
	private int traneffectid;
	/// <summary>
	/// 传送特效Id
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_tran_effectID")]
	public int TranEffectID
	{
	    get { return this.traneffectid; }
	    set { this.traneffectid = value; }
	}
}

// Vip配置表。
[System.Xml.Serialization.XmlRootAttribute("q_VipConfigerManager", IsNullable=false)]
public class VipConfiger
{
	/// <summary>
	/// Each q_VipConfiger child element becomes one VipInfo, in document order.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_VipConfiger")]
	public List<VipInfo> VipList=new List<VipInfo>();
}

// Vip配置表。
[System.Xml.Serialization.XmlRootAttribute("q_VipConfiger", IsNullable=false)]
public class VipInfo
{
	/// <summary>
	/// Row index from q_index; VipLevel is a separate attribute.
	/// </summary>
	private int index;
	/// <summary>
	/// 索引
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_index")]
	public int Index
	{
	    get { return this.index; }
	    set { this.index = value; }
	}
	private int viplevel;
	/// <summary>
	/// viplevel
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_viplevel")]
	public int VipLevel
	{
	    get { return this.viplevel; }
	    set { this.viplevel = value; }
	}
	/// <summary>
	/// Total recharge amount from q_needcost, as the summary says, kept as an int.
	/// </summary>
	private int needcost;
	/// <summary>
	/// 达到等级需要充值总额
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_needcost")]
	public int NeedCost
	{
	    get { return this.needcost; }
	    set { this.needcost = value; }
	}
	/// <summary>
	/// Raw reward text; the setter also parses it into RewardGoodsList.
	/// </summary>
	private string rewardgoods;
	/// <summary>
	/// 等级奖励
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_rewardgoods", DataType="normalizedString")]
	public string RewardGoods
	{
	    get { return this.rewardgoods; }
	    set { 
            // The raw text is kept whether or not parsing succeeds.
            this.rewardgoods = value;
            // Null or empty text leaves RewardGoodsList untouched. Every non-empty assignment
            // appends and the list is not cleared, so setting RewardGoods twice leaves the entries
            // of both strings.
            if(!string.IsNullOrEmpty(rewardgoods))
            {
                // Entries are separated by ','; empty entries produced by doubled or trailing
                // commas are skipped by the next check.
                string[] dataList = rewardgoods.Split(',');
                for (int i = 0; i < dataList.Length; i++)
                {
                    if(!string.IsNullOrEmpty(dataList[i]))
                    {
                        string[] data;
                        // Each entry is a goods index and a count joined by '=', or by '_' when no
                        // '=' is present. For "1001=5,1002_3" this gives (1001, 5) and (1002, 3).
                        if(dataList[i].Contains("="))
                        {
                            data = dataList[i].Split('=');
                        }
                        else
                        {
                            data = dataList[i].Split('_');
                        }

                        // An entry with fewer than two parts is skipped without a log; a third
                        // part and beyond are ignored.
                        if(data.Length >= 2)
                        {
                            VipRewardGoods info = new VipRewardGoods();
                            // TryParse writes straight into the new object's fields. The object is
                            // added only when both fields parse, so a failed entry is dropped and
                            // logged.
                            if (int.TryParse(data[0], out info.GoodsIndex))
                            {
                                if(int.TryParse(data[1],out info.Num))
                                {
                                    RewardGoodsList.Add(info);
                                }
                                else
                                {
                                    // The log shows the viplevel field as it stands at this
                                    // moment, which is 0 if VipLevel has not been assigned before
                                    // RewardGoods.
                                    Helper.LogError("VIP 表配置错误 " + this.viplevel);
                                }
                            }
                            else
                            {
                                Helper.LogError("VIP 表配置错误 " +  this.viplevel);
                            }
                        }
                    }
                }
            }
        }
	}

    /// <summary>
    /// Initialized here so the RewardGoods setter can append to it during deserialization.
    /// </summary>
    public List<VipRewardGoods> RewardGoodsList = new List<VipRewardGoods>();
	/// <summary>
	/// Raw privilege text from q_rivilegen; the setter also parses it into RiviegeList.
	/// </summary>
	private string rivilege;
	/// <summary>
	/// 特权
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_rivilegen", DataType="normalizedString")]
	public string Rivilege
	{
	    get { return this.rivilege; }
	    set
	    {
	        this.rivilege = value;
            // This follows the same append-only rule as RewardGoods: null or empty adds nothing,
            // and a second assignment adds to the entries already present.
            if (!string.IsNullOrEmpty(rivilege))
            {
                string[] dataList = rivilege.Split(',');
                for (int i = 0; i < dataList.Length; i++)
                {
                    if (!string.IsNullOrEmpty(dataList[i]))
                    {
                        // Privilege entries use only '_' and have three parts: an int type, a
                        // float value and an int description string ID. For example "2_0.5_3001"
                        // becomes _Type 2, _Value 0.5 and DescStrID 3001.
                        string[] data = dataList[i].Split('_');
                        // An entry with fewer than three parts is skipped silently; extra parts
                        // are ignored.
                        if (data.Length >= 3)
                        {
                            VipRiviege info = new VipRiviege();
                            if (int.TryParse(data[0], out info._Type))
                            {
                                // float.TryParse without a culture argument uses the current
                                // culture, so whether "0.5" parses depends on its decimal
                                // separator.
                                if (float.TryParse(data[1], out info._Value))
                                {
                                    // The entry is added only after all three fields parse, and
                                    // each failing field writes the same message with viplevel.
                                    if(int.TryParse(data[2], out info.DescStrID))
                                    {
                                        RiviegeList.Add(info);
                                    }
                                    else
                                    {
                                        Helper.LogError("VIP 表配置错误 " + this.viplevel);
                                    }
                                }
                                else
                                {
                                    Helper.LogError("VIP 表配置错误 " + this.viplevel);
                                }
                            }
                            else
                            {
                                Helper.LogError("VIP 表配置错误 " + this.viplevel);
                            }
                        }
                    }
                }
            }
	    }
	}

    /// <summary>
    /// Filled by the Rivilege setter and initialized here so appending works during
    /// deserialization.
    /// </summary>
    public List<VipRiviege> RiviegeList = new List<VipRiviege>();
}

/// <summary>
/// One reward pair parsed from VipInfo.RewardGoods: a goods index and an amount.
/// </summary>
public class VipRewardGoods
{
    public int GoodsIndex;
    public int Num;
}

/// <summary>
/// One privilege parsed from VipInfo.Rivilege; the members are plain fields so the TryParse calls
/// can write them as out arguments.
/// </summary>
public class VipRiviege
{
    public int _Type;

    public float _Value;

    public int DescStrID;
}

// 悬赏任务配置表。
[System.Xml.Serialization.XmlRootAttribute("q_bountyManager", IsNullable=false)]
public class WantedConfig
{
	/// <summary>
	/// 奖励列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_bounty")]
	public WantedInfo wantedInfo=new WantedInfo();
}

// 悬赏任务配置表。
[System.Xml.Serialization.XmlRootAttribute("q_bounty", IsNullable=false)]
public class WantedInfo
{
	/// <summary>
	/// One bounty row. WantedConfig holds a single WantedInfo under q_bounty rather than a list.
	/// </summary>
	private int id;
	/// <summary>
	/// id
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_id")]
	public int ID
	{
	    get { return this.id; }
	    set { this.id = value; }
	}
	private int limitLv;
	/// <summary>
	/// 开启等级
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_pubLv")]
	public int LimitLv
	{
	    get { return this.limitLv; }
	    set { this.limitLv = value; }
	}
	private int frequency;
	/// <summary>
	/// 可连续次数
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_frequency")]
	public int Frequency
	{
	    get { return this.frequency; }
	    set { this.frequency = value; }
	}
	/// <summary>
	/// Item validity period from q_effectTime, stored as read without unit conversion.
	/// </summary>
	private int retaintime;
	/// <summary>
	/// 物品有效期
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_effectTime")]
	public int Retatintime
	{
	    get { return this.retaintime; }
	    set { this.retaintime = value; }
	}
    //含绑定的货币
	private string reward;
	/// <summary>
	/// 花费金钱
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_award")]
	public string Reward
	{
	    // Returns the raw q_award text; the lists at the end of the class are not derived from it
	    // in this class.
	    get { return this.reward; }
	    set { this.reward = value; }
	}
    //不含绑定的货币
    private string reward2;
    /// <summary>
    /// 花费金钱
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("q_award2")]
    public string Reward2
    {
        get { return this.reward2; }
        set { this.reward2 = value; }
    }
	/// <summary>
	/// Description text ID from q_explain.
	/// </summary>
	private int descID;
	/// <summary>
	/// 花费金钱描述
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_explain")]
	public int DescID
	{
	    get { return this.descID; }
	    set { this.descID = value; }
	}
	/// <summary>
	/// 获取金币
	/// </summary>
	public List<WantedMoneyInfo> wantedmoneyList=new List<WantedMoneyInfo>();
	/// <summary>
	/// 获取钻石
	/// </summary>
	public List<WantedMoneyInfo> wanteddiamondList=new List<WantedMoneyInfo>();
}

/// <summary>
/// Goods ID, amount and description ID for one entry of WantedInfo's money or diamond lists.
/// </summary>
public class WantedMoneyInfo
{
    public int goodid;
    public int goodnum;
    public int descid;
}

// 战场副本配置表。
[System.Xml.Serialization.XmlRootAttribute("q_battleManager", IsNullable=false)]
public class WarConfiger
{
	/// <summary>
	/// 战场副本列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_battle")]
	public List<WarInfoItem> WarList=new List<WarInfoItem>();
}

// 战场副本配置表。
[System.Xml.Serialization.XmlRootAttribute("q_battle", IsNullable=false)]
public class WarInfoItem
{
	/// <summary>
	/// The q_id attribute is exposed as RoomeID; q_dresstype below is a separate int attribute.
	/// </summary>
	private int q_id;
	/// <summary>
	/// 场次ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_id")]
	public int RoomeID
	{
	    get { return this.q_id; }
	    set { this.q_id = value; }
	}
    private int q_dresstype;
	/// <summary>
	/// 场次ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_dresstype")]
	public int Dresstype
	{
	    get { return this.q_dresstype; }
	    set { this.q_dresstype = value; }
	}
    /// <summary>
    /// Opening time kept as raw text; it is not parsed here.
    /// </summary>
    private string opentime;
	/// <summary>
	/// 开启时间
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_open_time")]
	public string OpenTime
	{
	    get { return this.opentime; }
	    set { this.opentime = value; }
	}
	/// <summary>
	/// MinLevel and MaxLevel are the inclusive bounds that bInLimit checks.
	/// </summary>
	private int minlevel;
	/// <summary>
	/// 最低级
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_min_lv")]
	public int MinLevel
	{
	    get { return this.minlevel; }
	    set { this.minlevel = value; }
	}
	private int maxlevel;
	/// <summary>
	/// 最高级
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_max_lv")]
	public int MaxLevel
	{
	    get { return this.maxlevel; }
	    set { this.maxlevel = value; }
	}
	private int group;
	/// <summary>
	/// 属于那个区组
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_group")]
	public int GroupID
	{
	    get { return this.group; }
	    set { this.group = value; }
	}
	/// <summary>
	/// Maximum invite count from q_max_num.
	/// </summary>
	private int jionnum;
	/// <summary>
	/// 最大邀请数
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_max_num")]
	public int JionNum
	{
	    get { return this.jionnum; }
	    set { this.jionnum = value; }
	}
	private int modeltype;
	/// <summary>
	/// 玩法类型
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_model")]
	public int ModelType
	{
	    get { return this.modeltype; }
	    set { this.modeltype = value; }
	}
	private int descid;
	/// <summary>
	/// 描述ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_descid")]
	public int DescID
	{
	    get { return this.descid; }
	    set { this.descid = value; }
	}
	private int nameid;
	/// <summary>
	/// 场次名字
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("nameid")]
	public int NameID
	{
	    get { return this.nameid; }
	    set { this.nameid = value; }
	}
	/// <summary>
	/// Open flag stored as an int, exactly as read from bopen.
	/// </summary>
	private int bopen;
	/// <summary>
	/// 是否打开
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("bopen")]
	public int BOpen
	{
	    get { return this.bopen; }
	    set { this.bopen = value; }
	}
	private string rewardgoods;
	/// <summary>
	/// 奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_reward")]
	public string RewardGoods
	{
	    get { return this.rewardgoods; }
	    // Setting the raw reward text also rebuilds RewardList through the Helper singleton,
	    // replacing the previous dictionary.
	    set { this.rewardgoods = value;
            // The returned dictionary is used as-is and keyed by the same int that GetRewardInfo
            // receives as occ.
            RewardList = MySingleton<Helper>.Instance.StringToIntListAtReward(value);
	    }
	}
    /// <summary>
    /// XmlIgnore keeps the serializer from mapping this derived dictionary, so its only source is
    /// the RewardGoods setter.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute]
    public Dictionary<int, List<RewardData>> RewardList = new Dictionary<int, List<RewardData>>();
    /// <summary>
    /// Returns the reward list for occupation occ. For a missing key it returns a new empty list on
    /// each call rather than null, and adding to that list does not change RewardList.
    /// </summary>
    public List<RewardData> GetRewardInfo(int occ)
    {
        if (RewardList.ContainsKey(occ))
        {
            return RewardList[occ];
        }
        return new List<RewardData>();
    }

    /// <summary>
    /// Icon resource name from iconname.
    /// </summary>
    private string iconname;

    [System.Xml.Serialization.XmlAttributeAttribute("iconname")]
    public string IconName
    {
        get { return this.iconname; }
        set { this.iconname = value; }
    }

    //是否在等级内
    public bool bInLimit(int level)
    {
        // Both bounds are inclusive. With MinLevel 10 and MaxLevel 20, levels 10 and 20 pass while
        // 9 and 21 fail. If MinLevel exceeds MaxLevel, no level passes.
        if (level >= MinLevel && level<=MaxLevel)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Has no fields or methods.
/// </summary>
public class WelfaresConfig
{
}

//-------------------------每日登录---------------------------------------------
[System.Xml.Serialization.XmlRootAttribute("q_loginManager", IsNullable=false)]
public class WelfareLoginConfig
{
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_login")]
    public List<WelfareSevenReward> welfareLoginRewardList = new List<WelfareSevenReward>();
}

/// <summary>
/// One daily login reward row: q_id gives the day and q_goodsid the raw reward text.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("q_login", IsNullable=false)]
public class WelfareSevenReward
{
	private int dayID;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_id")]
	public int DayID
	{
	    get { return this.dayID; }
	    set { this.dayID = value; }
	}
	/// <summary>
	/// DayReward only stores the string; RewardGoodsNum is not derived from it in this class.
	/// </summary>
	private string dayReward;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_goodsid")]
	public string DayReward
	{
	    get { return this.dayReward; }
	    set { this.dayReward = value; }
    }

    /// <summary>
    /// Rewards keyed by occupation. XmlIgnore keeps the dictionary out of the XML, so it starts
    /// empty and the XML load does not fill it.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute]
    public Dictionary<int, List<RewardData>> RewardGoodsNum = new Dictionary<int, List<RewardData>>();
    /// <summary>
    /// Looks up the main player from PlayerManager on every call and uses its byOccupation to pick
    /// a list, then returns that list's entry at index. index must lie in 0..GerAllRewardNum()-1,
    /// or the List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public RewardData GetReardData(int index)
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation][index];
        }
        else
        {
            // A missing occupation is logged with the index and answered with a new default
            // RewardData instead of an exception.
            Helper.LogError("没有找到:" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation + ":" + index);
            return new RewardData();
        }

    }
    /// <summary>
    /// Returns the reward count for the main player's occupation. When that occupation has no list
    /// it logs and returns 0, and the log shows how many occupations the dictionary holds.
    /// </summary>
    public int GerAllRewardNum()
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation].Count;
        }
        else
        {
            Helper.LogError("数量不够:" + RewardGoodsNum.Count);
            return 0;
        }

    }
}

//-------------------------累计登录---------------------------------------------
[System.Xml.Serialization.XmlRootAttribute("q_addupManager", IsNullable=false)]
public class WelfareThirtyConfig
{
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_addup")]
    public List<ThirtyReward> thirtyRewardList = new List<ThirtyReward>();
}

/// <summary>
/// Same layout and lookups as WelfareSevenReward, for q_addup elements of the accumulated login
/// table.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("q_addup", IsNullable=false)]
public class ThirtyReward
{
	private int dayID;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_id")]
	public int DayID
	{
	    get { return this.dayID; }
	    set { this.dayID = value; }
	}
	private string dayReward;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_goodsid")]
	public string DayReward
	{
	    get { return this.dayReward; }
	    set { this.dayReward = value; }
    }

    /// <summary>
    /// Occupation-keyed rewards, ignored by the serializer and empty after loading.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute]
    public Dictionary<int, List<RewardData>> RewardGoodsNum = new Dictionary<int, List<RewardData>>();
    /// <summary>
    /// Selects the list by the main player's occupation; index must be within that list's count or
    /// the indexer throws.
    /// </summary>
    public RewardData GetReardData(int index)
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation][index];
        }
        else
        {
            Helper.LogError("没有找到:" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation + ":" + index);
            return new RewardData();
        }

    }
    /// <summary>
    /// Returns 0 and logs the dictionary size when the main player's occupation has no entry.
    /// </summary>
    public int GerAllRewardNum()
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation].Count;
        }
        else
        {
            Helper.LogError("数量不够:" + RewardGoodsNum.Count);
            return 0;
        }

    }
}

//-------------------------在线奖励---------------------------------------------

[System.Xml.Serialization.XmlRootAttribute("q_onlineManager", IsNullable=false)]
public class WelfareOnlineConfig
{
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_online")]
    public List<OnlineReward> onlineRewardList = new List<OnlineReward>();
}

/// <summary>
/// Online reward row with the same occupation-keyed reward lookups as WelfareSevenReward.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("q_online", IsNullable=false)]
public class OnlineReward
{
	private int dayID;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_id")]
	public int DayID
	{
	    get { return this.dayID; }
	    set { this.dayID = value; }
	}
	/// <summary>
	/// q_timems and q_time are two separate int attributes, both stored without conversion.
	/// </summary>
	private int dayTimeDesc;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_timems")]
	public int DayTimeDesc
	{
	    get { return this.dayTimeDesc; }
	    set { this.dayTimeDesc = value; }
	}
	private int dayTime;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_time")]
	public int DayTime
	{
	    get { return this.dayTime; }
	    set { this.dayTime = value; }
	}
	private string dayReward;
	/// <summary>
	/// 每一天奖励物品
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_goodsid")]
	public string DayReward
	{
	    get { return this.dayReward; }
	    set { this.dayReward = value; }
    }

    /// <summary>
    /// Not filled from DayReward or by the XML load; it starts empty.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute]
    public Dictionary<int, List<RewardData>> RewardGoodsNum = new Dictionary<int, List<RewardData>>();
    /// <summary>
    /// Uses the same lookup rule as the other reward rows: the main player's occupation selects the
    /// list, and an out-of-range index throws.
    /// </summary>
    public RewardData GetReardData(int index)
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation][index];
        }
        else
        {
            Helper.LogError("没有找到:" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation + ":" + index);
            return new RewardData();
        }

    }
    /// <summary>
    /// Returns the list count for the current occupation, or 0 with a log when there is none.
    /// </summary>
    public int GerAllRewardNum()
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation].Count;
        }
        else
        {
            Helper.LogError("数量不够:" + RewardGoodsNum.Count);
            return 0;
        }

    }
}

// Boss展示配置表。
[System.Xml.Serialization.XmlRootAttribute("ZoneBossInfo", IsNullable=false)]
public class ZoneBossConfig
{
	/// <summary>
	/// 地图BOSS信息
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("MapBossInfo")]
	public List<MapBossInfo> MapBossList=new List<MapBossInfo>();
}

// Boss展示配置表。
[System.Xml.Serialization.XmlRootAttribute("MapBossInfo", IsNullable=false)]
public class MapBossInfo
{
	/// <summary>
	/// One map's boss display data. BossList holds nested BossItem elements, each with its own
	/// nested BossSkillItem list, so the whole tree loads in one deserialization.
	/// </summary>
	private int mapid;
	/// <summary>
	/// 地图ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("mapid")]
	public int MapID
	{
	    get { return this.mapid; }
	    set { this.mapid = value; }
	}
	private int mapnameid;
	/// <summary>
	/// 描述ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("mapnameid")]
	public int MapNameID
	{
	    get { return this.mapnameid; }
	    set { this.mapnameid = value; }
	}
	private int mapdescid;
	/// <summary>
	/// 介绍ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("mapdescid")]
	public int MapDescID
	{
	    get { return this.mapdescid; }
	    set { this.mapdescid = value; }
	}
	/// <summary>
	/// BOSS列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("BossItem")]
	public List<BossItem> BossList=new List<BossItem>();

}

// Boss展示配置表。
[System.Xml.Serialization.XmlRootAttribute("BossItem", IsNullable=false)]
public class BossItem
{
	/// <summary>
	/// Icon resource name for one boss, from iconname.
	/// </summary>
	private string iconname;
	/// <summary>
	/// 图标资源名
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("iconname")]
	public string IconName
	{
	    get { return this.iconname; }
	    set { this.iconname = value; }
	}
	private int nameid;
	/// <summary>
	/// 资源名string id
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("nameid")]
	public int NameID
	{
	    get { return this.nameid; }
	    set { this.nameid = value; }
	}
	/// <summary>
	/// BOSS技能列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("BossSkillItem")]
	public List<BossSkillItem> BossSkillItemList=new List<BossSkillItem>();
}

// Boss展示配置表。
[System.Xml.Serialization.XmlRootAttribute("BossSkillItem", IsNullable=false)]
public class BossSkillItem
{
	/// <summary>
	/// Skill icon name from iconname; SkillDescID is the description text ID.
	/// </summary>
	private string iconname;
	/// <summary>
	/// 图标
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("iconname")]
	public string IconName
	{
	    get { return this.iconname; }
	    set { this.iconname = value; }
	}
	private int skilldescid;
	/// <summary>
	/// 技能描述ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("skilldescid")]
	public int SkillDescID
	{
	    get { return this.skilldescid; }
	    set { this.skilldescid = value; }
	}
}

// 副本配置表。
[System.Xml.Serialization.XmlRootAttribute("q_zoneManager", IsNullable=false)]
public class ZoneConfig
{
	/// <summary>
	/// 副本列表
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("q_zone")]
	public List<ZoneInfo> zoneInfoList=new List<ZoneInfo>();
}

// 副本配置表。
[System.Xml.Serialization.XmlRootAttribute("q_zone", IsNullable=false)]
public class ZoneInfo
{
	/// <summary>
	/// One dungeon row. MapID is read as a string from q_mapid, unlike the int map IDs in other
	/// tables.
	/// </summary>
	private int zoneID;
	/// <summary>
	/// 副本ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_id")]
	public int ZoneID
	{
	    get { return this.zoneID; }
	    set { this.zoneID = value; }
	}
	private string mapID;
	/// <summary>
	/// 地图ID
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_mapid")]
	public string MapID
	{
	    get { return this.mapID; }
	    set { this.mapID = value; }
	}
	private int personmax;
	/// <summary>
	/// 人数上限
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_fbPerson")]
	public int PersonMax
	{
	    get { return this.personmax; }
	    set { this.personmax = value; }
	}
	/// <summary>
	/// 副本消费信息
	/// </summary>
    public CostConfig costConfig = new CostConfig();
	/// <summary>
	/// Cost keeps the raw q_cost text; the costConfig field above is not built from it in this
	/// class.
	/// </summary>
	private string cost;
	/// <summary>
	/// 进入副本需要消费
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_cost")]
	public string Cost
	{
	    get { return this.cost; }
	    set { this.cost = value; }
	}
	private int fightPower;
	/// <summary>
	/// 战力需求
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_fbfight")]
	public int FightPower
	{
	    get { return this.fightPower; }
	    set { this.fightPower = value; }
	}
	private int limitLv;
	/// <summary>
	/// 等级限制
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_fblv")]
	public int LimitLV
	{
	    get { return this.limitLv; }
	    set { this.limitLv = value; }
	}
	private int zonename;
	/// <summary>
	/// 副本名称
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_fbname")]
	public int ZoneName
	{
	    get { return this.zonename; }
	    set { this.zonename = value; }
	}
	private int zonetype;
	/// <summary>
	/// 副本类型
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_fbtype")]
	public int ZoneType
	{
	    get { return this.zonetype; }
	    set { this.zonetype = value; }
	}
	private int deffcultStar;
	/// <summary>
	/// 副本难度
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_fbdeffcultStar")]
	public int DeffcultStar
	{
	    get { return this.deffcultStar; }
	    set { this.deffcultStar = value; }
	}
	/// <summary>
	/// Drop list kept as raw text; RewardGoodsNum below is not derived from it here.
	/// </summary>
	private string rewardgood;
	/// <summary>
	/// 副本掉落
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_fbrewardgood")]
	public string RewardGood
	{
	    get { return this.rewardgood; }
	    set { this.rewardgood = value; }
    }

    /// <summary>
    /// Occupation-keyed drops, ignored by XmlSerializer and empty after loading.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute]
    public Dictionary<int, List<RewardData>> RewardGoodsNum = new Dictionary<int, List<RewardData>>();
    /// <summary>
    /// Uses the same rule as WelfareSevenReward.GetReardData: the main player's occupation selects
    /// the list, and index must be in range or the indexer throws.
    /// </summary>
    public RewardData GetReardData(int index)
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation][index];
        }
        else
        {
            Helper.LogError("没有找到:" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation + ":" + index);
            return new RewardData();
        }

    }
    /// <summary>
    /// Returns the drop count for the main player's occupation, or 0 with a log when that
    /// occupation has no list.
    /// </summary>
    public int GerAllRewardNum()
    {
        if (RewardGoodsNum.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation))
        {
            return RewardGoodsNum[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation].Count;
        }
        else
        {
            Helper.LogError("数量不够:" + RewardGoodsNum.Count);
            return 0;
        }

    }

	private string openTime;
	/// <summary>
	/// 副本开启时间
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_open_time")]
	public string OpenTime
	{
	    get { return this.openTime; }
	    set { this.openTime = value; }
	}
	/// <summary>
	/// Reset time kept as raw text; nothing here interprets its format.
	/// </summary>
	private string resetTime;
	/// <summary>
	/// 重置时间
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_reset_time")]
	public string ResetTime
	{
	    get { return this.resetTime; }
	    set { this.resetTime = value; }
	}
	private string zoneTexture;
	/// <summary>
	/// 副本贴图
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_thepicture")]
	public string ZoneTexture
	{
	    get { return this.zoneTexture; }
	    set { this.zoneTexture = value; }
	}
	private int desc;
	/// <summary>
	/// 副本描述
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_desc")]
	public int Desc
	{
	    get { return this.desc; }
	    set { this.desc = value; }
	}
	/// <summary>
	/// Amount consumed on entry, from q_consume.
	/// </summary>
	private int consume;
	/// <summary>
	/// 消耗力量值
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_consume")]
	public int Consume
	{
	    get { return this.consume; }
	    set { this.consume = value; }
	}
	/// <summary>
	/// Client-facing open flag, stored as an int rather than a bool.
	/// </summary>
	private int boffclient;
	/// <summary>
	/// 面向客户端是否开启
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("q_boffclient")]
	public int BOffClient
	{
	    get { return this.boffclient; }
	    set { this.boffclient = value; }
    }
}
