using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Fashion inherit table (bundle xml_other_q_inherit, asset q_inherit); one row per upgrade level.
/// </summary>
[XmlRoot("q_inheritManager")]
public class InheritManager
{
    [XmlElement("q_inherit")]
    public List<InheritItem> InheritList = new List<InheritItem>();
}
