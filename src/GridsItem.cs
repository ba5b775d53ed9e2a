using System.Xml.Serialization;

/// <summary>
/// Unlock price of one grid: index below 1000 is a backpack grid, from 1000 a storage grid; gem is
/// the diamonds to open it at once, time the seconds it takes to open by itself.
/// </summary>
[XmlRoot("q_packetdepot")]
public class GridsItem
{
    [XmlAttribute("q_index")]
    public int index;

    [XmlAttribute("q_gem")]
    public int gem;

    [XmlAttribute("q_time")]
    public int time;
}
