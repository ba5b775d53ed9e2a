/*
 * One GoodsRecast entry: level, sLevel and equipType attributes, plus Property children, each
 * parsed into a PropertyItem.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("GoodsRecast")]
public class GoodsRecastItem
{
    private int level;
    private int sLevel;
    private int equipType;

    /// <summary>
    /// Starts empty, so an entry without Property children still has a usable list; each Property
    /// element appends one item.
    /// </summary>
    [XmlElement("Property")]
    public List<PropertyItem> PropertyList = new List<PropertyItem>(); 

    [XmlAttribute("level")]
    public int Level
    {
        get { return this.level; }
        set { this.level = value; }
    }
    [XmlAttribute("sLevel")]
    public int SLevel
    {
        get { return this.sLevel; }
        set { this.sLevel = value; }
    }
    [XmlAttribute("equipType")]
    public int EquipType
    {
        get { return this.equipType; }
        set { this.equipType = value; }
    }

   
}
