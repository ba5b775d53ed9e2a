using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Bag push: the count of one goods changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAmountChangedMessage")]
    public class ResAmountChangedMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on tag 1, because the default id is not sent.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResAmountChanged;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Zero is omitted, so bag type 0 and a missing field cannot be told apart.
        /// </summary>
        private int _bagType;
        /// <summary>
        /// Null is not written. If tag 5 is absent this stays null, so readers must check it.
        /// </summary>
        private AmountChanged _countChange;
        /// <summary>
        /// 0 is the default and is never sent. A sender must set a nonzero value to hide the tip;
        /// leaving it unset shows the tip.
        /// </summary>
        private int _NotShow;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResAmountChanged)]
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

        [ProtoMember(4, IsRequired=false, Name="bagType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bagType
        {
            get
            {
                return this._bagType;
            }
            set
            {
                this._bagType = value;
            }
        }

        /// <summary>
        /// A nested message, written length-prefixed under tag 5.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="countChange", DataFormat=DataFormat.Default), DefaultValue(null)]
        public AmountChanged countChange
        {
            get
            {
                return this._countChange;
            }
            set
            {
                this._countChange = value;
            }
        }

        /// <summary>
        /// Nonzero to change the count without a tip.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="NotShow", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int NotShow
        {
            get
            {
                return this._NotShow;
            }
            set
            {
                this._NotShow = value;
            }
        }
    }
}
