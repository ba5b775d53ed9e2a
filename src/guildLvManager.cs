using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Guild star level table (bundle xml_other_q_guildLv, asset q_guildLv); one row per guild level.
/// </summary>
[XmlRoot("q_guildLvManager")]
public class guildLvManager
{
    [XmlElement("q_guildLv")]
    public List<guildLv> guildLvList = new List<guildLv>();
}
