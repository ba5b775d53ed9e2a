/*
 * Maps the CharacterModel element's attributes onto public int fields for armour slots, weapons
 * and fashion entries; LoadSet embeds one instance.
 */
using System.Xml.Serialization;

[XmlRoot("CharacterModel")]
public class CharacterModelSet
{
    [XmlAttribute("head")]
    public int head;
    [XmlAttribute("cuirass")]
    public int cuirass;
    [XmlAttribute("glove")]
    public int glove;
    [XmlAttribute("boot")]
    public int boot;
    [XmlAttribute("shoulder")]
    public int shoulder;

    /// <summary>
    /// The XML names Wpn1 to Wpn3 differ from the field names, so renaming these fields does not
    /// change which attribute fills them.
    /// </summary>
    [XmlAttribute("Wpn1")]
    public int baskerWpn;
    [XmlAttribute("Wpn2")]
    public int assWpn;
    [XmlAttribute("Wpn3")]
    public int magicWpn;

    [XmlAttribute("fashion_berserker")]
    public int fashion_berserker;
    [XmlAttribute("fashion_assassin")]
    public int fashion_assassin;
    [XmlAttribute("fashion_mage")]
    public int fashion_mage;

}
