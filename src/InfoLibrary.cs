/*
 * Declares the shapes that XmlSerializer maps scene and spawn data onto: variable-based visibility
 * checks, client and server walk grids, NPC placements and portals, plus a spawn-area record that
 * code fills in directly. Each class only holds data. The element and attribute strings in the
 * attributes must match the XML, not the C# member names, so renaming a member is harmless but
 * editing an attribute string stops that value from loading.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using Debug = UnityEngine.Debug;

[XmlRoot ("CheckShowByVar")]
public class CheckShowByVar
{
    [XmlElement ("checkvar")]
    public CheckVar checkvar;
}

[XmlRoot ("checkvar")]
public class CheckVar
{
    private string name;
    private string _value;

    [XmlAttribute ("name")]
    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }
    /// <summary>
    /// The XML attribute "var" is read into _Value through this property; when the attribute is
    /// absent, the backing field stays null.
    /// </summary>
    [XmlAttribute ("var")]
    public string _Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }
}

[System.Xml.Serialization.XmlRootAttribute("SceneInfo_Clinet")]
public class SceneInfo_Clinet
{
    [XmlElement("WalkSetting")]
    public WalkSetting_Clinet walkSetting = new WalkSetting_Clinet();
}

/// <summary>
/// Used through SceneInfo_Clinet's WalkSetting element; it reads different attributes from
/// WalkSetting_Server even though both carry the same element name.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("WalkSetting")]
public class WalkSetting_Clinet
{
    [XmlAttribute ("SceneHeight")]
    public int SceneHeight;
    [XmlAttribute ("SceneWidth")]
    public int SceneWidth;
    
    [XmlAttribute ("GridSize")]
    public float GridSize;
    
    [XmlAttribute ("TopLeft_X")]
    public float TopLeft_X;
    [XmlAttribute ("TopLeft_Y")]
    public float TopLeft_Y;
    [XmlAttribute ("TopLeft_Z")]
    public float TopLeft_Z;

    /// <summary>
    /// Each repeated HeightInfo child element becomes one list entry, in document order.
    /// </summary>
    [XmlElement ("HeightInfo")]
    public List<float> HeightInfo = new List<float>();
}

[System.Xml.Serialization.XmlRootAttribute("SceneInfo_Server")]
public class SceneInfo_Server
{
    [XmlAttribute ("MapID")]
    public int MapID;
    
    [XmlElement ("WalkSetting")]
    public WalkSetting_Server walkSetting = new WalkSetting_Server();
}

[System.Xml.Serialization.XmlRootAttribute("WalkSetting")]
public class WalkSetting_Server
{
    /// <summary>
    /// The server's RZLEN and RXLEN attributes are read into Height and Width, and STARTX, STARTY
    /// and STARTZ are read into x, y and z.
    /// </summary>
    [XmlAttribute ("RZLEN")]
    public int Height;
    
    [XmlAttribute ("RXLEN")]
    public int Width;

    [XmlAttribute ("STARTX")]
    public float x;
    [XmlAttribute ("STARTY")]
    public float y;
    [XmlAttribute ("STARTZ")]
    public float z;

    [XmlAttribute ("BLOCKINFO")]
    public string walkInfo;
}

[System.Xml.Serialization.XmlRootAttribute("NPCList")]
public class NPCList_Server
{
    [XmlAttribute ("ID")]
    public int ID;
    [XmlElement ("Pos")]
    public MyVector3 Pos = new MyVector3();
    [XmlElement ("Rotation")]
    public MyVector4 Rotation = new MyVector4();
}

[System.Xml.Serialization.XmlRootAttribute("PortalList")]
public class PortalList_Server
{
    [XmlAttribute ("Index")]
    public int Index;
    [XmlAttribute ("ToMapID")]
    public int ToMap;
    [XmlAttribute ("ToIndex")]
    public int ToIndex;
    [XmlElement("Pos")]
    public MyVector3 Pos = new MyVector3();
}

/// <summary>
/// Has no XML mapping. The constructor sets canfly to 1 and every other number to zero, sets
/// IconName to empty and leaves orgname null.
/// </summary>
public class MonsterDistribute : System.Object //怪物区域分布
{
    public int mapid;
	public int disnameid;
    public Vector2 pos;
    public int monstertype;
    public int level;
	public string orgname;
	public string IconName;
    public int monsterindex;
    public int canfly;
    
    public MonsterDistribute()
    {
		mapid = 0;
		disnameid = 0;
        pos = Vector2.zero;
        monstertype = 0;
        level = 0;
        IconName = string.Empty;
        monsterindex = 0;
        canfly = 1;
    }
}
