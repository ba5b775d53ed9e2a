using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Reputation table (bundle xml_other_q_reputation, asset q_reputation).
/// </summary>
[XmlRoot("q_reputationManager")]
public class ReputationDate
{
    [XmlElement("q_reputation")]
    public List<ReputationItem> ReputationList = new List<ReputationItem>();
}
