using System.Xml.Serialization;

/// <summary>
/// One guild level of the q_guild table. (The guild of a battle message is com.game.proto.GuildInfo.)
/// </summary>
[XmlRoot("q_guild")]
public class GuildInfo
{
    [XmlAttribute("q_level")]
    public int Level;

    [XmlAttribute("q_maxmember")]
    public int Maxmember;

    [XmlAttribute("q_maxguildmoney")]
    public int Maxguildmoney;

    /// <summary>
    /// One donation's gold and diamonds, and how many of each a member may make a day.
    /// </summary>
    [XmlAttribute("q_contributemoney")]
    public int ContributeMoney;

    [XmlAttribute("q_contributestone")]
    public int ContributeStone;

    [XmlAttribute("q_moneydonate")]
    public int Moneydonate;

    [XmlAttribute("q_diamonddonate")]
    public int Diamonddonate;

    /// <summary>
    /// String-table ids of the level description and of the guild buff text.
    /// </summary>
    [XmlAttribute("q_yyid")]
    public int Yyid;

    [XmlAttribute("q_buffdescribe")]
    public int Buffdescribe;
}
