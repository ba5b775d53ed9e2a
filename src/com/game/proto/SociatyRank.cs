using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One row of the guild ranking.
    /// </summary>
    [Serializable, ProtoContract(Name="SociatyRank")]
    public class SociatyRank : IExtensible
    {
        private IExtension extensionObject;
        private int _Rank;
        /// <summary>
        /// Longs go as varints too: an ID below 128 takes one byte, one at or above 2^56 takes
        /// nine, and a negative one takes ten.
        /// </summary>
        private long _SociatyID;
        /// <summary>
        /// Starting at "" matches DefaultValue(""), so a fresh row writes no name. A row read
        /// without field 3 keeps "" rather than null.
        /// </summary>
        private string _SociatyName = "";
        private int _SociatyLevel;
        private int _SociatyRoleNum;
        private long _PlayerID;
        private string _PlayerName = "";
        /// <summary>
        /// BattleIntegral is a long, while SweepRank's TowerIntegral is an int. A value past int's
        /// range reads back truncated on a side that declares the field as int.
        /// </summary>
        private long _BattleIntegral;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 1 to 8 are the wire contract. int32 and int64 share one encoding, so SociatyLevel
        /// could widen to long and still read old data.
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

        [ProtoMember(2, IsRequired=false, Name="SociatyID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long SociatyID
        {
            get
            {
                return this._SociatyID;
            }
            set
            {
                this._SociatyID = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="SociatyName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string SociatyName
        {
            get
            {
                return this._SociatyName;
            }
            set
            {
                this._SociatyName = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="SociatyLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int SociatyLevel
        {
            get
            {
                return this._SociatyLevel;
            }
            set
            {
                this._SociatyLevel = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="SociatyRoleNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int SociatyRoleNum
        {
            get
            {
                return this._SociatyRoleNum;
            }
            set
            {
                this._SociatyRoleNum = value;
            }
        }

        /// <summary>
        /// The guild leader.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="PlayerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(7, IsRequired=false, Name="PlayerName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [ProtoMember(8, IsRequired=false, Name="BattleIntegral", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long BattleIntegral
        {
            get
            {
                return this._BattleIntegral;
            }
            set
            {
                this._BattleIntegral = value;
            }
        }
    }
}
