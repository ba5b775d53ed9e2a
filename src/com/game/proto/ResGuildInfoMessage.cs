using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response with the player's guild.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildInfoMessage")]
    public class ResGuildInfoMessage : IExtensible
    {
        /// <summary>
        /// Holds fields this class does not declare so they survive re-encoding.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Same value as msgID's DefaultValue; the ID is normally omitted and filled from this
        /// initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A guildId of 0 is the default and is not sent, so an absent id and a sent 0 read the
        /// same.
        /// </summary>
        private long _guildId;
        /// <summary>
        /// Both names start at the declared default, so fields 5 and 6 never read back as null when
        /// absent.
        /// </summary>
        private string _guildName = "";
        private string _guildAlias = "";
        /// <summary>
        /// guildLevel, guildJob and cityJob are plain varint ints; a negative value costs ten
        /// bytes.
        /// </summary>
        private int _guildLevel;
        private int _guildJob;
        private int _cityJob;
        private long _guildvalue;
        private long _citywartradeid;
        /// <summary>
        /// Count field 12 is kept apart from memberlist; nothing here ties it to the list's length.
        /// </summary>
        private int _askjioncount;
        /// <summary>
        /// readonly: decoding adds into this list, so it is never null.
        /// </summary>
        private readonly List<GuildMemberBaseData> _memberlist = new List<GuildMemberBaseData>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildInfo)]
        public Protos_Chat msgID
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(4, IsRequired=false, Name="guildId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(5, IsRequired=false, Name="guildName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [ProtoMember(6, IsRequired=false, Name="guildAlias", DataFormat=DataFormat.Default), DefaultValue("")]
        public string guildAlias
        {
            get
            {
                return this._guildAlias;
            }
            set
            {
                this._guildAlias = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="guildLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int guildLevel
        {
            get
            {
                return this._guildLevel;
            }
            set
            {
                this._guildLevel = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="guildJob", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int guildJob
        {
            get
            {
                return this._guildJob;
            }
            set
            {
                this._guildJob = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="cityJob", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int cityJob
        {
            get
            {
                return this._cityJob;
            }
            set
            {
                this._cityJob = value;
            }
        }

        /// <summary>
        /// 64-bit varint: 300 takes two bytes, values up to 127 take one.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="guildvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long guildvalue
        {
            get
            {
                return this._guildvalue;
            }
            set
            {
                this._guildvalue = value;
            }
        }

        /// <summary>
        /// Field 11; like the other longs, 0 is the default and is left off the wire.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="citywartradeid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long citywartradeid
        {
            get
            {
                return this._citywartradeid;
            }
            set
            {
                this._citywartradeid = value;
            }
        }

        [ProtoMember(12, IsRequired=false, Name="askjioncount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int askjioncount
        {
            get
            {
                return this._askjioncount;
            }
            set
            {
                this._askjioncount = value;
            }
        }

        /// <summary>
        /// Repeated field 13; each member is a length-prefixed GuildMemberBaseData, and none sent
        /// leaves the list empty.
        /// </summary>
        [ProtoMember(13, Name="memberlist", DataFormat=DataFormat.Default)]
        public List<GuildMemberBaseData> memberlist
        {
            get
            {
                return this._memberlist;
            }
        }
    }
}
