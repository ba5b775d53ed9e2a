/*
 * Root of q_achkfdManager XML; each q_achkfd child becomes one AchLeft.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("q_achkfdManager")]
public class AchLeftConfig
{
    [XmlElement("q_achkfd")]
    public List<AchLeft> achLeftList = new List<AchLeft>();
}
