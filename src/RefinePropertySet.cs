using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The Property element of the Refine table: one Prop element per refinable attribute.
/// </summary>
public class RefinePropertySet
{
    [XmlElement("Prop")]
    public List<RefineProperty> proplist = new List<RefineProperty>();
}
