using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One monster file listed by monsterList (bundle xml_monster_<file>); each q_monster element is one
/// MonsterBase.
/// </summary>
[XmlRoot("q_monsterManager")]
public class MonsterSet
{
    [XmlElement("q_monster")]
    public List<MonsterBase> npcConfigs = new List<MonsterBase>();
}
