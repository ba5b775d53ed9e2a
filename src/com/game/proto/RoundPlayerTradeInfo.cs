using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild data of one player around the main player.
    /// </summary>
    [Serializable, ProtoContract(Name="RoundPlayerTradeInfo")]
    public class RoundPlayerTradeInfo : IExtensible
    {
        private IExtension extensionObject;
        private long _playerid;
        /// <summary>
        /// Default null: nothing is written when unset, and a missing field leaves this null.
        /// Readers must check it before use.
        /// </summary>
        private PlayerGuildInfo _info;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="playerid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default), DefaultValue(null)]
        public PlayerGuildInfo info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }
    }
}
