using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Guild heirloom table (bundle xml_other_q_characterhouse, asset q_characterhouse).
/// </summary>
[XmlRoot("q_characterhouseManager")]
public class CharacterHouseDate
{
    [XmlElement("q_characterhouse")]
    public List<CharacterHouseGoodItem> CharacterHouseGoodsList = new List<CharacterHouseGoodItem>();
}
