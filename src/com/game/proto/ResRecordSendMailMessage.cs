using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mail response to sending a mail.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRecordSendMailMessage")]
    public class ResRecordSendMailMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields for round-tripping.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A value equal to the default is skipped on write
        /// and supplied by this initializer on read.
        /// </summary>
        private Protos_Mail _msgID = Protos_Mail.ResRecordSendMail;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// False is the default and is not written. A missing field therefore reads as false, the
        /// same as a failed send.
        /// </summary>
        private bool _sendResult;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag numbers are the contract with the server and must not change.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ResRecordSendMail)]
        public Protos_Mail msgID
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

        [ProtoMember(4, IsRequired=false, Name="sendResult", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool sendResult
        {
            get
            {
                return this._sendResult;
            }
            set
            {
                this._sendResult = value;
            }
        }
    }
}
