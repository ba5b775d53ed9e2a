/*
 * Defines a protobuf-net contract keyed by the Protos_Auction enum, preset to ReqBuyAuction. It
 * has optional sendFrom and sendTo longs and two required fields: itemId (long, tag 4) and
 * buyCount (int, tag 5). The class only stores values, and protobuf-net drives serialization from
 * the attributes. Unknown tags are held in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqBuyAuctionMessage")]
    public class ReqBuyAuctionMessage : IExtensible
    {
        private Protos_Auction _msgID = Protos_Auction.ReqBuyAuction;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ReqBuyAuction)]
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

        private long _sendFrom;
        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        private long _sendTo;
        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Unlike sendFrom and sendTo, this field has no DefaultValue and is written even when 0.
        /// </summary>
        private long _itemId;
        [ProtoMember(4, IsRequired=true, Name="itemId", DataFormat=DataFormat.TwosComplement)]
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
        /// Required and written on every serialize. Nothing here checks the range, so a count of 0
        /// or a negative count is sent as given, and a negative int varint takes ten bytes.
        /// </summary>
        private int _buyCount;
        [ProtoMember(5, IsRequired=true, Name="buyCount", DataFormat=DataFormat.TwosComplement)]
        public int buyCount
        {
            get
            {
                return this._buyCount;
            }
            set
            {
                this._buyCount = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
