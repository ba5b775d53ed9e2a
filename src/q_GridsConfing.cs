using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Backpack and storage grid unlock costs (bundle xml_other_packetdepot, asset packetdepot). Also the
/// type of GridsConfing's two halves: index below 1000 is a backpack grid, from 1000 a storage grid.
/// </summary>
[XmlRoot("q_packetdepotManager")]
public class q_GridsConfing
{
    [XmlElement("q_packetdepot")]
    public List<GridsItem> girds = new List<GridsItem>();
}
