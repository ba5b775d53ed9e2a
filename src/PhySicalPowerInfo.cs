using System.Xml.Serialization;

/// <summary>
/// Stamina purchase settings: diamonds per purchase, stamina it gives, and free purchases a day
/// (VIP privilege 4 adds more).
/// </summary>
[XmlRoot("q_physicalpower")]
public class PhySicalPowerInfo
{
    [XmlAttribute("q_diamond")]
    public int DiamondUse;

    [XmlAttribute("q_power")]
    public int PowerGet;

    [XmlAttribute("q_buynum")]
    public int CanBuyNum;
}
