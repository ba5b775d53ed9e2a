/*
 * Maps every attribute of one Guide element onto a property that XmlSerializer fills; GuideSet
 * collects these into a list. Attributes absent from the XML leave ints at 0 and strings null.
 */
using System;
using System.Xml.Serialization;

[XmlRoot("Guide")]
public class GuideData
{
    /// <summary>
    /// Like every int attribute here, Index must hold valid integer text, or deserialization
    /// throws.
    /// </summary>
    [XmlAttribute("Index")]
    public int Index
    {
        get;
        set;
    }
    [XmlAttribute("Type")]
    public int Type
    {
        get;
        set;
    }
    [XmlAttribute("TriggerType")]
    public int TriggerType
    {
        get;
        set;
    }

    /// <summary>
    /// Trigger is kept as a raw string, and this class does no splitting or parsing of it.
    /// </summary>
    [XmlAttribute("Trigger")]
    public string Trigger
    {
        get;
        set;
    }

    [XmlAttribute("Next")]
    public int Next
    {
        get;
        set;
    }
    /// <summary>
    /// Pos is also stored as unparsed text, unlike the numeric OffsetX, OffsetY, FairyPosX and
    /// FairyPosY.
    /// </summary>
    [XmlAttribute("Pos")]
    public string Pos
    {
        get;
        set;
    }
    [XmlAttribute("CanMove")]
    public int CanMove
    {
        get;
        set;
    }
    [XmlAttribute("Desc")]
    public int Desc
    {
        get;
        set;
    }

    [XmlAttribute("AutoOpenNPC")]
    public int AutoOpenNPC
    {
        get;
        set;
    }
   
    [XmlAttribute("AutoMoveNPC")]
    public int AutoMoveNPC
    {
        get;
        set;
    }
    [XmlAttribute("AutoUseSkill")]
    public int AutoUseSkill
    {
        get;
        set;
    }
    [XmlAttribute("Clone")]
    public int Clone
    {
        get;
        set;
    }
    [XmlAttribute("OffsetX")]
    public int OffsetX
    {
        get;
        set;
    }
    [XmlAttribute("OffsetY")]
    public int OffsetY
    {
        get;
        set;
    }
    [XmlAttribute("NextAlpha")]
    public int NextAlpha
    {
        get;
        set;
    }
    /// <summary>
    /// Uses an explicit backing field, yet serializes exactly like the automatic properties around
    /// it.
    /// </summary>
    private int titleID;
    [XmlAttribute("TitleID")]
    public int TitleID
    {
        get { return this.titleID; }
        set { this.titleID = value; }
    }
    [XmlAttribute("Fairy")]
    public int Fairy
    {
        get;
        set;
    }
    [XmlAttribute("FairyStrID")]
    public int FairyStrID
    {
        get;
        set;
    }
    [XmlAttribute("FairyPosX")]
    public int FairyPosX
    {
        get;
        set;
    }
    [XmlAttribute("FairyPosY")]
    public int FairyPosY
    {
        get;
        set;
    }
}
