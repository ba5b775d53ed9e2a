using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Agents response to a MyCard payment.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRechargeMyCardMessage")]
    public class ResRechargeMyCardMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields for round-tripping.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID. The default is never written, so the receiver
        /// takes the id from this initializer.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ResRechargeMyCard;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The order id is carried as text. An empty or null id is not written and reads back as
        /// the empty string.
        /// </summary>
        private string _myCardPayResults = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag numbers are the contract with the server and must not change.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Agents.ResRechargeMyCard)]
        public Protos_Agents msgID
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
        /// Order id that was paid.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="myCardPayResults", DataFormat=DataFormat.Default), DefaultValue("")]
        public string myCardPayResults
        {
            get
            {
                return this._myCardPayResults;
            }
            set
            {
                this._myCardPayResults = value;
            }
        }
    }
}
