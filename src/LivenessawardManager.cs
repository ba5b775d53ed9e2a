using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Daily activity reward table (bundle xml_other_q_livenessaward, asset q_livenessaward).
/// </summary>
[XmlRoot("q_livenessawardManager")]
public class LivenessawardManager
{
    [XmlElement("q_livenessaward")]
    public List<Livenessaward> LivenessawardList = new List<Livenessaward>();
}
