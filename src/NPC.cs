/*
 * XmlSerializer shapes for an NPC's skill list and talk list: each Skill element carries an id, a
 * level and a float rate, and each Content__ element carries one integer content__ attribute.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[XmlRoot ("SkillSet")]
public class NPCSkillSet
{
    [XmlElement ("Skill")]
    public List<NPCSkill> skills = new List<NPCSkill> ();
}

[XmlRoot ("Skill")]
public class NPCSkill
{
    private int id;
    [XmlAttribute ("id")]
    public int ID
    {
        get { return id; }
        set { id = value; }
    }

    private int level;
    [XmlAttribute ("level")]
    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    private float rate;
    [XmlAttribute ("rate")]
    public float Rate
    {
        get { return rate; }
        set { rate = value; }
    }
}

[XmlRoot ("TalkContent")]
public class NPCTalkConfig
{
    /// <summary>
    /// Content__ elements become list entries in the order they appear in the XML.
    /// </summary>
    [XmlElement ("Content__")]
    public List<TalkContent> talkContent = new List<TalkContent> ();
}

[XmlRoot ("Content__")]
public class TalkContent
{
    private int content;
    [XmlAttribute ("content__")]
    public int Content
    {
        get
        {
            return content;
        }
        set
        {
            content = value;
        }
    }
}
