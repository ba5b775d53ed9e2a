using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One row of the level ranking.
    /// </summary>
    [Serializable, ProtoContract(Name="LevelRank")]
    public class LevelRank : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private int _Rank;
        private long _PlayerID;
        private string _PlayerName = "";
        private int _PlayceOcc;
        private int _PlayerLevel;
        private int _PeakLevel;
        private int _FightingPower;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Members here are capitalized, unlike the other messages. Only the tag numbers travel in
        /// the binary form, so a change to a Name or property name alone does not affect the wire.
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

        /// <summary>
        /// PlayceOcc is spelled the same way in its contract Name. Only tag 4 goes on the wire, so
        /// the property name can differ from the schema.
        /// </summary>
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

        [ProtoMember(5, IsRequired=false, Name="PlayerLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PlayerLevel
        {
            get
            {
                return this._PlayerLevel;
            }
            set
            {
                this._PlayerLevel = value;
            }
        }

        /// <summary>
        /// PeakLevel, tag 6, and PlayerLevel, tag 5, are separate values. A zero in either is the
        /// default and is not sent.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="PeakLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PeakLevel
        {
            get
            {
                return this._PeakLevel;
            }
            set
            {
                this._PeakLevel = value;
            }
        }

        /// <summary>
        /// FightingPower is an int here, while GuildBattleInfo.fight is a long.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="FightingPower", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}
