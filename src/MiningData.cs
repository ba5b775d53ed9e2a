using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One mine of the q_fairyland table, keyed by Model.
/// </summary>
[XmlRoot("q_fairyland")]
public class MiningData
{
    [XmlAttribute("q_model")]
    public int Model;

    [XmlAttribute("q_mapid")]
    public int MapId;

    /// <summary>
    /// String-table ids of the name and of the introduction.
    /// </summary>
    [XmlAttribute("q_name")]
    public int Name;

    [XmlAttribute("q_introduce")]
    public int Introduce;

    /// <summary>
    /// Texture names of the list picture and of the detail picture.
    /// </summary>
    [XmlAttribute("q_picture1")]
    public string Picture1 = string.Empty;

    [XmlAttribute("q_picture2")]
    public string Picture2 = string.Empty;

    /// <summary>
    /// Goods ids shown as rewards, ';'-separated, into RewardDatas.
    /// </summary>
    [XmlAttribute("q_itemsdisplay")]
    public string Itemsdisplay = string.Empty;

    [XmlIgnore]
    public List<int> RewardDatas = new List<int>();
}
