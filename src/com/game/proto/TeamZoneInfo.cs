/*
 * Describes a team listing as a protobuf-net submessage: a free-text tips string, level and fight
 * ranges, current and maximum member counts, two names and teamLeader. It is embedded as the
 * required info field of ReqCreateTeamMessage and ResCreateTeamMessage. Every member is optional
 * and omitted at its default, so an instance with nothing set serializes to zero bytes and the
 * enclosing message writes an empty length-prefixed entry for it. Nothing here checks that a
 * minimum stays below its maximum or that memberCount stays within memberMaxCount.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="TeamZoneInfo")]
    public class TeamZoneInfo : IExtensible
    {
        /// <summary>
        /// The three strings start as "" to match their DefaultValue, so an absent tag reads back
        /// as an empty string, not null.
        /// </summary>
        private string _tips = string.Empty;
        /// <summary>
        /// levelMin, levelMax, fightMin and fightMax are stored independently, and a 0 for any
        /// bound is omitted on the wire, so 0 and unset read back the same.
        /// </summary>
        private int _levelMin;
        private int _levelMax;
        private int _fightMin;
        private int _fightMax;
        /// <summary>
        /// memberCount and memberMaxCount travel as separate varints; no relation between them is
        /// kept by this class.
        /// </summary>
        private int _memberCount;
        private int _memberMaxCount;
        private string _playerName = string.Empty;
        private string _activeName = string.Empty;
        private long _teamLeader;
        /// <summary>
        /// Created lazily to hold fields with undeclared tags and re-emitted when the info is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 here is a string, unlike tag 1 in the enclosing messages; tags are scoped per
        /// message, so the two never collide.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="tips", DataFormat=DataFormat.Default), DefaultValue("")]
        public string tips
        {
            get
            {
                return this._tips;
            }
            set
            {
                this._tips = value;
            }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="levelMin", DataFormat=DataFormat.TwosComplement)]
        public int levelMin
        {
            get
            {
                return this._levelMin;
            }
            set
            {
                this._levelMin = value;
            }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="levelMax", DataFormat=DataFormat.TwosComplement)]
        public int levelMax
        {
            get
            {
                return this._levelMax;
            }
            set
            {
                this._levelMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="fightMin", DataFormat=DataFormat.TwosComplement)]
        public int fightMin
        {
            get
            {
                return this._fightMin;
            }
            set
            {
                this._fightMin = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="fightMax", DataFormat=DataFormat.TwosComplement)]
        public int fightMax
        {
            get
            {
                return this._fightMax;
            }
            set
            {
                this._fightMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="memberCount", DataFormat=DataFormat.TwosComplement)]
        public int memberCount
        {
            get
            {
                return this._memberCount;
            }
            set
            {
                this._memberCount = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="memberMaxCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int memberMaxCount
        {
            get
            {
                return this._memberMaxCount;
            }
            set
            {
                this._memberMaxCount = value;
            }
        }

        /// <summary>
        /// This playerName is independent of RelationBaseData.playerName; only the tag matters on
        /// the wire, and here it is 8 rather than 2.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [DefaultValue(""), ProtoMember(9, IsRequired=false, Name="activeName", DataFormat=DataFormat.Default)]
        public string activeName
        {
            get
            {
                return this._activeName;
            }
            set
            {
                this._activeName = value;
            }
        }

        /// <summary>
        /// Tag 10 is the highest declared tag, so its key still fits in one byte: (10 &lt;&lt; 3) |
        /// 0 = 80, written as 0x50.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(10, IsRequired=false, Name="teamLeader", DataFormat=DataFormat.TwosComplement)]
        public long teamLeader
        {
            get
            {
                return this._teamLeader;
            }
            set
            {
                this._teamLeader = value;
            }
        }
    }
}
