using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The accounts remembered on this device, oldest first; the login screen appends the one just
/// used at the end.
/// </summary>
[XmlRoot("RemberK")]
public class RemberK
{
    [XmlElement("Key")]
    public List<RKeyList> keyList = new List<RKeyList>();
}
