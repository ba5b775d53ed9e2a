using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Map config (bundle xml_other_mapconfig, asset mapconfig); one MapRegion element per map model ID.
/// </summary>
[XmlRoot("GameMaps")]
public class GameMaps
{
    [XmlElement("MapRegion")]
    public List<MapRegion> MapsInfo = new List<MapRegion>();
}
