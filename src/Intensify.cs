using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One equipment set of the strengthen window's "where to get" list: its name, where it comes
/// from, and the goods it shows.
/// </summary>
[XmlRoot("q_intensify")]
public class Intensify
{
    [XmlAttribute("q_id")]
    public int ID;

    /// <summary>
    /// String-table ids of the set name and of the source description.
    /// </summary>
    [XmlAttribute("q_name")]
    public int StringID;

    [XmlAttribute("q_sourcedesc")]
    public int SourceDescId;

    /// <summary>
    /// Source kind: 56, 19 or 1 pick the type label of the window.
    /// </summary>
    [XmlAttribute("q_source")]
    public int Source;

    /// <summary>
    /// Goods ids of the set, ','-separated (at most 10), read into the list by SetEquiment.
    /// </summary>
    [XmlAttribute("q_equipment")]
    public string Equipment = string.Empty;

    private List<int> equimentList = new List<int>();

    public void SetEquiment()
    {
        MySingleton<Helper>.Instance.SetIDValue(Equipment, equimentList);
    }

    public List<int> GetEquiment()
    {
        return equimentList;
    }
}
