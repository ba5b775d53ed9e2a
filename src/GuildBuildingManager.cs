using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Guild building upgrade table (bundle xml_other_q_guildbuilding, asset q_guildbuilding).
/// </summary>
[XmlRoot("q_guildbuildingManager")]
public class GuildBuildingManager
{
    [XmlElement("q_guildbuilding")]
    public List<GuildBuildingItem> GuildbuildingList = new List<GuildBuildingItem>();
}
