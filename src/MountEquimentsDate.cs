using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Mount equipment table (bundle xml_other_q_mountshipin, asset q_mountshipin); one row per level.
/// </summary>
[XmlRoot("q_mountshipinManager")]
public class MountEquimentsDate
{
    [XmlElement("q_mountshipin")]
    public List<MountEquimentItem> MountEquimentsList = new List<MountEquimentItem>();
}
