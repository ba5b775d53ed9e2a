using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Guild activities of one guild level: UseList the activities open at this level, OrderList the
/// order they are listed in (indexes into the guild window's activity items).
/// </summary>
[XmlRoot("q_guildLv")]
public class guildLv
{
    [XmlAttribute("q_level")]
    public int Level;

    /// <summary>
    /// ','-separated activity indexes, into UseList by SetType.
    /// </summary>
    [XmlAttribute("q_type")]
    public string sType = string.Empty;

    /// <summary>
    /// ','-separated activity indexes, into OrderList by SetOrder.
    /// </summary>
    [XmlAttribute("q_order")]
    public string sOrder = string.Empty;

    [XmlIgnore]
    public List<int> UseList = new List<int>();

    [XmlIgnore]
    public List<int> OrderList = new List<int>();

    public void SetType(string type)
    {
        MySingleton<Helper>.Instance.SetIDValue(type, UseList);
    }

    public void SetOrder(string order)
    {
        MySingleton<Helper>.Instance.SetIDValue(order, OrderList);
    }
}
