using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Gem hole opening costs (bundle xml_other_q_goodsinlay, asset q_goodsinlay); row i is the cost of
/// the hole opened when i holes are already open.
/// </summary>
[XmlRoot("q_goodsinlayManager")]
public class InlayCost
{
    [XmlElement("q_goodsinlay")]
    public List<InlayCostItem> Costlist = new List<InlayCostItem>();
}
