using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Fighting power weights (bundle xml_other_q_Force, asset q_Force); one q_Force row per occupation.
/// </summary>
[XmlRoot("q_ForceManager")]
public class GoodForceXml
{
    [XmlElement("q_Force")]
    public List<GoodForce> GoodForceList = new List<GoodForce>();
}
