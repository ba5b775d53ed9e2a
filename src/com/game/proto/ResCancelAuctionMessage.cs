using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Auction response to taking a lot back.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCancelAuctionMessage")]
    public class ResCancelAuctionMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. The ID is skipped on the wire at that value, and
        /// this initializer restores it on read.
        /// </summary>
        private Protos_Auction _msgID = Protos_Auction.ResCancelAuction;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Defaults to 0, which is not success. A missing tag 4 therefore reads as a failure.
        /// </summary>
        private int _result;
        /// <summary>
        /// 0 is not written and reads back as 0. A reply with no entry ID looks the same as one for
        /// ID 0.
        /// </summary>
        private long _auctionEntryId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Auction.ResCancelAuction)]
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
        /// 1 on success.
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

        [ProtoMember(5, IsRequired=false, Name="auctionEntryId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
    }
}
