using System.Xml.Serialization;

/// <summary>
/// One map of the map config, keyed by MapID (the map model ID). The attribute names are the
/// property names.
/// </summary>
[XmlRoot("MapRegion")]
public class MapRegion
{
    /// <summary>
    /// Map model ID, the key of every lookup.
    /// </summary>
    [XmlAttribute("MapID")]
    public int MapID;

    /// <summary>
    /// Resource ID: the scene is "map" + MapRouseID and its data bundle xml_maps_map&lt;MapRouseID&gt;_clinet.
    /// </summary>
    [XmlAttribute("MapRouseID")]
    public int MapRouseID;

    /// <summary>
    /// Scene type, a SCENETYPE number.
    /// </summary>
    [XmlAttribute("MapZones")]
    public int MapZones;

    /// <summary>
    /// String-table ids of the map name, its description and its level-limit text.
    /// </summary>
    [XmlAttribute("MapName")]
    public int MapName;

    [XmlAttribute("Maptipid")]
    public int Maptipid;

    [XmlAttribute("LevelLimitStrID")]
    public int LevelLimitStrID;

    [XmlAttribute("MapLifeTime")]
    public int MapLifeTime;

    /// <summary>
    /// Camera yaw of the map, also the rotation of the mini map.
    /// </summary>
    [XmlAttribute("RotationY")]
    public float RotationY;

    /// <summary>
    /// Camera limits; Camera3d 1 turns on the 3D camera. A CameraDistance of 0 keeps the default.
    /// </summary>
    [XmlAttribute("DisMax")]
    public float DisMax;

    [XmlAttribute("DisMin")]
    public float DisMin;

    [XmlAttribute("HeiMax")]
    public float HeiMax;

    [XmlAttribute("HeiMin")]
    public float HeiMin;

    [XmlAttribute("Camera3d")]
    public int Camera3d;

    [XmlAttribute("CameraDistance")]
    public float CameraDistance;

    /// <summary>
    /// 1 when the quest target choice button may show on this map.
    /// </summary>
    [XmlAttribute("CanChose")]
    public int CanChose;

    /// <summary>
    /// In single-player and team zones, 1 hides the zone countdown of the top right panel.
    /// </summary>
    [XmlAttribute("IsShow")]
    public int IsShow;

    /// <summary>
    /// Mini map texture size in pixels and the map size in world units.
    /// </summary>
    [XmlAttribute("MiniMapWidth")]
    public int MiniMapWidth;

    [XmlAttribute("MiniMapHight")]
    public int MiniMapHight;

    [XmlAttribute("RealMapWidth")]
    public int RealMapWidth;

    [XmlAttribute("RealMapHight")]
    public int RealMapHight;
}
