using System.Xml.Serialization;

/// <summary>
/// One portal: the map it leads to, its position on the map (x, z) and its camp (0 = open to all;
/// only camp 0 portals are used for path finding).
/// </summary>
[XmlRoot("Transmit")]
public class TransmitPoint
{
    [XmlAttribute("nextid")]
    public uint nextid;

    [XmlAttribute("posx")]
    public float posx;

    [XmlAttribute("posz")]
    public float posz;

    [XmlAttribute("camp")]
    public int camp;
}
