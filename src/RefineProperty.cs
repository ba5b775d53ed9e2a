using System.Xml.Serialization;

/// <summary>
/// Highest refine value of one attribute; GetPropColor scales a value to percent of maxvalue.
/// </summary>
[XmlRoot("Prop")]
public class RefineProperty
{
    /// <summary>
    /// The attribute as its EGOODS_ADDON_PRO number.
    /// </summary>
    [XmlAttribute("q_type")]
    public int type;

    [XmlAttribute("q_max")]
    public int maxvalue;

    [XmlIgnore]
    public EGOODS_ADDON_PRO AddonPro
    {
        get { return (EGOODS_ADDON_PRO)type; }
    }
}
