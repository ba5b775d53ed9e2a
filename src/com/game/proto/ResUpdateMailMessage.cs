using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mail response: read flag and attachment state of one mail.
    /// </summary>
    [Serializable, ProtoContract(Name="ResUpdateMailMessage")]
    public class ResUpdateMailMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID. A default-valued id is skipped on send, and the
        /// reader falls back to this initializer.
        /// </summary>
        private Protos_Mail _msgID = Protos_Mail.ResUpdateMail;
        private long _sendFrom;
        private long _sendTo;
        private long _mailID;
        private bool _readFlag;
        private bool _accessory;

        /// <summary>
        /// Unknown fields are kept here, so a newer sender's extra fields survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ResUpdateMail)]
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

        /// <summary>
        /// sendFrom and sendTo are written only when nonzero. A negative value still takes ten
        /// varint bytes, since no ZigZag is used.
        /// </summary>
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
        /// A mailID of 0 is not sent and reads back the same as a missing one.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="mailID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long mailID
        {
            get
            {
                return this._mailID;
            }
            set
            {
                this._mailID = value;
            }
        }

        /// <summary>
        /// false is the default and is skipped. A mail with both flags false carries neither field,
        /// and the reader gets false from the field initializers.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="readFlag", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool readFlag
        {
            get
            {
                return this._readFlag;
            }
            set
            {
                this._readFlag = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="accessory", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool accessory
        {
            get
            {
                return this._accessory;
            }
            set
            {
                this._accessory = value;
            }
        }
    }
}
