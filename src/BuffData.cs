/*
 * Describes one buff table row as read by XmlSerializer: each property maps one attribute of a
 * q_buff element, and the SkillEffects child fills skillEffect. BasicBuff reads LastTime, IconID
 * and skillEffect from a row, and GetValue looks up a numeric result by type in buffResultList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
[XmlRootAttribute("q_buff")]
    public class BuffData
    {
        private string onlyId;
        private int modelId;
        private int nameId;
        private int level;
        private string iconID;
        private int descriptionID;

    //buff持续时间
    private long lastTime;
        private int maxOverlay;
        private int q_del_Dissipate;
        private int q_effect_dieordown_clear;
        private int q_del_Attack;
        private int q_del_beenattack;
        private int q_del_move;
        private int q_del_changeregion;
        private int q_del_manual;
    private string q_affect;
    private int q_action_type;
    private int brithbuff;
    private string q_Bonus;
    private string q_result;
    private int client_show;
    /// <summary>
    /// The initializer keeps an object here when a row has no SkillEffects element, since
    /// deserialization then leaves the field as constructed.
    /// </summary>
    [XmlElementAttribute("SkillEffects")]
    public Skilleffect skillEffect = new Skilleffect();


    /// <summary>
    /// XML names are the attribute strings, not the property names, so a property can be renamed
    /// but the string must match the table; a missing attribute leaves null or 0, and text that is
    /// not a valid int makes deserialization throw.
    /// </summary>
    [XmlAttribute("q_buffID_q_grade")]
    public string OnlyID
    {
        get
        {
            return this.onlyId;
        }
        set
        {
            this.onlyId = value;
        }
    }

    [XmlAttribute("q_buff_id")]
    public int ModelID
    {
        get
        {
            return this.modelId;
        }
        set
        {
            this.modelId = value;
        }
    }

    [XmlAttribute("q_buff_name")]
    public int NameID
    {
        get
        {
            return this.nameId;
        }
        set
        {
            this.nameId = value;
        }
    }

    [XmlAttribute("q_buff_level")]
    public int Level
    {
        get
        {
            return this.level;
        }
        set
        {
            this.level = value;
        }
    }

    [XmlAttribute("q_ico")]
    public string IconID
    {
        get
        {
            return this.iconID;
        }
        set
        {
            this.iconID = value;
        }
    }


    [XmlAttribute("q_description")]
    public int DescriptionID
    {
        get
        {
            return this.descriptionID;
        }
        set
        {
            this.descriptionID = value;
        }
    }

    /// <summary>
    /// Copied into BasicBuff.LastTime when a buff instance is built.
    /// </summary>
    [XmlAttribute("q_effect_time")]
    public long LastTime
    {
        get
        {
            return this.lastTime;
        }
        set
        {
            this.lastTime = value;
        }
    }

    [XmlAttribute("q_overlay_maxcount")]
    public int MaxOverlay
    {
        get
        {
            return this.maxOverlay;
        }
        set
        {
            this.maxOverlay = value;
        }
    }

    /// <summary>
    /// The del and clear values are plain integers taken from the table; this class does not
    /// interpret them.
    /// </summary>
    [XmlAttribute("q_del_Dissipate")]
    public int DelDissipate
    {
        get
        {
            return q_del_Dissipate;
        }
        set
        {
            q_del_Dissipate = value;
        }
    }


    [XmlAttribute("q_effect_dieordown_clear")]
    public int Dieordown_Clear
    {
        get
        {
            return q_effect_dieordown_clear;
        }
        set
        {
            q_effect_dieordown_clear = value;
        }
    }
    [XmlAttribute("q_del_Attack")]
    public int Del_Attack
    {
        get
        {
            return q_del_Attack;
        }
        set
        {
            q_del_Attack = value;
        }
    }
    [XmlAttribute("q_del_beenattack")]
    public int Del_BeenAttack
    {
        get
        {
            return q_del_beenattack;
        }
        set
        {
            q_del_beenattack = value;
        }
    }
    [XmlAttribute("q_del_move")]
    public int Del_Move
    {
        get
        {
            return q_del_move;
        }
        set
        {
            q_del_move = value;
        }
    }
    [XmlAttribute("q_del_changeregion")]
    public int Del_ChangeScene
    {
        get
        {
            return q_del_changeregion;
        }
        set
        {
            q_del_changeregion = value;
        }
    }
    [XmlAttribute("q_del_manual")]
    public int Del_Manual
    {
        get
        {
            return q_del_manual;
        }
        set
        {
            q_del_manual = value;
        }
    }
    [XmlAttribute("q_affect")]
    public string Affect
    {
        get
        {
            return q_affect;
        }
        set
        {
            q_affect = value;
        }
    }
    [XmlAttribute("q_action_type")]
    public int ActionType
    {
        get
        {
            return q_action_type;
        }
        set
        {
            q_action_type = value;
        }
    }

    /// <summary>
    /// The attribute is spelled brithbuff, as the table writes it, and is read into BirthBuff.
    /// </summary>
    [XmlAttribute("brithbuff")]
    public int BirthBuff
    {
        get
        {
            return brithbuff;
        }
        set
        {
            brithbuff = value;
        }
    }


    [XmlAttribute("q_Bonus")]
    public string Bonus
    {
        get
        {
            return q_Bonus;
        }
        set
        {
            q_Bonus = value;
        }
    }

    [XmlAttribute("q_result")]
    public string Result
    {
        get
        {
            return q_result;
        }
        set
        {
            q_result = value;
        }
    }

    [XmlAttribute("q_client_show")]
    public int Client_Show
    {
        get
        {
            return client_show;
        }
        set
        {
            client_show = value;
        }
    }

    /// <summary>
    /// These lists carry no XmlAttribute, so XmlSerializer fills them only from child elements
    /// named after the fields; otherwise they start empty until assigned.
    /// </summary>
    public List<BuffResult> buffResultList = new List<BuffResult>();
    public List<int> affectList = new List<int>();

    /// <summary>
    /// Linear scan returning the ResultValue of the first entry whose ResultType equals the enum's
    /// integer value: with [(3, 0.5), (3, 0.8)] type 3 gives 0.5, and a type with no entry gives 0,
    /// the same as a stored 0.
    /// </summary>
    public float GetValue(BuffTYPE type)
    {
        for (int i = 0; i < buffResultList.Count;++i )
        {
            if(buffResultList[i].ResultType == (int)type)
            {
                return buffResultList[i].ResultValue;
            }
        }
        return 0;
    }
}
