/*
 * Defines a protobuf-net contract preset to Protos_Battle.ResBattleTradeInfo that carries paired A
 * and B values. It has optional int scores, resources and resource maxima (tags 4 to 9), optional
 * GuildInfo submessages (tags 10 and 11), a repeated BattleRankInfo list (tag 12), and a required
 * battleType (tag 13). Every field except battleType and the list is skipped when it equals its
 * default. Properties are plain accessors, the list is exposed without a setter, and unknown tags
 * go to the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResBattleTradeInfoMessage")]
    public class ResBattleTradeInfoMessage : IExtensible
    {
        private Protos_Battle _msgID = Protos_Battle.ResBattleTradeInfo;
        [DefaultValue(Protos_Battle.ResBattleTradeInfo), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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

        private long _sendFrom;
        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        private long _sendTo;
        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Optional with default 0, so a score of 0 is not written and the reader sees 0 either
        /// way. The same rule holds for groupBScore.
        /// </summary>
        private int _groupAScore;
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="groupAScore", DataFormat=DataFormat.TwosComplement)]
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

        private int _groupBScore;
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="groupBScore", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Resources follow the same default-0 omission. Tags 6 and 7 pair A with B in the same
        /// order as the scores.
        /// </summary>
        private int _groupAResource;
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

        private int _groupBResource;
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

        /// <summary>
        /// No code here ties groupAResource to groupAResourceMax, so each is serialized exactly as
        /// set. Both are skipped at 0.
        /// </summary>
        private int _groupAResourceMax;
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

        private int _groupBResourceMax;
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
        /// Written as a length-delimited nested message and omitted when null. A reader therefore
        /// gets null rather than an empty GuildInfo when the sender left it unset, and code reading
        /// its members has to allow for null.
        /// </summary>
        private GuildInfo _guildA;
        [ProtoMember(10, IsRequired=false, Name="guildA", DataFormat=DataFormat.Default), DefaultValue((string) null)]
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

        /// <summary>
        /// Same null rule as guildA under tag 11. Either guild can be null while the other is
        /// present.
        /// </summary>
        private GuildInfo _guildB;
        [ProtoMember(11, IsRequired=false, Name="guildB", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public GuildInfo guildB
        {
            get
            {
                return this._guildB ;
            }
            set
            {
                this._guildB = value;
            }
        }

        /// <summary>
        /// Readonly and getter-only, so the list is never null, and protobuf-net adds deserialized
        /// items to this existing instance. Callers fill it with Add instead of assigning. Each
        /// element is written as its own tag 12 entry, and an empty list writes nothing.
        /// </summary>
        private readonly List<BattleRankInfo> _BattleRankList = new List<BattleRankInfo>();
        [ProtoMember(12, Name="BattleRankList", DataFormat=DataFormat.Default)]
        public List<BattleRankInfo> BattleRankList
        {
            get
            {
                return this._BattleRankList;
            }
        }

        /// <summary>
        /// The only required field, so even a message with everything else at default writes tag
        /// 13. A battleType of 0 still appears as two bytes: key 104 and value 0.
        /// </summary>
        private int _battleType;
        [ProtoMember(13, IsRequired=true, Name="battleType", DataFormat=DataFormat.TwosComplement)]
        public int battleType
        {
            get
            {
                return this._battleType;
            }
            set
            {
                this._battleType = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
