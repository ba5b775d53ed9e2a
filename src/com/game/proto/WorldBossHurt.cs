using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One row of the world boss damage ranking.
    /// </summary>
    [Serializable, ProtoContract(Name="WorldBossHurt")]
    public class WorldBossHurt : IExtensible
    {
        private IExtension extensionObject;
        private string _playerName = "";
        /// <summary>
        /// A long, so damage past 2,147,483,647 is kept. As a varint, a value that large takes five
        /// bytes or more.
        /// </summary>
        private long _bossHurtValue;
        /// <summary>
        /// Hundredths of a percent: 2500 is 25% and 10000 is the whole damage. As an int it holds
        /// no fraction below 0.01%.
        /// </summary>
        private int _hurtPercentage;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [ProtoMember(2, IsRequired=false, Name="bossHurtValue", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long bossHurtValue
        {
            get
            {
                return this._bossHurtValue;
            }
            set
            {
                this._bossHurtValue = value;
            }
        }

        /// <summary>
        /// Share of the damage in hundredths of a percent.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="hurtPercentage", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hurtPercentage
        {
            get
            {
                return this._hurtPercentage;
            }
            set
            {
                this._hurtPercentage = value;
            }
        }
    }
}
