/*
 * Defines two name and ID records filled from the Name and ID attributes; LoadSet lists them under
 * EffectSet and IconSet.
 */
using System.Xml.Serialization;

public class EffectData
{
    private string name;
    private int id;

    [XmlAttribute("Name")]
    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }
    [XmlAttribute("ID")]
    public int ID
    {
        get { return this.id; }
        set { this.id = value; }
    }

}
/// <summary>
/// Exposes its fields as IconID and IconName, but the XML attributes are still ID and Name.
/// </summary>
public class IconData
{
    int id;
    string name;
    [XmlAttribute("ID")]
    public int IconID
    {
        get { return this.id; }
        set { this.id = value; }
    }
    [XmlAttribute("Name")]
    public string IconName
    {
        get { return this.name; }
        set { this.name = value; }
    }
}
