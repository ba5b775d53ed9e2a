/*
 * Holds one name and ID pair, which XmlSerializer reads from the Name and ID attributes of a Model
 * item in LoadSet.
 */
using System.Xml.Serialization;

public class ModelData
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
