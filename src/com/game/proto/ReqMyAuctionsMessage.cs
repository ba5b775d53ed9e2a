using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "my auctions", id 131204 (Protos_Auction.ReqMyAuctions).
    /// </summary>
    [Serializable, ProtoContract(Name="ReqMyAuctionsMessage")]
    public class ReqMyAuctionsMessage : IExtensible
    {
        /// <summary>
        /// Must stay identical to the msgID DefaultValue. protobuf-net skips a member equal to its
        /// DefaultValue, so the receiver sees this id only through its default.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ReqMyAuctions;
        private long _sendFrom;
        private long _sendTo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ReqMyAuctions)]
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

        /// <summary>
        /// Tags 2 and 3 are common to all these messages. Zero is not sent, and a negative value
        /// encodes as a ten-byte varint.
        /// </summary>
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
