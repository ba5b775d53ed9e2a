/*
 * Defines a protobuf-net contract keyed by Protos_Auction, preset to ResBuyAuction. It has
 * optional sendFrom and sendTo longs, a required int result (tag 4), and optional auctionEntryId
 * (long, tag 5) and auctionEntryCount (int, tag 6). Only result is always written; the two entry
 * fields disappear from the wire when 0. The class stores values only, and unknown tags are kept
 * in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResBuyAuctionMessage")]
    public class ResBuyAuctionMessage : IExtensible
    {
        private Protos_Auction _msgID = Protos_Auction.ResBuyAuction;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ResBuyAuction)]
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
        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Required, so it is written even when 0. This class attaches no meaning to particular
        /// result values.
        /// </summary>
        private int _result;
        [ProtoMember(4, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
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
        /// Optional with default 0, so a reader cannot tell an entry id of 0 from one that was
        /// never sent. Code that depends on this field should rely on result rather than on whether
        /// the field is present.
        /// </summary>
        private long _auctionEntryId;
        [DefaultValue((long) 0L), ProtoMember(5, IsRequired=false, Name="auctionEntryId", DataFormat=DataFormat.TwosComplement)]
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
        /// Same default-0 rule under tag 6. A count of 0 is omitted and reads back as 0.
        /// </summary>
        private int _auctionEntryCount;
        [ProtoMember(6, IsRequired=false, Name="auctionEntryCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int auctionEntryCount
        {
            get
            {
                return this._auctionEntryCount;
            }
            set
            {
                this._auctionEntryCount = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
