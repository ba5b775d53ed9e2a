using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One row of the q_characterhouse table: the heirloom draw of a guild level and type.
/// </summary>
[XmlRoot("q_characterhouse")]
public class CharacterHouseGoodItem
{
    [XmlAttribute("q_level")]
    public int q_level;

    [XmlAttribute("q_type")]
    public int q_type;

    [XmlAttribute("q_money")]
    public int q_money;

    [XmlAttribute("q_times")]
    public int q_times;

    /// <summary>
    /// String-table id of the tip text, formatted with q_money and q_times.
    /// </summary>
    [XmlAttribute("q_langaugelable")]
    public int q_langaugelable;

    /// <summary>
    /// Main and small rewards, "x,goodsid=count;..."; both go into SimpleGoodsList.
    /// </summary>
    [XmlAttribute("q_rewardsam")]
    public string q_rewardsam = string.Empty;

    [XmlAttribute("q_rewardsamll")]
    public string q_rewardsamll = string.Empty;

    [XmlIgnore]
    public List<RewardData> SimpleGoodsList = new List<RewardData>();
}
