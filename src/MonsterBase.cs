/*
 * Maps a row of the monster table onto MonsterBase, and a reduced stat row onto
 * MonsterBaseProperty, through XmlSerializer attributes. Each property only stores its value. The
 * attribute strings must match the table columns; an absent attribute leaves 0 or null. Text that
 * cannot be parsed into the declared type, such as a negative number for a uint field or a value
 * above 255 for Level, makes deserialization fail. Monster reads the scale, talk timing, birth
 * time, client type, camp name, function tag and movement flag from here.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("q_monster")]
public class MonsterBase
{
    /// <summary>
    /// q_NpcType is read into NPCType; this is separate from NClass, which reads q_type.
    /// </summary>
    private int npcType;
    [XmlAttribute("q_NpcType")]
    public int NPCType{
        get{ return npcType;}
        set{ npcType = value;}
    }
    
    private int available;
    [XmlAttribute("Available")]
    public int Available{
        get{ return available;}
        set{ available = value;}
    }
    
    /// <summary>
    /// q_id is read as unsigned, so a negative id fails to load.
    /// </summary>
    private uint index;
    [XmlAttribute("q_id")]
    public uint Index{
        get{ return index;}
        set{ index = value;}
    }
    
    private int titleid;
    [XmlAttribute("Titleid")]
    public int Titleid{
        get{ return titleid;}
        set{ titleid = value;}
    }
    
    /// <summary>
    /// Name is copied into the monster's OrgName, which ShowNpcIcon passes to QuestManager.
    /// </summary>
    private string name;
    [XmlAttribute("q_name")]
    public string Name{
        get{ return name;}
        set{ name = value;}
    }
    
    private float radius;
    [XmlAttribute("q_radius")]
    public float Radius{
        get{ return radius;}
        set{ radius = value;}
    }
    
	/// <summary>
	/// ChacterRadius and ChacterHight are passed to SetCharacterBoxCollider after the scale-based
	/// collider setup, so they take precedence over it.
	/// </summary>
	private float chacterradius;
    [XmlAttribute("chacterradius")]
    public float ChacterRadius{
        get{ return chacterradius;}
        set{ chacterradius = value;}
    }
    
    private float chacterrhight;
    [XmlAttribute("chacterrhight")]
    public float ChacterHight{
        get{ return chacterrhight;}
        set{ chacterrhight = value;}
    }
    
	private float hurtPosY;
    [XmlAttribute("HurtPosY")]
    public float HurtPosY{
        get{ return hurtPosY;}
        set{ hurtPosY = value;}
    }

    /// <summary>
    /// nDisName is a string id that DataManager.GetString resolves to build the display name.
    /// </summary>
    private int _nDisName;
    [XmlAttribute ("q_DisplayName")]
    public int nDisName{
        get{ return _nDisName;}
        set{ _nDisName = value;}
    }

    private int nClass;
    [XmlAttribute ("q_type")]
    public int NClass{
        get{ return nClass;}
        set{ nClass = value;}
    }

    /// <summary>
    /// A ClientType of 2 makes SetMonsterOwner show an owner title.
    /// </summary>
    private int clienttype;
    [XmlAttribute("clienttype")]
    public int ClientType{
        get{ return clienttype;}
        set{ clienttype = value;}
    }

    /// <summary>
    /// q_lvl is stored in a byte, so levels run from 0 to 255.
    /// </summary>
    private byte level;
    [XmlAttribute ("q_lvl")]
    public byte Level{
        get{ return level;}
        set{ level = value;}
    }

    private uint modelID;
    [XmlAttribute("q_featureid")]
    public uint ModelID{
        get{ return modelID;}
        set{ modelID = value;}
    }

    /// <summary>
    /// CanFly is read from the q_delivery column.
    /// </summary>
    private int canFly;
    [XmlAttribute("q_delivery")]
    public int CanFly{
        get{ return canFly;}
        set{ canFly = value;}
    }

    /// <summary>
    /// BThreeactions reads q_threeactions as a plain integer.
    /// </summary>
    private int q_threeactions;
    [XmlAttribute ("q_threeactions")]
    public int BThreeactions{
        get{ return q_threeactions;}
        set{ q_threeactions = value;}
    }

    /// <summary>
    /// NameColor is unsigned, so the column must hold a non-negative integer.
    /// </summary>
    private uint nameColor;
    [XmlAttribute("q_NameColor")]
    public uint NameColor{
        get{ return nameColor;}
        set{ nameColor = value;}
    }

    private int soundID;
    [XmlAttribute("q_SoundID")]
    public int SoundID{
        get{ return soundID;}
        set{ soundID = value;}
    }

    /// <summary>
    /// The XML column is q_fCubage, but code reads it as fScale. Monster treats 0 as 1, and values
    /// above 1 enlarge the collider and raise the head anchor.
    /// </summary>
    private float fCubage;
    [XmlAttribute ("q_fCubage")]
    public float fScale{
        get{ return fCubage;}
        set{ fCubage = value;}
    }

    private uint movSpd;
    [XmlAttribute ("q_movespeed")]
    public uint MoveSpeed{
        get{ return movSpd;}
        set{ movSpd = value;}
    }

    private uint exp;
    [XmlAttribute ("q_exp")]
    public uint EXP{
        get{ return exp;}
        set{ exp = value;}
    }

    private uint guardRange;
    [XmlAttribute ("q_viewrange")]
    public uint GuardRange{
        get{ return guardRange;}
        set{ guardRange = value;}
    }

    private int dialog;
    [XmlAttribute("q_dialog")]
    public int Dialog{
        get{ return dialog;}
        set{ dialog = value;}
    }

    private uint aiModel;
    [XmlAttribute ("q_ai")]
    public uint AIModel{
        get{ return aiModel;}
        set{ aiModel = value;}
    }

    private uint maxHP;
    [XmlAttribute ("q_maxhp")]
    public uint MaxHP{
        get{ return maxHP;}
        set{ maxHP = value;}
    }

    private uint maxMP;
    [XmlAttribute ("q_maxmp")]
    public uint MaxMP{
        get{ return maxMP;}
        set{ maxMP = value;}
    }

    private uint attackSpeed;
    [XmlAttribute ("q_attack_speed")]
    public uint AttackSpeed{
        get{ return attackSpeed;}
        set{ attackSpeed = value;}
    }

    private uint hpRecoverSpeed;
    [XmlAttribute ("q_comfortablehp")]
    public uint HPRecoverSpeed{
        get{ return hpRecoverSpeed;}
        set{ hpRecoverSpeed = value;}
    }
    
    /// <summary>
    /// Seconds passed to WaitForSeconds in the birth coroutine; a value of 0 disables both the
    /// birth effect check and the birth animation.
    /// </summary>
    private float birthactiontime;
    [XmlAttribute ("birthactiontime")]
    public float BirthActionTime{
        get{ return birthactiontime;}
        set{ birthactiontime = value;}
    }

    private uint atkHit;
    [XmlAttribute ("q_hit")]
    public uint AtkHit{
        get{ return atkHit;}
        set{ atkHit = value;}
    }

    private uint dodge;
    [XmlAttribute ("q_dodge")]
    public uint Dodge{
        get{ return dodge;}
        set{ dodge = value;}
    }

    private uint atkCri;
    [XmlAttribute ("q_crit")]
    public uint AtkCri{
        get{ return atkCri;}
        set{ atkCri = value;}
    }

    /// <summary>
    /// A string id whose text is shown next to the NPC icon.
    /// </summary>
    private int campName;
    [XmlAttribute ("q_CampName")]
    public int CampName{
        get{ return campName;}
        set{ campName = value;}
    }

    /// <summary>
    /// Reads q_canbeatk; MonsterBaseProperty reads the same property from q_canatk instead.
    /// </summary>
    private int canBeAttacked;
    [XmlAttribute("q_canbeatk")]
    public int CanBeAttacked{
        get{ return canBeAttacked;}
        set{ canBeAttacked = value;}
    }

    private uint farFight;
    [XmlAttribute ("q_FarFight")]
    public uint FarFight{
        get{ return farFight;}
        set{ farFight = value;}
    }

    private uint nearFight;
    [XmlAttribute ("q_NearFight")]
    public uint NearFight{
        get{ return nearFight;}
        set{ nearFight = value;}
    }

    /// <summary>
    /// The fallback icon tag, used when no quest tag applies; only function-type monsters show it.
    /// </summary>
    private int functionTag;
    [XmlAttribute ("q_FunctionTag")]
    public int FunctionTag{
        get{ return functionTag;}
        set{ functionTag = value;}
    }

    private int newQuestNpc;
    [XmlAttribute ("q_newQuestNpc")]
    public int NewQuestNpc{
        get{ return newQuestNpc;}
        set{ newQuestNpc = value;}
    }

    /// <summary>
    /// A value of 1 lets an actor that is not type 2 play move animations.
    /// </summary>
    private int canMove;
    [XmlAttribute("q_canmove")]
    public int CanMove{
        get{ return canMove;}
        set{ canMove = value;}
    }

    private float nameOffset;
    [XmlAttribute ("q_NameOffset")]
    public float NameOffset{
        get{ return nameOffset;}
        set{ nameOffset = value;}
    }

    /// <summary>
    /// The sound columns are kept as raw strings and not parsed.
    /// </summary>
    private string atkSound;
    [XmlAttribute ("q_fire_soundid")]
    public string AtkSound{
        get{ return atkSound;}
        set{ atkSound = value;}
    }

    private string hurtSound;
    [XmlAttribute ("q_underfire_soundid")]
    public string HurtSound{
        get{ return hurtSound;}
        set{ hurtSound = value;}
    }

    private string deathSound;
    [XmlAttribute ("q_die_soundid")]
    public string DeathSound{
        get{ return deathSound;}
        set{ deathSound = value;}
    }

    private string faceid;
    [XmlAttribute ("q_faceid")]
    public string Faceid{
        get{ return faceid;}
        set{ faceid = value;}
    }
	
    /// <summary>
    /// CheckShowByname and CheckShowByvar are stored as raw text; no parsing happens here.
    /// </summary>
    private string checkShowByname;
    [XmlAttribute ("q_CheckShowByname")]
    public string CheckShowByname{
        get{ return checkShowByname;}
        set{ checkShowByname = value;}
    }

    private string checkShowByvar;
    [XmlAttribute ("q_CheckShowByvar")]
    public string CheckShowByvar{
        get{ return checkShowByvar;}
        set{ checkShowByvar = value;}
    }

    /// <summary>
    /// A value of 1 turns on idle talk. IntervalTime seconds pass between lines, and each line is
    /// chosen from StartStrID up to, but not including, EndStrID.
    /// </summary>
    private int btalk;
    [XmlAttribute("btalk")]
    public int bTalk{
        get{ return btalk;}
        set{ btalk = value;}
    }
    
    private int intervaltime;
    [XmlAttribute("intervaltime")]
    public int IntervalTime{
        get{ return intervaltime;}
        set{ intervaltime = value;}
    }
    
    /// <summary>
    /// When the start and end ids are equal, integer Random.Range returns the start, so the same
    /// line is always chosen.
    /// </summary>
    private int startstrid;
    [XmlAttribute("startstrid")]
    public int StartStrID{
        get{ return startstrid;}
        set{ startstrid = value;}
    }
    
    private int endstrid;
    [XmlAttribute("endstrid")]
    public int EndStrID{
        get{ return endstrid;}
        set{ endstrid = value;}
    }
}

/// <summary>
/// Holds the same columns as MonsterBase except NPC type, availability, radii, client type, flight,
/// three-actions, dialog, birth time and talk settings.
/// </summary>
[XmlRoot("BaseProperty")]
public class MonsterBaseProperty
{
    private uint index;
    [XmlAttribute("q_id")]
    public uint Index{
        get{ return index;}
        set{ index = value;}
    }
    
    private int titleid;
    [XmlAttribute("Titleid")]
    public int Titleid{
        get{ return titleid;}
        set{ titleid = value;}
    }
    
    private string name;
    [XmlAttribute("q_name")]
    public string Name{
        get{ return name;}
        set{ name = value;}
    }
    
    private float hurtPosY;
    [XmlAttribute("HurtPosY")]
    public float HurtPosY{
        get{ return hurtPosY;}
        set{ hurtPosY = value;}
    }
    
    private int _nDisName;
    [XmlAttribute ("q_DisplayName")]
    public int nDisName{
        get{ return _nDisName;}
        set{ _nDisName = value;}
    }
    
    private int nClass;
    [XmlAttribute ("q_type")]
    public int NClass{
        get{ return nClass;}
        set{ nClass = value;}
    }

    private byte level;
    [XmlAttribute ("q_lvl")]
    public byte Level{
        get{ return level;}
        set{ level = value;}
    }

    private uint modelID;
    [XmlAttribute("q_featureid")]
    public uint ModelID{
        get{ return modelID;}
        set{ modelID = value;}
    }

    private uint nameColor;
    [XmlAttribute("q_NameColor")]
    public uint NameColor{
        get{ return nameColor;}
        set{ nameColor = value;}
    }

    private int soundID;
    [XmlAttribute("q_SoundID")]
    public int SoundID{
        get{ return soundID;}
        set{ soundID = value;}
    }

    /// <summary>
    /// Reads the same q_fCubage column as MonsterBase.fScale.
    /// </summary>
    private float fCubage;
    [XmlAttribute ("q_fCubage")]
    public float fScale{
        get{ return fCubage;}
        set{ fCubage = value;}
    }

    private uint movSpd;
    [XmlAttribute ("q_movespeed")]
    public uint MoveSpeed{
        get{ return movSpd;}
        set{ movSpd = value;}
    }

    private uint exp;
    [XmlAttribute ("q_exp")]
    public uint EXP{
        get{ return exp;}
        set{ exp = value;}
    }

    private uint guardRange;
    [XmlAttribute ("q_viewrange")]
    public uint GuardRange{
        get{ return guardRange;}
        set{ guardRange = value;}
    }

    private uint aiModel;
    [XmlAttribute ("q_ai")]
    public uint AIModel{
        get{ return aiModel;}
        set{ aiModel = value;}
    }

    private uint maxHP;
    [XmlAttribute ("q_maxhp")]
    public uint MaxHP{
        get{ return maxHP;}
        set{ maxHP = value;}
    }

    private uint maxMP;
    [XmlAttribute ("q_maxmp")]
    public uint MaxMP{
        get{ return maxMP;}
        set{ maxMP = value;}
    }

    private uint attackSpeed;
    [XmlAttribute ("q_attack_speed")]
    public uint AttackSpeed{
        get{ return attackSpeed;}
        set{ attackSpeed = value;}
    }

    private uint hpRecoverSpeed;
    [XmlAttribute ("q_comfortablehp")]
    public uint HPRecoverSpeed{
        get{ return hpRecoverSpeed;}
        set{ hpRecoverSpeed = value;}
    }

    private uint atkHit;
    [XmlAttribute ("q_hit")]
    public uint AtkHit{
        get{ return atkHit;}
        set{ atkHit = value;}
    }

    private uint dodge;
    [XmlAttribute ("q_dodge")]
    public uint Dodge{
        get{ return dodge;}
        set{ dodge = value;}
    }

    private uint atkCri;
    [XmlAttribute ("q_crit")]
    public uint AtkCri{
        get{ return atkCri;}
        set{ atkCri = value;}
    }

    private int campName;
    [XmlAttribute ("q_CampName")]
    public int CampName{
        get{ return campName;}
        set{ campName = value;}
    }

    /// <summary>
    /// Reads q_canatk, unlike q_canbeatk in MonsterBase, so a table with only one of the two
    /// spellings fills this property in only one of the classes.
    /// </summary>
    private int canBeAttacked;
    [XmlAttribute("q_canatk")]
    public int CanBeAttacked{
        get{ return canBeAttacked;}
        set{ canBeAttacked = value;}
    }

    private uint farFight;
    [XmlAttribute ("q_FarFight")]
    public uint FarFight{
        get{ return farFight;}
        set{ farFight = value;}
    }

    private uint nearFight;
    [XmlAttribute ("q_NearFight")]
    public uint NearFight{
        get{ return nearFight;}
        set{ nearFight = value;}
    }

    private int functionTag;
    [XmlAttribute ("q_FunctionTag")]
    public int FunctionTag{
        get{ return functionTag;}
        set{ functionTag = value;}
    }

    private int newQuestNpc;
    [XmlAttribute ("q_newQuestNpc")]
    public int NewQuestNpc{
        get{ return newQuestNpc;}
        set{ newQuestNpc = value;}
    }

    private int canMove;
    [XmlAttribute("q_canmove")]
    public int CanMove{
        get{ return canMove;}
        set{ canMove = value;}
    }

    private float nameOffset;
    [XmlAttribute ("q_NameOffset")]
    public float NameOffset{
        get{ return nameOffset;}
        set{ nameOffset = value;}
    }

    private string atkSound;
    [XmlAttribute ("q_fire_soundid")]
    public string AtkSound{
        get{ return atkSound;}
        set{ atkSound = value;}
    }

    private string hurtSound;
    [XmlAttribute ("q_underfire_soundid")]
    public string HurtSound{
        get{ return hurtSound;}
        set{ hurtSound = value;}
    }

    private string deathSound;
    [XmlAttribute ("q_die_soundid")]
    public string DeathSound{
        get{ return deathSound;}
        set{ deathSound = value;}
    }

    private string faceid;
    [XmlAttribute ("q_faceid")]
    public string Faceid{
        get{ return faceid;}
        set{ faceid = value;}
    }
	
    private string checkShowByname;
    [XmlAttribute ("q_CheckShowByname")]
    public string CheckShowByname{
        get{ return checkShowByname;}
        set{ checkShowByname = value;}
    }
    
    private string checkShowByvar;
    [XmlAttribute ("q_CheckShowByvar")]
    public string CheckShowByvar{
        get{ return checkShowByvar;}
        set{ checkShowByvar = value;}
    }
}
