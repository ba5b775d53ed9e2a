using System.Xml.Serialization;

/// <summary>
/// Refine colour table (bundle xml_other_Refine, asset Refine): one Property element with the maximum
/// of each attribute, and one ColorInfo element with the colour bands over percent of that maximum.
/// </summary>
[XmlRoot("Refine")]
public class RefineInfo
{
    [XmlElement("Property")]
    public RefinePropertySet property = new RefinePropertySet();

    [XmlElement("ColorInfo")]
    public RefineColorSet colorinfo = new RefineColorSet();
}
