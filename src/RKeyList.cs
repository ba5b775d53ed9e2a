using System.Xml.Serialization;

/// <summary>
/// One remembered account of the login screen: name and (if saved) password, whether it was the
/// last one used, and the server it last entered.
/// </summary>
public class RKeyList
{
    [XmlAttribute("name")]
    public string name = string.Empty;
    [XmlAttribute("key")]
    public string key = string.Empty;
    [XmlAttribute("Last")]
    public bool Last = false;
    [XmlAttribute("MaxServerID")]
    public int MaxServerID = 0;
    [XmlAttribute("ServerID")]
    public int ServerID = 0;
    [XmlAttribute("ServerName")]
    public string ServerName = string.Empty;
}
