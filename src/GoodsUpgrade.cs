/*
 * Root element wrapper that collects every GoodsUpgrade child into ItemList as GoodsUpgradeItem.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
public class GoodsUpgrade
{
    [XmlElement("GoodsUpgrade")]
    public List<GoodsUpgradeItem> ItemList = new List<GoodsUpgradeItem>(); 

}
