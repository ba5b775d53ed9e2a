/*
 * Pairs a level attribute with the Property children of one GoodsUpgrade element, each read as a
 * PropertyLevelItem.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("GoodsUpgrade")]
public class GoodsUpgradeItem
{
    [XmlAttribute("level")]
    public int Level;

    [XmlElement("Property")]
    public List<PropertyLevelItem> PropertyList = new List<PropertyLevelItem>(); 
}
