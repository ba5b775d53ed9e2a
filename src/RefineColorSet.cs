using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The ColorInfo element of the Refine table: colour bands in ascending order; the last one is also
/// used above 100 percent.
/// </summary>
public class RefineColorSet
{
    [XmlElement("Color")]
    public List<RefineColor> colorlist = new List<RefineColor>();
}
