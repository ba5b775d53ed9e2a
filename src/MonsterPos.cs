using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Monster position table (bundle xml_other_MonsterPosInfo, asset MonsterPosInfo), used for path
/// finding to quest targets; one Monster element per monster name.
/// </summary>
[XmlRoot("MonsterPos")]
public class MonsterPos
{
    [XmlElement("Monster")]
    public List<MonsterPosItem> mapitemlist = new List<MonsterPosItem>();
}
