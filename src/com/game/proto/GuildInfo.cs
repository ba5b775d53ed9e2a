using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// A guild taking part in the guild war.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildInfo")]
    public class GuildInfo : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private long _guildID;
        private string _guildName = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Uses the same tag and type for guildID as GuildBattleInfo. A zero id is the default and
        /// is not written.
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
    }
}
