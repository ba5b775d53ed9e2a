using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One player on the guild-war score board; change messages carry only the counts that changed (0 = unchanged).
    /// </summary>
    [Serializable, ProtoContract(Name="BattleRankInfo")]
    public class BattleRankInfo : IExtensible
    {
        /// <summary>
        /// Holds fields this contract does not declare.
        /// </summary>
        private IExtension extensionObject;
        private long _playerID;
        /// <summary>
        /// Initialised to "" to match DefaultValue, so an omitted name reads as empty, not null.
        /// </summary>
        private string _name = "";
        private int _job;
        /// <summary>
        /// false is not written, so side B and an absent flag look the same to the reader.
        /// </summary>
        private bool _isA;
        /// <summary>
        /// In change messages 0 means unchanged, and 0 is also what an omitted count reads as. So a
        /// count cannot be set back to 0 through a change message.
        /// </summary>
        private int _killNum;
        private int _deathNum;
        private int _tagNum;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 1 to 7 must stay as they are. Renaming a property does not affect the wire.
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

        [ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        /// <summary>
        /// True for side A.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="isA", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool isA
        {
            get
            {
                return this._isA;
            }
            set
            {
                this._isA = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="killNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int killNum
        {
            get
            {
                return this._killNum;
            }
            set
            {
                this._killNum = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="deathNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int deathNum
        {
            get
            {
                return this._deathNum;
            }
            set
            {
                this._deathNum = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="tagNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int tagNum
        {
            get
            {
                return this._tagNum;
            }
            set
            {
                this._tagNum = value;
            }
        }
    }
}
