using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// PK mode table (bundle xml_other_PKState, asset PKState); one PKState element per attack mode.
/// </summary>
[XmlRoot("PKConfig")]
public class PKConfig
{
    [XmlElement("PKState")]
    public List<PKState> pkInfo = new List<PKState>();
}

/// <summary>
/// One PK mode: State is the attack mode value (Role.bAttackModel), Name and SignID string-table ids
/// (SignID opens the colour tag), Icon the sprite name.
/// </summary>
[XmlRoot("PKState")]
public class PKState
{
    [XmlAttribute("State")]
    public int State;

    [XmlAttribute("Name")]
    public int Name;

    [XmlAttribute("SignID")]
    public int SignID;

    [XmlAttribute("Icon")]
    public string Icon = string.Empty;
}
