using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild-war push with the score board.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBattleRankInfoMessage")]
    public class ResBattleRankInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. The ID is left off the wire while it holds that
        /// value, and this initializer restores it on read.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ResBattleRankInfo;
        private long _sendFrom;
        private long _sendTo;
        private int _groupAScore;
        private int _groupBScore;
        private int _groupAResource;
        private int _groupBResource;
        /// <summary>
        /// 0 is not written and reads back as 0. Code that divides a resource by its max must
        /// handle a zero max.
        /// </summary>
        private int _groupAResourceMax;
        private int _groupBResourceMax;
        /// <summary>
        /// Null unless tag 10 arrives. The reader keeps null when a guild is not sent, so callers
        /// must check before use.
        /// </summary>
        private GuildInfo _guildA;
        private GuildInfo _guildB;
        /// <summary>
        /// Read-only and never null. Deserializing adds rows, so reading into a used instance
        /// doubles the board.
        /// </summary>
        private readonly List<BattleRankInfo> _BattleRankList = new List<BattleRankInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResBattleRankInfo)]
        public Protos_Battle msgID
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

        [ProtoMember(4, IsRequired=false, Name="groupAScore", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupAScore
        {
            get
            {
                return this._groupAScore;
            }
            set
            {
                this._groupAScore = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="groupBScore", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupBScore
        {
            get
            {
                return this._groupBScore;
            }
            set
            {
                this._groupBScore = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="groupAResource", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupAResource
        {
            get
            {
                return this._groupAResource;
            }
            set
            {
                this._groupAResource = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="groupBResource", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupBResource
        {
            get
            {
                return this._groupBResource;
            }
            set
            {
                this._groupBResource = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="groupAResourceMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupAResourceMax
        {
            get
            {
                return this._groupAResourceMax;
            }
            set
            {
                this._groupAResourceMax = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="groupBResourceMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupBResourceMax
        {
            get
            {
                return this._groupBResourceMax;
            }
            set
            {
                this._groupBResourceMax = value;
            }
        }

        /// <summary>
        /// DefaultValue(null) means a null guild writes nothing. A non-null one is written as a
        /// nested message.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="guildA", DataFormat=DataFormat.Default), DefaultValue(null)]
        public GuildInfo guildA
        {
            get
            {
                return this._guildA;
            }
            set
            {
                this._guildA = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="guildB", DataFormat=DataFormat.Default), DefaultValue(null)]
        public GuildInfo guildB
        {
            get
            {
                return this._guildB;
            }
            set
            {
                this._guildB = value;
            }
        }

        /// <summary>
        /// The wire uses tag 12 only. The capital B in Name affects schema output, not the bytes.
        /// </summary>
        [ProtoMember(12, Name="BattleRankList", DataFormat=DataFormat.Default)]
        public List<BattleRankInfo> BattleRankList
        {
            get
            {
                return this._BattleRankList;
            }
        }
    }
}
