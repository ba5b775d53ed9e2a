/*
 * Describes one goods record, which XmlSerializer reads from a q_goods element: its attributes map
 * onto properties, and each q_addon child becomes an AddonInfo in addInfo. Lookups by add-on kind
 * go through additionIndex, a dictionary the serializer skips, so it must be assigned before
 * GetAddValue, GetAddValue2, GetAddValue3, GetAddMin, GetAddon or GetAttackValue run. GetAddInfo
 * instead scans addInfo by raw int type. AddonInfo carries the numbers for each add-on, and
 * AddonProperty is a separate value pair of two ints.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;



[XmlRoot("q_goods")]
public class GoodsData 
{
    [XmlAttribute("q_taozhuang")]
    public int SuitId;        //套装
    /// <summary>
    /// Marked XmlIgnore, so deserialization leaves it null; each keyed lookup below dereferences it
    /// and throws a NullReferenceException until it is assigned. As a dictionary it holds at most
    /// one AddonInfo per EGOODS_ADDON_PRO.
    /// </summary>
    [XmlIgnore]
    public Dictionary<EGOODS_ADDON_PRO, AddonInfo> additionIndex;
    /// <summary>
    /// Initialized so a record with no q_addon children still has an empty list; the serializer
    /// appends one entry per q_addon element in document order, duplicates included.
    /// </summary>
    [XmlElement("q_addon")]
    public List<AddonInfo> addInfo = new List<AddonInfo>();
    

    #region 属性
    private string goodsname;
    [XmlAttribute("q_name1")]
    public string GoodsName
    {
        get { return this.goodsname; }
        set { this.goodsname = value; }
    }
    private int goodsindex;
    [XmlAttribute("q_id")]
    public int GoodIndex
    {
        get { return this.goodsindex; }
        set { this.goodsindex = value; }
    }
    private int textname;
    [XmlAttribute("q_displayname")]
    public int TextName
    {
        get { return this.textname; }
        set { this.textname = value; }
    }
    private int type;
    [XmlAttribute("q_type")]
    public int Type
    {
        // Returns the first decimal digit of the stored q_type minus one, so q_type 305 gives "3",
        // then 3, then 2. A stored 0 returns -1. A negative value yields "-", which TryParse
        // rejects, leaving id at 0, so it also returns -1. Substring cannot fail here because an
        // int's text always has at least one character.
        get
        {
            string str = this.type.ToString();
            int id = 0;
            str = str.Substring(0, 1);
            int.TryParse(str, out id);
            return id - 1;
        }
        set { this.type = value; }
    }
    private int usetype;
    [XmlAttribute("q_UseType")]
    public int UseType
    {
        get { return this.usetype; }
        set { this.usetype = value; }
    }
    private string iconname;
    [XmlAttribute("q_icon")]
    public string IconName
    {
        get { return this.iconname; }
        set { this.iconname = value; }
    }
    private int modelidMale;
    [XmlAttribute("q_ModelidMale")]
    public int ModelidMale
    {
        get { return this.modelidMale; }
        set { this.modelidMale = value; }
    }
    private int modelid;
    [XmlAttribute("q_Modelid")]
    public int Modelid
    {
        get { return this.modelid; }
        set { this.modelid = value; }
    }
    private int modelidFemale;
    [XmlAttribute("q_ModelidFemale")]
    public int ModelidFemale
    {
        get { return this.modelidFemale; }
        set { this.modelidFemale = value; }
    }
    private int dropmodelid;
    [XmlAttribute("q_DropModelid")]
    public int DropModelid
    {
        get { return this.dropmodelid; }
        set { this.dropmodelid = value; }
    }
    private int descid;
    [XmlAttribute("q_describe")]
    public int DescID
    {
        get { return this.descid; }
        set { this.descid = value; }
    }
    private int from;
    [XmlAttribute("q_From")]
    public int From
    {
        get { return this.from; }
        set { this.from = value; }
    }
    private int maxnum;
    [XmlAttribute("q_max")]
    public int MaxNum
    {
        get { return this.maxnum; }
        set { this.maxnum = value; }
    }
    private int goodlevel;
    [XmlAttribute("q_Goodlevel")]
    public int GoodLevel
    {
        get { return this.goodlevel; }
        set { this.goodlevel = value; }
    }
    /// <summary>
    /// Byte-typed attributes such as q_level and q_job accept only 0 to 255; a larger or negative
    /// number in the XML makes deserialization throw.
    /// </summary>
    private byte levellimit;
    [XmlAttribute("q_level")]
    public byte LevelLimit
    {
        get { return this.levellimit; }
        set { this.levellimit = value; }
    }
    private byte occlimit;
    /// <summary>
    /// GetAttackValue passes this value to GoodsManager as its occ argument.
    /// </summary>
    [XmlAttribute("q_job")]
    public byte OccLimit
    {
        get { return this.occlimit; }
        set { this.occlimit = value; }
    }
    private int canshow;
    [XmlAttribute("q_canshow")]
    public int CanShow
    {
        get { return this.canshow; }
        set { this.canshow = value; }
    }
    private int canmagc;
    [XmlAttribute("q_canmagc")]
    public int CanMagc
    {
        get { return this.canmagc; }
        set { this.canmagc = value; }
    }
    private int magccostmoney;
    [XmlAttribute("q_magccostmoney")]
    public int MagcCostMoney
    {
        get { return this.magccostmoney; }
        set { this.magccostmoney = value; }
    }
    private int magccoststuff;
    [XmlAttribute("q_magccoststuff")]
    public int MagcCostStuff
    {
        get { return this.magccoststuff; }
        set { this.magccoststuff = value; }
    }
    private int bselfshowlight;
    [XmlAttribute("q_bselfshowlight")]
    public int BSelfShowLight
    {
        get { return this.bselfshowlight; }
        set { this.bselfshowlight = value; }
    }

    string q_dropeffectname;
    [XmlAttribute("q_dropeffectname")]
    public string DropEffectIDName
    {
        get { return this.q_dropeffectname; }
        set { this.q_dropeffectname = value; }
    }
    private byte sexlimit;
    [XmlAttribute("q_sex")]
    public byte SexLimit
    {
        get { return this.sexlimit; }
        set { this.sexlimit = value; }
    }
    private byte quality;
    [XmlAttribute("q_quality")]
    public byte Quality
    {
        get { return this.quality; }
        set { this.quality = value; }
    }
    private byte resolve;
    [XmlAttribute("q_resolve")]
    public byte Resolve
    {
        get { return this.resolve; }
        set { this.resolve = value; }
    }
    private int price;
    [XmlAttribute("q_sell_price")]
    public int Price
    {
        get { return this.price; }
        set { this.price = value; }
    }
    private byte equiptype;
    [XmlAttribute("q_Equiptype")]
    public byte EquipType
    {
        get { return this.equiptype; }
        set { this.equiptype = value; }
    }
    private byte q_strengthen;
    [XmlAttribute("q_strengthen")]
    public byte Canstrengthen
    {
        get { return this.q_strengthen; }
        set { this.q_strengthen = value; }
    }
    private int inlaycost;
    [XmlAttribute("q_InlayCost")]
    public int InlayCost
    {
        get { return this.inlaycost; }
        set { this.inlaycost = value; }
    }
    private int removecost;
    [XmlAttribute("q_UnInlayGold")]
    public int RemoveCost
    {
        get { return this.removecost; }
        set { this.removecost = value; }
    }
    private int composecost;
    [XmlAttribute("q_ComposeGold")]
    public int ComposeCost
    {
        get { return this.composecost; }
        set { this.composecost = value; }
    }
    private int transformcost;
    [XmlAttribute("q_TransformGold")]
    public int TransformCost
    {
        get { return this.transformcost; }
        set { this.transformcost = value; }
    }
    private int nextlevelid;
    [XmlAttribute("q_UpLevelID")]
    public int NextLevelID
    {
        get { return this.nextlevelid; }
        set { this.nextlevelid = value; }
    }
    private int cdtime;
    [XmlAttribute("q_cdshijian")]
    public int CDTime
    {
        get { return this.cdtime; }
        set { this.cdtime = value; }
    }
    private int cdtype;
    [XmlAttribute("q_leixingshijian")]
    public int CDType
    {
        get { return this.cdtype; }
        set { this.cdtype = value; }
    }
    private int uplevelcost;
    [XmlAttribute("q_UpLevelGold")]
    public int UpLevelCost
    {
        get { return this.uplevelcost; }
        set { this.uplevelcost = value; }
    }
    private int stonetype;
    [XmlAttribute("q_StoneType")]
    public int StoneType
    {
        get { return this.stonetype; }
        set { this.stonetype = value; }
    }
    private int batch;
    [XmlAttribute("q_whether_batch")]
    public int Batch
    {
        get { return this.batch; }
        set { this.batch = value; }
    }
    private byte bmake;
    [XmlAttribute("q_bMake")]
    public byte bMake
    {
        get { return this.bmake; }
        set { this.bmake = value; }
    }
    private byte blorder;
    [XmlAttribute("q_bLorder")]
    public byte bLorder
    {
        get { return this.blorder; }
        set { this.blorder = value; }
    }
    private byte bInlay;
    [XmlAttribute("q_bNotInlay")]
    public byte bNotInlay
    {
        get { return this.bInlay; }
        set { this.bInlay = value; }
    }
    private byte bcompose;
    [XmlAttribute("q_compound")]
    public byte BCompose
    {
        get { return this.bcompose; }
        set { this.bcompose = value; }
    }
    private int MakeGoodsIndex;
    [XmlAttribute("q_MakeGoodsIndex")]
    public int MakeIndex
    {
        get { return this.MakeGoodsIndex; }
        set { this.MakeGoodsIndex = value; }
    }
    private int MakeGoodsIndex2;
    [XmlAttribute("q_MakeGoodsIndex2")]
    public int MakeIndex2
    {
        get { return this.MakeGoodsIndex2; }
        set { this.MakeGoodsIndex2 = value; }
    }
    private int m_usemax;
    [XmlAttribute("q_plmax")]
    public int UseMax
    {
        get { return this.m_usemax; }
        set { this.m_usemax = value; }
    }

    /// <summary>
    /// Returns value1 of the add-on stored for this kind, or 0 when none is stored, so a missing
    /// add-on and a stored zero look the same; GetAddon tells them apart by returning null.
    /// </summary>
    public int GetAddValue(EGOODS_ADDON_PRO type)
    {
        if (additionIndex.ContainsKey(type))
        {
            return additionIndex[type].value1;
        }
        return 0;
    }
    /// <summary>
    /// Same lookup as GetAddValue, but reads value2 instead of value1.
    /// </summary>
    public int GetAddValue2(EGOODS_ADDON_PRO type)
    {
        if (additionIndex.ContainsKey(type))
        {
            return additionIndex[type].value2;
        }
        return 0;
    }
    /// <summary>
    /// Same lookup again, reading value3.
    /// </summary>
    public int GetAddValue3(EGOODS_ADDON_PRO type)
    {
        if (additionIndex.ContainsKey(type))
        {
            return additionIndex[type].value3;
        }
        return 0;
    }

    /// <summary>
    /// Same lookup, reading the min field, which comes from the q_minvalue attribute.
    /// </summary>
    public int GetAddMin(EGOODS_ADDON_PRO type)
    {
        if (additionIndex.ContainsKey(type))
        {
            return additionIndex[type].min;
        }
        return 0;
    }

    /// <summary>
    /// Returns the whole AddonInfo held in the dictionary, or null when this kind is absent.
    /// </summary>
    public AddonInfo GetAddon(EGOODS_ADDON_PRO type)
    {
        if (additionIndex.ContainsKey(type))
        {
            return additionIndex[type];
        }
        return null;
    }

    /// <summary>
    /// Sums GoodsManager's attack contribution for every entry in additionIndex, passing OccLimit
    /// as occ, then rounds up. For example, contributions of 2.3 and 1.4 total 3.7 and return 4. An
    /// empty dictionary returns 0.
    /// </summary>
    public int GetAttackValue()
    {
        int occ = 0;
        occ = OccLimit;
        float value = 0;
        foreach (var current in additionIndex.Values)
        {
            value += GoodsManager.Instance.GetAddonAtckValue(current, occ);
        }

        return Mathf.CeilToInt(value);
       
    }

    /// <summary>
    /// Scans addInfo linearly instead of using additionIndex, so it works before the dictionary is
    /// built and keys on the raw int type. The first matching entry wins. When nothing matches, it
    /// logs through Helper.LogError and returns null, so callers must check the result.
    /// </summary>
    public AddonInfo GetAddInfo(int type)
    {
        for (var i = 0; i < addInfo.Count; i++)
        {
            if (addInfo[i].type == type)
            {
                return addInfo[i];
            }
        }
        Helper.LogError("Can not Find this type " + type);
        return null;
    }
    #endregion
}


/// <summary>
/// Holds one q_addon element's numbers, read from its attributes; type, which GetAddInfo compares
/// against, comes from the q_tyep attribute.
/// </summary>
[XmlRoot("q_addon")]
public class AddonInfo {
        [XmlAttribute("q_tyep")]
        public int type;
        [XmlAttribute("q_hide")]
        public byte hide;
        [XmlAttribute("q_flog")]
        public int flog;
        [XmlAttribute("q_value1")]
        public int value1;
        [XmlAttribute("q_value2")]
        public int value2;
        [XmlAttribute("q_value3")]
        public int value3;
        [XmlAttribute("q_minvalue")]
        public int min;
        [XmlAttribute("q_maxvalue")]
        public int max;

        /// <summary>
        /// Has no XML attribute mapping, so XmlSerializer treats this public field as a child
        /// element named nRandMaxVal, not as an attribute of q_addon.
        /// </summary>
        public int nRandMaxVal;

    }

/// <summary>
/// Plain pair of ints set together through the constructor; as a struct, it is copied on
/// assignment.
/// </summary>
public struct AddonProperty
{
    public int value1;
    public int value2;

    public AddonProperty(int v1, int v2)
    {
        value1 = v1;
        value2 = v2;
    }
}
