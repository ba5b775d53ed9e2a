/*
 * One Property element: its name attribute is stored and also parsed into PropType, alongside
 * ValueMax.
 */
using System;
using System.Xml.Serialization;

[XmlRoot("Property")]
public class PropertyItem
{
    private string name;
    private int valuemax;

    public EGOODS_ADDON_PRO PropType;

    [XmlAttribute("name")]
    public string Name
    {
        get { return this.name; }
        set { 
            this.name = value;
            // Enum.Parse is case-sensitive and throws for a name outside EGOODS_ADDON_PRO, which
            // aborts deserialization.
            PropType = (EGOODS_ADDON_PRO)Enum.Parse(typeof(EGOODS_ADDON_PRO),name);
        }
    }
    [XmlAttribute("ValueMax")]
    public int ValueMax
    {
        get { return this.valuemax; }
        set { this.valuemax = value; }
    }
}
