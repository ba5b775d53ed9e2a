/*
 * Root element wrapper that collects every GoodsRecast child into ItemList, in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
public class GoodsRecast
{
    [XmlElement("GoodsRecast")]
    public List<GoodsRecastItem> ItemList = new List<GoodsRecastItem>(); 

}
