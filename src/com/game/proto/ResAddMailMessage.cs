using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mail push: one new mail.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAddMailMessage")]
    public class ResAddMailMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on tag 1, because the default id is left off the wire.
        /// </summary>
        private Protos_Mail _msgID = Protos_Mail.ResAddMail;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Null is not written. A message without tag 4 leaves this null, so readers must check it.
        /// </summary>
        private MailItem _addMial;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ResAddMail)]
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

        /// <summary>
        /// Only tag 4 goes on the wire; the Name matters just for the schema. The property can be
        /// renamed, but the tag cannot change.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="addMial", DataFormat=DataFormat.Default), DefaultValue(null)]
        public MailItem addMial
        {
            get
            {
                return this._addMial;
            }
            set
            {
                this._addMial = value;
            }
        }
    }
}
