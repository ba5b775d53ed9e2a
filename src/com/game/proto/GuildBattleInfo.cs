using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// A guild enrolled for the guild war.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildBattleInfo")]
    public class GuildBattleInfo : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private long _guildID;
        /// <summary>
        /// Strings start as "" to match DefaultValue(""). A fresh instance and one whose name field
        /// was absent on the wire therefore look the same.
        /// </summary>
        private string _guildName = "";
        private string _leaderName = "";
        private int _level;
        private int _rank;
        private long _battleIntegral;
        private long _fight;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 1 to 7 are what the server matches on. Renaming a property is harmless to the wire
        /// format, but renumbering a tag breaks the exchange.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="guildID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(2, IsRequired=false, Name="guildName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [ProtoMember(3, IsRequired=false, Name="leaderName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string leaderName
        {
            get
            {
                return this._leaderName;
            }
            set
            {
                this._leaderName = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(5, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }

        /// <summary>
        /// With DefaultValue(0L), a zero integral is not sent, so zero and "never set" cannot be
        /// told apart after decoding.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="battleIntegral", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long battleIntegral
        {
            get
            {
                return this._battleIntegral;
            }
            set
            {
                this._battleIntegral = value;
            }
        }

        /// <summary>
        /// fight is a long here but an int in GuildMemberBaseData and KingBroadMemberInfo. Both are
        /// varints with the same wire form.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="fight", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long fight
        {
            get
            {
                return this._fight;
            }
            set
            {
                this._fight = value;
            }
        }
    }
}
