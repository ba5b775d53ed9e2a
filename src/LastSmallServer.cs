using System.Xml.Serialization;

/// <summary>
/// A server the account entered, as LocalSetting stores it in the LastServerToken XML; the fields of
/// com.game.proto.ServerInfo (Helper.ChangeServerToXml / ChangeXmlToServer).
/// </summary>
public class LastSmallServer
{
    [XmlAttribute("ServerID")]
    public int ServerID { get; set; }

    [XmlAttribute("ZoneID")]
    public int ZoneID { get; set; }

    [XmlAttribute("IP")]
    public string IP { get; set; }

    [XmlAttribute("ServerName")]
    public string ServerName { get; set; }

    [XmlAttribute("Port")]
    public int Port { get; set; }

    [XmlAttribute("State")]
    public int State { get; set; }

    [XmlAttribute("Version")]
    public string Version { get; set; }

    [XmlAttribute("Web")]
    public string Web { get; set; }

    [XmlAttribute("Zonename")]
    public string Zonename { get; set; }
}
