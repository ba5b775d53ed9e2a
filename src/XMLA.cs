/*
 * Declares the XML-mapped tables the program loads with XmlSerializer. Each manager class holds a
 * list bound to repeated child elements, and each row class maps XML attributes onto properties.
 * Some setters parse while the document loads, so the derived fields fill in along with the raw
 * value: the sweep cost splits into a type and an amount, reward strings become RewardData lists,
 * and 0/1 ints become bools. AssetsXml is the one stateful part, a list of AssetsData records with
 * a name-to-UpdateVersion cache that rebuilds itself and that the Set*Update methods clear after
 * they change entries. AssetsData records are compared by their Vesion timestamp, which SetVersion
 * writes in the invariant culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

//巨龙巢oo
[XmlRootAttribute("q_guildboss")]
public class Guildboss
{
    #region 参数
    /// <summary>
    /// Kept out of the XML. It is filled only by SetRewardIcons from the q_numbervalue text, keyed
    /// the way the helper's parse returns it.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, List<RewardData>> RewardIcons = new Dictionary<int, List<RewardData>>();

    private int bossid;
    private int q_quality;
    private string q_cost;
    private int q_describe;
    private string q_numbervalue;
    private int bossState;

    /// <summary>
    /// Starts empty. SetCost on it fills the gold, diamond and stamina amounts from a cost string.
    /// </summary>
    public CostConfig costConfig = new CostConfig();
    #endregion


    #region 声明
    /// <summary>
    /// XmlSerializer matches attribute names case-sensitively, so the element must spell q_BOSSid
    /// exactly.
    /// </summary>
    [XmlAttribute("q_BOSSid")]
    public int BossID
    {
        get { return bossid; }
        set { bossid = value; }
    }
    [XmlAttribute("q_quality")]
    public int Quality
    {
        get { return q_quality; }
        set { q_quality = value; }
    }
    [XmlAttribute("q_cost")]
    public string Cost
    {
        get { return q_cost; }
        set { q_cost = value; }
    }
    [XmlAttribute("q_describe")]
    public int Describe
    {
        get { return q_describe; }
        set { q_describe = value; }
    }
    [XmlAttribute("q_numbervalue")]
    public string Numbervalue
    {
        get { return q_numbervalue; }
        set { q_numbervalue = value; }
    }
    //0:战斗中，1：击杀了，2：可以击杀
    public int BossState
    {
        get { return bossState; }
        set { bossState = value; }
    }

    /// <summary>
    /// No setter triggers this, so it has to be called after the object is deserialized. On a null
    /// or empty Numbervalue the current dictionary stays in place; at first that is the empty one
    /// from the field initializer.
    /// </summary>
    public void SetRewardIcons()
    {
        if (Numbervalue != null && Numbervalue != string.Empty)
        {
            // The whole dictionary is replaced, so keys from an earlier call do not survive.
            RewardIcons = MySingleton<Helper>.Instance.StringToIntListAtReward(Numbervalue);
        }
    }
    #endregion
}


public class AlchemyConfig
{

}


//钻石配置oo
[XmlRootAttribute("q_getdiamondManager")]
public class AlchemyDiamond
{
    /// <summary>
    /// Each q_getdiamond child of the root becomes one PayDiamond, in document order.
    /// </summary>
    [XmlElementAttribute("q_getdiamond")]
    public List<PayDiamond> payDiamondList = new List<PayDiamond>();
}
[XmlRootAttribute("q_getdiamond")]
public class PayDiamond
{
    private int joinNum;
    private int payGem;

    /// <summary>
    /// Read from q_useNumber, not from an attribute named after the property.
    /// </summary>
    [XmlAttribute("q_useNumber")]
    public int JoinNum
    {
        get { return joinNum; }
        set { joinNum = value; }
    }
    [XmlAttribute("q_payGem")]
    public int PayGem
    {
        get { return payGem; }
        set { payGem = value; }
    }
}


//金币配置oo
[XmlRootAttribute("q_getmoneyManager")]
public class AlchemyMoney
{
    /// <summary>
    /// Each q_getmoney child becomes one GetMoney, in document order.
    /// </summary>
    [XmlElementAttribute("q_getmoney")]
    public List<GetMoney> getMoneyList = new List<GetMoney>();
}
[XmlRootAttribute("q_getmoney")]
public class GetMoney
{
    private int playerLevel;
    private int getMoney;

    /// <summary>
    /// PlayLevel reads q_level and GetMoneyValue reads q_value.
    /// </summary>
    [XmlAttribute("q_level")]
    public int PlayLevel
    {
        get { return playerLevel; }
        set { playerLevel = value; }
    }
    [XmlAttribute("q_value")]
    public int GetMoneyValue
    {
        get { return getMoney; }
        set { getMoney = value; }
    }
}


//AB包配置oo
[XmlRoot("Assets")]
public class AssetsXml
{
    /// <summary>
    /// SetUpdate stamps this string into the UpdateVersion of every record it writes.
    /// </summary>
    [XmlAttribute("BasicVersion")]
    public string BasicVersion;
    [XmlAttribute("BasicLevel")]
    public int BasicLevel;
    /// <summary>
    /// Every lookup below scans the list in order and stops at the first match, so with duplicate
    /// names only the first entry is read or changed.
    /// </summary>
    [XmlElement("Asset")]
    public List<AssetsData> AssetsList = new List<AssetsData>();

    // 用于临时存版本号，减少版本比较时的检索次数
    private Dictionary<string, string> vesions = new Dictionary<string, string>();

    /// <summary>
    /// Rebuilds whenever the cache size differs from the list size, so after a Clear the next read
    /// refills it from every asset's UpdateVersion. Entries are stored by name, so two assets with
    /// one name share a single slot; the sizes then stay unequal and the refill repeats on each
    /// read. A change that keeps the count the same and skips Clear leaves the cache as it was.
    /// </summary>
    private Dictionary<string, string> Vesions
    {
        get
        {
            if (vesions.Count != AssetsList.Count)
            {
                foreach (AssetsData data in AssetsList)
                {
                    vesions[data.Name] = data.UpdateVersion;
                }
            }
            return vesions;
        }
    }

    /// <summary>
    /// 得到某个文件的
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public string GetVesion(string name)
    {
        // Returns the cached UpdateVersion, not the Vesion timestamp. An unknown name gives
        // string.Empty.
        if (Vesions.ContainsKey(name))
        {
            return Vesions[name];
        }
        return string.Empty;
    }

    /// <summary>
    /// 这个方法的效率比较低，需要在数据读取完成之后进行，在游戏运行时尽量不要调用
    /// <summary>
    /// <param name="data"></param>
    public int UpdateAsset(AssetsData data)
    {
        // Returns 1 when a same-named entry has an older Vesion and takes over the new timestamp,
        // 2 when no entry has the name and data itself is appended, and 0 when the stored entry is
        // as new or newer. Example: stored Vesion at 10:00 and data at 11:00 gives 1; only Vesion
        // is copied, and Pos, Type and materials of the stored entry stay.
        bool isAdd = true;
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (AssetsList[i].Name == data.Name)
            {
                isAdd = false;
                // The < operator parses both timestamps with the invariant culture and returns
                // false if either record is null.
                if (AssetsList[i] < data)
                {
                    AssetsList[i].Vesion = data.Vesion;
                    return 1;
                }
                break;
            }
        }
        if (isAdd)
        {
            AssetsList.Add(data);
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// 得到数据
    /// </summary>
    /// <param name="file"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public AssetsData GetData(string _name, int _type)
    {
        // Both name and type must match. With no match it logs an error and returns null, so
        // callers need a null check.
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (_name == AssetsList[i].Name && _type == AssetsList[i].Type)
            {
                return AssetsList[i];
            }
        }
        Helper.LogError("Can not find assets data " + _name + "type " + _type);
        return null;
    }

    // 得到编号位置
    public int GetPos(string _name, int _type)
    {
        // A missing asset gives 0, the same value as an asset stored at position 0, and nothing is
        // logged.
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (_name == AssetsList[i].Name && _type == AssetsList[i].Type)
            {
                return AssetsList[i].Pos;
            }
        }
        return 0;
    }

    // 设置编号位置
    public void SetPos(string _name, int _type, int pos)
    {
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (_name == AssetsList[i].Name && _type == AssetsList[i].Type)
            {
                AssetsList[i].Pos = pos;
                return;
            }
        }

        // With no match, a new record with this name, type and pos is appended. Its Vesion is
        // stamped with the current time, UpdateVersion and materials stay null, and the error is
        // logged even though the record was added.
        AssetsData data = new AssetsData();
        data.Name = _name;
        data.Type = _type;
        data.Pos = pos;
        data.SetVersion(System.DateTime.Now);
        AssetsList.Add(data);
        Helper.LogError("Not Found this assets.");
    }

    /// <summary>
    /// 缓存是否含有这个资源
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool HasThisAsset(string _name)
    {
        // Matches on the name alone, whatever the type.
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (_name == AssetsList[i].Name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 给基础资源设置一个附加资源
    /// </summary>
    /// <param name="_name"></param>
    /// <param name="_type"></param>
    /// <param name="strMat"></param>
    public void SetMaterial(string _name, string strMat)
    {
        // Replaces the whole '#'-separated material string of the first asset with this name, in
        // the format GetNeedMaterials reads. A missing name only logs.
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (_name == AssetsList[i].Name)
            {
                AssetsList[i].strMaterials = strMat;
                return;
            }
        }
        Helper.LogError("Not Found this assets: " + _name);
    }

    /// <summary>
    /// 在保证自己最新的情况下，更新相关数据
    /// </summary>
    /// <param name="data"></param>
    public void SetUpdate(AssetsData data)
    {
        // Cleared first, so the next Vesions read rebuilds with the new UpdateVersion.
        vesions.Clear();
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (data.Name == AssetsList[i].Name)
            {
                AssetsList[i].Name = data.Name;
                AssetsList[i].Pos = data.Pos;
                AssetsList[i].strMaterials = data.strMaterials;
                AssetsList[i].Type = data.Type;
                // The stored entry gets this file's BasicVersion, not the UpdateVersion carried by
                // data. The other fields are copied from data.
                AssetsList[i].UpdateVersion = BasicVersion;
                AssetsList[i].Vesion = data.Vesion;
                return;
            }
        }

        // A new record is built instead of adding data, so later changes to data leave the list
        // unchanged.
        AssetsData asset = new AssetsData();
        asset.Name = data.Name;
        asset.Pos = data.Pos;
        asset.strMaterials = data.strMaterials;
        asset.Type = data.Type;
        asset.UpdateVersion = BasicVersion;
        asset.Vesion = data.Vesion;
        AssetsList.Add(asset);
    }

    /// <summary>
    /// 只针对UpdateList用
    /// </summary>
    /// <param name="data"></param>
    public void SetForUpdate(AssetsData data)
    {
        // Works like SetUpdate, except UpdateVersion is taken from data, so the entry keeps the
        // version of the list it came from.
        vesions.Clear();
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (data.Name == AssetsList[i].Name)
            {
                AssetsList[i].Name = data.Name;
                AssetsList[i].Pos = data.Pos;
                AssetsList[i].strMaterials = data.strMaterials;
                AssetsList[i].Type = data.Type;
                AssetsList[i].UpdateVersion = data.UpdateVersion;
                AssetsList[i].Vesion = data.Vesion;
                return;
            }
        }

        AssetsData asset = new AssetsData();
        asset.Name = data.Name;
        asset.Pos = data.Pos;
        asset.strMaterials = data.strMaterials;
        asset.Type = data.Type;
        asset.UpdateVersion = data.UpdateVersion;
        asset.Vesion = data.Vesion;
        AssetsList.Add(asset);
    }

    /// <summary>
    /// 只针对UpdateList用
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="upVersion"></param>
    public void SetForUpdate(string aname, string upVersion)
    {
        // Changes only the UpdateVersion of the first asset named aname. The cache is cleared even
        // when no asset matches.
        vesions.Clear();
        for (int i = 0; i < AssetsList.Count; ++i)
        {
            if (aname == AssetsList[i].Name)
            {
                AssetsList[i].UpdateVersion = upVersion;
                return;
            }
        }
        Helper.LogError("Not found this file: " + aname);
    }

}

[XmlRootAttribute("Asset")]
public class AssetsData
{
    /// <summary>
    /// Holds a BasicVersion string, set by SetUpdate or copied by SetForUpdate, and is what
    /// GetVesion returns. Vesion holds a timestamp instead.
    /// </summary>
    [XmlAttribute("UpdateVersion")]
    public string UpdateVersion;

    private string name;
    private string vesion;
    private int type;
    private int pos;

    [XmlAttribute("Materials")]
    public string strMaterials;

    public AssetsData()
    {
    }

    /// <summary>
    /// The enum is cast to byte before it is stored in the int Type. Vesion gets the creation time,
    /// so a new record compares as newer than records stamped earlier.
    /// </summary>
    public AssetsData(string name, AssetType type)
    {
        Name = name;
        Type = (byte)type;
        pos = 0;
        SetVersion(System.DateTime.Now);
    }

    #region 声明
    [XmlAttribute("Name")]
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    [XmlAttribute("Vesion")]
    public string Vesion
    {
        get { return vesion; }
        set { vesion = value; }

    }

    [XmlAttribute("Type")]
    public int Type
    {
        get { return type; }
        set { type = value; }
    }

    [XmlAttribute("Pos")]
    public int Pos
    {
        get { return pos; }
        set { pos = value; }
    }
    #endregion

    /// <summary>
    /// 获得一系列索引资源
    /// </summary>
    public List<NeedMaterials> GetNeedMaterials()
    {
        // Entries are split by '#', and each entry must split by '$' into exactly three fields: a
        // type tag, then tran, then mat. Example: "@2$arm$red#@1$head$blue" yields type 2 with
        // tran "arm" and mat "red", then type 1 with "head" and "blue". Empty entries and entries
        // without three fields are dropped. A tag other than "@1" or "@2" keeps NeedMaterials'
        // default type 1. A null or empty string gives an empty list, not null.
        List<NeedMaterials> list = new List<NeedMaterials>();
        if (!string.IsNullOrEmpty(strMaterials))
        {
            string[] temp = strMaterials.Split('#');
            for (int i = 0; i < temp.Length; ++i)
            {
                if (!string.IsNullOrEmpty(temp[i]))
                {
                    string[] v_temp = temp[i].Split('$');
                    if (v_temp.Length == 3)
                    {
                        NeedMaterials mat = new NeedMaterials();
                        if (v_temp[0] == "@1")
                        {
                            mat.type = 1;
                        }
                        else if (v_temp[0] == "@2")
                        {
                            mat.type = 2;
                        }
                        mat.tran = v_temp[1];
                        mat.mat = v_temp[2];
                        list.Add(mat);
                    }
                }
            }
        }
        return list;
    }

    public void SetVersion(System.DateTime date)
    {
        // Written and parsed back with the invariant culture, so a version reads the same on any device.
        Vesion = date.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 克隆资源，起到浅拷贝的作用,该操作跳过文件路径
    /// </summary>
    /// <param name="a"></param>
    public void Clone(AssetsData a)
    {
        // Copies all six stored values from a onto this record; the strings are shared, not
        // duplicated.
        Name = a.Name;
        Type = a.Type;
        strMaterials = a.strMaterials;
        Vesion = a.Vesion;
        UpdateVersion = a.UpdateVersion;
        pos = a.Pos;
    }

    public static bool operator >(AssetsData opeLeft, AssetsData opeRight)
    {
        if (opeLeft == null || opeRight == null)
        {
            return false;
        }
        // Both sides are parsed with the invariant culture. With a null operand both > and < return
        // false, so null is never older or newer than anything.
        return System.DateTime.Parse(opeLeft.Vesion, System.Globalization.CultureInfo.InvariantCulture) > System.DateTime.Parse(opeRight.Vesion, System.Globalization.CultureInfo.InvariantCulture);
    }

    public static bool operator <(AssetsData opeLeft, AssetsData opeRight)
    {
        // The null test is a reference comparison, because this class overloads only > and <. A
        // Vesion that DateTime.Parse cannot read throws FormatException.
        if (opeLeft == null || opeRight == null)
        {
            return false;
        }
        return System.DateTime.Parse(opeLeft.Vesion, System.Globalization.CultureInfo.InvariantCulture) < System.DateTime.Parse(opeRight.Vesion, System.Globalization.CultureInfo.InvariantCulture);
    }
}

/// <summary>
/// 资源的附加资源包
/// </summary>
public class NeedMaterials
{
    /// <summary>
    /// Defaults to 1, and GetNeedMaterials only ever sets 1 or 2.
    /// </summary>
    public byte type = 1;
    public string tran = string.Empty;
    public string mat = string.Empty;
}

//Boss出场表格oo
[XmlRootAttribute("BossMovieConfig")]
public class BossMovieConfig
{
    /// <summary>
    /// Each BossMoveInfo child becomes one entry, in document order.
    /// </summary>
    [XmlElementAttribute("BossMoveInfo")]
    public List<BossMoveInfo> BossmovieList = new List<BossMoveInfo>();
}
[XmlRootAttribute("BossMoveInfo")]
public class BossMoveInfo
{
    private int mapid;
    private int birtheffectid;
    private float birtheffectlasttime;
    private float effectdelaytime;
    private int acteffectid;
    private float acteffectlasttime;
    private int acteffectbond;
    private int monsterindex;
    private float destorydelytime;
    private float delaybirthtime;
    /// <summary>
    /// Set by the _BShock setter each time the bshock attribute is read.
    /// </summary>
    public bool bShock;
    private int _bshock;
    private float shockdelaytime;
    private int shockfrequency;
    private int shocklasttime;
    private string soundname;
    private int monseerspeakstrid;
    private float cameraposx;
    private float cameraposy;
    private float cameraposz;
    private float monsterposx;
    private float monsterposz;
    /// <summary>
    /// Set by the _CameraBMove setter each time the camerabmove attribute is read.
    /// </summary>
    public bool CameraBMove;
    private int _camerabmove;
    private float moveposx;
    private float moveposy;
    private float moveposz;
    private float movedelaytime;
    private float movelasttime;

    [XmlAttribute("mapid")]
    public int MapID
    {
        get { return mapid; }
        set { mapid = value; }
    }
    [XmlAttribute("birtheffectid")]
    public int BirthEffect
    {
        get { return birtheffectid; }
        set { birtheffectid = value; }
    }
    /// <summary>
    /// Bound to effectlasttime, not to a name with the birth prefix.
    /// </summary>
    [XmlAttribute("effectlasttime")]
    public float BirthEffectLastTime
    {
        get { return birtheffectlasttime; }
        set { birtheffectlasttime = value; }
    }
    [XmlAttribute("effectdelaytime")]
    public float EffectDelayTime
    {
        get { return effectdelaytime; }
        set { effectdelaytime = value; }
    }
    [XmlAttribute("acteffectid")]
    public int ActEffectID
    {
        get { return acteffectid; }
        set { acteffectid = value; }
    }
    [XmlAttribute("acteffectlasttime")]
    public float ActEffectLastTime
    {
        get { return acteffectlasttime; }
        set { acteffectlasttime = value; }
    }
    [XmlAttribute("acteffectbond")]
    public int ActEffectbond
    {
        get { return acteffectbond; }
        set { acteffectbond = value; }
    }
    [XmlAttribute("monsterindex")]
    public int MonsterIndex
    {
        get { return monsterindex; }
        set { monsterindex = value; }
    }
    [XmlAttribute("destorydelytime")]
    public float DestoryDelyTime
    {
        get { return destorydelytime; }
        set { destorydelytime = value; }
    }
    [XmlAttribute("delaybirthtime")]
    public float DelayBirthTime
    {
        get { return delaybirthtime; }
        set { delaybirthtime = value; }
    }
    [XmlAttribute("bshock")]
    public int _BShock
    {
        get { return _bshock; }
        set
        {
            _bshock = value;
            // Only the value 1 means true, and every other number gives false. The raw int is kept
            // and can be read back through this property.
            bShock = _bshock == 1 ? true : false;
        }
    }
    [XmlAttribute("shockdelaytime")]
    public float ShockDelayTime
    {
        get { return shockdelaytime; }
        set { shockdelaytime = value; }
    }
    [XmlAttribute("shockfrequency")]
    public int ShockFrequency
    {
        get { return shockfrequency; }
        set { shockfrequency = value; }
    }
    [XmlAttribute("shocklasttime")]
    public int ShockLastTime
    {
        get { return shocklasttime; }
        set { shocklasttime = value; }
    }
    [XmlAttribute("soundname")]
    public string SoundName
    {
        get { return soundname; }
        set { soundname = value; }
    }
    [XmlAttribute("monseerspeakstrid")]
    public int MonsterSpeakStrID
    {
        get { return monseerspeakstrid; }
        set { monseerspeakstrid = value; }
    }
    [XmlAttribute("cameraposx")]
    public float CameraPosx
    {
        get { return cameraposx; }
        set { cameraposx = value; }
    }
    [XmlAttribute("cameraposy")]
    public float CameraPosy
    {
        get { return cameraposy; }
        set { cameraposy = value; }
    }
    [XmlAttribute("cameraposz")]
    public float CameraPosz
    {
        get { return cameraposz; }
        set { cameraposz = value; }
    }
    [XmlAttribute("monsterposx")]
    public float MonsterPosx
    {
        get { return monsterposx; }
        set { monsterposx = value; }
    }
    [XmlAttribute("monsterposz")]
    public float MonsterPosz
    {
        get { return monsterposz; }
        set { monsterposz = value; }
    }
    [XmlAttribute("camerabmove")]
    public int _CameraBMove
    {
        get { return _camerabmove; }
        set
        {
            // Same rule as the shock flag: only 1 gives true, and the raw int stays readable
            // through the property.
            _camerabmove = value;
            CameraBMove = _camerabmove == 1 ? true : false;
        }
    }
    [XmlAttribute("moveposx")]
    public float MovePosx
    {
        get { return moveposx; }
        set { moveposx = value; }
    }
    [XmlAttribute("moveposy")]
    public float MovePosy
    {
        get { return moveposy; }
        set { moveposy = value; }
    }
    [XmlAttribute("moveposz")]
    public float MovePosz
    {
        get { return moveposz; }
        set { moveposz = value; }
    }
    [XmlAttribute("movedelaytime")]
    public float MoveDelayTime
    {
        get { return movedelaytime; }
        set { movedelaytime = value; }
    }
    [XmlAttribute("movelasttime")]
    public float MoveLastTime
    {
        get { return movelasttime; }
        set { movelasttime = value; }
    }
}


//扫荡表OO
[XmlRootAttribute("q_zone_towerManager")]
public class BrushTowerConfig
{
    /// <summary>
    /// Each q_zone_tower child becomes one BrushTowerItem, in document order.
    /// </summary>
    [XmlElementAttribute("q_zone_tower")]
    public List<BrushTowerItem> BrushList = new List<BrushTowerItem>();
}

[XmlRootAttribute("q_zone_tower")]
public class BrushTowerItem
{
    private int index;
    private string firstreword;
    private string commonreword;
    private int sweepnum;
    private string sweepcost;
    public string CostType;
    public string CostNum;
    /// <summary>
    /// Filled by the reward setters below, not read from an attribute of its own.
    /// </summary>
    public List<RewardData> FirstRewardData;
    public List<RewardData> CommonRewardData;
    private int sweeptime;
    private int powervale;
    private int descstrid;
    private string goldcost;
    private string gemcost;
    private int monsternum;

    [XmlAttribute("q_number")]
    public int Index {
        get { return index; }
        set { index = value; }
    }
    [XmlAttribute("q_award1")]
    public string FirstReword
    {
        get { return firstreword; }
        set
        {
            firstreword = value;
            // Parsing happens in the setter, so the list is ready as soon as q_award1 is read.
            // Only the list under key 1 of the helper's result is kept.
            FirstRewardData = MySingleton<Helper>.Instance.StringToIntListAtReward(firstreword)[1];
        }
    }
    [XmlAttribute("q_award2")]
    public string CommonReword
    {
        get { return commonreword; }
        set
        {
            commonreword = value;
            // Same as FirstReword: only the key-1 list parsed from q_award2 is kept.
            CommonRewardData = MySingleton<Helper>.Instance.StringToIntListAtReward(commonreword)[1];
        }
    }
    [XmlAttribute("q_mopupnumber")]
    public int SweepNum
    {
        get { return sweepnum; }
        set { sweepnum = value; }
    }
    [XmlAttribute("q_cost")]
    public string SweepCost
    {
        get { return sweepcost; }
        set
        {
            sweepcost = value;
            
            // Braces are stripped and the text is split at the first colon. Example: "{1:200}"
            // becomes "1:200", which gives CostType "1" and CostNum "200". The length used is that
            // of the stripped value, read back through SweepCost, and the getter afterwards
            // returns the stripped text, not the raw attribute.
            sweepcost = sweepcost.Replace("{", string.Empty);
            sweepcost = sweepcost.Replace("}", string.Empty);
            CostType = sweepcost.Substring( 0 , sweepcost.IndexOf(':'));
            CostNum = sweepcost.Substring(sweepcost.IndexOf(':') + 1, SweepCost.Length - sweepcost.IndexOf(':') - 1);
        }
    }
    [XmlAttribute("q_time")]
    public int SweepTime
    {
        get { return sweeptime; }
        set { sweeptime = value; }
    }
    [XmlAttribute("q_zhandouli")]
    public int PowerValue
    {
        get { return powervale; }
        set { powervale = value; }
    }
    [XmlAttribute("q_shuoming")]
    public int DescStrID
    {
        get { return descstrid; }
        set { descstrid = value; }
    }
    /// <summary>
    /// Kept as raw text; unlike q_cost it is not split.
    /// </summary>
    [XmlAttribute("q_cost1")]
    public string GoldCost
    {
        get { return goldcost; }
        set { goldcost = value; }
    }
    [XmlAttribute("q_cost2")]
    public string GemCost
    {
        get { return gemcost; }
        set { gemcost = value; }
    }
    [XmlAttribute("q_shuliang")]
    public int MonsterNum
    {
        get { return monsternum; }
        set { monsternum = value; }
    }

}
//角色等级配置OO
[XmlRootAttribute("q_playerexpManager")]
public class RoleLvSet
{
    [XmlElementAttribute("q_playerexp")]
    public List<LvInfo> Levels = new List<LvInfo>();
}

[XmlRootAttribute("q_playerexp")]
public class LvInfo
{
    private int level;
    /// <summary>
    /// Stored as ulong, so experience totals above the int range load unchanged.
    /// </summary>
    private ulong experience;
    private int powerMax;

    [XmlAttribute("q_Level")]
    public int LEVEL
    {
        get { return level; }
        set { level = value; }
    }

    [XmlAttribute("q_Experience")]
    public ulong Experience
    {
        get { return experience; }
        set { experience = value; }
    }

    [XmlAttribute("q_max_power")]
    public int PowerMax
    {
        get { return powerMax; }
        set { powerMax = value; }
    }
}

//消耗OO
public class CostConfig
{
    private int gold;
    private int diamond;
    private int liian;
    private int power;
    private int merit;
    private int guildDevote;


    public int Gold
    {
        get { return gold; }
        set { gold = value; }
    }

    public int Diamond
    {
        get { return diamond; }
        set { diamond = value; }
    }

    public int Lilian
    {
        get { return liian; }
        set { liian = value; }
    }

    public int Power
    {
        get { return power; }
        set { power = value; }
    }

    public int Merit
    {
        get { return merit; }
        set { merit = value; }
    }

    public int GuildDevote
    {
        get { return guildDevote; }
        set { guildDevote = value; }
    }

    /// <summary>
    /// The string goes through Helper.GetStringsByJsonBig into a Hashtable, and each key is routed
    /// by its text. Only three keys set fields: Gold, Diamond and Power; Lilian, Merit and
    /// GuildDevote keep their values. Any other key is logged and skipped, so a cost with some
    /// unknown keys still sets the known ones. A key missing from the string leaves its field
    /// alone, so reusing one CostConfig keeps amounts from an earlier call.
    /// </summary>
    public void SetCost(string str)
    {
        Hashtable ht = Helper.GetStringsByJsonBig(str);
        foreach (string key in ht.Keys)
        {
            switch (key)
            {
                case "34050":
                    // The cast unboxes, so it succeeds only when the stored value is a boxed int.
                    Gold = (int)ht[key];
                    break;
                case "34053"://钻石
                    Diamond = (int)ht[key];
                    break;
                case "34054"://体力
                    Power = (int)ht[key];
                    break;
                default:
                    Helper.LogError("暂时未处理的消耗货币类型:" + key);
                    break;
            }
        }
    }
}

//货币配置OO
[XmlRootAttribute("CurrencyData")]
public class CurrencyConfig

{

    /// <summary>
    /// Each Item child becomes one CurrencyItem, in document order.
    /// </summary>
    [XmlElement("Item")]

    public List<CurrencyItem> CurrencyList = new List<CurrencyItem>();

}


[XmlRootAttribute("Item")]

public class CurrencyItem

{

    private int type;

    private int nameindex;

    private string iconname;

    private int descindex;

    private string uistring;

    /// <summary>
    /// Read as text, not as a number.
    /// </summary>
    private string shopType;

    /// <summary>
    /// Kept as the raw int; no bool is derived from it, unlike the flags in BossMoveInfo.
    /// </summary>
    private int bhavebtn;



    [XmlAttribute("type")]

    public int Type
    {

        get { return type; }

        set { type = value; }

    }



    [XmlAttribute("nameindex")]

    public int NameIndex
    {

        get { return nameindex; }

        set { nameindex = value; }

    }



    [XmlAttribute("iconname")]

    public string IconName
    {

        get { return iconname; }

        set { iconname = value; }

    }



    [XmlAttribute("descindex")]

    public int DescIndex
    {

        get { return descindex; }

        set { descindex = value; }

    }



    [XmlAttribute("uistring")]

    public string UIString
    {

        get { return uistring; }

        set { uistring = value; }

    }



    [XmlAttribute("shopType")]

    public string ShopType
    {

        get { return shopType; }

        set { shopType = value; }

    }



    [XmlAttribute("bhavebtn")]

    public int BHaveBtn
    {

        get { return bhavebtn; }

        set { bhavebtn = value; }

    }

}

//特效路径OO
[XmlRootAttribute("EffectConfig")]
public class EffectConfig
{
    /// <summary>
    /// Each EffectInfo child becomes one entry, in document order.
    /// </summary>
    [XmlElement("EffectInfo")]

    public List<EffectInfo> effectinfo = new List<EffectInfo>();
}

[XmlRoot("EffectInfo")]
public class EffectInfo
{
    private int id;
    private string name;
    private int initNum;

    [XmlAttribute("ID")]
    public int ID
    {
        get { return id; }
        set { id = value; }
    }

    /// <summary>
    /// Read from EffectName, not from an attribute called Name.
    /// </summary>
    [XmlAttribute("EffectName")]
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    [XmlAttribute("InitNum")]
    public int InitNum
    {
        get { return initNum; }
        set { initNum = value; }
    }
}
//表情数据解析类OO
[XmlRoot("FaceData")]
public class FaceData
{
    /// <summary>
    /// Each FaceItem child becomes one entry, in document order.
    /// </summary>
    [XmlElement("FaceItem")]
    public List<FaceItem> FaceList = new List<FaceItem>();
}

[XmlRoot("FaceItem")]
public class FaceItem
{
    private string faceindex;
    private string faceicon;

    /// <summary>
    /// Held as a string, so the index text is kept exactly as written, leading zeros included.
    /// </summary>
    [XmlAttribute("FaceIndex")]
    public string FaceIndex
    {
        get { return faceindex; }
        set { faceindex = value; }
    }

    [XmlAttribute("FaceIcon")]
    public string FaceIcon
    {
        get { return faceicon; }
        set { faceicon = value; }
    }
}



//需要统计OO
[XmlRootAttribute("FileConfig")]
public class FileConfig
{
    /// <summary>
    /// Each FileC child becomes one entry and contributes only its FName.
    /// </summary>
    [XmlElement("FileC")]
    public List<FileC> files = new List<FileC>();
}

[XmlRootAttribute("FileC")]
public class FileC
{
    private string name;

    /// <summary>
    /// Backed by the private name field and read from the FName attribute.
    /// </summary>
    [XmlAttribute("FName")]
    public string FName
    {
        get { return name; }
        set { name = value; }
    }
}

//功能限制表OO
[XmlRootAttribute("Root")]
public class FunctionLimitconfig
{
    /// <summary>
    /// The root element is named Root, and each FunctionLimit child becomes one entry.
    /// </summary>
    [XmlElementAttribute("FunctionLimit")]
    public List<FunctionLimit> functionLimits = new List<FunctionLimit>();
}

[XmlRootAttribute("FunctionLimit")]
public class FunctionLimit
{
    private int functionID;
    private int type;
    private int useLevel;
    private int needQuestGroup;
    private int needQuestID;
    private int tipID;

    /// <summary>
    /// All six limits are plain ints read from attributes of the same spelling; none is parsed
    /// further.
    /// </summary>
    [XmlAttribute("functionID")]
    public int FunctionID
    {
        get { return functionID; }
        set { functionID = value; }
    }

    [XmlAttribute("Type")]
    public int Type
    {
        get { return type; }
        set { type = value; }
    }

    [XmlAttribute("UseLevel")]
    public int UseLevel
    {
        get { return useLevel; }
        set { useLevel = value; }
    }

    [XmlAttribute("NeedQuestGroup")]
    public int NeedQuestGroup
    {
        get { return needQuestGroup; }
        set { needQuestGroup = value; }
    }

    [XmlAttribute("NeedQuestID")]
    public int NeedQuestID
    {
        get { return needQuestID; }
        set { needQuestID = value; }
    }

    [XmlAttribute("TipID")]
    public int TipID
    {
        get { return tipID; }
        set { tipID = value; }
    }
}

//活动调整OO
[XmlRootAttribute("ActivityList")]
public class Activitys
{
    /// <summary>
    /// Each ActivityInfo child becomes one UpActiveInfo, in document order.
    /// </summary>
    [XmlElementAttribute("ActivityInfo")]
    public List<UpActiveInfo> ActiveiList = new List<UpActiveInfo>();
}
