using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Guild level table (bundle xml_other_q_guild, asset q_guild); one q_guild row per guild level.
/// </summary>
[XmlRoot("q_guildManager")]
public class GuildInformation
{
    [XmlElement("q_guild")]
    public List<GuildInfo> GuildList = new List<GuildInfo>();
}
