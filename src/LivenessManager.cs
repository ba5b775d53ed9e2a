using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Daily activity table (bundle xml_other_q_liveness, asset q_liveness).
/// </summary>
[XmlRoot("q_livenessManager")]
public class LivenessManager
{
    [XmlElement("q_liveness")]
    public List<Liveness> LivenessList = new List<Liveness>();
}
