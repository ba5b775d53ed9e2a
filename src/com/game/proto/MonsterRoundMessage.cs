/*
 * Defines protobuf-net contracts for monsters and ground drops. MonsterAttribute is a per-monster
 * state record, ResRoundMonsterOwnerMessage is a response that names the owner of one monster by
 * id, and DropGoodsAttribute describes a dropped item at a map position along with two lifetime
 * values. Positions and directions are X and Z floats written as fixed four-byte values, while
 * ids, levels, hit points and states are varints. The response uses the same msgID, sendFrom and
 * sendTo header layout as ResSelectPlayerAttributeMessage, and shares its ownerID and ownerName
 * fields with MonsterAttribute. All three types implement IExtensible, so unmapped field numbers
 * survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.game.proto
{
    /// <summary>
    /// No member is mapped to field number 3, so a field 3 arriving on the wire goes into the
    /// extension data instead of a property. Giving 3 to a new member would change how such data is
    /// read.
    /// </summary>
    [ProtoContract(Name = "MonsterAttribute")]
    [Serializable]
    public class MonsterAttribute : IExtensible
    {
        /// <summary>
        /// destX and destZ are parallel lists exposed through get-only properties. Nothing in this
        /// class keeps their lengths equal, so code that pairs destX[i] with destZ[i] has to check
        /// both counts.
        /// </summary>
        private readonly List<float> _destX = new List<float>();

        private readonly List<float> _destZ = new List<float>();

        /// <summary>
        /// Buff entries are held in a list that is created once. Because the property has no
        /// setter, decoding fills this same instance.
        /// </summary>
        private readonly List<BuffAttribute1> _buffs = new List<BuffAttribute1>();

        private long _id;

        private int _type;

        private int _modelId;

        private float _m_fPosX;

        private float _m_fPosZ;

        private float _m_fSpeed;

        private int _m_wState;

        private int _nLevel;

        private int _wHp;

        private int _maxHp;

        private int _canAttactBySelf;

        private int _m_btCamp;

        private float _fScale;

        private float _dirX;

        private float _dirZ;

        private int _angle;

        private long _ownerID;

        /// <summary>
        /// This field starts false, which equals its DefaultValue, so an unset flag is never
        /// written.
        /// </summary>
        private bool _usefull;

        /// <summary>
        /// This field is null until GetExtensionObject creates it, and then holds every field
        /// number this contract does not map.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// The string fields start at string.Empty to match their DefaultValue of "". An unset name
        /// is skipped on write, and one that is absent on read stays empty rather than null.
        /// </summary>
        private string _strMasterName = string.Empty;

        private string _MonsertName = string.Empty;

        private string _npcRes = string.Empty;

        private string _ownerName = string.Empty;

        private string _dynaBlocks = string.Empty;

        /// <summary>
        /// The id and type members are required, so both are written even when they are 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get
            {
                return this._id;
            }

            set
            {
                this._id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }

            set
            {
                this._type = value;
            }
        }

        [ProtoMember(4, IsRequired = true, Name = "modelId", DataFormat = DataFormat.TwosComplement)]
        public int modelId
        {
            get
            {
                return this._modelId;
            }

            set
            {
                this._modelId = value;
            }
        }

        /// <summary>
        /// FixedSize stores the float as exactly four bytes. Because the field is also required, a
        /// position of 0.0 is still sent.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "m_fPosX", DataFormat = DataFormat.FixedSize)]
        public float m_fPosX
        {
            get
            {
                return this._m_fPosX;
            }

            set
            {
                this._m_fPosX = value;
            }
        }

        [ProtoMember(6, IsRequired = true, Name = "m_fPosZ", DataFormat = DataFormat.FixedSize)]
        public float m_fPosZ
        {
            get
            {
                return this._m_fPosZ;
            }

            set
            {
                this._m_fPosZ = value;
            }
        }

        /// <summary>
        /// This repeated field is not packed, so each float is written as its own tagged four-byte
        /// entry. Merging data into an existing instance appends to the readonly list, so the
        /// points add to any that are already there.
        /// </summary>
        [ProtoMember(7, Name = "destX", DataFormat = DataFormat.FixedSize)]
        public List<float> destX
        {
            get
            {
                return this._destX;
            }
        }

        [ProtoMember(8, Name = "destZ", DataFormat = DataFormat.FixedSize)]
        public List<float> destZ
        {
            get
            {
                return this._destZ;
            }
        }

        /// <summary>
        /// The speed is required and fixed-size, so it always costs four bytes plus its tag.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = "m_fSpeed", DataFormat = DataFormat.FixedSize)]
        public float m_fSpeed
        {
            get
            {
                return this._m_fSpeed;
            }

            set
            {
                this._m_fSpeed = value;
            }
        }

        /// <summary>
        /// The state is a required varint and is written even when it is 0.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = "m_wState", DataFormat = DataFormat.TwosComplement)]
        public int m_wState
        {
            get
            {
                return this._m_wState;
            }

            set
            {
                this._m_wState = value;
            }
        }

        [ProtoMember(11, IsRequired = true, Name = "nLevel", DataFormat = DataFormat.TwosComplement)]
        public int nLevel
        {
            get
            {
                return this._nLevel;
            }

            set
            {
                this._nLevel = value;
            }
        }

        /// <summary>
        /// wHp and maxHp are separate required varints. For example, a monster at 250 of 1000
        /// writes two fields whose values take two bytes each, because both numbers exceed 127.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = "wHp", DataFormat = DataFormat.TwosComplement)]
        public int wHp
        {
            get
            {
                return this._wHp;
            }

            set
            {
                this._wHp = value;
            }
        }

        [ProtoMember(13, IsRequired = true, Name = "maxHp", DataFormat = DataFormat.TwosComplement)]
        public int maxHp
        {
            get
            {
                return this._maxHp;
            }

            set
            {
                this._maxHp = value;
            }
        }

        /// <summary>
        /// This optional flag-like int is skipped at 0, so an absent field 14 reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(14, IsRequired = false, Name = "canAttactBySelf", DataFormat = DataFormat.TwosComplement)]
        public int canAttactBySelf
        {
            get
            {
                return this._canAttactBySelf;
            }

            set
            {
                this._canAttactBySelf = value;
            }
        }

        [DefaultValue(0), ProtoMember(15, IsRequired = false, Name = "m_btCamp", DataFormat = DataFormat.TwosComplement)]
        public int m_btCamp
        {
            get
            {
                return this._m_btCamp;
            }

            set
            {
                this._m_btCamp = value;
            }
        }

        /// <summary>
        /// The DefaultValue 0f equals the field's start value, so a scale of 0 is not written. A
        /// reader that gets no field 16 keeps 0, not 1.
        /// </summary>
        [DefaultValue(0f), ProtoMember(16, IsRequired = false, Name = "fScale", DataFormat = DataFormat.FixedSize)]
        public float fScale
        {
            get
            {
                return this._fScale;
            }

            set
            {
                this._fScale = value;
            }
        }

        [DefaultValue(""), ProtoMember(17, IsRequired = false, Name = "strMasterName", DataFormat = DataFormat.Default)]
        public string strMasterName
        {
            get
            {
                return this._strMasterName;
            }

            set
            {
                this._strMasterName = value;
            }
        }

        /// <summary>
        /// dirX and dirZ are optional fixed floats. Either one is omitted when it is exactly 0, so
        /// a direction of (1, 0) sends only dirX.
        /// </summary>
        [DefaultValue(0f), ProtoMember(18, IsRequired = false, Name = "dirX", DataFormat = DataFormat.FixedSize)]
        public float dirX
        {
            get
            {
                return this._dirX;
            }

            set
            {
                this._dirX = value;
            }
        }

        [DefaultValue(0f), ProtoMember(19, IsRequired = false, Name = "dirZ", DataFormat = DataFormat.FixedSize)]
        public float dirZ
        {
            get
            {
                return this._dirZ;
            }

            set
            {
                this._dirZ = value;
            }
        }

        /// <summary>
        /// The angle is a TwosComplement varint. A value of -90 takes ten bytes on the wire, while
        /// 270 takes two.
        /// </summary>
        [DefaultValue(0), ProtoMember(20, IsRequired = false, Name = "angle", DataFormat = DataFormat.TwosComplement)]
        public int angle
        {
            get
            {
                return this._angle;
            }

            set
            {
                this._angle = value;
            }
        }

        /// <summary>
        /// Each buff is written as its own length-prefixed sub-message in field 21. An empty list
        /// adds nothing to the output.
        /// </summary>
        [ProtoMember(21, Name = "buffs", DataFormat = DataFormat.Default)]
        public List<BuffAttribute1> buffs
        {
            get
            {
                return this._buffs;
            }
        }

        [DefaultValue(""), ProtoMember(22, IsRequired = false, Name = "MonsertName", DataFormat = DataFormat.Default)]
        public string MonsertName
        {
            get
            {
                return this._MonsertName;
            }

            set
            {
                this._MonsertName = value;
            }
        }

        [ProtoMember(23, IsRequired = false, Name = "npcRes", DataFormat = DataFormat.Default), DefaultValue("")]
        public string npcRes
        {
            get
            {
                return this._npcRes;
            }

            set
            {
                this._npcRes = value;
            }
        }

        /// <summary>
        /// This member is optional and skipped at 0. The same ownerID in
        /// ResRoundMonsterOwnerMessage is required and is always sent.
        /// </summary>
        [ProtoMember(24, IsRequired = false, Name = "ownerID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long ownerID
        {
            get
            {
                return this._ownerID;
            }

            set
            {
                this._ownerID = value;
            }
        }

        [DefaultValue(""), ProtoMember(25, IsRequired = false, Name = "ownerName", DataFormat = DataFormat.Default)]
        public string ownerName
        {
            get
            {
                return this._ownerName;
            }

            set
            {
                this._ownerName = value;
            }
        }

        [ProtoMember(26, IsRequired = false, Name = "dynaBlocks", DataFormat = DataFormat.Default), DefaultValue("")]
        public string dynaBlocks
        {
            get
            {
                return this._dynaBlocks;
            }

            set
            {
                this._dynaBlocks = value;
            }
        }

        /// <summary>
        /// The bool is written as a varint 0 or 1. False matches the default and is skipped.
        /// </summary>
        [DefaultValue(false), ProtoMember(27, IsRequired = false, Name = "usefull", DataFormat = DataFormat.Default)]
        public bool usefull
        {
            get
            {
                return this._usefull;
            }

            set
            {
                this._usefull = value;
            }
        }

        /// <summary>
        /// This lazily creates or returns the store for fields this monster contract does not map.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The header occupies fields 1 to 3, followed by the required monster id and owner id and an
    /// optional owner name. An owner id of 0 is still written here.
    /// </summary>
    [ProtoContract(Name = "ResRoundMonsterOwnerMessage")]
    [Serializable]
    public class ResRoundMonsterOwnerMessage : IExtensible
    {
        private long _sendFrom;

        private long _sendTo;

        private long _id;

        private long _ownerID;

        /// <summary>
        /// The initial value must equal the DefaultValue on msgID, so that an untouched message
        /// omits field 1 and a decoded one still reports ResRoundMonsterOwner.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResRoundMonsterOwner;

        private string _ownerName = string.Empty;

        private IExtension extensionObject;

        [DefaultValue(Protos_Data.ResRoundMonsterOwner), ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        public Protos_Data msgID
        {
            get
            {
                return this._msgID;
            }

            set
            {
                this._msgID = value;
            }
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired = false, Name = "sendFrom", DataFormat = DataFormat.TwosComplement)]
        public long sendFrom
        {
            get
            {
                return this._sendFrom;
            }

            set
            {
                this._sendFrom = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get
            {
                return this._sendTo;
            }

            set
            {
                this._sendTo = value;
            }
        }

        [ProtoMember(4, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get
            {
                return this._id;
            }

            set
            {
                this._id = value;
            }
        }

        [ProtoMember(5, IsRequired = true, Name = "ownerID", DataFormat = DataFormat.TwosComplement)]
        public long ownerID
        {
            get
            {
                return this._ownerID;
            }

            set
            {
                this._ownerID = value;
            }
        }

        /// <summary>
        /// An empty owner name matches the default "" and is not written. Readers cannot tell an
        /// empty name apart from a missing one.
        /// </summary>
        [DefaultValue(""), ProtoMember(6, IsRequired = false, Name = "ownerName", DataFormat = DataFormat.Default)]
        public string ownerName
        {
            get
            {
                return this._ownerName;
            }

            set
            {
                this._ownerName = value;
            }
        }

        /// <summary>
        /// This returns this response's store of unmapped fields, creating it only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The first six fields, from the player id to OrgName, are required. The two lifetime longs
    /// are optional and omitted at 0.
    /// </summary>
    [ProtoContract(Name = "DropGoodsAttribute")]
    [Serializable]
    public class DropGoodsAttribute : IExtensible
    {
        private long _playerid;

        private float _pos_x;

        private float _pos_z;

        private long _goodid;

        private int _goodindex;

        /// <summary>
        /// This field has no initializer, unlike the string fields in MonsterAttribute, so OrgName
        /// stays null until it is assigned or decoded.
        /// </summary>
        private string _OrgName;

        private long _livingtime;

        private long _privatelivingtime;

        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "playerid", DataFormat = DataFormat.TwosComplement)]
        public long playerid
        {
            get
            {
                return this._playerid;
            }

            set
            {
                this._playerid = value;
            }
        }

        /// <summary>
        /// pos_x and pos_z are required fixed four-byte floats, so a drop at (0, 0) still carries
        /// both coordinates.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "pos_x", DataFormat = DataFormat.FixedSize)]
        public float pos_x
        {
            get
            {
                return this._pos_x;
            }

            set
            {
                this._pos_x = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "pos_z", DataFormat = DataFormat.FixedSize)]
        public float pos_z
        {
            get
            {
                return this._pos_z;
            }

            set
            {
                this._pos_z = value;
            }
        }

        /// <summary>
        /// goodid is a long and goodindex is an int, and both are required varints.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "goodid", DataFormat = DataFormat.TwosComplement)]
        public long goodid
        {
            get
            {
                return this._goodid;
            }

            set
            {
                this._goodid = value;
            }
        }

        [ProtoMember(5, IsRequired = true, Name = "goodindex", DataFormat = DataFormat.TwosComplement)]
        public int goodindex
        {
            get
            {
                return this._goodindex;
            }

            set
            {
                this._goodindex = value;
            }
        }

        [ProtoMember(6, IsRequired = true, Name = "OrgName", DataFormat = DataFormat.Default)]
        public string OrgName
        {
            get
            {
                return this._OrgName;
            }

            set
            {
                this._OrgName = value;
            }
        }

        /// <summary>
        /// A reader that sees no field 7 keeps 0 from the field's start value, so a lifetime of 0
        /// and an absent one read the same. The same holds for privatelivingtime in field 8.
        /// </summary>
        [DefaultValue(0L), ProtoMember(7, IsRequired = false, Name = "livingtime", DataFormat = DataFormat.TwosComplement)]
        public long livingtime
        {
            get
            {
                return this._livingtime;
            }

            set
            {
                this._livingtime = value;
            }
        }

        [ProtoMember(8, IsRequired = false, Name = "privatelivingtime", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long privatelivingtime
        {
            get
            {
                return this._privatelivingtime;
            }

            set
            {
                this._privatelivingtime = value;
            }
        }

        /// <summary>
        /// This lazily creates or returns the store for fields of the drop record that this
        /// contract does not map.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
