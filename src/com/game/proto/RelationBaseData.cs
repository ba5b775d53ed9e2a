/*
 * Holds one player's snapshot as a protobuf-net contract: an identifier, a display name, numeric
 * stats and two float coordinates, each bound to its own field tag from 1 to 17. Serialization and
 * deserialization are driven entirely by the attributes, so the properties are plain pass-through
 * accessors over private fields with no checks. Optional members are left off the wire when they
 * equal their declared default. Every field initializer matches that default, so an absent tag
 * reads back as the same value. Fields with tags this class does not declare are kept in the
 * extension object rather than dropped.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The contract name matters only for schema generation; the binary encoding identifies members
    /// solely by the tag numbers below, so renaming a property keeps the wire format intact but
    /// renumbering one breaks compatibility with peers.
    /// </summary>
    [Serializable, ProtoContract(Name="RelationBaseData")]
    public class RelationBaseData : IExtensible
    {
        private long _playerID;
        /// <summary>
        /// Initialized to the empty string so that an instance whose playerName tag never arrived
        /// returns "" rather than null, matching the DefaultValue on the property.
        /// </summary>
        private string _playerName = string.Empty;
        private int _level;
        private int _occupation;
        private int _camp;
        private int _mapID;
        private int _bLine;
        private long _headid;
        private long _hp;
        private long _maxHp;
        private long _mp;
        private long _maxMp;
        private int _isdie;
        private int _isAway;
        private long _guildId;
        private float _x;
        private float _y;
        /// <summary>
        /// Created lazily by GetExtensionObject to hold fields whose tags this class does not
        /// declare; it stays null when none have been seen.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this while reading, with createIfMissing true, to stash unrecognized
        /// fields, and while writing to re-emit any it holds, so a message passed through keeps
        /// data this class cannot interpret.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 is required, so it is written even when the value is 0; TwosComplement encodes it
        /// as a plain varint, where a negative ID such as -1 costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="playerID", DataFormat=DataFormat.TwosComplement)]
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
        /// Length-delimited UTF-8 string on tag 2; it is left off the wire when it equals "", so an
        /// empty name and a missing name read back identically.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        /// <summary>
        /// Optional varint on tag 3: a level of 0 is not written at all, while 5 costs two bytes,
        /// the key 0x18 ((3 &lt;&lt; 3) | 0) followed by 0x05.
        /// </summary>
        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="occupation", DataFormat=DataFormat.TwosComplement)]
        public int occupation
        {
            get
            {
                return this._occupation;
            }
            set
            {
                this._occupation = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="camp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int camp
        {
            get
            {
                return this._camp;
            }
            set
            {
                this._camp = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="mapID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int mapID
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

        [ProtoMember(7, IsRequired=false, Name="bLine", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bLine
        {
            get
            {
                return this._bLine;
            }
            set
            {
                this._bLine = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="headid", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long headid
        {
            get
            {
                return this._headid;
            }
            set
            {
                this._headid = value;
            }
        }

        /// <summary>
        /// hp and maxHp travel as independent fields, as do mp and maxMp; nothing in this class
        /// keeps hp within maxHp, so any such rule lives with the code that fills or reads them.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(9, IsRequired=false, Name="hp", DataFormat=DataFormat.TwosComplement)]
        public long hp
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

        [ProtoMember(10, IsRequired=false, Name="maxHp", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long maxHp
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

        [DefaultValue((long) 0L), ProtoMember(11, IsRequired=false, Name="mp", DataFormat=DataFormat.TwosComplement)]
        public long mp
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

        [ProtoMember(12, IsRequired=false, Name="maxMp", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long maxMp
        {
            get
            {
                return this._maxMp;
            }
            set
            {
                this._maxMp = value;
            }
        }

        /// <summary>
        /// isdie and isAway are carried as ints rather than bools, so any nonzero value survives
        /// the round trip unchanged; 0 is the default and is omitted from the stream.
        /// </summary>
        [DefaultValue(0), ProtoMember(13, IsRequired=false, Name="isdie", DataFormat=DataFormat.TwosComplement)]
        public int isdie
        {
            get
            {
                return this._isdie;
            }
            set
            {
                this._isdie = value;
            }
        }

        [DefaultValue(0), ProtoMember(14, IsRequired=false, Name="isAway", DataFormat=DataFormat.TwosComplement)]
        public int isAway
        {
            get
            {
                return this._isAway;
            }
            set
            {
                this._isAway = value;
            }
        }

        [ProtoMember(15, IsRequired=false, Name="guildId", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long guildId
        {
            get
            {
                return this._guildId;
            }
            set
            {
                this._guildId = value;
            }
        }

        /// <summary>
        /// FixedSize makes x a 4-byte little-endian float (wire type 5); tag 16 no longer fits in a
        /// one-byte key, so the key is 0x85 0x01, the varint of (16 &lt;&lt; 3) | 5 = 133.
        /// </summary>
        [DefaultValue(0f), ProtoMember(0x10, IsRequired=false, Name="x", DataFormat=DataFormat.FixedSize)]
        public float x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        /// <summary>
        /// Same encoding as x on tag 17, with key 141 written as the varint 0x8D 0x01; a 0f
        /// coordinate is omitted, so a point exactly at zero cannot be told apart from an unset
        /// one.
        /// </summary>
        [ProtoMember(0x11, IsRequired=false, Name="y", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }
    }
}
