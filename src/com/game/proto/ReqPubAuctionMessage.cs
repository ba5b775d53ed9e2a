using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "pub auction", id 131201 (Protos_Auction.ReqPubAuction).
    /// Payload from tag 4: itemId, price.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqPubAuctionMessage")]
    public class ReqPubAuctionMessage : IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue must agree, or a receiver would restore a different
        /// id when the field is omitted.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ReqPubAuction;
        private long _sendFrom;
        private long _sendTo;
        private long _itemId;
        private int _price;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ReqPubAuction)]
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
        /// Zero is the default and is not sent, so the receiver cannot tell an absent itemId from
        /// an explicit zero.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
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
        /// A price of 300 goes out as tag byte 0x28 (field 5, varint) followed by 0xAC 0x02. A
        /// price of zero is omitted entirely. Negative ints are sign-extended and take ten bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="price", DataFormat=DataFormat.TwosComplement)]
        public int price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
