using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Bag push: the bind state of one goods changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBandStateChangeMessage")]
    public class ResBandStateChangeMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. The ID is never written while it holds that value,
        /// so this initializer supplies it on read.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResBandStateChange;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A plain varint: a negative ID takes ten bytes on the wire.
        /// </summary>
        private long _goodID;
        private bool _isBand;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResBandStateChange)]
        public Protos_Data msgID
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

        [ProtoMember(4, IsRequired=false, Name="goodID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long goodID
        {
            get
            {
                return this._goodID;
            }
            set
            {
                this._goodID = value;
            }
        }

        /// <summary>
        /// false is the default and is not written. An unbind push carries no tag 5 and reads back
        /// as false.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="isBand", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool isBand
        {
            get
            {
                return this._isBand;
            }
            set
            {
                this._isBand = value;
            }
        }
    }
}
