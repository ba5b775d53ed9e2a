using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Equipment source table of the strengthen window (bundle xml_other_q_intensify, asset q_intensify).
/// </summary>
[XmlRoot("q_intensifyManager")]
public class IntensifyManager
{
    [XmlElement("q_intensify")]
    public List<Intensify> IntensifyList = new List<Intensify>();
}
