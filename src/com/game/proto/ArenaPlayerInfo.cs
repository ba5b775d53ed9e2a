using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One challengeable player in the arena window.
    /// </summary>
    [Serializable, ProtoContract(Name="ArenaPlayerInfo")]
    public class ArenaPlayerInfo : IExtensible
    {
        /// <summary>
        /// Collects fields this class does not declare, so they are passed on intact.
        /// </summary>
        private IExtension extensionObject;
        private long _playerID;
        /// <summary>
        /// Initialised to "" like DefaultValue, so an empty name sent as absent still reads as "".
        /// </summary>
        private string _PlayerName = "";
        private int _RankNum;
        private int _PlayerAttackValue;
        private int _PlayerOCc;
        private int _PlayerModelID;
        private int _PlayerWpenIndex;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Lowercase playerID here, unlike PlayerID elsewhere. Only tag 1 matters on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(2, IsRequired=false, Name="PlayerName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string PlayerName
        {
            get
            {
                return this._PlayerName;
            }
            set
            {
                this._PlayerName = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="RankNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RankNum
        {
            get
            {
                return this._RankNum;
            }
            set
            {
                this._RankNum = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="PlayerAttackValue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PlayerAttackValue
        {
            get
            {
                return this._PlayerAttackValue;
            }
            set
            {
                this._PlayerAttackValue = value;
            }
        }

        /// <summary>
        /// PlayerOCc keeps its spelling in Name, which only shows up in generated schemas.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="PlayerOCc", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PlayerOCc
        {
            get
            {
                return this._PlayerOCc;
            }
            set
            {
                this._PlayerOCc = value;
            }
        }

        /// <summary>
        /// Every field is optional and 0 is never written, so a model id or weapon index of 0 is
        /// not sent and reads back as 0.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="PlayerModelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PlayerModelID
        {
            get
            {
                return this._PlayerModelID;
            }
            set
            {
                this._PlayerModelID = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="PlayerWpenIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PlayerWpenIndex
        {
            get
            {
                return this._PlayerWpenIndex;
            }
            set
            {
                this._PlayerWpenIndex = value;
            }
        }
    }
}
