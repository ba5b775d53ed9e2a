using System.Xml.Serialization;

/// <summary>
/// Upgrade cost of one guild building type at one level.
/// </summary>
[XmlRoot("q_guildbuilding")]
public class GuildBuildingItem
{
    [XmlAttribute("q_type")]
    public int type;

    [XmlAttribute("q_guildlv")]
    public int guildLv;

    /// <summary>
    /// The cost text shown by the guild window.
    /// </summary>
    [XmlAttribute("q_consumptionmoney")]
    public string consumptionmoney = string.Empty;
}
