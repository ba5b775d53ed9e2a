using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One row of the q_reputation table. The last three members come from the server's reputation
/// list, not from the table.
/// </summary>
[XmlRoot("q_reputation")]
public class ReputationItem
{
    [XmlAttribute("q_id")]
    public int re_id;

    /// <summary>
    /// String-table ids of the name and the introduction.
    /// </summary>
    [XmlAttribute("q_name")]
    public int re_name;

    [XmlAttribute("q_introduce")]
    public int re_introduce;

    [XmlAttribute("q_mapid")]
    public int re_mapid;

    [XmlAttribute("q_reputationmax")]
    public int re_q_reputationmax;

    /// <summary>
    /// Monster table indexes of the NPCs, ';'-separated, into NpcList.
    /// </summary>
    [XmlAttribute("q_npc")]
    public string npc_number = string.Empty;

    [XmlIgnore]
    public List<int> NpcList = new List<int>();

    [XmlIgnore]
    public int re_goods;

    [XmlIgnore]
    public int re_nowReputation;

    /// <summary>
    /// String-table id of the current reputation rank text.
    /// </summary>
    [XmlIgnore]
    public int reputDesc;
}
