using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone push with the reward of a tower floor.
    /// </summary>
    [Serializable, ProtoContract(Name="ResTowerEndRewordMessage")]
    public class ResTowerEndRewordMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID; the wire omits it and the reader restores it
        /// from here.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResTowerEndReword;
        private long _sendFrom;
        private long _sendTo;
        private int _towerFloor;
        /// <summary>
        /// DefaultValue(false) means false is never written; only true costs its tag and one byte,
        /// and a missing field reads false.
        /// </summary>
        private bool _bfirst;

        /// <summary>
        /// Keeps unknown fields so a decode and re-encode preserves them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResTowerEndReword)]
        public Protos_Zone msgID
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
        /// Floor 0 is the default and is omitted, so a receiver reads 0 for an absent floor.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="towerFloor", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int towerFloor
        {
            get
            {
                return this._towerFloor;
            }
            set
            {
                this._towerFloor = value;
            }
        }

        /// <summary>
        /// True the first time the floor is passed.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="bfirst", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool bfirst
        {
            get
            {
                return this._bfirst;
            }
            set
            {
                this._bfirst = value;
            }
        }
    }
}
