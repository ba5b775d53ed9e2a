using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Stamina settings (bundle xml_other_q_physicalpower, asset q_physicalpower): a single
/// q_physicalpower element.
/// </summary>
[XmlRoot("q_physicalpowerManager")]
public class PhysicalPowerConfig
{
    [XmlElement("q_physicalpower")]
    public PhySicalPowerInfo phyInfo = new PhySicalPowerInfo();
}
