using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One row of the tower ranking.
    /// </summary>
    [Serializable, ProtoContract(Name="SweepRank")]
    public class SweepRank : IExtensible
    {
        private IExtension extensionObject;
        private int _Rank;
        private long _PlayerID;
        private string _PlayerName = "";
        /// <summary>
        /// Tags, not names, are on the wire, so renaming PlayceOcc in the property alone leaves
        /// existing data readable.
        /// </summary>
        private int _PlayceOcc;
        /// <summary>
        /// int32 and int64 share the varint encoding. Widening FightingPower or TowerIntegral to
        /// long keeps old data readable; a narrowed field truncates values past int's range.
        /// </summary>
        private int _FightingPower;
        private int _TowerIntegral;
        private int _PlayerFloor;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A Rank of 0 is the default and is not written, so a row with no rank set reads back as
        /// 0, the same as one never sent.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="Rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int Rank
        {
            get
            {
                return this._Rank;
            }
            set
            {
                this._Rank = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="PlayerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long PlayerID
        {
            get
            {
                return this._PlayerID;
            }
            set
            {
                this._PlayerID = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="PlayerName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [ProtoMember(4, IsRequired=false, Name="PlayceOcc", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PlayceOcc
        {
            get
            {
                return this._PlayceOcc;
            }
            set
            {
                this._PlayceOcc = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="FightingPower", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int FightingPower
        {
            get
            {
                return this._FightingPower;
            }
            set
            {
                this._FightingPower = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="TowerIntegral", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int TowerIntegral
        {
            get
            {
                return this._TowerIntegral;
            }
            set
            {
                this._TowerIntegral = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="PlayerFloor", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PlayerFloor
        {
            get
            {
                return this._PlayerFloor;
            }
            set
            {
                this._PlayerFloor = value;
            }
        }
    }
}
