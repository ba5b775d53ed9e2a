using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One row of the q_mountshipin table (mount equipment), keyed by Level, which is also the slot
/// (MountEquipment.pos) the piece goes in. The string columns are parsed by
/// DataManager.LoadMountRideXML into the XmlIgnore members below.
/// </summary>
[XmlRoot("q_mountshipin")]
public class MountEquimentItem
{
    [XmlAttribute("q_level")]
    public int Level;

    /// <summary>
    /// String-table ids of the name and the condition text.
    /// </summary>
    [XmlAttribute("q_name")]
    public int Name;

    [XmlAttribute("q_condition")]
    public int Condtion;

    /// <summary>
    /// Sprite name of the equipment slot icon.
    /// </summary>
    [XmlAttribute("q_icon")]
    public string Icon = string.Empty;

    /// <summary>
    /// "star_value;..." pairs, into eStarUpValue.
    /// </summary>
    [XmlAttribute("q_starnumber")]
    public string Starnumber = string.Empty;

    /// <summary>
    /// "star_rate;..." pairs with a float rate, into eStarAddRate.
    /// </summary>
    [XmlAttribute("q_grandtotal")]
    public string Grandtotal = string.Empty;

    /// <summary>
    /// "goodsid_count;..." pairs, into eStarUpCost.
    /// </summary>
    [XmlAttribute("q_consume")]
    public string Consume = string.Empty;

    /// <summary>
    /// "attribute_value,..." pairs, into eStarAdd.
    /// </summary>
    [XmlAttribute("q_property")]
    public string Property = string.Empty;

    /// <summary>
    /// "id_diamonds", into StoneCost.
    /// </summary>
    [XmlAttribute("q_zuanshixiaohao")]
    public string Zuanshixiaohao = string.Empty;

    [XmlIgnore]
    public Dictionary<int, int> eStarUpValue = new Dictionary<int, int>();

    [XmlIgnore]
    public Dictionary<int, float> eStarAddRate = new Dictionary<int, float>();

    [XmlIgnore]
    public Dictionary<int, int> eStarUpCost = new Dictionary<int, int>();

    [XmlIgnore]
    public Dictionary<int, int> eStarAdd = new Dictionary<int, int>();

    [XmlIgnore]
    public int StoneCost;
}
