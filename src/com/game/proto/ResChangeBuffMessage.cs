using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push: a buff on a role changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResChangeBuffMessage")]
    public class ResChangeBuffMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. The ID is left off the wire at that value, so this
        /// initializer restores it.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResChangeBuff;
        private long _sendFrom;
        private long _sendTo;
        private long _personId;
        private int _personType;
        /// <summary>
        /// Held as a long varint. A value of 0 is not written, and a negative value takes ten
        /// bytes.
        /// </summary>
        private long _fightState;
        /// <summary>
        /// Null unless tag 7 arrives. A push without a buff leaves this null, so callers must check
        /// it.
        /// </summary>
        private BuffAttribute1 _buff;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResChangeBuff)]
        public Protos_Fight msgID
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

        [ProtoMember(4, IsRequired=false, Name="personId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long personId
        {
            get
            {
                return this._personId;
            }
            set
            {
                this._personId = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="personType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int personType
        {
            get
            {
                return this._personType;
            }
            set
            {
                this._personType = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="fightState", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long fightState
        {
            get
            {
                return this._fightState;
            }
            set
            {
                this._fightState = value;
            }
        }

        /// <summary>
        /// DefaultValue(null): a null buff writes nothing. A set one goes out as a nested message
        /// under tag 7.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="buff", DataFormat=DataFormat.Default), DefaultValue(null)]
        public BuffAttribute1 buff
        {
            get
            {
                return this._buff;
            }
            set
            {
                this._buff = value;
            }
        }
    }
}
