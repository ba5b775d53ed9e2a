using System.Xml.Serialization;

/// <summary>
/// Fighting power weight of each attribute for one occupation (1 knight, 2 mage, 3 hunter, 4 creed,
/// 5 mad warrior).
/// </summary>
[XmlRoot("q_Force")]
public class GoodForce
{
    /// <summary>
    /// XmlSerializer matches these q_ attribute names, not the field names. Renaming a field is
    /// harmless, but changing a q_ string drops that weight. An attribute missing from the file
    /// leaves its field at 0.
    /// </summary>
    [XmlAttribute("q_occupation")]
    public int Occupation;

    /// <summary>
    /// The weights are floats that XmlSerializer parses culture-invariantly, so the file must use a
    /// dot as the decimal mark, e.g. 0.5.
    /// </summary>
    [XmlAttribute("q_HP")]
    public float HP;

    [XmlAttribute("q_MP")]
    public float MP;

    [XmlAttribute("q_Physicalattack_max")]
    public float Physicalattack_max;

    [XmlAttribute("q_Magicattack_max")]
    public float Magicattack_max;

    [XmlAttribute("q_Physicaldefense")]
    public float Physicaldefense;

    [XmlAttribute("q_Magicdefense")]
    public float Magicdefense;

    [XmlAttribute("q_Hit")]
    public float Hit;

    [XmlAttribute("q_Dodge")]
    public float Dodge;

    [XmlAttribute("q_Toughness")]
    public float Toughness;

    [XmlAttribute("q_Crit")]
    public float Crit;

    [XmlAttribute("q_Critpower")]
    public float Critpower;

    [XmlAttribute("q_Damagepenetration")]
    public float Damagepenetration;

    [XmlAttribute("q_Damagereduction_Magic")]
    public float Damagereduction_Magic;

    [XmlAttribute("q_Damagereduction_Physics")]
    public float Damagereduction_Physics;

    [XmlAttribute("q_Antiinjury_Physics")]
    public float Antiinjury_Physics;

    [XmlAttribute("q_Antiinjury_Magic")]
    public float Antiinjury_Magic;

    [XmlAttribute("q_Bare_Hit")]
    public float Bare_Hit;

    [XmlAttribute("q_Bare_Dodge")]
    public float Bare_Dodge;

    [XmlAttribute("q_Bare_Critpower")]
    public float Bare_Critpower;

    [XmlAttribute("q_Bare_Speed")]
    public float Bare_Speed;
}
