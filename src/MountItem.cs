using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// One row of the q_mount table. The string columns are parsed by DataManager.LoadMountDateXML into
/// the XmlIgnore members below.
/// </summary>
[XmlRoot("q_mount")]
public class MountItem
{
    [XmlAttribute("q_id")]
    public int ID;

    /// <summary>
    /// 1 for a mount, any other value for an appearance.
    /// </summary>
    [XmlAttribute("q_type")]
    public int Type;

    [XmlAttribute("q_level")]
    public int Level;

    [XmlAttribute("q_lvlimit")]
    public int LvLimit;

    /// <summary>
    /// Model name loaded for the mount.
    /// </summary>
    [XmlAttribute("q_model")]
    public string ModeId = string.Empty;

    [XmlAttribute("q_name")]
    public string DescName = string.Empty;

    [XmlAttribute("q_icon")]
    public string Icon = string.Empty;

    /// <summary>
    /// String-table id of the condition text.
    /// </summary>
    [XmlAttribute("q_desc")]
    public int DesAttribute;

    /// <summary>
    /// Height of the rider's head UI while riding.
    /// </summary>
    [XmlAttribute("q_headheight")]
    public float HeadTipHeight;

    /// <summary>
    /// Riding animation: 1 horse, 2 flying.
    /// </summary>
    [XmlAttribute("q_actiontype")]
    public int MountActionType;

    /// <summary>
    /// "star_value;..." pairs (Helper.SetIDValue), into StarUpValue.
    /// </summary>
    [XmlAttribute("q_starnumber")]
    public string Starnumber = string.Empty;

    /// <summary>
    /// "goodsid_count;..." pairs, into StarUpCost.
    /// </summary>
    [XmlAttribute("q_cost")]
    public string Cost = string.Empty;

    /// <summary>
    /// Attribute gains per star (Helper.StringToIntListAtMountAttribute), into AddValueRate.
    /// </summary>
    [XmlAttribute("q_propertyrate")]
    public string PropertyRate = string.Empty;

    /// <summary>
    /// "id_diamonds", into CostStoneValue.
    /// </summary>
    [XmlAttribute("q_zuanshixiaohao")]
    public string Zuanshixiaohao = string.Empty;

    [XmlAttribute("q_bonestarvalue")]
    public string BoneStarValue = string.Empty;

    [XmlAttribute("q_bonestaradd")]
    public string BoneStarAdd = string.Empty;

    [XmlAttribute("q_bonestarcost")]
    public string BoneStarCost = string.Empty;

    [XmlAttribute("q_bonecoststone")]
    public string BoneCostStone = string.Empty;

    /// <summary>
    /// Rider seat position and rotation per occupation, "(x,y,z);(x,y,z);..." (Helper.SetVector3ByOpp).
    /// </summary>
    [XmlAttribute("q_pointpos")]
    public string MountPointpos = string.Empty;

    [XmlAttribute("q_pointrotate")]
    public string MountPointrotate = string.Empty;

    /// <summary>
    /// Speed property, "name_speed"; the number after '_' goes to mountspeed.
    /// </summary>
    [XmlAttribute("q_cqproperty")]
    public string Cqproperty = string.Empty;

    [XmlIgnore]
    public Dictionary<int, int> StarUpValue = new Dictionary<int, int>();

    [XmlIgnore]
    public Dictionary<int, int> StarUpCost = new Dictionary<int, int>();

    [XmlIgnore]
    public List<List<RewardData>> AddValueRate;

    [XmlIgnore]
    public int CostStoneValue;

    [XmlIgnore]
    public Dictionary<int, int> dBoneStarValue = new Dictionary<int, int>();

    [XmlIgnore]
    public Dictionary<int, float> dBoneStarAdd = new Dictionary<int, float>();

    [XmlIgnore]
    public Dictionary<int, int> dBoneStarCost = new Dictionary<int, int>();

    [XmlIgnore]
    public int BoneCostStoneValue;

    [XmlIgnore]
    public List<Vector3> qPos = new List<Vector3>();

    [XmlIgnore]
    public List<Vector3> qRotate = new List<Vector3>();

    [XmlIgnore]
    public int mountspeed;
}
