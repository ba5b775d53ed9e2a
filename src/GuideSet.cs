/*
 * Root Guides wrapper; each Guide child becomes a GuideData entry in GuideList, in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Guides")]
public class GuideSet
{
    [XmlElement("Guide")]
    public List<GuideData> GuideList = new List<GuideData>();

}
