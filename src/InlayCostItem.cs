using System.Xml.Serialization;

/// <summary>
/// Cost of opening one gem hole: cotnum of goods Materialindex, or Diamond diamonds.
/// </summary>
[XmlRoot("q_goodsinlay")]
public class InlayCostItem
{
    [XmlAttribute("q_goods")]
    public int Materialindex;

    [XmlAttribute("q_num")]
    public int cotnum;

    [XmlAttribute("q_diamond")]
    public int Diamond;
}
