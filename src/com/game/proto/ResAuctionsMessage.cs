using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Auction response with one page of lots.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAuctionsMessage")]
    public class ResAuctionsMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. protobuf-net does not write a field that holds its
        /// default, so on read this initializer is what restores the ID.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ResAuctions;
        private long _sendFrom;
        private long _sendTo;
        private int _page;
        private int _pageTotal;
        /// <summary>
        /// Read-only and never null. Deserializing adds to this list, so reading into an instance
        /// that was already used keeps its earlier lots.
        /// </summary>
        private readonly List<AuctionEntry> _entrys = new List<AuctionEntry>();

        /// <summary>
        /// Keeps fields whose tags this class does not know, so they survive a read and a later
        /// write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ResAuctions)]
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

        [ProtoMember(4, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int page
        {
            get
            {
                return this._page;
            }
            set
            {
                this._page = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="pageTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pageTotal
        {
            get
            {
                return this._pageTotal;
            }
            set
            {
                this._pageTotal = value;
            }
        }

        /// <summary>
        /// An empty page writes nothing for tag 6 and reads back as an empty list.
        /// </summary>
        [ProtoMember(6, Name="entrys", DataFormat=DataFormat.Default)]
        public List<AuctionEntry> entrys
        {
            get
            {
                return this._entrys;
            }
        }
    }
}
