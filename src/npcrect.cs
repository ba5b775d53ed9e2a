/*
 * Deserializes the monster-area table: each q_scene_monster_area element becomes one NpcRect in
 * MonsterList_Server.NpcList, in document order.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[XmlRoot ("q_scene_monster_areaManagers")]
public class MonsterList_Server
{
    [XmlElement ("q_scene_monster_area")]
    public List<NpcRect> NpcList = new List<NpcRect>();
}

[XmlRoot ("q_scene_monster_area")]
public class NpcRect
{
    /// <summary>
    /// Most columns stay strings, so callers must parse them. Only q_NotShowInMap (a byte, 0 to
    /// 255) and the two center coordinates (floats) are converted while loading, and unparsable
    /// text in those makes deserialization fail.
    /// </summary>
    [XmlAttribute ("q_id")]
    public string index;
    
    [XmlAttribute ("q_monster_num")]
    public string number;
    
    [XmlAttribute ("q_direction")]
    public string direction;
    
    [XmlAttribute ("q_mapid")]
    public string q_mapid;
    
    [XmlAttribute ("q_monster_model")]
    public string q_monster_model;
    
    [XmlAttribute ("q_relive")]
    public string q_relive;
    
    [XmlAttribute ("q_itemname")]
    public string itemname;
    
    [XmlAttribute ("q_NotShowInMap")]
    public byte notShowInMap;
    
    [XmlAttribute("q_name")]
    public string q_name;
    
    [XmlAttribute("q_center_x")]
    public float q_center_x;
    
    [XmlAttribute("q_center_y")]
    public float q_center_y;
    
    [XmlAttribute("q_radius")]
    public string q_radius;
    
    [XmlAttribute("q_attack")]
    public string q_attack;
    
    [XmlAttribute("q_patrol_time")]
    public string q_patrol_time;
    
    [XmlAttribute("q_patrol_pro")]
    public string q_patrol_pro;
    
    [XmlAttribute("q_whether_display")]
    public string q_whether_display;
}
