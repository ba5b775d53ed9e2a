/*
 * One Property element holding a propup float and a name, which the setter also converts into
 * proptype.
 */
using System;
using System.Xml.Serialization;

[XmlRoot("Property")]
public class PropertyLevelItem
{
    
    string typename;
    [XmlAttribute("propup")]
    public float propup;
    public EGOODS_ADDON_PRO proptype;
    [XmlAttribute("name")]
    public string TypeName
    {
        get { return this.typename; }
        set { 
            this.typename = value;
            // An unknown name throws from Enum.Parse during deserialization.
            proptype = (EGOODS_ADDON_PRO)Enum.Parse(typeof(EGOODS_ADDON_PRO), typename);   
        }
    }

}
