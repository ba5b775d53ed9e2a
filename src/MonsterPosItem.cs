using System.Xml.Serialization;

/// <summary>
/// Where a monster or NPC (by its q_name in the monster table) stands: map model ID and position.
/// </summary>
[XmlRoot("Monster")]
public class MonsterPosItem
{
    [XmlAttribute("mapid")]
    public uint mapid;

    [XmlAttribute("name")]
    public string name;

    [XmlAttribute("posx")]
    public float posx;

    [XmlAttribute("posz")]
    public float posz;
}
