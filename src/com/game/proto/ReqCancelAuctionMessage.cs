using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "cancel auction", id 131202 (Protos_Auction.ReqCancelAuction).
    /// Payload from tag 4: auctionEntryId, itemId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqCancelAuctionMessage")]
    public class ReqCancelAuctionMessage : IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue(Protos_Auction.ReqCancelAuction). The id is omitted on the wire
        /// and restored from the reader's initializer.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ReqCancelAuction;
        private long _sendFrom;
        private long _sendTo;
        private long _auctionEntryId;
        private long _itemId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ReqCancelAuction)]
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Tags 4 and 5 carry the payload after the 1-3 header. Either id left at 0 equals the
        /// default and is not sent, so 0 cannot be told apart from unset.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="auctionEntryId", DataFormat=DataFormat.TwosComplement)]
        public long auctionEntryId
        {
            get
            {
                return this._auctionEntryId;
            }
            set
            {
                this._auctionEntryId = value;
            }
        }

        /// <summary>
        /// A long under TwosComplement is a plain varint. Negative values always take 10 bytes.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
        public long itemId
        {
            get
            {
                return this._itemId;
            }
            set
            {
                this._itemId = value;
            }
        }

        /// <summary>
        /// Unknown tags are kept here so re-serializing this message does not lose them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
