using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Portal table (bundle xml_other_maptransmitinfo, asset maptransmitinfo); one Map element per source
/// map, holding its portals.
/// </summary>
[XmlRoot("TransmitInfo")]
public class TransmitInfo
{
    [XmlElement("Map")]
    public List<TransmitMap> mapitemlist = new List<TransmitMap>();
}
