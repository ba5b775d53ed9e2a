using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Auction response to putting up a lot.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPubAuctionMessage")]
    public class ResPubAuctionMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields so that rewriting a received message keeps them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A value equal to the default is never written, so
        /// receivers rely on this initializer.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ResPubAuction;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Zero is not written, so a missing result reads as 0.
        /// </summary>
        private int _result;
        private AuctionEntry _AuctionEntry;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ResPubAuction)]
        public Protos_Auction msgID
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
        /// An OnSellResult value.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        /// <summary>
        /// Null is the default and is never written, so readers must expect a null entry whenever
        /// the server sent none.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="AuctionEntry", DataFormat=DataFormat.Default), DefaultValue(null)]
        public AuctionEntry AuctionEntry
        {
            get
            {
                return this._AuctionEntry;
            }
            set
            {
                this._AuctionEntry = value;
            }
        }
    }
}
