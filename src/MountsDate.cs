using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Mount table (bundle xml_other_q_mount, asset q_mount); q_type 1 rows are mounts, other rows
/// appearances.
/// </summary>
[XmlRoot("q_mountManager")]
public class MountsDate
{
    [XmlElement("q_mount")]
    public List<MountItem> MountList = new List<MountItem>();
}
