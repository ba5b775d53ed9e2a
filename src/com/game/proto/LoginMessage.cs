/*
 * Defines two protobuf-net message contracts for a player snapshot. The top-level response carries
 * the msgID, sendFrom and sendTo header, followed by the player's stats, map location and guild, a
 * nested ability attribute, a required equipment list and a repeated list of lighting effects. The
 * second type is a per-slot equipment record. The wire layout is fixed by each ProtoMember number
 * and DataFormat, not by property or field names, so renumbering a member breaks compatibility
 * with existing data. Both types implement IExtensible, so fields whose numbers are not mapped
 * here are kept in an extension object and written back out when the message is serialised again.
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
    /// The header sits in fields 1 to 3, and the payload runs from 4 to 23 with no gaps in the
    /// numbering.
    /// </summary>
    [ProtoContract(Name = "ResSelectPlayerAttributeMessage")]
    [Serializable]
    public class ResSelectPlayerAttributeMessage : IExtensible
    {
        /// <summary>
        /// Only the ProtoMember number on SelectType ties this field to the wire, so its position
        /// among the other fields has no effect on serialisation.
        /// </summary>
        private int _SelectType;

        /// <summary>
        /// This member is not required, and its DefaultValue equals the initial value of _msgID. So
        /// while a message still carries its own id, protobuf-net leaves field 1 out. A reader that
        /// builds a new instance gets the same id back from the field initializer.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(Protos_Data.ResSelectPlayerAttribute)]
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

        /// <summary>
        /// TwosComplement writes a plain varint. A small non-negative id takes one or two bytes,
        /// but any negative value always takes ten. Zero equals the default and is not written.
        /// </summary>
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

        [DefaultValue(0L), ProtoMember(3, IsRequired = false, Name = "sendTo", DataFormat = DataFormat.TwosComplement)]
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

        /// <summary>
        /// Left at 0, this field is not written at all. A receiver therefore cannot tell an
        /// explicit 0 apart from an absent field 4, and the same holds for every optional member
        /// that has a zero default.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired = false, Name = "SelectType", DataFormat = DataFormat.TwosComplement)]
        public int SelectType
        {
            get
            {
                return this._SelectType;
            }
            set
            {
                this._SelectType = value;
            }
        }

        /// <summary>
        /// The value is unsigned, so any value up to 4294967295 fits in a varint of at most five
        /// bytes.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired = false, Name = "hp", DataFormat = DataFormat.TwosComplement)]
        public uint hp
        {
            get
            {
                return this._hp;
            }
            set
            {
                this._hp = value;
            }
        }

        [DefaultValue(0L), ProtoMember(6, IsRequired = false, Name = "mp", DataFormat = DataFormat.TwosComplement)]
        public uint mp
        {
            get
            {
                return this._mp;
            }
            set
            {
                this._mp = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [DefaultValue(0L), ProtoMember(8, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
        public long exp
        {
            get
            {
                return this._exp;
            }
            set
            {
                this._exp = value;
            }
        }

        [DefaultValue(0), ProtoMember(9, IsRequired = false, Name = "job", DataFormat = DataFormat.TwosComplement)]
        public int job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        [DefaultValue(0), ProtoMember(10, IsRequired = false, Name = "sex", DataFormat = DataFormat.TwosComplement)]
        public int sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                this._sex = value;
            }
        }

        [DefaultValue(0), ProtoMember(11, IsRequired = false, Name = "viplevel", DataFormat = DataFormat.TwosComplement)]
        public int viplevel
        {
            get
            {
                return this._viplevel;
            }
            set
            {
                this._viplevel = value;
            }
        }

        [ProtoMember(12, IsRequired = false, Name = "country", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int country
        {
            get
            {
                return this._country;
            }
            set
            {
                this._country = value;
            }
        }

        [ProtoMember(13, IsRequired = false, Name = "mapID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long mapID
        {
            get
            {
                return this._mapID;
            }
            set
            {
                this._mapID = value;
            }
        }

        [ProtoMember(14, IsRequired = false, Name = "mapRegionID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int mapRegionID
        {
            get
            {
                return this._mapRegionID;
            }
            set
            {
                this._mapRegionID = value;
            }
        }

        /// <summary>
        /// This member is required, so protobuf-net writes field 15 even when playerID is 0. The
        /// optional fields above are skipped at their defaults.
        /// </summary>
        [ProtoMember(15, IsRequired = true, Name = "playerID", DataFormat = DataFormat.TwosComplement)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// Like playerID this member is required, but unlike guildName its backing field has no
        /// initializer. A newly built message therefore holds null here until it is set.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = "playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get
            {
                return this._playerName;
            }
            set
            {
                this._playerName = value;
            }
        }

        [ProtoMember(17, IsRequired = false, Name = "fighting", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int fighting
        {
            get
            {
                return this._fighting;
            }
            set
            {
                this._fighting = value;
            }
        }

        [ProtoMember(18, IsRequired = false, Name = "guildID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long guildID
        {
            get
            {
                return this._guildID;
            }
            set
            {
                this._guildID = value;
            }
        }

        /// <summary>
        /// The DefaultValue "" matches the string.Empty initializer on _guildName. An unset guild
        /// name is not written, and a reader that never sees field 19 keeps the empty string.
        /// </summary>
        [ProtoMember(19, IsRequired = false, Name = "guildName", DataFormat = DataFormat.Default), DefaultValue("")]
        public string guildName
        {
            get
            {
                return this._guildName;
            }
            set
            {
                this._guildName = value;
            }
        }

        /// <summary>
        /// This nested contract is written as a length-prefixed sub-message. While the reference is
        /// null, field 20 is left out of the output.
        /// </summary>
        [ProtoMember(20, IsRequired = false, Name = "playerAttribute", DataFormat = DataFormat.Default), DefaultValue((string)null)]
        public PlayerAbilityAttribute playerAttribute
        {
            get
            {
                return this._playerAttribute;
            }
            set
            {
                this._playerAttribute = value;
            }
        }

        /// <summary>
        /// This field is required, so the equipment list is always expected in field 21 as a
        /// length-prefixed sub-message.
        /// </summary>
        [ProtoMember(21, IsRequired = true, Name = "equipDataList", DataFormat = DataFormat.Default)]
        public ResRoleEquipentListMessage equipDataList
        {
            get
            {
                return this._equipDataList;
            }
            set
            {
                this._equipDataList = value;
            }
        }

        [DefaultValue(0), ProtoMember(22, IsRequired = false, Name = "playerModeID", DataFormat = DataFormat.TwosComplement)]
        public int playerModeID
        {
            get
            {
                return this._playerModeID;
            }
            set
            {
                this._playerModeID = value;
            }
        }

        /// <summary>
        /// Repeated field 23 has only a getter. protobuf-net adds decoded items to the list held in
        /// the readonly field instead of replacing it. The field is not packed, so each effect is
        /// written as its own tagged sub-message. An empty list writes nothing.
        /// </summary>
        [ProtoMember(23, Name = "Lighting", DataFormat = DataFormat.Default)]
        public List<LightingEffect> Lighting
        {
            get
            {
                return this._Lighting;
            }
        }

        /// <summary>
        /// protobuf-net calls this explicit IExtensible member to reach the store of unmapped
        /// fields. With createIfMissing true it allocates the store into extensionObject on first
        /// use. With false it returns the store only if one already exists.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// This initializer must keep matching the DefaultValue on msgID. If the two differ, every
        /// freshly built message would begin writing field 1.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResSelectPlayerAttribute;

        private long _sendFrom;

        private long _sendTo;

        private uint _hp;

        private uint _mp;

        private int _level;

        private long _exp;

        private int _job;

        private int _sex;

        private int _viplevel;

        private int _country;

        private long _mapID;

        private int _mapRegionID;

        private long _playerID;

        private string _playerName;

        private int _fighting;

        private long _guildID;

        /// <summary>
        /// Starting at string.Empty rather than null keeps an unset guild name equal to the
        /// DefaultValue, so it is skipped when written.
        /// </summary>
        private string _guildName = string.Empty;

        private PlayerAbilityAttribute _playerAttribute;

        private ResRoleEquipentListMessage _equipDataList;

        private int _playerModeID;

        /// <summary>
        /// The list is created once and kept for the object's lifetime. Callers add to it rather
        /// than assigning a new list, because the property has no setter.
        /// </summary>
        private readonly List<LightingEffect> _Lighting = new List<LightingEffect>();

        /// <summary>
        /// This field is null until GetExtensionObject is asked to create it, and then holds any
        /// fields this contract does not map.
        /// </summary>
        private IExtension extensionObject;
    }

    /// <summary>
    /// Slot position and item id are required. The level, refine level, the five inlay holes and
    /// IllusionModelId are optional and omitted when they are 0.
    /// </summary>
    [ProtoContract(Name = "PlayerEquipmentSnapshot")]
    [Serializable]
    public class PlayerEquipmentSnapshot : IExtensible
    {
        /// <summary>
        /// EuipPOS is bound to field 1 by its attribute, not by where this backing field is
        /// declared.
        /// </summary>
        private int _EuipPOS;

        /// <summary>
        /// This member is required, so slot 0 is still written and can be told apart from a missing
        /// position.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "EuipPOS", DataFormat = DataFormat.TwosComplement)]
        public int EuipPOS
        {
            get
            {
                return this._EuipPOS;
            }
            set
            {
                this._EuipPOS = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "CharEuipID", DataFormat = DataFormat.TwosComplement)]
        public int CharEuipID
        {
            get
            {
                return this._CharEuipID;
            }
            set
            {
                this._CharEuipID = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "CharQuipLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int CharQuipLevel
        {
            get
            {
                return this._CharQuipLevel;
            }
            set
            {
                this._CharQuipLevel = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired = false, Name = "RefineLevel", DataFormat = DataFormat.TwosComplement)]
        public int RefineLevel
        {
            get
            {
                return this._RefineLevel;
            }
            set
            {
                this._RefineLevel = value;
            }
        }

        /// <summary>
        /// The inlay holes are five separate fields, 5 to 9, rather than one repeated field. Each
        /// keeps its own number, and a hole left at 0 costs no bytes.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "InlayHole1", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int InlayHole1
        {
            get
            {
                return this._InlayHole1;
            }
            set
            {
                this._InlayHole1 = value;
            }
        }

        [ProtoMember(6, IsRequired = false, Name = "InlayHole2", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int InlayHole2
        {
            get
            {
                return this._InlayHole2;
            }
            set
            {
                this._InlayHole2 = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired = false, Name = "InlayHole3", DataFormat = DataFormat.TwosComplement)]
        public int InlayHole3
        {
            get
            {
                return this._InlayHole3;
            }
            set
            {
                this._InlayHole3 = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired = false, Name = "InlayHole4", DataFormat = DataFormat.TwosComplement)]
        public int InlayHole4
        {
            get
            {
                return this._InlayHole4;
            }
            set
            {
                this._InlayHole4 = value;
            }
        }

        [DefaultValue(0), ProtoMember(9, IsRequired = false, Name = "InlayHole5", DataFormat = DataFormat.TwosComplement)]
        public int InlayHole5
        {
            get
            {
                return this._InlayHole5;
            }
            set
            {
                this._InlayHole5 = value;
            }
        }

        /// <summary>
        /// Field 10 is omitted at 0, so a reader that sees no field 10 keeps the 0 from the backing
        /// field's start value.
        /// </summary>
        [DefaultValue(0), ProtoMember(10, IsRequired = false, Name = "IllusionModelId", DataFormat = DataFormat.TwosComplement)]
        public int IllusionModelId
        {
            get
            {
                return this._IllusionModelId;
            }
            set
            {
                this._IllusionModelId = value;
            }
        }

        /// <summary>
        /// As in the response type, this lazily creates or returns the store for unmapped fields of
        /// this record.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private int _CharEuipID;
        private int _CharQuipLevel;
        private int _RefineLevel;
        private int _InlayHole1;
        private int _InlayHole2;
        private int _InlayHole3;
        private int _InlayHole4;
        private int _InlayHole5;
        private int _IllusionModelId;
        private IExtension extensionObject;
    }
}
