/*
 * Root of q_guildbossManager XML; each q_guildboss child is added to guildbossdata.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("q_guildbossManager")]
public class GuildbossManager
{
    [XmlElement("q_guildboss")]
    public List<Guildboss> guildbossdata = new List<Guildboss>();
}
