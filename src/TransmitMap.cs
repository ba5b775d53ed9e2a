using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The portals of one map: id is the map model ID they stand in, each Transmit element one portal.
/// </summary>
[XmlRoot("Map")]
public class TransmitMap
{
    [XmlAttribute("id")]
    public uint id;

    [XmlElement("Transmit")]
    public List<TransmitPoint> mapitemlist = new List<TransmitPoint>();
}
