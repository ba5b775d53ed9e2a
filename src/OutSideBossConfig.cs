using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Field boss table (bundle xml_other_q_fieldboss, asset q_fieldboss).
/// </summary>
[XmlRoot("q_fieldbossManager")]
public class OutSideBossConfig
{
    [XmlElement("q_fieldboss")]
    public List<OutSideBossInfo> outsideBossList = new List<OutSideBossInfo>();
}
