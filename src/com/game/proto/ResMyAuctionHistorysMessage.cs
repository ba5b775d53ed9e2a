using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Auction response with the player's history.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMyAuctionHistorysMessage")]
    public class ResMyAuctionHistorysMessage : IExtensible
    {
        /// <summary>
        /// Holds fields with tags this class does not declare, so they are written back on
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. An id equal to that value is not sent, and
        /// the receiver uses this initializer.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ResMyAuctionHistorys;
        private long _sendFrom;
        private long _sendTo;
        private readonly List<AuctionLog> _logs = new List<AuctionLog>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ResMyAuctionHistorys)]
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
        /// Never null, and an empty history decodes as zero entries. Decoding twice into one
        /// instance appends, so 4 logs plus 4 decoded become 8.
        /// </summary>
        [ProtoMember(4, Name="logs", DataFormat=DataFormat.Default)]
        public List<AuctionLog> logs
        {
            get
            {
                return this._logs;
            }
        }
    }
}
